using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Utilities.Localization;

namespace Drabevex.Services.Settings;

public class AppSettingsService : IAppSettingsService
{
    /// <summary>
    /// Read when building report names.
    /// </summary>
    private IBrandingService _brandingService;

    /// <summary>
    /// The folders lie beside the sync root, under the product folder in local app data.
    /// </summary>
    public AppSettingsService(IEnvironmentVariableService environmentVariableService, IBrandingService brandingService)
    {
        _brandingService = brandingService;
        var productFolder = Path.Join(environmentVariableService.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), brandingService.ProductName);
        LogFileFolder = Path.Join(productFolder, "logs");
        ReportsFolder = Path.Join(productFolder, "reports");
        BrowserDataFolder = Path.Join(productFolder, "browser_data");
        ConfigFolder = Path.Join(productFolder, "config");
    }

    /// <summary>
    /// Logfile folder
    /// </summary>
    public string LogFileFolder { get; }

    /// <summary>
    /// Folder for generated reports
    /// </summary>
    public string ReportsFolder { get; }
    
    /// <summary>
    /// BrowserDataFolder
    /// </summary>
    public string BrowserDataFolder { get; }

    /// <summary>
    /// Folder for parameterization files
    /// </summary>
    public string ConfigFolder { get; }
    
    /// <summary>
    /// UiThemeMode
    /// </summary>
    public UiThemeMode UiThemeMode { get; set; }

    /// <summary>
    /// List of supported cultures
    /// </summary>
    public IEnumerable<ICultureInfoObject> SupportedCultures
        => CultureInfoService.SupportedCultures(LocalizationResourceManager.GetAvailableCultures()
            .Select(ci => ci.TwoLetterISOLanguageName)
            .Distinct());

    /// <summary>
    /// UiLanguage
    /// </summary>
    public CultureInfoKey UiLanguage { get; set; }

    /// <summary>
    /// When true, ping and pong messages are written to the log.
    /// </summary>
    public bool LogPingPongMessage { get; set; }

    /// <summary>
    /// AutoDeleteBrowserCache
    /// </summary>
    public bool AutoDeleteBrowserCache { get; set; }

    /// <summary>
    /// AutoSyncIntervalInMinutes
    /// </summary>
    public int AutoSyncIntervalInMinutes { get; set; }

    /// <summary>
    /// When true, files marked keep-always are downloaded automatically.
    /// </summary>
    public bool AutoDownloadKeepAlwaysFiles { get; set; }
    
    /// <summary>
    /// Settings for web proxy usage
    /// </summary>
    public WebProxySettings WebProxySettings { get; set; }

    /// <summary>
    /// Setting which defines if a search match in a box shall select the whole box, only the match or nothing
    /// </summary>
    public BoxSelectionBehaviour BoxSelectionBehaviour { get; set; }

    /// <summary>
    /// Switches the UI to the new frontend when true.
    /// </summary>
    public bool UseNewFrontend { get; set; }

    /// <summary>
    /// Create file name for report csv
    /// </summary>
    /// <returns>String containing the file name</returns>
    public string GetReportNameCSV()
    {
        // The timestamp comes first and uses a sortable local-time format, so report files list in
        // creation order, for example 2024-03-05-142233_Tenant-items.csv.
        return $"{DateTime.Now:yyyy-MM-dd-HHmmss}_{_brandingService.TenantName}-items.csv";
    }
}
