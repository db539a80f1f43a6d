/*
 * Runs syncs one at a time, either for all active sessions or for a single box, and reports each
 * state change to listeners. Both public entry points pass a work delegate to ExecuteSyncTask. On
 * a pool thread, it claims the in-progress flag under _syncLock, creates a fresh cancellation
 * source, checks the local sync-root content and then runs the delegate with that source's token.
 * A call that finds a sync already running returns without doing any work. CancelSync signals the
 * current source and awaits the recorded task, whose finally block clears the flag and the source
 * together.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Drabevex.Contracts;
using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Sync;

public class SyncService : ISyncService, IAppStateContributor
{
    public event AppStateContributedEventHandler? AppStateContributed;

    private readonly ILogger _logger;
    private readonly ISyncTaskService _syncTaskService;
    private readonly IAppSettingsService _appSettingsService;
    private readonly IFileContentUpdateService _fileContentUpdateService;
    private readonly ISyncLocalContentWithServerService _syncLocalContentWithServerService;
    private readonly ICancellationTokenSourceFactory _cancellationTokenSourceFactory;

    /// <summary>
    /// Guards _isSyncInProgress together with the creation and disposal of the cancellation token
    /// source.
    /// </summary>
    private readonly object _syncLock;
    /// <summary>
    /// Set when the preconditions fail or the delegate throws, and reset only when a new sync
    /// claims the in-progress state.
    /// </summary>
    private bool _genericSyncError;
    private bool _isSyncInProgress;
    /// <summary>
    /// Non-null only between TrySetInSyncState and the finally block of the run that created it.
    /// </summary>
    private CancellationTokenSource? _cancellationTokenSourceOfRunningSyncProcess;
    /// <summary>
    /// Task that CancelSync awaits; it is set and cleared with CompareExchange by the two public
    /// sync methods.
    /// </summary>
    private Task? _currentSyncTask;

    public SyncService(
        ILogger logger,
        ISyncTaskService syncTaskService,
        IAppSettingsService appSettingsService,
        IFileContentUpdateService fileContentUpdateService,
        ISyncLocalContentWithServerService syncLocalContentWithServerService,
        ICancellationTokenSourceFactory cancellationTokenSourceFactory
    )
    {
        _logger = logger;
        _syncTaskService = syncTaskService;
        _appSettingsService = appSettingsService;
        _fileContentUpdateService = fileContentUpdateService;
        _syncLocalContentWithServerService = syncLocalContentWithServerService;
        _cancellationTokenSourceFactory = cancellationTokenSourceFactory;

        _syncLock = new object();
    }

    /// <summary>
    /// This method checks if there is currently a sync error.
    /// </summary>
    /// <returns>True if there is a sync error, otherwise false.</returns>
    public bool HasSyncError()
    {
        return _genericSyncError || _syncTaskService.HasAnyBoxSyncError();
    }

    public async Task SyncForAllActiveSessions()
    {
        // Declared outside the try so the finally block can run even if ExecuteSyncTask throws
        // first; in that case CompareExchange with null and null changes nothing.
        Task? syncTask = null;
        try
        {
            // The field holds the task of the call that set it first; CancelSync awaits it so
            // cancellation returns once that run has ended.
            syncTask = ExecuteSyncTask(
                (ct) => _syncTaskService.SyncTaskForAllActiveSessions(ct), // if we change this to a fire-and-forget task, we could extend to a push model
                "All valid sessions"
            );
            Interlocked.CompareExchange<Task?>(ref _currentSyncTask, syncTask, null);

            await syncTask;
        }
        finally
        {
            // Clears the field only if it still holds this call's task, so a call that lost the
            // race never removes another call's task.
            Interlocked.CompareExchange<Task?>(ref _currentSyncTask, null, syncTask);
            await ScheduleMissingDownloads(); // this is also needed if no sync runs currently and there is simply no file to update on the server
        }
    }

    /// <summary>
    /// Unlike SyncForAllActiveSessions, this path does not schedule missing downloads afterwards.
    /// </summary>
    public async Task SyncSingleBox(DrabevexHostKey hostKey, string boxId)
    {
        Task? syncTask = null;
        try
        {
            syncTask = ExecuteSyncTask(
                (ct) => _syncTaskService.SyncTaskSingleBox(hostKey, boxId, ct), // if we change this to a fire-and-forget task, we could extend to a push model
                $"Server: {hostKey.HostName}, User: {hostKey.UserId}, Box: {boxId}"
            );
            Interlocked.CompareExchange<Task?>(ref _currentSyncTask, syncTask, null);

            await syncTask;
        }
        finally
        {
            Interlocked.CompareExchange<Task?>(ref _currentSyncTask, null, syncTask);
        }
    }

    public async Task CancelSync()
    {
        // Acts only while a sync holds a source that is not yet cancelled, so a repeated call
        // during cancellation returns at once.
        if (_cancellationTokenSourceOfRunningSyncProcess != null && !_cancellationTokenSourceOfRunningSyncProcess.IsCancellationRequested)
        {
            _logger.LogInfoWithScope("Cancelling sync...");
            await _cancellationTokenSourceOfRunningSyncProcess.CancelAsync();

            if (_currentSyncTask != null)
            {
                // ExecuteSyncTask catches cancellation and other exceptions itself, so this await
                // normally completes once that run's finally block has cleared the state.
                await _currentSyncTask;
            }
            
            _logger.LogInfoWithScope("Sync was canceled.");
        }
    }

    public bool IsSyncRunning()
    {
        lock (_syncLock)
        {
            return _isSyncInProgress;
        }
    }

    public string? GetBoxCurrentlySyncing() => _syncTaskService.GetBoxCurrentlySyncing();

    private async Task ExecuteSyncTask(Func<CancellationToken, Task> syncTask, string syncScopeForLogMessages)
    {
        await Task.Run(async () =>
        {
            // A rejected call leaves the error flag and the token source of the running sync
            // untouched.
            if (!TrySetInSyncState())
            {
                _logger.LogInfoWithScope($"Sync for scope '{syncScopeForLogMessages}' cannot be started as another sync is still in progress.");
                return;
            }

            _logger.LogInfoWithScope($"Sync started for scope '{syncScopeForLogMessages}'...");

            try
            {
                var preconditionsOk = await CheckPreconditions();

                if (!preconditionsOk)
                {
                    _genericSyncError = true;
                    return;
                }

                // Catches a cancellation requested during the precondition check before the
                // delegate starts; the throw lands in the catch below and is logged as a
                // cancellation, not as an error.
                _cancellationTokenSourceOfRunningSyncProcess!.Token.ThrowIfCancellationRequested();
                await syncTask(_cancellationTokenSourceOfRunningSyncProcess!.Token);

            }
            catch (OperationCanceledException)
            {
                _logger.LogInfoWithScope($"Sync task was canceled for sync scope '{syncScopeForLogMessages}'.");
            }
            catch (Exception e)
            {
                _genericSyncError = true;
                _logger.LogExceptionWithScope(e, $"Error during sync task for sync scope: '{syncScopeForLogMessages}'.");
            }
            finally
            {
                // The token source is disposed and the flag cleared under the same lock, so a new
                // sync cannot start in between.
                lock (_syncLock)
                {
                    DisposeAndUnassignCancellationTokenSource();
                    _isSyncInProgress = false;
                }

                // Raised after the lock is released, so handlers already see the sync as not
                // running.
                AppStateContributed?.Invoke();
            }
        });
    }

    private void DisposeAndUnassignCancellationTokenSource()
    {
        _cancellationTokenSourceOfRunningSyncProcess?.Dispose();
        _cancellationTokenSourceOfRunningSyncProcess = null;
    }

    private async Task ScheduleMissingDownloads()
    {
        if (_appSettingsService.AutoDownloadKeepAlwaysFiles)
        {
            await _fileContentUpdateService.TriggerFileContentUpdate(null);
        }
    }

    private bool TrySetInSyncState()
    {
        lock (_syncLock)
        {
            if (_isSyncInProgress)
            {
                return false;
            }

            // A new run starts without the previous run's generic error.
            _genericSyncError = false;
            _isSyncInProgress = true;
            _cancellationTokenSourceOfRunningSyncProcess = _cancellationTokenSourceFactory.Create();
            // Raised while holding the lock; Monitor is reentrant, so a handler on this thread can
            // still call IsSyncRunning and will see true.
            AppStateContributed?.Invoke();
            return true;
        }
    }

    private async Task<bool> CheckPreconditions()
    {
        var localContentCheckResult = await _syncLocalContentWithServerService.HandleLocalItemsInSyncRoot();

        // A false result means forbidden items were found in the sync root, and the caller records
        // this as a generic sync error.
        if (!localContentCheckResult)
        {
            _logger.LogInfoWithScope("Sync cannot start. Forbidden items detected in sync root.");
            return false;
        }
        
        return true;
    }
}
