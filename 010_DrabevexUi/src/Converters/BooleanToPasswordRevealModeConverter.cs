/*
 * Converts between a boolean binding value and a password reveal mode, with null counting as
 * revealed.
 */
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;

namespace Drabevex.Ui.Converters;

public class BooleanToPasswordRevealModeConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        // Parsed as (bool and true) or null, so true or null yields Visible and anything else
        // Hidden.
        return value is bool b && b || value is null
            ? PasswordRevealMode.Visible
            : PasswordRevealMode.Hidden;
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        if (value is null)
        {
            return true;
        }
        return value is PasswordRevealMode mode && mode == PasswordRevealMode.Visible;
    }
}
