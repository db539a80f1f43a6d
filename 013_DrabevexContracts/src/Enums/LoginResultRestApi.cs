/*
 * Login outcomes; the last three names are aliases, so Ok and Success compare equal to Successful.
 */
namespace Drabevex.Contracts.Enums;

public enum LoginResultRestApi
{
    UNDEFINED,
    Successful,
    NotSuccessful,
    INVALID_CREDENTIALS,
    BLOCKED,
    VALIDATION_REQUIRED,
    PASSWORD_CHANGE_REQUIRED,
    SECOND_FACTOR_SETUP_REQUIRED,
    Unexpected,
    WrongUserId,

    Success = Successful,
    Ok = Successful,
    VerificationCodeRequired = VALIDATION_REQUIRED
}
