/*
 * Reconciles single remote items (assets, boxes, folders and files) with their placeholders under
 * the sync root and with the placeholder records in the database. Each method for a box, folder or
 * file builds a placeholder identifier for the item and looks up the stored record. It compares
 * the stored relative path with the item's current one to choose between moving or renaming,
 * creating, or converting a local-only item. It then writes placeholder metadata and upserts the
 * record. Errors in the box, folder and file methods are logged and swallowed, while the move
 * helpers log and rethrow so that those outer catches stop the remaining steps.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Drabevex.Utilities.Placeholders;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Sync;

public class SyncSinglePlaceholderService : ISyncSinglePlaceholderService
{
	private readonly ILogger _logger;
	private readonly ISyncRootSettingsService _syncRootSettingsService;
	private readonly IDrabevexDbAccessService _drabevexDbAccessService;
	private readonly ICreatePlaceholderService _createPlaceholderService;
	private readonly IUpdatePlaceholderMetadataService _updatePlaceholderMetadataService;
	private readonly IFileExplorerInteractionService _fileExplorerInteractionService;
	private readonly IDownloadService _downloadService;
	private readonly IReadPlaceholderInfoService _readPlaceholderInfoService;
	private readonly IConvertToPlaceholderService _convertToPlaceholderService;
    private readonly ISyncSingleFilePlaceholderService _syncSingleFilePlaceholderService;


    public SyncSinglePlaceholderService(
		ILogger logger,
		ISyncRootSettingsService syncRootSettingsService,
		IDrabevexDbAccessService drabevexDbAccessService,
		ICreatePlaceholderService createPlaceholderService,
		IUpdatePlaceholderMetadataService updatePlaceholderMetadataService,
		IFileExplorerInteractionService fileExplorerInteractionService,
		IDownloadService downloadService,
		IReadPlaceholderInfoService readPlaceholderInfoService,
		IConvertToPlaceholderService convertToPlaceholderService,
        ISyncSingleFilePlaceholderService syncSingleFilePlaceholderService
		)
	{
		_logger = logger;
		_syncRootSettingsService = syncRootSettingsService;
		_drabevexDbAccessService = drabevexDbAccessService;
		_createPlaceholderService = createPlaceholderService;
		_updatePlaceholderMetadataService = updatePlaceholderMetadataService;
		_fileExplorerInteractionService = fileExplorerInteractionService;
		_downloadService = downloadService;
		_readPlaceholderInfoService = readPlaceholderInfoService;
		_convertToPlaceholderService = convertToPlaceholderService;
        _syncSingleFilePlaceholderService = syncSingleFilePlaceholderService;
    }

    /// <summary>
    /// Assets sit directly in the sync root under their file name. A missing file is created, and
    /// an existing file whose length or last write time differs is deleted and recreated; a
    /// matching file is left alone. If GetFileInfo returns null, the lifted comparison null !=
    /// Length is true and short-circuits, so the null object is never dereferenced. For example, a
    /// local length of 1024 against a remote length of 2048 recreates the placeholder. There is no
    /// catch here, so exceptions reach the caller.
    /// </summary>
    public async Task SyncAssetPlaceholder(IFileInfoWrapper fileInfo)
	{
		var fullPathForAsset = Path.Join(_syncRootSettingsService.SyncRootPath, fileInfo.Name);
		if (!_fileExplorerInteractionService.FileExists(fullPathForAsset))
		{
			await CreateNewAssetPlaceholder(fileInfo);
		}
		else
		{
			var existingFileInfo = _fileExplorerInteractionService.GetFileInfo(fullPathForAsset);
			if (existingFileInfo?.Length != fileInfo.Length || existingFileInfo.LastWriteTimeUtc != fileInfo.LastWriteTimeUtc)
			{
				_fileExplorerInteractionService.DeleteFile(fullPathForAsset);
				await CreateNewAssetPlaceholder(fileInfo);
			}
		}
	}

	/// <summary>
	/// The file name serves as both identifier and relative path, and ParentId is null because
	/// assets have no parent folder. The placeholder is created on disk before the record is
	/// written, so a throw during creation leaves no database entry.
	/// </summary>
	private async Task CreateNewAssetPlaceholder(IFileInfoWrapper fileInfo)
	{
		var placeholder = new PlaceholderModel
		{
			Identifier = fileInfo.Name,
			FileSize = fileInfo.Length,
			RelativePathToTarget = fileInfo.Name,
			ParentId = null,
			PlaceholderTargetType = PlaceholderTargetType.Asset,
			CreatedAt = fileInfo.CreationTimeUtc,
			LastContentChangedAt = fileInfo.LastWriteTimeUtc,
            NeedsSync = false
		};
		_createPlaceholderService.CreatePlaceholderFromAssetFileInfo(fileInfo);
		await _drabevexDbAccessService.InsertOrUpdatePlaceholder(placeholder);
	}

	/// <summary>
	/// Boxes are folders directly under the sync root, named after box.Name. If a stored record's
	/// path differs from the current name, the folder is renamed. If there is no record and no
	/// folder, a placeholder and a record are created. Metadata is set afterwards in every case.
	/// </summary>
	public async Task SyncBoxPlaceholder(BoxModel box)
	{
		var placeholderIdentifier = PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(box);
		try
		{
			var placeholderFromDb = await _drabevexDbAccessService.GetPlaceholderByIdentifier(placeholderIdentifier);
			// For example, a record with path "Old" for a box now called "New" moves <root>/Old to
			// <root>/New. The move is skipped if <root>/New already exists.
			if (placeholderFromDb != null && placeholderFromDb.RelativePathToTarget != box.Name)
			{
				MoveOrRenamePlaceholderForFolder(Path.Join(_syncRootSettingsService.SyncRootPath, placeholderFromDb.RelativePathToTarget), Path.Join(_syncRootSettingsService.SyncRootPath, box.Name), placeholderIdentifier);
			}
			else if (!_fileExplorerInteractionService.FolderExists(Path.Join(_syncRootSettingsService.SyncRootPath, box.Name)))
			{
				_createPlaceholderService.CreatePlaceholderForBox(box, placeholderIdentifier);
				// Boxes store Bytes as their size and have no creation time, so CreatedAt stays
				// null.
				await _drabevexDbAccessService.InsertOrUpdatePlaceholder(new PlaceholderModel
				{
					Identifier = placeholderIdentifier,
					FileSize = box.Bytes,
					RelativePathToTarget = box.Name,
					ParentId = null,
					PlaceholderTargetType = PlaceholderTargetType.Box,
					CreatedAt = null,
					LastContentChangedAt = box.LastContentChangedAt,
					NeedsSync = false
				});
			}
			// Runs after either branch, and also when the folder already existed unchanged, so box
			// metadata is refreshed on every sync of the box.
			await _updatePlaceholderMetadataService.SetBoxMetaDataForPlaceholder(Path.Join(_syncRootSettingsService.SyncRootPath, box.Name), box, _syncRootSettingsService.DisplayName);
		}
		catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex, $"Error during creation or updating placeholder for box {placeholderIdentifier}.");
		}
	}

	/// <summary>
	/// The folder's relative path is the parent path joined with folder.Name. A changed path causes
	/// a move, and a missing record plus a missing folder causes creation. Otherwise a local-only
	/// folder at that path is converted into a placeholder, including when a matching record
	/// exists. Metadata is applied only if the folder exists after these steps, but the record is
	/// upserted in every case that does not throw, so the stored path follows the current one.
	/// </summary>
	public async Task SyncFolderPlaceHolder(FolderModel folder, string relativeParentFolderPath)
	{
		var placeholderIdentifier = PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(folder);
		try
		{
			var fullFolderPath = Path.Join(_syncRootSettingsService.SyncRootPath, relativeParentFolderPath, folder.Name);
			var placeholderFromDB = await _drabevexDbAccessService.GetPlaceholderByIdentifier(placeholderIdentifier);
			if (placeholderFromDB != null && placeholderFromDB.RelativePathToTarget != Path.Join(relativeParentFolderPath, folder.Name))
			{
				MoveOrRenamePlaceholderForFolder(Path.Join(_syncRootSettingsService.SyncRootPath, placeholderFromDB.RelativePathToTarget), Path.Join(_syncRootSettingsService.SyncRootPath, relativeParentFolderPath, folder.Name), placeholderIdentifier);
			}
			else if (placeholderFromDB == null && !_fileExplorerInteractionService.FolderExists(fullFolderPath))
			{
				_createPlaceholderService.CreatePlaceholderForFolder(folder, placeholderIdentifier, relativeParentFolderPath);
			}
			else if (_readPlaceholderInfoService.IsLocalOnlyFolder(fullFolderPath))
			{
				_convertToPlaceholderService.ConvertLocalItemToPlaceholder(fullFolderPath, placeholderIdentifier);
			}
			if (_fileExplorerInteractionService.FolderExists(fullFolderPath))
			{
				await _updatePlaceholderMetadataService.SetFolderMetaDataForPlaceholder(fullFolderPath, folder, _syncRootSettingsService.DisplayName);
			}
			// Folders are stored with size 0. LastContentChangedAt falls back to the current UTC
			// time when CreatedAt is null.
			await _drabevexDbAccessService.InsertOrUpdatePlaceholder(new PlaceholderModel
			{
				Identifier = placeholderIdentifier,
				FileSize = 0,
				RelativePathToTarget = Path.Join(relativeParentFolderPath, folder.Name),
				ParentId = folder.ParentFolderId,
				PlaceholderTargetType = PlaceholderTargetType.Folder,
				CreatedAt = folder.CreatedAt,
				LastContentChangedAt = folder.CreatedAt ?? DateTime.UtcNow,
				NeedsSync = false
			});
		}
		catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex, $"Error during creation or updating placeholder for folder {placeholderIdentifier}.");
		}
	}

	/// <summary>
	/// Moves the file or creates its placeholder as needed, then rewrites metadata and the record
	/// through UpdatePlaceholderMetadata, which also resets NeedsSync to false. Content changes are
	/// detected against the record read before that upsert. A brand-new record therefore never
	/// triggers a content update.
	/// </summary>
	public async Task SyncFilePlaceHolder(FileModel file, string relativeParentFolderPath)
	{
		var placeholderIdentifier = PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(file);
		try
		{
			var localFilePath = Path.Join(_syncRootSettingsService.SyncRootPath, relativeParentFolderPath, file.Name);
			var placeholderFromDB = await _drabevexDbAccessService.GetPlaceholderByIdentifier(placeholderIdentifier);

			// cannot update placeholders, when pending changes
			if (placeholderFromDB != null && placeholderFromDB.NeedsSync)
			{
				_logger.LogInfoWithScope($"Placeholder {placeholderIdentifier} has pending local changes and cannot be synced. Skip sync for this placeholder.");
				return;
			}

			// A throw from the move helper skips the metadata update, the record upsert and the
			// content check for this file.
			if (placeholderFromDB != null && placeholderFromDB.RelativePathToTarget != Path.Join(relativeParentFolderPath, file.Name))
			{
				MoveOrRenameFilePlaceholder(Path.Join(_syncRootSettingsService.SyncRootPath, placeholderFromDB.RelativePathToTarget),
					Path.Join(_syncRootSettingsService.SyncRootPath, relativeParentFolderPath, file.Name),
					placeholderFromDB.Identifier);
			}
			else if (placeholderFromDB == null && !_fileExplorerInteractionService.FileExists(localFilePath))
			{
				_createPlaceholderService.CreatePlaceholderForFile(file, placeholderIdentifier, relativeParentFolderPath);
			}

			var placeholder = await UpdatePlaceholderMetadata(file, relativeParentFolderPath, placeholderIdentifier);

			// content changed
			if (placeholderFromDB != null && (file.Size != placeholderFromDB.FileSize || (file.CreatedAt > placeholderFromDB.CreatedAt)))
			{
				TriggerUpdateForFileContent(localFilePath, placeholder);
			}
		}
		catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex, $"Error during creation or updating placeholder for file {placeholderIdentifier}.");
		}
	}

	/// <summary>
	/// Used after a local file has been uploaded: the server's folder or name may differ from where
	/// the file was, so it is moved first. It is then converted in place into a placeholder with
	/// the server identifier, its metadata and record are written, and its hash is updated last,
	/// once the file is at its final path.
	/// </summary>
	public async Task SyncFilePlaceHolderForNewFile(FileModel file, string fullFilePathBeforeUpload, string relativeParentFolderPath)
	{
		var placeholderIdentifier = PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(file);
		try
		{
			var localFilePath = Path.Join(_syncRootSettingsService.SyncRootPath, relativeParentFolderPath, file.Name);
			// GetFullPath normalises separators and ".." segments, and the comparison ignores
			// case. For example, C:\Root\A\..\b.txt and c:\root\B.TXT count as the same path, so
			// no move happens.
			if (!string.Equals(Path.GetFullPath(localFilePath), Path.GetFullPath(fullFilePathBeforeUpload), StringComparison.OrdinalIgnoreCase))
			{
				MoveOrRenameFilePlaceholder(fullFilePathBeforeUpload, localFilePath, placeholderIdentifier);
			}

			_convertToPlaceholderService.ConvertLocalItemToPlaceholder(localFilePath, placeholderIdentifier);

			await UpdatePlaceholderMetadata(file, relativeParentFolderPath, placeholderIdentifier);

            await _syncSingleFilePlaceholderService.UpdateFileHash(placeholderIdentifier, localFilePath);
        }
        catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex, $"Error during syncing placeholder {placeholderIdentifier} after updating existing file.");
		}
	}

	/// <summary>
	/// Converts the file only if it is still local-only. It then writes metadata and the record,
	/// updates the hash, and finally pushes the returned model's size and dates onto the
	/// placeholder.
	/// </summary>
	public async Task SyncFilePlaceHolderForExistingFile(FileModel file, string relativeParentFolderPath)
	{
		var placeholderIdentifier = PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(file);
		try
		{
			var localFilePath = Path.Join(_syncRootSettingsService.SyncRootPath, relativeParentFolderPath, file.Name);

			if (_readPlaceholderInfoService.IsLocalOnlyFile(localFilePath))
			{
				_convertToPlaceholderService.ConvertLocalItemToPlaceholder(localFilePath, placeholderIdentifier);
			}
			var placeholder = await UpdatePlaceholderMetadata(file, relativeParentFolderPath, placeholderIdentifier);

            await _syncSingleFilePlaceholderService.UpdateFileHash(placeholderIdentifier, localFilePath);

            _updatePlaceholderMetadataService.UpdatePlaceholderFileSizeAndDateProperties(placeholder);
		}
		catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex, $"Error during syncing placeholder {placeholderIdentifier} after updating existing file.");
		}
	}

	/// <summary>
	/// Metadata is written only when the file exists on disk, but the record is always upserted
	/// with NeedsSync set to false. The model is returned so callers can reuse it for property or
	/// download updates.
	/// </summary>
	private async Task<PlaceholderModel> UpdatePlaceholderMetadata(FileModel file, string relativeParentFolderPath, string placeholderIdentifier)
	{
		var localFilePath = Path.Join(_syncRootSettingsService.SyncRootPath, relativeParentFolderPath, file.Name);
		if (_fileExplorerInteractionService.FileExists(localFilePath))
		{
			await _updatePlaceholderMetadataService.SetFileMetaDataForPlaceholder(localFilePath, file, _syncRootSettingsService.DisplayName);
		}
		var placeholder = new PlaceholderModel
		{
			Identifier = placeholderIdentifier,
			FileSize = file.Size,
			RelativePathToTarget = Path.Join(relativeParentFolderPath, file.Name),
			ParentId = file.ParentFolderId,
			PlaceholderTargetType = PlaceholderTargetType.File,
			CreatedAt = file.CreatedAt,
			LastContentChangedAt = file.CreatedAt ?? DateTime.UtcNow,
			NeedsSync = false
		};
		await _drabevexDbAccessService.InsertOrUpdatePlaceholder(placeholder);
		return placeholder;
	}

	/// <summary>
	/// A hydrated file gets a priority download queued in state New, with the host key parsed back
	/// out of the identifier. A file that is not downloaded only has its size and date properties
	/// updated.
	/// </summary>
	private void TriggerUpdateForFileContent(string localFilePath, PlaceholderModel placeholder)
	{

		if (_readPlaceholderInfoService.IsDownloaded(localFilePath))
		{
			_logger.LogInfoWithScope($"Placeholder content has changed for downloaded placeholder {placeholder.Identifier}. Updating file content...");

			var fileDownload = new DownloadModel
			{
				Identifier = placeholder.Identifier,
				HostKey = PlaceHolderIdentifierUtilities.GetDrabevexInfoFromPlaceholderItem(placeholder.Identifier).DrabevexHostKey,
				State = QueueItemState.New,
				RelativeFilePathInSyncRoot = placeholder.RelativePathToTarget,
				FileName = Path.GetFileName(placeholder.RelativePathToTarget),
				PlaceholderHydrationHandler = null,
                FileSize = placeholder.FileSize,
				HasPriority = true
            };
			_downloadService.AddDownload(fileDownload);
		}
		else
		{
			_updatePlaceholderMetadataService.UpdatePlaceholderFileSizeAndDateProperties(placeholder);
			_logger.LogInfoWithScope($"Placeholder content has changed for placeholder {placeholder.Identifier}. Properties updated.");
		}
	}

	/// <summary>
	/// When the target path already exists, nothing is moved and nothing is logged. Failures are
	/// logged and then rethrown, so the calling method abandons the rest of its steps for this
	/// item.
	/// </summary>
	private void MoveOrRenameFilePlaceholder(string oldPath, string newPath, string identifier)
	{
		try
		{
			// do not rename or move if the file path is already in use
			if (!_fileExplorerInteractionService.FileExists(newPath))
			{
				_fileExplorerInteractionService.MoveFile(oldPath, newPath);
				_logger.LogInfoWithScope($"Existing placeholder for file '{identifier}' renamed or moved.");
			}
		}
		catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex, $"Error during renaming or moving placeholder for file {identifier}.");
			throw;
		}
	}
	/// <summary>
	/// Same rule as the file variant, checked with FolderExists. An occupied target leaves the old
	/// folder where it is.
	/// </summary>
	private void MoveOrRenamePlaceholderForFolder(string oldPath, string newPath, string identifier)
	{
		try
		{
			//do not rename or move if the file path is already in use
			if (!_fileExplorerInteractionService.FolderExists(newPath))
			{
				_fileExplorerInteractionService.MoveFolder(oldPath, newPath);
				_logger.LogInfoWithScope($"Existing placeholder for folder '{identifier}' renamed or moved.");
			}

		}
		catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex, $"Error during renaming or moving placeholder for folder {identifier}.");
			throw;
		}
	}
}
