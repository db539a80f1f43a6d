/*
 * Declares a synchronous call that takes an item identifier and its full path and returns nothing.
 */
namespace Drabevex.Contracts.Services;

public interface ISetPlaceholderInSyncStateService
{
    void SetInSyncState(string identifier, string fullPath);
}
