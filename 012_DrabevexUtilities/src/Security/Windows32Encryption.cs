/*
 * Wraps two Windows native protection APIs, one for strings and one for byte arrays, through
 * P/Invoke. The CredProtect pair turns a credential string into a protected string and back. Each
 * of those methods calls the native function twice: once to learn the needed character count, then
 * again with a buffer of that size. The DPAPI pair copies managed byte arrays, and optional
 * entropy, into unmanaged memory described by DataBlob. It then calls CryptProtectData or
 * CryptUnprotectData, copies the output into a new array and releases the unmanaged pointers in a
 * finally block. A native failure becomes an Exception that carries the Win32 error code.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Drabevex.Utilities.Security;

/// <summary>
/// Provides static methods to protect and unprotect data using the Windows CredProtect and Data Protection (DPAPI) APIs.
/// </summary>
public static class Windows32Encryption
{
    /// <summary>
    /// The numeric values matter more than the names, because CredProtect writes its protection
    /// kind into an out parameter that is read as this enum.
    /// </summary>
    public enum CredentialProtectionType
    {
        Unprotected = 0,
        UserProtection = 1,
        LocalMachineProtection = 2
    }

    /// <summary>
    /// SetLastError = true lets the callers read the native failure code through
    /// Marshal.GetLastWin32Error after a false return.
    /// </summary>
    [DllImport("advapi32.dll", EntryPoint = "CredProtectW", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern bool CredProtect(
        bool fAsSelf,
        string pszCredentials,
        int cchCredentials,
        StringBuilder pszProtectedCredentials,
        ref int pcchMaxChars,
        out CredentialProtectionType ProtectionType);

    [DllImport("advapi32.dll", EntryPoint = "CredUnprotectW", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern bool CredUnprotect(
        bool fAsSelf,
        string pszProtectedCredentials,
        int cchProtectedCredentials,
        StringBuilder pszCredentials,
        ref int pcchMaxChars);

    /// <summary>
    /// The sequential layout matches the native blob: a byte count followed by a pointer to the
    /// bytes. cbData always counts bytes, whatever the data holds.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct DataBlob
    {
        public int cbData;
        public IntPtr pbData;
    }

    [DllImport("Crypt32.dll", SetLastError = true, CharSet = CharSet.Auto)]
    private static extern bool CryptProtectData(
        ref DataBlob pDataIn,
        string szDataDescr,
        ref DataBlob pOptionalEntropy,
        IntPtr pvReserved,
        IntPtr pPromptStruct,
        int dwFlags,
        ref DataBlob pDataOut);

    /// <summary>
    /// The description comes back as memory allocated on the native side, so it is declared as an
    /// out IntPtr rather than a string and is converted by hand in UnprotectInUserSecurityContext.
    /// </summary>
    [DllImport("Crypt32.dll", SetLastError = true, CharSet = CharSet.Auto)]
    private static extern bool CryptUnprotectData(
        ref DataBlob pDataIn,
        out IntPtr ppszDataDescr,
        ref DataBlob pOptionalEntropy,
        IntPtr pvReserved,
        IntPtr pPromptStruct,
        int dwFlags,
        ref DataBlob pDataOut);


    /// <summary>
    /// Returns the protected form of credential and reports through protectionType which protection
    /// the native call applied. credential must not be null, because its Length is read before
    /// either call. An empty string still goes through both native calls.
    /// </summary>
    public static string ProtectInSessionContext(string credential, bool asSelf, out CredentialProtectionType protectionType)
    {
        int size = 0;
        protectionType = CredentialProtectionType.Unprotected;


        // Determine the required buffer size
        CredProtect(asSelf, credential, credential.Length, new StringBuilder(), ref size, out _);

        // The first call's boolean result is discarded. Only size, updated through ref, matters,
        // and it gives this buffer enough capacity for the second call to write the protected
        // text.
        var protectedCredential = new StringBuilder(size);

        // Protect the credential
        if (!CredProtect(asSelf, credential, credential.Length, protectedCredential, ref size, out protectionType))
        {
            // Callers see only the base Exception type, and the Win32 error code appears only in
            // the message text.
            throw new Exception($"Failed to protect credential. Error code: {Marshal.GetLastWin32Error()}");
        }

        return protectedCredential.ToString();
    }

    /// <summary>
    /// Reverses ProtectInSessionContext with the same two-call pattern: the first call only updates
    /// size, and the second fills a StringBuilder of that capacity. protectedCredential must not be
    /// null.
    /// </summary>
    public static string UnprotectInSessionContext(string protectedCredential, bool asSelf)
    {
        int size = 0;

        // Determine the required buffer size
        CredUnprotect(asSelf, protectedCredential, protectedCredential.Length, new StringBuilder(), ref size);

        var credential = new StringBuilder(size);

        // Unprotect the credential
        if (!CredUnprotect(asSelf, protectedCredential, protectedCredential.Length, credential, ref size))
        {
            throw new Exception($"Failed to unprotect credential. Error code: {Marshal.GetLastWin32Error()}");
        }
        return credential.ToString();
    }

    /// <summary>
    /// Encrypts data with CryptProtectData, passing description as the stored data description and
    /// optionalEntropy as extra secret input, with flags 0 and no prompt structure. Each input
    /// array is copied into newly allocated unmanaged memory so the native call gets a fixed
    /// pointer.
    /// </summary>
    public static byte[] ProtectInUserSecurityContext(byte[] data, string description, byte[]? optionalEntropy = null)
    {
        var dataIn = new DataBlob();
        var dataOut = new DataBlob();
        // Stays zeroed when no entropy is supplied, so the native call receives a blob with a zero
        // count and a null pointer.
        var optionalEntropyBlob = new DataBlob();

        try
        {
            // data must not be null. Its Length is read here, inside the try, so a null input
            // throws before anything is allocated and the finally block frees nothing.
            dataIn.pbData = Marshal.AllocHGlobal(data.Length);
            dataIn.cbData = data.Length;
            Marshal.Copy(data, 0, dataIn.pbData, data.Length);

            if (optionalEntropy != null)
            {
                optionalEntropyBlob.pbData = Marshal.AllocHGlobal(optionalEntropy.Length);
                optionalEntropyBlob.cbData = optionalEntropy.Length;
                Marshal.Copy(optionalEntropy, 0, optionalEntropyBlob.pbData, optionalEntropy.Length);
            }

            if (!CryptProtectData(ref dataIn, description, ref optionalEntropyBlob, IntPtr.Zero, IntPtr.Zero, 0, ref dataOut))
            {
                int error = Marshal.GetLastWin32Error();
                throw new Exception($"CryptProtectData failed. Error code: {error}");
            }

            // The array length comes from the cbData value set by the native call, so the result
            // is exactly as long as the protected payload.
            var returnValue = new byte[dataOut.cbData];
            Marshal.Copy(dataOut.pbData, returnValue, 0, dataOut.cbData);
            return returnValue;
        }
        finally
        {
            // Each pointer is compared with IntPtr.Zero because an exception can leave any of them
            // unassigned. The default DataBlob values keep the pointers zero until they are set.
            if (dataIn.pbData != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(dataIn.pbData);
            }

            if (optionalEntropyBlob.pbData != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(optionalEntropyBlob.pbData);
            }

            if (dataOut.pbData != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(dataOut.pbData);
            }
        }
    }

    /// <summary>
    /// Decrypts bytes produced by ProtectInUserSecurityContext and returns the plaintext, along
    /// with the description stored at protection time through description. The entropy given here
    /// must equal the entropy used when protecting.
    /// </summary>
    public static byte[] UnprotectInUserSecurityContext(byte[] data, out string description, byte[]? optionalEntropy = null)
    {
        var dataIn = new DataBlob();
        var dataOut = new DataBlob();
        var optionalEntropyBlob = new DataBlob();
        // Starts at zero so the finally block can tell whether the native call handed back a
        // description pointer.
        var descriptionPtr = IntPtr.Zero;

        try
        {
            dataIn.pbData = Marshal.AllocHGlobal(data.Length);
            dataIn.cbData = data.Length;
            Marshal.Copy(data, 0, dataIn.pbData, data.Length);

            if (optionalEntropy != null)
            {
                optionalEntropyBlob.pbData = Marshal.AllocHGlobal(optionalEntropy.Length);
                optionalEntropyBlob.cbData = optionalEntropy.Length;
                Marshal.Copy(optionalEntropy, 0, optionalEntropyBlob.pbData, optionalEntropy.Length);
            }

            if (!CryptUnprotectData(ref dataIn, out descriptionPtr, ref optionalEntropyBlob, IntPtr.Zero, IntPtr.Zero, 0,
                    ref dataOut))
            {
                int error = Marshal.GetLastWin32Error();
                throw new Exception($"CryptUnprotectData failed. Error code: {error}");
            }

            var returnValue = new byte[dataOut.cbData];
            Marshal.Copy(dataOut.pbData, returnValue, 0, dataOut.cbData);
            // A null conversion becomes an empty string, so description is never null on a normal
            // return. It is assigned only on success, because every failure throws first.
            description = Marshal.PtrToStringUni(descriptionPtr) ?? string.Empty;
            return returnValue;
        }
        finally
        {
            if (dataIn.pbData != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(dataIn.pbData);
            }

            if (optionalEntropyBlob.pbData != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(optionalEntropyBlob.pbData);
            }

            if (dataOut.pbData != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(dataOut.pbData);
            }

            if (descriptionPtr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(descriptionPtr);
            }
        }
    }
}
