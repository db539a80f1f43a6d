/*
 * Handles a local rename or move of a sync-root placeholder. It checks the paths and the database
 * record, then takes one of two routes: if a temp file is involved, it only flags the real file as
 * changed; otherwise it sends a rename or move to the server and rewrites the stored relative
 * paths. On success it calls the handler's ExecuteRename and marks the placeholder in sync. Any
 * exception is logged and turned into BlockRename, so callers never see it. For a directory, each
 * stored placeholder below the old path is moved onto the new path.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Rename;

public class HandleRenameService : IHandleRenameService
{
    private ILogger Logger;
    private ISyncRootSettingsService SyncRootSettingsService;
    private IDrabevexDbAccessService DrabevexDbAccessService;
    private IRenameLocalItemService RenameLocalItemService;
    private IMoveLocalItemService MoveLocalItemService;
    private IGetDrabevexInfoFromPathService GetDrabevexInfoFromPathService;
    private ISetPlaceholderInSyncStateService SetPlaceholderInSyncStateService;
    private IExcludeFilesFromSyncService ExcludeFilesFromSyncService;
    private IChangedFilesTrackerService ChangedFilesTrackerService;

    public HandleRenameService(ILogger logger, ISyncRootSettingsService syncRootSettingsService, IDrabevexDbAccessService drabevexDbAccessService, IRenameLocalItemService renameLocalItemService, IMoveLocalItemService moveLocalItemService, IGetDrabevexInfoFromPathService getDrabevexInfoFromPathService, ISetPlaceholderInSyncStateService setPlaceholderInSyncStateService, IExcludeFilesFromSyncService excludeFilesFromSyncService, IChangedFilesTrackerService changedFilesTrackerService)
    {
        Logger = logger;
        SyncRootSettingsService = syncRootSettingsService;
        DrabevexDbAccessService = drabevexDbAccessService;
        RenameLocalItemService = renameLocalItemService;
        MoveLocalItemService = moveLocalItemService;
        GetDrabevexInfoFromPathService = getDrabevexInfoFromPathService;
        SetPlaceholderInSyncStateService = setPlaceholderInSyncStateService;
        ExcludeFilesFromSyncService = excludeFilesFromSyncService;
        ChangedFilesTrackerService = changedFilesTrackerService;
    }

    /// <summary>
    /// A rename can be triggered by:
    /// - DataFileUploadService coz it is no longer a temp-file,
    /// - DataFileDownloadService coz original filename is retrieved from server
    /// - User in Explorer
    /// </summary>
    /// <param name="placeholderIdentifier"></param>
    /// <param name="targetPath"></param>
    /// <param name="originalPath"></param>
    /// <returns></returns>
    public async Task HandleLocalRename(string placeholderIdentifier, string originalPath, string targetPath, IPlaceholderRenameHandler placeholderRenameHandler)
    {
        // Every failure below, including the validation exceptions thrown here, ends in the catch
        // block, so the caller gets a blocked rename instead of an exception.
        try
        {
            if (string.IsNullOrWhiteSpace(originalPath) ||
                string.IsNullOrWhiteSpace(targetPath))
            {
                throw new InvalidDataException(
                    $"Original or target path is null or empty!");
            }

            var placeholder = await DrabevexDbAccessService.GetPlaceholderByIdentifier(placeholderIdentifier);
            if (placeholder == null)
            {
                throw new InvalidDataException(
                    "Placeholder not found in database for identifier " + placeholderIdentifier);
            }

            // Boxes are refused before any server call or database change is made.
            if (placeholder.PlaceholderTargetType == PlaceholderTargetType.Box)
            {
                throw new InvalidOperationException(
                    "Rename or move for box is not supported!");
            }

            // Get Box id for server request parameters
            var boxId = await GetDrabevexInfoFromPathService.GetBoxId(targetPath);

            // The box id comes from the target path, not the original. For a move, MoveLocalItem
            // separately requires both paths to be in the same box.
            if (boxId == null)
            {
                throw new InvalidDataException(
                    "Box id could not be retrieved!");
            }

            // Exlude temp files from API calls
            if (placeholder.PlaceholderTargetType != PlaceholderTargetType.Directory &&
                IsRenameDuringEdit(originalPath, targetPath))
            {
                // Directories never take this branch. A file renamed to or from a temp name makes
                // no server call and no database update; only its non-temp side is flagged as
                // changed.
                await SetOriginalFileToChanged(originalPath, targetPath);
                Logger.LogInformation("Rename of temp file related to placeholder {Identifier} finished successfully.", placeholderIdentifier);
            }
            else
            {
                await RenameOrMoveForPlaceholder(placeholderIdentifier, originalPath, targetPath, placeholder, boxId);
            }
            
            // This is reached only after the server call and the database update succeeded, so the
            // stored RelativePathToTarget already points at targetPath.
            placeholderRenameHandler.ExecuteRename();
            
            await Task.Delay(TimeSpan.FromMilliseconds(100));
            // The in-sync state is set by targetPath, so it runs after ExecuteRename and the short
            // wait, not before.
            SetPlaceholderInSyncStateService.SetInSyncState(placeholderIdentifier, targetPath);

            Logger.LogInformation("Rename or move of placeholder {Identifier} finished successfully.", placeholderIdentifier);
        }
        catch (Exception exception)
        {
            Logger.LogExceptionWithScope(exception,
                $"Exception during handling rename or move of placeholder {placeholderIdentifier} inside sync-root!");

            // Server or database changes made before the failure are not undone; only the local
            // rename is refused.
            placeholderRenameHandler.BlockRename();
        }
    }

    private async Task RenameOrMoveForPlaceholder(string placeholderIdentifier, string originalPath, string targetPath, PlaceholderModel placeholder, string boxId)
    {
        // Equal parent folders, compared without regard to case, mean a rename; otherwise it is a
        // move. Example: Box\a.txt to Box\b.txt calls RenameLocalItem, while Box\a.txt to
        // Box\Sub\a.txt calls MoveLocalItem.
        if (string.Equals(Path.GetDirectoryName(originalPath), Path.GetDirectoryName(targetPath),
                StringComparison.OrdinalIgnoreCase))
        {
            await RenameLocalItemService.RenameLocalItem(placeholderIdentifier, boxId, originalPath, targetPath);
        }
        else
        {
            await MoveLocalItemService.MoveLocalItem(placeholderIdentifier, boxId, originalPath, targetPath);
        }

        // This runs only if the server call did not throw, so the database follows the server
        // state.
        await UpdatePlaceholderItemsInDatabase(targetPath, placeholder);
    }

    /// <summary>
    /// Because: Local files are uploaded via temp files which trigger rename events, those renamings shall not be handled.
    /// With this method we check if a temp file is affected by a rename event.
    /// </summary>
    /// <param name="originalFilePath">Original path before rename</param>
    /// <param name="targetFilePath">Target path after rename</param>
    /// <returns>Boolean indicating if temp file is affected by rename</returns>
    private bool IsRenameDuringEdit(string originalFilePath, string targetFilePath)
    {
        return ExcludeFilesFromSyncService.IsTempFile(originalFilePath) || ExcludeFilesFromSyncService.IsTempFile(targetFilePath);
    }
    
    private async Task SetOriginalFileToChanged(string originalFilePath, string targetFilePath)
    {
        // The side that is not a temp file is taken as the real file. If both paths are temp
        // files, nothing is flagged.
        var pathToOriginalFile = ExcludeFilesFromSyncService.IsTempFile(originalFilePath)
            ? targetFilePath
            : originalFilePath;
        if (!ExcludeFilesFromSyncService.IsTempFile(pathToOriginalFile))
        {
            await ChangedFilesTrackerService.SetFileChangedStatus(pathToOriginalFile);
        }
    }

    private async Task UpdatePlaceholderItemsInDatabase(string targetPath, PlaceholderModel placeholder)
    {
        // The old path is kept before it is overwritten, because the sub-item lookup below needs
        // the pre-rename path.
        var oldRelativePlaceholderPath = placeholder.RelativePathToTarget;
        // The path is stored relative to the sync root. For example, SyncRoot\Box\New becomes
        // Box\New.
        var newRelativeItemPath = Path.GetRelativePath(SyncRootSettingsService.SyncRootPath, targetPath);
        placeholder.RelativePathToTarget = newRelativeItemPath;
        await DrabevexDbAccessService.InsertOrUpdatePlaceholder(placeholder);

        if (placeholder.PlaceholderTargetType == PlaceholderTargetType.Directory)
        {
            var affectedSubItems = await DrabevexDbAccessService.GetAllPlaceholdersBelowPath(oldRelativePlaceholderPath);
            Logger.LogInfoWithScope(
                $"{affectedSubItems.Count()} items are affected by renaming or moving placeholder {placeholder.Identifier}. Updating database...");

            foreach (var affectedSubItem in affectedSubItems)
            {
                // Each child keeps its tail below the renamed folder and gets the new folder as
                // its prefix.
                affectedSubItem.RelativePathToTarget = GetNewRelativePathForSubItem(affectedSubItem.RelativePathToTarget,
                    newRelativeItemPath, oldRelativePlaceholderPath);
                await DrabevexDbAccessService.InsertOrUpdatePlaceholder(affectedSubItem);
            }

            Logger.LogInfoWithScope(
                $"Updated {affectedSubItems.Count()} affected items in database after renaming or moving placeholder {placeholder.Identifier}.");
        }
    }

    /// <summary>
    /// Example: sub-item Box\Old\f.txt, old path Box\Old, renamed path Box\New. GetRelativePath
    /// gives f.txt, and Combine gives Box\New\f.txt.
    /// </summary>
    private string GetNewRelativePathForSubItem(string oldRelativePathOfSubItem, string renamedPath, string oldPathBeforeRename)
    {
        if (oldRelativePathOfSubItem.StartsWith(oldPathBeforeRename, StringComparison.OrdinalIgnoreCase))
        {
            var relativeTargetPath = Path.GetRelativePath(oldPathBeforeRename, oldRelativePathOfSubItem);
            return Path.Combine(renamedPath, relativeTargetPath);
        }
        else
        {
            // A sub-item whose path does not start with the old folder path keeps its stored path.
            Logger.LogWarning("Unexpected path detected, keep existing path");
            return oldRelativePathOfSubItem;
        }
    }
}
