using Drabevex.Contracts.Services;
using System;
using System.IO;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.System;

namespace Drabevex.Ui.Services;

/// <summary>
/// Opens the sync root or a given folder in the Windows file manager.
/// </summary>
public class OpenWindowsExplorerService : IOpenWindowsExplorerService
{
    // Absolute path is needed in packaged app
    private static readonly string WINDOWS_EXPLORER_PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "explorer.exe");

    private readonly ISyncRootSettingsService _syncRootSettingsService;

    public OpenWindowsExplorerService(ISyncRootSettingsService syncRootSettingsService)
    {
        _syncRootSettingsService = syncRootSettingsService;
    }

    public void OpenDrabevexDriveInExplorer()
    {
        // Use '/root' parameter, to display root folder of file explorer. Without parameter windows might show user folder of current user
        System.Diagnostics.Process.Start(WINDOWS_EXPLORER_PATH, $"/root,\"{_syncRootSettingsService.SyncRootPath}\"");
    }

    /// <summary>
    /// GetFolderFromPathAsync throws when the path does not exist or cannot be accessed; the launch
    /// result is discarded, so a failed launch is not reported.
    /// </summary>
    public async Task OpenFolderWithPath(string path)
    {
        StorageFolder folder = await StorageFolder.GetFolderFromPathAsync(path);
        _ = await Launcher.LaunchFolderAsync(folder);
    }
}
