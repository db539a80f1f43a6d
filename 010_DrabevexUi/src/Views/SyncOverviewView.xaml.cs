/*
 * Builds a small 450 by 310 overview window that binds its controls to the injected view model and
 * opens at the bottom right.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Ui.ViewModels;
using Microsoft.UI.Xaml.Controls;
using WinRT;

namespace Drabevex.Ui.Views;

[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Minor Code Smell", "S101", Justification = "<Pending>")]
public partial class SyncOverviewView : BaseWindow, ISyncOverviewView, IDisposable
{
    private bool _disposed;

    public SyncOverviewViewModel ViewModel { get; }

    public SyncOverviewView(
        SyncOverviewViewModel viewModel,
        IBrandingService brandingService
    ) : base(brandingService, TranslationKeysAsEnum.WINDOWTITLE_OVERVIEW, width: 450, height: 310)
    {
        InitializeComponent();
        // MainContainer only exists after InitializeComponent loads the XAML, so this hand-off to
        // the base class must come after it.
        BaseMainContainer = MainContainer;

        ViewModel = viewModel;

        MainContainer.DataContext = ViewModel;

        // Keeps this window out of the taskbar and the Alt+Tab switcher.
        AppWindow.IsShownInSwitchers = false;

        StartPosition = WindowPosition.BottomRight;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!_disposed && disposing)
        {
        }
        // The flag is set on every call, including calls with disposing false.
        _disposed = true;
    }
}
