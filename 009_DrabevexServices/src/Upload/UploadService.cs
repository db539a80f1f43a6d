/*
 * Runs uploads through a queue. UploadAllFiles enqueues a batch and waits for the queue to drain,
 * while the queue calls ProcessNextUploadItem for each item once StartProcessingUploadQueue has
 * handed it that callback. Each started upload runs in the background with its own cancellation
 * token source, kept in a dictionary keyed by upload identifier. This lets CancelAllUploadsInQueue
 * cancel running uploads as well as queued ones. The state on each model moves from Queued to
 * InProgress and then to Finished, Failed or Cancelled.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;

namespace Drabevex.Services.Upload;

public class UploadService : IUploadService, IAppStateContributor
{
	private readonly ILogger _logger;
	private readonly ICancellationTokenSourceFactory _cancellationTokenSourceFactory;
	private readonly IUploadItemService _uploadItemService;
	private readonly IAppActivitiesService _appActivitiesService;
	private readonly IFileTrafficQueue<UploadModel> _uploadQueue;
	private readonly ISyncErrorStateService _syncErrorStateService;
	/// <summary>
	/// Holds only uploads that are currently running. Each entry is added when its upload starts,
	/// and is removed and disposed when the upload ends.
	/// </summary>
	private readonly ConcurrentDictionary<string, CancellationTokenSource> _cancellationTokenSourcesRunningUploads;

	internal const int _maxUploadsAllowedInParallel = 3;

	public UploadService(ILogger logger, ICancellationTokenSourceFactory cancellationTokenSourceFactory,
		IUploadItemService uploadItemService, IAppActivitiesService appActivitiesService,
		IFileTrafficQueue<UploadModel> uploadQueue, ISyncErrorStateService syncErrorStateService)
	{
		_logger = logger;
		_cancellationTokenSourceFactory = cancellationTokenSourceFactory;
		_uploadItemService = uploadItemService;
		_appActivitiesService = appActivitiesService;
		_uploadQueue = uploadQueue;
		_syncErrorStateService = syncErrorStateService;
		_cancellationTokenSourcesRunningUploads = new();
	}

	public event AppStateContributedEventHandler? AppStateContributed;

	public async Task<bool> UploadAllFiles(IReadOnlyList<UploadModel> uploads, CancellationToken ct)
	{
		// Cancelling the caller's token cancels every running and queued upload. The registration
		// is disposed in finally, so a later cancellation of that token no longer affects other
		// batches.
		var registration = ct.Register(async () => await CancelAllUploadsInQueue());

		try
		{
			foreach (var upload in uploads)
			{
				await AddUpload(upload);
			}

			await _uploadQueue.WaitUntilQueueIsEmpty();
			// Uploads rejected by the precondition check are never queued and keep their state, so
			// they do not make the result false; only a Failed state does.
			return !uploads.Any(u => u.State == QueueItemState.Failed);
		}
		finally
		{
			await registration.DisposeAsync();
		}
	}

	public IEnumerable<UploadModel> GetAllUploadsFromQueue()
	{
		return _uploadQueue.GetAllItemsFromQueue();
	}

	public bool IsUploading()
	{
		return _uploadQueue.AreItemsInProgress();
	}

	public async Task StopProcessingUploadQueue()
	{
		await CancelAllUploadsInQueue();
		await _uploadQueue.StopProcessingQueue();
	}

	public void StartProcessingUploadQueue()
	{
		_uploadQueue.StartProcessingQueue(ProcessNextUploadItem);
	}

	public async Task CancelAllUploadsInQueue()
	{
		foreach (var entry in _cancellationTokenSourcesRunningUploads)
		{
			try
			{
				await entry.Value.CancelAsync();
				_logger.LogInformation("Upload for {Id} was cancelled by user or process.", entry.Key);
			}
			catch (ObjectDisposedException)
			{
				// The upload finished and released its source while this loop was running.
			}
		}

		await _uploadQueue.CancelAllItemsInQueue();
	}

	private void StartFileUpload(UploadModel upload)
	{
		// Using Task.Run to kick off a background thread that doesn't await the completion of the upload.
		// This allows the method to start the upload without blocking the caller.
		Task.Run(async () =>
		{
			_appActivitiesService.AddAppActivity(AppActivity.CreateUploadActivity(upload));
			var cancellationTokenSource = _cancellationTokenSourceFactory.Create();

			try
			{
				// A second upload with the same identifier fails to add. It is handled like any
				// other failure and ends in the Failed state.
				var added = _cancellationTokenSourcesRunningUploads.TryAdd(upload.Identifier, cancellationTokenSource);
				if (!added)
				{
					throw new InvalidOperationException($"Could not add new cancellation token source for upload entry {upload.Identifier}!");
				}

				AppStateContributed?.Invoke();

				await _uploadItemService.UploadFile(upload, cancellationTokenSource.Token);

				await SetUploadErrorState(upload, success: true);
			}
			catch (Exception ex)
			{
				if (ex is OperationCanceledException)
				{
					// Only a cancellation of this upload's own source counts as Cancelled. An
					// OperationCanceledException from anywhere else falls through and marks the
					// upload Failed.
					if (cancellationTokenSource?.IsCancellationRequested ?? false)
					{
						upload.State = QueueItemState.Cancelled;
						_logger.LogInfoWithScope($"Upload of {upload.Identifier} to parent folder {upload.ParentId} was cancelled by user or other process.");
						return;
					}
				}

				await SetUploadErrorState(upload, success: false);
				_logger.LogExceptionWithScope(ex, $"Error during of {upload.Identifier} to parent folder {upload.ParentId}.");
			}
			finally
			{
				// Runs for every outcome, so the token source is released and the item is removed
				// from the queue before listeners are notified.
				DisposeAndRemoveCancellationTokenSource(upload);
				_uploadQueue.RemoveItemFromQueue(upload);
				_logger.LogInformation("Upload finished of queue item {Id} to parent folder {ParentId} ", upload.Identifier, upload.ParentId);
				AppStateContributed?.Invoke();
				_appActivitiesService.AddAppActivity(AppActivity.CreateUploadActivity(upload));
			}
		});
	}

	private async Task SetUploadErrorState(UploadModel upload, bool success)
	{
		if (success)
		{
			upload.State = QueueItemState.Finished;
			return;
		}

		upload.State = QueueItemState.Failed;
		// A failed upload also marks its local file with the UploadError state.
		await _syncErrorStateService.SetItemToErrorState(upload.LocalFilePath, SyncErrorState.UploadError);
	}

	private async Task AddUpload(UploadModel uploadModel)
	{
		var preconditionResult = await _uploadQueue.CheckPreconditions(uploadModel.HostKey);

		if (preconditionResult)
		{
			if (uploadModel.HasPriority)
			{
				_uploadQueue.AddToPriorityQueue(uploadModel);
			}
			else
			{
				_uploadQueue.AddToQueue(uploadModel);
			}
		}
	}

	private void ProcessNextUploadItem(UploadModel upload)
	{
		// Only Queued items start an upload. Items cancelled while waiting are just removed, and
		// any other state is logged and left alone.
		switch (upload.State)
		{
			case QueueItemState.Queued:
				upload.State = QueueItemState.InProgress;
				_logger.LogDebug("Uploading {UploadIdentifier} ...", upload.Identifier);
				StartFileUpload(upload);
				break;
			case QueueItemState.Cancelled:
				_uploadQueue.RemoveItemFromQueue(upload);
				_logger.LogDebug("Upload cancelled for id {UploadIdentifier}.", upload.Identifier);
				break;
			default:
				_logger.LogWarning("Unexpected upload state for id {ItemIdentifier}: {State}.", upload.Identifier, upload.State);
				break;
		}
	}

	private void DisposeAndRemoveCancellationTokenSource(UploadModel upload)
	{
		if (_cancellationTokenSourcesRunningUploads.TryGetValue(upload.Identifier, out var cts))
		{
			// If another caller removed the entry first, only a warning is logged. The source that
			// was found is disposed either way.
			if (!_cancellationTokenSourcesRunningUploads.TryRemove(upload.Identifier, out _))
			{
				_logger.LogWarning("Failed to remove cancellation token source for {Identifier} from dictionary for running uploads.", upload.Identifier);
			}
			cts.Dispose();
		}
	}
}
