/*
 * Wraps a periodic timer: callers await the next tick, receiving a bool, and dispose the timer
 * when done.
 */
namespace Drabevex.Contracts.Services;

public interface IPeriodicSyncTimerWrapper
{
    Task<bool> WaitForNextTickAsync(CancellationToken ct);
    void DisposeTimer();
}
