/*
 * Removes everything stored locally for one account, identified by its host key. For each of the
 * user's boxes, it deletes the box folder from disk, then the box's database data, then its sync
 * error states. If a connection exists and the user record is found, it logs the user out.
 * Finally, it deletes the user record. Any exception ends the remaining steps and is only logged.
 */
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Drabevex.Utilities.Placeholders;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Delete;

public class RemoveAccountService : IRemoveAccountService
{
	private readonly ILogger _logger;
	private readonly IDeleteLocalDataService _deleteLocalDataService;
	private readonly IDrabevexDbAccessService _drabevexDbAccessService;
	private readonly ILogoutService _logoutService;
	private readonly IServerAndUserConnectionService _serverAndUserConnectionService;
	private readonly ISyncErrorStateService _syncErrorStateService;
	private readonly IDeleteFromFilesystemService _deleteFromFilesystemService;

	public RemoveAccountService(
		ILogger logger
		, IDeleteLocalDataService deleteLocalDataService
		, IDrabevexDbAccessService drabevexDbAccessService
		, ILogoutService logoutService
		, IServerAndUserConnectionService serverAndUserConnectionService
		, ISyncErrorStateService syncErrorStateService
		, IDeleteFromFilesystemService deleteFromFilesystemService)
	{
		_logger = logger;
		_deleteLocalDataService = deleteLocalDataService;
		_drabevexDbAccessService = drabevexDbAccessService;
		_logoutService = logoutService;
		_serverAndUserConnectionService = serverAndUserConnectionService;
		_syncErrorStateService = syncErrorStateService;
		_deleteFromFilesystemService = deleteFromFilesystemService;
	}

	public async Task RemoveAllLocalDataForAccount(DrabevexHostKey drabevexHostKey)
	{
		try
		{
			_logger.LogInfoWithScope($"Removing local content for user {drabevexHostKey.UserId} and server {drabevexHostKey.HostName}...");

			// With no boxes, the loop is skipped and only logout and user deletion happen.
			var boxes = await _drabevexDbAccessService.GetAllBoxesByServerAndUser(drabevexHostKey);

			foreach (var box in boxes)
			{
				// The identifier is derived from the box the same way the delete services derive
				// folder and file identifiers, so it matches the stored placeholder record.
				var deleteFromFilesystemPlaceholderIdentifier = PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(box);
				// The disk delete must come before RemoveAllLocalDataForBox. It reads the
				// placeholder record to find the path, and the next call deletes that record.
				await _deleteFromFilesystemService.DeleteBoxFromFilesystem(deleteFromFilesystemPlaceholderIdentifier, box.Name!);
				await _deleteLocalDataService.RemoveAllLocalDataForBox(box);
				// Only the sync error states of this account's boxes are cleared.
				await _syncErrorStateService.ClearAllSyncErrorStatesForBox(box);
			}

			// Logout happens only when a live connection exists. Without one, the user record is
			// still deleted below.
			if (_serverAndUserConnectionService.GetConnection(drabevexHostKey) is { } connection)
			{
				if (await _drabevexDbAccessService.GetUser(drabevexHostKey) is { } foundUser)
				{
					await _logoutService.Logout(foundUser, CancellationToken.None);
				}
			}

			// The user record is deleted last because the logout above reads it.
			await _drabevexDbAccessService.DeleteUser(drabevexHostKey);

			_logger.LogInfoWithScope(
				$"Removing local content for user {drabevexHostKey.UserId} and server {drabevexHostKey.HostName} was completed successfully.");
		}
		catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex,
				$"Exception occurred during removinglocal content for user {drabevexHostKey.UserId} and server {drabevexHostKey.HostName}.");
		}
	}
}
