namespace Drabevex.Contracts.Services;

/// <summary>
/// Handles the Windows sync root: registering it, connecting it, and setting up the local storage
/// folder.
/// </summary>
public interface IStorageProviderSyncRootService
{
    /// <summary>
    /// Creates the storage root folder if it still does not exist.
    /// Will also enable the option to show details in preview pane, meta data columns
    /// </summary>
    Task InitializeStorageFolder();

    /// <summary>
    /// Will add our storage root folder to the Windows search index.
    /// The user can then use Windows search to find files in our storage root folder.
    /// </summary>
    void AddStorageFolderToWindowsSearchIndex();

    /// <summary>
    /// Check this before RegisterDrive so that an existing registration is not repeated.
    /// </summary>
    bool IsSyncRootAlreadyRegistered();

    void RegisterDrive();

    void UnregisterDrive();

    /// <summary>
    /// ConnectDrive needs the sync root to be registered first; DisconnectDrive undoes it before
    /// UnregisterDrive.
    /// </summary>
    void ConnectDrive();

    void DisconnectDrive();
}
