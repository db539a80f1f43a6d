/*
 * Declares a timer abstraction with Start and Stop calls and an Elapsed event.
 */
namespace Drabevex.Contracts.Services;

public interface ITimerWrapper
{
    event EventHandler Elapsed;

    void Start();
    void Stop();
}
