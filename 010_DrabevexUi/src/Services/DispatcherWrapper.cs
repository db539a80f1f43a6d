/*
 * Runs delegates on the thread behind a given DispatcherQueue. The Task-returning methods hand
 * completion back to the caller through a TaskCompletionSource, so the caller can await the work,
 * get its result, or see its exception rethrown.
 */
using Drabevex.Contracts.Services;
using Microsoft.UI.Dispatching;

namespace Drabevex.Ui.Services;

public class DispatcherWrapper : IDispatcherWrapper
{
    private readonly DispatcherQueue _dispatcherQueue;

    public DispatcherWrapper(DispatcherQueue dispatcherQueue)
    {
        _dispatcherQueue = dispatcherQueue;
    }

    public void TryEnqueue(Action action)
    {
        // The bool from TryEnqueue is discarded, so if the queue refuses the work the action never
        // runs and no one is told.
        _ = _dispatcherQueue.TryEnqueue(new DispatcherQueueHandler(() =>
        {
            action();
        }));
    }

    public async Task TryEnqueueTask(Func<Task> asyncAction)
    {
        var taskCompletionSource = new TaskCompletionSource<bool>();
        // The handler is an async lambda with no return value, so exceptions are caught inside it
        // and put on the completion source instead of escaping it.
        bool success = _dispatcherQueue.TryEnqueue(new DispatcherQueueHandler(async () =>
        {
            try
            {
                await asyncAction();
                taskCompletionSource.SetResult(true);
            }
            catch (Exception ex)
            {
                taskCompletionSource.SetException(ex);
            }
        }));

        // A refused enqueue throws at once, because otherwise the completion source would never
        // complete and the await would hang.
        if (!success)
        {
            throw new InvalidOperationException("Failed to enqueue operation in dispatcher queue");
        }

        await taskCompletionSource.Task;
    }

    public async Task<T> TryEnqueueWithResult<T>(Func<Task<T>> asyncAction)
    {
        var taskCompletionSource = new TaskCompletionSource<T>();

        var success = _dispatcherQueue.TryEnqueue(new DispatcherQueueHandler(async () =>
        {
            try
            {
                T result = await asyncAction();
                taskCompletionSource.SetResult(result);
            }
            catch (Exception ex)
            {
                taskCompletionSource.SetException(ex);
            }
        }));

        if (!success)
        {
            throw new InvalidOperationException("Failed to enqueue operation in dispatcher queue");
        }

        return await taskCompletionSource.Task;
    }
}
