/*
 * Works out one app-wide state from the authentication, upload, sync and download services and
 * tells listeners when it changes. RegisterAppStateContributors subscribes to every contributor
 * and starts a first refresh. After that, each AppStateContributed event runs RefreshAppState
 * again. That method asks DetermineAppState for a state, and SetAppState stores it and raises
 * AppStateChanged through the dispatcher. UnregisterAppStateContributors detaches the same
 * handler. Until the first refresh finishes, GetAppState and IsInState see the default enum value
 * of _currentState.
 */
using System.Text.Json;
using Drabevex.Contracts;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Drabevex.Utilities.Localization;
using Microsoft.Extensions.Logging;
using SysExceptions = System.Exception;

namespace Drabevex.Services;

public class AppStateService : IAppStateService
{
    private readonly ILogger _logger;
    private readonly IDispatcherWrapper _dispatcherWrapper;
    private readonly IAuthenticationService _authenticationService;
    private readonly ISyncService _synchronizationService;
    private readonly IDownloadService _downloadService;
    private readonly IUploadService _uploadService;
    private readonly IEnumerable<IAppStateContributor> _appStateContributors;
    /// <summary>
    /// Set to true in the constructor so that the first SetAppState always publishes an event, even
    /// if the first state equals the default value already held in _currentState.
    /// </summary>
    private bool _firstInitialRun;
    private AppState _currentState;
    
    
    public AppStateService(
      ILogger logger,
      IDispatcherWrapper dispatcherWrapper,
      IAuthenticationService authenticationService,
      ISyncService syncService,
      IDownloadService downloadService,
      IUploadService uploadService,
      IEnumerable<IAppStateContributor> appStateContributors)
    {
        _logger = logger;
        _dispatcherWrapper = dispatcherWrapper;
        _authenticationService = authenticationService;
        _synchronizationService = syncService;
        _downloadService = downloadService;
        _uploadService = uploadService;
        _appStateContributors = appStateContributors;
        _firstInitialRun = true;
    }
    
    
    #region AppStateChanged (Event)

    public event AppStateChangedEventHandler? AppStateChanged;

    #endregion
    
    public void RegisterAppStateContributors()
    {
        // The handler is the RefreshAppState method group, so the -= in
        // UnregisterAppStateContributors removes this same delegate. Each contributor raises its
        // own recompute of the whole state.
        foreach (IAppStateContributor contributor in _appStateContributors)
        {
            contributor.AppStateContributed += RefreshAppState;
        }
        
        // state initially set
        RefreshAppState();
    }

    public void UnregisterAppStateContributors()
    {
        foreach (IAppStateContributor contributor in _appStateContributors)
        {
            contributor.AppStateContributed -= RefreshAppState;
        }
    }

    public AppState GetAppState()
    {
        return _currentState;
    }

    public bool IsInState(AppState state)
    {
        return _currentState == state;
    }


    /// <summary>
    /// RefreshAppState is async void, so callers return before the new state is set and cannot
    /// observe its failure. Any exception from DetermineAppState is logged here, and the previous
    /// state stays in place.
    /// </summary>
    private async void RefreshAppState()
    {
        try
        {
            var newState = await DetermineAppState();
            SetAppState(newState);
        }
        catch (SysExceptions ex)
        {
            _logger.LogExceptionWithScope(ex, "Error during determining app state");
        }
    }

    private void SetAppState(AppState state)
    {
        // If the state stays Idle after the first run, nothing is logged or raised. On the first
        // run, an unchanged value is still published, with the old state and the new state being
        // equal.
        if (_currentState != state || _firstInitialRun)
        {
            if (_firstInitialRun)
            {
                _firstInitialRun = false;
            }

            AppState oldState = _currentState;
            _currentState = state;
            _logger.LogInfoWithScope($"App state changed from {oldState} to {state}");

            // announce event in UI thread
            InvokeAppStateChangedEventInUiThread(new AppStateChangedEventArgs(oldState, state));
        }
    }

    /// <summary>
    /// The checks run in priority order, and the first match wins. A logged-in user who is
    /// uploading and syncing gets Busy, because upload is checked before sync. A running sync with
    /// a sync error reports Syncing, because errors are checked only after downloads.
    /// </summary>
    private async Task<AppState> DetermineAppState()
    {
        // With no authenticated host keys, the result is AuthenticationRequired, whatever the
        // other services report.
        var hasActiveLogins = (await _authenticationService.GetAuthenticatedHostKeys(CancellationToken.None))
            .Any();
        if (!hasActiveLogins)
        {
            return AppState.AuthenticationRequired;
        }
        
        bool isUploading = _uploadService.IsUploading();
        if (isUploading)
        {
            return AppState.Busy;
        }
        
        bool isSyncing = _synchronizationService.IsSyncRunning();
        if (isSyncing)
        {
            return AppState.Syncing;
        }
        
        bool isDownloading = _downloadService.IsDownloadRunning();
        if (isDownloading)
        {
            return AppState.Busy;
        }
        
        bool isSyncInError = _synchronizationService.HasSyncError();
        if (isSyncInError)
        {
            return AppState.SyncError;
        }
        
        return AppState.Idle;
    }

    private void InvokeAppStateChangedEventInUiThread(AppStateChangedEventArgs args)
    {
        try
        {
            // The handler is only queued on the UI thread, so the catch covers failures while
            // enqueuing. Exceptions thrown later by AppStateChanged subscribers are not caught
            // here.
            _dispatcherWrapper?.TryEnqueue(() => AppStateChanged?.Invoke(this, args));
        }
        catch (SysExceptions ex) {
            _logger.LogExceptionWithScope(ex, "Error during invoking app state changed event in Ui thread");
        }
    }
}
