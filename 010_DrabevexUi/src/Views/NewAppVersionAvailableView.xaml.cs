/*
 * Shows a window announcing a new app version, sized at 650 by 570 and titled from a translation
 * key. The constructor loads the markup, then binds the view model to the main container; the OK
 * button closes the window.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Ui.ViewModels;
using Microsoft.UI.Xaml;
using System.Runtime.Versioning;

namespace Drabevex.Ui.Views;

[SupportedOSPlatform("windows10.0.17763.0")]
public sealed partial class NewAppVersionAvailableView : BaseWindow
{
    public NewAppVersionAvailableViewModel ViewModel { get; }

    public NewAppVersionAvailableView(
        NewAppVersionAvailableViewModel viewModel,
        IBrandingService brandingService)
        : base(brandingService, TranslationKeysAsEnum.WINDOWTITLE_NEWAPPVERSION, 650, 570)
    {
        InitializeComponent();

        this.SetMinimumSize(DefaultWidth, DefaultHeight);

        this.StartPosition = WindowPosition.CenterParent;
        
        // Runs after InitializeComponent, which creates MainContainer from the markup.
        BaseMainContainer = MainContainer;

        // Bind overall viewmodel
        ViewModel = viewModel;

        // Bindings inside MainContainer resolve against the view model.
        MainContainer.DataContext = ViewModel;
    }
    private void Button_OK_Click(object sender, RoutedEventArgs e)
    {
        this.Close();
    }
}
