using Drabevex.Contracts.Enums;
using Drabevex.L10N;
using Microsoft.UI.Xaml.Markup;

namespace Drabevex.Ui.MarkupExtensions;

public class L10NExtension : MarkupExtension
{
    /// <summary>
    /// Unless the markup sets them, the designer shows the key, with English as the design-time
    /// language.
    /// </summary>
    public L10NExtension()
    {
        DesignTimeMode = DesignTimeValueMode.Key;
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
