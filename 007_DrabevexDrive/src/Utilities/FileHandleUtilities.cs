/*
 * Disposes a cloud-filter file handle only if it exists, is non-null and is still open, so
 * repeated or null calls do nothing.
 */
using Vanara.PInvoke;
using static Vanara.PInvoke.CldApi;

namespace Drabevex.Drive.Utilities;

internal static class FileHandleUtilities
{
    internal static void CloseFileHandle(SafeHCFFILE fileHandle)
    {
        if (fileHandle != null && !fileHandle.IsNull && !fileHandle.IsClosed)
        {
            fileHandle.Dispose();
        }
    }
}
