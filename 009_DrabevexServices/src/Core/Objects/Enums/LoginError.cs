/*
 * Reasons a login can fail. Values are implicit and run from 0, so reordering members changes
 * their numbers.
 */
namespace DRABEVEX.Services.Core.Objects.Enums
{
    public enum LoginError
    {
        NoUsernameAndPassword,
        NoUsername,
        NoPassword,
        LessThan6Chars,
        InvalidUserCredential,
        ServerError,
        ConnectServerFailure,
        WrongSmsPasscode,
        Cancelled,
        AccountDeactivated,
        AccountBlockedTooManyFails,
        NoConnection,
        Certificate_Failed
    }
}
