/*
 * Generic queue of QueueItemModel items with a normal and a priority entry point.
 * StartProcessingQueue takes the action to apply to items. Items can be looked up by identifier,
 * removed or all cancelled. WaitUntilQueueIsEmpty lets callers await an empty queue.
 */
using Drabevex.Contracts.Models;


namespace Drabevex.Contracts.Services;

public interface IFileTrafficQueue<T> where T : QueueItemModel
{
    void AddToQueue(T queueItem);
    bool AreItemsInProgress();
    void AddToPriorityQueue(T queueItem);
    Task CancelAllItemsInQueue();
    void StartProcessingQueue(Action<T> processQueueItem);
    /// <summary>
    /// Checks preconditions per host key and reports the result as a bool.
    /// </summary>
    Task<bool> CheckPreconditions(DrabevexHostKey hostKey);
    Task StopProcessingQueue();
    void RemoveItemFromQueue(T item);
    IEnumerable<T> GetAllItemsFromQueue();
    bool TryGetValueFromQueue(string identifier, out T entry);
    Task WaitUntilQueueIsEmpty();
}
