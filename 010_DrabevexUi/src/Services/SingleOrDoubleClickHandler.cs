/*
 * Tells a single click from a double click. The first click starts the timer, and a second click
 * before it elapses stops the timer and runs the double-click action. If the timer elapses first,
 * the single-click action runs instead.
 */
using Drabevex.Contracts.Services;

namespace Drabevex.Ui.Services;

public sealed class SingleOrDoubleClickHandler : ISingleOrDoubleClickHandler
{
    private readonly ITimerWrapper _clickTimer;
    private readonly Action _onDoubleClick;
    private readonly Action _onSingleClick;
    private bool _isWaitingForDoubleClick;

    public SingleOrDoubleClickHandler(
        ITimerWrapper clickTimer,
        Action onSingleClick,
        Action onDoubleClick)
    {
        _clickTimer = clickTimer;

        _onSingleClick = onSingleClick;
        _onDoubleClick = onDoubleClick;

        _clickTimer.Elapsed += OnElapsed;
    }

    ~SingleOrDoubleClickHandler()
    {
        _clickTimer.Elapsed -= OnElapsed;
    }

    public void HandleClicks()
    {
        if (_isWaitingForDoubleClick)
        {
            _clickTimer.Stop();

            _isWaitingForDoubleClick = false;

            _onDoubleClick();
        }
        else
        {
            _isWaitingForDoubleClick = true;

            _clickTimer.Start();
        }
    }

    /// <summary>
    /// Stopping the timer here makes it fire once per click. Clearing the flag makes the next click
    /// start a new pair rather than count as the second click of this one.
    /// </summary>
    private void OnElapsed(object sender, object e)
    {
        _clickTimer.Stop();

        _isWaitingForDoubleClick = false;

        _onSingleClick();
    }
}
