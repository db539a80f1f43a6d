/*
 * Listens to a FileSystemWatcher on the sync root for creations and writes. For each event it
 * decides whether the item is marked as changed through the tracker service or announced as a new
 * local item of a box. RegisterFileWatcherOnSyncRoot must run before events arrive, and
 * UnregisterFileWatcherOnSyncRoot detaches the same handler instances it stored. Both handlers
 * consult the exclusion service, the placeholder info service and the database, which is keyed by
 * paths relative to the sync root. A newly created local-only item with no database entry is
 * mapped to its first path segment, whose placeholder supplies the box passed in LocalItemsAdded.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Services.Utilities;
using Drabevex.Utilities.Placeholders;
using System;


namespace Drabevex.Services.Sync;

/// <summary>
/// "Watches" for file system change
/// </summary>
public class FileSystemChangeObserver : IFileSystemChangeObserver
{
    private readonly ISyncRootSettingsService _syncRootSettingsService;
    private readonly IDrabevexDbAccessService _drabevexDbAccessService;
    private readonly IReadPlaceholderInfoService _readPlaceholderInfoService;
    private readonly IExcludeFilesFromSyncService _excludeFilesFromSyncService;
    private readonly IChangedFilesTrackerService _changedFilesTrackerService;

    /// <summary>
    /// Watches for filesystem changes
    /// </summary>
    public FileSystemChangeObserver(ISyncRootSettingsService syncRootSettingsService, IDrabevexDbAccessService drabevexDbAccessService, IReadPlaceholderInfoService readPlaceholderInfoService, IExcludeFilesFromSyncService excludeFilesFromSyncService, IChangedFilesTrackerService changedFilesTrackerService)
    {
        _syncRootSettingsService = syncRootSettingsService;
        _drabevexDbAccessService = drabevexDbAccessService;
        _readPlaceholderInfoService = readPlaceholderInfoService;
        _excludeFilesFromSyncService = excludeFilesFromSyncService;
        _changedFilesTrackerService = changedFilesTrackerService;
    }
    private FileSystemWatcher _watcher;

    /// <summary>
    /// Kept as fields so that unregistering removes exactly the delegates that were added.
    /// </summary>
    private FileSystemEventHandler _fileCreatedEventHandler;
    private FileSystemEventHandler _fileChangedEventHandler;

    public event LocalItemsAddedToSyncRootEventHandler LocalItemsAdded;

    public void RegisterFileWatcherOnSyncRoot()
    {
        // Covers the whole tree under the sync root for name, write and creation-time changes;
        // raising starts as soon as this initializer sets EnableRaisingEvents.
        _watcher = new FileSystemWatcher
        {
            Path = _syncRootSettingsService.SyncRootPath,
            NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.CreationTime,
            Filter = "*.*",
            IncludeSubdirectories = true,
            EnableRaisingEvents = true,
        };

        _fileCreatedEventHandler = new FileSystemEventHandler(OnFileCreated);
        _watcher.Created += _fileCreatedEventHandler;

        _fileChangedEventHandler = new FileSystemEventHandler(OnFileChanged);
        _watcher.Changed += _fileChangedEventHandler;
    }

    public void UnregisterFileWatcherOnSyncRoot()
    {
        if (_watcher is not null)
        {
            _watcher.Created -= _fileCreatedEventHandler;
            _watcher.Changed -= _fileChangedEventHandler;
            _watcher.Dispose();
        }
    }

    /// <summary>
    /// async void handler: an exception thrown while handling an event is caught here and the
    /// event is skipped; it is not passed back to the watcher.
    /// </summary>
    private async void OnFileCreated(object sender, FileSystemEventArgs e)
    {
        try
        {
            // Exclude temporary and invalid files
            if (_excludeFilesFromSyncService.ShouldBeExcluded(e.FullPath))
            {
                return;
            }

            // Items that are neither a local-only file nor a local-only folder end here.
            if (!_readPlaceholderInfoService.IsLocalOnlyFile(e.FullPath) && !_readPlaceholderInfoService.IsLocalOnlyFolder(e.FullPath))
            {
                return;
            }

            // A database entry at the same sync-root-relative path means the item is already
            // known, so it is recorded as a change rather than as a new item.
            var placeholderModel = await _drabevexDbAccessService.GetPlaceholderByRelativePath(Path.GetRelativePath(_syncRootSettingsService.SyncRootPath, e.FullPath));
            if (placeholderModel is not null)
            {
                await _changedFilesTrackerService.SetFileChangedStatus(e.FullPath);
                return;
            }

            var boxName = GetBoxName(e.FullPath); // The creation of a file or folder on first level corresponds to the creation of a new box.

            // Example: with sync root C:\Sync, the path C:\Sync\BoxA\doc.txt gives the box name
            // BoxA, which is then looked up as a relative path.
            if (string.IsNullOrEmpty(boxName))
            {
                return;
            }

            var boxPlaceholderModel = await _drabevexDbAccessService.GetPlaceholderByRelativePath(boxName);

            // If the first segment has no placeholder, no event is raised and the item is ignored.
            if (boxPlaceholderModel is not null)
            {
                RaiseEventToSyncBox(boxPlaceholderModel);
            }
        }
        catch (Exception)
        {
            // Skip this event.
        }
    }

    private async void OnFileChanged(object sender, FileSystemEventArgs e)
    {
        try
        {
            // Only downloaded files that are not excluded count; directories and excluded paths
            // are dropped.
            bool fileShouldBeConsidered = !_excludeFilesFromSyncService.ShouldBeExcluded(e.FullPath) && _readPlaceholderInfoService.IsDownloaded(e.FullPath) && !_readPlaceholderInfoService.IsDirectory(e.FullPath);
            // A local-only file that the database does not know is left alone here and is not
            // marked as changed.
            if (fileShouldBeConsidered && await IsLocalOnlyFileAndNoPlaceholderInDb(e.FullPath))
            {
                return;
            }

            if (fileShouldBeConsidered)
            {
                await _changedFilesTrackerService.SetFileChangedStatus(e.FullPath);
            }
        }
        catch (Exception)
        {
            // Skip this event.
        }
    }

    /// <summary>
    /// True only when the file is local-only and the database holds no placeholder for its
    /// sync-root-relative path; the database is queried only for local-only files.
    /// </summary>
    private async Task<bool> IsLocalOnlyFileAndNoPlaceholderInDb(string path)
    {
        var localOnlyFile = _readPlaceholderInfoService.IsLocalOnlyFile(path);
        if (localOnlyFile)
        {
            var relativePath = Path.GetRelativePath(_syncRootSettingsService.SyncRootPath, path);
            localOnlyFile = await _drabevexDbAccessService.GetPlaceholderByRelativePath(relativePath) == null;
        }
        return localOnlyFile;
    }

    private void RaiseEventToSyncBox(PlaceholderModel boxPlaceholder)
    {
        (DrabevexHostKey drabevexHostKey, string boxId) = PlaceHolderIdentifierUtilities.GetDrabevexInfoFromPlaceholderItem(boxPlaceholder.Identifier);

        // Host key and box id are split out of the box placeholder identifier; with no subscriber,
        // nothing is raised.
        LocalItemsAdded?.Invoke(this, new LocalItemsAddedToSyncRootEventArgs(drabevexHostKey, boxId));
    }

    private string GetBoxName(string fullPath)
    {
        var relativeLocalPath = Path.GetRelativePath(_syncRootSettingsService.SyncRootPath, fullPath);
        // Split always returns at least one element, so the first segment is never null; for an
        // item directly in the root, it is the item's own name.
        return relativeLocalPath.Split(Path.DirectorySeparatorChar).FirstOrDefault() ?? null!;
    }
}
