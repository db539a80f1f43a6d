using System;
using System.Runtime.InteropServices;
using Vanara.PInvoke;
using static Vanara.PInvoke.Shell32;

namespace Drabevex.Drive.Utilities;

internal static partial class NativeLibraryImports
{
    /// <summary>
    /// From https://github.com/dahall/Vanara/issues/130
    /// </summary>
    [LibraryImport("shell32.dll", StringMarshalling = StringMarshalling.Utf16)]
    internal static partial void SHChangeNotify(SHCNE wEventId, SHCNF uFlags, string? dwItem1, IntPtr dwItem2);
}
