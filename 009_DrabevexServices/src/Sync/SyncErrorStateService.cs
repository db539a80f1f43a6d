/*
 * Keeps per-item sync error states in two places: the database, keyed by path relative to the sync
 * root, and Explorer custom properties, keyed by full path. All three public methods wait on one
 * single-slot semaphore, so setting and clearing never interleave within an instance. Clearing
 * reads the stored entries, deletes them and resets the Explorer state only for paths that still
 * exist on disk. Every exception is logged and swallowed, and ClearAllSyncErrorStatesForBox then
 * returns false.
 */
using Drabevex.Contracts;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using System.IO;
using Microsoft.Extensions.Logging;
using Drabevex.Contracts.Models;

namespace Drabevex.Services.Sync;

public class SyncErrorStateService : ISyncErrorStateService
{
    private readonly ILogger _logger;
    private readonly ISyncRootSettingsService _syncRootSettingsService;
    private readonly IDrabevexDbAccessService _drabevexDbAccessService;
    private readonly IFileExplorerInteractionService _fileExplorerInteractionService;
    private readonly IWindowsExplorerCustomPropertiesService _windowsExplorerCustomPropertiesService;
    private readonly SemaphoreSlim _lock;

    public SyncErrorStateService(ILogger logger, ISyncRootSettingsService syncRootSettingsService,
        IDrabevexDbAccessService drabevexDbAccessService, IFileExplorerInteractionService fileExplorerInteractionService, IWindowsExplorerCustomPropertiesService windowsExplorerCustomPropertiesService)
    {
        _logger = logger;
        _syncRootSettingsService = syncRootSettingsService;
        _drabevexDbAccessService = drabevexDbAccessService;
        _fileExplorerInteractionService = fileExplorerInteractionService;
        _windowsExplorerCustomPropertiesService = windowsExplorerCustomPropertiesService;
        _lock = new SemaphoreSlim(1, 1);
    }

    public async Task SetItemToErrorState(string itemPath, SyncErrorState errorState)
    {
        try
        {
            await _lock.WaitAsync().ConfigureAwait(false);
            // Example: root C:\Sync and item C:\Sync\Box\a.txt give Box\a.txt, the form that the
            // per-box clear looks up by box name.
            var relativePath = Path.GetRelativePath(_syncRootSettingsService.SyncRootPath, itemPath);
            // The database is written before Explorer. If the Explorer call throws, the database
            // entry stays and the exception is only logged.
            await _drabevexDbAccessService.InsertOrUpdateItemSyncState(relativePath, errorState).ConfigureAwait(false);
            
            await _windowsExplorerCustomPropertiesService.SetErrorStateForItem(itemPath, errorState).ConfigureAwait(false);
            _logger.LogInfoWithScope(
                $"Item with '{itemPath.ToMaskedString()}' was set to error state {errorState}");
        }
        catch (Exception e)
        {
            _logger.LogExceptionWithScope(e,
                $"Unexpected error during saving error state {errorState} for item {itemPath.ToMaskedString()}");
        }
        finally
        {
            _lock.Release();
        }
    }

    /// <summary>
    /// Returns true when at least one cleared entry still exists on disk. SyncBox uses this to
    /// force a tree sync.
    /// </summary>
    public async Task<bool> ClearAllSyncErrorStatesForBox(BoxModel box)
    {
        try
        {
            await _lock.WaitAsync().ConfigureAwait(false);
            // The entries are read before they are deleted, because their paths are needed
            // afterwards to reset Explorer state.
            var itemStatesBelowPathOfBox = await _drabevexDbAccessService.GetAllItemSyncStatesBelowPath(box.Name).ConfigureAwait(false);
            await _drabevexDbAccessService.DeleteAllItemSyncStatesBelowPath(box.Name).ConfigureAwait(false);

            // This is a lazy sequence. It is evaluated once by the reset and again by Any, so the
            // disk checks run twice.
            var existingItemPaths = GetFullPathsForExistingItems(itemStatesBelowPathOfBox);
            await _windowsExplorerCustomPropertiesService.ResetErrorStateForItemPaths(existingItemPaths).ConfigureAwait(false);

            return existingItemPaths.Any();
        }
        catch (Exception e)
        {
            _logger.LogExceptionWithScope(e,
                $"Unexpected error during clearing all sync error states for box {box.DrabevexId}, server {box.DrabevexHostKey.HostName}, user {box.DrabevexHostKey.UserId}");
            return false;
        }
        finally
        {
            _lock.Release();
        }
    }

    /// <summary>
    /// Same steps as the per-box clear, but over every stored entry and with no result.
    /// </summary>
    public async Task ClearAllSyncErrorStates()
    {
        try
        {
            await _lock.WaitAsync().ConfigureAwait(false);

            var itemStates = await _drabevexDbAccessService.GetAllItemSyncStates().ConfigureAwait(false);
            await _drabevexDbAccessService.DeleteAllItemSyncStates().ConfigureAwait(false);

            var existingItemPaths = GetFullPathsForExistingItems(itemStates);
            await _windowsExplorerCustomPropertiesService.ResetErrorStateForItemPaths(existingItemPaths).ConfigureAwait(false);
        }
        catch (Exception e)
        {
            _logger.LogExceptionWithScope(e,
                "Unexpected error during clearing all sync error states for all items");
        }
        finally
        {
            _lock.Release();
        }
    }

    /// <summary>
    /// Keeps entries whose path exists as a folder or a file and yields their full paths.
    /// </summary>
    private IEnumerable<string> GetFullPathsForExistingItems(IEnumerable<SyncItemStateModel> itemStatesBelowPathOfBox)
    {
        return itemStatesBelowPathOfBox.Where(s =>
                _fileExplorerInteractionService.FolderExists(GetFullPath(s.RelativePath)) || _fileExplorerInteractionService.FileExists(GetFullPath(s.RelativePath)))
            .Select(s => Path.Combine(_syncRootSettingsService.SyncRootPath, s.RelativePath));
    }

    private string GetFullPath(string relativePath)
    {
        return Path.Combine(_syncRootSettingsService.SyncRootPath, relativePath);
    }
}
