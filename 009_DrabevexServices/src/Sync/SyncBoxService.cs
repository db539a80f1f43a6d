/*
 * Brings one box's local state in line with the server. SyncBox clears the box's stored error
 * states and sends new local content to the server. It then refreshes the box placeholder and
 * decides whether the whole folder tree must be fetched again. When it must, the REST API is
 * walked folder by folder, database and filesystem items missing from that listing are deleted,
 * the fetched folders and files are upserted and the placeholder tree is refreshed. A final
 * placeholder record with NeedsSync false marks the sync as done; failures return false or set an
 * error state on the box path.
 */
using Drabevex.Contracts;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Services.Utilities;
using Drabevex.Utilities.Extensions;
using Drabevex.Utilities.Placeholders;
using Microsoft.Extensions.Logging;
using System.IO;

namespace Drabevex.Services.Sync;

public class SyncBoxService : ISyncBoxService
{
    private readonly ILogger _logger;
    private readonly IDrabevexDbAccessService _dbAccessService;
    private readonly IRestApiService _restApiService;
    private readonly IPlaceholderManagerService _placeholderManagerService;
    private readonly ISyncLocalContentWithServerService _syncLocalContentWithServerService;
    private readonly ISyncSinglePlaceholderService _syncSinglePlaceholderService;
    private readonly IDeleteLocalDataService _deleteLocalDataService;
    private readonly ISyncErrorStateService _syncErrorStateService;
    private readonly ISyncRootSettingsService _syncRootSettingsService;
    private readonly IDeleteFromFilesystemService _deleteFromFilesystemService;

    public SyncBoxService(ILogger logger,
        IDrabevexDbAccessService dbAccessService,
        IRestApiService restApiService,
        IPlaceholderManagerService placeholderManagerService,
        ISyncLocalContentWithServerService syncLocalContentWithServerService,
        ISyncSinglePlaceholderService syncSinglePlaceholderService,
        IDeleteLocalDataService deleteLocalDataService,
        ISyncErrorStateService syncErrorStateService,
        ISyncRootSettingsService syncRootSettingsService,
        IDeleteFromFilesystemService deleteFromFilesystemService)
    {
        _logger = logger;
        _dbAccessService = dbAccessService;
        _restApiService = restApiService;
        _placeholderManagerService = placeholderManagerService;
        _syncLocalContentWithServerService = syncLocalContentWithServerService;
        _syncSinglePlaceholderService = syncSinglePlaceholderService;
        _deleteLocalDataService = deleteLocalDataService;
        _syncErrorStateService = syncErrorStateService;
        _syncRootSettingsService = syncRootSettingsService;
        _deleteFromFilesystemService = deleteFromFilesystemService;
    }

    /// <summary>
    /// Returns true only when every step finished and the box record was written. It returns false
    /// when content creation fails, the box is outside its access interval, the tree fetch fails or
    /// any other exception occurs. Cancellation is logged and rethrown instead.
    /// </summary>
    public async Task<bool> SyncBox(BoxModel box, bool forceTreeSync, CancellationToken ct)
    {
        try
        {
            // True when at least one cleared error entry still pointed to an item on disk; it
            // later forces a tree sync so those items are fetched again. A failure inside the
            // clear also yields false here.
            var errorsCleared = await _syncErrorStateService.ClearAllSyncErrorStatesForBox(box).ConfigureAwait(false);

            // A false result ends the sync before any placeholder or database change.
            if (!await _syncLocalContentWithServerService.CreateNewContentForBoxOnServer(box, ct)
                    .ConfigureAwait(false))
            {
                return false;
            }

            _logger.LogInfoWithScope(
                $"New content created successfully for box {box.DrabevexId} on server {box.DrabevexHostKey.HostName} with userid {box.DrabevexHostKey.UserId}.");

            ct.ThrowIfCancellationRequested();

            // The stored record is read before SyncBoxPlaceholder runs, so the checks below
            // compare against the state saved by the last completed sync.
            var boxIdentifier = PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(box);
            var placeholderInDatabase = await _dbAccessService.GetPlaceholderByIdentifier(boxIdentifier).ConfigureAwait(false);

            // Ordinal comparison against the stored relative path. A missing record compares
            // against null and counts as a change, and a case-only rename such as "Docs" to "docs"
            // also counts.
            var nameChanged = !string.Equals(box.Name, placeholderInDatabase?.RelativePathToTarget, StringComparison.Ordinal);
            // Any one condition marks the tree as outdated. Example: stored change time 10:00
            // against box 10:05 gives true, and equal times with stored size 500 against 600 bytes
            // also give true. A box with no change time (MinValue) is always treated as outdated.
            var placeholderTreeOutdated = box.LastContentChangedAt == DateTime.MinValue
                                          || placeholderInDatabase == null
                                          || placeholderInDatabase.LastContentChangedAt < box.LastContentChangedAt ||
                                          placeholderInDatabase.FileSize != box.Bytes;
            await _syncSinglePlaceholderService.SyncBoxPlaceholder(box).ConfigureAwait(false);


            // Checked after the box placeholder sync, so the box path exists when the error state
            // is set. Returning false here skips the final record write, so the next run compares
            // against the old record again.
            if (box.IsOutsideAccessValidityInterval())
            {
                _logger.LogInfoWithScope(
                    $"Box {box.DrabevexId} on server {box.DrabevexHostKey.HostName} with userid {box.DrabevexHostKey.UserId} is outside of access validity interval. Content cannot be accessed.");

                await _syncErrorStateService.SetItemToErrorState(
                    Path.Combine(_syncRootSettingsService.SyncRootPath, box.Name),
                    SyncErrorState.ERROR_OUTSIDE_TIME_INTERVAL).ConfigureAwait(false);

                return false;
            }

            // If none of these hold, the tree fetch and the placeholder refresh are skipped and
            // only the box record is rewritten.
            if (forceTreeSync
                || errorsCleared
                || placeholderInDatabase == null
                || placeholderTreeOutdated
                || nameChanged
            )
            {
                _logger.LogInfoWithScope(
                    $"Box {box.DrabevexId} on server {box.DrabevexHostKey.HostName} with userid {box.DrabevexHostKey.UserId} is new or has changed and needs tree sync.");

                ct.ThrowIfCancellationRequested();

                // On failure the error state has already been set on the box path inside the call.
                // The stored record stays unchanged, so the next run still sees the box as
                // outdated.
                if (!await SyncBoxContentApiResultWithDb(box, ct).ConfigureAwait(false))
                {
                    return false;
                }
                _logger.LogInfoWithScope(
                    $"Api content synced with database for box {box.DrabevexId} on server {box.DrabevexHostKey.HostName} with userid {box.DrabevexHostKey.UserId}.");

                ct.ThrowIfCancellationRequested();

                // Runs only after the database holds the complete fetched listing.
                await _placeholderManagerService.RefreshPlaceholderTreeForBox(box, ct).ConfigureAwait(false);
                _logger.LogInfoWithScope(
                    $"Placeholder tree updated for box {box.DrabevexId} on server {box.DrabevexHostKey.HostName} with userid {box.DrabevexHostKey.UserId}.");
            }

            ct.ThrowIfCancellationRequested();
            // Update the placeholder in the database with the status of content sync
            var newPlaceholderForDatabase = new PlaceholderModel
            {
                Identifier = boxIdentifier,
                FileSize = box.Bytes,
                RelativePathToTarget = box.Name,
                ParentId = null,
                PlaceholderTargetType = PlaceholderTargetType.Box,
                CreatedAt = null,
                LastContentChangedAt = box.LastContentChangedAt,
                NeedsSync = false
            };
            // Written last, so a sync that fails or is cancelled earlier leaves the previous
            // record in place. ParentId is null because the box is the top of its tree.
            await _dbAccessService.InsertOrUpdatePlaceholder(newPlaceholderForDatabase).ConfigureAwait(false);
            _logger.LogInfoWithScope(
                $"Sync completed successfully for box {box.DrabevexId} on server {box.DrabevexHostKey.HostName} with userid {box.DrabevexHostKey.UserId}.");
            return true;
        }
        catch (OperationCanceledException)
        {
            _logger.LogInfoWithScope(
                $"Sync was canceled for box {box.DrabevexId} on server {box.DrabevexHostKey.HostName} for user {box.DrabevexHostKey.UserId}");
            // Rethrown so callers can tell cancellation apart from a failed sync that returned
            // false.
            throw;
        }
        catch (Exception e)
        {
            // Any other exception is logged and turned into a false result.
            _logger.LogExceptionWithScope(e,
                $"Error while getting box content for box {box.DrabevexId} on server {box.DrabevexHostKey.HostName} for user {box.DrabevexHostKey.UserId}");
            return false;
        }
    }

    /// <summary>
    /// The whole tree is collected into two flat lists first. If any folder request fails, nothing
    /// is deleted or upserted, so an incomplete listing can never remove local items.
    /// </summary>
    private async Task<bool> SyncBoxContentApiResultWithDb(BoxModel box, CancellationToken ct)
    {
        List<FolderModel> folders = [];
        List<FileModel> files = [];

        var getContentResult =
            await GetFoldersAndFilesRecursively(box.DrabevexHostKey, box.DrabevexId, box.RootFolderId, folders, files, ct)
                .ConfigureAwait(false);

        if (getContentResult != SyncErrorState.Nothing)
        {
            await _syncErrorStateService.SetItemToErrorState(
                Path.Combine(_syncRootSettingsService.SyncRootPath, box.Name), getContentResult).ConfigureAwait(false);
            return false;
        }

        await DeleteItemsRemovedFromBoxInDatabase(folders, files, box.DrabevexId, box.DrabevexHostKey).ConfigureAwait(false);

        // Folders are upserted before files.
        await _dbAccessService.InsertOrUpdateFolders(folders).ConfigureAwait(false);
        await _dbAccessService.InsertOrUpdateFiles(files).ConfigureAwait(false);

        return true;
    }

    /// <summary>
    /// Depth-first walk: each folder is added, then its direct files, then each subfolder is
    /// fetched in turn. The first failing request stops the walk and its mapped state is returned.
    /// The lists are then left partly filled, and the caller discards them. Nothing means every
    /// folder was fetched.
    /// </summary>
    private async Task<SyncErrorState> GetFoldersAndFilesRecursively(DrabevexHostKey hostKey, string boxId, string folderId,
        List<FolderModel> folderModels, List<FileModel> fileModels,
        CancellationToken ct)
    {
        var folderResult = await _restApiService.GetFolderContent(hostKey,
            boxId,
            folderId, ct).ConfigureAwait(false);

        // A null RootFolder is handled like a failed result, and its ResultRestApi value is mapped
        // to the returned state.
        if (folderResult.ResultRestApi != FolderContentResultRestApi.Ok || folderResult.RootFolder == null)
        {
            return folderResult.ResultRestApi.MapGetContentResultToSyncErrorState();
        }

        // add the root folder to the list
        folderModels.Add(folderResult.RootFolder);
        // add all files to the list
        fileModels.AddRange(folderResult.Items.files);

        // for each subfolder, call this method recursively
        foreach (var subFolder in folderResult.Items.folders)
        {
            // Cancellation is checked before each subfolder request.
            ct.ThrowIfCancellationRequested();
            SyncErrorState getResult = await GetFoldersAndFilesRecursively(hostKey, boxId, subFolder.DrabevexId,
                folderModels,
                fileModels,
                ct).ConfigureAwait(false);
            if (getResult != SyncErrorState.Nothing)
            {
                return getResult;
            }
        }

        return SyncErrorState.Nothing;
    }

    /// <summary>
    /// Remove all data in the database for items that are not present in the server response.
    /// </summary>
    /// <param name="foldersFromServer">The folder from server.</param>
    /// <param name="filesFromServer">The files from server.</param>
    /// <param name="boxId">The box identifier.</param>
    /// <param name="drabevexHostKey">The drabevex host key.</param>
    private async Task DeleteItemsRemovedFromBoxInDatabase(IEnumerable<FolderModel> foldersFromServer, IEnumerable<FileModel> filesFromServer, string boxId,
        DrabevexHostKey drabevexHostKey)
    {
        // check for deleted folders
        var foldersDeletedOnServer =  (await _dbAccessService.GetAllFoldersForBox(boxId, drabevexHostKey).ConfigureAwait(false)).Where(f => ItemFromServerList(f, foldersFromServer) == null).ToList();

        // Each folder stored for this box with no matching id, user and host in the server list
        // has its filesystem item deleted first and then its local data. Matching scans the server
        // list once per stored item, so 1,000 stored against 1,000 fetched folders can take up to
        // a million comparisons.
        foreach (var folder in foldersDeletedOnServer)
        {
            await  _deleteFromFilesystemService.DeleteFolderFromFilesystem(PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(folder));
            await _deleteLocalDataService.RemoveLocalDataForFolder(folder);
        }

        var filesDeletedOnServer =  (await _dbAccessService.GetAllFilesByBox(boxId, drabevexHostKey).ConfigureAwait(false)).Where(f => ItemFromServerList(f, filesFromServer) == null).ToList();

        // Files get the same treatment after all folders have been processed.
        foreach (var file in filesDeletedOnServer)
        {
            await  _deleteFromFilesystemService.DeleteFileFromFilesystem(PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(file));
            await _deleteLocalDataService.RemoveLocalDataForFile(file);
        }
    }

    /// <summary>
    /// Returns the first server item with the same DrabevexId, user id and host name, or null when
    /// there is none.
    /// </summary>
    private static DrabevexItemModel? ItemFromServerList(DrabevexItemModel item, IEnumerable<DrabevexItemModel> items)
    {
        return items.FirstOrDefault(i =>
            item.DrabevexId == i.DrabevexId && item.DrabevexHostKey.UserId == i.DrabevexHostKey.UserId &&
            item.DrabevexHostKey.HostName == i.DrabevexHostKey.HostName);
    }
}
