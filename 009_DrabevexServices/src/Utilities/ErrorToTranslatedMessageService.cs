/*
 * Turns login view errors and sync error states into localized messages in the requested language.
 * Each overload returns an empty string for its no-error value, maps the enum to a translation key
 * with a switch, and looks the key up in LocalizationResourceManager.
 */
using System;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.L10N;

namespace Drabevex.Services.Utilities;

public class ErrorToTranslatedMessageService : IErrorToTranslatedMessageService
{
  /// <summary>
  /// A null language is passed on unchanged to GetL10NString.
  /// </summary>
  public string Convert(LoginViewError value, CultureInfoKey? language = null)
  {
    if (value == LoginViewError.NONE)
    {
      return string.Empty;
    }

    // Example: INVALID_DOMAIN gives LOGIN_ERROR_INVALID_DOMAIN. Any login error without its own
    // arm falls back to the invalid-credentials text, so a new LoginViewError value shows that
    // message until an arm is added.
    var key = value switch
    {
      LoginViewError.EMAIL_OR_PASSWORD_EMPTY => TranslationKeysAsEnum.LOGIN_ERROR_EMAIL_OR_PASSWORD_EMPTY,
      LoginViewError.INVALID_EMAIL => TranslationKeysAsEnum.LOGIN_ERROR_INVALID_EMAIL,
      LoginViewError.INVALID_DOMAIN => TranslationKeysAsEnum.LOGIN_ERROR_INVALID_DOMAIN,
      LoginViewError.INVALID_CREDENTIALS => TranslationKeysAsEnum.LOGIN_ERROR_INVALID_CREDENTIALS,
      LoginViewError.ERROR_USER_ALREADY_IN_USE => TranslationKeysAsEnum.LOGIN_ERROR_USER_ALREADY_IN_USE,
      LoginViewError.SERVER_NOT_AVAILABLE => TranslationKeysAsEnum.LOGIN_ERROR_SERVER_NOT_AVAILABLE,
      LoginViewError.TWO_FACTOR_AUTH_NOT_AVAILABLE
        => TranslationKeysAsEnum.LOGIN_ERROR_TWO_FACTOR_AUTH_NOT_AVAILABLE,
      LoginViewError.TWO_FACTOR_AUTH_BLOCKED => TranslationKeysAsEnum.LOGIN_ERROR_TWO_FACTOR_AUTH_BLOCKED,
      LoginViewError.TWO_FACTOR_AUTH_VERIFICATION_CODE_INVALID
        => TranslationKeysAsEnum.LOGIN_ERROR_TWO_FACTOR_AUTH_VERIFICATION_CODE_INVALID,
      LoginViewError.TWO_FACTOR_AUTH_VERIFICATION_CODE_EXPIRED
        => TranslationKeysAsEnum.LOGIN_ERROR_TWO_FACTOR_AUTH_VERIFICATION_CODE_EXPIRED,
      LoginViewError.TIMEOUT_OCCURRED => TranslationKeysAsEnum.LOGIN_ERROR_TIMEOUT_OCCURRED,
      _ => TranslationKeysAsEnum.LOGIN_ERROR_INVALID_CREDENTIALS
    };
    // The null-forgiving operator only silences the compiler; whatever GetL10NString returns is
    // passed through as is.
    return LocalizationResourceManager.GetL10NString(key, language)!;
  }

  /// <summary>
  /// SyncErrorState.Nothing gives an empty string; any unlisted state maps to the generic unknown sync error.
  /// </summary>
  public string Convert(SyncErrorState value, CultureInfoKey? language = null)
  {
    if (value == SyncErrorState.Nothing)
    {
      return string.Empty;
    }

    // Example: ERROR_AUTHORIZATION gives SYNC_ERROR_AUTHORIZATION, which the lookup below turns
    // into text in the requested language.
    var key = value switch
    {
      SyncErrorState.ERROR_OUTSIDE_TIME_INTERVAL => TranslationKeysAsEnum.SYNC_ERROR_OUTSIDE_TIME_INTERVAL,
      SyncErrorState.ERROR_UNEXPECTED_RESPONSE => TranslationKeysAsEnum.SYNC_ERROR_UNEXPECTED_RESPONSE,
      SyncErrorState.ERROR_CONNECTION_NOT_POSSIBLE => TranslationKeysAsEnum.SYNC_ERROR_CONNECTION_NOT_POSSIBLE,
      SyncErrorState.ERROR_AUTHENTICATION => TranslationKeysAsEnum.SYNC_ERROR_AUTHENTICATION,
      SyncErrorState.ERROR_AUTHORIZATION => TranslationKeysAsEnum.SYNC_ERROR_AUTHORIZATION,
      SyncErrorState.ERROR_SYNC_NOT_ALLOWED => TranslationKeysAsEnum.SYNC_ERROR_SYNC_NOT_ALLOWED,
      SyncErrorState.ERROR_ENTRY_NO_LONGER_EXISTS => TranslationKeysAsEnum.SYNC_ERROR_ENTRY_NO_LONGER_EXISTS,
      SyncErrorState.ERROR_CANNOT_MODIFY_PARENT_ITEM => TranslationKeysAsEnum.SYNC_ERROR_CANNOT_MODIFY_PARENT_ITEM,
      SyncErrorState.ERROR_CANNOT_MODIFY => TranslationKeysAsEnum.SYNC_ERROR_CANNOT_MODIFY,
      _ => TranslationKeysAsEnum.SYNC_ERROR_UNKNOWN
    };
    return LocalizationResourceManager.GetL10NString(key, language)!;
  }
}
