/*
 * Three modes; Default, ShowTranslationKeysInUpperCase and Key are aliases sharing their values.
 */
namespace Drabevex.Contracts.Enums;

public enum DesignTimeValueMode
{
    Normal,
    EnforceKey,
    EnforceLanguage,

    Default = Normal,
    ShowTranslationKeysInUpperCase = EnforceKey,
    Key = EnforceLanguage
}
