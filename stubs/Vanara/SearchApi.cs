// Stand-in for the NuGet package Vanara.PInvoke.SearchApi (not served): the Windows Search COM
// coclass CSearchManager and the interfaces ISearchManager, ISearchCatalogManager and
// ISearchCrawlScopeManager (searchapi.h), with only the methods 007_DrabevexDrive calls. Methods
// before a called one are kept as placeholders, named after the SDK method, so the called ones sit
// in their vtable slots; they are never called. Runs only on Windows.
using System.Runtime.InteropServices;

namespace Vanara.PInvoke;

public static class SearchApi
{
    /// <summary>fFollowFlags of ISearchCrawlScopeManager.AddDefaultScopeRule.</summary>
    [Flags]
    public enum FOLLOW_FLAGS : uint
    {
        FF_INDEXCOMPLEXURLS = 0x1,
    }

    [ComImport, Guid("7D096C5F-AC08-4F1F-BEB7-5C22C517CE39"), ClassInterface(ClassInterfaceType.None)]
    public class CSearchManager
    {
    }

    [ComImport, Guid("AB310581-AC80-11D1-8DF3-00C04FB6EF69"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISearchManager
    {
        void _GetIndexerVersionStr();
        void _GetIndexerVersion();
        void _GetParameter();
        void _SetParameter();
        void _get_ProxyName();
        void _get_BypassList();
        void _SetProxy();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISearchCatalogManager GetCatalog([MarshalAs(UnmanagedType.LPWStr)] string pszCatalog);
    }

    [ComImport, Guid("AB310581-AC80-11D1-8DF3-00C04FB6EF50"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISearchCatalogManager
    {
        void _get_Name();
        void _GetParameter();
        void _SetParameter();
        void _GetCatalogStatus();
        void _Reset();
        void _Reindex();
        void _ReindexMatchingURLs();
        void _ReindexSearchRoot();
        void _put_ConnectTimeout();
        void _get_ConnectTimeout();
        void _put_DataTimeout();
        void _get_DataTimeout();
        void _NumberOfItems();
        void _NumberOfItemsToIndex();
        void _URLBeingIndexed();
        void _GetURLIndexingState();
        void _GetPersistentItemsChangedSink();
        void _RegisterViewForNotification();
        void _GetItemsChangedSink();
        void _UnregisterViewForNotification();
        void _SetExtensionClusion();
        void _EnumerateExcludedExtensions();
        void _GetQueryHelper();
        void _put_DiacriticSensitivity();
        void _get_DiacriticSensitivity();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISearchCrawlScopeManager GetCrawlScopeManager();
    }

    [ComImport, Guid("AB310581-AC80-11D1-8DF3-00C04FB6EF55"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISearchCrawlScopeManager
    {
        void AddDefaultScopeRule([MarshalAs(UnmanagedType.LPWStr)] string pszURL, [MarshalAs(UnmanagedType.Bool)] bool fInclude, FOLLOW_FLAGS fFollowFlags);
        void _AddRoot();
        void _RemoveRoot();
        void _EnumerateRoots();
        void _AddHierarchicalScope();
        void _AddUserScopeRule();
        void _RemoveScopeRule();
        void _EnumerateScopeRules();
        void _HasParentScopeRule();
        void _HasChildScopeRule();
        void _IncludedInCrawlScope();
        void _IncludedInCrawlScopeEx();
        void _RevertToDefaultScopes();
        void SaveAll();
    }
}
