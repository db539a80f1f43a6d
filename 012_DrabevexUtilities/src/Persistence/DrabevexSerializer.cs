using System.Globalization;
using System.Text.Json;
using Drabevex.Utilities.Extensions;

namespace Drabevex.Utilities.Persistence;

/// <summary>
/// Turns stored settings strings back into typed values. Enums, bools, strings, DateOnly and
/// TimeOnly get their own handling, and everything else goes through JSON.
/// </summary>
public static class DrabevexSerializer
{
    private const string Placeholder = "-?-";

    /// <summary>
    /// The dates and times must be written with these exact formats, because ParseExact rejects any
    /// other layout.
    /// </summary>
    private const string FormatDateOnly = "yyyy-MM-dd";

    private const string FormatTimeOnly = "HH:mm:ss.fff";

    public static T? Deserialize<T>(string? serialized)
    {
        // A nullable value type gets the handling of its underlying type.
        Type innerType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        // A null input returns default straight away only for nullable types. Otherwise it falls
        // through to the per-type handling below.
        if (serialized == null && typeof(T).IsNullable())
            return default;

        // General handling for enumerations
        if (innerType.IsEnum)
#pragma warning disable CS8605
            return Enum.TryParse(innerType, serialized, out object? result)
                ? (T)result
                : default;
#pragma warning restore CS8605

        // Extra handling for bools, strings, dates and times:
        return innerType switch
        {
            Type t when t == typeof(bool) =>
                GetNullableBoolValue(serialized) is { } boolValue ? (T)(object)boolValue : default,
            Type t when t == typeof(string) =>
                (T)Convert.ChangeType(serialized, typeof(T)),
            Type t when t == typeof(DateOnly) =>
#pragma warning disable CS8600
                serialized != null
                    ? (T)Convert.ChangeType(DateOnly.ParseExact(serialized, FormatDateOnly, CultureInfo.InvariantCulture), innerType)
                    : default,
            Type t when t == typeof(TimeOnly) =>
                serialized != null
                    ? (T)Convert.ChangeType(TimeOnly.ParseExact(serialized, FormatTimeOnly, CultureInfo.InvariantCulture), innerType)
                    : default,
#pragma warning restore CS8600

            // Generic Handling that tries to deserialize via JSON and using the default Constructor.
            _ => serialized != null
                ? JsonSerializer.Deserialize<T>(serialized)
                : default
        };
    }

    /// <summary>
    /// The inverse of Deserialize: the same per-type handling, chosen by T, so a value written
    /// here reads back as the same value. Null is written as null.
    /// </summary>
    public static string? Serialize<T>(T? value)
    {
        Type innerType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        if (value == null)
            return null;

        if (innerType.IsEnum)
            return value.ToString();

        return innerType switch
        {
            Type t when t == typeof(bool) || t == typeof(string) => value.ToString(),
            Type t when t == typeof(DateOnly) =>
                ((DateOnly)(object)value).ToString(FormatDateOnly, CultureInfo.InvariantCulture),
            Type t when t == typeof(TimeOnly) =>
                ((TimeOnly)(object)value).ToString(FormatTimeOnly, CultureInfo.InvariantCulture),
            _ => JsonSerializer.Serialize(value)
        };
    }

    /// <summary>
    /// Only the exact strings "True" and "False" match. Any other casing or text, and null, give
    /// null.
    /// </summary>
    private static bool? GetNullableBoolValue(string? serialized) =>
        serialized == bool.TrueString
            ? true
            : (serialized == bool.FalseString ? false : null);
}
