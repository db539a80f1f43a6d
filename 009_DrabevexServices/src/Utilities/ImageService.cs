/*
 * Finds icon files for box types, tray states and the application itself. Each lookup first tries
 * the install directory, taken from the registry or, when that value is empty, from a product
 * folder under Program Files if it exists. It then falls back to an Assets folder next to the
 * executing assembly. A candidate path is returned only if the file exists, and each public method
 * returns null when no candidate exists.
 */
using System;
using System.IO;
using Microsoft.Extensions.Logging;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;

namespace Drabevex.Services.Utilities;

public class ImageService : IImageService
{
  internal const string ICONS_FOLDER_NAME = "Icons";
  internal const string BOX_ICONS_FOLDER_NAME = "BoxTypeIcons";
  internal const string TRAY_ICONS_WITH_STATE_COLORS_FOLDER_NAME = "TrayIcons";
  internal const string DEV_ASSETS_FOLDER_NAME = "Assets";
  internal const string APP_ICON_FILE_NAME = "AppIcon.ico";
  private readonly ILogger _logger;
  private readonly IAssemblyService _assemblyService;
  private readonly IBrandingService _brandingService;
  private readonly IWindowsRegistryService _windowsRegistryService;
  private readonly IFileExplorerInteractionService _fileExplorerInteractionService;
  private readonly IEnvironmentVariableService _environmentVariableService;
  /// <summary>
  /// Always false here, so _iconPostfix is empty and box icon names carry no "_wbg" suffix.
  /// </summary>
  private static readonly bool _useBoxTypesWithWhiteBackground = false;
  private readonly string _iconPostfix;

  public ImageService(ILogger logger, IAssemblyService assemblyService, IBrandingService brandingService,
    IWindowsRegistryService windowsRegistryService, IFileExplorerInteractionService fileExplorerInteractionService,
    IEnvironmentVariableService environmentVariableService)
  {
    _logger = logger;
    _assemblyService = assemblyService;
    _brandingService = brandingService;
    _windowsRegistryService = windowsRegistryService;
    _fileExplorerInteractionService = fileExplorerInteractionService;
    _environmentVariableService = environmentVariableService;
    _iconPostfix = _useBoxTypesWithWhiteBackground ? "_wbg" : "";
  }

  public string GetPathToBoxTypeIcon(BoxType boxType)
  {
    // Example: BoxType.Privacy gives "PrivacyBox.ico", looked up as Icons\PrivacyBox.ico under the
    // install directory and then as Assets\BoxTypeIcons\PrivacyBox.ico next to the assembly.
    var nameIcoFile = GetIconFileNameFromBoxType(boxType);
    var pathToInstalledIcon = GetIconPathInInstallDirectory(nameIcoFile);
    if (!string.IsNullOrEmpty(pathToInstalledIcon))
    {
      _logger.LogInformation("Box icon for type {BoxType} is found in install directory.", boxType);
      return pathToInstalledIcon;
    }

    // The fallback returns null when the file is missing there too.
    _logger.LogDebug("Box icon for type {BoxType} is not found in install directory, fallback to dev folder.", boxType);
    return GetIconPathInDevFolder(BOX_ICONS_FOLDER_NAME, nameIcoFile);
  }

  public string? GetPathToTrayIcon(AppState state)
  {
    // An unlisted AppState throws ArgumentOutOfRangeException before any lookup.
    var nameIcoFile = GetTrayIconStateIconName(state);

    var pathToInstalledIcon = GetIconPathInInstallDirectory(nameIcoFile);
    if (!string.IsNullOrEmpty(pathToInstalledIcon))
    {
      _logger.LogDebug("Tray icon for state {State} is found in install directory.", state);
      return pathToInstalledIcon;
    }

    // The install directory keeps tray icons in the shared Icons folder, but the dev fallback uses
    // the TrayIcons subfolder.
    return GetIconPathInDevFolder(TRAY_ICONS_WITH_STATE_COLORS_FOLDER_NAME, nameIcoFile);
  }

  public string? GetPathToAppIcon()
  {
    // in install path
    string? installDir = GetInstallDirectory();
    if (installDir != null)
    {
      // The app icon sits directly in the install directory, not in its Icons folder.
      string path = Path.Join(installDir, APP_ICON_FILE_NAME);
      if (_fileExplorerInteractionService.FileExists(path))
      {
        return path;
      }
    }

    // probably dev
    string? path2 = GetIconPathInDevFolder(string.Empty, APP_ICON_FILE_NAME);
    if (path2 != null && _fileExplorerInteractionService.FileExists(path2))
    {
      return path2;
    }

    // else null
    return null;
  }

  private static string GetTrayIconStateIconName(AppState state)
  {
    return state switch
    {
      AppState.NONE => "TrayIcon.ico",
      AppState.INIT => "TrayIcon.ico",
      AppState.SYNCHRONIZED => "TrayIcon_green.ico",
      AppState.CONNECTING => "TrayIcon_blue.ico",
      AppState.ERROR => "TrayIcon_red.ico",
      AppState.PROCESSING => "TrayIcon_yellow.ico",
      _ => throw new ArgumentOutOfRangeException(nameof(state), state, null)
    };
  }

  private string? GetIconPathInInstallDirectory(string nameIcoFile)
  {
    var path = Path.Join(GetInstallDirectory(), ICONS_FOLDER_NAME, nameIcoFile);
    if (!string.IsNullOrEmpty(path) && _fileExplorerInteractionService.FileExists(path))
    {
      return path;
    }

    return null;
  }

  private string? GetInstallDirectory()
  {
    // A non-empty registry value wins, and the Program Files fallback is then not checked.
    var path = _windowsRegistryService.GetInstallDir();

    if (string.IsNullOrEmpty(path))
    {
      // if path is empty, the user did not use the installer. Maybe the user debugs this software
      var debugPath = Path.Combine(
        _environmentVariableService.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
        _brandingService.ProductName);
      // The fallback is taken only if that folder exists; otherwise the empty or null registry
      // value is returned.
      if (_fileExplorerInteractionService.FolderExists(debugPath))
      {
        path = debugPath;
      }
    }

    return path;
  }

  private string? GetIconPathInDevFolder(string subfolder, string nameIcoFile)
  {
    var pathParent = _assemblyService.GetParentDirectoryOfExecutingAssembly();
    if (pathParent != null)
    {
      // For the app icon the subfolder is empty, and Path.Combine then looks in the Assets folder
      // itself.
      var path = Path.Combine(pathParent, DEV_ASSETS_FOLDER_NAME, subfolder, nameIcoFile);
      if (!string.IsNullOrEmpty(path) && _fileExplorerInteractionService.FileExists(path))
      {
        return path;
      }
    }

    return null;
  }

  private string GetIconFileNameFromBoxType(BoxType boxType)
  {
    switch (boxType)
    {
      case BoxType.Dataroom:
        return "Dataroom" + _iconPostfix + ".ico";
      case BoxType.Privacy:
        return "PrivacyBox" + _iconPostfix + ".ico";
      case BoxType.ExpiringPrivacy:
        return "TemporaryBox" + _iconPostfix + ".ico";
    }

    // Box types without a case get an empty file name.
    return "";
  }
}
