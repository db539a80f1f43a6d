/*
 * Produces the opposite visibility for a bound Visibility value or for a UI element's own
 * Visibility; anything else, including null, yields Visible.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using System.Runtime.Versioning;

namespace Drabevex.Ui.Converters;

[SupportedOSPlatform("windows10.0.17763.0")]
public class InvertVisibilityConverter : IValueConverter
{
    #region IValueConverter

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is Visibility visibility)
        {
            return visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
        }

        // The property pattern reads the element's current Visibility, so binding to a collapsed
        // element gives Visible.
        if (value is UIElement {Visibility: var elementVisibility})
        {
            return elementVisibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
        }

        return Visibility.Visible;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotSupportedException();
    }

    #endregion IValueConverter
}
