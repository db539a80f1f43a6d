using Drabevex.Ui.Services;
using Drabevex.Ui.Views;
using Microsoft.Extensions.DependencyInjection;

namespace Drabevex.Tray;

/// <summary>
/// The windows that the start opens. They are XAML pages of 010, so this file builds only on
/// Windows, where the pages compile.
/// </summary>
public partial class App
{
    private SplashScreenView? _splashScreenView;

    partial void ShowSplashScreen(IServiceProvider services)
    {
        _splashScreenView = services.GetRequiredService<SplashScreenView>();
        _splashScreenView.Activate();
    }

    partial void CloseSplashScreen()
    {
        _splashScreenView?.Close();
    }

    static partial void ShowMainWindow(IServiceProvider services)
    {
        services.GetRequiredService<INavigationService>().ShowWindow<ISyncOverviewView>();
    }

    static partial void HideMainWindow(IServiceProvider services)
    {
        services.GetRequiredService<INavigationService>().CloseWindow<ISyncOverviewView>();
    }

    static partial void ShowAppSettingsWindow(IServiceProvider services)
    {
        services.GetRequiredService<INavigationService>().ShowWindow<IAppSettingsView>();
    }

    static partial void ShowNewAppVersion(IServiceProvider services)
    {
        services.GetRequiredService<INavigationService>().ShowWindow<NewAppVersionAvailableView>();
    }
}
