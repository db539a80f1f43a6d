/*
 * Connects a Windows cloud-files sync root and routes three platform callbacks (fetch data, delete
 * notice, rename notice) to the injected fetch, delete and rename services.
 * ConnectSyncRootTransferCallbacks registers the callback table and stores the connection key.
 * Disposing or DisconnectSyncRootTransferCallbacks releases it. Each callback goes through
 * HandleEvent, which logs, skips work after disposal or for an invalid file identity, calls the
 * matching handler, then runs CfExecute if an operation type and parameters are set.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

using Microsoft.Extensions.Logging;

using Drabevex.Contracts.Services;

using static Vanara.PInvoke.CldApi;

namespace Drabevex.Drive.Services;
[SupportedOSPlatform("windows")]
public class CloudSyncEventsService : ICloudSyncEventsService, IDisposable
{
    /// <summary>
    /// Computed once per process. For a process named "Sync" this is "Sync.exe", and OnFetchData
    /// compares the end of the requesting image path against it.
    /// </summary>
    private static readonly string _currentProcessName = $"{Process.GetCurrentProcess().ProcessName}.exe";

    private readonly ILogger _logger;
    private readonly ISyncRootSettingsService _syncRootSettingsService;
    private readonly IFetchDataService _fetchDataService;
    private readonly IDeleteLocalItemService _deleteLocalItemService;
    private readonly IHandleRenameService _handleRenameService;

    /// <summary>
    /// Held in a field so the callback delegates stay referenced for as long as this object lives,
    /// not just during the connect call.
    /// </summary>
    private readonly CF_CALLBACK_REGISTRATION[] _callbackTable;

    /// <summary>
    /// A default value means "not connected", which is what DisconnectSyncRootTransferCallbacks
    /// tests.
    /// </summary>
    private CF_CONNECTION_KEY _connectionKey;
    /// <summary>
    /// Once set, HandleEvent drops incoming callbacks after logging them.
    /// </summary>
    private bool _disposed;

    public CloudSyncEventsService(
        ILogger logger, ISyncRootSettingsService syncRootSettingsService,
        IFetchDataService fetchDataService, IDeleteLocalItemService deleteLocalItemService,
        IHandleRenameService handleRenameService)
    {
        _logger = logger;
        _syncRootSettingsService = syncRootSettingsService;
        _fetchDataService = fetchDataService;
        _deleteLocalItemService = deleteLocalItemService;
        _handleRenameService = handleRenameService;

        // The table ends with CF_CALLBACK_REGISTRATION_END, which the Cloud Files API uses as the
        // terminator. Each entry wraps its handler in HandleEvent with the matching parameter
        // struct type.
        _callbackTable =
        [
            new ()
            {
                Type = CF_CALLBACK_TYPE.CF_CALLBACK_TYPE_FETCH_DATA,
                Callback = (in CF_CALLBACK_INFO ci, in CF_CALLBACK_PARAMETERS cp) =>
                    HandleEvent<CF_CALLBACK_PARAMETERS.FETCHDATA>(OnFetchData, ci, cp)
            },
            new ()
            {
                Type = CF_CALLBACK_TYPE.CF_CALLBACK_TYPE_NOTIFY_DELETE,
                Callback = (in CF_CALLBACK_INFO ci, in CF_CALLBACK_PARAMETERS cp) =>
                    HandleEvent<CF_CALLBACK_PARAMETERS.DELETE>(OnNotifyDelete, ci, cp)
            },
            new ()
            {
                Type = CF_CALLBACK_TYPE.CF_CALLBACK_TYPE_NOTIFY_RENAME,
                Callback = (in CF_CALLBACK_INFO ci, in CF_CALLBACK_PARAMETERS cp) =>
                    HandleEvent<CF_CALLBACK_PARAMETERS.RENAME>(OnNotifyRename, ci, cp)
            },
            CF_CALLBACK_REGISTRATION.CF_CALLBACK_REGISTRATION_END
        ];
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // The flag is set before disconnecting, so callbacks that arrive while the disconnect runs
        // return early.
        _disposed = true;
        DisconnectSyncRootTransferCallbacks();
    }

    public void ConnectSyncRootTransferCallbacks()
    {
        // With BLOCK_SELF_IMPLICIT_HYDRATION, reads by this process do not trigger implicit
        // hydration. A failing HRESULT throws and leaves _connectionKey unchanged.
        CfConnectSyncRoot(_syncRootSettingsService.SyncRootPath, _callbackTable, default, CF_CONNECT_FLAGS.CF_CONNECT_FLAG_BLOCK_SELF_IMPLICIT_HYDRATION, out var connectionKey).ThrowIfFailed();

        _connectionKey = connectionKey;
    }

    public void DisconnectSyncRootTransferCallbacks()
    {
        // The key is reset after disconnecting, so repeated calls, including from Dispose, do
        // nothing.
        if (!_connectionKey.Equals(default(CF_CONNECTION_KEY)))
        {
            CfDisconnectSyncRoot(_connectionKey).ThrowIfFailed();
            _connectionKey = default;
        }
    }

    protected virtual void HandleEvent<T>(Action<CloudSyncCallbackEventArgs<T>> callback, in CF_CALLBACK_INFO callbackInfo, in CF_CALLBACK_PARAMETERS callbackParameters) where T : struct
    {
        CloudSyncCallbackEventArgs<T> callbackArguments = new(callbackInfo, callbackParameters);

        if (Debugger.IsAttached)
        {
            // Falls back to the normalized path when the identity blob does not read as a string.
            string? fileName = Marshal.PtrToStringUni(callbackInfo.FileIdentity) ?? callbackArguments.NormalizedPath;
            _logger.LogDebug("{FuncName}<{FuncType}> for '{FileId}' name '{FileIdentifier}' with size {FileSize}"
                            , nameof(HandleEvent), typeof(T).Name, callbackInfo.FileId, fileName, callbackArguments.FileSize);
        }

        _logger.LogInformation("{FuncName}<{FuncType}> for '{FileId}'", nameof(HandleEvent), typeof(T).Name, callbackInfo.FileId);

        if (_disposed)
        {
            return;
        }

        if (callbackArguments.FileIdentity.IsInvalid)
        {
            return;
        }

        // Handlers that await return at their first await, so the checks below see only what was
        // set before that point.
        callback.Invoke(callbackArguments);

        // CfExecute runs only when the handler set both an operation type and its parameters.
        // Otherwise the handler completes the operation itself.
        if (callbackArguments.OperationType == default)
        {
            return;
        }

        if (callbackArguments.OpParam is not CF_OPERATION_PARAMETERS opParam)
        {
            return;
        }

        CF_OPERATION_INFO opInfo = callbackArguments.MakeOpInfo(callbackArguments.OperationType);
        CfExecute(ref opInfo, ref opParam).ThrowIfFailed();
    }

    private async void OnFetchData(CloudSyncCallbackEventArgs<CF_CALLBACK_PARAMETERS.FETCHDATA> evArgs)
    {
        string? filePath = Marshal.PtrToStringUni(evArgs.FileIdentity);

        if (filePath == null)
        {
            return;
        }

        // The transfer-data operation info is built from this callback's info so the hydration
        // handler can answer this specific request.
        TransferDataWrapper dataWrapper = new(evArgs.MakeOpInfo(CF_OPERATION_TYPE.CF_OPERATION_TYPE_TRANSFER_DATA));
        PlaceholderHydrationHandler hydrationHandler = new(dataWrapper);

        hydrationHandler.ResetStatus();

        try
        {
            // The second argument is true when no process info is given, or when the requester's
            // image path does not end with this process's executable name. For example, a path
            // ending "\Explorer.exe" counts as another process. Exceptions are logged and not
            // rethrown.
            await _fetchDataService.FetchData(filePath, evArgs.ProcessInfo is not CF_PROCESS_INFO pInfo || !pInfo.ImagePath.EndsWith(_currentProcessName), hydrationHandler);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "{FuncName} failed for '{FilePath}'", nameof(OnFetchData), filePath);
        }
    }

    private async void OnNotifyRename(CloudSyncCallbackEventArgs<CF_CALLBACK_PARAMETERS.RENAME> evArgs)
    {
        string? filePath = Marshal.PtrToStringUni(evArgs.FileIdentity);

        if (filePath == null)
        {
            return;
        }

        // An ACK_RENAME operation is prepared for the rename handler. Source and target paths come
        // from the callback.
        CF_OPERATION_INFO info = evArgs.MakeOpInfo(CF_OPERATION_TYPE.CF_OPERATION_TYPE_ACK_RENAME);
        PlaceholderRenameHandler renameHandler = new(info);
        try
        {
            await _handleRenameService.HandleLocalRename(filePath, evArgs.NormalizedPath, evArgs.ParamData.TargetPath, renameHandler);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "{FuncName} failed for '{FilePath}'", nameof(OnNotifyRename), filePath);
        }
    }

    private void OnNotifyDelete(CloudSyncCallbackEventArgs<CF_CALLBACK_PARAMETERS.DELETE> evArgs)
    {
        // Unlike the other handlers, this one is synchronous and does not need a readable file
        // identity string.
        CF_OPERATION_INFO opInfo = evArgs.MakeOpInfo(CF_OPERATION_TYPE.CF_OPERATION_TYPE_ACK_DELETE);
        PlaceholderDeleteHandler deleteHandler = new(opInfo);

        _deleteLocalItemService.HandleLocalDelete(evArgs.NormalizedPath, deleteHandler);
    }

}
