/*
 * Runs sync passes over boxes and keeps track of which boxes last failed. A full pass
 * authenticates all configured hosts, clears the error list, and syncs each host's selected boxes
 * in turn. When a host has no selected boxes, it raises BoxSelectionRequiredEvent instead. A
 * single-box pass authenticates one host and syncs one selected box by id. Each SyncBox call is
 * bracketed by setting the currently syncing box name and recording start and finish activities.
 */
using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Drabevex.Utilities.Placeholders;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Sync;
public class SyncTaskService : ISyncTaskService
{
	private readonly ILogger _logger;
	private readonly ISyncSelectedBoxesService _syncSelectedBoxesService;
	private readonly ISyncBoxService _syncBoxService;
    private readonly IAuthenticationCoordinatorService _authenticationCoordinatorService;
    private readonly IAppActivitiesService _appActivitiesService;

	/// <summary>
	/// Holds placeholder identifiers of boxes whose most recent sync returned false, with no
	/// duplicates. It is emptied at the start of each full pass.
	/// </summary>
	private readonly List<string> _boxesInError;

    public event BoxSelectionRequiredEventHandler BoxSelectionRequiredEvent;

    public SyncTaskService(ILogger logger, 
		ISyncSelectedBoxesService syncSelectedBoxesService, ISyncBoxService syncBoxService,
        IAuthenticationCoordinatorService authenticationCoordinatorService,
        IAppActivitiesService appActivitiesService)
    {
        _logger = logger;
        _syncSelectedBoxesService = syncSelectedBoxesService;
        _syncBoxService = syncBoxService;
        _authenticationCoordinatorService = authenticationCoordinatorService;
        _appActivitiesService = appActivitiesService;
        _boxesInError = new List<string>();
    }

	/// <summary>
	/// True while at least one box has failed since the list was last cleared.
	/// </summary>
	public bool HasAnyBoxSyncError() => _boxesInError.Any();

	/// <summary>
	/// Holds the box name only between SetSyncStatusForBox and ResetSyncStatusForBox, and is null
	/// otherwise.
	/// </summary>
	private string? _boxCurrentlySyncing = null;
	public string? GetBoxCurrentlySyncing() => _boxCurrentlySyncing;
	public async Task SyncTaskForAllActiveSessions(CancellationToken ct)
	{
		var activeConnections = await _authenticationCoordinatorService.EnsureAuthenticationForConfiguredHostKeys(ct);
        if (!activeConnections.Any())
        {
            _logger.LogWarning("No valid session exists, sync skipped.");
            return;
        }

        // Clearing happens only once at least one session exists, so with no sessions the previous
        // error state is kept.
        _boxesInError.Clear();

        foreach (var hostKey in activeConnections)
        {
            // This check sits outside the try and propagates out of the loop. A cancellation
            // thrown inside UpdateBoxesAndContentInDatabase is caught and logged instead, and then
            // ends the pass here on the next host.
            ct.ThrowIfCancellationRequested();
			try
			{
				var foundBoxes = await _syncSelectedBoxesService.GetBoxesToSync(hostKey, ct);
				if (foundBoxes.Any())
				{
					await UpdateBoxesAndContentInDatabase(foundBoxes, ct);
				}
				else if (BoxSelectionRequiredEvent != null)
				{
					// Raised for an authenticated host that has no boxes to sync, and awaited
					// before the next host is processed.
					await BoxSelectionRequiredEvent.Invoke(this, new BoxSelectionRequiredEventArgs(hostKey));
				}
			}
			catch (Exception ex)
			{
				_logger.LogExceptionWithScope(ex, $"Unexpected error during sync of host {hostKey.HostName} for user {hostKey.UserId}.");
			}
        }
    }

    /// <summary>
    /// Unlike the full pass, this does not clear the whole error list. It drops only this box's
    /// entry and then re-adds it if SyncBox returns false.
    /// </summary>
    public async Task SyncTaskSingleBox(DrabevexHostKey hostKey, string boxId, CancellationToken ct)
	{
		var authenticated = await _authenticationCoordinatorService.EnsureAuthentication(hostKey, ct);
		if (!authenticated)
		{
			_logger.LogInfoWithScope($"Sync skipped for server {hostKey.HostName} and user {hostKey.UserId}. User is not logged in.");
			return;
		}

		var allSelectedBoxes = await _syncSelectedBoxesService.GetBoxesToSync(hostKey, ct);

		// Only boxes in the selected list can be synced here; an unknown or unselected id is
		// logged and skipped.
		var box = allSelectedBoxes.FirstOrDefault(b => b.DrabevexId == boxId);
		if (box != null)
		{
			RemoveBoxFromErrorList(PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(box));
            SetSyncStatusForBox(box.Name);
            var boxSyncResult = await _syncBoxService.SyncBox(box, true, ct);
			ResetSyncStatusForBox(box.Name);

			UpdateBoxListAccordingToSyncResult(boxSyncResult, box);

		}
		else
		{
			_logger.LogInfoWithScope($"Box with id {boxId} is not in selected box list from database for server {hostKey.HostName} for userid {hostKey.UserId}. Sync for this box will not be done.");
		}
	}

    private void SetSyncStatusForBox(string boxName)
    {
        _boxCurrentlySyncing = boxName;
        _appActivitiesService.AddAppActivity(AppActivity.CreateSyncActivity(boxName, true));
    }

    private void ResetSyncStatusForBox(string boxName)
    {
        _boxCurrentlySyncing = null;
        _appActivitiesService.AddAppActivity(AppActivity.CreateSyncActivity(boxName, false));
    }

    /// <summary>
    /// Success removes the box's identifier from the list. Failure adds it only if absent, which
    /// keeps the list free of duplicates.
    /// </summary>
    private void UpdateBoxListAccordingToSyncResult(bool boxSyncResult, BoxModel box)
	{
		if (boxSyncResult)
		{
			RemoveBoxFromErrorList(PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(box));
		}
		else
		{
			var boxIdentifier = PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(box);
			if (!_boxesInError.Contains(boxIdentifier))
			{
				_boxesInError.Add(boxIdentifier);
			}
			_logger.LogInfoWithScope($"Sync failed for box with identifier {boxIdentifier}.");
		}
	}

	/// <summary>
	/// RemoveAll removes every matching entry. The success message is logged even when nothing was
	/// removed.
	/// </summary>
	private void RemoveBoxFromErrorList(string boxIdentifier)
	{
		if (_boxesInError.Contains(boxIdentifier))
		{
			_boxesInError.RemoveAll(b => b == boxIdentifier);
		}
		_logger.LogInfoWithScope($"Sync successful for box with identifier {boxIdentifier}.");
	}

	/// <summary>
	/// A failing box does not stop the loop; the result is false if any box failed. Cancellation is
	/// checked before each box.
	/// </summary>
	private async Task<bool> UpdateBoxesAndContentInDatabase(IEnumerable<BoxModel> allBoxesToSync, CancellationToken ct)
	{
		var allBoxesSuccessfullySynced = true;

		foreach (var box in allBoxesToSync)
		{
			ct.ThrowIfCancellationRequested();
            SetSyncStatusForBox(box.Name);
            var boxSyncResult = await _syncBoxService.SyncBox(box, false, ct);
            ResetSyncStatusForBox(box.Name);

            if (!boxSyncResult)
			{
				allBoxesSuccessfullySynced = false;
			}

			UpdateBoxListAccordingToSyncResult(boxSyncResult, box);
		}

		return allBoxesSuccessfullySynced;
	}
}
