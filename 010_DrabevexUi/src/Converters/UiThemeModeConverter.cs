/*
 * Adapts the enum-name converter to XAML bindings for UiThemeMode, turning a mode into its name
 * and a name back into a mode.
 */
using Drabevex.Contracts.Enums;
using Microsoft.UI.Xaml.Data;

namespace Drabevex.Ui.Converters;

public class UiThemeModeConverter : EnumToNameGenericConverter<UiThemeMode>, IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        return Convert((UiThemeMode)value);
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        return ConvertBack(value as string, out _);
    }
}
