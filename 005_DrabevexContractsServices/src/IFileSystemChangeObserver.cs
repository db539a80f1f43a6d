/*
 * Registers and unregisters a file watcher on the sync root and exposes LocalItemsAdded for items
 * added there.
 */
using Drabevex.Contracts.Events;


namespace Drabevex.Contracts.Services;

public interface IFileSystemChangeObserver
{
    event LocalItemsAddedToSyncRootEventHandler LocalItemsAdded;
    void RegisterFileWatcherOnSyncRoot();
    void UnregisterFileWatcherOnSyncRoot();
}
