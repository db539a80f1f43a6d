using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using System.Text.Json;

namespace Drabevex.Services.Settings;

public class PostDeploymentConfigService : IPostDeploymentConfigService
{
    private ILogger Logger;
    private IAppSettingsService AppSettingsService;
    private IAppSettingsPersistenceService persistence;
    private IFileExplorerInteractionService fileExplorerInteractionService;

    #region constants

    /// <summary>
    /// Config files are hand-edited, so property names match in any case and a trailing comma is
    /// accepted instead of failing the parse.
    /// </summary>
    private static readonly JsonSerializerOptions JsonSerializerOptions = new()
    {
        PropertyNameCaseInsensitive = true,
        AllowTrailingCommas = true
    };

    /// <summary>
    /// Reserved JSON property inside each config file that selects what happens after the file is
    /// applied; it is read separately from the settings model.
    /// </summary>
    private const string BehaviorPropertyName = "_behavior";
    
    #endregion

    public PostDeploymentConfigService(
        ILogger logger,
        IAppSettingsService appSettingsService,
        IAppSettingsPersistenceService appSettingsPersistenceService,
        IFileExplorerInteractionService fileExplorerInteractionService)
    {
        Logger = logger;
        AppSettingsService = appSettingsService;
        persistence = appSettingsPersistenceService;
        this.fileExplorerInteractionService = fileExplorerInteractionService;
    }

    /// <summary>
    /// Entry point for all deployment config files; each one is applied in turn and a failure in
    /// one is logged rather than thrown.
    /// </summary>
    public async Task ReadConfigFiles()
    {
        await ReadWebProxySettingsFromConfigFile();
    }

    internal async Task ReadWebProxySettingsFromConfigFile()
    {
        // Display name for logs, file name inside ConfigFolder, deserializer, and the app settings
        // key under which the result is persisted.
        await ApplyConfigFile<WebProxySettings>(
            "Web Proxy",

            "proxy.json",
            
            DeserializeElementFromJson<WebProxySettings>,
            
            "WebProxyConfig");
    }

    /// <summary>
    /// Prüft ob Konfigurationsdatei vorhanden ist und liest sie in diesem Fall ein.
    /// Die mitgelieferte Behaviour wird ausgewertet wie weiter mit der Datei verfahren wird.
    /// 
    /// The pattern is to get the file if exists, read the config, and apply the config and load default value if not exists.
    /// </summary>
    /// <typeparam name="T">The Model for the config DTO</typeparam>
    /// <param name="configName">Name of the configuration</param>
    /// <param name="fileName">Name of the config file</param>
    /// <param name="deserializeFromElement">Function which is called to deserialize config model</param>
    /// <param name="appSettingsKey">Name of the key to be used in the app settings table for persisting the settings</param>
    /// <returns></returns>
    internal async Task ApplyConfigFile<T>(string configName, string fileName, Func<string, Task<(T settings, PostDeploymentConfigBehavior behavior)>> deserializeFromElement, string appSettingsKey)
    {
        var fullFilename = Path.Join(AppSettingsService.ConfigFolder, fileName);
        // A missing file is not an error; the stored settings stay as they are.
        if (fileExplorerInteractionService.FileExists(fullFilename))
        {
            try
            {
                Logger.LogInformation("A CONFIG FILE '{File}' exists, and will be used for '{Configuration}' from {TypeName}."
                , fileName, configName, typeof(T).Name);
                
                // Parse failures and invalid content throw here and end in the catch below, so the
                // file is neither persisted nor deleted.
                var (settings, behavior) = await deserializeFromElement(fullFilename);

                switch (behavior)
                {
                    // Ignore and Overwrite both persist unconditionally; they differ only in
                    // whether the file is deleted afterwards.
                    case PostDeploymentConfigBehavior.Ignore:
                    case PostDeploymentConfigBehavior.Overwrite:
                        await PersistConfigurationAndReloadAllSettings(appSettingsKey, settings);
                        break;
                    case PostDeploymentConfigBehavior.WriteOnce:
                        // WriteOnce persists only when no value is stored yet under the key, so
                        // later edits made in the app are kept.
                        var stored = await persistence.LoadSetting<T>(appSettingsKey);
                        if (!stored.success)
                        {
                            await PersistConfigurationAndReloadAllSettings(appSettingsKey, settings);
                        }
                        break;
                    default:
                        // Unknown behavior
                        break;
                }
                // Overwrite keeps the file and reapplies it on every start; Ignore and WriteOnce
                // consume it once. An unknown behavior neither persists nor deletes.
                if (behavior is PostDeploymentConfigBehavior.Ignore or PostDeploymentConfigBehavior.WriteOnce)
                {
                    fileExplorerInteractionService.DeleteFile(fullFilename);
                    // Clean up the file:
                    Logger.LogInformation(
                        "Config file '{File}' for '{Configuration}' was deleted, after used with behavior '{Behavior}'.",
                        fullFilename.ToMaskedString(), configName, behavior);
                }
            }
            catch (Exception exc)
            {
                Logger.LogExceptionWithScope(exc, $"Error reading config file for type {typeof(T).Name}!");
            }
        }
    }

    /// <summary>
    /// Takes care about the json config and the enum parsing.
    /// Behaviour defaults to something useful if an unknown value is sent from source file.
    /// </summary>
    /// <param name="root">Root JsonElement from json config file</param>
    /// <returns>desired behavior for config file after deserialization</returns>
    internal static PostDeploymentConfigBehavior ReadBehavior(JsonElement root)
    {
        // A missing, non-string or unrecognized _behavior value falls back to Ignore, so the file
        // is applied once and then removed.
        var behavior = PostDeploymentConfigBehavior.Ignore;
        if (root.TryGetProperty(BehaviorPropertyName, out var element) &&
            Enum.TryParse(element.GetString(), true, out PostDeploymentConfigBehavior behaviourParsed))
        {
            behavior = behaviourParsed;
        }

        return behavior;
    }

    /// <summary>
    /// Makes the JsonSerializer.Deserialize call with settings for Json behaviour.
    /// </summary>
    /// <param name="root"></param>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    /// <exception cref="InvalidCastException"></exception>
    internal static T DeserializeSettingsFromElement<T>(JsonElement root)
    {
        var settings = JsonSerializer.Deserialize<T>(root, JsonSerializerOptions);
        // A JSON literal null deserializes to null; this is reported as an invalid config rather
        // than persisted.
        if (settings == null)
        {
            throw new InvalidCastException($"The json config was not valid for type {typeof(T).Name}!");
        }

        return settings;
    }

    internal async Task<(T settings, PostDeploymentConfigBehavior behavior)> DeserializeElementFromJson<T>(string fullFilename)
    {
        await using var fileStream = File.OpenRead(fullFilename);
        // Read config json
        using var json = await JsonDocument.ParseAsync(fileStream);
        var behavior = ReadBehavior(json.RootElement);
        var settings = DeserializeSettingsFromElement<T>(json.RootElement);

        // The settings are logged as Name: value pairs; every public property is written to the
        // log.
        var serialized = Equals(settings, default(T))
            ? "No Data (default, empty, null)"
            : string.Join(", ", settings.GetType()
                .GetProperties()
                .Select(p => $"{p.Name}: {p.GetValue(settings)}"));

        Logger.LogInformation(
            "Parsing the config file '{File}' with behavior '{Behavior}' was successful. {Serialized}",
            fullFilename.ToMaskedString(), behavior, serialized);
        return (settings, behavior);
    }

    private async Task PersistConfigurationAndReloadAllSettings<T>(string appSettingsKey, T settings)
    {
        Logger.LogInformation("Persisting setting '{Key}' of type '{Type}'",
            appSettingsKey,
            typeof(T).Name);
        await persistence.SaveSetting(appSettingsKey, settings);

        Logger.LogInformation("Reloading all app settings.");
        // The whole settings set is reloaded so the in-memory app settings reflect the newly saved
        // value.
        await persistence.LoadAppSettings();
    }
}
