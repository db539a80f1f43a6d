/*
 * Reads, writes and deletes entries in the Windows Credential Manager through advapi32 P/Invoke,
 * keyed by a target name. Each call passes credential type 1, the value WriteCredential marks as
 * generic, so the three operations address the same entries. The password travels as UTF-16 bytes:
 * WriteCredential encodes it with Encoding.Unicode, and ReadCredential decodes it by turning the
 * byte count into a character count.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Drabevex.Utilities.Security;

public static class WindowsCredentialManager
{
    [DllImport("advapi32.dll", EntryPoint = "CredReadW", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool CredRead(string target, uint type, int reservedFlag, out IntPtr CredentialPtr);

    [DllImport("advapi32.dll", EntryPoint = "CredWriteW", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool CredWrite([In] ref Credential userCredential, [In] uint flags);

    [DllImport("advapi32.dll", SetLastError = true)]
    private static extern bool CredFree([In] IntPtr cred);

    [DllImport("advapi32.dll", EntryPoint = "CredDeleteW", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool CredDelete(string target, uint type, int flags);

    /// <summary>
    /// The sequential layout and Unicode strings make these fields line up with the native
    /// credential structure that CredRead returns and CredWrite accepts, so the field order must
    /// not change.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct Credential
    {
        public uint Flags;
        public uint Type;
        public string TargetName;
        public string Comment;
        public global::System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
        public uint CredentialBlobSize;
        public IntPtr CredentialBlob;
        public uint Persist;
        public uint AttributeCount;
        public IntPtr Attributes;
        public string TargetAlias;
        public string UserName;
    }

    /// <summary>
    /// Returns null whenever CredRead reports failure, for example when no entry exists for target.
    /// The native error code is not passed on to the caller.
    /// </summary>
    public static (string username, string password)? ReadCredential(string target)
    {
        if (CredRead(target, 1, 0, out var ptr))
        {
            try
            {
                var credential = (Credential)Marshal.PtrToStructure(ptr, typeof(Credential))!;
                // CredentialBlobSize is in bytes, and dividing it by 2 gives UTF-16 characters.
                // For example, a 16-byte blob reads back as an 8-character password.
                return (credential.UserName, Marshal.PtrToStringUni(credential.CredentialBlob, (int)credential.CredentialBlobSize / 2));
            }
            finally
            {
                // The native buffer is released only after the strings have been copied into
                // managed memory, so the returned tuple stays valid.
                CredFree(ptr);
            }
        }

        return null;
    }
    
    /// <summary>
    /// Reports success through CredWrite's boolean result rather than by throwing.
    /// </summary>
    public static bool WriteCredential(string target, string username, string password)
    {
        byte[] passwordBytes = Encoding.Unicode.GetBytes(password);
        var credential = new Credential
        {
            TargetName = target,
            UserName = username,
            CredentialBlob = Marshal.AllocHGlobal(passwordBytes.Length),
            CredentialBlobSize = (uint)passwordBytes.Length,
            Type = 1, // CRED_TYPE_GENERIC
            Persist = 2 // CRED_PERSIST_LOCAL_MACHINE
        };

        Marshal.Copy(passwordBytes, 0, credential.CredentialBlob, passwordBytes.Length);

        try
        {
            return CredWrite(ref credential, 0);
        }
        finally
        {
            // The buffer is freed after CredWrite returns, because the native call has finished
            // with it by then.
            Marshal.FreeHGlobal(credential.CredentialBlob);
        }
    }

    public static bool DeleteCredential(string target)
    {
        return CredDelete(target, 1, 0);
    }
}
