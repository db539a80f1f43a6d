/*
 * Finds items in the sync root that exist only locally, meaning they are not yet on the server.
 * Each query returns an empty list when the folder does not exist, instead of throwing.
 * HasPendingLocalChanged combines these disk scans with the changed-files tracker to tell whether
 * a folder still has work to push.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;

namespace Drabevex.Services.Sync;

public class DetectLocalChangesService(
    ISyncRootSettingsService syncRootSettingsService,
    IReadPlaceholderInfoService readPlaceholderInfoService,
    IFileExplorerInteractionService fileExplorerInteractionService,
    IChangedFilesTrackerService changedFilesTrackerService) : IDetectLocalChangesService
{
    public IEnumerable<string> GetLocalFilesAndFoldersInSyncRoot()
    {
        List<string> localFilesAndFoldersInSyncRoot = [];

        if (fileExplorerInteractionService.FolderExists(syncRootSettingsService.SyncRootPath))
        {
            // Keeps only entries that the placeholder service reports as local-only files or
            // folders.
            localFilesAndFoldersInSyncRoot = fileExplorerInteractionService
                .GetFilesAndFoldersByPath(syncRootSettingsService.SyncRootPath)
                .Where(item => readPlaceholderInfoService.IsLocalOnlyFolder(item) || readPlaceholderInfoService.IsLocalOnlyFile(item)).ToList();
        }

        return localFilesAndFoldersInSyncRoot;
    }

    public IEnumerable<string> GetUnsyncedLocalFolders(string parentFolderPath)
    {
        List<string> folders = [];

        if (fileExplorerInteractionService.FolderExists(parentFolderPath))
        {
            folders = fileExplorerInteractionService.GetAllFoldersBelowPath(parentFolderPath)
                .Where(dir => readPlaceholderInfoService.IsLocalOnlyFolder(dir))
                .ToList();
        }
        
        return folders;
    }

    public IEnumerable<string> GetUnsyncedLocalFiles(string parentFolderPath)
    {
        List<string> files = [];

        if (fileExplorerInteractionService.FolderExists(parentFolderPath))
        {
            files = fileExplorerInteractionService.GetAllFilesBelowPath(parentFolderPath)
                .Where(f => readPlaceholderInfoService.IsLocalOnlyFile(f)).ToList();
        }

        return files;
    }

    /// <summary>
    /// The tracker receives the relative path unchanged, while the disk scans use the path joined
    /// to the sync root. Because || short-circuits, the file scan runs only when the tracker
    /// reports nothing, and the folder scan runs only when both earlier checks find nothing.
    /// </summary>
    public async Task<bool> HasPendingLocalChanged(string relativeFolderPath)
    {
        string fullFolderPath = Path.Combine(syncRootSettingsService.SyncRootPath, relativeFolderPath);

        return (await changedFilesTrackerService.GetChangedFilePathsForBox(relativeFolderPath)).Any() ||
               GetUnsyncedLocalFiles(fullFolderPath).Any() ||
               GetUnsyncedLocalFolders(fullFolderPath).Any();
    }
}
