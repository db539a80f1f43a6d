/*
 * Static lookups over the supported app languages. All collects CultureInfoObject instances by
 * reflection, GetCultureInfoKey maps a culture name to a language key, and GetLanguage combines
 * both to produce a display name relative to the viewer's culture. GetAvailableCultures separately
 * lists the .NET cultures that a ResourceManager has resources for.
 */
using DRABEVEX.Services.Enums;
using DRABEVEX.Services.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;

namespace DRABEVEX.Services.StaticServices
{
    public static class CultureInfoService
    {
        private static IList<CultureInfoObject> _all;
        public static IEnumerable<CultureInfoObject> All
        {
            get
            {
                // Built once on first access and then reused. Adding another public static
                // CultureInfoObject property registers a language with no other change, and the
                // list order is whatever reflection returns.
                if (_all == null)
                {
                    var allProperties = typeof(CultureInfoObject).GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
                    _all = new List<CultureInfoObject>();
                    foreach (var prop in allProperties)
                    { 
                        if (prop != null)
                        {
                            var value = prop.GetValue(null);
                            // The exact-type check skips any public static property of another
                            // type.
                            if (value != null && value.GetType() == typeof(CultureInfoObject))
                                _all.Add((CultureInfoObject)value);
                        }
                    }
                }
                return _all;
            }
        }

        public static CultureInfoKey GetCultureInfoKey(string currentCultureInfo)
        {
            if (string.IsNullOrEmpty(currentCultureInfo))
                return CultureInfoKey.None;

            try
            {
                var tmpCi = new CultureInfo(currentCultureInfo);

                // A specific culture is reduced to its parent's language, so de-DE becomes de
                // before matching.
                var twoLetterISOLanguageName = tmpCi.IsNeutralCulture
                    ? tmpCi.TwoLetterISOLanguageName
                    : tmpCi.Parent.TwoLetterISOLanguageName;

                // This enum parse is case-sensitive, hence ToUpper turning de into DE. A language
                // with no matching key, or an unknown culture name caught below, gives None.
                if (!string.IsNullOrEmpty(twoLetterISOLanguageName) && Enum.TryParse(twoLetterISOLanguageName.ToUpper(), out CultureInfoKey ciKey))
                    return ciKey;
                return CultureInfoKey.None;
            }
            catch (CultureNotFoundException)
            {
                return CultureInfoKey.None;
            }
        }

        public static string GetLanguage(CultureInfoKey key, string currentCultureInfo)
        {
            // None, and keys with no CultureInfoObject, both yield the invariant culture's name.
            if (key == CultureInfoKey.None)
                return CultureInfo.InvariantCulture.Name;

            var currentCi = GetCultureInfoKey(currentCultureInfo);
            var available = All.FirstOrDefault(i => i.TwoLetterISOLanguageName == key);
            if (available == null)
                return CultureInfo.InvariantCulture.Name;
            return available.ToString(currentCi);
        }

        public static IEnumerable<CultureInfo> GetAvailableCultures(ResourceManager rm)
        {
            var allAvailableLanguages = new List<CultureInfo>();

            // Fill allAvailableLanguages with all of the available .NET cultures
            CultureInfo[] allCultures = CultureInfo.GetCultures(CultureTypes.AllCultures);

            // Find ones that match with our resource files
            foreach (CultureInfo ci in allCultures)
            {
                try
                {
                    // Skipping the invariant culture keeps the neutral resources from being
                    // reported as a language.
                    if (ci.Equals(CultureInfo.InvariantCulture))
                    {
                        continue;
                    }

                    // createIfNotExists loads the culture's resources and tryParents false refuses
                    // fallback, so only cultures with their own resource set are listed.
                    if (rm.GetResourceSet(ci, true, false) != null)
                    {
                        allAvailableLanguages.Add(ci);
                    }
                }
                catch (CultureNotFoundException)
                {
                }
            }

            return allAvailableLanguages;
        }
    }
}
