using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Ui.ViewModels;
using Drabevex.Ui.ViewModels.ListViewItems;
using Microsoft.UI.Xaml;
using System.Runtime.Versioning;

namespace Drabevex.Ui.Views;

/// <summary>
/// Tabs in the order the view model's SelectedTabIndex expects: activities (0), errors (1),
/// downloads, uploads. The view model stops listening for updates when the window closes.
/// </summary>
[SupportedOSPlatform("windows10.0.17763.0")]
public sealed partial class AppActivitiesView : BaseWindow, IAppActivitiesView
{
    public AppActivitiesViewModel ViewModel { get; }

    public AppActivitiesView(
        AppActivitiesViewModel viewModel,
        IBrandingService brandingService)
        : base(brandingService, TranslationKeysAsEnum.WINDOWTITLE_ACTIVITIES, 800, 600)
    {
        InitializeComponent();

        BaseMainContainer = MainContainer;

        ViewModel = viewModel;
        MainContainer.DataContext = ViewModel;

        Closed += (sender, args) => ViewModel.Dispose();
    }

    private void OpenFolder_Click(object sender, RoutedEventArgs e)
    {
        if (sender is FrameworkElement { DataContext: SyncItemErrorDetailsModel errorDetails })
        {
            ViewModel.OpenFolderCommand.Execute(errorDetails.FolderName);
        }
    }
}
