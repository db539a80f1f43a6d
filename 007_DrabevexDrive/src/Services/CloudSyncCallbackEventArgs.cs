/*
 * Wraps one Cloud Filter callback as event arguments. The constructor keeps a copy of the callback
 * info, wraps the sync-root and file identity blobs in memory handles, and pulls the typed
 * parameter member T out of the parameter union. Most properties read straight from that copy.
 * MakeOpInfo reuses the same connection, transfer and request keys and the correlation vector to
 * build the operation info a handler passes back when answering the callback.
 */
using System;
using System.Runtime.InteropServices;
using Vanara.Extensions;
using Vanara.InteropServices;
using Vanara.PInvoke;
using static Vanara.PInvoke.CldApi;

namespace Drabevex.Drive.Services;

public class CloudSyncCallbackEventArgs<T> : EventArgs where T : struct
{
    private readonly CF_CALLBACK_INFO _info;

    public CloudSyncCallbackEventArgs(in CF_CALLBACK_INFO callbackInfo, in CF_CALLBACK_PARAMETERS callbackParameters)
    {
        _info = callbackInfo;

        // The false argument means these handles do not own the memory, so disposing them never
        // frees the callback's identity buffers.
        SyncRootIdentity = new SafeHGlobalHandle(callbackInfo.SyncRootIdentity, (SizeT)callbackInfo.SyncRootIdentityLength, false);
        FileIdentity = new SafeHGlobalHandle(callbackInfo.FileIdentity, (SizeT)callbackInfo.FileIdentityLength, false);

        // Yields null when the callback carries a zero process-info pointer.
        ProcessInfo = callbackInfo.ProcessInfo.ToNullableStructure<CF_PROCESS_INFO>();

        // If GetParam throws, the exception is swallowed and ParamData keeps default(T).
        try
        {
            var param = callbackParameters;
            ParamData = param.GetParam<T>();
        }
        catch { /* intentionally left blank */ }
    }

    public IntPtr CallbackContext => _info.CallbackContext;

    public CF_CONNECTION_KEY ConnectionKey => _info.ConnectionKey;

    public CORRELATION_VECTOR? CorrelationVector => CorrelationVectorPointer.ToNullableStructure<CORRELATION_VECTOR>();

    public long FileId => _info.FileId;

    public SafeAllocatedMemoryHandle FileIdentity { get; }

    public long FileSize => _info.FileSize;

    public string NormalizedPath => _info.NormalizedPath;

    /// <summary>
    /// These setters are internal, so they stay at their defaults unless other code in the assembly
    /// sets them.
    /// </summary>
    public CF_OPERATION_TYPE OperationType { get; internal set; }

    public CF_OPERATION_PARAMETERS? OpParam { get; internal set; }

    public T ParamData { get; }

    public IntPtr CorrelationVectorPointer => _info.CorrelationVector;

    public byte PriorityHint => _info.PriorityHint;

    public CF_PROCESS_INFO? ProcessInfo { get; }

    public CF_REQUEST_KEY RequestKey => _info.RequestKey;

    public long SyncRootFileId => _info.SyncRootFileId;

    public SafeAllocatedMemoryHandle SyncRootIdentity { get; }

    public CF_TRANSFER_KEY TransferKey => _info.TransferKey;

    public string VolumeDosName => _info.VolumeDosName;

    public string VolumeGuidName => _info.VolumeGuidName;

    public uint VolumeSerialNumber => _info.VolumeSerialNumber;

    /// <summary>
    /// StructSize must equal the managed size of CF_OPERATION_INFO. SyncStatus defaults to a zero
    /// pointer when no status is supplied.
    /// </summary>
    public CF_OPERATION_INFO MakeOpInfo(CF_OPERATION_TYPE opType, nint syncStatus = default)
        => new()
        {
            StructSize = (uint)Marshal.SizeOf(typeof(CF_OPERATION_INFO)),
            Type = opType,
            ConnectionKey = ConnectionKey,
            TransferKey = TransferKey,
            CorrelationVector = CorrelationVectorPointer,
            RequestKey = RequestKey,
            SyncStatus = syncStatus
        };
}
