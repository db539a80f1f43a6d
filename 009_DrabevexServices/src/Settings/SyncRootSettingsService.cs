using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;

namespace Drabevex.Services.Settings;

/// <summary>
/// This class contains all important constants for the Cloud Files API which are unique for one sync root element.
/// </summary>
public class SyncRootSettingsService : ISyncRootSettingsService
{
    private readonly IWindowsIdentityService _windowsIdentityService;
    private readonly IEnvironmentVariableService _environmentVariableService;
    private readonly IBrandingService _brandingService;

    public SyncRootSettingsService(IWindowsIdentityService windowsIdentityService,IEnvironmentVariableService environmentVariableService, IBrandingService brandingService, IImageService imageService)
    {
        _windowsIdentityService = windowsIdentityService;
        _environmentVariableService = environmentVariableService;
        _brandingService = brandingService;

        DisplayName = brandingService.CloudSyncDisplayName;
        // Fixed provider version; it does not follow the application version.
        Version = new Version(1, 0, 0);
        IconResource = imageService.GetPathToAppIcon();
        if (!string.IsNullOrEmpty(_brandingService.CloudSyncRecycleBin))
        {
            // Lower-cased before parsing; an empty branding value leaves RecycleBinUri null.
            RecycleBinUri = new Uri(_brandingService.CloudSyncRecycleBin.ToLower());
        }
        WindowsSearchIndexName = "SystemIndex";
        
        SyncRootPath = Path.Join(environmentVariableService.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), brandingService.ProductName, "SyncRoot");
        TempPath = Path.Join(environmentVariableService.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), brandingService.ProductName, "Temp");
        // Follows the DisplayName!UserSID!UserName convention, so each Windows user gets their own
        // sync root.
        SyncRootId = $"{brandingService.CloudSyncDisplayName}!{_windowsIdentityService.GetUserSID()}!{_environmentVariableService.UserName}";
        
        // Property IDs 1001 to 1003 must stay stable, because Explorer columns are bound to these
        // IDs.
        CustomProperties =
        [
            new(brandingService.WinExplorerColumnNameBoxType, 1001),
            new(brandingService.WinExplorerColumnNameBoxId, 1002),
            new(brandingService.WinExplorerColumnNameBoxHealth, 1003)
        ];
    }

    /// <summary>
    /// Name of the sync root element as a string value.
    /// </summary>
    public string DisplayName { get; init; }

    /// <summary>
    /// Version of the sync provider
    /// </summary>
    public Version Version { get; init; }

    /// <summary>
    /// Path to icon which is used for the sync root folder in Windows File Explorer.
    /// </summary>
    public string IconResource { get; init; }

    /// <summary>
    ///  The URI for the Windows Recycle Bin. For example, the Recycle Bin's URI for NTFS is file:///$Recycle.bin/{SID}
    /// </summary>
    public Uri RecycleBinUri { get; init; }

    /// <summary>
    /// Index name within Windows Search Database
    /// </summary>
    public string WindowsSearchIndexName { get; init; }


    /// <summary>
    /// The path of this sync root. Identifies the root folder of the content to be synchronized.
    /// </summary>
    public string SyncRootPath { get; init; }

    /// <summary>
    /// Temp folder beside the sync root under the same product folder in local app data.
    /// </summary>
    public string TempPath { get; init; }

    /// <summary>
    /// SyncRootId according to Microsoft Naming Convention: {ApplicationIdentifier!UserSID!WindowsAccountName}.
    /// </summary>
    public string SyncRootId { get; init; }

    /// <summary>
    /// CustomProperties for box type in WinExplorer.
    /// </summary>
    public IEnumerable<(string CustomPropertyHandlerName, int ColumnIndex)> CustomProperties { get; init; }
}
