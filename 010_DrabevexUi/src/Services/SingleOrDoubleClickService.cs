/*
 * Turns clicks passed to HandleClick into SingleClick or DoubleClick events by routing them
 * through one handler that the factory creates at construction. Each event is raised only when it
 * has subscribers.
 */
using Drabevex.Contracts.Services;

namespace Drabevex.Ui.Services;

public class SingleOrDoubleClickService : ISingleOrDoubleClickService
{
    private readonly ISingleOrDoubleClickHandler _handler;

    public SingleOrDoubleClickService(ISingleOrDoubleClickHandlerFactory factory)
    {
        _handler = factory.Create(SingleClickAction,
            DoubleClickAction);
    }

    public bool IsInitialzed { get; set; }

    public event EventHandler SingleClick;
    public event EventHandler DoubleClick;

    public void HandleClick()
    {
        _handler?.HandleClicks();
    }

    private void SingleClickAction()
    {
        SingleClick?.Invoke(this, EventArgs.Empty);
    }

    private void DoubleClickAction()
    {
        DoubleClick?.Invoke(this, EventArgs.Empty);
    }
}
