/*
 * Declares a single call that returns a user SID as a string.
 */
namespace Drabevex.Contracts.Services;

public interface IWindowsIdentityService
{
    string GetUserSID();
}
