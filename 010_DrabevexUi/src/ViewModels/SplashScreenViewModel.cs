using System.IO;
using Drabevex.Contracts.Services;
using Drabevex.Ui.Contracts;

namespace Drabevex.Ui.ViewModels;

/// <summary>
/// The splash window's one button opens the folder with the log files, where a slow or failing
/// start can be looked into.
/// </summary>
public class SplashScreenViewModel
{
    public SplashScreenViewModel(IAppSettingsService appSettingsService, ICallWindowsLauncherCommand callWindowsLauncherCommand)
    {
        CallWindowsLauncherCommand = callWindowsLauncherCommand;
        FileUrl = appSettingsService.LogFileFolder;
        FileNameToOpen = Path.GetFileName(Path.TrimEndingDirectorySeparator(FileUrl));
    }

    public string FileNameToOpen { get; }
    public string FileUrl { get; }
    public ICallWindowsLauncherCommand CallWindowsLauncherCommand { get; }
}
