using Drabevex.Ui.Contracts;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using Windows.Storage;
using Windows.System;

namespace Drabevex.Ui.Commands;

/// <summary>
/// Opens the command parameter (a URL or a local file or folder, as string or Uri) with the
/// program Windows has for it.
/// </summary>
public class CallWindowsLauncherCommand : DelegateCommand<object>, ICallWindowsLauncherCommand
{
    public CallWindowsLauncherCommand(ILogger logger) : base(async target =>
    {
        try
        {
            var uri = target as Uri ?? new Uri(target?.ToString() ?? throw new InvalidOperationException("Nothing to launch!"), UriKind.Absolute);
            logger.LogInfoWithScope($"Launching '{uri}' ...");
            var launched = uri.IsFile
                ? Directory.Exists(uri.LocalPath)
                    ? await Launcher.LaunchFolderPathAsync(uri.LocalPath)
                    : await Launcher.LaunchFileAsync(await StorageFile.GetFileFromPathAsync(uri.LocalPath))
                : await Launcher.LaunchUriAsync(uri);
            if (!launched)
            {
                logger.LogWarningWithScope($"Windows could not launch '{uri}'.");
            }
        }
        catch (Exception ex)
        {
            logger.LogExceptionWithScope(ex, "Error during launching.");
        }
    })
    {
    }
}
