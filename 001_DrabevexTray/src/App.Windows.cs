using Drabevex.Ui.Services;
using Drabevex.Ui.Views;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml.Markup;
using Microsoft.UI.Xaml.XamlTypeInfo;

namespace Drabevex.Tray;

/// <summary>
/// The windows that the start opens. They are XAML pages of 010, so this file builds only on
/// Windows, where the pages compile. The app has no App.xaml, so it hands the XAML parser the
/// type information that the XAML compiler generates for 010, and WinUI's for its controls.
/// </summary>
public partial class App : IXamlMetadataProvider
{
    private readonly IXamlMetadataProvider _uiMetadataProvider = new Drabevex.Ui.Drabevex_Ui_XamlTypeInfo.XamlMetaDataProvider();
    private readonly IXamlMetadataProvider _controlsMetadataProvider = new XamlControlsXamlMetaDataProvider();
    private SplashScreenView? _splashScreenView;

    public IXamlType GetXamlType(Type type) => _uiMetadataProvider.GetXamlType(type) ?? _controlsMetadataProvider.GetXamlType(type);

    public IXamlType GetXamlType(string fullName) => _uiMetadataProvider.GetXamlType(fullName) ?? _controlsMetadataProvider.GetXamlType(fullName);

    public XmlnsDefinition[] GetXmlnsDefinitions() => [.. _uiMetadataProvider.GetXmlnsDefinitions(), .. _controlsMetadataProvider.GetXmlnsDefinitions()];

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
