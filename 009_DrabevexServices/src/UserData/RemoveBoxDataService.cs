/*
 * Removes the local traces of boxes, folders and files: the item on disk under the sync root and
 * its database records. For each item, the disk path is built by joining the sync root setting
 * with a relative path. The item is deleted through the file explorer service, and then its
 * placeholder rows are deleted. Errors are logged rather than rethrown. The per-item helpers catch
 * their own exceptions, so one bad item does not stop the rest of a list.
 */
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Drabevex.Utilities.Placeholders;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.UserData;

public class RemoveBoxDataService : IRemoveBoxDataService
{
    private ILogger _logger;
    private ISyncRootSettingsService _syncRootSettingsService;
    private IFileExplorerInteractionService _fileExplorerInteractionService;
    private IDrabevexDbAccessService _drabevexDbAccessService;

    public RemoveBoxDataService(ILogger logger,
        ISyncRootSettingsService syncRootSettingsService,
        IFileExplorerInteractionService fileExplorerInteractionService,
        IDrabevexDbAccessService drabevexDbAccessService)
    {
        _logger = logger;
        _syncRootSettingsService = syncRootSettingsService;
        _fileExplorerInteractionService = fileExplorerInteractionService;
        _drabevexDbAccessService = drabevexDbAccessService;
    }

    /// <summary>
    /// Each box gets its own try block, so a failure on one box is logged and the loop goes on to
    /// the next. DeleteBoxPlaceholder catches its own errors, so the box record is still deleted
    /// from the database even when the disk folder could not be removed.
    /// </summary>
    public async Task RemoveAllLocalDataForBoxes(IEnumerable<BoxModel> boxes)
    {
        foreach (var box in boxes)
        {
            try
            {
                _logger.LogInfoWithScope(
                    $"Removing local content of box {box.DrabevexId} for user {box.DrabevexHostKey.UserId} and server {box.DrabevexHostKey.HostName}...");


                await DeleteBoxPlaceholder(box);

                await _drabevexDbAccessService.DeleteBox(box.DrabevexHostKey, box.DrabevexId);

                _logger.LogInfoWithScope(
                    $"Removed all drabevex data in database of box {box.DrabevexId} for user {box.DrabevexHostKey.UserId} and server {box.DrabevexHostKey.HostName}");
            }
            catch (Exception e)
            {
                _logger.LogExceptionWithScope(e,
                    $"Exception occurred during removing local content of box {box.DrabevexId} for user {box.DrabevexHostKey.UserId} and server {box.DrabevexHostKey.HostName}.");
            }
        }
    }

        
    /// <summary>
    /// One batch database delete runs before the per-folder loop, and a single try covers both. If
    /// DeleteFolders throws, no placeholder is touched. An error for one folder is caught inside
    /// DeleteFolderPlaceholder, and the loop continues.
    /// </summary>
    public async Task RemoveAllLocalDataForFolders(IEnumerable<FolderModel> folders)
    {
        try
        {
            await _drabevexDbAccessService.DeleteFolders(folders);
            foreach (var folder in folders)
            {
                await DeleteFolderPlaceholder(folder);

                _logger.LogInfoWithScope($"Removing local content of folder {folder.DrabevexId} for user {folder.DrabevexHostKey.UserId} and server {folder.DrabevexHostKey.HostName}...");
            }
        }
        catch (Exception e)
        {
            _logger.LogExceptionWithScope(e,
                "Exception occurred during removing local content for folder list.");
        }
    }

    /// <summary>
    /// Follows the same shape as the folder method: one batch delete, then a placeholder removal
    /// for each file that logs and swallows its own errors.
    /// </summary>
    public async Task RemoveAllLocalDataForFiles(IEnumerable<FileModel> files)
    {
        try
        {
            await _drabevexDbAccessService.DeleteFiles(files);

            foreach (var file in files)
            {
                await DeleteFilePlaceholder(file);
            }
        }
        catch (Exception e)
        {
            _logger.LogExceptionWithScope(e,
                "Exception occurred during removing local content for file list.");
        }
    }

    private async Task DeleteBoxPlaceholder(BoxModel box)
    {
        try
        {
            // Box folders sit directly under the sync root and are named after the box. For
            // example, a root of C:\Sync and a box named Team give C:\Sync\Team.
            var targetPath = Path.Join(_syncRootSettingsService.SyncRootPath, box.Name);

            // Placeholder rows are cleared only when the folder is found on disk. If it is
            // missing, nothing is deleted here and nothing is logged.
            if (_fileExplorerInteractionService.FolderExists(targetPath))
            {
                _fileExplorerInteractionService.DeleteFolder(targetPath);

                // box.Name serves as the relative path, the same one used to build targetPath
                // above.
                await _drabevexDbAccessService.DeleteAllPlaceholdersBelowPath(box.Name);

                _logger.LogInfoWithScope(
                    $"Placeholder for box {box.DrabevexId} on server {box.DrabevexHostKey.HostName} for userid {box.DrabevexHostKey.UserId} was deleted.");
            }
        }
        catch (Exception e)
        {
            _logger.LogExceptionWithScope(e,
                $"Error during deleting placeholder for box '{box.DrabevexId}' on server {box.DrabevexHostKey.HostName} for userid {box.DrabevexHostKey.UserId}.");
        }
    }

    private async Task DeleteFolderPlaceholder(FolderModel folder)
    {
        // Computed outside the try so the catch block can put the identifier in its log message.
        var placeholderIdentifier = PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(folder);

        try
        {
            // A missing record becomes an InvalidDataException, which the catch below logs, so the
            // folder is skipped with nothing deleted on disk or in the database.
            var placeholder = await _drabevexDbAccessService.GetPlaceholderByIdentifier(placeholderIdentifier) 
                              ?? throw new InvalidDataException("No placeholder found in database for identifier " + placeholderIdentifier);

            
            var pathTarget = Path.Join(_syncRootSettingsService.SyncRootPath, placeholder.RelativePathToTarget);
            
            // The disk folder goes first, then the placeholder rows under its relative path.
            _fileExplorerInteractionService.DeleteFolder(pathTarget);
            await _drabevexDbAccessService.DeleteAllPlaceholdersBelowPath(placeholder.RelativePathToTarget);

            _logger.LogInfoWithScope($"Placeholder folder {placeholderIdentifier} was deleted including all its subitems.");
        }
        catch (Exception e)
        {
            _logger.LogExceptionWithScope(e,
                $"Error during deleting placeholder for folder '{placeholderIdentifier}'.");
        }
    }

    private async Task DeleteFilePlaceholder(FileModel file)
    {

        var placeholderIdentifier = PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(file);
        try
        {
            var placeholder = await _drabevexDbAccessService.GetPlaceholderByIdentifier(placeholderIdentifier)
                              ?? throw new InvalidDataException("No placeholder found in database for identifier " + placeholderIdentifier);

            var pathTarget = Path.Join(_syncRootSettingsService.SyncRootPath, placeholder.RelativePathToTarget);

            // Unlike the folder case, only this one placeholder row is removed, and it is found by
            // identifier rather than by path.
            _fileExplorerInteractionService.DeleteFile(pathTarget);
            await _drabevexDbAccessService.DeletePlaceholderByIdentifier(placeholderIdentifier);

            _logger.LogInfoWithScope($"Placeholder file {placeholderIdentifier} was deleted.");
        }
        catch (Exception e)
        {
            _logger.LogExceptionWithScope(e,
                $"Error during deleting placeholder for file '{placeholderIdentifier}'.");
        }
    }
}
