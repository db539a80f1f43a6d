/*
 * Presents the app settings for editing. The constructor copies the current values from the
 * settings service into plain auto-properties, which raise no change notifications and are not
 * written back by this class; persisting them is left to the injected save command the view binds
 * to. Theme and language work differently: their setters run the change commands immediately.
 * Until a value is chosen, their getters fall back to the list entry matching the service's stored
 * mode or language.
 */
using System.Collections.ObjectModel;
using Drabevex.Utilities.System;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Ui.Contracts;

namespace Drabevex.Ui.ViewModels;

public class AppSettingsViewModel
{
    private readonly IAppSettingsService _appSettingsService;
    private readonly IChangeUiThemeCommand _changeUiThemeCommand;
    private readonly IChangeUiLanguageCommand _changeUiLanguageCommand;
    private UiThemeObject _selectedTheme;
    private ICultureInfoObject _selectedCulture;

    public string ProxyAddress { get; set; } = string.Empty;
    /// <summary>
    /// NaN stands for no port and is also used when the service has no proxy settings.
    /// </summary>
    public double ProxyPortValue { get; set; } = Double.NaN;
    public AppSettingsViewModel(
        IAppSettingsService appSettingsService,
        ISaveAppSettingsCommand saveAppSettingsCommand,
        IChangeUiThemeCommand changeUiThemeCommand,
        IChangeUiLanguageCommand changeUiLanguageCommand,
        IOpenLogFilesFolderCommand openLogFilesFolderCommand,
        IDeleteBrowserDataFolderCommand deleteBrowserDataFolderCommand,
        ICallWindowsLauncherCommand callWindowsLauncherCommand) 
    {
        _appSettingsService = appSettingsService;

        // These are snapshots taken once, so later changes inside the service are not reflected
        // here.
        AutoDeleteBrowserCache = _appSettingsService.AutoDeleteBrowserCache;
        LogPingPongMessage = _appSettingsService.LogPingPongMessage;
        PathToLogFiles = _appSettingsService.LogFileFolder;
        PathToBrowserData = _appSettingsService.BrowserDataFolder;
        AutoSyncIntervalInMinutes = _appSettingsService.AutoSyncIntervalInMinutes;
        AutoDownloadKeepAlwaysFiles = _appSettingsService.AutoDownloadKeepAlwaysFiles;
        ProxyAddress = _appSettingsService.WebProxySettings?.ProxyAddress ?? string.Empty;
        ProxyPortValue = _appSettingsService.WebProxySettings?.ProxyPort ?? Double.NaN;
        
        CurrentBoxSelectionBehaviourValue = appSettingsService.BoxSelectionBehaviour;
        // Lists every BoxSelectionBehaviour member, in the order of their underlying values.
        BoxSelectionBehaviourValues = Enum.GetValues<BoxSelectionBehaviour>();

        _changeUiThemeCommand = changeUiThemeCommand;
        _changeUiLanguageCommand = changeUiLanguageCommand;
        // Themes with the Configurable mode are left out of the choices offered.
        Themes =
        [
            ..UiThemeObjectFactory.All
                .Where(e => e.Mode != UiThemeMode.Configurable)
        ];
        Cultures = [.._appSettingsService.SupportedCultures];
        SaveCommand = saveAppSettingsCommand;
        OpenLogFilesFolderCommand = openLogFilesFolderCommand;
        DeleteBrowserDataFolderCommand = deleteBrowserDataFolderCommand;
        CallWindowsLauncherCommand = callWindowsLauncherCommand;
    }

    public ISaveAppSettingsCommand SaveCommand { get; init; }
    public IOpenLogFilesFolderCommand OpenLogFilesFolderCommand  { get; init; }
    public IDeleteBrowserDataFolderCommand DeleteBrowserDataFolderCommand { get; init; }
    public ICallWindowsLauncherCommand CallWindowsLauncherCommand { get; init; }
    
    public bool LogPingPongMessage { get; set; }
    
    public ObservableCollection<UiThemeObject> Themes { get; set; }

    public UiThemeObject SelectedTheme
    {
        // Single requires exactly one entry in Themes whose Mode equals the stored mode; zero or
        // several matches make it throw.
        get => _selectedTheme ?? Themes.Single(t => t.Mode == _appSettingsService.UiThemeMode);
        set
        {
            _selectedTheme = value;
            // Runs on every assignment, including re-selecting the current theme, and is skipped
            // if the command is null.
            _changeUiThemeCommand?.Execute(_selectedTheme.Mode);
        }
    }

    public ObservableCollection<ICultureInfoObject> Cultures { get; set; }

    public ICultureInfoObject SelectedCulture
    {
        // Matches by two-letter ISO language name, and Single throws unless exactly one culture
        // matches.
        get => _selectedCulture ?? Cultures.Single(c => c.TwoLetterISOLanguageName == _appSettingsService.UiLanguage);
        set
        {
            _selectedCulture = value;
            // Each assignment applies the language at once through the command, independent of
            // SaveCommand.
            _changeUiLanguageCommand?.Execute(_selectedCulture.TwoLetterISOLanguageName);
        }
        
    }
    
    public BoxSelectionBehaviour CurrentBoxSelectionBehaviourValue { get; set; }

    public IEnumerable<BoxSelectionBehaviour> BoxSelectionBehaviourValues { get; }

    public string PathToLogFiles { get; }
    
    public string PathToBrowserData { get; }
    
    public bool AutoDeleteBrowserCache { get; set; }
    
    public bool AutoDownloadKeepAlwaysFiles { get; set; }
    
    public int AutoSyncIntervalInMinutes { get; set; }
    /// <summary>
    /// A fixed default kept separate from the interval loaded from the service.
    /// </summary>
    public int AutoSyncIntervalInMinutesDefault => 5;
}
