/*
 * Reconciles the stored box list for one host and user with the server and returns the boxes
 * selected for sync. The stored boxes are read first. The server list is fetched, local data of
 * boxes missing from the server is removed, and the server boxes are written with their selection
 * flag. The database is then re-read and local content of deselected boxes is cleared. Local
 * deletion is skipped for a box with pending local changes. Cancellation propagates to the caller,
 * while any other error is logged and yields an empty list.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Services.Utilities;
using Drabevex.Utilities;
using Drabevex.Utilities.Extensions;
using Drabevex.Utilities.Placeholders;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Sync;

public class SyncSelectedBoxesService : ISyncSelectedBoxesService
{
    private readonly ILogger _logger;
    private readonly IRestApiService _restApiService;
    private readonly IDrabevexDbAccessService _drabevexDbAccessService;
    private readonly IDetectLocalChangesService _detectLocalChangesService;
    private readonly IDeleteLocalDataService _deleteLocalDataService;
    private readonly IAppSettingsService _appSettingsService;
    private readonly IDeleteFromFilesystemService _deleteFromFilesystemService;

    public SyncSelectedBoxesService(ILogger logger, IRestApiService restApiService, IDrabevexDbAccessService drabevexDbAccessService, IDetectLocalChangesService detectLocalChangesService, IDeleteLocalDataService deleteLocalDataService, IAppSettingsService appSettingsService, IDeleteFromFilesystemService deleteFromFilesystemService)
    {
        _logger = logger;
        _restApiService = restApiService;
        _drabevexDbAccessService = drabevexDbAccessService;
        _detectLocalChangesService = detectLocalChangesService;
        _deleteLocalDataService = deleteLocalDataService;
        _appSettingsService = appSettingsService;
        _deleteFromFilesystemService = deleteFromFilesystemService;
    }

    public async Task<IEnumerable<BoxModel>> GetBoxesToSync(DrabevexHostKey hostKey, CancellationToken ct)
    {
        try
        {
            // This snapshot is taken before the server update so that known boxes keep their
            // selection and boxes gone from the server can be found.
            var boxesInLocalDatabase = await _drabevexDbAccessService.GetAllBoxesByServerAndUser(hostKey);
            var getBoxesResult = await _restApiService.GetBoxes(hostKey, ct);
            if (!getBoxesResult.Successful)
            {
                throw new InvalidOperationException($"Unexpected error during syncing box list for user {hostKey.UserId} on server {hostKey.HostName}.");
            }

            var boxesOnServer = getBoxesResult.Boxes;
            // Conflicting names are renamed before anything is stored, so the database and the
            // filesystem paths built from box.Name use the renamed values.
            boxesOnServer.RenameItemsWithNameConflicts(_logger);
            await UpdateBoxDatabaseWithLatestServerChanges(boxesInLocalDatabase, boxesOnServer, ct);
            // Re-reading after the update makes the returned boxes carry the selection flags that
            // were just written.
            var boxesFromDatabaseUpdated = await _drabevexDbAccessService.GetAllBoxesByServerAndUser(hostKey);
            var deselectedBoxes = boxesFromDatabaseUpdated.Where(b => !b.SelectedForSync);
            await DeleteLocalContentForDeselectedBoxes(deselectedBoxes, ct);
            ct.ThrowIfCancellationRequested();
            var selectedBoxes = boxesFromDatabaseUpdated.Where(b => b.SelectedForSync);
            _logger.LogInfoWithScope($"Box ids {string.Join(',', selectedBoxes.Select(b => b.DrabevexId))} selected for local sync for server {hostKey.HostName} and userid {hostKey.UserId}.");
            return selectedBoxes;
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, "Error during sync of box list for server " + hostKey.HostName + " and user " + hostKey.UserId);
            // An empty list means no box is synced in this run. The error does not reach the
            // caller.
            return [];
        }
    }

    /// <summary>
    /// Each deselected box is handled on its own, so a failure is logged and the loop moves on to
    /// the next box. The box is written back after DeleteNoMoreExistingBox. That write happens even
    /// when the deletion returned early because of pending local changes.
    /// </summary>
    private async Task DeleteLocalContentForDeselectedBoxes(IEnumerable<BoxModel> deselectedBoxes, CancellationToken ct)
    {
        foreach (var deselectedBox in deselectedBoxes)
        {
            ct.ThrowIfCancellationRequested();
            try
            {
                _logger.LogInfoWithScope($"Box {deselectedBox.DrabevexId} was deselected locally for server {deselectedBox.DrabevexHostKey.HostName} and userid {deselectedBox.DrabevexHostKey.UserId}. Delete box from database.");
                await DeleteNoMoreExistingBox(deselectedBox);
                await _drabevexDbAccessService.InsertOrUpdateBox(deselectedBox);
            }
            catch (Exception ex)
            {
                _logger.LogExceptionWithScope(ex, "Error during removing content for deselected box.");
            }
        }
    }

    private async Task UpdateBoxDatabaseWithLatestServerChanges(IEnumerable<BoxModel> boxesInLocalDatabase, IEnumerable<BoxModel> boxesOnServer, CancellationToken ct)
    {
        // Deletion runs before the add or update. Both steps compare against the same pre-update
        // snapshot of the database.
        await DeleteLocalDataForDeletedBoxes(boxesInLocalDatabase, boxesOnServer, ct);
        await AddOrUpdateBoxesInDatabase(boxesInLocalDatabase, boxesOnServer, ct);
    }

    private async Task AddOrUpdateBoxesInDatabase(IEnumerable<BoxModel> boxesInLocalDatabase, IEnumerable<BoxModel> boxesOnServer, CancellationToken ct)
    {
        foreach (var boxFromServer in boxesOnServer)
        {
            ct.ThrowIfCancellationRequested();
            var sameBoxInLocalDatabase = ItemFromList(boxFromServer, boxesInLocalDatabase);
            // A known box keeps its stored selection. A new box is selected only if the database
            // already held boxes for this host and user and the setting is not NoneSelected; on a
            // first run with an empty database it starts unselected.
            boxFromServer.SelectedForSync = sameBoxInLocalDatabase != null ? sameBoxInLocalDatabase.SelectedForSync : boxesInLocalDatabase.Any() && _appSettingsService.BoxSelectionBehaviour != BoxSelectionBehaviour.NoneSelected;
            _logger.LogInfoWithScope($"Box {boxFromServer.DrabevexId} updated in database for server {boxFromServer.DrabevexHostKey.HostName} and userid {boxFromServer.DrabevexHostKey.UserId}. Box selected: {boxFromServer.SelectedForSync}.");
            await _drabevexDbAccessService.InsertOrUpdateBox(boxFromServer);
        }
    }

    private async Task DeleteLocalDataForDeletedBoxes(IEnumerable<BoxModel> boxesInLocalDatabase, IEnumerable<BoxModel> boxesOnServer, CancellationToken ct)
    {
        // Boxes are matched by ItemFromList on id, user and host, so a box whose name changed on
        // the server still counts as present.
        var boxesFromLocalDatabaseThatAreNotOnServerAnymore = boxesInLocalDatabase.Where(b => ItemFromList(b, boxesOnServer) == null);
        foreach (var boxNoMoreOnServer in boxesFromLocalDatabaseThatAreNotOnServerAnymore)
        {
            ct.ThrowIfCancellationRequested();
            _logger.LogInfoWithScope($"Box {boxNoMoreOnServer.DrabevexId} was not in box list from server {boxNoMoreOnServer.DrabevexHostKey.HostName} with userid {boxNoMoreOnServer.DrabevexHostKey.UserId}. Delete box from database.");
            await DeleteNoMoreExistingBox(boxNoMoreOnServer);
        }
    }

    /// <summary>
    /// When the box has pending local changes it returns without deleting anything and without
    /// throwing, and the caller carries on as if the box was handled.
    /// </summary>
    private async Task DeleteNoMoreExistingBox(BoxModel boxToDelete)
    {
        if (await _detectLocalChangesService.HasPendingLocalChanged(boxToDelete.Name))
        {
            _logger.LogWarning("Box {DrabevexId} from server {HostName} and userid {UserId} cannot be deleted locally because there are unsynced local files or folders.", boxToDelete.DrabevexId, boxToDelete.DrabevexHostKey.HostName, boxToDelete.DrabevexHostKey.UserId);
            return;
        }

        // If we first remove local data, this would trigger a file deleted event, which would lead to an error message because server and local state is unknown
        await _deleteFromFilesystemService.DeleteBoxFromFilesystem(boxToDelete.CreatePlaceholderIdentifierForDrabevexItem(), boxToDelete.Name);
        await _deleteLocalDataService.RemoveAllLocalDataForBox(boxToDelete);
    }

    /// <summary>
    /// A box's identity is its id plus user and host; the name is not compared. Returns the first
    /// match, or null when there is none.
    /// </summary>
    private static BoxModel? ItemFromList(BoxModel item, IEnumerable<BoxModel> items)
    {
        return items.FirstOrDefault(listItem => item.DrabevexId == listItem.DrabevexId && item.DrabevexHostKey.UserId == listItem.DrabevexHostKey.UserId && item.DrabevexHostKey.HostName == listItem.DrabevexHostKey.HostName);
    }
}
