/*
 * Runs the application lifecycle. It covers start checks, starting the background services, a
 * start-up diagnostic log and an orderly exit. PrepareAppStart records a start activity and stops
 * with false and a dialog when the database cannot be ensured and migrated. Otherwise it registers
 * Windows autostart on the first run and runs health checks that only log.
 * InitializeBackgroundServices prepares folders, mounts the drive and attaches the state, login,
 * box-selection and auto-sync services. ExitApplication undoes these steps in roughly reverse
 * order and raises BeforeExitApplication before the process is asked to exit. The other helpers
 * gather Windows version, culture, theme and process metrics into dictionaries that are logged as
 * tables.
 */
using Drabevex.Contracts;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Utilities.Extensions;
using Drabevex.Utilities.Localization;
using Microsoft.Extensions.Logging;
using Drabevex.Services.Utilities;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;
using Collections = System.Collections.Generic;
using SysEnvironment = System.Environment;
using SysEventArgs = System.EventArgs;
using SysException = System.Exception;
using SysGarbageCollector = System.GC;


namespace Drabevex.Services;

public class ApplicationService : IApplicationService
{
    private readonly ILogger _logger;
    private readonly ISyncRootSettingsService _syncRootSettingsService;
    private readonly IWinUiApplicationService _winUiApplicationService;
    private readonly IDrabevexDbAccessService _drabevexDbAccessService;
    private readonly IAppSettingsService _appSettingsService;
    private readonly IMountDriveService _mountDriveService;
    private readonly IFileExplorerInteractionService _fileExplorerInteractionService;
    private readonly IAutoSyncService _autoSyncService;
    private readonly IAppStateService _appStateService;
    private readonly IUserInteractionService _userInteractionService;
    private readonly IDbContextConfigurationService _dbContextService;
    private readonly ILoginService _loginService;
    private readonly IShowBoxSelectionViewService _showBoxSelectionViewService;
    private readonly IWindowsRegistryService _windowsRegistryService;
    private readonly IAssemblyService _assemblyService;
    private readonly IAppActivitiesService _appActivitiesService;
    private readonly IEnvironmentVariableService _environmentVariableService;
    private readonly IBrandingService _brandingService;
    
    
    public ApplicationService(
      ILogger logger,
      ISyncRootSettingsService syncRootSettingsService,
      IWinUiApplicationService winUiApplicationService,
      IDrabevexDbAccessService drabevexDbAccessService,
      IAppSettingsService appSettingsService,
      IMountDriveService mountDriveService,
      IFileExplorerInteractionService fileExplorerInteractionService,
      IAutoSyncService autoSyncService,
      IAppStateService appStateService,
      IUserInteractionService userInteractionService,
      IDbContextConfigurationService dbContextConfigurationService,
      ILoginService loginService,
      IShowBoxSelectionViewService showBoxSelectionViewService,
      IWindowsRegistryService windowsRegistryService,
      IAssemblyService assemblyService,
      IAppActivitiesService appActivitiesService,
      IEnvironmentVariableService environmentVariableService,
      IBrandingService brandingService
    )
    {
        _logger = logger;
        _syncRootSettingsService = syncRootSettingsService;
        _winUiApplicationService = winUiApplicationService;
        _drabevexDbAccessService = drabevexDbAccessService;
        _appSettingsService = appSettingsService;
        _mountDriveService = mountDriveService;
        _fileExplorerInteractionService = fileExplorerInteractionService;
        _autoSyncService = autoSyncService;
        _appStateService = appStateService;
        _userInteractionService = userInteractionService;
        _dbContextService = dbContextConfigurationService;
        _loginService = loginService;
        _showBoxSelectionViewService = showBoxSelectionViewService;
        _windowsRegistryService = windowsRegistryService;
        _assemblyService = assemblyService;
        _appActivitiesService = appActivitiesService;
        _environmentVariableService = environmentVariableService;
        _brandingService = brandingService;
    }


    #region BeforeExitApplication (Event)

    /// <summary>
    /// Raised synchronously inside ExitApplication, after the drive is disconnected and before the
    /// close activity is recorded and the application exits.
    /// </summary>
    public event EventHandler<SysEventArgs>? BeforeExitApplication;

    #endregion


    /// <summary>
    /// Returns false only when the database cannot be ensured or migrated, and only after the user
    /// has closed the dialog. Autostart failures are logged inside
    /// CheckAppIsRegisteredForAutoStart, and a failed health check is only logged, so both paths
    /// still return true.
    /// </summary>
    public async Task<bool> PrepareAppStart()
    {
        // The start activity is recorded before any check that can return false.
        _appActivitiesService.AddAppActivity(AppActivity.CreateAppStartActivity());

        if (!_drabevexDbAccessService.EnsureDbExistsAndIsMigratedToLatest())
        {
            // The localized body is filled with the database name and the database directory path.
            // The single OK button has an empty action, so it only closes the dialog.
            await _userInteractionService.ShowDialog(
              content: string.Format(
                LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.UserInteraction_InstallationIssues_Body),
                _brandingService.DatabaseName, _dbContextService.GetDbDirectoryPath()),
              primary: (LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.UserInteraction_OK), () => { })!,
              title: LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.UserInteraction_InstallationIssues_Title));

            return false;
        }


        CheckAppIsRegisteredForAutoStart();

        await IsAppHealthy();


        return true;
    }
    
    private void CheckAppIsRegisteredForAutoStart()
    {
        try
        {
            (bool? enabled, bool? notDisabledForUser) = _windowsRegistryService.GetApplicationAutostart(
                funcGetInstallDir: null);

            // Both values are null when no autostart entry has been read, which is treated as a
            // first run. Autostart is then enabled and left changeable by the user.
            if (enabled == null && notDisabledForUser == null)
            {
                // app is newly started, never been registered -> set autostart in place to true
                _windowsRegistryService.SetApplicationAutostart(
                    autostartEnabled: true,
                    disableSettingForUser: false,
                    funcGetInstallDir: null);

                _logger.LogInformation("The app was newly registered for Windows StartUp Apps, auto start is enabled.");
            }
            else
            {
                // The logged CanBeChangedByUser value is the negation of notDisabledForUser, or
                // null when that is null. For example, notDisabledForUser true is logged as False.
                _logger.LogInformation("The app is registered for Windows StartUp Apps. AutoStart: {Enabled}, CanBeChangedByUser: {NotDisabledForUser}.", enabled, notDisabledForUser == null ? null : !notDisabledForUser);
            }
        }
        catch (SysException e)
        {
            _logger.LogError(e, "Not able to register app for Windows StartUp Apps");
            
            // there is a unreadable registry entry, the problem was logged -> keep app running
        }
    }

    public async Task InitializeBackgroundServices()
    {
        // for those two, fallback, if not existing ....
        _fileExplorerInteractionService.EnsureFolderExists(_syncRootSettingsService.SyncRootPath);
        // Both folders must exist before CleanUpFolders empties the temp folder and before the
        // drive is mounted on top of the sync root setup.
        _fileExplorerInteractionService.EnsureFolderExists(_syncRootSettingsService.TempPath);


        CleanUpFolders();
        

        await _mountDriveService.MountDrive();

        // Registering the contributors also starts the first state refresh. This happens after the
        // drive has been mounted.
        _appStateService.RegisterAppStateContributors();

        _loginService.RegisterToLoginRequiredEvent();

        _showBoxSelectionViewService.RegisterToBoxSelectionRequiredEvent();

        // The auto-sync timer starts last, once the state, login and box-selection listeners are
        // attached.
        _autoSyncService.StartTimerForAutoSync();
    }


    /// <summary>
    /// Also corrects the stored UI language. An unsupported value is reset to FollowSystem, so this call
    /// writes to the settings and not only to the log.
    /// </summary>
    public void LogStartUpInformation(string nameAppRequestedTheme)
    {
        // just in case the db has still an unknown language key ...
        if (_appSettingsService.UiLanguage == CultureInfoKey.ShowKey)
        {
            _logger.LogInfoWithScope($"The wished language from db '{_appSettingsService.UiLanguage} - enforce key'; we will show keys.");
        }
        else if (_appSettingsService.SupportedCultures.Count(c => c.TwoLetterISOLanguageName == _appSettingsService.UiLanguage) != 1)
        {
            // The count must be exactly one. No matching culture, or two supported cultures that
            // share the same two-letter name, both lead to the fallback.
            _logger.LogInfoWithScope($"The wished language from db '{_appSettingsService.UiLanguage}', is not (anymore) supported; we will fallback to 'FollowSystem'.");
            _appSettingsService.UiLanguage = CultureInfoKey.FollowSystem;
        }

        var content = new StringBuilder();
        content.AppendLine("Log system and environment information ...");

        var assembly = Assembly.GetExecutingAssembly();
        // The first table holds the executing assembly's version, git hash metadata and
        // informational version.
        content.Append(FormatOutputService.FormatToTable(new Collections.Dictionary<string, string>
        {
            { "Version", _assemblyService.GetAppVersion(assembly).ToString() },
            { "GitHash", _assemblyService.GetAssemblyMetadata(assembly, "GitHash") },
            { "VersionInfo", _assemblyService.GetAssemblyInformationalVersion(assembly) }
        }, '#', true, false, ['{', '}']));
        

        // A null result means reading the Windows version failed. It is replaced with a single
        // 'not readable' row so the table is still logged.
        IDictionary<string, string>? osDictionary = GetWindowsVersionAsFriendlyDictionary();
        // fallback
        osDictionary ??= new Collections.Dictionary<string, string>
        {
            { "Windows Version", "not readable" }
        };
        content.Append(FormatOutputService.FormatToTable(osDictionary));

        // The available cultures are listed by name and joined with ", ", next to the language
        // stored in the settings.
        content.Append(FormatOutputService.FormatToTable(CultureInfoService.GetCultureInfo(
            availableLanguages: string.Join(", ", LocalizationResourceManager.GetAvailableCultures().Select(i => i.Name)),
            customerLanguageFromDatabase: _appSettingsService.UiLanguage.ToString(),
            include_DOTNET_CLI_UI_LANGUAGE: false)));

        content.Append(FormatOutputService.FormatToTable(CultureInfoService.GetFormatByCulture(CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture)));

        var ui = new Collections.Dictionary<string, string>
        {
            { "RequestedTheme", nameAppRequestedTheme },
        };
        // Each registry theme value of 0 is logged as False, and any other value as True, below
        // the theme the app requested.
        foreach ((string name, string value) in _windowsRegistryService.GetUiThemes().Select(reg => (reg.Key, reg.Value == 0 ? bool.FalseString : bool.TrueString)))
        {
            ui.Add(name, value);
        }
        content.Append(FormatOutputService.FormatToTable(ui));


        _logger.LogInfoWithScope(content.ToString());
    }

    public void ExitApplication()
    {
        // as may be the app is not shutdown cleanly.
        CleanUpFolders();


        // Contributors are detached and the auto-sync timer is cancelled before the drive is
        // disconnected, mirroring InitializeBackgroundServices in reverse.
        _appStateService.UnregisterAppStateContributors();

        _autoSyncService.CancelTimerForAutoSync();

        _mountDriveService.DisconnectDrive();


        OnBeforeExitApplication();

        _appActivitiesService.AddAppActivity(AppActivity.CreateAppCloseActivity());

        _logger.LogInfoWithScope(FormatOutputService.FormatToTable(GetAppMetricsOnClosing()));
        _logger.LogInfoWithScope("Exiting application ...");
        _logger.LogInformation("\\\\\\ END ///{NL}", _environmentVariableService.NewLine);

        // Called last, so the BeforeExitApplication handlers, the close activity and the metrics
        // log all run before the application is asked to exit.
        _winUiApplicationService.ExitCurrentApplication();
    }

    protected virtual void OnBeforeExitApplication()
    {
        BeforeExitApplication?.Invoke(this, SysEventArgs.Empty);
    }


    /// <summary>
    /// implement some health checks, like:
    /// - number of placeholders in drive and database.
    /// </summary>
    private async Task<bool> IsAppHealthy()
    {
        try
        {
            // Each named check receives a prefix such as "HealthCheck of 'Placeholder':" for its
            // log lines. The checks run one after another, each awaited before the next starts.
            var healthChecks = new List<(string Name, Func<string, Task<bool>> Check)>
            {
                ("Placeholder", CheckHealthOfPlaceholders)
            };

            var checks = new List<(string Name, bool Check)>();

            foreach (var health in healthChecks)
            {
                checks.Add((health.Name, await health.Check($"HealthCheck of '{health.Name}':")));
            }


            // True only when every check passed. With the single placeholder check, this equals
            // that check's result. An exception in any check is logged below and gives false.
            return checks.TrueForAll(c => c.Check);
        }
        catch (SysException e)
        {
            _logger.LogError(e, "Error in IsAppHealthy");

            return false;
        }
    }

    /// <summary>
    /// Healthy only when the database placeholder count equals the number of folders plus files
    /// under the sync root and counting reported no errors. The sync root itself is not counted.
    /// </summary>
    private async Task<bool> CheckHealthOfPlaceholders(string logPrefix)
    {
        int countDbEntries = await _drabevexDbAccessService.CountPlaceholders();
        
        (int folders, int files, IList<(SysException Exception, string Message)> errors
        ) =  _fileExplorerInteractionService.CountFilesAndFolders(_syncRootSettingsService.SyncRootPath, countRootFolder: false);
        int countExplorer = folders + files;

        // For example, 120 database entries against 20 folders and 100 files counts as healthy.
        // Any counting error makes the check unhealthy even when the numbers match.
        if (countDbEntries != countExplorer || errors.Count > 0)
        {
            _logger.LogWarning("{Prefix} The amount of placeholders in database [{InDB}] and Windows Explorer [{InExplorer}] are NOT the same or other errors happened [{Errors}]!",
                logPrefix, countDbEntries, countExplorer, (errors.Count == 0 ? "no errors" : $"{_environmentVariableService.NewLine}{string.Join(_environmentVariableService.NewLine ?? "", errors.Select(e => e.Message))}{_environmentVariableService.NewLine}"));
            return false;
        }

        _logger.LogDebug("{Prefix} OK", logPrefix);
        return true;
    }

    private void CleanUpFolders()
    {
        // The temp folder is always emptied. The browser data folder is emptied only when
        // AutoDeleteBrowserCache is set.
        _fileExplorerInteractionService.CleanupFolderContent(_syncRootSettingsService.TempPath);

        if (_appSettingsService.AutoDeleteBrowserCache)
        {
            _fileExplorerInteractionService.CleanupFolderContent(_appSettingsService.BrowserDataFolder);
        }
    }

    private static Collections.Dictionary<string, string> GetAppMetricsOnClosing()
    {
        try
        {
            var dict = new Collections.Dictionary<string, string>();

            Process proc = Process.GetCurrentProcess();
            CultureInfo ci = CultureInfo.InvariantCulture;


            // Integer division truncates to whole megabytes. For example, 1,572,863 bytes gives
            // 1535 after the first division and 1 after the second.
            string ToMegaByte(long bytes) =>
                (bytes / 1024 / 1024).ToString(ci);


            string ToStr(int value) =>
                value.ToString(ci);


            dict.Add("PeakWorkingSetMB",            ToMegaByte(proc.PeakWorkingSet64));      // Peak RAM
            dict.Add("PeakPrivateMemoryMB",         ToMegaByte(proc.PeakPagedMemorySize64)); // Peak Commit
            dict.Add("CurrentWorkingSetMB",         ToMegaByte(proc.WorkingSet64));          // RAM at exit
            // Passing false reads the heap size without forcing a collection, so the generation
            // counts logged next are not increased by this call.
            dict.Add("ManagedHeapMB",               ToMegaByte(SysGarbageCollector.GetTotalMemory(false)));
            dict.Add("GarbageCollectionGen0",       ToStr(SysGarbageCollector.CollectionCount(0)));
            dict.Add("GarbageCollectionGen1",       ToStr(SysGarbageCollector.CollectionCount(1)));
            dict.Add("GarbageCollectionGen2",       ToStr(SysGarbageCollector.CollectionCount(2)));
            dict.Add("ThreadCount",                 ToStr(proc.Threads.Count));
            dict.Add("HandleCount",                 ToStr(proc.HandleCount));

            return dict;
        }
        catch (SysException)
        {
            // If any process or GC reading fails, the table holds a single 'not readable' row
            // instead.
            return new Collections.Dictionary<string, string>
            {
                { "App Metrics", "not readable" }
            };
        }
    }
    
    
    public IDictionary<string, string>? GetWindowsVersionAsFriendlyDictionary()
    {
        //        "PathName": "C:\\Windows",
        //        "ProductName": "Windows 10 Pro",
        //        "EditionId": "Professional",
        //        "InstallationType": "Client",
        //        "DisplayVersion": "21H2",
        //        "ReleaseId": "2009",
        //        "CurrentVersion": "6.3",
        //        "CurrentBuild": "19044",
        //        "CurrentBuildNumber": "19044",
        //        "CurrentMajorVersionNumber": "10",
        //        "CurrentMinorVersionNumber": "0",
        //        "UBR": "1645",
        //        "CurrentType": "Multiprocessor Free",
        //        "CurrentOperatingSystemCaption": "Microsoft Windows 10 Pro",
        //        "BuildGUID": "ffffffff-ffff-ffff-ffff-ffffffffffff",
        //        "BuildLab": "19041.wsa_rel.200911-1638",
        //        "BuildLabEx": "19041.1.amd64fre.vb_release.191206-1406",
        //        "NtProductType": "WinNt"
        //        "OSVersion": "10.0.19045.0",
        //        "Is64BitOperatingSystem": "True"
        //        "ProcessId": ...
        //        "ProcessorCount": ...

        try
        {
            // The registry values come first; if the registry service returns null, an empty
            // dictionary is used. The environment values added below overwrite any registry keys
            // with the same name.
            IDictionary<string, string>? obj = _windowsRegistryService.GetWindowsVersionAsFriendlyDictionary() ?? new Collections.Dictionary<string, string>();

            
            Version osVersion = _environmentVariableService.OSVersion;
            AddOrUpdate(obj, "OSVersion", osVersion.ToString());
            AddOrUpdate(obj, "Is64BitOperatingSystem", _environmentVariableService.Is64BitOperatingSystem.ToString(CultureInfo.InvariantCulture));

            // 'Build' gives the most precise build version, not 'Microsoft Windows 11 Pro 23H2 (22631.6199)'
            int currentBuild = osVersion.Build > 0
                ? osVersion.Build
                : obj.TryGetValue("CurrentBuild", out string? cb1) && int.TryParse(cb1, out int cb1Int)
                    ? cb1Int
                    : obj.TryGetValue("CurrentBuildNumber", out string? cb2) && int.TryParse(cb2, out int cb2Int)
                        ? cb2Int
                        : 0;

            // normalize registry values to current windows version;
            // ProductName can report Win 10 for some Win 11 versions (Microsoft reports Win11 version as Win10 ...),
            // so normalize to an expected value:
            // windows build version 11 starts with 22***
            if (obj.TryGetValue("ProductName", out string? value))
            {
                // currentBuild is taken from OSVersion.Build when it is positive, else from a
                // parsed CurrentBuild, else from CurrentBuildNumber, else 0. For example,
                // OSVersion 10.0.22631 gives 22631, which is at least 22000, so "Windows 10 Pro"
                // becomes "Windows 11 Pro". Replace changes every "10" in the name.
                if (osVersion.Major == 10 && currentBuild >= 22000) // Windows 11 = 10.0.22000+
                    obj["ProductName"] = value?.Replace("10", "11");
            }


            AddOrUpdate(obj, "ProcessId", SysEnvironment.ProcessId.ToString());
            AddOrUpdate(obj, "ProcessorCount", SysEnvironment.ProcessorCount.ToString());

            
            return obj;
        }
        catch (SysException)
        {
            // Any failure returns null. LogStartUpInformation then substitutes its 'not readable'
            // fallback table.
            return null;
        }
    }

    /// <summary>
    /// An existing key is overwritten instead of letting Add throw on a duplicate key. A missing
    /// key is added.
    /// </summary>
    internal static void AddOrUpdate(IDictionary<string, string> dic, string key, string val)
    {
        if (dic.ContainsKey(key))
        {
            dic[key] = val;
            return;
        }
        dic.Add(key, val);
    }
}
