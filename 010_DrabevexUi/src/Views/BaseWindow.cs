using Drabevex.Contracts;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Ui.Extensions;
using Drabevex.Ui.Utilities;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

using System;
using System.Runtime.InteropServices;

using Windows.Foundation;
using Windows.UI;

namespace Drabevex.Ui.Views;

[System.Runtime.Versioning.SupportedOSPlatform("windows10.0.17763.0")]
public abstract class BaseWindow : Window, IWindow
{
    private WindowPosition _startPosition;

    protected BaseWindow(IBrandingService brandingService, TranslationKeysAsEnum? titleKey, int width, int height)
    {
        this.DefaultWidth = width;
        this.DefaultHeight = height;

        // Starts equal to the full height; the private setter means only this class can change it.
        this.CollapsedHeight = height;

        // Gives "ProductName" alone, or "ProductName - caption" when a key is given.
        this.Title = titleKey == null 
            ? $"{brandingService.ProductName}" 
            : $"{brandingService.ProductName} - {titleKey.Value.GetL10NString()}";
    }

    /// <summary>
    /// The width that the window should have on startup
    /// </summary>
    public int DefaultWidth { get; set; }

    /// <summary>
    /// The height that the window should have on startup
    /// </summary>
    public int DefaultHeight { get; set; }

    /// <summary>
    /// The height the window should have in collapsed state
    /// </summary>
    public int CollapsedHeight { get; private set; }

    /// <summary>
    /// The position that the window should have on startup
    /// </summary>
    public WindowPosition StartPosition
    {
        get => _startPosition;
        set
        {
            _startPosition = value;
            // Setting the property repositions the window at once, not only at startup.
            AppWindowHelper.MoveWindowToPosition(this.AppWindow, this.StartPosition);
        }
    }

    /// <summary>
    /// The main container that should be themed depending on the user's preferences
    /// </summary>
    public Panel BaseMainContainer { get; set; }

    /// <summary>
    /// Sets the window size and position to the defaults it should have on startup
    /// </summary>
    public void MoveAndResizeWithViewDefaults()
    {
        // Returns quietly while no AppWindow is available, so neither size nor position changes.
        if (this.AppWindow == null)
        {
            return;
        }

        // Keeps the current top-left corner and changes only the size, so the window does not jump
        // before it is repositioned.
        this.AppWindow.MoveAndResize(new(
                                         this.AppWindow.Position.X,
                                         this.AppWindow.Position.Y,
                                         this.DefaultWidth,
                                         this.DefaultHeight
                                     ));

        // Runs after the resize because BottomRight and Center placement depend on the new size.
        // Moving first would place the window using its old size.
        AppWindowHelper.MoveWindowToPosition(this.AppWindow, this.StartPosition);
    }

    public void SetMinimumSize(int minWidth, int minHeight) =>
        WindowExtensions.SetMinSize(this, minWidth, minHeight);

    public void SetIcon(string iconName) =>
        AppWindowHelper.SetIcon(this.AppWindow, iconName);

    /// <summary>
    /// Sets the theme of the window
    /// </summary>
    public void SetTheme(UiThemeMode currentUiTheme)
    {
        // The title bar is recoloured only when the resource exists and holds a Color. Otherwise
        // the system colours stay and only the content theme changes.
        if (Application.Current.Resources.TryGetValue("DrabevexColorSecondary", out var value) && value is Color color)
        {
            this.AppWindow.TitleBar.BackgroundColor = color;
            this.AppWindow.TitleBar.ButtonBackgroundColor = color;
        }

        // BaseMainContainer must be assigned before this call; no null check guards it here.
        this.BaseMainContainer.RequestedTheme = ToElementTheme(currentUiTheme);
    }

    private static ElementTheme ToElementTheme(UiThemeMode themeMode)
    {
        // High contrast is drawn by the system over the default theme; any other unknown value
        // throws rather than falling back to a theme.
        return themeMode switch
        {
            UiThemeMode.FollowSystem or UiThemeMode.HighContrast => ElementTheme.Default,
            UiThemeMode.Light => ElementTheme.Light,
            UiThemeMode.Dark => ElementTheme.Dark,
            _ => throw new InvalidOperationException($"Unexpected enum value {themeMode} that cannot be translated to {nameof(UiThemeMode)}")
        };
    }

    /// <summary>
    /// Moves the window to the specified location
    /// </summary>
    private void MoveWindowToPosition()
    {
        // Default leaves placement to the system.
        if (this.StartPosition == WindowPosition.Default)
        {
            return;
        }

        var displayArea = DisplayArea.GetFromWindowId(this.AppWindow.Id, DisplayAreaFallback.Primary);
        var windowSize = this.AppWindow.Size;

        // Example: a work area at (0,0) sized 1920x1040 and an 800x600 window give (560,220) for
        // Center and (1120,440) for BottomRight.
        var (x, y) = this.StartPosition switch
        {
            WindowPosition.BottomRight => (displayArea.WorkArea.X + displayArea.WorkArea.Width - windowSize.Width,
                                           displayArea.WorkArea.Y + displayArea.WorkArea.Height - windowSize.Height),

            WindowPosition.Center => (displayArea.WorkArea.X + (displayArea.WorkArea.Width - windowSize.Width) / 2,
                                      displayArea.WorkArea.Y + (displayArea.WorkArea.Height - windowSize.Height) / 2),

            _ => (0, 0)
        };

        this.AppWindow.Move(new(x, y));
    }

    event TypedEventHandler<object, WindowEventArgs> IWindow.Closed
    {
        add => this.Closed += value;
        remove => this.Closed -= value;
    }

    void IWindow.Close()
    {
        this.Close();
    }

    void IWindow.Activate()
    {
        this.Activate();
    }
}
