/*
 * Tracks which placeholder files need sync by setting a flag on their database records. It decides
 * which flagged files really changed by comparing a fresh content hash with the stored one. All
 * three public methods take the same one-slot semaphore, so flag updates and the scan never
 * overlap. Inside the lock the scan uses the private SetNeedsSyncFlagForFile, because the
 * semaphore is not reentrant and calling a public method from within the scan would wait on
 * itself.
 */
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Sync;

public class ChangedFilesTrackerService : IChangedFilesTrackerService
{
	private readonly ILogger _logger;
	private readonly ISyncRootSettingsService _syncRootSettingsService;
	private readonly IDrabevexDbAccessService _drabevexDbAccessService;
	private readonly IFileHashCalculatorService _fileHashCalculatorService;
	private readonly IFileExplorerInteractionService _fileExplorerInteractionService;
	private readonly SemaphoreSlim _lock;

	public ChangedFilesTrackerService(
		ILogger logger,
		ISyncRootSettingsService syncRootSettingsService,
		IDrabevexDbAccessService drabevexDbAccessService,
		IFileHashCalculatorService fileHashCalculatorService,
		IFileExplorerInteractionService fileExplorerInteractionService)
	{
		_logger = logger;
		_syncRootSettingsService = syncRootSettingsService;
		_drabevexDbAccessService = drabevexDbAccessService;
		_fileHashCalculatorService = fileHashCalculatorService;
		_fileExplorerInteractionService = fileExplorerInteractionService;
		_lock = new SemaphoreSlim(1, 1);
	}

	public async Task SetFileChangedStatus(string filePath)
	{
		await _lock.WaitAsync();

		try
		{
			await SetNeedsSyncFlagForFile(filePath, needsSync: true);
		}
		finally
		{
			_lock.Release();
		}
	}

	public async Task ResetFileChangedStatus(string filePath)
	{
		await _lock.WaitAsync();

		try
		{
			await SetNeedsSyncFlagForFile(filePath, needsSync: false);
		}
		finally
		{
			_lock.Release();
		}
	}

	public async Task<IEnumerable<PlaceholderModel>> GetChangedFilePathsForBox(string boxName)
	{
		var changedPlaceholders = new List<PlaceholderModel>();
		await _lock.WaitAsync();

		try
		{
			// Each flagged placeholder ends one of three ways: a file missing on disk or with
			// unchanged content has its flag cleared, and anything else is returned. If either
			// hash is null, the file counts as changed. An exception stops the loop, but the
			// placeholders gathered so far are still returned.
			var allChangedPlaceholders = await _drabevexDbAccessService.GetAllChangedPlaceholderFilesBelowPath(boxName);
			foreach (var placeholder in allChangedPlaceholders)
			{
				var filePath = Path.Combine(_syncRootSettingsService.SyncRootPath, placeholder.RelativePathToTarget);
				if (!_fileExplorerInteractionService.FileExists(filePath))
				{
					_logger.LogWarning("File does not exist any longer, reset needs sync property.");
					await SetNeedsSyncFlagForFile(filePath, needsSync: false);
					continue;
				}

				var hashOfExistingFileEntry = await _drabevexDbAccessService.GetHashForFilePlaceholder(placeholder.Identifier);
				var latestFileHash = GetLatestFileHash(filePath, placeholder.Identifier);

				// Compared case-insensitively, so a stored hash in upper-case hex still matches
				// the lower-case hex that the hash service produces.
				if (hashOfExistingFileEntry is not null && latestFileHash is not null &&
					 string.Equals(hashOfExistingFileEntry, latestFileHash, StringComparison.OrdinalIgnoreCase))
				{
					_logger.LogInfoWithScope("Content for tracked placeholder is unchanged, reset needs sync property.");
					await SetNeedsSyncFlagForFile(filePath, needsSync: false);
					continue;
				}

				changedPlaceholders.Add(placeholder);
			}
		}
		catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex, $"Error during getting changed placeholders for box '{boxName.ToMaskedString()}'.");
		}
		finally
		{
			_lock.Release();
		}

		return changedPlaceholders;
	}

	/// <summary>
	/// Returns null instead of throwing when the file cannot be read. One unreadable file is then
	/// reported as changed rather than aborting the whole scan.
	/// </summary>
	private string? GetLatestFileHash(string filePath, string identifier)
	{
		try
		{
			return _fileHashCalculatorService.GetFileHash(filePath);
		}
		catch (Exception ex)
		{
			_logger.LogExceptionWithScope(ex, "Exception during hash calculation for placeholder file " + identifier);
		}

		return null;
	}

	private async Task SetNeedsSyncFlagForFile(string filePath, bool needsSync)
	{
		// Turns the absolute path back into the database key: with sync root C:\Sync,
		// C:\Sync\Box\a.txt becomes Box\a.txt. A path with no record only logs a warning.
		var relativePath = Path.GetRelativePath(_syncRootSettingsService.SyncRootPath, filePath);
		var placeholder = await _drabevexDbAccessService.GetPlaceholderByRelativePath(relativePath);
		if (placeholder is not null)
		{
			placeholder.NeedsSync = needsSync;
			await _drabevexDbAccessService.InsertOrUpdatePlaceholder(placeholder);
		}
		else
		{
			_logger.LogWarning("Placeholder not found for file path '{FilePathMasked}'", filePath.ToMaskedString());
		}
	}
}
