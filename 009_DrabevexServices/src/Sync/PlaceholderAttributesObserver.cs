/*
 * Watches attribute changes anywhere under the sync root and turns pinned or unpinned state into
 * hydration or dehydration of placeholders found in the database. For a folder, every file below
 * it is first passed to the content update service, and each unpinned one is then dehydrated. For
 * a file, unpinned leads to dehydration and pinned to hydration on a background task. Registration
 * must come before events arrive, and unregistering removes the stored handler before disposing
 * the watcher.
 */
using Drabevex.Utilities.Extensions;
using Drabevex.Contracts.Services;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Sync;
public class PlaceholderAttributesObserver : IPlaceholderAttributesObserver
{
    #region CONTSTRUCTOR
    public PlaceholderAttributesObserver(ILogger logger, ISyncRootSettingsService syncRootSettingsService, IDrabevexDbAccessService drabevexDbAccessService, IPlaceholderHydrationService placeholderHydrationService, IReadPlaceholderInfoService readPlaceholderInfoService, IFileExplorerInteractionService fileExplorerInteractionService, IFileContentUpdateService fileContentUpdateService)
    {
        _logger = logger;
        _syncRootSettingsService = syncRootSettingsService;
        _drabevexDbAccessService = drabevexDbAccessService;
        _placeholderHydrationService = placeholderHydrationService;
        _readPlaceholderInfoService = readPlaceholderInfoService;
        _fileExplorerInteractionService = fileExplorerInteractionService;
        _fileContentUpdateService = fileContentUpdateService;
    }

    #endregion

    #region PUBLIC METHODS
    public void RegisterFileWatcherOnSyncRoot()
    {
        // Only attribute changes are reported, across the whole subtree.
        _watcher = new FileSystemWatcher
        {
            Path = _syncRootSettingsService.SyncRootPath,
            NotifyFilter = NotifyFilters.Attributes,
            Filter = "*.*",
            IncludeSubdirectories = true,
            EnableRaisingEvents = true,
        };

        _fileAttributeChangedEventHandler = new FileSystemEventHandler(OnFileAttributesChanged);
        _watcher.Changed += _fileAttributeChangedEventHandler;
    }

    public void UnregisterFileWatcherOnSyncRoot()
    {
        if (_watcher is not null)
        {
            _watcher.Changed -= _fileAttributeChangedEventHandler;
            _watcher.Dispose();
        }
    }
    #endregion

    #region PRIVATE METHODS
    private async void OnFileAttributesChanged(object source, FileSystemEventArgs e)
    {
        if (_readPlaceholderInfoService.IsHidden(e.FullPath))
        {
            return; // abort on files/folders supported by other sync client providers
        }

        try
        {
            if (_readPlaceholderInfoService.IsHidden(e.FullPath))
            {
                return; // abort on files/folders supported by other sync client providers
            }

            var isDirectory = _readPlaceholderInfoService.IsDirectory(e.FullPath);

            if (isDirectory)
            {
                await HandleAttributeChangeForDirectory(e.FullPath);
                return;
            }

            await HandleAttributeChangeForFile(e.FullPath);
        }
        catch (Exception ex)
        {
            var isDirectory = _readPlaceholderInfoService.IsDirectory(e.FullPath);
            // Errors are logged only when the item still exists; a path that vanished, as after a
            // rename, is dropped silently.
            var filePathExists = isDirectory ? Directory.Exists(e.FullPath) : File.Exists(e.FullPath); // detect rename actions
            if (filePathExists)
            {
                _logger.LogExceptionWithScope(ex, $"Unexpected Error during handling of file attribute change of file or folder with path {e.FullPath.ToMaskedString()}");
            }
        }

    }

    private async Task HandleAttributeChangeForDirectory(string directoryPath)
    {
        try
        {
            if (!_fileExplorerInteractionService.FolderExists(directoryPath))
            {
                return;
            }

            // Collects files at every depth, so a state change on a folder reaches its whole
            // subtree.
            List<string> allFiles = _fileExplorerInteractionService.GetAllFilesBelowPath(directoryPath).ToList();

            // Content updates run for all files before any dehydration starts.
            await _fileContentUpdateService.TriggerFileContentUpdate(allFiles);

            // Evaluated lazily, so each file's pin state is read as the loop reaches it, after the
            // content update has finished.
            var unpinnedFilePaths = allFiles.Where(file => _readPlaceholderInfoService.IsUnpinned(file));

            foreach (var unpinnedFilePath in unpinnedFilePaths)
            {
                await FreeUpSpaceForFile(unpinnedFilePath);
            }
        }
        catch (Exception ex)
        {
            _logger.LogExceptionWithScope(ex, "Unexpected error during handling file attribute change.");
        }
    }

    private async Task HandleAttributeChangeForFile(string file)
    {
        // Unpinned is checked first; a file reporting neither state is left untouched.
        if (_readPlaceholderInfoService.IsUnpinned(file))
        {
            await FreeUpSpaceForFile(file);
        }
        else if (_readPlaceholderInfoService.IsPinned(file))
        {
            await SetFileToKeepAlways(file);
        }
    }

    /// <summary>
    /// Dehydrates the file of a placeholder by freeing up space on the local disk.
    /// </summary>
    /// <param name="fullFilePath">The absoulte path to the file to be dehydrated</param>
    private async Task FreeUpSpaceForFile(string fullFilePath)
    {
        var placeholder = await _drabevexDbAccessService.GetPlaceholderByRelativePath(
            Path.GetRelativePath(_syncRootSettingsService.SyncRootPath, fullFilePath));

        // Files without a database placeholder are ignored.
        if (placeholder is not null)
        {
            _placeholderHydrationService.DehydratePlaceholder(placeholder);
            string infoMessage = $"Attribute change for placeholder {placeholder.Identifier} detected. File is unpinned and should be dehydrated.";
           _logger.LogInfoWithScope(infoMessage);
        }
    }

    /// <summary>
    /// Hydrates the file of a placeholder to the local disk.
    /// </summary>
    /// <param name="fullFilePath">The absoulte path to the file to be hydrated</param>
    private async Task SetFileToKeepAlways(string fullFilePath)
    {
        var placeholder = await _drabevexDbAccessService.GetPlaceholderByRelativePath(
            Path.GetRelativePath(_syncRootSettingsService.SyncRootPath, fullFilePath));

        // Pin state is read again after the database lookup, so a file unpinned in the meantime is
        // not hydrated.
        if (placeholder == null || !_readPlaceholderInfoService.IsPinned(fullFilePath)) return;

        // Hydration and its log line run on a thread-pool task that is not awaited, so its
        // exceptions reach neither this method nor the handler's catch.
        _ = Task.Run(() =>
        {
            _placeholderHydrationService.HydratePlaceholder(placeholder);
            string infoMessage = $"Attribute change for placeholder {placeholder.Identifier} detected. File is pinned and should be hydrated.";
            _logger.LogInfoWithScope(infoMessage);
        });

        // The method completes after a fixed 100 ms whether or not hydration has finished.
        await Task.Delay(TimeSpan.FromMilliseconds(100));
    }
    #endregion

    #region FIELDS
    private ILogger _logger;
    private ISyncRootSettingsService _syncRootSettingsService;
    private IDrabevexDbAccessService _drabevexDbAccessService;
    private IPlaceholderHydrationService _placeholderHydrationService;
    private IReadPlaceholderInfoService _readPlaceholderInfoService;
    private IFileExplorerInteractionService _fileExplorerInteractionService;
    private IFileContentUpdateService _fileContentUpdateService;
    /// <summary>
    /// Null until RegisterFileWatcherOnSyncRoot runs, which the null check in Unregister relies on.
    /// </summary>
    private FileSystemWatcher _watcher;
    private FileSystemEventHandler _fileAttributeChangedEventHandler;
    #endregion
}
