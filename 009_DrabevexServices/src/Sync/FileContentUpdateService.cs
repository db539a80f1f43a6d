/*
 * Finds files in the sync root that are pinned to stay local but are not downloaded, and starts
 * hydration for them, up to 100 per call. Each trigger creates a fresh cancellation source in a
 * shared field, and CancelFileContentUpdate cancels whichever source was created last. Hydration
 * runs in the background and is not awaited, so a call returns once all its files have been handed
 * off.
 */
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Sync;

public class FileContentUpdateService : IFileContentUpdateService
{
    /// <summary>
    /// Caps the number of files queued per call. Any further matching files are only picked up by a
    /// later trigger.
    /// </summary>
    const int FILE_BLOCK_SIZE = 100;
    private readonly ILogger _logger;
    private readonly ISyncRootSettingsService _syncRootSettingsService;
    private readonly IReadPlaceholderInfoService _readPlaceholderInfoService;
    private readonly IPlaceholderHydrationService _placeholderHydrationService;
    private readonly IFileExplorerInteractionService _fileExplorerInteractionService;
    private readonly IDrabevexDbAccessService _drabevexDbAccessService;
    private readonly ICancellationTokenSourceFactory _cancellationTokenSourceFactory;
    private readonly IExcludeFilesFromSyncService _excludeFilesFromSyncService;
    
    /// <summary>
    /// The loop reads this field on every iteration, so it always sees the most recently created
    /// source.
    /// </summary>
    private CancellationTokenSource? _cancellationTokenSourceForFileContentUpdate;

    public FileContentUpdateService(ILogger logger,
        ISyncRootSettingsService syncRootSettingsService,
        IReadPlaceholderInfoService readPlaceholderInfoService,
        IPlaceholderHydrationService placeholderHydrationService,
        IFileExplorerInteractionService fileExplorerInteractionService,
        IDrabevexDbAccessService drabevexDbAccessService,
        ICancellationTokenSourceFactory cancellationTokenSourceFactory,
        IExcludeFilesFromSyncService excludeFilesFromSyncService)
    {
        _logger = logger;
        _syncRootSettingsService = syncRootSettingsService;
        _readPlaceholderInfoService = readPlaceholderInfoService;
        _placeholderHydrationService = placeholderHydrationService;
        _fileExplorerInteractionService = fileExplorerInteractionService;
        _drabevexDbAccessService = drabevexDbAccessService;
        _cancellationTokenSourceFactory = cancellationTokenSourceFactory;
        _excludeFilesFromSyncService = excludeFilesFromSyncService;
    }

    /// <summary>
    /// When allFilesInPath is null, every file below the sync root is scanned.
    /// </summary>
    public async Task TriggerFileContentUpdate(IEnumerable<string>? allFilesInPath = null)
    {
        try
        {
            _cancellationTokenSourceForFileContentUpdate = _cancellationTokenSourceFactory.Create();

            allFilesInPath ??= _fileExplorerInteractionService.GetAllFilesBelowPath(_syncRootSettingsService.SyncRootPath);
            // A file qualifies when it is pinned, not downloaded, not hidden and not excluded.
            // Take comes after Where on a lazy sequence, so checking stops once 100 files have
            // matched.
            var keepAlwaysFilePaths = allFilesInPath
                .Where(filePath => !_readPlaceholderInfoService.IsDownloaded(filePath) &&
                                   _readPlaceholderInfoService.IsPinned(filePath) &&
                                   !_readPlaceholderInfoService.IsHidden(filePath) &&
                                   !_excludeFilesFromSyncService.ShouldBeExcluded(filePath)).Take(FILE_BLOCK_SIZE).ToList();
            _logger.LogInformation("Found {Count} files that are set to keep always and are not download.", keepAlwaysFilePaths.Count);
            foreach (string filePath in keepAlwaysFilePaths)
            {
                // Checked before each file; hydrations already started keep running after a
                // cancel.
                if (_cancellationTokenSourceForFileContentUpdate.IsCancellationRequested)
                {
                    _logger.LogInformation("Process of automatically queuing files for hydration was cancelled.");
                    return;
                }

                await TriggerHydrationForPlaceholder(filePath);
            }
        }
        catch (Exception e)
        {
            _logger.LogExceptionWithScope(e, "Error during hydration of keep always documents.");
        }
    }
    
    /// <summary>
    /// Does nothing if no run has been triggered yet or the current source is already cancelled.
    /// </summary>
    public async Task CancelFileContentUpdate()
    {
        if (_cancellationTokenSourceForFileContentUpdate != null && !_cancellationTokenSourceForFileContentUpdate.IsCancellationRequested)
        {
            await _cancellationTokenSourceForFileContentUpdate.CancelAsync();
        }
    }

    private async Task TriggerHydrationForPlaceholder(string localFilePath)
    {
        var placeholder = await _drabevexDbAccessService.GetPlaceholderByRelativePath(Path.GetRelativePath(_syncRootSettingsService.SyncRootPath, localFilePath));
        
        if (placeholder != null)
        {
            _logger.LogInfoWithScope($"Placeholder {placeholder.Identifier} needs to be downloaded as it is added to pinned folder. Downloading file content...");
            
            await Task.Delay(TimeSpan.FromMilliseconds(100)); // Give sync provider time to register file state.

            // Not awaited, so failures inside HydratePlaceholder are not caught by the caller's
            // try block, and the loop moves on after the 100 ms delay.
            Task.Run(() => _placeholderHydrationService.HydratePlaceholder(placeholder));
        }
    }
}
