/*
 * Copies the values from the settings view model into the app settings service and then persists
 * them. The save call runs last so that it sees all the values just assigned. The proxy is written
 * as one object: it is set when either an address or a port is given, and cleared to null when
 * neither is.
 */
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Ui.Contracts;
using Drabevex.Ui.ViewModels;

namespace Drabevex.Ui.Commands;

public class SaveAppSettingsCommand : DelegateCommand<AppSettingsViewModel>, ISaveAppSettingsCommand
{
    public SaveAppSettingsCommand(IAppSettingsService appSettingsService, 
                                  IAppSettingsPersistenceService appSettingsPersistenceService) : base((vm) =>
    {
        appSettingsService.UiThemeMode = vm.SelectedTheme.Mode;
        // Only the culture's two-letter ISO code is stored, so for de-AT just "de" is saved.
        appSettingsService.UiLanguage = vm.SelectedCulture.TwoLetterISOLanguageName;
        appSettingsService.LogPingPongMessage = vm.LogPingPongMessage;
        appSettingsService.AutoDeleteBrowserCache = vm.AutoDeleteBrowserCache;
        appSettingsService.AutoSyncIntervalInMinutes = vm.AutoSyncIntervalInMinutes;
        appSettingsService.AutoDownloadKeepAlwaysFiles = vm.AutoDownloadKeepAlwaysFiles;
        appSettingsService.BoxSelectionBehaviour = vm.CurrentBoxSelectionBehaviourValue;

        // A blank address with a NaN port means no proxy. An address with a NaN port gives
        // ProxyPort null. A port of 8080.7 with a blank address gives string.Empty and, after the
        // int cast truncates, 8080.
        var isNotNullOrEmpty = !string.IsNullOrWhiteSpace(vm.ProxyAddress);
        var isNotNaN = !double.IsNaN(vm.ProxyPortValue);
        if (isNotNullOrEmpty || isNotNaN)
        {
            appSettingsService.WebProxySettings = new WebProxySettings
            {
                ProxyAddress = isNotNullOrEmpty ? vm.ProxyAddress : string.Empty,
                ProxyPort = isNotNaN ? (int)vm.ProxyPortValue : default(int?)
            };
        }
        else
        {
            appSettingsService.WebProxySettings = null;
        }
        
        appSettingsPersistenceService.SaveAppSettings();
    })
    { 
    }
}
