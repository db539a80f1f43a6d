using System;
using System.Collections.Generic;

namespace Drabevex.Contracts.Services;

/// <summary>
/// Reads and writes the per-user application settings kept in the Windows registry.
/// </summary>
public interface IWindowsRegistryService
{
    /// <summary>
    /// Sets autostart key in windows registry if it doesn't already exist. 
    /// </summary>
    /// <param name="disableSettingForUser">Disables the setting so that the user can no longer change it</param>
    /// <returns>
    /// 1 => Autostart enabled and disabled for user
    /// 2 => Autostart enabled but not disabled
    /// 3 => Autostart disabled but not disabled
    /// 4 => Autostart disabled and disabled
    /// 5 => setting already existed, no need to set again
    /// </returns>
    byte SetApplicationAutostart(bool autostartEnabled, bool disableSettingForUser = false, Func<string>? funcGetInstallDir = null);

    (bool? IsAutostartEnabled, bool? CanAutostartBeChanged) GetApplicationAutostart(Func<string>? funcGetInstallDir = null);

    string GetInstallDir();
    bool GetDisableAppUpdate();
    IDictionary<string, int> GetUiThemes();
    IDictionary<string, string> GetWindowsVersionAsFriendlyDictionary();
}
