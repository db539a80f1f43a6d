/*
 * Mirrors app activity state from the activity update service into bindable texts, a state colour
 * and observable collections for an activity view. The constructor subscribes to the service's
 * update event and starts InitProperties without awaiting it. InitProperties picks the starting
 * tab and then runs UpdateProperties, the same path every later update event takes.
 * UpdateProperties fetches the activity list and error details first. It then enqueues a single
 * dispatcher callback that rewrites the texts and colour and clears and refills all four
 * collections. Dispose detaches the event handler.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Ui.Contracts;
using Drabevex.Ui.Services;
using Drabevex.Ui.ViewModels.ListViewItems;
using Drabevex.Utilities.Extensions;

namespace Drabevex.Ui.ViewModels;

public partial class AppActivitiesViewModel : INotifyPropertyChanged, IDisposable
{
    /// <summary>
    /// Ensures the handler is removed at most once.
    /// </summary>
    private bool _disposed = false;
    private readonly IDispatcherWrapper _dispatcherWrapper;
    private readonly IAppActivityUpdateService _appActivityUpdateService;
    
    public ObservableCollection<AppActivity> AppActivityItems { get; set; } = new();
    public ObservableCollection<DownloadModel> Downloads { get; set; } = new();
    public ObservableCollection<UploadModel> Uploads { get; set; } = new();

    private ObservableCollection<SyncItemErrorDetailsModel> _syncItemErrorDetails = new();

    public AppActivitiesViewModel(IDispatcherWrapper dispatcherWrapper, IOpenFolderBelowSyncRootCommand openFolderBelowSyncRootCommand, IAppActivityUpdateService appActivityUpdateService)
    {
        _dispatcherWrapper = dispatcherWrapper;
        _appActivityUpdateService = appActivityUpdateService;
        // The service holds this handler until Dispose removes it, so an undisposed instance stays
        // reachable and keeps receiving updates.
        _appActivityUpdateService.ActivityUpdatedReceived += OnActivityUpdatedReceived;

        OpenFolderCommand = openFolderBelowSyncRootCommand;
            
        // The returned task is not awaited, so the constructor returns before the initial data is
        // loaded.
        InitProperties();
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // The non-short-circuit & gives the same result as && here. Only an explicit Dispose call
        // detaches the handler, and only the first time, while _disposed is set on every call.
        if (!_disposed & disposing)
        {
            _appActivityUpdateService.ActivityUpdatedReceived -= OnActivityUpdatedReceived;
        }

        _disposed = true;
    }

    public IOpenFolderBelowSyncRootCommand OpenFolderCommand { get; init; }
    
    private async Task OnActivityUpdatedReceived(object sender, AppActivityUpdateReceivedEventArgs appActivityUpdateReceivedEventArgs)
    {
        await UpdateProperties(appActivityUpdateReceivedEventArgs.AppActivityUpdate);
    }

    private async void OnAppStateChangedAsync(object sender, AppStateChangedEventArgs e)
    {
        await InitProperties();
    }

    private async Task InitProperties()
    {
        var appActivityUpdate = await _appActivityUpdateService.GetLastAppActivityUpdate();

        var syncItemErrorDetails = await _appActivityUpdateService.GetErrorDetails();
        // With at least one error detail, tab 1 is selected (for example, three errors give 1 and
        // none give 0). This happens only at initialization; later updates never change the tab.
        SelectedTabIndex = syncItemErrorDetails.Any() ? 1 : 0;
        
        await UpdateProperties(appActivityUpdate);
    }

    private async Task UpdateProperties(AppActivityUpdate appActivityUpdate)
    {
        // Both fetches finish before enqueuing, so the UI-thread callback only copies data that is
        // already available.
        var updatedActivites = _appActivityUpdateService.GetUpdatedActivityList();
        var errorDetailsModels = await _appActivityUpdateService.GetErrorDetails();
        // With a null dispatcher the whole update is skipped, and whether TryEnqueue succeeded is
        // not checked.
        _dispatcherWrapper?.TryEnqueue(() => {
            // A null user or box name is replaced by a localized placeholder text.
            AccountsDetailsText = appActivityUpdate.CurrentUser ?? LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.APPSTATE_TOOLTIP_NONE);
            FileCountOfCurrentTraffic = _appActivityUpdateService.GetCurrentTrafficCountText(appActivityUpdate.TrafficCount);
            BoxNameCurrentlySyncing = appActivityUpdate.CurrentlySyncingBox ?? LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.ACTIVITYVIEW_HEALTHHEADER_NOSYNCINPROGRESS);
            SetAppStateColor(appActivityUpdate.AppState);
            
            AppActivityItems.Clear();
            foreach (var activity in updatedActivites)
            {
                // Inserting each item at index 0 reverses the service's order: a list [a, b, c] is
                // shown as c, b, a.
                AppActivityItems.Insert(0, activity);
            }

            // The contents are replaced in place, which keeps the same collection instance bound
            // and raises collection-change events rather than a property change.
            SyncItemErrorDetails.Clear();
            foreach (var errorDetail in errorDetailsModels)
            {
                SyncItemErrorDetails.Add(errorDetail);
            }
          
            Downloads.Clear();
            foreach (var download in appActivityUpdate.Downloads)
            {
                Downloads.Add(download);
            }

            Uploads.Clear();
            foreach (var upload in appActivityUpdate.Uploads)
            {
                Uploads.Add(upload);
            }
        });

    }
    
    private Color _appStateColor;

    /// <summary>
    /// Like the other setters in this class, it raises PropertyChanged on every assignment, even
    /// when the value is unchanged.
    /// </summary>
    public Color AppStateColor
    {
        get => _appStateColor;
        set
        {
            _appStateColor = value;
            OnPropertyChanged(nameof(AppStateColor));
        }
    }

    private string _accountsDetailsText;
    
    public string AccountsDetailsText
    {
        get => _accountsDetailsText;
        set
        {
            _accountsDetailsText = value;
            OnPropertyChanged(nameof(AccountsDetailsText));
        }
    }

    private string _boxNameCurrentlySyncing;

    public string BoxNameCurrentlySyncing {
        get => _boxNameCurrentlySyncing;
        set
        {
            _boxNameCurrentlySyncing = value;
            OnPropertyChanged(nameof(BoxNameCurrentlySyncing));
        }
    }
    
    private string _fileCountOfCurrentTraffic;

    public string FileCountOfCurrentTraffic {
        get => _fileCountOfCurrentTraffic;
        set
        {
            _fileCountOfCurrentTraffic = value;
            OnPropertyChanged(nameof(FileCountOfCurrentTraffic));
        }
    }
    
    public ObservableCollection<SyncItemErrorDetailsModel> SyncItemErrorDetails {
        get => _syncItemErrorDetails;
        set
        {
            _syncItemErrorDetails = value;
            OnPropertyChanged(nameof(SyncItemErrorDetails));
        }
    }
    
    private int _selectedTabIndex;
    public int SelectedTabIndex
    {
        get => _selectedTabIndex;
        set
        {
            _selectedTabIndex = value;
            OnPropertyChanged(nameof(SelectedTabIndex));
        }
    }
    
    private void SetAppStateColor(AppState? appState)
    {
        // A null state is displayed with the SignedOut colour.
        var state = appState.HasValue ? appState.Value : AppState.SignedOut;
        AppStateColor = state.ToColor();
    }
}
