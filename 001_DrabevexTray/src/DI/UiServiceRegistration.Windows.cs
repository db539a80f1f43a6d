using Drabevex.Ui.Views;
using Microsoft.Extensions.DependencyInjection;

namespace Drabevex.Tray.DI;

public static partial class UiServiceRegistration
{
    /// <summary>
    /// The navigation service resolves each window by the type it is asked for and keeps one per
    /// type until it closes, so the views are transient.
    /// </summary>
    static partial void AddViews(IServiceCollection services)
    {
        services.AddTransient<IAboutView, AboutView>();
        services.AddTransient<IAppActivitiesView, AppActivitiesView>();
        services.AddTransient<IAppSettingsView, AppSettingsView>();
        services.AddTransient<IDialogView, DialogView>();
        services.AddTransient<ILoginView, LoginView>();
        services.AddTransient<ISelectBoxesView, SelectBoxesView>();
        services.AddTransient<ISyncOverviewView, SyncOverviewView>();
        services.AddTransient<NewAppVersionAvailableView>();
        services.AddTransient<SplashScreenView>();
    }
}
