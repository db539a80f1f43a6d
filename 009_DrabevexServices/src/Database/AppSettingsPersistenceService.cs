using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Persistence;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

namespace Drabevex.Services.Database
{
    /// <summary>
    /// Copies the settings held by IAppSettingsService to and from the local database, one row per
    /// key, and applies a fixed default whenever a value is missing or cannot be read.
    /// </summary>
    public class AppSettingsPersistenceService : IAppSettingsPersistenceService
    {
        private IAppSettingsService _appSettingsService;
        private IDrabevexDbAccessService _drabevexDbAccessService;
        private ILogger logger;

        public AppSettingsPersistenceService(IAppSettingsService appSettingsService, IDrabevexDbAccessService drabevexDbAccessService, ILogger logger)
        {
            _appSettingsService = appSettingsService;
            _drabevexDbAccessService = drabevexDbAccessService;
            this.logger = logger;
        }

        /// <summary>
        /// These key strings must match the ones used in LoadAppSettings. If a key is renamed, the
        /// stored value can no longer be reached and loading falls back to that setting's default.
        /// </summary>
        public async Task SaveAppSettings()
        {
            await this.SaveSetting("Ui_Theme", _appSettingsService.UiThemeMode);
            await this.SaveSetting("Language", _appSettingsService.UiLanguage);
            await this.SaveSetting("AutoDeleteBrowserCache", _appSettingsService.AutoDeleteBrowserCache);
            await this.SaveSetting("AutoSyncIntervalInMinutes", _appSettingsService.AutoSyncIntervalInMinutes);
            await this.SaveSetting("AutoDownloadKeepAlwaysFiles", _appSettingsService.AutoDownloadKeepAlwaysFiles);
            await this.SaveSetting("WebProxyConfig", _appSettingsService.WebProxySettings);
            await this.SaveSetting("BoxSelectionBehaviour", _appSettingsService.BoxSelectionBehaviour);
        }

        /// <summary>
        /// A setting that fails to load is replaced by its default, so every property is assigned
        /// after this runs, even on a new, empty database.
        /// </summary>
        public async Task LoadAppSettings()
        {
            var (success, uiThemeMode) = await this.LoadSetting<UiThemeMode>("Ui_Theme");
            if (success)
            {
                _appSettingsService.UiThemeMode = uiThemeMode;
            }
            else
            {
                _appSettingsService.UiThemeMode = UiThemeMode.FollowSystem;
                logger.LogInformation("The wished ui-theme from db, is not (anymore) supported; or was never set; we will fallback to 'FollowSystem'.");
            }

            (success, var uiLanguage) = await this.LoadSetting<CultureInfoKey>("Language");
            if (success)
            {
                _appSettingsService.UiLanguage = uiLanguage;
            }
            else
            {
                _appSettingsService.UiLanguage = CultureInfoKey.FollowSystem;
                logger.LogInformation("The wished ui-language from db, is not (anymore) supported; or was never set; we will fallback to 'FollowSystem'.");
            }

            (success, var autoDeleteBrowserCache) = await this.LoadSetting<bool>("AutoDeleteBrowserCache");
            if (success)
            {
                _appSettingsService.AutoDeleteBrowserCache = autoDeleteBrowserCache;
            }
            else
            {
                _appSettingsService.AutoDeleteBrowserCache = true;
            }

            (success, var autoSyncIntervalInMinutes) = await this.LoadSetting<int>("AutoSyncIntervalInMinutes");
            if (success)
            {
                _appSettingsService.AutoSyncIntervalInMinutes = autoSyncIntervalInMinutes;
            }
            else
            {
                // If no interval is stored, automatic sync runs every 5 minutes.
                _appSettingsService.AutoSyncIntervalInMinutes = 5;
            }
            (success, var autoDownloadKeepAlwaysFiles) = await this.LoadSetting<bool>("AutoDownloadKeepAlwaysFiles");
            if (success)
            {
                _appSettingsService.AutoDownloadKeepAlwaysFiles = autoDownloadKeepAlwaysFiles;
            }
            else
            {
                _appSettingsService.AutoDownloadKeepAlwaysFiles = true;
            }

            (success, var webProxySettings) = await this.LoadSetting<WebProxySettings>("WebProxyConfig");
            if (success)
            {
                _appSettingsService.WebProxySettings = webProxySettings;
            }
            else
            {
                // If no proxy is stored, WebProxySettings is left null.
                _appSettingsService.WebProxySettings = null;
            }

            (success, var boxSelectionBehavious) = await this.LoadSetting<BoxSelectionBehaviour>("BoxSelectionBehaviour");
            if (success)
            {
                _appSettingsService.BoxSelectionBehaviour = boxSelectionBehavious;
            }
            else
            {
                _appSettingsService.BoxSelectionBehaviour = BoxSelectionBehaviour.Manual;
            }
        }

        /// <summary>
        /// The key must be non-empty. The value is stored together with typeof(T).ToString(), so a
        /// key must be saved and loaded with the same T.
        /// </summary>
        public async Task SaveSetting<T>(string key, T setting)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException(nameof(key));
            }

            // This type name is written alongside the value, and LoadSetting passes the same
            // string when reading, e.g. "System.Int32" for int.
            string typeString = typeof(T).ToString();
            string settingContentSerialized = DrabevexSerializer.Serialize(setting);

            await _drabevexDbAccessService.UpdateAppSetting(key, typeString, settingContentSerialized);

        }

        public async Task<(bool, T)> LoadSetting<T>(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException(nameof(key));
            }

            // The type name must match the one SaveSetting wrote for this key. A setting saved
            // under a different T may come back empty and be reported as not found.
            string content = await _drabevexDbAccessService.ReadAppSetting(key, typeof(T).ToString());

            var type = typeof(T);
            // Enums are parsed from the stored text rather than through the serializer. If the
            // name no longer exists in the enum, the content is null, or it cannot be parsed, the
            // result is (false, default) and the caller chooses its own fallback.
            if (type.IsEnum)
            {
                if (Enum.TryParse(type, content, out var typedValue))
                {
                    return (true, (T)typedValue);
                }
                else
                {
                    logger.LogDebug("The enum-value '{0}' for key '{1}', is not (anymore) supported, or was never set, or cannot be parsed; we will fallback to default enum-value.", (content ?? "null"), key);
                    return (false, default);
                }
            }

            // For non-enum types, null or empty content means the setting was never saved, and the
            // result is (false, default).
            if (string.IsNullOrEmpty(content))
            {
                return (false, default(T));
            }
            else
            {
                var val = DrabevexSerializer.Deserialize<T>(content);
                return (true, val);
            }


        }
    }
}
