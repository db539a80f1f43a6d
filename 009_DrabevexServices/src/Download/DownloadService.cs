/*
 * Queues downloads on a file traffic queue and runs each on its own thread-pool task with its own
 * cancellation token source. The sources are tracked by download identifier so all running
 * downloads can be cancelled at once. The queue calls back into ProcessNextDownloadItem, which
 * either starts an InQueue item or finishes off a Cancelling one. Every run ends as Finished,
 * Cancelling or Failed, leaves the queue, and reports app activity before and after.
 */
using System.Collections.Concurrent;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Services.Sync;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Download;

/// <inheritdoc cref="IDownloadService" />
public class DownloadService : IDownloadService, IAppStateContributor
{
	private readonly ILogger _logger;
	private readonly ICancellationTokenSourceFactory _cancellationTokenSourceFactory;
	private readonly IDownloadItemService _downloadItemService;
	private readonly IFileContentUpdateService _fileContentUpdateService;
	private readonly IAppActivitiesService _appActivitiesService;
	private readonly IFileTrafficQueue<DownloadModel> _downloadQueue;
	/// <summary>
	/// Filled when a download task starts and emptied in that task's finally block. This is the
	/// only place CancelAllDownloadsInQueue finds running downloads.
	/// </summary>
	private readonly ConcurrentDictionary<string, CancellationTokenSource> _cancellationTokenSourcesRunningDownloads;

	public DownloadService(
		ILogger logger,
		ICancellationTokenSourceFactory cancellationTokenSourceFactory,
		IDownloadItemService downloadItemService,
		IFileContentUpdateService fileContentUpdateService,
		IAppActivitiesService appActivitiesService,
		IFileTrafficQueue<DownloadModel> downloadQueue)
	{
		_logger = logger;
		_cancellationTokenSourceFactory = cancellationTokenSourceFactory;
		_downloadItemService = downloadItemService;
		_fileContentUpdateService = fileContentUpdateService;
		_appActivitiesService = appActivitiesService;
		_downloadQueue = downloadQueue;
		_cancellationTokenSourcesRunningDownloads = new ConcurrentDictionary<string, CancellationTokenSource>();
	}

	/// <inheritdoc />
	public event AppStateContributedEventHandler? AppStateContributed;

	/// <inheritdoc />
	public async Task AddDownload(DownloadModel downloadModel)
	{
		// Priority downloads are checked before queuing. One that fails the check is never queued
		// and has its hydration marked unsuccessful.
		if (downloadModel.HasPriority)
		{
			if (await CheckPreconditions(downloadModel))
			{
				_downloadQueue.AddToPriorityQueue(downloadModel);
			}
		}
		else
		{
			_downloadQueue.AddToQueue(downloadModel);
		}
	}

	/// <inheritdoc />
	public IEnumerable<DownloadModel> GetAllDownloadsFromQueue()
	{
		return _downloadQueue.GetAllItemsFromQueue();
	}

	/// <inheritdoc />
	public bool IsDownloadRunning()
	{
		return _downloadQueue.AreItemsInProgress();
	}

	/// <inheritdoc />
	public async Task StopProcessingDownloadQueue()
	{
		await CancelAllDownloadsInQueue();

		await _downloadQueue.StopProcessingQueue();
	}

	/// <inheritdoc />
	public void StartProcessingDownloadQueue()
	{
		_downloadQueue.StartProcessingQueue(
			d =>
			{
				// ProcessNextDownloadItem returns at once because the download itself runs on a
				// separate task.
				ProcessNextDownloadItem(d);
				return;
			});
	}

	/// <inheritdoc />
	public async Task CancelAllDownloadsInQueue()
	{
		await _fileContentUpdateService.CancelFileContentUpdate();

		// ConcurrentDictionary enumeration does not throw if finishing downloads remove their
		// entries meanwhile. Such an entry may already hold a disposed source.
		foreach (var entry in _cancellationTokenSourcesRunningDownloads)
		{
			try
			{
				await entry.Value.CancelAsync();
			}
			catch (ObjectDisposedException)
			{
				// The download finished meanwhile and released its token source.
				continue;
			}

			// Hydration is failed only for sources that were actually cancelled here.
			CancelHydrationProcessForDownloadEntry(entry.Key);

			_logger.LogInformation("Download for {Id} was cancelled by user or process.", entry.Key);
		}

		// Items still waiting in the queue are cancelled last, after the running ones.
		await _downloadQueue.CancelAllItemsInQueue();
	}

	private void CancelHydrationProcessForDownloadEntry(string downloadId)
	{
		try
		{
			// If the item has already left the queue, there is nothing to update and the call does
			// nothing.
			if (_downloadQueue.TryGetValueFromQueue(downloadId, out var download))
			{
				download.PlaceholderHydrationHandler?.SetHydrationToUnsuccessful(download.FileSize);
				download.PlaceholderHydrationHandler?.ResetStatus();
			}
		}
		catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex, $"Error during cancelling download for {downloadId}.");
		}
	}

	private void ProcessNextDownloadItem(DownloadModel download)
	{
		switch (download.State)
		{
			case QueueItemState.InQueue:
				// The state is set before the task starts, so a later pass of the queue does not
				// start the same item twice.
				download.State = QueueItemState.InProgress;
				ExecuteDownload(download);

				break;
			case QueueItemState.Cancelling:
				ExecuteCancel(download);
				break;
			default:
				_logger.LogWarning("Unexpected download state for id {ItemIdentifier}: {State}.",
					download.Identifier, download.State);
				break;
		}
	}

	private void ExecuteDownload(DownloadModel download)
	{
		_logger.LogDebug("Downloading {UploadIdentifier}...", download.Identifier);

		StartFileDownload(download);
	}

	private void ExecuteCancel(DownloadModel download)
	{
		CancelHydrationProcessForDownloadEntry(download.Identifier);

		_downloadQueue.RemoveItemFromQueue(download);

		_logger.LogDebug("Download cancelled for id {UploadIdentifier}.", download.Identifier);
	}

	private async Task<bool> CheckPreconditions(DownloadModel download)
	{
		// Starts queue processing first, so a priority download always has a running queue behind
		// it.
		StartProcessingDownloadQueue();

		var preconditionsSatisfied = await _downloadQueue.CheckPreconditions(download.HostKey);
		if (!preconditionsSatisfied)
		{
			download.PlaceholderHydrationHandler?.SetHydrationToUnsuccessful(download.FileSize);
		}

		return preconditionsSatisfied;
	}

	private void StartFileDownload(DownloadModel download)
	{
		_ = Task.Run(async () =>
		{
			// The source is created outside the try so the catch and finally blocks can use it.
			var cancellationTokenSource = _cancellationTokenSourceFactory.Create();
			try
			{
				_appActivitiesService.AddAppActivity(AppActivity.CreateDownloadActivity(download));
				AppStateContributed?.Invoke();

				// TryAdd fails when a download with the same identifier is already running. That
				// run ends as Failed without touching the other download's source.
				if (!_cancellationTokenSourcesRunningDownloads.TryAdd(download.Identifier,
					    cancellationTokenSource))
				{
					throw new InvalidOperationException(
						$"Could not add new cancellation token source for download entry {download.Identifier}!");
				}

				// Priority downloads recheck preconditions when they actually run, since
				// conditions may have changed while they waited.
				if (download.HasPriority && !await CheckPreconditions(download))
				{
					download.PlaceholderHydrationHandler?.SetHydrationToUnsuccessful(download.FileSize);
				}
				else
				{
					await _downloadItemService.DownloadDrabevexFile(download, cancellationTokenSource.Token);

					_logger.LogDebug("Download completed for {DownloadIdentifier}", download.Identifier);
				}

				download.State = QueueItemState.Finished;
			}
			catch (Exception ex)
			{
				// Only a cancellation caused by this download's own source counts as Cancelling.
				// Any other OperationCanceledException is treated as a failure.
				if (ex is OperationCanceledException && (cancellationTokenSource?.IsCancellationRequested ?? false))
				{
					download.State = QueueItemState.Cancelling;
					_logger.LogInfoWithScope(
						$"Download for id {download.Identifier} was cancelled by user or other process.");

					// Returning here still runs the finally block, so cleanup and queue removal
					// happen for cancelled downloads too.
					return;
				}

				download.State = QueueItemState.Failed;

				_logger.LogExceptionWithScope(ex, $"Error during download of {download.Identifier}.");
			}
			finally
			{
				// The reference check ensures a run that failed to register only disposes its own
				// source. It leaves the source of the same-identifier download that is still
				// running.
				if (_cancellationTokenSourcesRunningDownloads.TryGetValue(download.Identifier, out var registeredSource)
				    && ReferenceEquals(registeredSource, cancellationTokenSource))
				{
					DisposeAndRemoveCancellationTokenSource(download);
				}
				else
				{
					cancellationTokenSource.Dispose();
				}

				_downloadQueue.RemoveItemFromQueue(download);

				_logger.LogInformation("Download finished for {Identifier} ", download.Identifier);

				_appActivitiesService.AddAppActivity(AppActivity.CreateDownloadActivity(download));
				AppStateContributed?.Invoke();
			}
		});
	}

	private void DisposeAndRemoveCancellationTokenSource(DownloadModel download)
	{
		if (_cancellationTokenSourcesRunningDownloads.TryGetValue(download.Identifier, out var cancellationTokenSource))
		{
			cancellationTokenSource.Dispose();

			if (!_cancellationTokenSourcesRunningDownloads.TryRemove(download.Identifier,
				    out _))
			{
				_logger.LogWarning("Failed to remove cancellation token source for {Identifier} from dictionary.",
					download.Identifier);
			}
		}
	}
}
