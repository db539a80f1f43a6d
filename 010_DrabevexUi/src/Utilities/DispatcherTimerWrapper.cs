using Drabevex.Contracts.Services;
using Microsoft.UI.Xaml;

namespace Drabevex.Ui.Utilities;

/// <summary>
/// A timer on the UI thread's dispatcher; Elapsed is raised on the UI thread.
/// </summary>
public sealed class DispatcherTimerWrapper : ITimerWrapper
{
    private readonly DispatcherTimer _timer;

    public DispatcherTimerWrapper(TimeSpan interval)
    {
        _timer = new DispatcherTimer { Interval = interval };
        _timer.Tick += (sender, e) => Elapsed?.Invoke(this, EventArgs.Empty);
    }

    public event EventHandler Elapsed;

    public void Start() => _timer.Start();

    public void Stop() => _timer.Stop();
}
