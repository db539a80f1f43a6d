using Drabevex.Contracts.Services;
using Microsoft.Win32;

namespace Drabevex.Drive.Services;

public class WindowsRegistryService : IWindowsRegistryService
{
	private readonly IBrandingService _brandingService;
	private const string REGISTRYKEY_INSTALLDIR = "InstallDir";
	private const string REGISTRYKEY_DISABLE_APP_UPDATE = "DisableAppUpdate";
	private readonly string _registryPath;

	private const string REGISTRY_PATH_AUTOSTART_RUN = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
	private const string REGISTRY_PATH_STARTUPAPPROVED = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\StartupApproved\Run";
	private const string REGISTRY_PATH_THEMES_PERSONALIZE = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize";
	private const string REGISTRY_PATH_WINDOWS_VERSION = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";

	public WindowsRegistryService(IBrandingService brandingService)
	{
		_brandingService = brandingService;
		// Product-specific HKLM subkey, opened read-only, that holds InstallDir and
		// DisableAppUpdate.
		_registryPath = $@"SOFTWARE\{_brandingService.ProductName}";
	}

	/// <summary>
	/// Writes the Run entry and then the StartupApproved flag; returns the first byte written, or 0
	/// without writing anything when no install dir is known.
	/// </summary>
	public byte SetApplicationAutostart(bool autostartEnabled, bool disableSettingForUser = false, Func<string> funcGetInstallDir = null)
	{
		string installDir = funcGetInstallDir == null
			? GetInstallDir()
			: funcGetInstallDir();

		if (string.IsNullOrEmpty(installDir))
		{
			return 0;
		}

		// If the Run key cannot be opened, nothing is written here, but StartupApproved below is
		// still updated.
		using (RegistryKey key = Registry.CurrentUser?.OpenSubKey(REGISTRY_PATH_AUTOSTART_RUN, true))
		{
			string exe = Path.Combine(installDir, $"{_brandingService.ProductName}.exe");
			key?.SetValue(_brandingService.ProductName, exe);
		}

		// 12-byte binary value whose trailing bytes stay zero. Example: enabled plus
		// disableSettingForUser gives 2 + 6 = 8.
		byte[] startupApprovedAutostart = new byte[12];
		startupApprovedAutostart[0] = autostartEnabled
			? (byte)2 // Enabled
			: (byte)3; // Disabled

		if (disableSettingForUser)
		{ // Disable setting
			startupApprovedAutostart[0] += 6; //Enabled(2->8) or Disabled (3-9)
		}
		using (RegistryKey key = Registry.CurrentUser?.OpenSubKey(REGISTRY_PATH_STARTUPAPPROVED, true))
		{
			key?.SetValue(_brandingService.ProductName, startupApprovedAutostart, RegistryValueKind.Binary);
		}

		return startupApprovedAutostart[0];
	}

	/// <summary>
	/// Only first bytes 2, 3, 8 and 9 are decoded; an empty or non-binary value, a missing key or
	/// an unknown byte all give (null, null).
	/// </summary>
	public (bool? IsAutostartEnabled, bool? CanAutostartBeChanged) GetApplicationAutostart(Func<string> funcGetInstallDir = null)
	{
		string installDir = funcGetInstallDir == null
			? GetInstallDir()
			: funcGetInstallDir();

		if (string.IsNullOrEmpty(installDir))
		{
			return (null, null);
		}

		using (RegistryKey key = Registry.CurrentUser?.OpenSubKey(REGISTRY_PATH_STARTUPAPPROVED))
		{
			if (key != null)
			{
				if (key.GetValue(_brandingService.ProductName) is
					byte[] startupApprovedAutostart)
				{
					if (startupApprovedAutostart.Length == 0)
					{
						return (null, null);
					}
					else if (startupApprovedAutostart[0] == 2)
					{
						// Autostart enabled, setting not disabled for user
						return (true, false);
					}
					else if (startupApprovedAutostart[0] == 3)
					{
						// Autostart disabled, setting not disabled for user
						return (false, false);
					}
					else if (startupApprovedAutostart[0] == 8)
					{
						// Autostart enabled, setting disabled for user
						return (true, true);
					}
					else if (startupApprovedAutostart[0] == 9)
					{
						// Autostart disabled, setting disabled for user
						return (false, true);
					}
				}
			}
		}

		return (null, null);
	}

	/// <summary>
	/// Null when the product key or the InstallDir value is absent.
	/// </summary>
	public string GetInstallDir()
	{
		return GetValueHKLM()?.GetValue(REGISTRYKEY_INSTALLDIR)?.ToString();
	}

	public bool GetDisableAppUpdate()
	{
		string v = GetValueHKLM()?.GetValue(REGISTRYKEY_DISABLE_APP_UPDATE)?.ToString();
		// Any non-blank value other than exactly "0" disables updates, e.g. "1" or even "false"; a
		// DWORD 0 reads as "0".
		return !string.IsNullOrWhiteSpace(v) && v != "0";
	}

	/// <summary>
	/// Retrieves theme keys stored in the Windows registry under HKEY_CURRENT_USER.
	/// </summary>
	/// <returns>A dictionary containing the retrieved registry key-value pairs.</returns>
	public IDictionary<string, int> GetUiThemes()
	{
		Dictionary<string, int> dict = new();
		using (RegistryKey key = Registry.CurrentUser?.OpenSubKey(REGISTRY_PATH_THEMES_PERSONALIZE))
		{
			if (key != null)
			{
				// Value names are unique within a key, so Add never meets a duplicate; non-integer
				// values are stored as 0 rather than skipped.
				foreach (string name in key.GetValueNames())
				{
					int value = int.TryParse(key?.GetValue(name)?.ToString(), out int intValue)
						? intValue
						: 0;
					dict.Add(name, value);
				}
			}
		}

		return dict;
	}

	/// <summary>
	/// Get specific registry keys from the Windows registry under HKEY_LOCAL_MACHINE.
	/// </summary>
	/// <returns>A dictionary containing the retrieved registry key-value pairs.</returns>
	public IDictionary<string, string> GetWindowsVersionAsFriendlyDictionary()
	{
		// A registry failure returns null, while a missing key returns an empty dictionary.
		try
		{
			Dictionary<string, string> dict = new();
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(REGISTRY_PATH_WINDOWS_VERSION, false))
			{
				if (key != null)
				{
					foreach (string name in new[]
					{ 
						// Friendly
						"ProductName",	// Display name for OS
						"EditionID",	// Display edition,
						"DisplayVersion",  // '20H2' similar to 'ReleaseID'
						"CurrentVersion", // 6.3 or 6.2

						// To know what could be compatible with which Windows version
						"CurrentBuild",		//("CurrentBuild")/("CurrentBuildNumber") => '2009' similar to 'ReleaseID' (Cloud API are supported on >= 1709)
						"CurrentBuildNumber"
					})
					{
						// Absent values are still added with a null entry, so all six names are
						// present whenever the key opens.
						dict.Add(name, key.GetValue(name)?.ToString());
					}
				}
			}

			return dict;
		}
		catch (Exception)
		{
		}
		return null;
	}

	private RegistryKey GetValueHKLM()
	{
		// Null when the product key is missing; callers turn that into null or false.
		return Registry.LocalMachine?.OpenSubKey(_registryPath);
	}
}
