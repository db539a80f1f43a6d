/*
 * Starts and cancels the auto-sync timer. It registers and unregisters the web-socket and
 * file-watcher triggers for sync.
 */
namespace Drabevex.Contracts.Services;

public interface IAutoSyncService
{
    void StartTimerForAutoSync();
    void CancelTimerForAutoSync();
    void RegisterForWebSocketSyncTrigger();
    void RegisterForFileWatcherEvents();
    void UnregisterForWebSocketSync();
    void UnregisterFromFileWatcherEvent();
}
