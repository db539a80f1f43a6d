/*
 * Builds snapshots of what the activities view shows and pushes a new one to
 * ActivityUpdatedReceived subscribers whenever the activities service adds an activity or the app
 * state changes. A snapshot draws on the stored users, the download and upload queues, the box the
 * sync task service is syncing, and the current app state. The constructor subscribes to both
 * sources, so updates flow as soon as the service is built. Error details, the activity list and
 * the traffic text are not pushed; the view reads them on demand.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Ui.Contracts;
using Drabevex.Ui.Utilities;
using Drabevex.Ui.ViewModels.ListViewItems;

namespace Drabevex.Ui.Services;

/// <summary>
/// Raises ActivityUpdatedReceived whenever an activity is added or the app state changes.
/// </summary>
public class AppActivityUpdateService : IAppActivityUpdateService
{
    private readonly IAppActivitiesService _appActivitiesService;
    private readonly IAppStateService _appStateService;
    private readonly ISyncTaskService _syncTaskService;
    private readonly IDrabevexDbAccessService _drabevexDbAccessService;
    private readonly IErrorToTranslatedMessageService _errorToTranslatedMessageService;
    private readonly IFileTrafficQueue<DownloadModel> _downloadQueue;
    private readonly IFileTrafficQueue<UploadModel> _uploadQueue;

    public AppActivityUpdateService(IAppActivitiesService appActivitiesService, IAppStateService appStateService, ISyncTaskService syncTaskService,
        IDrabevexDbAccessService drabevexDbAccessService, IErrorToTranslatedMessageService errorToTranslatedMessageService,
        IFileTrafficQueue<DownloadModel> downloadQueue, IFileTrafficQueue<UploadModel> uploadQueue)
    {
        _appActivitiesService = appActivitiesService;
        _appStateService = appStateService;
        _syncTaskService = syncTaskService;
        _drabevexDbAccessService = drabevexDbAccessService;
        _errorToTranslatedMessageService = errorToTranslatedMessageService;
        _downloadQueue = downloadQueue;
        _uploadQueue = uploadQueue;

        // Both sources trigger the same full rebuild through GetLastAppActivityUpdate. Nothing in
        // this class ever unsubscribes.
        _appActivitiesService.AppActivityAdded += async () => await RaiseUpdate();
        _appStateService.AppStateChanged += async (_, _) => await RaiseUpdate();
    }

    public event AppActivityUpdateReceivedEventHandler ActivityUpdatedReceived;

    public async Task<AppActivityUpdate> GetLastAppActivityUpdate()
    {
        // The users are read from the database on every call, even when the only reason for the
        // update is a state change.
        var users = await _drabevexDbAccessService.GetAllUsers();
        // Each queue is copied to a list once, so the shown items and TrafficCount come from the
        // same moment.
        var downloads = _downloadQueue.GetAllItemsFromQueue().ToList();
        var uploads = _uploadQueue.GetAllItemsFromQueue().ToList();
        var box = _syncTaskService.GetBoxCurrentlySyncing();

        // TrafficCount adds both queues: 2 downloads and 3 uploads give 5. Several users are
        // joined as "A, B", and no users gives null. An empty box name also becomes null, which
        // means no box is syncing.
        return new AppActivityUpdate
        {
            CurrentUser = users.Any() ? string.Join(", ", users.Select(DisplayInfoHelper.CreateDisplayInfoFromUser)) : null,
            TrafficCount = downloads.Count + uploads.Count,
            CurrentlySyncingBox = string.IsNullOrEmpty(box) ? null : box,
            AppState = _appStateService.GetAppState(),
            Downloads = downloads,
            Uploads = uploads
        };
    }

    /// <summary>
    /// One entry per item whose last sync ended in an error.
    /// </summary>
    public async Task<IEnumerable<SyncItemErrorDetailsModel>> GetErrorDetails()
    {
        // Every state other than SyncErrorState.Nothing counts as an error. The relative path is
        // split with Path: "a/b/c.txt" gives file "c.txt" and folder "a\b" on Windows. A path with
        // no directory part gives an empty folder name.
        var states = await _drabevexDbAccessService.GetAllItemSyncStates();
        return states
            .Where(s => s.SyncState != SyncErrorState.Nothing)
            .Select(s => new SyncItemErrorDetailsModel
            {
                FileName = Path.GetFileName(s.RelativePath),
                FolderName = Path.GetDirectoryName(s.RelativePath) ?? string.Empty,
                ErrorMessage = _errorToTranslatedMessageService.Convert(s.SyncState)
            })
            .ToList();
    }

    public IEnumerable<AppActivity> GetUpdatedActivityList() => _appActivitiesService.GetAppActivities();

    /// <summary>
    /// The header text uses the culture that texts default to. A count of 5 gives "&lt;header&gt;:
    /// 5".
    /// </summary>
    public string GetCurrentTrafficCountText(int trafficCount) =>
        $"{LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.ACTIVITYVIEW_HEALTHHEADER_TRAFFIC)}: {trafficCount}";

    private async Task RaiseUpdate()
    {
        // The event field is read once into a local, so the null check and the call use the same
        // delegate even if the subscribers change in between.
        var handler = ActivityUpdatedReceived;
        if (handler != null)
        {
            // The snapshot is built only when someone is listening. With several subscribers,
            // invoking the multicast delegate runs all of them but returns, and so awaits, only
            // the last handler's Task.
            await handler(this, new AppActivityUpdateReceivedEventArgs(await GetLastAppActivityUpdate()));
        }
    }
}
