using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;

namespace Drabevex.Utilities.Localization;

public static class CultureInfoService
{
    /// <summary>
    /// This cache is filled on the first call, and later calls return it whatever language list
    /// they pass.
    /// </summary>
    private static IEnumerable<ICultureInfoObject>? _supportedCultures;

    /// <summary>
    /// Provide a dictionary with information for the bug-catcher program!
    /// </summary>
    /// <param name="availableLanguages">All available languages merged as a string when calling. When excluded, the value will not exist in the returned dictionary.</param>
    /// <param name="customerLanguageFromDatabase">Can be left out. When excluded, the value will not exist in the returned dictionary.</param>
    /// <param name="include_DOTNET_CLI_UI_LANGUAGE">False by default. If true, the dictionary will include the values for Process, User, and Machine.</param>
    /// <returns>A dictionary with information.</returns>
    public static IDictionary<string, string> GetCultureInfo(string? availableLanguages = null, string? customerLanguageFromDatabase = null, bool include_DOTNET_CLI_UI_LANGUAGE = false)
    {
        var dictionary = new Dictionary<string, string>
        {
            { "CultureInfo.CurrentCulture", global::System.Globalization.CultureInfo.CurrentCulture.Name },
            { "CultureInfo.CurrentUICulture", global::System.Globalization.CultureInfo.CurrentUICulture.Name },
        };

        if (include_DOTNET_CLI_UI_LANGUAGE)
        {
            EnvironmentVariableTarget[] targets =
            [
                EnvironmentVariableTarget.Process,
                EnvironmentVariableTarget.User,
                EnvironmentVariableTarget.Machine,
            ];

            foreach (var target in targets)
            {
                // The Add throws if two targets ever produce the same name. The value can be null
                // when the variable is not set.
                dictionary.Add("ENV-" + Enum.GetName(target) + " 'DOTNET_CLI_UI_LANGUAGE'", Environment.GetEnvironmentVariable("DOTNET_CLI_UI_LANGUAGE", target)!);
            }
        }

        if (availableLanguages != null)
        {
            dictionary.Add("Available Languages", availableLanguages);
        }

        if (customerLanguageFromDatabase != null)
        {
            dictionary.Add("Customer Language (from settings)", customerLanguageFromDatabase);
        }

        dictionary.Add("Current (chosen) UI Language", global::System.Globalization.CultureInfo.CurrentUICulture.Name);

        return dictionary;
    }

    /// <summary>
    /// This dictionary provides an example of displaying a floating point number, a date and a time without digits after the comma in the current formatting and GUI language.
    /// </summary>
    /// <param name="ciFormatting">The CultureInfo of the culture being used for formatting. Typically, it can be used like this:
    /// <code>
    /// GetFormatByCulture(System.Globalization.CultureInfo.CurrentCulture, System.Globalization.CultureInfo.CurrentUICulture);
    /// </code>
    /// </param>
    /// <param name="ciGUI">The CultureInfo of the GUI language.</param>
    /// <returns>A dictionary with examples.</returns>
    public static IDictionary<string, string> GetFormatByCulture(global::System.Globalization.CultureInfo ciFormatting, global::System.Globalization.CultureInfo ciGUI)
    {
        var date = new DateOnly(2023, 12, 24);
        var time = new TimeOnly(20, 15);
        return new Dictionary<string, string>
        {
            { "CultureInfo Formatting", ciFormatting.Name },
            { "CultureInfo Formatting Float", 1234.45.ToString(ciFormatting) },
            { "CultureInfo Formatting Date", date.ToString(ciFormatting) },
            { "CultureInfo Formatting Time", time.ToString(ciFormatting) },
            { "CultureInfo GUI", ciGUI.Name },
            { "CultureInfo GUI Float", 1234.45.ToString(ciGUI) },
            { "CultureInfo GUI Date", date.ToString(ciGUI) },
            { "CultureInfo GUI Time", time.ToString(ciGUI) },
            { "Default Float", 1234.45.ToString() },
            { "Default Date", date.ToString() },
            { "Default Time", time.ToString() },
        };
    }

    /// <returns>All supported languages as culture info objects.</returns>
    /// <summary>
    /// Returns never null, at least the generic entries.
    /// </summary>
    public static IEnumerable<ICultureInfoObject> SupportedCultures(IEnumerable<string> arrAvailableTwoLetterISOLanguageName)
    {
        // When the cache is already set, the argument is ignored. A different language list on a
        // later call has no effect.
        if (_supportedCultures != null) return _supportedCultures;

        List<ICultureInfoObject> items = [
            .. CultureInfoObjectFactory.Generic.Cast<ICultureInfoObject>(),
            .. arrAvailableTwoLetterISOLanguageName.Select(languageName => GetCultureInfoObject(languageName)).Where(c => c is not null).Cast<ICultureInfoObject>()
        ];

        _supportedCultures = items;
        return _supportedCultures;
    }

    public static CultureInfoKey GetCultureInfoKey(string currentCultureInfo)
    {
        // No locale information passed
        if (string.IsNullOrEmpty(currentCultureInfo)) return CultureInfoKey.FollowSystem;

        try
        {
            var ci = new global::System.Globalization.CultureInfo(currentCultureInfo);
            // A specific culture such as "de-CH" maps through its parent to "de", while a neutral
            // culture uses its own code.
            var languageName = ci.IsNeutralCulture ? ci.TwoLetterISOLanguageName : ci.Parent.TwoLetterISOLanguageName;

            // This relies on the enum member names being the upper-case two-letter codes, such as
            // "DE". Anything unmatched falls back to FollowSystem.
            if (!string.IsNullOrEmpty(languageName) && Enum.TryParse(languageName.ToUpper(), out CultureInfoKey key))
            {
                return key;
            }

            return CultureInfoKey.FollowSystem;
        }
        catch (global::System.Globalization.CultureNotFoundException)
        {
            // An unknown culture name yields FollowSystem instead of an exception.
            return CultureInfoKey.FollowSystem;
        }
    }

    /// <summary>
    /// Returns the display name of a language, e.g. 'Italiano [Italienisch]'.
    /// </summary>
    /// <param name="key">The TwoLetterISOLanguageName needed. </param>
    /// <param name="currentCultureInfo">This is used to pick the translation, e.g. for key Italian and currentCultureInfo = de the return is 'Italiano [Italienisch]'.</param>
    /// <returns>The native language name together with its translation into the current culture.</returns>
    public static string GetLanguage(CultureInfoKey key, string currentCultureInfo)
    {
        // FollowSystem is answered with the invariant culture name and never looks up an entry.
        if (key == CultureInfoKey.FollowSystem)
            return global::System.Globalization.CultureInfo.InvariantCulture.Name;

        var current = GetCultureInfoKey(currentCultureInfo);
        // Single throws when no entry has the key, so the null-coalescing fallback only covers a
        // null result.
        var item = CultureInfoObjectFactory.All.Single(i => i.TwoLetterISOLanguageName == key);

        return item?.ToString(current) ?? global::System.Globalization.CultureInfo.InvariantCulture.Name;
    }

    public static CultureInfoObject? GetCultureInfoObject(CultureInfoKey key)
    {
        // This throws rather than returning null when the key is absent from All.
        return CultureInfoObjectFactory.All.Single(c => c.TwoLetterISOLanguageName == key);
    }

    /// <param name="cultureInfoString">E.g. de-DE</param>
    public static CultureInfoObject? GetCultureInfoObject(string cultureInfoString)
    {
        if (string.IsNullOrWhiteSpace(cultureInfoString))
            return null;

        // Only the part before the first hyphen is parsed, ignoring case, so "de-DE" and "DE" both
        // give the same key.
        if (Enum.TryParse(cultureInfoString.Split("-")[0], true, out CultureInfoKey key))
        {
            return GetCultureInfoObject(key);
        }

        return null;
    }
}
