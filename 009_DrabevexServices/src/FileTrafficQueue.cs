/*
 * Runs queued items through a caller-supplied action with at most three in flight, and takes items
 * from a priority channel before a regular one. Each added item is stored by Identifier in a
 * concurrent dictionary, and only its identifier goes into a channel. The background loop started
 * by StartProcessingQueue waits for either channel, takes a semaphore slot and hands the looked-up
 * item to the action. A slot comes back, and the item leaves the dictionary, only through
 * RemoveItemFromQueue, which also completes the task that WaitUntilQueueIsEmpty awaits.
 * StopProcessingQueue marks all items canceled, waits until they are removed, then cancels the
 * loop and resets the semaphore so a later start works again.
 */
using System.Collections.Concurrent;
using System.Threading.Channels;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services
{
  public class FileTrafficQueue<T> : IFileTrafficQueue<T> where T : QueueItemModel
  {
    /// <summary>
    /// Caps how many items can be handed out without a matching RemoveItemFromQueue; with three
    /// outstanding, a fourth waits in the loop at WaitAsync until one is released.
    /// </summary>
    internal const int MaxItemsAllowedInParallel = 3;

    private readonly Channel<string> _fileTrafficQueue;
    private readonly Channel<string> _prioritizedFileTrafficQueue;
    /// <summary>
    /// Keeps each added item by Identifier until RemoveItemFromQueue; the channels carry only
    /// identifiers, so an identifier whose entry is already gone is skipped when it is read.
    /// </summary>
    private readonly ConcurrentDictionary<string, T> _lookupQueueItems;
    private SemaphoreSlim _semaphoreForConcurrency;
    private readonly ICancellationTokenSourceFactory _cancellationTokenSourceFactory;
    private readonly ITaskCompletionSourceFactory _taskCompletionSourceFactory;
    private readonly IAuthenticationCoordinatorService _authenticationCoordinatorService;
    private readonly ILogger _logger;

    private CancellationTokenSource? _cancellationTokenSourceQueue;
    /// <summary>
    /// Replaced by a new source whenever an item is added to an empty dictionary, and completed
    /// when the last item is removed.
    /// </summary>
    private TaskCompletionSource<bool> _queueIsEmpty;

    public FileTrafficQueue(
      ILogger logger,
      ICancellationTokenSourceFactory cancellationTokenSourceFactory,
      ITaskCompletionSourceFactory taskCompletionSourceFactory,
      IAuthenticationCoordinatorService authenticationCoordinatorService
)
    {
      _logger = logger;
      _cancellationTokenSourceFactory = cancellationTokenSourceFactory;
      _taskCompletionSourceFactory = taskCompletionSourceFactory;
      _authenticationCoordinatorService = authenticationCoordinatorService;
      _fileTrafficQueue = Channel.CreateUnbounded<string>();
      _prioritizedFileTrafficQueue = Channel.CreateUnbounded<string>();
      _lookupQueueItems = new();
      _semaphoreForConcurrency = new(MaxItemsAllowedInParallel);
      _queueIsEmpty = new TaskCompletionSource<bool>(true);
    }

    public async Task WaitUntilQueueIsEmpty()
    {
      // Returns at once when nothing is queued, because the current source may never have been
      // completed.
      if (!_lookupQueueItems.IsEmpty)
      {
        await _queueIsEmpty.Task;
      }
    }

    public void AddToQueue(T queueItem)
    {
      AddToQueue(queueItem, _fileTrafficQueue);
    }

    public void AddToPriorityQueue(T queueItem)
    {
      AddToQueue(queueItem, _prioritizedFileTrafficQueue);
    }

    public bool AreItemsInProgress()
    {
      // Gives false whenever the loop is not running or was cancelled, even if items remain in the
      // dictionary.
      if (_cancellationTokenSourceQueue != null && !_cancellationTokenSourceQueue.IsCancellationRequested)
      {
        return _lookupQueueItems.Values.Any(d =>
          d.State == QueueItemState.INPROGRESS || d.State == QueueItemState.QUEUED);
      }
      return false;
    }

    public async Task CancelAllItemsInQueue()
    {
      // Only the state changes here; items stay in the dictionary until RemoveItemFromQueue is
      // called for each, so the wait below lasts until then.
      foreach (var value in _lookupQueueItems.Values)
      {
        value.State = QueueItemState.CANCELED;
      }

      await WaitUntilQueueIsEmpty();
    }

    public void StartProcessingQueue(Action<T> processQueueItem)
    {
      // A second call while the loop is running only logs.
      if (_cancellationTokenSourceQueue == null)
      {
        _cancellationTokenSourceQueue = _cancellationTokenSourceFactory.Create();

        Task.Run(async () =>
        {
          try
          {
            // Neither channel is completed in this class, so the loop normally ends through the
            // OperationCanceledException thrown once the token is cancelled.
            while (await WaitForDataAsync(_cancellationTokenSourceQueue.Token))
            {
              // The slot taken here is returned only by RemoveItemFromQueue.
              await _semaphoreForConcurrency.WaitAsync(_cancellationTokenSourceQueue.Token);
              ProcessNext(processQueueItem);
            }
          }
          catch (Exception ex)
          {
            // ignore, since the user will see something in the file explorer that something went wrong 
            if (ex is OperationCanceledException)
            {
              // A cancellation counts as a normal stop when the token was cancelled or
              // StopProcessingQueue has already set the source to null; any other exception is
              // logged as an error and the loop ends.
              if (_cancellationTokenSourceQueue?.IsCancellationRequested ?? true)
              {
                _logger.LogInfoWithScope("Processing was cancelled by user or other process.");
                return;
              }
            }

            _logger.LogExceptionWithScope(ex, "Error during processing next item in queue.");
          }
        });
      }
      else
      {
        _logger.LogInformation("Queue already running, nothing to do.");
      }
    }

    public async Task<bool> CheckPreconditions(DrabevexHostKey hostKey)
    {
      // Fails without calling the authentication service when the loop was never started or is
      // cancelled; otherwise the check receives the queue token, so stopping the queue cuts it
      // short.
      if (_cancellationTokenSourceQueue == null || _cancellationTokenSourceQueue.IsCancellationRequested ||
          !await _authenticationCoordinatorService.EnsureAuthentication(hostKey, _cancellationTokenSourceQueue.Token))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Stops the processing of the queue.
    /// </summary>
    public async Task StopProcessingQueue()
    {
      await CancelAllItemsInQueue();
      if (_cancellationTokenSourceQueue != null)
      {
        // Cancelling happens only after CancelAllItemsInQueue has waited for every item to be
        // removed; the semaphore is then recreated with all three slots, so a later start does not
        // inherit slots taken before the stop.
        await _cancellationTokenSourceQueue.CancelAsync();
        _cancellationTokenSourceQueue.Dispose();
        _cancellationTokenSourceQueue = null;
        _semaphoreForConcurrency.Dispose();
        _semaphoreForConcurrency = new(MaxItemsAllowedInParallel);
      }
    }

    public void RemoveItemFromQueue(T item)
    {
      // Releases a slot on every call, whether or not the item is still in the dictionary.
      _semaphoreForConcurrency.Release();

      // if a context menu call is requested during a concurrency call, the item may not be in the queue anymore
      if (!_lookupQueueItems.TryRemove(item.Identifier, out _))
      {
        _logger.LogWarning("Failed to remove item {Identifier} from lookup dictionary.", item.Identifier);
      }

      // The IsCompleted check keeps a later removal from calling SetResult on a source that is
      // already completed, which would throw.
      if (_lookupQueueItems.IsEmpty && !_queueIsEmpty.Task.IsCompleted)
      {
        _queueIsEmpty.SetResult(true);
      }
    }

    public IEnumerable<T> GetAllItemsFromQueue()
    {
      // Returns a copy, so callers can enumerate it while items are added or removed.
      return _lookupQueueItems.Values.ToList();
    }

    public bool TryGetValueFromQueue(string identifier, out T? entry)
    {
      return _lookupQueueItems.TryGetValue(identifier, out entry);
    }

    private void ProcessNext(Action<T> processNext)
    {
      // The priority channel is read first, so a regular identifier is taken only when no priority
      // identifier is waiting.
      if (_prioritizedFileTrafficQueue.Reader.TryRead(out string? identifier) ||
          _fileTrafficQueue.Reader.TryRead(out identifier))
      {
        if (_lookupQueueItems.TryGetValue(identifier, out var value))
        {
          try
          {
            processNext(value);
          }
          catch (Exception ex)
          {
            _logger.LogExceptionWithScope(ex, "Error during processing next item in queue.");
            // A failing item is removed here, which gives back its slot and can complete the
            // empty-queue task.
            RemoveItemFromQueue(value);
          }
        }
        else
        {
          _logger.LogInformation(
            "Item {Identifier} from queue was not found in lookup dictionary or did not have queued state anymore. Item will be skipped.",
            identifier);
        }
      }
    }

    private async Task<bool> WaitForDataAsync(CancellationToken ct)
    {
      // we wait here for first channel to have an item available
      var prioritized = _prioritizedFileTrafficQueue.Reader.WaitToReadAsync(ct).AsTask();
      var regular = _fileTrafficQueue.Reader.WaitToReadAsync(ct).AsTask();

      // Whichever channel signals first decides; the outer await unwraps that task's bool, which
      // is false only if that channel was completed.
      return await await Task.WhenAny(prioritized, regular);
    }

    private void AddToQueue(T queueItem, Channel<string> queue)
    {
      // Read before TryAdd so that the first item after the dictionary emptied is detected.
      var lookupDictWasEmpty = _lookupQueueItems.IsEmpty;

      if (_lookupQueueItems.TryAdd(queueItem.Identifier, queueItem))
      {
        // The channel is unbounded, so TryWrite does not wait for space.
        queue.Writer.TryWrite(queueItem.Identifier);
      }
      else
      {
        // A duplicate Identifier keeps the existing entry and is not written to a channel again.
        _logger.LogInformation("File entry already exists for identifier {Identifier}.", queueItem.Identifier);
      }

      if (lookupDictWasEmpty)
      {
        // From here on WaitUntilQueueIsEmpty awaits this new source, which RemoveItemFromQueue
        // completes when the dictionary empties again.
        _queueIsEmpty = _taskCompletionSourceFactory.Create<bool>();
      }
    }
  }
}
