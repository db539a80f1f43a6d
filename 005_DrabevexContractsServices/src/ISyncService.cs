/*
 * Declares asynchronous calls to sync every active session or a single box and to cancel a sync.
 * It also declares synchronous queries for whether a sync is running, which box is syncing, and
 * whether an error occurred.
 */
using Drabevex.Contracts.Models;

using System.Threading.Tasks;

namespace Drabevex.Contracts.Services;

public interface ISyncService
{
    Task SyncForAllActiveSessions();
    Task SyncSingleBox(DrabevexHostKey hostKey, string boxId);
    Task CancelSync();
    bool IsSyncRunning();
    string GetBoxCurrentlySyncing();
    bool HasSyncError();
}
