/*
 * Keeps a bounded, thread-safe history of recent app activities and raises an event on each
 * addition. Adds and snapshots share one lock, so a reader never sees the queue mid-trim.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;

namespace Drabevex.Services.Application;

public class AppActivitiesService : IAppActivitiesService
{
    private readonly ConcurrentQueue<AppActivity> _queueAppActivities = new();
    private readonly object _lockQueueAppActivities = new object();
    private readonly int _maxSizeQueueAppActivities = 2500;

    public event AppActivityAddedEventHandler? AppActivityAdded;

    public void AddAppActivity(AppActivity activity)
    {
        lock (_lockQueueAppActivities)
        {
            _queueAppActivities.Enqueue(activity);
            if (AppActivityAdded != null)
            {
                // Raised inside the lock and before trimming, so a handler that reads the queue on
                // the same thread may briefly see one entry over the cap.
                AppActivityAdded();
            }

            // Drops the oldest entries first: a 2501st addition removes one, leaving 2500.
            while (_queueAppActivities.Count > _maxSizeQueueAppActivities)
            {
                AppActivity removed;
                _queueAppActivities.TryDequeue(out removed);
            }
        }
    }

    public ImmutableQueue<AppActivity> GetAppActivities()
    {
        lock (_lockQueueAppActivities)
        {
            // Returns a copy, so later additions do not change what the caller holds.
            return ImmutableQueue.CreateRange(_queueAppActivities);
        }
    }
}
