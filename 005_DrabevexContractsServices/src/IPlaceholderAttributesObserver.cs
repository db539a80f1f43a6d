/*
 * Registers and unregisters a file watcher on the sync root for placeholder attributes.
 */
namespace Drabevex.Contracts.Services;

public interface IPlaceholderAttributesObserver
{
    void RegisterFileWatcherOnSyncRoot();
    void UnregisterFileWatcherOnSyncRoot();
}
