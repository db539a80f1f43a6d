using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;

namespace Drabevex.Utilities.Localization;

/// <summary>
/// A language entry with its own native name and its name translated into other languages, keyed by
/// language.
/// </summary>
public class CultureInfoObject : ICultureInfoObject
{
    internal readonly string NativeLanguageName;
    internal readonly IDictionary<CultureInfoKey, string> Translations;

    internal CultureInfoObject(CultureInfoKey twoLetterISOLanguageName, string nativeLanguageName)
    {
        TwoLetterISOLanguageName = twoLetterISOLanguageName;
        NativeLanguageName = nativeLanguageName;
        CultureInfoString = string.Empty;
        Translations = new Dictionary<CultureInfoKey, string>();
    }

    internal CultureInfoObject(CultureInfoKey twoLetterISOLanguageName, string nativeLanguageName,
        string cultureInfoString, IDictionary<CultureInfoKey, string> translations)
    {
        TwoLetterISOLanguageName = twoLetterISOLanguageName;
        NativeLanguageName = nativeLanguageName;
        CultureInfoString = cultureInfoString;
        Translations = translations;
    }

    /// <summary>
    ///  Returns the Culture Info Two letter name.
    /// </summary>
    public CultureInfoKey TwoLetterISOLanguageName { get; init; }

    /// <summary>
    /// E.g. 'en-US'
    /// </summary>
    public string CultureInfoString { get; init; }

    /// <summary>
    ///  Returns the Display Name of the current language in the current language, e.g. DisplayName of a 'de'-instance in culture 'en' = 'Deutsch [German]'.
    /// </summary>
    public string DisplayName =>
        ToString(CultureInfoService.GetCultureInfoKey(global::System.Globalization.CultureInfo.CurrentUICulture.Name));

    public string ToString(CultureInfoKey ciKey)
    {
        // Keys at or below zero get the bare native name and no bracketed translation.
        if (ciKey <= 0) return NativeLanguageName;
        // No bracket is added when asking in the entry's own language or when no translation
        // exists. For example German asked in English gives "Deutsch [German]".
        if (TwoLetterISOLanguageName != ciKey && Translations.TryGetValue(ciKey, out string? translation))
        {
            return $"{NativeLanguageName} [{translation}]";
        }
        return NativeLanguageName;
    }
}
