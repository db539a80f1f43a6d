/*
 * Typed view over persisted UI settings: each property reads or writes one key through the
 * injected persistence service. A few getters add fallbacks: the import timestamp turns read
 * failures into DateTime.MinValue, the language accepts two stored formats, and the sync directory
 * has a default under the user profile. GetMappingPath combines two settings to place per-user
 * data.
 */
using DRABEVEX.Services.Contracts;
using DRABEVEX.Services.Core.Configurations;
using DRABEVEX.Services.Enums;
using DRABEVEX.Services.StaticServices;
using System;
using System.IO;

namespace DRABEVEX.Services.Services
{
    public class UI_SettingsService
    {
        readonly IUI_SettingsPersistenceService _persistenceService;

        /// <summary>
        /// These strings are the stored keys, and renaming one stops reads from finding values
        /// saved under the old name. Several differ from their property names, such as AddUsername
        /// for MultiUserMode.
        /// </summary>
        const string UI_Settings_WinRegistry_ImportTimestampUTC = "WinRegistry_ImportTimestampUTC";
        const string UI_Settings_App_Language = "App_Language";
        const string UI_Settings_INI_Import = "INI_Import";
        const string UI_Settings_User = "User";
        const string UI_Settings_MultiUserMode = "AddUsername";
        const string UI_Settings_DefaultSyncDirectory = "DrabevexSyncDirectory";
        const string UI_Settings_ChatListWidth = "ChatListWidth";
        const string UI_Settings_ChatListHeight = "ChatListHeight";
        const string UI_Settings_ChatListTopMost = "ChatTopMost";

        public UI_SettingsService(IUI_SettingsPersistenceService persistenceService)
        {
            _persistenceService = persistenceService;
        }

        public DateTime WinRegistry_ImportTimestampUTC
        {
            get
            {
                try
                {
                    return _persistenceService.Get_UI_Settings<DateTime>(UI_Settings_WinRegistry_ImportTimestampUTC);
                }
                catch (Exception)
                {
                    // Any exception from the store reads as DateTime.MinValue, earlier than every
                    // real timestamp, instead of reaching the caller.
                    return DateTime.MinValue;
                }
            }
            set => _persistenceService.Set_UI_Settings<DateTime>(UI_Settings_WinRegistry_ImportTimestampUTC, value);
        }


        public CultureInfoKey AppLanguage
        {
            get
            {
                // The stored type name chooses the decoding path; any other type name reads as
                // None.
                var type = _persistenceService.Get_UI_SettingsType(UI_Settings_App_Language);

                if (type == typeof(string).ToString())
                {
                    // A string is treated as a culture name, so both the written enum name and a
                    // culture name like de-DE map to DE.
                    return CultureInfoService.GetCultureInfoKey(_persistenceService.Get_UI_Settings<string>(UI_Settings_App_Language));
                }
                if (type == typeof(CultureInfoKey).ToString())
                {
                    return _persistenceService.Get_UI_Settings<CultureInfoKey>(UI_Settings_App_Language);
                }
                return CultureInfoKey.None;
            }
            // Always writes the enum name as a string, for example DE, which the string branch
            // reads back through CultureInfo. An undefined value has no name, so it is stored as
            // empty and reads back as None.
            set => _persistenceService.Set_UI_Settings<string>(UI_Settings_App_Language, Enum.GetName(typeof(CultureInfoKey), value) ?? "");
        }

        public string INI_Import_Hash
        {
            get => _persistenceService.Get_UI_Settings<string>(UI_Settings_INI_Import);
            set => _persistenceService.Set_UI_Settings<string>(UI_Settings_INI_Import, value);
        }

        public string User
        {
            get => _persistenceService.Get_UI_Settings<string>(UI_Settings_User);
            set => _persistenceService.Set_UI_Settings<string>(UI_Settings_User, value);
        }

        public bool MultiUserMode
        {
            get => _persistenceService.Get_UI_Settings<bool>(UI_Settings_MultiUserMode);
            set => _persistenceService.Set_UI_Settings<bool>(UI_Settings_MultiUserMode, value);
        }

        public string DefaultSyncDirectory
        {
            get
            {
                var value = _persistenceService.Get_UI_Settings<string>(UI_Settings_DefaultSyncDirectory);
                // An empty or missing value falls back to a folder named after the app title in
                // the user profile; this getter never writes that default back.
                if (string.IsNullOrEmpty(value))
                    value = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ConfigManager.AppTitle);
                // Expansion runs on stored and default values alike, so a stored %USERPROFILE%
                // path resolves per machine.
                return Environment.ExpandEnvironmentVariables(value);
            }
            set => _persistenceService.Set_UI_Settings<string>(UI_Settings_DefaultSyncDirectory, value);
        }

        public double ChatListWidth
        {
            get => _persistenceService.Get_UI_Settings<double>(UI_Settings_ChatListWidth);
            set => _persistenceService.Set_UI_Settings<double>(UI_Settings_ChatListWidth, value);
        }
     
        public double ChatListHeight
        {
            get => _persistenceService.Get_UI_Settings<double>(UI_Settings_ChatListHeight);
            set => _persistenceService.Set_UI_Settings<double>(UI_Settings_ChatListHeight, value);
        }

        public bool ChatListTopMost
        {
            get => _persistenceService.Get_UI_Settings<bool>(UI_Settings_ChatListTopMost);
            set => _persistenceService.Set_UI_Settings<bool>(UI_Settings_ChatListTopMost, value);
        }

        public string GetMappingPath(string syncPath)
        {
            // With multi-user mode on, the User setting is appended to the sync root as a
            // subfolder; otherwise the path is returned unchanged.
            if (MultiUserMode == false)
                return syncPath;

            return Path.Combine(syncPath, User);
        }
    }
}
