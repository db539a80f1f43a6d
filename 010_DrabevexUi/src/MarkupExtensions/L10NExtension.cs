using Drabevex.Contracts.Enums;
using Drabevex.L10N;
using Microsoft.UI.Xaml.Markup;

namespace Drabevex.Ui.MarkupExtensions;

public class L10NExtension : MarkupExtension
{
    /// <summary>
    /// Unless the markup sets them, the text is in the user's language, and English is the
    /// language that a mode forcing one uses.
    /// </summary>
    public L10NExtension()
    {
        DesignTimeMode = DesignTimeValueMode.Default;
        DesignTimeLanguage = CultureInfoKey.EN;
    }

    public TranslationKeysAsEnum Key { get; set; }
    public DesignTimeValueMode DesignTimeMode { get; set; }
    public CultureInfoKey DesignTimeLanguage { get; set; }

    protected override object ProvideValue()
    {
        return L10NExtensionInner.ProvideValue(Key, DesignTimeMode, DesignTimeLanguage);
    }
}
