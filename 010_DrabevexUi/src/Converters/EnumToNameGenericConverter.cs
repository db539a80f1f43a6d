/*
 * Converts enum values to their names and back, reporting parse failure through an out flag.
 */
namespace Drabevex.Ui.Converters;

public class EnumToNameGenericConverter<TEnum> where TEnum : struct, Enum
{
    public string Convert(TEnum value)
    {
        return Enum.GetName(value) ?? string.Empty;
    }

    public TEnum ConvertBack(string name, out bool success)
    {
        if (name == null)
        {
            success = false;
            // Null input yields the enum's default value.
            return default;
        }

        success = Enum.TryParse(name, out TEnum result);
        return result;
    }
}
