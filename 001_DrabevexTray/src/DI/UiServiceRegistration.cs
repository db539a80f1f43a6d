using Drabevex.Contracts.Services;
using Drabevex.Ui.Commands;
using Drabevex.Ui.Contracts;
using Drabevex.Ui.Services;
using Drabevex.Ui.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Dispatching;

namespace Drabevex.Tray.DI;

/// <summary>
/// Every registration of the UI library (010): its services, commands, view models and views.
/// The tray adds these to the CLI's full host. The views are XAML pages, so they are registered
/// in UiServiceRegistration.Windows.cs, which builds where the pages compile.
/// </summary>
public static partial class UiServiceRegistration
{
    public static IServiceCollection AddUiServices(this IServiceCollection services)
    {
        // The Windows boundary of the UI: dispatcher, Explorer, dialog window, application, timers.
        // The dispatcher is taken from the thread that first resolves it, which must be the UI thread.
        services.AddSingleton<IDispatcherWrapper>(_ => new DispatcherWrapper(DispatcherQueue.GetForCurrentThread()));
        services.AddSingleton<IOpenWindowsExplorerService, OpenWindowsExplorerService>();
        services.AddSingleton<IUserInteractionService, UserInteractionService>();
        services.AddSingleton<IWinUiApplicationService, WinUiApplicationService>();
        services.AddSingleton<ISingleOrDoubleClickHandlerFactory, SingleOrDoubleClickHandlerFactory>();
        services.AddSingleton<ISingleOrDoubleClickService, SingleOrDoubleClickService>();

        // Services
        services.AddSingleton<INavigationService, NavigationService>();
        services.AddSingleton<ILoginService, LoginService>();
        services.AddSingleton<IShowBoxSelectionViewService, ShowBoxSelectionViewService>();
        services.AddSingleton<IAppActivityUpdateService, AppActivityUpdateService>();

        // Commands (transient: AboutViewModel takes two launcher commands)
        services.AddTransient<ICallWindowsLauncherCommand, CallWindowsLauncherCommand>();
        services.AddTransient<IChangeUiLanguageCommand, ChangeUiLanguageCommand>();
        services.AddTransient<IChangeUiThemeCommand, ChangeUiThemeCommand>();
        services.AddTransient<IDeleteBrowserDataFolderCommand, DeleteBrowserDataFolderCommand>();
        services.AddTransient<IGenerateReportIdsToRealnameAsCsvCommand, GenerateReportIdsToRealnameAsCsvCommand>();
        services.AddTransient<ILoginCommand, LoginCommand>();
        services.AddTransient<ILoginWithSsoCommand, LoginWithSsoCommand>();
        services.AddTransient<ILogoutCommand, LogoutCommand>();
        services.AddTransient<IMountDriveCommand, MountDriveCommand>();
        services.AddTransient<IOpenFolderBelowSyncRootCommand, OpenFolderBelowSyncRootCommand>();
        services.AddTransient<IOpenLogFilesFolderCommand, OpenLogFilesFolderCommand>();
        services.AddTransient<IRemoveAccountCommand, RemoveAccountCommand>();
        services.AddTransient<IResendSmsCommand, ResendSmsCommand>();
        services.AddTransient<ISaveAppSettingsCommand, SaveAppSettingsCommand>();
        services.AddTransient<IShowAboutCommand, ShowAboutCommand>();

        // View models (one per window instance)
        services.AddTransient<AboutViewModel>();
        services.AddTransient<AppActivitiesViewModel>();
        services.AddTransient<AppSettingsViewModel>();
        services.AddTransient<DialogViewModel>();
        services.AddTransient<LoginViewModel>();
        services.AddTransient<NewAppVersionAvailableViewModel>();
        services.AddTransient<SelectBoxesViewModel>();
        services.AddTransient<SplashScreenViewModel>();
        services.AddTransient<SyncOverviewViewModel>();

        AddViews(services);
        return services;
    }

    static partial void AddViews(IServiceCollection services);
}
