/*
 * Login state of the user; LoggedOff is zero, the default value.
 */
namespace DRABEVEX.Services.Core.Objects.Enums
{
    public enum LoginStatus
    {
        LoggedOff = 0,
        LoggedIn = 1,
    }
}
