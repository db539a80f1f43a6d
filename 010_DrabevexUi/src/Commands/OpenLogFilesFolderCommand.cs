/*
 * Opens the folder configured for log files in the file explorer, reading the path from settings
 * on each run.
 */
using Drabevex.Contracts.Services;
using Drabevex.Ui.Contracts;
using Microsoft.Extensions.Logging;

namespace Drabevex.Ui.Commands
{
    public class OpenLogFilesFolderCommand : DelegateCommand, IOpenLogFilesFolderCommand
    {
        public OpenLogFilesFolderCommand(
            IAppSettingsService appSettingsService,
            IOpenWindowsExplorerService openWindowsExplorerService)
            : base(async () => await openWindowsExplorerService.OpenFolderWithPath(appSettingsService.LogFileFolder))
        { }
    }
}
