/*
 * Opens a path given relative to the sync root in the file explorer. If that fails, it opens the
 * sync root itself. A null path does nothing beyond the log entry.
 */
using Drabevex.Contracts.Services;
using Drabevex.Ui.Contracts;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using System;
using System.IO;

namespace Drabevex.Ui.Commands
{
    public class OpenFolderBelowSyncRootCommand : DelegateCommand<string>, IOpenFolderBelowSyncRootCommand
    {
        public OpenFolderBelowSyncRootCommand(
            ILogger logger,
            ISyncRootSettingsService syncRootSettingsService,
            IOpenWindowsExplorerService openWindowsExplorerService)

            : base(async (string path) =>
            {
                logger.LogInfoWithScope("Open folder below sync root ...");

                if (path == null)
                {
                    return;
                }

                // Turns forward slashes into the platform separator. On Windows with root
                // "C:\Sync", "/a/b" becomes "\a\b", and Path.Join then gives "C:\Sync\a\b" without
                // dropping the root.
                path = path.Replace('/', Path.DirectorySeparatorChar);
                var root = syncRootSettingsService.SyncRootPath;

                try
                {
                    await openWindowsExplorerService.OpenFolderWithPath(Path.Join(root, path));
                }
                catch (Exception ex)
                {
                    logger.LogExceptionWithScope(ex, "The folder, with sync errors, was not available. So we will open the root folder.");
                    // This fallback call is not inside a try, so an exception from it leaves the
                    // command.
                    await openWindowsExplorerService.OpenFolderWithPath(root);
                }
            })
        { }
    }
}
