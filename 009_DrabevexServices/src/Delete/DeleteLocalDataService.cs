/*
 * Removes a box's, folder's or file's local database state: item rows, placeholder records and,
 * for boxes, sync error states. It never deletes anything on disk. The public methods call private
 * placeholder helpers that catch and log their own errors, so a placeholder failure does not stop
 * the remaining steps. Boxes delete placeholders before their row. Folders and files delete their
 * rows first.
 */
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Drabevex.Utilities.Placeholders;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Delete;

public class DeleteLocalDataService : IDeleteLocalDataService
{
	private readonly ILogger _logger;
	private readonly IDrabevexDbAccessService _drabevexDbAccessService;
	private readonly ISyncErrorStateService _syncErrorStateService;

	public DeleteLocalDataService(ILogger logger,
		IDrabevexDbAccessService drabevexDbAccessService,
		ISyncErrorStateService syncErrorStateService)
	{
		_logger = logger;
		_drabevexDbAccessService = drabevexDbAccessService;
		_syncErrorStateService = syncErrorStateService;
	}

	public async Task RemoveAllLocalDataForBox(BoxModel box)
	{
		try
		{
			_logger.LogInfoWithScope(
				$"Removing local content of box {box.DrabevexId} for user {box.DrabevexHostKey.UserId} and server {box.DrabevexHostKey.HostName}...");

			// DeleteBoxPlaceholder swallows its own exceptions, so DeleteBox and the error-state
			// cleanup still run when placeholder removal fails.
			await DeleteBoxPlaceholder(box);
			await _drabevexDbAccessService.DeleteBox(box.DrabevexHostKey, box.DrabevexId);
			// Error states are cleared only after the box row is gone. A throw from DeleteBox
			// skips this step and goes to the catch below.
			await _syncErrorStateService.ClearAllSyncErrorStatesForBox(box);

			_logger.LogInfoWithScope(
				$"Removed all drabevex data in database of box {box.DrabevexId} for user {box.DrabevexHostKey.UserId} and server {box.DrabevexHostKey.HostName}");
		}
		catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex,
				$"Exception occurred during removing local content of box {box.DrabevexId} for user {box.DrabevexHostKey.UserId} and server {box.DrabevexHostKey.HostName}.");
		}
	}

	public async Task RemoveLocalDataForFolder(FolderModel folder)
	{
		try
		{
			// A one-element array reuses the batch delete for a single folder.
			await _drabevexDbAccessService.DeleteFolders(new[] { folder });

			await DeleteFolderPlaceholder(folder);

			_logger.LogInfoWithScope(
				$"Removed local content of folder {folder.DrabevexId} for user {folder.DrabevexHostKey.UserId} and server {folder.DrabevexHostKey.HostName}.");
		}
		catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex, $"Exception occurred during removing local content of folder {folder.DrabevexId}.");
		}
	}

	public async Task RemoveLocalDataForFile(FileModel file)
	{
		try
		{
			await _drabevexDbAccessService.DeleteFiles(new[] { file });

			await DeleteFilePlaceholder(file);
		}
		catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex, $"Exception occurred during removing local content of file {file.DrabevexId}.");
		}
	}

	private async Task DeleteBoxPlaceholder(BoxModel box)
	{
		try
		{
			// The box name is the root path of all its placeholders. Without a name there is no
			// path to delete below, so the throw lands in this method's catch and only logs.
			if (string.IsNullOrEmpty(box.Name))
			{
				throw new InvalidDataException(
					$"Box {box.DrabevexId} has no name — cannot determine placeholder path.");
			}

			// Deleting by path prefix removes the box's placeholder and every placeholder in its
			// tree in one call.
			await _drabevexDbAccessService.DeleteAllPlaceholdersBelowPath(box.Name);

			_logger.LogInfoWithScope(
				$"Placeholder for box {box.DrabevexId} on server {box.DrabevexHostKey.HostName} for userid {box.DrabevexHostKey.UserId} was deleted.");
		}
		catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex,
				$"Error during deleting placeholder for box '{box.DrabevexId}' on server {box.DrabevexHostKey.HostName} for userid {box.DrabevexHostKey.UserId}.");
		}
	}

	private async Task DeleteFolderPlaceholder(FolderModel folder)
	{
		// The identifier is computed outside the try so that the catch block can include it in the
		// error message.
		var placeholderIdentifier = PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(folder);

		try
		{
			// A missing record is turned into an exception. Nothing is deleted, the catch below
			// logs it, and the caller carries on.
			var folderPlaceholder = await _drabevexDbAccessService.GetPlaceholderByIdentifier(placeholderIdentifier)
			                        ?? throw new InvalidDataException($"No placeholder found in database for identifier {placeholderIdentifier}");
			var relativePath = folderPlaceholder.RelativePathToTarget;

			// Like boxes, folders are removed by path so their subitems go too. Files remove only
			// their single record by identifier.
			await _drabevexDbAccessService.DeleteAllPlaceholdersBelowPath(relativePath);

			_logger.LogInfoWithScope(
				$"Placeholder folder {placeholderIdentifier} was deleted including all its subitems.");
		}
		catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex, $"Error during deleting placeholder for folder '{placeholderIdentifier}'.");
		}
	}

	private async Task DeleteFilePlaceholder(FileModel file)
	{
		var placeholderIdentifier = PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(file);

		try
		{
			await _drabevexDbAccessService.DeletePlaceholderByIdentifier(placeholderIdentifier);

			_logger.LogInfoWithScope($"Placeholder file {placeholderIdentifier} was deleted.");
		}
		catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex, $"Error during deleting placeholder for file '{placeholderIdentifier}'.");
		}
	}
}
