/*
 * Reads and writes the client's installer settings in the Windows registry, collects Windows
 * version and icon overlay details for diagnostics, and manages the current user's autostart
 * entry. Lookups go through OpenRegKeyForRead, which tries several hives and registry views and
 * then a WOW6432Node copy of the path. Writes go through OpenRegKeyForWrite, which fills every
 * view of the current user hive on both paths. The typed properties read the shared value names
 * below, so a new setting needs a constant and a property that calls one of these two methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace PT_Shared
{
    public static class PT_WinRegistry
    {
        /// <summary>
        /// Records where a registry value was found: the full key name, the view it was read
        /// through, and the raw value. OpenRegKeyForRead returns null rather than an instance when
        /// nothing is found.
        /// </summary>
        public class MsiInstallerRegKey
        {
            public MsiInstallerRegKey(string name, RegistryView registryView, object value)
            {
                Name = name;
                RegistryView = registryView;
                Value = value;
            }
            //
            // Zusammenfassung:
            //     Gets the name for this registry key.
            public string Name { get; }
            public RegistryView RegistryView { get; }
            public object Value { get; }
        }

        /// <summary>
        /// Default key path for installer values. It begins with SOFTWARE, which the read and write
        /// methods replace to build the WOW6432Node variant.
        /// </summary>
        public const string MSIRegistryPath = @"SOFTWARE\LORRATO\SecureBoxSync";

        /// <summary>
        /// Value names read under the installer key. Each is used by exactly one property below.
        /// </summary>
        internal const string regKeyVersion = "Version";
        internal const string regKeyInstalledLocation = "InstallLocation";

        internal const string regKeySyncFolder = "drabevexPath";
        internal const string regKeyMsiFeatureIconOverlay = "MsiFeatureIconOverlay";
        internal const string regKeyMsiFeatureMultiUser = "MultiUser";
        internal const string regKeyMsiFeatureDrabevexViewer = "MsiFeatureDrabevexViewer";
        internal const string regKeyIconOverlayEnabled = "IconOverlayEnabled";

        internal const string regKeySSOenabled = "SSOenable";
        internal const string regKeySSOtype = "SSOType";
        internal const string regKeySSOurl = "SSOUrl";

        /// <summary>
        /// Views are returned in lookup order: Default, then Registry32, and Registry64 only on a
        /// 64-bit OS. Readers stop at the first view that has the value, so Default takes priority.
        /// On 32-bit Windows the list has two views.
        /// </summary>
        private static IEnumerable<RegistryView> GetRegistryViews()
        {
            List<RegistryView> registryViews = new List<RegistryView>(new RegistryView[2]
            {
                RegistryView.Default,
                RegistryView.Registry32
            });
            if (Environment.Is64BitOperatingSystem)
            {
                registryViews.Add(RegistryView.Registry64);
            }

            return registryViews;
        }

        /// <summary>
        /// Returns the Windows product, edition and build values as a name-to-text map. If the
        /// CurrentVersion key cannot be opened, the map comes back empty. Any exception makes the
        /// method return null instead.
        /// </summary>
        public static IDictionary<string, string> GetFriendlyVersionsAsDictionary()
        {
            try
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                using (var realWinVersion =
                       Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", false))
                {
                    if (realWinVersion != null)
                    {
                        foreach (string key2 in new string[6]
                                 {
                                     "ProductName", "EditionID", "DisplayVersion", "CurrentVersion", "CurrentBuild",
                                     "CurrentBuildNumber"
                                 })
                        {
                            // A missing value becomes a null entry rather than being skipped, so
                            // all six names are always present once the key opens.
                            dict.Add(key2, realWinVersion.GetValue(key2)?.ToString());
                        }

                        // These two entries come from the runtime, not the registry, and are added
                        // only when the key opened.
                        dict.Add("OSVersion:", Environment.OSVersion.ToString());
                        dict.Add("Is64BitOperatingSystem:", Environment.Is64BitOperatingSystem.ToString());
                    }
                }

                return dict;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// For each registry view, lists the names of the subkeys under ShellIconOverlayIdentifiers
        /// in HKLM. A view whose key is missing gets no entry. Each view is a separate dictionary
        /// key, so the same identifiers may appear under several views. Any exception returns null.
        /// </summary>
        public static IDictionary<RegistryView, string[]> GetShellIconOverlayIdentifiers()
        {
            try
            {
                Dictionary<RegistryView, string[]> dict = new Dictionary<RegistryView, string[]>();
                foreach (RegistryView registryView in GetRegistryViews())
                {
                    using (RegistryKey baseKey =
                           RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registryView))
                    {
                        using (RegistryKey registryKey = baseKey.OpenSubKey(
                                   @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\ShellIconOverlayIdentifiers"))
                        {
                            if (registryKey != null)
                            {
                                string[] subKeyNames = registryKey.GetSubKeyNames();
                                dict.Add(registryView, subKeyNames != null ? subKeyNames.ToArray() : null);
                            }
                        }
                    }
                }

                return dict;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Finds the value named key under msiRegistryPath. It tries HKCU, then HKLM, and within
        /// each hive every view from GetRegistryViews; the first non-null value wins. It then
        /// retries through Registry.CurrentUser and Registry.LocalMachine, and finally retries the
        /// WOW6432Node form of the path. An empty or null key returns null without touching the
        /// registry.
        /// </summary>
        public static MsiInstallerRegKey OpenRegKeyForRead(string key, string msiRegistryPath = MSIRegistryPath)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            IEnumerable<RegistryView> registryViews = GetRegistryViews();
            List<RegistryHive> registryHives = new List<RegistryHive>();
            registryHives.Add(RegistryHive.CurrentUser);
            registryHives.Add(RegistryHive.LocalMachine);

            MsiInstallerRegKey value = null;
            foreach (RegistryHive registryHive in registryHives)
            {
                foreach (RegistryView registryView in registryViews)
                {
                    using (RegistryKey baseKey = RegistryKey.OpenBaseKey(registryHive, registryView))
                    {
                        using (RegistryKey registryKey = baseKey.OpenSubKey(msiRegistryPath))
                        {
                            if (registryKey != null)
                            {
                                object registryValue = registryKey.GetValue(key);
                                if (registryValue != null)
                                {
                                    value = new MsiInstallerRegKey(registryKey.Name, registryKey.View,
                                        registryValue);
                                }
                            }
                        }
                    }

                    // Both breaks are needed to leave the nested loops, so an HKCU hit is never
                    // overridden by an HKLM value.
                    if (value != null)
                    {
                        break;
                    }
                }

                if (value != null)
                {
                    break;
                }
            }

            if (value == null)
            {
                using (RegistryKey registryKeyCUS = Registry.CurrentUser.OpenSubKey(msiRegistryPath))
                {
                    if (registryKeyCUS != null)
                    {
                        object registryValue = registryKeyCUS.GetValue(key);
                        if (registryValue != null)
                        {
                            value = new MsiInstallerRegKey(registryKeyCUS.Name, registryKeyCUS.View, registryValue);
                        }
                    }
                }
            }

            if (value == null)
            {
                using (RegistryKey registryKeyCUS = Registry.LocalMachine.OpenSubKey(msiRegistryPath))
                {
                    if (registryKeyCUS != null)
                    {
                        object registryValue = registryKeyCUS.GetValue(key);
                        if (registryValue != null)
                        {
                            value = new MsiInstallerRegKey(registryKeyCUS.Name, registryKeyCUS.View, registryValue);
                        }
                    }
                }
            }

            // Example: "SOFTWARE\LORRATO\SecureBoxSync" becomes
            // "SOFTWARE\WOW6432Node\LORRATO\SecureBoxSync". The recursive call sees WOW6432Node in
            // the path and does not recurse again. If the path lacks an exact-case "SOFTWARE",
            // Replace changes nothing, and the equality check stops the recursion.
            if (value == null && !msiRegistryPath.Contains("WOW6432Node"))
            {
                string newPath = msiRegistryPath.Replace("SOFTWARE", @"SOFTWARE\WOW6432Node");
                if (!String.Equals(msiRegistryPath, newPath))
                {
                    value = OpenRegKeyForRead(key, newPath);
                }
            }

            return value;
        }

        /// <summary>
        /// Writes the value under the current user hive only, once per registry view, creating the
        /// key path if it is missing. It then repeats the whole write on the WOW6432Node form of
        /// the path. A single call therefore performs up to six SetValue calls on a 64-bit OS:
        /// three views on each of two paths.
        /// </summary>
        public static void OpenRegKeyForWrite(string key, object value, string msiRegistryPath = MSIRegistryPath)
        {
            if (string.IsNullOrEmpty(key))
            {
                new ArgumentNullException("key");
            }

            IEnumerable<RegistryView> registryViews = GetRegistryViews();
            List<RegistryHive> registryHives = new List<RegistryHive> { RegistryHive.CurrentUser };

            foreach (RegistryHive registryHive in registryHives)
            {
                foreach (RegistryView registryView in registryViews)
                {
                    using (RegistryKey baseKey = RegistryKey.OpenBaseKey(registryHive, registryView))
                    {
                        using (RegistryKey registryKey = baseKey.CreateSubKey(msiRegistryPath, true))
                        {
                            if (registryKey != null)
                            {
                                // The value is stored as text, and null is stored as an empty
                                // string. Readers that compare against "1" treat both the empty
                                // string and "0" as false.
                                registryKey.SetValue(key, value == null ? string.Empty : value.ToString());
                                registryKey.Close();
                            }
                        }
                    }
                }
            }

            // The same guards as in the read path stop the recursion after one level and skip it
            // when the path has no exact "SOFTWARE".
            if (!msiRegistryPath.Contains("WOW6432Node"))
            {
                string newPath = msiRegistryPath.Replace("SOFTWARE", @"SOFTWARE\WOW6432Node");
                if (!String.Equals(msiRegistryPath, newPath))
                {
                    OpenRegKeyForWrite(key, value, newPath);
                }
            }
        }

        /// <summary>
        /// Returns the stored path as-is, or an empty string when the value is found in no hive,
        /// view or path.
        /// </summary>
        public static string DefaultSyncFolder
        {
            get
            {
                MsiInstallerRegKey defaultSyncFolderPath = OpenRegKeyForRead(regKeySyncFolder);
                if (defaultSyncFolderPath != null && defaultSyncFolderPath.Value != null)
                {
                    return (string)defaultSyncFolderPath.Value;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// A flag is true only when the stored text is exactly "1". Missing, empty, "0" or any
        /// other text gives false. The next three properties use the same rule.
        /// </summary>
        public static bool MsiFeatureIconOverlay
        {
            get
            {
                MsiInstallerRegKey msiFeatureIconOverlay = OpenRegKeyForRead(regKeyMsiFeatureIconOverlay);
                if (msiFeatureIconOverlay != null && msiFeatureIconOverlay.Value != null &&
                    !string.IsNullOrEmpty((string)msiFeatureIconOverlay.Value) &&
                    (string)msiFeatureIconOverlay.Value == "1")
                {
                    return true;
                }

                return false;
            }
        }

        public static bool MsiFeatureMultiUser
        {
            get
            {
                MsiInstallerRegKey msiFeatureMultiUser = OpenRegKeyForRead(regKeyMsiFeatureMultiUser);
                if (msiFeatureMultiUser != null && msiFeatureMultiUser.Value != null &&
                    !string.IsNullOrEmpty((string)msiFeatureMultiUser.Value) &&
                    (string)msiFeatureMultiUser.Value == "1")
                {
                    return true;
                }

                return false;
            }
        }

        public static bool MsiFeatureDrabevexViewer
        {
            get
            {
                MsiInstallerRegKey regKeyMsiFeatureDrabevexViewer = OpenRegKeyForRead(PT_WinRegistry.regKeyMsiFeatureDrabevexViewer);
                if (regKeyMsiFeatureDrabevexViewer != null && regKeyMsiFeatureDrabevexViewer.Value != null &&
                    !string.IsNullOrEmpty((string)regKeyMsiFeatureDrabevexViewer.Value) &&
                    (string)regKeyMsiFeatureDrabevexViewer.Value == "1")
                {
                    return true;
                }

                return false;
            }
        }

        public static bool IconOverlayEnabled
        {
            get
            {
                MsiInstallerRegKey regKeyIconOverlayEnabled =
                    OpenRegKeyForRead(PT_WinRegistry.regKeyIconOverlayEnabled);
                if (regKeyIconOverlayEnabled != null && regKeyIconOverlayEnabled.Value != null &&
                    !string.IsNullOrEmpty((string)regKeyIconOverlayEnabled.Value) &&
                    (string)regKeyIconOverlayEnabled.Value == "1")
                {
                    return true;
                }

                return false;
            }

            // Writes "1" or "0", which the getter reads back as true or false. The value lands in
            // HKCU under both paths, and HKCU is searched first on read.
            set { OpenRegKeyForWrite(PT_WinRegistry.regKeyIconOverlayEnabled, value ? "1" : "0"); }
        }

        public static bool SSOenabled
        {
            get
            {
                MsiInstallerRegKey SSOenabled = OpenRegKeyForRead(PT_WinRegistry.regKeySSOenabled);
                if (SSOenabled != null && SSOenabled.Value != null &&
                    !string.IsNullOrEmpty((string)SSOenabled.Value) &&
                    (string)SSOenabled.Value == "1")
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Falls back to "SSO" when no SSO type value is stored.
        /// </summary>
        public static string SSOtype
        {
            get
            {
                MsiInstallerRegKey ssoType = OpenRegKeyForRead(PT_WinRegistry.regKeySSOtype);
                if (ssoType != null && ssoType.Value != null)
                {
                    return (string)ssoType.Value;
                }

                return "SSO";
            }
        }

        /// <summary>
        /// Falls back to an empty string when no URL is stored.
        /// </summary>
        public static string SSOurl
        {
            get
            {
                MsiInstallerRegKey ssoUrl = OpenRegKeyForRead(PT_WinRegistry.regKeySSOurl);
                if (ssoUrl != null && ssoUrl.Value != null)
                {
                    return (string)ssoUrl.Value;
                }

                return String.Empty;
            }
        }
#region AUTOSTART

        /// <summary>
        /// Opens the current user's Run key for writing. Each value name there is an entry and its
        /// data is a path. Callers dispose the returned key.
        /// </summary>
        internal static RegistryKey OpenRegistryKeyCurrentUserAutoStart()
        {
            return Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
        }
        
        /// <summary>
        /// Deletes every Run value whose name is one of the known sync client names or appName, or
        /// whose data equals assemblyLocation ignoring case. It returns how many values it deleted,
        /// or 0 if the Run key is missing.
        /// </summary>
        internal static int CleanCurrentUserAutoStart(string appName,
            string assemblyLocation)
        {
            List<string> deleteRegistryKeys = new List<string>();
            List<string> pt_secureboxAppNames = new List<string>() { "DrabevexSync", "PelvovelSync", "SelveRex", "SecureBoxSync" };
            if (!pt_secureboxAppNames.Contains(appName))
            {
                pt_secureboxAppNames.Add(appName);
            }
            using (var oldKey = OpenRegistryKeyCurrentUserAutoStart())
            {
                if (oldKey == null)
                {
                    return 0;
                }
                var oldKeyNames = oldKey.GetValueNames();
                foreach (var oldkeyName in oldKeyNames)
                {
                    // Name matching is case-sensitive, while path matching ignores case. An entry
                    // is removed if either test matches.
                    bool removeOldkey = pt_secureboxAppNames.Contains(oldkeyName);
                    bool deleteCurrentRegistryKey =
                        String.Equals((string)oldKey.GetValue(oldkeyName), assemblyLocation, StringComparison.OrdinalIgnoreCase);
                    if (removeOldkey || deleteCurrentRegistryKey)
                    {
                        deleteRegistryKeys.Add(oldkeyName);
                    }
                }

                // Names are collected first and deleted afterwards, so every deletion works from
                // the complete list read before any change.
                foreach (var deleteRegistryKey in deleteRegistryKeys)
                {
                    oldKey.DeleteValue(deleteRegistryKey);
                }

                oldKey.Close();
            }

            return deleteRegistryKeys.Count;
        }

        /// <summary>
        /// Cleaning first leaves exactly one entry for this program. Example: if "SecureBoxSync"
        /// points to an old path and another name points to assemblyLocation written in different
        /// case, both are deleted, then appName is set to assemblyLocation.
        /// </summary>
        public static void AddApplicationToUserAutoStart(string appName,
            string assemblyLocation)
        {
            //Remove all registry entries for UserAutostart, which are internal SecureBox entries OR if the registryValue equals the assemblyLocation
            CleanCurrentUserAutoStart(appName, assemblyLocation);
            //Insert AssemblyLocation under appName into UserAutoStart (HKCU\Software\Microsoft\Windows\CurrentVersion\Run\)
            using (var rkApp = OpenRegistryKeyCurrentUserAutoStart())
            {
                rkApp.SetValue(appName, assemblyLocation);
                rkApp.Close();
            }
        }

        /// <summary>
        /// Runs the same cleanup without adding an entry back, so every entry matching the names or
        /// the path is removed.
        /// </summary>
        public static void RemoveApplicationToUserAutoStart(string appName, string assemblyLocation)
        {
            //Remove all registry entries for UserAutostart, which are internal SecureBox entries OR if the registryValue equals the assemblyLocation
            CleanCurrentUserAutoStart(appName, assemblyLocation);
        }
        #endregion
    }
}
