/*
 * Window for the box selection. It binds SelectBoxesViewModel under the box-selection title at 700
 * by 600, opens centered, and closes when the view model reports the selection saved.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Ui.ViewModels;
using System.Runtime.Versioning;

namespace Drabevex.Ui.Views;

/// <summary>
/// Closes itself once the view model has written the selection.
/// </summary>
[SupportedOSPlatform("windows10.0.17763.0")]
public sealed partial class SelectBoxesView : BaseWindow, ISelectBoxesView
{
    public SelectBoxesViewModel ViewModel { get; }

    public SelectBoxesView(
        SelectBoxesViewModel viewModel,
        IBrandingService brandingService)
        : base(brandingService, TranslationKeysAsEnum.WINDOWTITLE_BOXSELECTION, 700, 600)
    {
        InitializeComponent();

        BaseMainContainer = MainContainer;

        ViewModel = viewModel;
        MainContainer.DataContext = ViewModel;

        StartPosition = WindowPosition.Center;

        // SelectionSaved is raised only after the marks were written without error, so a declined
        // confirmation keeps the window open.
        ViewModel.SelectionSaved += (sender, args) => this.Close();
    }
}
