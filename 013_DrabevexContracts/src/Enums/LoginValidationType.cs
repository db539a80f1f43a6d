namespace Drabevex.Contracts.Enums;

/// <summary>
/// TOTP, PASSCODE and LOGINCARD are parsed from and sent to the server by name, so they keep this
/// spelling and have no aliases.
/// </summary>
public enum LoginValidationType
{
    Unknown,
    TOTP,
    PASSCODE,
    LOGINCARD,

    UNDEFINED = Unknown,
    UserPassword = Unknown
}
