/*
 * Returns file paths for the icon of a box type, the tray icon for an app state, and the app icon.
 */
using Drabevex.Contracts.Enums;

namespace Drabevex.Contracts.Services;

public interface IImageService
{
    string GetPathToBoxTypeIcon(BoxType boxType);

    string GetPathToTrayIcon(AppState state);

    string GetPathToAppIcon();
}
