/*
 * Two helpers for WinUI windows. SetMinSize sets a window's minimum size through its overlapped
 * presenter. BringToForeground asks user32 to activate the window behind an IWindow and returns
 * any failure as text instead of throwing.
 */
using System.Runtime.InteropServices;
using Drabevex.Ui.Views;
using Microsoft.UI.Windowing;
using Microsoft.UI.Xaml;
using WinRT.Interop;

namespace Drabevex.Ui.Extensions;

public static class WindowExtensions
{
    public static void SetMinSize(Window window, int minWidth, int minHeight)
    {
        // A window with no AppWindow, or with any other kind of presenter, is left unchanged.
        if (window.AppWindow?.Presenter is OverlappedPresenter presenter)
        {
            presenter.PreferredMinimumWidth = minWidth;
            presenter.PreferredMinimumHeight = minHeight;
        }
    }

    /// <summary>
    /// Returns null on success (or when the window is no WinUI window), else the error text.
    /// </summary>
    public static string? BringToForeground(this IWindow window)
    {
        if (window is not Window winUiWindow)
        {
            return null;
        }

        // SetForegroundWindow works on native handles, so the WinUI window's HWND is fetched
        // first.
        var hwnd = WindowNative.GetWindowHandle(winUiWindow);
        return SetForegroundWindow(hwnd) ? null : $"SetForegroundWindow failed for window handle {hwnd}";
    }

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool SetForegroundWindow(IntPtr hWnd);
}
