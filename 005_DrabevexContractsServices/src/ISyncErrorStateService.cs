using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Services;

public interface ISyncErrorStateService
{
    /// <summary>
    /// Records an error state for one local file or folder path.
    /// </summary>
    Task SetItemToErrorState(string itemPath, SyncErrorState errorState);

    /// <summary>
    /// Only removes sync error states for files or folders. The box error state will be reset after every sync.
    /// </summary>
    /// <param name="box">The box whose items will have their state reset.</param>
    /// <returns>true if the box's sync states need to be updated in the UI</returns>
    Task<bool> ClearAllSyncErrorStatesForBox(BoxModel box);

    /// <summary>
    /// Clears error states for every box, not only for one.
    /// </summary>
    Task ClearAllSyncErrorStates();
}
