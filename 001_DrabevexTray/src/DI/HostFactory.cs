using Drabevex.Contracts.Services;
using Drabevex.Tray.Factories;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace Drabevex.Tray.DI;

/// <summary>
/// Builds the service host of the tray program for each HostConfigurationType.
/// </summary>
internal static partial class HostFactory
{
    internal static IHost CreateHost(HostConfigurationType hostConfigurationType)
    {
        return CreateHostBuilder(hostConfigurationType).Build();
    }

    internal static IHostBuilder CreateHostBuilder(HostConfigurationType hostConfigurationType)
    {
        return hostConfigurationType switch
        {
            // Logger and branding only: enough to hand a switch to the running instance.
            HostConfigurationType.Minimal => Host.CreateDefaultBuilder()
                .ConfigureServices(services =>
                {
                    services.AddSingleton<IBrandingService, Branding.BrandingService>();
                    services.AddSingleton<ILogger>(_ => DrabevexLoggerFactory.SimpleConsoleLogger());
                }),
            // What the splash screen shows while the full host starts.
            HostConfigurationType.SplashScreen => CreateHostBuilder(HostConfigurationType.Minimal)
                .ConfigureServices(services =>
                {
                    services.AddSplashScreen();
                }),
            // The command-line tool's full host, plus what only the tray program uses.
            _ => CLI.Program.CreateFullHost()
                .ConfigureServices(services =>
                {
                    services.AddSingleton<IApplicationService, Services.ApplicationService>();
                    services.AddSingleton<IAppUpdateService, Services.AppUpdateService>();
                    services.AddSingleton<IUpdateClientFactory, Updater.UpdateClientFactory>();
                    services.AddSingleton<ISessionInitializationService, Services.Authentication.SessionInitializationService>();
                    services.AddSingleton<ILogoutService, Services.Authentication.LogoutService>();
                    services.AddSingleton<IRemoveAccountService, Services.Delete.RemoveAccountService>();
                    services.AddSingleton<IRemoveUserDataService, Services.UserData.RemoveUserDataService>();
                    services.AddSingleton<IRemoveBoxDataService, Services.UserData.RemoveBoxDataService>();
                    services.AddUiServices();
                    // The log files go to the folder of the settings.
                    services.AddSingleton<ILogger>(sp => DrabevexLoggerFactory.SerilogLogger(sp.GetRequiredService<IAppSettingsService>().LogFileFolder));
                })
        };
    }

    /// <summary>
    /// The splash screen's window; a XAML page, so it is registered where the pages compile.
    /// </summary>
    static partial void AddSplashScreenView(IServiceCollection services);

    private static IServiceCollection AddSplashScreen(this IServiceCollection services)
    {
        services.AddSingleton<IEnvironmentVariableService, Utilities.System.EnvironmentVariableService>();
        services.AddSingleton<IAppSettingsService, Services.Settings.AppSettingsService>();
        services.AddTransient<Ui.Contracts.ICallWindowsLauncherCommand, Ui.Commands.CallWindowsLauncherCommand>();
        services.AddTransient<Ui.ViewModels.SplashScreenViewModel>();
        AddSplashScreenView(services);
        return services;
    }
}
