/*
 * Declares cancellable sync tasks, either for all active sessions or for one box identified by a
 * host key and a box id. It also declares synchronous queries for box sync errors and for the box
 * currently syncing.
 */
using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Drabevex.Contracts.Services;

public interface ISyncTaskService
{
    Task SyncTaskForAllActiveSessions(CancellationToken ct);
    Task SyncTaskSingleBox(DrabevexHostKey hostKey, string boxId, CancellationToken ct);
    /// <summary>
    /// Subscribers receive this event through the BoxSelectionRequiredEventHandler delegate from
    /// Drabevex.Contracts.Events.
    /// </summary>
    event BoxSelectionRequiredEventHandler BoxSelectionRequiredEvent;
    bool HasAnyBoxSyncError();
    string GetBoxCurrentlySyncing();
}
