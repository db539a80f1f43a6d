/*
 * Uploads one local file to the server, then records the returned file in the database and creates
 * its local placeholder under the sync root. Cancellation is logged and rethrown, and other
 * exceptions propagate unlogged.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Upload;

public class UploadItemService : IUploadItemService
{
	private readonly ILogger _logger;
	private readonly ISyncRootSettingsService _syncRootSettingsService;
	private readonly IDrabevexDbAccessService _drabevexDbAccessService;
	private readonly IRestApiService _restApiService;
	private readonly ISyncSinglePlaceholderService _syncSinglePlaceholderService;

	public UploadItemService(ILogger logger,
									ISyncRootSettingsService syncRootSettingsService,
									IDrabevexDbAccessService drabevexDbAccessService,
									IRestApiService restApiService,
									ISyncSinglePlaceholderService syncSinglePlaceholderService)
	{
		_logger = logger;
		_syncRootSettingsService = syncRootSettingsService;
		_drabevexDbAccessService = drabevexDbAccessService;
		_restApiService = restApiService;
		_syncSinglePlaceholderService = syncSinglePlaceholderService;
	}

	public async Task UploadFile(UploadModel uploadModel, CancellationToken ct)
	{
		try
		{
			// UploadConflictResolution.Error is passed. A null result is turned into an
			// InvalidOperationException, so the database and placeholder steps run only for a file
			// the server returned.
			var uploadedFile = await _restApiService.Upload(uploadModel.HostKey, uploadModel.BoxId, uploadModel.ParentId, uploadModel.LocalFilePath, UploadConflictResolution.Error, ct);
			if (uploadedFile is null)
			{
				throw new InvalidOperationException($"New file could not be uploaded to server {uploadModel.HostKey.HostName} in parent folder with id {uploadModel.ParentId}.");
			}

			await _drabevexDbAccessService.InsertOrUpdateFiles([uploadedFile]);
			await _syncSinglePlaceholderService.SyncFilePlaceHolderForNewFile(uploadedFile, uploadModel.LocalFilePath,
				GetRelativeParentFolderPath(uploadModel.LocalFilePath));
		}
		catch (OperationCanceledException)
		{
			_logger.LogInfoWithScope($"Upload for file '{uploadModel.LocalFilePath.ToMaskedString()}' in box {uploadModel.BoxId} on server {uploadModel.HostKey.HostName}" +
											$" for user {uploadModel.HostKey.UserId} was cancelled.");
			// Rethrown so the caller can tell a cancelled upload apart from a failed one.
			throw;
		}
	}

	private string GetRelativeParentFolderPath(string fullLocalPath)
	{
		// With sync root C:\Sync and file C:\Sync\Box\Docs\a.txt, this yields Box\Docs. A root
		// path has no parent and throws instead.
		var parentFolder = Path.GetDirectoryName(fullLocalPath)
							?? throw new InvalidDataException("Could not get parent folder path!");

		return Path.GetRelativePath(_syncRootSettingsService.SyncRootPath, parentFolder);
	}
}
