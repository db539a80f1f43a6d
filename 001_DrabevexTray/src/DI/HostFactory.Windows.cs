using Drabevex.Ui.Views;
using Microsoft.Extensions.DependencyInjection;

namespace Drabevex.Tray.DI;

/// <summary>
/// The splash screen's window, a XAML page of 010; this file builds only on Windows.
/// </summary>
internal static partial class HostFactory
{
    static partial void AddSplashScreenView(IServiceCollection services)
    {
        services.AddTransient<SplashScreenView>();
    }
}
