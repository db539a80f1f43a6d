/*
 * Queues work onto a dispatcher: a plain action, or an async function whose task, with result if
 * typed, is handed back.
 */
namespace Drabevex.Contracts.Services;

public interface IDispatcherWrapper
{
    void TryEnqueue(Action action);
    Task<T> TryEnqueueWithResult<T>(Func<Task<T>> asyncAction);
    Task TryEnqueueTask(Func<Task> asyncAction);
}
