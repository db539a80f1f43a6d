/*
 * Empties the folder configured as the browser data folder. The path is read from settings each
 * time the command runs, and nothing here catches failures.
 */
using Drabevex.Contracts.Services;
using Drabevex.Ui.Contracts;

namespace Drabevex.Ui.Commands
{
    public class DeleteBrowserDataFolderCommand : DelegateCommand, IDeleteBrowserDataFolderCommand
    {
        public DeleteBrowserDataFolderCommand(
            IAppSettingsService appSettingsService,
            IFileExplorerInteractionService fileExplorerInteractionService)
            : base(() => fileExplorerInteractionService.CleanupFolderContent(appSettingsService.BrowserDataFolder))
        { }
    }
}
