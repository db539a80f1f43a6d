/*
 * Brings the drive up and down through the storage provider in a fixed order. Mounting prepares
 * the storage folder, registers the sync root and adds it to the search index only when it is not
 * yet registered, refreshes the asset placeholders, then connects. Disconnect and unmount do
 * nothing when no sync root is registered, and unmount disconnects before unregistering.
 */
using Drabevex.Contracts.Services;
using System.Threading.Tasks;

namespace Drabevex.Services.Sync;
public class MountDriveService : IMountDriveService
{
    private readonly IStorageProviderSyncRootService _storageProvider;
    private readonly IPlaceholderManagerService _placeholderManagerService;

    public MountDriveService(IStorageProviderSyncRootService storageProvider, IPlaceholderManagerService placeholderManagerService)
    {
        _storageProvider = storageProvider;
        _placeholderManagerService = placeholderManagerService;
    }

    public async Task MountDrive()
    {
        await _storageProvider.InitializeStorageFolder();

        if (!_storageProvider.IsSyncRootAlreadyRegistered())
        {
            _storageProvider.AddStorageFolderToWindowsSearchIndex();
            _storageProvider.RegisterDrive();
        }

        // Runs whether or not registration happened above, so the asset placeholders are refreshed
        // on every mount before connecting.
        await _placeholderManagerService.RefreshPlaceholdersForAssets();

        _storageProvider.ConnectDrive();
    }

    public void DisconnectDrive()
    {
        if (_storageProvider.IsSyncRootAlreadyRegistered())
        {
            _storageProvider.DisconnectDrive();
        }
    }

    public void UnmountDrive()
    {
        if (_storageProvider.IsSyncRootAlreadyRegistered())
        {
            _storageProvider.DisconnectDrive();
            _storageProvider.UnregisterDrive();
        }
    }
}
