using Drabevex.Contracts.Enums;
using Microsoft.UI.Xaml.Data;

namespace Drabevex.Ui.Converters;

public class LoginValidationTypeToSelectedTabIndexConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is LoginValidationType loginValidationType)
        {
            // Tab order on the login view must be Invalid, HasAgent, NeedToRefreshAgent. Unknown
            // types fall back to the first tab.
            return loginValidationType switch
            {
                LoginValidationType.Invalid => 0,
                LoginValidationType.HasAgent => 1,
                LoginValidationType.NeedToRefreshAgent => 2,
                _ => 0
            };
        }
        return 0; // Default tab index if the conversion fails
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        if (value is int index)
        {
            // Inverse of Convert. Out-of-range indexes such as -1 map to Invalid.
            return index switch
            {
                0 => LoginValidationType.Invalid,
                1 => LoginValidationType.HasAgent,
                2 => LoginValidationType.NeedToRefreshAgent,
                _ => LoginValidationType.Invalid
            };
        }
        return LoginValidationType.Invalid; // Default type if the conversion fails
    }
}
