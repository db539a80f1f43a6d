/*
 * Downloads one item's content from the server into the local sync root. When the download model
 * carries a hydration handler, the handler fills a placeholder; otherwise an existing local file
 * is overwritten. Both paths first stream the content to a temp file named after the item
 * identifier and then store the resulting size in the database. The finally block removes that
 * temp file whatever the outcome. After either path succeeds, the local file is flagged as changed
 * and its hash is refreshed, so those two calls depend on the new content already being in place.
 */
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Drabevex.Utilities.Placeholders;
using Microsoft.Extensions.Logging;
using System.IO;

namespace Drabevex.Services.Download
{
    public class DownloadItemService : IDownloadItemService
    {
        private readonly ILogger _logger;
        private readonly IRestApiService _restApiService;
        private readonly ISyncRootSettingsService _syncRootSettingsService;
        private readonly IFileExplorerInteractionService _fileExplorerInteractionService;
        private readonly IUpdatePlaceholderMetadataService _updatePlaceholderMetadataService;
        private readonly IDrabevexDbAccessService _drabevexDbAccessService;
        private readonly ISyncSingleFilePlaceholderService _syncSingleFilePlaceholderService;
        private readonly IFileStreamWriterService _fileStreamWriterService;
        private readonly IChangedFilesTrackerService _changedFilesTrackerService;

        public DownloadItemService(
            ILogger logger,
            IRestApiService restApiService,
            ISyncRootSettingsService syncRootSettingsService,
            IFileExplorerInteractionService fileExplorerInteractionService,
            IUpdatePlaceholderMetadataService updatePlaceholderMetadataService,
            IDrabevexDbAccessService drabevexDbAccessService,
            ISyncSingleFilePlaceholderService syncSingleFilePlaceholderService,
            IFileStreamWriterService fileStreamWriterService,
            IChangedFilesTrackerService changedFilesTrackerService)
        {
            _logger = logger;
            _restApiService = restApiService;
            _syncRootSettingsService = syncRootSettingsService;
            _fileExplorerInteractionService = fileExplorerInteractionService;
            _updatePlaceholderMetadataService = updatePlaceholderMetadataService;
            _drabevexDbAccessService = drabevexDbAccessService;
            _syncSingleFilePlaceholderService = syncSingleFilePlaceholderService;
            _fileStreamWriterService = fileStreamWriterService;
            _changedFilesTrackerService = changedFilesTrackerService;
        }

        /// <summary>
        /// Throws InvalidOperationException when the API call fails, returns no stream, or the temp
        /// file is missing after writing. A cancellation is logged and rethrown, and any other
        /// exception passes up unchanged once the temp file has been cleaned up.
        /// </summary>
        public async Task DownloadDrabevexFile(DownloadModel downloadModel, CancellationToken ct)
        {
            // The identifier doubles as the temp file name, so each item has one fixed temp path,
            // which the finally block deletes.
            var tempFilePath = Path.Join(_syncRootSettingsService.TempPath, downloadModel.Identifier);
            var localFilePath = Path.Join(_syncRootSettingsService.SyncRootPath, downloadModel.RelativeFilePathInSyncRoot);

            try
            {
                // The identifier encodes both the host key and the server-side id; together they
                // pick the host and item for the REST call, and the model's size is passed along.
                var (drabevexHostKey, drabevexId) = PlaceHolderIdentifierUtilities.GetDrabevexInfoFromPlaceholderItem(downloadModel.Identifier);
                var result = await _restApiService.Download(drabevexHostKey, drabevexId, downloadModel.FileSize, ct);

                // With a handler, hydration is first marked unsuccessful using the model's size;
                // without one, only the exception is raised.
                if (!result.Successful || result.ContentStream == null)
                {
                    downloadModel.PlaceholderHydrationHandler?.SetHydrationToUnsuccessful(downloadModel.FileSize);
                    throw new InvalidOperationException($"Download via api failed for identifier {downloadModel.Identifier}");
                }

                // Handler path: the handler writes the stream to the temp file itself and later
                // hydrates the placeholder from that file.
                if (downloadModel.PlaceholderHydrationHandler != null)
                {
                    var fileSizeAfterDownload = await downloadModel.PlaceholderHydrationHandler.WriteToFileFromStream(result.ContentStream, tempFilePath, downloadModel.FileSize, ct);
                    // The written size is compared with the API result's expected size, not the
                    // model's. For example, if 1000 bytes are expected and 980 are written, the
                    // model size becomes 980 and the placeholder metadata is corrected before
                    // hydration.
                    if (fileSizeAfterDownload != result.ExpectedFileSize)
                    {
                        downloadModel.FileSize = fileSizeAfterDownload;
                        _updatePlaceholderMetadataService.UpdatePlaceholderFileSizeAfterDownload(downloadModel);
                    }

                    // Hydration reads from the temp file, so a missing temp file is treated as an
                    // error rather than skipped.
                    if (_fileExplorerInteractionService.FileExists(tempFilePath))
                    {
                        _logger.LogInfoWithScope($"File {drabevexId} from server {drabevexHostKey.HostName} with userId {drabevexHostKey.UserId} successfully downloaded to temp folder. Hydrating placeholder from local file...");
                        await downloadModel.PlaceholderHydrationHandler.HydratePlaceHolderFromLocalFile(tempFilePath, fileSizeAfterDownload, ct);
                        await UpdatePlaceholderInDatabase(downloadModel.Identifier, fileSizeAfterDownload);
                    }
                    else
                    {
                        throw new InvalidOperationException($"Downloaded temp file for hydration does not exist: {tempFilePath}");
                    }
                }
                else
                {
                    // No-handler path: the content replaces a file that already exists locally.
                    _logger.LogInfoWithScope($"Content of file {downloadModel.Identifier} will first be downloaded to temp and replaced with new content.");

                    // in case of an update, do not use PlaceHolderHydrationHandler, because it is unknown if the parent directory is truncated
                    var fileSizeAfterDownload = await _fileStreamWriterService.WriteToFile(result.ContentStream, tempFilePath, FileMode.Create, ct);
                    // The database size is saved before the explorer update below, because that
                    // update reads the record back from the database and would otherwise push the
                    // old size.
                    await UpdatePlaceholderInDatabase(downloadModel.Identifier, fileSizeAfterDownload);

                    await ReplaceExistingPlaceholderContent(tempFilePath, localFilePath, ct);
                    await UpdatePlaceholderMetadataInExplorer(downloadModel.Identifier);
                }

                // Runs for both paths, only after the content is in place. The hash update is
                // given the local path, because the temp file is deleted afterwards.
                await _changedFilesTrackerService.SetFileChangedStatus(localFilePath);
                await _syncSingleFilePlaceholderService.UpdateFileHash(downloadModel.Identifier, localFilePath);
            }
            catch (OperationCanceledException)
            {
                _logger.LogInformation("Download with identifier {Id} was cancelled.", downloadModel.Identifier);
                throw; // Re-throw the exception to ensure the operation is properly canceled upstream!
            }
            finally
            {
                // Runs on success, failure and cancellation. By this point the temp file has
                // either been hydrated from or copied, so nothing else needs it.
                if (_fileExplorerInteractionService.FileExists(tempFilePath))
                {
                    _fileExplorerInteractionService.DeleteFile(tempFilePath);
                }
            }
        }

        /// <summary>
        /// Copies the temp file over a local file. Both files must already exist, so this method
        /// only updates a present file and never creates one.
        /// </summary>
        private async Task ReplaceExistingPlaceholderContent(string tempFilePath, string localFilePath, CancellationToken ct)
        {
            if (!_fileExplorerInteractionService.FileExists(tempFilePath))
            {
                throw new InvalidOperationException($"Downloaded temp file for replacement does not exist: '{tempFilePath}'");
            }

            if (!_fileExplorerInteractionService.FileExists(localFilePath))
            {
                throw new InvalidOperationException($"Local placeholder file for replacement does not exist. Could not replace new content from '{tempFilePath}'");
            }

            // The temp file is opened read-only with read sharing, and FileMode.Truncate empties
            // the target before writing. The using declaration keeps the stream open until the
            // awaited copy finishes.
            using var tempFileStream = new FileStream(tempFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            await _fileStreamWriterService.WriteToFile(tempFileStream, localFilePath, FileMode.Truncate, ct);
        }

        /// <summary>
        /// Loads the stored record by identifier and saves it with the new size. When no record
        /// exists, nothing is written and no error is raised.
        /// </summary>
        private async Task UpdatePlaceholderInDatabase(string identifier, long fileSizeFromStream)
        {
            var placeholder = await _drabevexDbAccessService.GetPlaceholderByIdentifier(identifier);
            if (placeholder is not null)
            {
                placeholder.FileSize = fileSizeFromStream;
                await _drabevexDbAccessService.InsertOrUpdatePlaceholder(placeholder);
            }
        }

        /// <summary>
        /// Applies the stored record's size and date properties to the placeholder as shown in the
        /// explorer; a missing record is skipped silently.
        /// </summary>
        private async Task UpdatePlaceholderMetadataInExplorer(string identifier)
        {
            var placeholder = await _drabevexDbAccessService.GetPlaceholderByIdentifier(identifier);
            if (placeholder is not null)
            {
                _updatePlaceholderMetadataService.UpdatePlaceholderFileSizeAndDateProperties(placeholder);
            }
        }
    }
}
