/*
 * Stores typed UI settings by string key and reports a key's stored type.
 */
namespace DRABEVEX.Services.Contracts
{
    public interface IUI_SettingsPersistenceService
    {
        void Set_UI_Settings<T>(string key, T value);
        T Get_UI_Settings<T>(string key);
        string Get_UI_SettingsType(string key);
    }
}
