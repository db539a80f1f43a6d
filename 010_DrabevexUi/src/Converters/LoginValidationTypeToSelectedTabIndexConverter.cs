using Drabevex.Contracts.Enums;
using Microsoft.UI.Xaml.Data;

namespace Drabevex.Ui.Converters;

public class LoginValidationTypeToSelectedTabIndexConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, string language)
    {
        if (value is LoginValidationType loginValidationType)
        {
            // Tab order on the login view must be TOTP, PASSCODE, LOGINCARD. Unknown
            // types fall back to the first tab.
            return loginValidationType switch
            {
                LoginValidationType.TOTP => 0,
                LoginValidationType.PASSCODE => 1,
                LoginValidationType.LOGINCARD => 2,
                _ => 0
            };
        }
        return 0; // Default tab index if the conversion fails
    }

    public object ConvertBack(object value, Type targetType, object parameter, string language)
    {
        if (value is int index)
        {
            // Inverse of Convert. Out-of-range indexes such as -1 map to TOTP.
            return index switch
            {
                0 => LoginValidationType.TOTP,
                1 => LoginValidationType.PASSCODE,
                2 => LoginValidationType.LOGINCARD,
                _ => LoginValidationType.TOTP
            };
        }
        return LoginValidationType.TOTP; // Default type if the conversion fails
    }
}
