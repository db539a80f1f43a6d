/*
 * Window for the about page: builds on BaseWindow with the about title and a 520 by 420 size,
 * binds to AboutViewModel and opens centered.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Ui.ViewModels;
using System.Runtime.Versioning;

namespace Drabevex.Ui.Views;

[SupportedOSPlatform("windows10.0.17763.0")]
public sealed partial class AboutView : BaseWindow, IAboutView
{
    public AboutViewModel ViewModel { get; }

    public AboutView(
        AboutViewModel viewModel,
        IBrandingService brandingService)
        : base(brandingService, TranslationKeysAsEnum.WINDOWTITLE_ABOUT, 520, 420)
    {
        InitializeComponent();

        // Assigned after InitializeComponent, which creates MainContainer from the XAML.
        BaseMainContainer = MainContainer;

        ViewModel = viewModel;
        MainContainer.DataContext = ViewModel;

        StartPosition = WindowPosition.Center;
    }
}
