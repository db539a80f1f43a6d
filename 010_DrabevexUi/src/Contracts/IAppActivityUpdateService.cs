using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Ui.ViewModels.ListViewItems;

namespace Drabevex.Ui.Contracts;

/// <summary>
/// What the activities view shows at one moment.
/// </summary>
public class AppActivityUpdate
{
    /// <summary>
    /// Null when no user is logged in.
    /// </summary>
    public string? CurrentUser { get; init; }
    public int TrafficCount { get; init; }
    /// <summary>
    /// Null when no box is syncing.
    /// </summary>
    public string? CurrentlySyncingBox { get; init; }
    public AppState? AppState { get; init; }
    public IEnumerable<DownloadModel> Downloads { get; init; } = [];
    public IEnumerable<UploadModel> Uploads { get; init; } = [];
}

public class AppActivityUpdateReceivedEventArgs : EventArgs
{
    public AppActivityUpdateReceivedEventArgs(AppActivityUpdate appActivityUpdate)
    {
        AppActivityUpdate = appActivityUpdate;
    }

    public AppActivityUpdate AppActivityUpdate { get; }
}

public delegate Task AppActivityUpdateReceivedEventHandler(object sender, AppActivityUpdateReceivedEventArgs e);

/// <summary>
/// Collects activities, app state, transfers and sync errors for the activities view and tells it
/// when they change.
/// </summary>
public interface IAppActivityUpdateService
{
    event AppActivityUpdateReceivedEventHandler ActivityUpdatedReceived;
    Task<AppActivityUpdate> GetLastAppActivityUpdate();
    Task<IEnumerable<SyncItemErrorDetailsModel>> GetErrorDetails();
    IEnumerable<AppActivity> GetUpdatedActivityList();
    string GetCurrentTrafficCountText(int trafficCount);
}
