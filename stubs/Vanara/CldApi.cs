// Stand-in for the NuGet package Vanara.PInvoke.CldApi (not served): the Cloud Filter API of
// cldapi.dll (cfapi.h), with only the functions, structures, enums, enum values and the delegate
// that 007_DrabevexDrive uses. Declared after the Windows SDK documentation; runs only on Windows.
using System.Runtime.InteropServices;
using static Vanara.PInvoke.Kernel32;

namespace Vanara.PInvoke;

public static class CldApi
{
    private const string Lib = "cldapi.dll";

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate void CF_CALLBACK(in CF_CALLBACK_INFO CallbackInfo, in CF_CALLBACK_PARAMETERS CallbackParameters);

    /// <summary>
    /// Only the callback types registered here and the NONE value that ends a table are declared;
    /// cfapi.h and Vanara also define validate, cancel, placeholder-fetch, open and close,
    /// dehydrate and the completion notifications, which code against this stub can reach only
    /// through a cast.
    /// </summary>
    public enum CF_CALLBACK_TYPE : uint
    {
        CF_CALLBACK_TYPE_FETCH_DATA = 0,
        CF_CALLBACK_TYPE_NOTIFY_DELETE = 9,
        CF_CALLBACK_TYPE_NOTIFY_RENAME = 11,
        CF_CALLBACK_TYPE_NONE = 0xffffffff,
    }

    /// <summary>
    /// Only the self-hydration block flag is declared; cfapi.h and Vanara also carry
    /// CF_CONNECT_FLAG_NONE, CF_CONNECT_FLAG_REQUIRE_PROCESS_INFO and
    /// CF_CONNECT_FLAG_REQUIRE_FULL_FILE_PATH.
    /// </summary>
    [Flags]
    public enum CF_CONNECT_FLAGS : uint
    {
        CF_CONNECT_FLAG_BLOCK_SELF_IMPLICIT_HYDRATION = 0x8,
    }

    /// <summary>
    /// The native enum also has retrieve-data, ack-data, restart-hydration, transfer-placeholders
    /// and ack-dehydrate operations; they are absent here, and CF_OPERATION_PARAMETERS below has no
    /// parameter blocks for them either.
    /// </summary>
    public enum CF_OPERATION_TYPE : uint
    {
        CF_OPERATION_TYPE_TRANSFER_DATA = 0,
        CF_OPERATION_TYPE_ACK_DELETE = 6,
        CF_OPERATION_TYPE_ACK_RENAME = 7,
    }

    [Flags]
    public enum CF_OPEN_FILE_FLAGS : uint
    {
        CF_OPEN_FILE_FLAG_NONE = 0,
        CF_OPEN_FILE_FLAG_EXCLUSIVE = 0x1,
    }

    [Flags]
    public enum CF_CONVERT_FLAGS : uint
    {
        CF_CONVERT_FLAG_MARK_IN_SYNC = 0x1,
    }

    [Flags]
    public enum CF_PLACEHOLDER_CREATE_FLAGS : uint
    {
        CF_PLACEHOLDER_CREATE_FLAG_DISABLE_ON_DEMAND_POPULATION = 0x1,
        CF_PLACEHOLDER_CREATE_FLAG_MARK_IN_SYNC = 0x2,
    }

    [Flags]
    public enum CF_CREATE_FLAGS : uint
    {
        CF_CREATE_FLAG_NONE = 0,
    }

    /// <summary>
    /// Unlike cfapi.h and Vanara, the unspecified, pinned, unpinned and inherit pin states are left
    /// out, so this stub names only exclusion.
    /// </summary>
    public enum CF_PIN_STATE : uint
    {
        CF_PIN_STATE_EXCLUDED = 3,
    }

    [Flags]
    public enum CF_SET_PIN_FLAGS : uint
    {
        CF_SET_PIN_FLAG_NONE = 0,
    }

    [Flags]
    public enum CF_UPDATE_FLAGS : uint
    {
        CF_UPDATE_FLAG_NONE = 0,
        CF_UPDATE_FLAG_MARK_IN_SYNC = 0x2,
        CF_UPDATE_FLAG_DEHYDRATE = 0x4,
    }

    [Flags]
    public enum CF_HYDRATE_FLAGS : uint
    {
        CF_HYDRATE_FLAG_NONE = 0,
    }

    /// <summary>
    /// CF_IN_SYNC_STATE_NOT_IN_SYNC from cfapi.h is not declared, so this stub can name only the
    /// in-sync state.
    /// </summary>
    public enum CF_IN_SYNC_STATE : uint
    {
        CF_IN_SYNC_STATE_IN_SYNC = 1,
    }

    [Flags]
    public enum CF_SET_IN_SYNC_FLAGS : uint
    {
        CF_SET_IN_SYNC_FLAG_NONE = 0,
    }

    public enum CF_SYNC_ROOT_INFO_CLASS : uint
    {
        CF_SYNC_ROOT_INFO_BASIC = 0,
    }

    [Flags]
    public enum CF_OPERATION_ACK_DELETE_FLAGS : uint
    {
        CF_OPERATION_ACK_DELETE_FLAG_NONE = 0,
    }

    [Flags]
    public enum CF_OPERATION_ACK_RENAME_FLAGS : uint
    {
        CF_OPERATION_ACK_RENAME_FLAG_NONE = 0,
    }

    /// <summary>Opaque key of a sync root connection (a LONGLONG in cfapi.h).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CF_CONNECTION_KEY
    {
        private long Internal;
    }

    /// <summary>LARGE_INTEGER in cfapi.h.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CF_TRANSFER_KEY
    {
        private long Internal;
    }

    /// <summary>LARGE_INTEGER in cfapi.h.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CF_REQUEST_KEY
    {
        private long Internal;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct CF_CALLBACK_INFO
    {
        public uint StructSize;
        public CF_CONNECTION_KEY ConnectionKey;
        public IntPtr CallbackContext;
        public string VolumeGuidName;
        public string VolumeDosName;
        public uint VolumeSerialNumber;
        public long SyncRootFileId;
        public IntPtr SyncRootIdentity;
        public uint SyncRootIdentityLength;
        public long FileId;
        public long FileSize;
        public IntPtr FileIdentity;
        public uint FileIdentityLength;
        public string NormalizedPath;
        public CF_TRANSFER_KEY TransferKey;
        public byte PriorityHint;
        /// <summary>Pointer to a CORRELATION_VECTOR.</summary>
        public IntPtr CorrelationVector;
        /// <summary>Pointer to a CF_PROCESS_INFO, or zero.</summary>
        public IntPtr ProcessInfo;
        public CF_REQUEST_KEY RequestKey;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct CF_PROCESS_INFO
    {
        public uint StructSize;
        public uint ProcessId;
        public string ImagePath;
        public string PackageName;
        public string ApplicationId;
        public string CommandLine;
        public uint SessionId;
    }

    /// <summary>
    /// ParamSize followed by a union of per-callback parameter blocks; the union starts at offset 8
    /// and its largest member (FetchData) takes 56 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 64)]
    public unsafe struct CF_CALLBACK_PARAMETERS
    {
        [FieldOffset(0)]
        public uint ParamSize;

        [FieldOffset(8)]
        private fixed byte _union[56];

        /// <summary>Reads the union as the parameter block of one callback type.</summary>
        public T GetParam<T>() where T : struct
        {
            fixed (byte* p = _union)
            {
                return Marshal.PtrToStructure<T>((IntPtr)p);
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct FETCHDATA
        {
            public uint Flags;
            public long RequiredFileOffset;
            public long RequiredLength;
            public long OptionalFileOffset;
            public long OptionalLength;
            public long LastDehydrationTime;
            public uint LastDehydrationReason;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct DELETE
        {
            public uint Flags;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct RENAME
        {
            public uint Flags;
            public string TargetPath;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct CF_CALLBACK_REGISTRATION
    {
        public CF_CALLBACK_TYPE Type;
        public CF_CALLBACK? Callback;

        /// <summary>The entry that ends a callback table (CF_CALLBACK_REGISTRATION_END).</summary>
        public static readonly CF_CALLBACK_REGISTRATION CF_CALLBACK_REGISTRATION_END = new() { Type = CF_CALLBACK_TYPE.CF_CALLBACK_TYPE_NONE };
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct CF_OPERATION_INFO
    {
        public uint StructSize;
        public CF_OPERATION_TYPE Type;
        public CF_CONNECTION_KEY ConnectionKey;
        public CF_TRANSFER_KEY TransferKey;
        /// <summary>Pointer to a CORRELATION_VECTOR.</summary>
        public IntPtr CorrelationVector;
        /// <summary>Pointer to a CF_SYNC_STATUS, or zero.</summary>
        public IntPtr SyncStatus;
        public CF_REQUEST_KEY RequestKey;
    }

    /// <summary>
    /// ParamSize followed by a union of per-operation parameter blocks; the union starts at offset 8
    /// and its largest member (RetrieveData) takes 40 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 48)]
    public unsafe struct CF_OPERATION_PARAMETERS
    {
        [FieldOffset(0)]
        public uint ParamSize;

        [FieldOffset(8)]
        private fixed byte _union[40];

        /// <summary>
        /// Builds the parameters of one operation; ParamSize is the union's offset plus the size of
        /// that operation's block (CF_SIZE_OF_OP_PARAM).
        /// </summary>
        public static CF_OPERATION_PARAMETERS Create<T>(T paramBlock) where T : struct
        {
            var result = new CF_OPERATION_PARAMETERS { ParamSize = (uint)(8 + Marshal.SizeOf<T>()) };
            Marshal.StructureToPtr(paramBlock, (IntPtr)result._union, false);
            return result;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct TRANSFERDATA
        {
            public uint Flags;
            public NTStatus CompletionStatus;
            public IntPtr Buffer;
            public long Offset;
            public long Length;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct ACKDELETE
        {
            public CF_OPERATION_ACK_DELETE_FLAGS Flags;
            public NTStatus CompletionStatus;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct ACKRENAME
        {
            public CF_OPERATION_ACK_RENAME_FLAGS Flags;
            public NTStatus CompletionStatus;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct CF_FS_METADATA
    {
        public FILE_BASIC_INFO BasicInfo;
        public long FileSize;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct CF_PLACEHOLDER_CREATE_INFO
    {
        public string RelativeFileName;
        public CF_FS_METADATA FsMetadata;
        public IntPtr FileIdentity;
        public uint FileIdentityLength;
        public CF_PLACEHOLDER_CREATE_FLAGS Flags;
        public HRESULT Result;
        public long CreateUsn;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct CF_FILE_RANGE
    {
        public long StartingOffset;
        public long Length;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct CF_SYNC_ROOT_BASIC_INFO
    {
        public long SyncRootFileId;
    }

    /// <summary>The protected handle of CfOpenFileWithOplock; released with CfCloseHandle.</summary>
    public class SafeHCFFILE : SafeHANDLE
    {
        public SafeHCFFILE() : base() { }

        protected override bool InternalReleaseHandle()
        {
            CfCloseHandle(handle);
            return true;
        }
    }

    [DllImport(Lib, CharSet = CharSet.Unicode, ExactSpelling = true)]
    public static extern HRESULT CfConnectSyncRoot(string SyncRootPath, [In] CF_CALLBACK_REGISTRATION[] CallbackTable, IntPtr CallbackContext, CF_CONNECT_FLAGS ConnectFlags, out CF_CONNECTION_KEY ConnectionKey);

    [DllImport(Lib, ExactSpelling = true)]
    public static extern HRESULT CfDisconnectSyncRoot(CF_CONNECTION_KEY ConnectionKey);

    [DllImport(Lib, ExactSpelling = true)]
    public static extern HRESULT CfExecute(ref CF_OPERATION_INFO OpInfo, ref CF_OPERATION_PARAMETERS OpParams);

    [DllImport(Lib, CharSet = CharSet.Unicode, ExactSpelling = true)]
    public static extern HRESULT CfOpenFileWithOplock(string FilePath, CF_OPEN_FILE_FLAGS Flags, out SafeHCFFILE ProtectedHandle);

    [DllImport(Lib, ExactSpelling = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern bool CfReferenceProtectedHandle(SafeHCFFILE ProtectedHandle);

    [DllImport(Lib, ExactSpelling = true)]
    public static extern void CfReleaseProtectedHandle(SafeHCFFILE ProtectedHandle);

    [DllImport(Lib, ExactSpelling = true)]
    public static extern HFILE CfGetWin32HandleFromProtectedHandle(SafeHCFFILE ProtectedHandle);

    [DllImport(Lib, ExactSpelling = true)]
    private static extern void CfCloseHandle(IntPtr FileHandle);

    [DllImport(Lib, ExactSpelling = true)]
    public static extern HRESULT CfConvertToPlaceholder(HFILE FileHandle, IntPtr FileIdentity, uint FileIdentityLength, CF_CONVERT_FLAGS ConvertFlags, out long ConvertUsn, IntPtr Overlapped = default);

    [DllImport(Lib, CharSet = CharSet.Unicode, ExactSpelling = true)]
    public static extern HRESULT CfCreatePlaceholders(string BaseDirectoryPath, [In, Out] CF_PLACEHOLDER_CREATE_INFO[] PlaceholderArray, uint PlaceholderCount, CF_CREATE_FLAGS CreateFlags, out uint EntriesProcessed);

    [DllImport(Lib, ExactSpelling = true)]
    public static extern HRESULT CfSetPinState(HFILE FileHandle, CF_PIN_STATE PinState, CF_SET_PIN_FLAGS PinFlags, IntPtr Overlapped = default);

    [DllImport(Lib, ExactSpelling = true)]
    public static extern HRESULT CfUpdatePlaceholder(HFILE FileHandle, ref CF_FS_METADATA FsMetadata, IntPtr FileIdentity, uint FileIdentityLength, [In] CF_FILE_RANGE[] DehydrateRangeArray, uint DehydrateRangeCount, CF_UPDATE_FLAGS UpdateFlags, ref long UpdateUsn, IntPtr Overlapped);

    [DllImport(Lib, ExactSpelling = true)]
    public static extern HRESULT CfHydratePlaceholder(HFILE FileHandle, long StartingOffset, long Length, CF_HYDRATE_FLAGS HydrateFlags, IntPtr Overlapped = default);

    [DllImport(Lib, ExactSpelling = true)]
    public static extern HRESULT CfSetInSyncState(HFILE FileHandle, CF_IN_SYNC_STATE InSyncState, CF_SET_IN_SYNC_FLAGS InSyncFlags, IntPtr InSyncUsn = default);

    [DllImport(Lib, ExactSpelling = true)]
    public static extern HRESULT CfReportProviderProgress(CF_CONNECTION_KEY ConnectionKey, CF_TRANSFER_KEY TransferKey, long ProviderProgressTotal, long ProviderProgressCompleted);

    [DllImport(Lib, CharSet = CharSet.Unicode, ExactSpelling = true)]
    public static extern HRESULT CfGetSyncRootInfoByPath(string FilePath, CF_SYNC_ROOT_INFO_CLASS InfoClass, IntPtr InfoBuffer, uint InfoBufferLength, out uint ReturnedLength);
}
