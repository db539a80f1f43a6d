/*
 * String keys under which UI settings are stored. Because they are const, each value is copied
 * into callers at compile time, so changing a value changes which stored setting callers read.
 */
namespace PT_Shared
{
    public static class PT_Constants
    {
        public const string UI_Settings_User = "User";

        public const string UI_Settings_ExcludeExtensions = "ExcludeExtensions";
        public const string UI_Settings_ExcludeHiddenFiles = "ExcludeHiddenFiles";
        public const string UI_Settings_ExtensionsList = "ExtensionsList";
        public const string UI_Settings_BIMExtenstoinsArray = "BIMExtenstoinsArray";
        public const string UI_Settings_SyncDateTime = "SyncDateTime";
        public const string UI_Settings_MappingWindowWidth = "MappingWindowWidth";
        public const string UI_Settings_MappingWindowHeight = "MappingWindowHeight";
    }
}
