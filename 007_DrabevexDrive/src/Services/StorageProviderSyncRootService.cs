/*
 * Registers the configured folder as a Windows cloud-files sync root, adds it to a Windows Search
 * catalog, and attaches or detaches the watchers and transfer callbacks that serve it.
 * InitializeStorageFolder resolves the configured path into _storageFolderForSyncRoot, and
 * RegisterDrive later passes that field as the sync root's Path, so initialization has to run
 * first. Folder lookup, search indexing and registration catch COM failures and only log them, so
 * their callers see no error. UnregisterDrive, ConnectDrive and DisconnectDrive have no catch, so
 * their exceptions reach the caller. ConnectDrive and DisconnectDrive touch the same four
 * collaborators, but in a different order.
 */
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Windows.Security.Cryptography;
using Windows.Storage;
using Windows.Storage.Provider;
using Windows.Storage.Streams;
using Drabevex.Contracts;
using Drabevex.Contracts.Constants;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Microsoft.Extensions.Logging;
using Drabevex.Utilities.Extensions;
using Vanara.PInvoke;
using Drabevex.Contracts.System;
using Drabevex.PInvokeWrapper;
using Vanara.Extensions;
using System.Runtime.CompilerServices;
using Vanara.InteropServices;
using static Vanara.PInvoke.SearchApi;
using static Vanara.PInvoke.CldApi;

namespace Drabevex.Drive.Services;

/// <summary>
/// A service for managing sync roots in Windows Storage Provider API.
/// </summary>
[SupportedOSPlatform("windows10.0.19041.0")]
public class StorageProviderSyncRootService(
    ILogger logger,
    ISyncRootSettingsService syncRootSettingsService,
    ICloudSyncEventsService cloudSyncEventsService,
    IPlaceholderAttributesObserver placeholderAttributesObserver,
    IFileSystemChangeObserver fileSystemChangeObserver,
    IAutoSyncService autoSyncService
) : IStorageProviderSyncRootService
{
    private readonly ILogger _logger = logger;
    private readonly ISyncRootSettingsService _syncRootSettingsService = syncRootSettingsService;
    private readonly ICloudSyncEventsService _cloudSyncEventsService = cloudSyncEventsService;
    private readonly IPlaceholderAttributesObserver _placeholderAttributesObserver = placeholderAttributesObserver;
    private readonly IFileSystemChangeObserver _fileSystemChangeObserver = fileSystemChangeObserver;
    private readonly IAutoSyncService _autoSyncService = autoSyncService;
    /// <summary>
    /// Stays null until InitializeStorageFolder succeeds, and stays null if that lookup fails;
    /// RegisterDrive reads it as it is.
    /// </summary>
    private IStorageFolder? _storageFolderForSyncRoot;

    /// <summary>
    /// Initialize the IStorageFolder for management of the sync root folder.
    /// </summary>
    public async Task InitializeStorageFolder()
    {
        try
        {
            _storageFolderForSyncRoot = await StorageFolder.GetFolderFromPathAsync(_syncRootSettingsService.SyncRootPath);
        }
        catch (COMException comException)
        {
            // The lookup failure is logged and the task still completes normally, so an awaiting
            // caller cannot tell that the field was left unset.
            HandleComException(comException);
        }
    }

    /// <summary>
    /// Add the storage folder path to the Windows Search index.
    /// </summary>
    public void AddStorageFolderToWindowsSearchIndex()
    {
        try
        {
            var storageFolderUrl = "file:///" + _syncRootSettingsService.SyncRootPath;

            using ComReleaser<ISearchManager> searchManager = ComReleaserFactory.Create((ISearchManager)new CSearchManager());
            using ComReleaser<ISearchCatalogManager> catalogManager = ComReleaserFactory.Create(searchManager.Item.GetCatalog(_syncRootSettingsService.WindowsSearchIndexName));
            using ComReleaser<ISearchCrawlScopeManager> scopeManager = ComReleaserFactory.Create(catalogManager.Item.GetCrawlScopeManager());
            // Adds an include rule (true) for the sync root URL to the catalog named by
            // WindowsSearchIndexName; the three ComReleaser wrappers release their COM objects in
            // reverse order when the block ends.
            scopeManager.Item.AddDefaultScopeRule(storageFolderUrl, true, FOLLOW_FLAGS.FF_INDEXCOMPLEXURLS);
            // Commits the scope rule change; the rule added above is only persisted by this call.
            scopeManager.Item.SaveAll();
        }
        catch (COMException comException)
        {
            HandleComException(comException);
        }
    }

    /// <summary>
    /// Check if the Sync Root with its ID is already set/registered to the CloudApi.
    /// </summary>
    public bool IsSyncRootAlreadyRegistered()
    {
        // The output buffer is sized to exactly one basic-info structure and the returned length
        // is discarded. Any failing HRESULT, whether the path is not a sync root or does not
        // exist, reads as "not registered".
        CF_SYNC_ROOT_BASIC_INFO syncRootStructure = new CF_SYNC_ROOT_BASIC_INFO();
        using var outputBuffer = SafeHGlobalHandle.CreateFromStructure(syncRootStructure);
        var bufferSize = (uint)outputBuffer.Size;
        HRESULT result = CfGetSyncRootInfoByPath(_syncRootSettingsService.SyncRootPath, CF_SYNC_ROOT_INFO_CLASS.CF_SYNC_ROOT_INFO_BASIC, outputBuffer, bufferSize, out _);
        return result.Succeeded;
    }

    /// <summary>
    /// Register the DRABEVEX Drive at the Windows StorageProviderSyncRootManager.
    /// </summary>
    public void RegisterDrive()
    {
        try
        {
            // Context carries the sync root ID as UTF-8 bytes. The policies request full hydration
            // and always-full population, and they keep the sync engine's in-sync state.
            StorageProviderSyncRootInfo syncRootInfo = new StorageProviderSyncRootInfo()
            {
                Context = CryptographicBuffer.ConvertStringToBinary(_syncRootSettingsService.SyncRootId, BinaryStringEncoding.Utf8),
                Id = _syncRootSettingsService.SyncRootId,
                Path = _storageFolderForSyncRoot,
                DisplayNameResource = _syncRootSettingsService.DisplayName,
                IconResource = _syncRootSettingsService.IconResource,
                Version = _syncRootSettingsService.Version.ToString(),
                HardlinkPolicy = StorageProviderHardlinkPolicy.None,
                HydrationPolicy = StorageProviderHydrationPolicy.Full,
                HydrationPolicyModifier = StorageProviderHydrationPolicyModifier.None,
                PopulationPolicy = StorageProviderPopulationPolicy.AlwaysFull,
                InSyncPolicy = StorageProviderInSyncPolicy.PreserveInsyncForSyncEngine,
                ShowSiblingsAsGroup = false,
            };
            // Each configured custom property becomes an Explorer column definition, with its
            // ColumnIndex used as the definition's Id.
            foreach (var customProperty in _syncRootSettingsService.CustomProperties)
            {
                syncRootInfo.StorageProviderItemPropertyDefinitions.Add(new StorageProviderItemPropertyDefinition() { DisplayNameResource = customProperty.CustomPropertyHandlerName, Id = customProperty.ColumnIndex });
            }
            StorageProviderSyncRootManager.Register(syncRootInfo);
            Thread.Sleep(1000); // in case Cloud Filter is registered too fast, failures can occur
        }
        catch (COMException comException)
        {
            HandleComException(comException);
        }
    }

    /// <summary>
    /// Unregister the DRABEVEX Drive at the Windows StorageProviderSyncRootManager.
    /// </summary>
    public void UnregisterDrive()
    {
        // Has no catch, so an error from Unregister reaches the caller, unlike in RegisterDrive.
        StorageProviderSyncRootManager.Unregister(_syncRootSettingsService.SyncRootId);
    }

    /// <summary>
    /// Connect the sync root for all necessary callbacks.
    /// </summary>
    public void ConnectDrive()
    {
        // The three file watchers are registered before the transfer callbacks are connected;
        // DisconnectDrive disconnects those callbacks first.
        _placeholderAttributesObserver.RegisterFileWatcherOnSyncRoot();
        _fileSystemChangeObserver.RegisterFileWatcherOnSyncRoot();
        _autoSyncService.RegisterForFileWatcherEvents();
        _cloudSyncEventsService.ConnectSyncRootTransferCallbacks();
    }

    /// <summary>
    /// Disconnect the sync root from the callbacks.
    /// </summary>
    public void DisconnectDrive()
    {
        _cloudSyncEventsService.DisconnectSyncRootTransferCallbacks();
        _placeholderAttributesObserver.UnregisterFileWatcherOnSyncRoot();
        _autoSyncService.UnregisterFromFileWatcherEvent();
        _fileSystemChangeObserver.UnregisterFileWatcherOnSyncRoot();
    }

    /// <summary>
    /// Turns the COM HResult into a typed exception by throwing it, then catches it at once so that
    /// it can be logged. CallerMemberName fills in the calling method, giving a message such as
    /// "RegisterDrive failed!". Nothing is rethrown.
    /// </summary>
    private void HandleComException(COMException comException, [CallerMemberName] string caller = "")
    {
        try
        {
            ((HRESULT)comException.HResult).Throw_HResultException();
        }
        catch (Exception exception)
        {
            _logger.LogExceptionWithScope(exception, caller + " failed!");
        }
    }
}
