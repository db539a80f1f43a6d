/*
 * Describes each supported app language: its enum key, its own name, its culture string and its
 * name in the other languages. Four public static properties build German, English, French and
 * Italian, and CultureInfoService finds them by reflection. DisplayName and ToString render the
 * native name, adding a bracketed translation when the viewer's language differs.
 */
using DRABEVEX.Services.Enums;
using System.Collections.Generic;

namespace DRABEVEX.Services.Models
{
    public class CultureInfoObject
    {
        public readonly CultureInfoKey TwoLetterISOLanguageName;
        public readonly string NativeLanguageName;
        public readonly string CultureInfoString;
        /// <summary>
        /// Keyed by the viewer's language. The object's own key is left out, which the first test
        /// in ToString handles.
        /// </summary>
        public readonly IDictionary<CultureInfoKey, string> Translations;

        private CultureInfoObject(
            CultureInfoKey twoLetterISOLanguageName,
            string nativeLanguageName,
            string cultureInfoString,
            IDictionary<CultureInfoKey, string> translations)
        {
            TwoLetterISOLanguageName = twoLetterISOLanguageName;
            NativeLanguageName = nativeLanguageName;
            CultureInfoString = cultureInfoString;
            Translations = translations;
        }

        public string DisplayName
        {
            get
            {
                // Uses the thread's current formatting culture, not the UI culture, to pick which
                // translation to append.
                var currentCi = StaticServices.CultureInfoService.GetCultureInfoKey(System.Globalization.CultureInfo.CurrentCulture.Name);
                return ToString(currentCi);
            }
        }

        public string ToString(CultureInfoKey ciKey)
        {
            // The native name stands alone when the viewer speaks this language or has no entry,
            // such as None; otherwise German seen from EN gives Deutsch [German].
            if (TwoLetterISOLanguageName == ciKey || !Translations.ContainsKey(ciKey))
                return NativeLanguageName;
            return NativeLanguageName + " [" + Translations[ciKey] + "]";
        }

        public static CultureInfoObject German
        {
            // Each get builds a new instance and dictionary, so two reads never return the same
            // object; CultureInfoService caches the set it collects.
            get => new CultureInfoObject(
                CultureInfoKey.DE, 
                "Deutsch", 
                "de-DE",
                new Dictionary<CultureInfoKey, string>
                {
                    { CultureInfoKey.EN, "German" },
                    { CultureInfoKey.FR, "Allemand" },
                    { CultureInfoKey.IT, "Tedesco" }
                });
        }

        public static CultureInfoObject English
        {
            get => new CultureInfoObject(
                CultureInfoKey.EN, 
                "English", 
                "en",
                new Dictionary<CultureInfoKey, string>
                {
                    { CultureInfoKey.DE, "Englisch" },
                    { CultureInfoKey.FR, "Anglais" },
                    { CultureInfoKey.IT, "Inglese" }
                });
        }

        public static CultureInfoObject French
        {
            get => new CultureInfoObject(
                CultureInfoKey.FR,
                "Français",
                "fr-FR",
                new Dictionary<CultureInfoKey, string>
                {
                    { CultureInfoKey.EN, "French" },
                    { CultureInfoKey.DE, "Französisch" },
                    { CultureInfoKey.IT, "Francese" }
                });
        }

        public static CultureInfoObject Italian
        {
            get => new CultureInfoObject(
                CultureInfoKey.IT,
                "Italiano",
                "it-IT",
                new Dictionary<CultureInfoKey, string>
                {
                    { CultureInfoKey.EN, "Italian" },
                    { CultureInfoKey.DE, "Italienisch" },
                    { CultureInfoKey.FR, "Italien" }
                });
        }

    }
}
