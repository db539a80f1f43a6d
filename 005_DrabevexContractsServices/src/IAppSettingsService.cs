/*
 * Exposes the app's folder locations and supported cultures as read-only values. The
 * user-adjustable choices are read-write properties: theme, language, sync interval, proxy,
 * selection behaviour and others.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;


namespace Drabevex.Contracts.Services;

public interface IAppSettingsService
{
    string LogFileFolder { get; }
    string ReportsFolder { get; }
    string BrowserDataFolder { get; }
    string ConfigFolder { get; }
    IEnumerable<ICultureInfoObject> SupportedCultures { get; }
        
    UiThemeMode UiThemeMode { get; set; }
    CultureInfoKey UiLanguage { get; set; }
    bool LogPingPongMessage { get; set; }
    bool AutoDeleteBrowserCache { get; set; }
    int AutoSyncIntervalInMinutes { get; set; }
    bool AutoDownloadKeepAlwaysFiles { get; set; }
    WebProxySettings WebProxySettings { get; set; }
    BoxSelectionBehaviour BoxSelectionBehaviour { get; set; }
    bool UseNewFrontend { get; set; }
    /// <summary>
    /// Returns a name for the CSV report; the folder for reports is exposed separately by
    /// ReportsFolder.
    /// </summary>
    string GetReportNameCSV();
}
