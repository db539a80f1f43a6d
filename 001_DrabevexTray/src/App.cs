using Drabevex.Contracts.Services;
using Drabevex.Tray.DI;
using Drabevex.Ui.Contracts;
using Drabevex.Ui.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace Drabevex.Tray;

/// <summary>
/// The WinUI application of the tray program: builds the host, runs the start sequence of the
/// services, resumes the stored users' sessions and checks for an update.
/// </summary>
public partial class App : Application
{
    private readonly string? _silentSwitch;
    private IHost? _host;
    private TrayIcon? _trayIcon;

    public App(string? silentSwitch)
    {
        _silentSwitch = silentSwitch;
        UnhandledException += (_, _) => SingleInstance.Release(MutexReleaseReason.OnUnhandledXamlException);
    }

    protected override async void OnLaunched(LaunchActivatedEventArgs args)
    {
        // The tray icon is no window: the program runs on with no window open, until ExitApplication.
        DispatcherShutdownMode = DispatcherShutdownMode.OnExplicitShutdown;
        Resources.MergedDictionaries.Add(new XamlControlsResources());
        var dispatcherQueue = DispatcherQueue.GetForCurrentThread();

        using var splashScreenHost = HostFactory.CreateHost(HostConfigurationType.SplashScreen);
        ShowSplashScreen(splashScreenHost.Services);

        _host = HostFactory.CreateHost(HostConfigurationType.Full);
        var services = _host.Services;

        // The colours and the text replacements must be in place before any window or text is made.
        services.GetRequiredService<IBrandingService>().LoadBranding(Resources);

        var applicationService = services.GetRequiredService<IApplicationService>();
        // The preparation creates or migrates the database, which the settings are loaded from.
        if (!await applicationService.PrepareAppStart())
        {
            Exit();
            return;
        }

        await LoadSettingsAndUiLanguage(services, RequestedTheme.ToString());
        await applicationService.InitializeBackgroundServices();
        CloseSplashScreen();

        _trayIcon = new TrayIcon(services, () => ShowMainWindow(services), () => HideMainWindow(services), () => ShowAppSettingsWindow(services));
        applicationService.BeforeExitApplication += (_, _) => _trayIcon.Dispose();
        SingleInstance.OnSignal(SingleInstance.SHOW_WINDOW, () => dispatcherQueue.TryEnqueue(() => ShowMainWindow(services)));
        SingleInstance.OnSignal(SingleInstance.HIDE_WINDOW, () => dispatcherQueue.TryEnqueue(() => HideMainWindow(services)));
        SingleInstance.OnSignal(SingleInstance.QUIT, () => dispatcherQueue.TryEnqueue(applicationService.ExitApplication));

        if (_silentSwitch != SingleInstance.HIDE_WINDOW)
        {
            ShowMainWindow(services);
        }

        await ResumeSessions(services);
        await CheckForUpdate(services);
    }

    /// <summary>
    /// The stored settings; their UI language is checked (LogStartUpInformation turns an unsupported
    /// one into FollowSystem) and applied before the tray icon and the windows make their texts.
    /// </summary>
    internal static async Task LoadSettingsAndUiLanguage(IServiceProvider services, string requestedTheme)
    {
        await services.GetRequiredService<IAppSettingsPersistenceService>().LoadAppSettings();
        services.GetRequiredService<IApplicationService>().LogStartUpInformation(requestedTheme);
        services.GetRequiredService<IChangeUiLanguageCommand>().Execute(services.GetRequiredService<IAppSettingsService>().UiLanguage);
    }

    /// <summary>
    /// A stored user's session is started as after an interactive login; the sync asks for the
    /// login of each stored user again. With no stored user, the login view is shown.
    /// </summary>
    private static async Task ResumeSessions(IServiceProvider services)
    {
        if (await services.GetRequiredService<IDrabevexDbAccessService>().GetLatestUser() is null)
        {
            await services.GetRequiredService<ILoginService>().ShowLoginView(null!);
            return;
        }

        services.GetRequiredService<IDownloadService>().StartProcessingDownloadQueue();
        services.GetRequiredService<IUploadService>().StartProcessingUploadQueue();
        services.GetRequiredService<IAutoSyncService>().RegisterForWebSocketSyncTrigger();
        await services.GetRequiredService<ISyncService>().SyncForAllActiveSessions();
    }

    private static async Task CheckForUpdate(IServiceProvider services)
    {
        if (services.GetRequiredService<IWindowsRegistryService>().GetDisableAppUpdate())
        {
            return;
        }

        var appUpdateInfo = await services.GetRequiredService<IAppUpdateService>().GetDownloadInfo();
        if (appUpdateInfo is not null && appUpdateInfo.VersionUpdate > appUpdateInfo.VersionApplication)
        {
            ShowNewAppVersion(services);
        }
    }

    // The windows are XAML pages; these are filled where the pages compile (App.Windows.cs).
    partial void ShowSplashScreen(IServiceProvider services);

    partial void CloseSplashScreen();

    static partial void ShowMainWindow(IServiceProvider services);

    static partial void HideMainWindow(IServiceProvider services);

    static partial void ShowAppSettingsWindow(IServiceProvider services);

    static partial void ShowNewAppVersion(IServiceProvider services);
}
