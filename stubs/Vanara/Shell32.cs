// Stand-in for the NuGet package Vanara.PInvoke.Shell32 (not served): SHGetSetFolderCustomSettings
// of shell32.dll (shlobj_core.h) with its structure and flags, and the SHChangeNotify event and flag
// enums (shlobj_core.h), with only the members 007_DrabevexDrive uses. Declared after the Windows SDK
// documentation; runs only on Windows.
using System.Runtime.InteropServices;

namespace Vanara.PInvoke;

public static class Shell32
{
    /// <summary>dwReadWrite of SHGetSetFolderCustomSettings.</summary>
    [Flags]
    public enum FCS : uint
    {
        FCS_READ = 0x1,
        FCS_FORCEWRITE = 0x2,
    }

    /// <summary>dwMask of SHFOLDERCUSTOMSETTINGS.</summary>
    [Flags]
    public enum FOLDERCUSTOMSETTINGSMASK : uint
    {
        FCSM_INFOTIP = 0x4,
        FCSM_ICONFILE = 0x10,
    }

    /// <summary>wEventId of SHChangeNotify.</summary>
    [Flags]
    public enum SHCNE : uint
    {
        SHCNE_ALLEVENTS = 0x7FFFFFFF,
    }

    /// <summary>uFlags of SHChangeNotify.</summary>
    [Flags]
    public enum SHCNF : uint
    {
        SHCNF_PATHW = 0x0005,
        SHCNF_FLUSH = 0x1000,
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct SHFOLDERCUSTOMSETTINGS
    {
        public uint dwSize;
        public FOLDERCUSTOMSETTINGSMASK dwMask;
        public IntPtr pvid;
        public string pszWebViewTemplate;
        public uint cchWebViewTemplate;
        public string pszWebViewTemplateVersion;
        public string pszInfoTip;
        public uint cchInfoTip;
        public IntPtr pclsid;
        public uint dwFlags;
        public string pszIconFile;
        public uint cchIconFile;
        public int iIconIndex;
        public string pszLogo;
        public uint cchLogo;

        /// <summary>The API requires dwSize to hold the size of the structure.</summary>
        public SHFOLDERCUSTOMSETTINGS()
        {
            dwSize = (uint)Marshal.SizeOf<SHFOLDERCUSTOMSETTINGS>();
        }
    }

    [DllImport("shell32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
    public static extern HRESULT SHGetSetFolderCustomSettings(ref SHFOLDERCUSTOMSETTINGS pfcs, string pszPath, FCS dwReadWrite);
}
