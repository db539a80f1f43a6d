using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Utilities;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Drabevex.Services.Authentication;

using Drabevex.Contracts.Services;

/// <summary>
/// Notes: A problem can happen albeit minimal. The idgardhost, in rare cases, may grant access to the drabevex drive before the sync is complete, if syncing includes hydrating files.
/// Because the files being synced are in transit and under explorer control, the physical file is there but the hydration fails.
/// This then results in the explorer app retaining a reference to that file in unhydrated form BUT with the file attributes previously given after the sync. Resulting on confused or false reporting to the user.
/// For example: The user might think the delete failed, when it didint and only the explorer app still has a cache of the file listed. But hydrating the file will result in a file not found error.
/// Synchronization requirements (sync from server to client at application start):
/// - All idgardhost files at the same location must be present before the explorer app is started.
/// - All idgardhost files must be hydrated before the user interacts with them.
/// 
/// A simple flag in the file properties can be used to indicate that the file is fully synced.
/// </summary>
public class SessionInitializationService : ISessionInitializationService
{
    private IDrabevexDbAccessService _drabevexDbAccessService;
    private IAutoSyncService _autoSyncService;
    private ISyncService _syncService;
    private IDownloadService _downloadService;
    private IOpenWindowsExplorerService _openWindowsExplorerService;
    private IUploadService _uploadService;

    /// <summary>
    /// All six services are kept as given; this class only orders calls across them.
    /// </summary>
    public SessionInitializationService(IDrabevexDbAccessService drabevexDbAccessService
        , IAutoSyncService autoSyncService
        , ISyncService syncService
        , IDownloadService downloadService
        , IOpenWindowsExplorerService openWindowsExplorerService
        , IUploadService uploadService)
    {
        _drabevexDbAccessService = drabevexDbAccessService;
        _autoSyncService = autoSyncService;
        _syncService = syncService;
        _downloadService = downloadService;
        _openWindowsExplorerService = openWindowsExplorerService;
        _uploadService = uploadService;
    }

    /// <summary>
    /// Call afer successfull login. This method will create (if needed) the drabevex dire, sync all files, and open the drabevex drive in explorer.
    /// </summary>
    public async Task HandleLoginSuccessful(LoginResultModel loginResult, string? ssoUrl = null)
    {
        // The user record is stored before any queue or sync starts, so the services started below
        // run after the account's host key, names and sign-out address are saved.
        await _drabevexDbAccessService.InsertOrUpdateUser(new UserModel()
        {
            DrabevexHostKey = loginResult.DrabevexHostKey,
            UserName = loginResult.DrabevexUserName,
            UserNickName = loginResult.DrabevexUserNickName,
            SsoUrl = ssoUrl ?? string.Empty,
            SsoUrlLogout = loginResult.SsoUrlLogout ?? string.Empty
        });
        // The change-notice listener is registered before the full sync below, so changes made on
        // the server while that sync runs are still reported.
        _autoSyncService.RegisterForWebSocketSyncTrigger();
        _downloadService.StartProcessingDownloadQueue();
        _uploadService.StartProcessingUploadQueue();

        // Sync so all files are present in the drabevex folder.
        // This is considerd to have succeeded if all the files do not, and will not, need to be synced in the websocket receiver.
        await _syncService.SyncForAllActiveSessions();

        // Make sure explorer statics are up to date.
        // See class level documentation for reasons.
        _openWindowsExplorerService.OpenDrabevexDriveInExplorer();
    }
}
