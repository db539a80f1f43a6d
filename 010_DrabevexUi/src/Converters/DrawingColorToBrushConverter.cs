/*
 * Turns a System.Drawing color into a WinUI solid brush for one-way bindings, copying every
 * channel unchanged; non-color input gets a fixed purple brush and converting back throws.
 */
using Microsoft.UI;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using System.Drawing;
using System.Runtime.Versioning;

namespace Drabevex.Ui.Converters;

[SupportedOSPlatform("windows10.0.17763.0")]
public class DrawingColorToBrushConverter : IValueConverter
{
    #region IValueConverter

    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is not Color color)
        {
            // return an ugly color (mix of red and violett)
            // in case the input value is wrong
            return new SolidColorBrush(Windows.UI.Color.FromArgb(a: 255, r: 128, g: 0, b: 128));
        }

        // Channels map one to one, so Color.FromArgb(255, 10, 20, 30) yields an opaque brush with
        // the same 10, 20, 30.
        return new SolidColorBrush(Windows.UI.Color.FromArgb(
            a: color.A,
            r: color.R,
            g: color.G,
            b: color.B));
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        throw new NotSupportedException();
    }

    #endregion IValueConverter
}
