/*
 * Resolves a localization key to text, either the key's name upper-cased or a localized string
 * built with the given arguments.
 */
using Drabevex.Contracts.Enums;
using Microsoft.UI.Xaml.Markup;

namespace Drabevex.Ui.MarkupExtensions;

internal static class L10NExtensionInner
{
    internal static string ProvideValue(Drabevex.L10N.TranslationKeysAsEnum key, DesignTimeValueMode mode, CultureInfoKey language, params object[] args)
    {
        if (mode == DesignTimeValueMode.ShowTranslationKeysInUpperCase)
        {
            return Enum.GetName(key)?.ToUpper();
        }

        // In Default mode the culture is left null; any other mode passes the given language.
        return Drabevex.L10N.LocalizationResourceManager.GetL10NString(
            key: key,
            culture: mode switch
            {
                DesignTimeValueMode.Default => default(CultureInfoKey?),
                _ => language
            },
            args: args);
    }
}
