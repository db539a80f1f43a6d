/*
 * Resolves a requested UI language key to one of the cultures the localization resources offer,
 * then applies it to the current UI culture and to the resource manager. It tries three sources in
 * order. First, for FollowSystem, it uses the system UI culture's two-letter language. Next, for a
 * non-generic key, it uses the culture object whose two-letter name matches the key. Last, it
 * falls back to a culture built from the DE culture object. Any exception inside the body is
 * logged and not rethrown.
 */
using System;
using System.Globalization;
using System.Linq;
using Drabevex.Contracts.Enums;
using Drabevex.L10N;
using Drabevex.Ui.Contracts;
using Drabevex.Utilities.Extensions;
using Drabevex.Utilities.Localization;
using Microsoft.Extensions.Logging;

namespace Drabevex.Ui.Commands
{
    public class ChangeUiLanguageCommand : DelegateCommand<CultureInfoKey>, IChangeUiLanguageCommand
    {
        public ChangeUiLanguageCommand(ILogger logger)
            : base((CultureInfoKey wishedUiLanguage) =>
                   {
                       try
                       {
                           logger.LogInfoWithScope($"Changing ui language to {wishedUiLanguage} ...");

                           // Each lookup below picks only from this set, matching on the
                           // two-letter language name alone, so region never matters.
                           var availableCi = LocalizationResourceManager.GetAvailableCultures();
                           CultureInfo? newCi = null;

                           // Special handling for CultureInfoKey.FollowSystem
                           if (wishedUiLanguage == CultureInfoKey.FollowSystem)
                           {
                               // Example: a system UI culture of "de-AT" gives "de", which matches
                               // an available "de-DE". SingleOrDefault throws if two available
                               // cultures share "de"; the catch below then logs it, and no culture
                               // is set.
                               var keyBaseCi = availableCi.SingleOrDefault(i => i.TwoLetterISOLanguageName.Equals(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, StringComparison.InvariantCultureIgnoreCase));
                               if (keyBaseCi is not null)
                               {
                                   newCi = keyBaseCi;
                                   logger.LogDebug("Founded UI language based on FollowSystem to {CiName}", CultureName(keyBaseCi));
                               }
                           }

                           // First chance, search for exactly culture info
                           if (newCi == null && !wishedUiLanguage.IsGeneric()) // if it is a none generic culture key, lets try to find the right ci for
                           {
                               // The matched object's two-letter name is turned into a string and
                               // compared case-insensitively with the available cultures, so a key
                               // with no resources still ends in the fallback.
                               var cio = CultureInfoObjectFactory.All.FirstOrDefault(i => i.TwoLetterISOLanguageName == wishedUiLanguage);
                               if (cio is not null)
                               {
                                   var keyBaseCi = availableCi.SingleOrDefault(i => i.TwoLetterISOLanguageName.Equals(cio.TwoLetterISOLanguageName.ToString(), StringComparison.InvariantCultureIgnoreCase));
                                   if (keyBaseCi is not null)
                                   {
                                       newCi = keyBaseCi;
                                       logger.LogDebug("Founded UI language based on real-language to {CiName}", CultureName(keyBaseCi));
                                   }
                               }
                           }

                           // Fallback to default ui language, if not found yet, better than crash...
                           if (newCi == null)
                           {
                               // Always ends with a culture for CultureInfoKey.DE, so the
                               // assignments below never get null.
                               newCi = new CultureInfo(CultureInfoService.GetCultureInfoObject(CultureInfoKey.DE).CultureInfoString);
                               logger.LogDebug("No founded UI language fallback to {CiName}", CultureName(newCi));
                           }

                           // Set "current ui language" everywhere..., but dont overwrite a saved setting
                           CultureInfo.CurrentUICulture = newCi;
                           // The second argument is true only for NotSet, whatever culture was
                           // resolved above.
                           LocalizationResourceManager.SetCulture(newCi, wishedUiLanguage == CultureInfoKey.NotSet);
                           logger.LogInfoWithScope($"... changing ui language done, set to {CultureName(newCi)}.");
                       }
                       catch (Exception ex)
                       {
                           logger.LogExceptionWithScope(ex, $"Error during changing to ui language.");
                       }
                   })
        { }

        /// <summary>
        /// Used only for log text; for example "de-DE" becomes "DE-DE".
        /// </summary>
        internal static string CultureName(CultureInfo ci)
        {
            return ci.Name.ToUpperInvariant();
        }
    }
}
