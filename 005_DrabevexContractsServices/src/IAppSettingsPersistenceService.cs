/*
 * Saves and loads app settings, either all together or per key. LoadSetting's success flag tells
 * whether its nullable value can be used.
 */
namespace Drabevex.Contracts.Services;

public interface IAppSettingsPersistenceService
{
    Task SaveAppSettings();
    Task LoadAppSettings();
    Task SaveSetting<T>(string key, T setting);
    Task<(bool success, T? value)> LoadSetting<T>(string key);
}
