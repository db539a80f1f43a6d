/*
 * Builds a fixed-size splash window that is bound to its view model, titled with the branded
 * product name and placed in the screen centre. The constructor first wires the data context, then
 * gets the AppWindow from the native handle to set up the window frame. If the presenter is not
 * overlapped, the setup stops there.
 */
using System.Diagnostics;
using Windows.Graphics;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.Ui.Utilities;
using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using WinRT.Interop;

namespace Drabevex.Ui.Views;

/// <summary>
/// Splash screen view.
/// </summary>
public sealed partial class SplashScreenView : Window
{
    /// <summary>
    /// The branding service.
    /// </summary>
    private readonly IBrandingService _brandingService;

    /// <summary>
    /// Gets the view model.
    /// </summary>
    public Ui.ViewModels.SplashScreenViewModel ViewModel { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="SplashScreenView"/> class.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    /// <param name="brandingService">The branding service.</param>
    public SplashScreenView(
        Ui.ViewModels.SplashScreenViewModel viewModel,
        IBrandingService brandingService)
    {
        InitializeComponent();

        ViewModel = viewModel;
        // Bindings inside this container resolve against the view model.
        MainContainer.DataContext = ViewModel;

        _brandingService = brandingService;

        Title = _brandingService.ProductName;

        ExtendsContentIntoTitleBar = true;

        // The native handle is turned into a window id so the windowing API can size the window
        // and set its icon.
        var appWindow = AppWindow.GetFromWindowId(Win32Interop.GetWindowIdFromWindow(WindowNative.GetWindowHandle(this)));

        if (appWindow.Presenter is not OverlappedPresenter presenter)
        {
            // Without an overlapped presenter, none of the sizing, icon, switcher or centring
            // steps run.
            return;
        }

        presenter.IsAlwaysOnTop = true;
        // The window is set topmost first, then set back to a normal window only when a debugger
        // is attached.
        if (Debugger.IsAttached)
        {
            presenter.IsAlwaysOnTop = false;
        }

        presenter.IsMaximizable = false;
        presenter.IsMinimizable = false;
        presenter.IsResizable = false;
        // Keeps the border but drops the system title bar.
        presenter.SetBorderAndTitleBar(true, false);

        appWindow.IsShownInSwitchers = false;
        // The size stays fixed because resizing is turned off above.
        appWindow.Resize(new SizeInt32 { Width = 450, Height = 450 });
        appWindow.SetIcon("AppIcon.ico");

        AppWindowHelper.MoveWindowToPosition(appWindow, WindowPosition.Center);
    }
}
