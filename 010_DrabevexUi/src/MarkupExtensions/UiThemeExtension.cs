/*
 * Lets XAML supply a UiThemeMode through a markup extension that returns its Mode property as is;
 * a separate helper gives a mode's enum name.
 */
using Drabevex.Contracts.Enums;
using Microsoft.UI.Xaml.Markup;

namespace Drabevex.Ui.MarkupExtensions;

public class UiThemeExtension : MarkupExtension
{
    public UiThemeExtension() 
        : base()
    {
    }

    public UiThemeMode Mode { get; set; }

    protected override object ProvideValue()
    {
        return Mode;
    }
}

static internal class UiThemeExtensionInner
{
    internal static string ProvideValue(UiThemeMode mode)
    {
        return Enum.GetName(mode);
    }
}
