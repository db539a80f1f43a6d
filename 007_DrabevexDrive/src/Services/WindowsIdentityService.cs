/*
 * Returns the current Windows user's SID as a string, or null when the identity has no user SID.
 */
using System.Security.Principal;
using Drabevex.Contracts.Services;

namespace Drabevex.Drive.Services;

public class WindowsIdentityService : IWindowsIdentityService
{
	public string GetUserSID()
	{
		return WindowsIdentity.GetCurrent().User?.ToString();
	}
}
