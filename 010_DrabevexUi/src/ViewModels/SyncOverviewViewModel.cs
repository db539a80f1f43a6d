/*
 * Shows the current application state as a localized message and toggles the login and cancel
 * buttons from it. The constructor reads the state once and subscribes to state changes. Each
 * change stores the new state and raises change events for the three derived properties, on the
 * dispatcher when one was given. The commands open the activities window, swap this window for the
 * login view, or cancel the sync and both transfer queues after a confirmation. Dispose removes
 * the subscription.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Events;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Ui.Contracts;
using Drabevex.Ui.Services;
using Drabevex.Ui.Views;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Ui.ViewModels;

/// <summary>
/// The status window: one line for the app state, a login button while an account needs a login
/// and a cancel button while syncs or transfers run.
/// </summary>
public partial class SyncOverviewViewModel : INotifyPropertyChanged, IDisposable
{
    private readonly IAppStateService _appStateService;
    private readonly IDispatcherWrapper? _dispatcherWrapper;
    private AppState _appState;

    public SyncOverviewViewModel(ILogger logger, IAppStateService appStateService, INavigationService navigationService, ILoginService loginService,
        IDrabevexDbAccessService drabevexDbAccessService, IUserInteractionService userInteractionService, ISyncService syncService,
        IDownloadService downloadService, IUploadService uploadService, IDispatcherWrapper? dispatcherWrapper)
    {
        _appStateService = appStateService;
        _dispatcherWrapper = dispatcherWrapper;
        // The state is read before subscribing, so the properties are valid right away; a change
        // between these two calls only shows with the next event.
        _appState = appStateService.GetAppState();
        _appStateService.AppStateChanged += OnAppStateChanged;

        ShowAppActivitiesCommand = new DelegateCommand(() => navigationService.ShowWindow<IAppActivitiesView>());
        ShowLoginViewAndCloseOverviewViewCommand = new DelegateCommand(async () =>
        {
            try
            {
                // The latest user is fetched first, then this window is closed before the login
                // view is awaited; any failure along the way is logged.
                var user = await drabevexDbAccessService.GetLatestUser();
                navigationService.CloseWindow<ISyncOverviewView>();
                await loginService.ShowLoginView(user!);
            }
            catch (Exception ex)
            {
                logger.LogExceptionWithScope(ex, "Error during showing login view from overview.");
            }
        });
        CancelBackgroundProcessesCommand = new DelegateCommand(async () =>
        {
            try
            {
                // Here the first button is the cancel button and yields Primary; the continue
                // button, or closing the dialog, leaves everything running.
                var result = await userInteractionService.ShowDialog(
                    LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.CANCELSYNC_CONFIRMATIONDAILOG_MESSAGE),
                    (LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.CANCELSYNC_CONFIRMATIONDIALOG_CANCELBUTTON), () => { }),
                    (LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.CANCELSYNC_CONFIRMATIONDIALOG_CONTINUEBUTTON), () => { }),
                    title: LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.CANCELSYNC_CONFIRMATIONDIALOG_TITLE));
                if (result == DialogResult.Primary)
                {
                    // Stops the sync first, then the queued downloads, then the queued uploads,
                    // awaiting each before the next; a failure skips the remaining steps and is
                    // logged.
                    await syncService.CancelSync();
                    await downloadService.CancelAllDownloadsInQueue();
                    await uploadService.CancelAllUploadsInQueue();
                }
            }
            catch (Exception ex)
            {
                logger.LogExceptionWithScope(ex, "Error during cancelling background processes.");
            }
        });
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    public ICommand ShowLoginViewAndCloseOverviewViewCommand { get; }
    public ICommand CancelBackgroundProcessesCommand { get; }
    public ICommand ShowAppActivitiesCommand { get; }

    /// <summary>
    /// Enum aliases share their base values, so states raised as Init, SignedOut or
    /// AuthenticationRequired show the login button too.
    /// </summary>
    public bool IsLoginButtonVisible => _appState is AppState.None or AppState.NotAuthenticated;

    public bool IsCancelBackgroundProcessesVisible => _appState is AppState.Synchronizing or AppState.UploadOrDownloadInProgress;

    /// <summary>
    /// None, and any value without its own case, falls back to the NONE tooltip; aliases such as
    /// Busy get their base value's text.
    /// </summary>
    public string Message => LocalizationResourceManager.GetL10NString(_appState switch
    {
        AppState.Normal => TranslationKeysAsEnum.APPSTATE_TOOLTIP_NORMAL,
        AppState.Error => TranslationKeysAsEnum.APPSTATE_TOOLTIP_INERROR,
        AppState.NotAuthenticated => TranslationKeysAsEnum.APPSTATE_TOOLTIP_NOTAUTHENTICATED,
        AppState.Synchronizing => TranslationKeysAsEnum.APPSTATE_TOOLTIP_SYNCHRONIZING,
        AppState.UploadOrDownloadInProgress => TranslationKeysAsEnum.APPSTATE_TOOLTIP_UPLOADDOWNLOAD,
        _ => TranslationKeysAsEnum.APPSTATE_TOOLTIP_NONE
    });

    public void Dispose()
    {
        // Removes the handler so the state service stops calling this view model.
        _appStateService.AppStateChanged -= OnAppStateChanged;
        GC.SuppressFinalize(this);
    }

    private void OnAppStateChanged(object sender, AppStateChangedEventArgs e)
    {
        void Update()
        {
            _appState = e.NewState;
            OnPropertyChanged(nameof(Message));
            OnPropertyChanged(nameof(IsLoginButtonVisible));
            OnPropertyChanged(nameof(IsCancelBackgroundProcessesVisible));
        }

        // When a dispatcher is present, the stored state and its change events are updated
        // together on it; without one they run on the thread that raised the event.
        if (_dispatcherWrapper != null)
            _dispatcherWrapper.TryEnqueue(Update);
        else
            Update();
    }

    private void OnPropertyChanged([CallerMemberName] string? propertyName = null) =>
        PropertyChanged?.Invoke(this, new(propertyName));
}
