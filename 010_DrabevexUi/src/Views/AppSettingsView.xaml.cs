using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Ui.ViewModels;
using Microsoft.UI.Xaml;
using System.Runtime.Versioning;

namespace Drabevex.Ui.Views;

/// <summary>
/// Theme and language apply as soon as they are picked; the other settings only on Save.
/// </summary>
[SupportedOSPlatform("windows10.0.17763.0")]
public sealed partial class AppSettingsView : BaseWindow, IAppSettingsView
{
    public AppSettingsViewModel ViewModel { get; }

    /// <summary>
    /// The NumberBox's Value is a double and x:Bind does not convert it to the view model's int.
    /// </summary>
    public double AutoSyncIntervalInMinutes
    {
        get => ViewModel.AutoSyncIntervalInMinutes;
        set => ViewModel.AutoSyncIntervalInMinutes = (int)value;
    }

    public AppSettingsView(
        AppSettingsViewModel viewModel,
        IBrandingService brandingService)
        : base(brandingService, TranslationKeysAsEnum.WINDOWTITLE_SETTINGS, 600, 720)
    {
        InitializeComponent();

        BaseMainContainer = MainContainer;

        ViewModel = viewModel;
        MainContainer.DataContext = ViewModel;

        StartPosition = WindowPosition.Center;
    }

    private void SaveButton_Click(object sender, RoutedEventArgs e)
    {
        ViewModel.SaveCommand.Execute(ViewModel);
        this.Close();
    }

    private void CloseButton_Click(object sender, RoutedEventArgs e)
    {
        this.Close();
    }
}
