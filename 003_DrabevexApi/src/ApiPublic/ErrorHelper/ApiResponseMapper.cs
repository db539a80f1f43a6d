/*
 * Maps public-API errors to results that callers act on. The error code picks a login result or a
 * folder-content result. The error's details are searched for extra JSON properties named
 * preferred or configured, which are deserialized into VerificationType and parsed into
 * LoginValidationType. A missing code, detail list or property falls back to UNDEFINED or an empty
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Drabevex.Api.Services;
using Drabevex.Contracts.Enums;

namespace Drabevex.Api.ApiPublic.ErrorHelper;

internal static class ApiResponseMapper
{
    /// <summary>
    /// The switches below compare these as exact, case-sensitive strings.
    /// </summary>
    internal const string CODE_VERIFICATION_REQUIRED = "CODE_VERIFICATION_REQUIRED";
    internal const string WRONG_CREDENTIALS = "WRONG_CREDENTIALS";
    internal const string BLOCKED_TOOMANY_FAILS = "BLOCKED_TOOMANY_FAILS";
    internal const string FORCE_PASSWORD_CHANGE = "FORCE_PASSWORD_CHANGE";
    internal const string SECOND_FACTOR_SETUP_REQUIRED = "SECOND_FACTOR_SETUP_REQUIRED";
    internal const string ERM_ENABLED = "ERM_ENABLED";
    internal const string BOX_ACCESS_CTA_REQUIRED = "BOX_ACCESS_CTA_REQUIRED";

    /// <summary>
    /// These are keys looked up in DetailInfo.AdditionalProperties, not error codes.
    /// </summary>
    internal const string ERRROR_DETAIL_PREFFERED = "preferred";
    internal const string ERRROR_DETAIL_CONFIGURED = "configured";

    internal const string VALIDATION_TYPE_TOTP = "TOTP";
    internal const string VALIDATION_TYPE_PASSCODE = "PASSCODE";
    internal const string VALIDATION_TYPE_LOGINCARD = "LOGINCARD";

    /// <summary>
    /// A null error, a null code or an unlisted code gives UNDEFINED; for example,
    /// WRONG_CREDENTIALS gives INVALID_CREDENTIALS.
    /// </summary>
    internal static LoginResultRestApi GetLoginResultFromErrorCode(ErrorPublicApi error)
    {
        if (error?.ErrorCode == null)
        {
            return LoginResultRestApi.UNDEFINED;
        }

        switch (error.ErrorCode)
        {
            case WRONG_CREDENTIALS:
                return LoginResultRestApi.INVALID_CREDENTIALS;
            case BLOCKED_TOOMANY_FAILS:
                return LoginResultRestApi.BLOCKED;
            case CODE_VERIFICATION_REQUIRED:
                return LoginResultRestApi.VALIDATION_REQUIRED;
            case FORCE_PASSWORD_CHANGE:
                return LoginResultRestApi.PASSWORD_CHANGE_REQUIRED;
            case SECOND_FACTOR_SETUP_REQUIRED:
                return LoginResultRestApi.SECOND_FACTOR_SETUP_REQUIRED;
            default:
                return LoginResultRestApi.UNDEFINED;
        }
    }

    /// <summary>
    /// Only ERM_ENABLED and BOX_ACCESS_CTA_REQUIRED get a specific result; anything else, null
    /// included, is UNDEFINED.
    /// </summary>
    internal static FolderContentResultRestApi GetFolderContentResultFromErrorCode(ErrorPublicApi error)
    {
        if (error?.ErrorCode == null)
        {
            return FolderContentResultRestApi.UNDEFINED;
        }

        switch (error.ErrorCode)
        {
            case ERM_ENABLED:
                return FolderContentResultRestApi.RESTRICTED_ACTION;
            case BOX_ACCESS_CTA_REQUIRED:
                return FolderContentResultRestApi.CALL_TO_ACTION_REQUIRED;
            default:
                return FolderContentResultRestApi.UNDEFINED;
        }
    }

    /// <summary>
    /// Reads the preferred value as one object; if it is absent, or its Type names no
    /// LoginValidationType, the result is UNDEFINED.
    /// </summary>
    internal static LoginValidationType GetPreferredValidationTypeFromDetailInfo(IEnumerable<DetailInfo> detailInfos)
    {
        var preferred = GetAdditionalPropertyValue<VerificationType>(detailInfos, ERRROR_DETAIL_PREFFERED);

        if (preferred != null)
        {
            return GetValidationTypeFromTypeName(preferred.Type);
        }

        return LoginValidationType.UNDEFINED;
    }
    /// <summary>
    /// Adds one entry per configured object, in order, so an unknown Type adds UNDEFINED rather
    /// than being skipped; with no configured value the list is empty.
    /// </summary>
    internal static IEnumerable<LoginValidationType> GetConfiguredValidationTypesFromDetailInfo(IEnumerable<DetailInfo> detailInfos)
    {
        var result = new List<LoginValidationType>();

        var configured = GetAdditionalPropertyValue<VerificationType[]>(detailInfos, ERRROR_DETAIL_CONFIGURED);
        if (configured != null)
        {
            foreach (var verificationConfig in configured)
            {
                result.Add(GetValidationTypeFromTypeName(verificationConfig.Type));
            }
        }

        return result;
    }
    /// <summary>
    /// Deserializes the value stored under the key in the first detail that has it; null input or
    /// no match returns default(T), which is null for the types used here.
    /// </summary>
    private static T GetAdditionalPropertyValue<T>(IEnumerable<DetailInfo> detailInfos, string additinalPropertyName)
    {
        var detailInfo =
            detailInfos?.FirstOrDefault(d => d.AdditionalProperties?.ContainsKey(additinalPropertyName) ?? false);
        if (detailInfo?.AdditionalProperties != null)
        {
            return JsonSerializer.Deserialize<T>(detailInfo.AdditionalProperties[additinalPropertyName],
                JsonSerializerOptionsForApi.JsonSerializeOptionsResponse);
        }

        return default;
    }

    /// <summary>
    /// The name match is case-sensitive, and a null or unknown name gives UNDEFINED; numeric
    /// strings also parse, because Enum.TryParse accepts them.
    /// </summary>
    private static LoginValidationType GetValidationTypeFromTypeName(string typeName)
    {
        if (Enum.TryParse(typeName, out LoginValidationType type))
        {
            return type;
        }

        return LoginValidationType.UNDEFINED;
    }

    /// <summary>
    /// Only the Type string is read from each preferred or configured value.
    /// </summary>
    internal class VerificationType
    {
        public string Type { get; set; }
    }
}
