/*
 * Pushes the local content of one box to the server in a fixed order. Files the tracker reports as
 * changed are re-uploaded first, then folders that exist only locally are created, then unsynced
 * local files are handled. The changed-file paths and the failed-folder list carry forward as
 * filters, so the new-file step skips files below a failed folder and files that were already
 * updated. A new file whose relative path already has a database placeholder is updated rather
 * than uploaded. Failures are recorded through the error state service instead of being thrown,
 * and each step's bool is combined into the box's result.
 */
using Drabevex.Contracts;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Sync;

public class SyncLocalContentWithServerService : ISyncLocalContentWithServerService
{
    private readonly ILogger _logger;
    private readonly ISyncRootSettingsService _syncRootSettingsService;
    private readonly IDetectLocalChangesService _detectLocalChangesService;
    private readonly IDrabevexDbAccessService _drabevexDbAccessService;
    private readonly ISyncErrorStateService _syncErrorStateService;
    private readonly ICreateNewContentOnServerService _createNewContentOnServerService;
    private readonly IChangedFilesTrackerService _changedFilesTrackerService;

    public SyncLocalContentWithServerService(ILogger logger, ISyncRootSettingsService syncRootSettingsService, IDetectLocalChangesService detectLocalChangesService, IDrabevexDbAccessService drabevexDbAccessService, ISyncErrorStateService syncErrorStateService, ICreateNewContentOnServerService createNewContentOnServerService, IChangedFilesTrackerService changedFilesTrackerService)
    {
        _logger = logger;
        _syncRootSettingsService = syncRootSettingsService;
        _detectLocalChangesService = detectLocalChangesService;
        _drabevexDbAccessService = drabevexDbAccessService;
        _syncErrorStateService = syncErrorStateService;
        _createNewContentOnServerService = createNewContentOnServerService;
        _changedFilesTrackerService = changedFilesTrackerService;
    }

    /// <summary>
    /// Returns true only when the sync root itself holds no loose files or folders. Each such item
    /// is put into the SyncItemOutsideBoxes error state, and the false result tells the caller that
    /// sync should not start.
    /// </summary>
    public async Task<bool> HandleLocalItemsInSyncRoot()
    {
        var notAllowedItemsInSyncRoot = _detectLocalChangesService.GetLocalFilesAndFoldersInSyncRoot();

        if (notAllowedItemsInSyncRoot.Any())
        {
            _logger.LogInfoWithScope("Local items detected in sync root level. Need to be removed before sync can start!");
            foreach (var item in notAllowedItemsInSyncRoot)
            {
                await _syncErrorStateService.SetItemToErrorState(item, SyncErrorState.SyncItemOutsideBoxes);
            }
        }

        return !notAllowedItemsInSyncRoot.Any();
    }

    /// <summary>
    /// The order matters. Changed files run first so their paths can be excluded later, and folders
    /// are created before files so that files under a failed folder can be skipped. All three steps
    /// run even if an earlier one fails, and the result is true only if every step succeeded.
    /// </summary>
    public async Task<bool> CreateNewContentForBoxOnServer(BoxModel box, CancellationToken ct)
    {
        var (allChangedFilesSuccessfullyUpdated, changedFilePaths) = await UpdateLocallyChangedFilesForBox(box, ct);
        var boxFullPath = Path.Join(_syncRootSettingsService.SyncRootPath, box.Name);
        var failedFoldersList = await CreateNewFoldersOnServer(box, boxFullPath, ct);
        var allNewFilesInBoxSuccessfullyHandled = await CreateAllNewFilesOnServer(box, boxFullPath, failedFoldersList, changedFilePaths, ct);
        return allChangedFilesSuccessfullyUpdated && !failedFoldersList.Any() && allNewFilesInBoxSuccessfullyHandled;
    }

    private async Task<bool> CreateAllNewFilesOnServer(BoxModel box, string boxFullPath, IEnumerable<string> failedFoldersList, IEnumerable<string> changedFilePaths, CancellationToken ct)
    {
        var newFilesInBox = _detectLocalChangesService.GetUnsyncedLocalFiles(boxFullPath);
        _logger.LogInfoWithScope($"Found {newFilesInBox.Count()} unsynced local files for box {box.DrabevexId}");

        // A file is kept only when it lies below no failed folder and was not just updated as a
        // changed file. The appended separator stops folder "A" from matching its sibling "AB": a
        // failed "root\box\A" excludes "root\box\A\f.txt" but not "root\box\AB\f.txt".
        var filesWithExistingPath = newFilesInBox
            .Where(f => !failedFoldersList.Any(failedFolder => f.StartsWith(failedFolder + Path.DirectorySeparatorChar)) && !changedFilePaths.Contains(f));
        _logger.LogInfoWithScope($"Found {filesWithExistingPath.Count()} of {newFilesInBox.Count()} unsynced local files with valid path for box {box.DrabevexId}");

        // Files that already have a placeholder are updated in place and dropped from the upload
        // list. If nothing remains, the result is true without any upload call.
        var filesToRemove = await UpdateFilesWithExistingPlaceholdersInDatabase(box, filesWithExistingPath, ct);
        filesWithExistingPath = filesWithExistingPath.Except(filesToRemove).ToList();
        var allNewFilesInBoxSuccessfullyHandled = !filesWithExistingPath.Any();

        if (!allNewFilesInBoxSuccessfullyHandled)
        {
            allNewFilesInBoxSuccessfullyHandled = await _createNewContentOnServerService.UploadAllNewFiles(box, filesWithExistingPath, ct);
        }

        return allNewFilesInBoxSuccessfullyHandled;
    }

    /// <summary>
    /// Returns every path that had a placeholder, whether or not its update succeeded, so the
    /// caller never uploads it as new. A failed update is left in its error state by
    /// UpdateExistingFileOnServer. The relative path is taken from the sync root, so it includes
    /// the box name.
    /// </summary>
    private async Task<List<string>> UpdateFilesWithExistingPlaceholdersInDatabase(BoxModel box, IEnumerable<string> filesWithExistingPath, CancellationToken ct)
    {
        List<string> filesToRemove = [];
        foreach (var filePath in filesWithExistingPath)
        {
            var relativePath = Path.GetRelativePath(_syncRootSettingsService.SyncRootPath, filePath);
            var placeholder = await _drabevexDbAccessService.GetPlaceholderByRelativePath(relativePath);
            if (placeholder != null)
            {
                await UpdateExistingFileOnServer(box, placeholder.Identifier, filePath, ct);
                filesToRemove.Add(filePath);
            }
        }

        return filesToRemove;
    }

    private async Task<IEnumerable<string>> CreateNewFoldersOnServer(BoxModel box, string boxFullPath, CancellationToken ct)
    {
        var newFoldersInBox = _detectLocalChangesService.GetUnsyncedLocalFolders(boxFullPath);
        _logger.LogInfoWithScope($"Found {newFoldersInBox.Count()} unsynced local folders for box {box.DrabevexId}");
        // The returned list holds each folder that failed and all of its descendants. It is later
        // used as a prefix filter for files.
        var failedFoldersList = await CreateAllNewFoldersOnServer(box, newFoldersInBox, ct);
        _logger.LogInfoWithScope($"{failedFoldersList.Count()} new folders could not be created in box {box.DrabevexId}");
        return failedFoldersList;
    }

    /// <summary>
    /// Collects the path of every tracked file even when its update fails, so the new-file step
    /// never treats these files as new uploads. Cancellation is checked per file. One failure sets
    /// success to false, but the loop keeps going for the rest.
    /// </summary>
    private async Task<(bool success, IEnumerable<string> changedFilePaths)> UpdateLocallyChangedFilesForBox(BoxModel box, CancellationToken ct)
    {
        var success = true;
        var locallyChangedPlaceholders = await _changedFilesTrackerService.GetChangedFilePathsForBox(box.Name);
        List<string> changedFilePaths = [];
        _logger.LogInfoWithScope($"Found {locallyChangedPlaceholders.Count()} locally changed files for box {box.DrabevexId}");
        foreach (var placeholder in locallyChangedPlaceholders)
        {
            // RelativePathToTarget is relative to the sync root, so it is joined to the root and
            // not to the box folder.
            var filePath = Path.Combine(_syncRootSettingsService.SyncRootPath, placeholder.RelativePathToTarget);
            changedFilePaths.Add(filePath);
            ct.ThrowIfCancellationRequested();
            if (!await UpdateExistingFileOnServer(box, placeholder.Identifier, filePath, ct))
            {
                success = false;
            }
        }

        return (success, changedFilePaths);
    }

    /// <summary>
    /// The changed flag is reset only on SyncErrorState.Nothing. Any other result leaves the file marked as
    /// changed and puts it into that error state.
    /// </summary>
    private async Task<bool> UpdateExistingFileOnServer(BoxModel box, string identifier, string localFilePath, CancellationToken ct)
    {
        var result = await _createNewContentOnServerService.UpdateFileInBox(box, localFilePath, identifier, ct);
        if (result == SyncErrorState.Nothing)
        {
            await _changedFilesTrackerService.ResetFileChangedStatus(localFilePath);
        }
        else
        {
            await _syncErrorStateService.SetItemToErrorState(localFilePath, result);
            return false;
        }

        return true;
    }

    private async Task<IEnumerable<string>> CreateAllNewFoldersOnServer(BoxModel box, IEnumerable<string> localOnlyFolders, CancellationToken ct)
    {
        // Sorting by separator count puts parents before children. For example, "box\A" (one
        // separator) is attempted before "box\A\B" (two), so a parent is created, or fails, before
        // its subfolders.
        var sortDirectoriesByLevel = localOnlyFolders.OrderBy(dir => dir.Count(c => c == Path.DirectorySeparatorChar || c == Path.AltDirectorySeparatorChar)).ToList();
        List<string> failedFolderList = [];
        foreach (var folderPath in sortDirectoriesByLevel)
        {
            // A folder already in the list failed through an ancestor. It is skipped with no
            // server call and gets no error state of its own.
            if (!failedFolderList.Contains(folderPath))
            {
                ct.ThrowIfCancellationRequested();
                var result = await _createNewContentOnServerService.CreateFolderInBox(box, folderPath, ct);
                if (result != SyncErrorState.Nothing)
                {
                    await _syncErrorStateService.SetItemToErrorState(folderPath, result);
                    // All subfolders must fail, becasue parent would fail, so failed subfolders can be ignored.
                    var additionalFailed = sortDirectoriesByLevel.Where(f => f == folderPath || f.StartsWith(folderPath + Path.DirectorySeparatorChar)).ToList();
                    failedFolderList.AddRange(additionalFailed);
                }
            }
        }

        return failedFolderList;
    }
}
