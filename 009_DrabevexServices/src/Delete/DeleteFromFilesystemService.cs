/*
 * Deletes synced folders and files from the local disk. It looks up the placeholder record for an
 * identifier in the database, joins its relative path onto the sync root, and deletes the target
 * only if it still exists. Folders and boxes share one helper; boxes also pass their name as a
 * fallback path. Errors are logged and not rethrown, so a failed delete never reaches the caller.
 */
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Delete;

public class DeleteFromFilesystemService : IDeleteFromFilesystemService
{
	private readonly ILogger _logger;
	private readonly ISyncRootSettingsService _syncRootSettingsService;
	private readonly IFileExplorerInteractionService _fileExplorerInteractionService;
	private readonly IDrabevexDbAccessService _drabevexDbAccessService;

	public DeleteFromFilesystemService(ILogger logger, ISyncRootSettingsService syncRootSettingsService
		, IFileExplorerInteractionService fileExplorerInteractionService
		, IDrabevexDbAccessService drabevexDbAccessService)
	{
		_logger = logger;
		_syncRootSettingsService = syncRootSettingsService;
		_fileExplorerInteractionService = fileExplorerInteractionService;
		_drabevexDbAccessService = drabevexDbAccessService;
	}

	public async Task DeleteFolderFromFilesystem(string identifier)
	{
		await DeleteFolderByIdentifier(identifier);
	}

	/// <summary>
	/// The box name is the fallback relative path. A box whose placeholder record is already gone
	/// can still be removed from disk.
	/// </summary>
	public async Task DeleteBoxFromFilesystem(string identifier, string boxName)
	{
		await DeleteFolderByIdentifier(identifier, boxName);
	}

	private async Task DeleteFolderByIdentifier(string identifier, string? fallbackRelativePath = null)
	{
		try
		{
			var placeholder = await _drabevexDbAccessService.GetPlaceholderByIdentifier(identifier);
			// The stored placeholder path takes precedence over the fallback. Example: no
			// placeholder and boxName "Photos" deletes <SyncRootPath>/Photos. With neither,
			// nothing is deleted and only an info line is logged.
			var relativePath = placeholder?.RelativePathToTarget ?? fallbackRelativePath;
			if (relativePath is null)
			{
				_logger.LogInformation("No placeholder found for folder identifier {Identifier} — item may have already been removed.", identifier);
				return;
			}
			var absolutePath = Path.Join(_syncRootSettingsService.SyncRootPath, relativePath);
			// The existence check lets an already-removed folder pass silently instead of going to
			// the catch block.
			if (_fileExplorerInteractionService.FolderExists(absolutePath))
			{
				_fileExplorerInteractionService.DeleteFolder(absolutePath);
			}
		}
		catch (Exception exception)
		{
			_logger.LogExceptionWithScope(exception, $"Error during deleting folder '{identifier}' from filesystem.");
		}
	}

	/// <summary>
	/// Files have no fallback path, so a missing placeholder record always ends the call without
	/// touching the disk.
	/// </summary>
	public async Task DeleteFileFromFilesystem(string identifier)
	{
		try
		{
			var placeholder = await _drabevexDbAccessService.GetPlaceholderByIdentifier(identifier);
			if (placeholder is null)
			{
				_logger.LogInformation("No placeholder found for file identifier {Identifier} — item may have already been removed.", identifier);
				return;
			}
			var absolutePath = Path.Join(_syncRootSettingsService.SyncRootPath, placeholder.RelativePathToTarget);

			if (_fileExplorerInteractionService.FileExists(absolutePath))
			{
				_fileExplorerInteractionService.DeleteFile(absolutePath);
			}
		}
		catch (Exception exception)
		{
			_logger.LogExceptionWithScope(exception, $"Error during deleting file '{identifier}' from filesystem.");
		}

	}
}
