/*
 * Triggers box synchronization from three sources: server notifications over the web socket, local
 * items added under the sync root, and a periodic timer. The first two go through SyncBox for one
 * box, while the timer loop syncs all active sessions. Each Register or Start method has a
 * matching Unregister or Cancel method that undoes it. The cancellation token source is created
 * once per instance and is shared by the timer loop and the cancel method.
 */
using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Sync;

public class AutoSyncService : IAutoSyncService
{
	private readonly ILogger _logger;
	private readonly IPeriodicSyncTimerWrapperFactory _periodicSyncTimerWrapperFactory;
	private readonly ISyncService _syncService;
	private readonly IWebSocketService _webSocketService;
	private readonly IFileSystemChangeObserver _fileSystemChangeObserver;
	/// <summary>
	/// Created once in the constructor. CancelTimerForAutoSync cancels and disposes it, which also
	/// ends the loop started by StartTimerForAutoSync.
	/// </summary>
	private readonly CancellationTokenSource _cancellationTokenSource;
	private IPeriodicSyncTimerWrapper? _periodicSyncTimerWrapper;

	public AutoSyncService(
		ILogger logger,
		IPeriodicSyncTimerWrapperFactory periodicSyncTimerWrapperFactory,
		ISyncService syncService,
		IWebSocketService webSocketService,
		IFileSystemChangeObserver fileSystemChangeObserver,
		ICancellationTokenSourceFactory cancellationTokenSourceFactory)
	{
		_logger = logger;
		_periodicSyncTimerWrapperFactory = periodicSyncTimerWrapperFactory;
		_syncService = syncService;
		_webSocketService = webSocketService;
		_fileSystemChangeObserver = fileSystemChangeObserver;
		_cancellationTokenSource = cancellationTokenSourceFactory.Create();
	}

	public void RegisterForWebSocketSyncTrigger()
	{
		_webSocketService.ServerNotificationReceived += OnWebSocketReceived;
	}

	private async Task OnWebSocketReceived(object? sender, ServerNotificationEventArgs args)
	{
		_logger.LogInfoWithScope($"Web socket message received. Start sync for box {args.Message.BoxId} for host key {args.DrabevexHostKey.HostName}_{args.DrabevexHostKey.UserId}.");

		await SyncBox(args.DrabevexHostKey, args.Message.BoxId);
	}
	private async Task SyncBox(DrabevexHostKey hostKey, string boxId)
	{
		// Failures are logged and swallowed, so an exception from one box's sync does not reach
		// the event that raised it.
		try
		{
			await _syncService.SyncSingleBox(hostKey, boxId);
		}
		catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex, "Error during automatic sync for box id " + boxId);
		}
	}

	public void RegisterForFileWatcherEvents()
	{
		_fileSystemChangeObserver.LocalItemsAdded += OnLocalItemAdded;
	}
	private async Task OnLocalItemAdded(object? sender, LocalItemsAddedToSyncRootEventArgs args)
	{
		await SyncBox(args.DrabevexHostKey, args.BoxId);
	}

	public void StartTimerForAutoSync()
	{
		_periodicSyncTimerWrapper = _periodicSyncTimerWrapperFactory.CreateAutoSyncTimer();

		// The loop runs in the background and is not awaited. Cancelling the token makes the wait
		// throw OperationCanceledException outside the inner try, which ends the task. A disposed
		// timer makes the wait return false instead.
		Task.Run(async () =>
		{
			while (await _periodicSyncTimerWrapper.WaitForNextTickAsync(_cancellationTokenSource.Token))
			{
				try
				{
					_logger.LogInformation("Auto-Sync was triggered by timer. Start sync for all active sessions.");
					await _syncService.SyncForAllActiveSessions();
				}
				catch (Exception ex)
				{
					_logger.LogExceptionWithScope(ex, "Unexpected exception occurred during automatic sync.");
				}
			}
		});
	}

	public void CancelTimerForAutoSync()
	{
		_cancellationTokenSource.Cancel();
		_cancellationTokenSource.Dispose();
		_periodicSyncTimerWrapper?.DisposeTimer();
	}

	public void UnregisterForWebSocketSync()
	{
		_webSocketService.ServerNotificationReceived -= OnWebSocketReceived;
	}

	public void UnregisterFromFileWatcherEvent()
	{
		_fileSystemChangeObserver.LocalItemsAdded -= OnLocalItemAdded;
	}
}
