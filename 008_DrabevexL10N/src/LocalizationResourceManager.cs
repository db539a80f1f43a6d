using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using Drabevex.Contracts.Enums;
using Drabevex.Utilities.Extensions;
using Drabevex.Utilities.Localization;

namespace Drabevex.L10N
{
    /// <summary>
    /// Looks up the texts of <see cref="Resource"/> by <see cref="TranslationKeysAsEnum"/> and fills
    /// their #[[name]] placeholders.
    /// </summary>
    public static class LocalizationResourceManager
    {
        // The texts write a placeholder as #[[name]] or #[[name]]#, so the closing '#' is optional.
        private static readonly Regex Placeholder = new(@"#\[\[(.*?)\]\]#?");

        // Extended by ExtendDefaultReplacements (e.g. PRODUCTNAME from the branding).
        private static readonly Dictionary<string, string> DefaultReplacements = new()
        {
            { "Environment.NewLine", Environment.NewLine },
            { "' '", " " },
            { "'\t'", "\t" },
        };

        // Only probed with tryParents false: Resource.ResourceManager also files a parent's texts
        // under a culture it fell back from (de-DE after a lookup in de-DE), which would count here.
        private static readonly ResourceManager Probe = new("Drabevex.L10N.Resource", typeof(Resource).Assembly);

        private static CultureInfo? _culture;

        /// <summary>
        /// The culture set by SetCulture, else the current UI culture (as the CLI sets it).
        /// </summary>
        private static CultureInfo Culture => _culture ?? CultureInfo.CurrentUICulture;

        /// <summary>
        /// Null or NotSet uses the current culture; ShowKey gives the resource key, ShowDevEnglish the
        /// neutral (English) text and FollowSystem the text in the system's UI language. A culture
        /// without its own resource falls back to the neutral text. Null if the key has no text.
        /// Placeholders #[[0]], #[[1]], ... take the args, others the default replacements; unknown
        /// ones stay as they are.
        /// </summary>
        public static string? GetL10NString(this TranslationKeysAsEnum key, CultureInfoKey? culture = null, params object[] args)
        {
            string name = typeof(TranslationKeysAsEnum).GetField(key.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? key.ToString();

            string? text = culture switch
            {
                CultureInfoKey.ShowKey => name,
                CultureInfoKey.ShowDevEnglish => Resource.ResourceManager.GetString(name, CultureInfo.InvariantCulture),
                CultureInfoKey.FollowSystem => Resource.ResourceManager.GetString(name, CultureInfo.InstalledUICulture),
                _ => Resource.ResourceManager.GetString(name, ToCultureInfo(culture))
            };

            if (text is null || culture == CultureInfoKey.ShowKey)
                return text;

            return Placeholder.Replace(text, m =>
                int.TryParse(m.Groups[1].Value, out int index) && index >= 0 && index < args.Length
                    ? args[index]?.ToString() ?? string.Empty
                    : DefaultReplacements.TryGetValue(m.Groups[1].Value, out string? value) ? value : m.Value);
        }

        /// <summary>
        /// Fills the named placeholder #[[name]] of a looked-up text with the caller's value, e.g. a
        /// count or a host name that no default replacement holds.
        /// </summary>
        public static string FillPlaceholder(this string text, string name, object value)
        {
            return Placeholder.Replace(text, m => m.Groups[1].Value == name ? value.ToString() ?? string.Empty : m.Value);
        }

        /// <summary>
        /// The cultures that ship their own resource (the neutral English one included).
        /// </summary>
        public static IEnumerable<CultureInfo> GetAvailableCultures()
        {
            // tryParents is false, so a culture counts only with a resource of its own.
            return CultureInfo.GetCultures(CultureTypes.AllCultures)
                .Where(ci => !ci.Equals(CultureInfo.InvariantCulture) && Probe.GetResourceSet(ci, true, false) != null)
                .ToList();
        }

        /// <summary>
        /// Texts looked up without a culture use this culture from now on, on every thread. When
        /// isDefault (no language was chosen yet) it also becomes the UI culture of new threads.
        /// </summary>
        public static void SetCulture(CultureInfo culture, bool isDefault)
        {
            _culture = culture;
            if (isDefault)
                CultureInfo.DefaultThreadCurrentUICulture = culture;
        }

        /// <summary>
        /// Puts the two-letter language of the current culture into the url's language placeholder.
        /// </summary>
        public static string ReplaceUrlToTwoLetterISOLanguageName(string url)
        {
            return url.ReplacePlaceholderToTwoLetterISOLanguageName(Culture.TwoLetterISOLanguageName);
        }

        /// <summary>
        /// Adds or overwrites placeholder values; a key NAME fills #[[NAME]] in every text.
        /// </summary>
        public static void ExtendDefaultReplacements(IDictionary<string, string> replacements)
        {
            foreach (var replacement in replacements)
                DefaultReplacements[replacement.Key] = replacement.Value;
        }

        private static CultureInfo ToCultureInfo(CultureInfoKey? culture)
        {
            var real = CultureInfoObjectFactory.Real.FirstOrDefault(c => c.TwoLetterISOLanguageName == culture);
            return real is null ? Culture : new CultureInfo(real.CultureInfoString);
        }
    }
}
