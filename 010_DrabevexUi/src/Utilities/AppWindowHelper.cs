/*
 * Static helpers for an AppWindow. One looks for an icon file beside the executing assembly, and
 * the other moves the window to a named spot in its display's work area.
 */
using Drabevex.Contracts.Enums;
using Microsoft.UI.Windowing;
using Windows.Graphics;

namespace Drabevex.Ui.Utilities;

public static class AppWindowHelper
{
    public static void SetIcon(AppWindow appWindow, string iconName)
    {
        string assemblyLocation = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

        // The folders are checked in order, the assembly folder and then Assets; the first file
        // found is used, and if none exists the icon is left as it is.
        string[] testedFolderPaths = [".", @".\Assets"];

        foreach (string testedFolderPath in testedFolderPaths)
        {
            string iconPath = Path.Combine(assemblyLocation, testedFolderPath, iconName);
            if (File.Exists(iconPath))
            {
                appWindow.SetIcon(iconPath);
                break;
            }
        }
    }

    public static void MoveWindowToPosition(AppWindow appWindow, WindowPosition startPosition)
    {
        if (startPosition == WindowPosition.Default)
        {
            return;
        }

        // Uses the display that holds the window, or the primary display if none does.
        var displayArea = DisplayArea.GetFromWindowId(appWindow.Id, DisplayAreaFallback.Primary);
        var windowSize = appWindow.Size;
        int x;
        int y;
        switch (startPosition)
        {
            case WindowPosition.BottomRightCorner:
                x = displayArea.WorkArea.X + displayArea.WorkArea.Width - windowSize.Width;
                y = displayArea.WorkArea.Y + displayArea.WorkArea.Height - windowSize.Height;
                break;
            case WindowPosition.Center:
                // Example: work area X 0, width 1920, window width 800 gives x = (1920 - 800) / 2
                // = 560, using integer division.
                x = displayArea.WorkArea.X + (displayArea.WorkArea.Width - windowSize.Width) / 2;
                y = displayArea.WorkArea.Y + (displayArea.WorkArea.Height - windowSize.Height) / 2;
                break;
            // Any other value puts the window at 0,0.
            default:
                x = 0;
                y = 0;
                break;
        }

        appWindow.Move(new PointInt32(x, y));
    }
}
