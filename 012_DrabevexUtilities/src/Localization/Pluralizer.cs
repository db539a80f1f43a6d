namespace Drabevex.Utilities.Localization;

/// <summary>
/// Represents the pluralization forms for a string, allowing for dynamic text formatting based on quantity.
/// </summary>
/// <remarks>The Pluralizer class provides a set of properties to define pluralization rules for singular and
/// plural forms, including support for zero, one, two, few, and many forms. It is typically used in scenarios where
/// user messages or labels must adapt to different numeric values, such as counts of items or amounts. If no specific
/// form is matched, the Other property is used as the fallback.</remarks>
public class Pluralizer
{
    /// <summary>
    /// Represents the pluralization forms for a string, allowing for dynamic text formatting based on quantity.
    /// </summary>
    public Pluralizer() { }

    /// <summary>
    /// These forms are fixed bands and not language plural rules: 0, 1, 2, 3 to 12, and 13 and up.
    /// </summary>
    public string? Zero { get; init; } = null;
    public string? One { get; init; } = null;
    public string? Two { get; init; } = null;
    public string? Few { get; init; } = null;
    public string? Many { get; init; } = null;
    public string? Other { get; set; }
    public string ToQuantity(long amount)
    {
        string? s = null;
        // A negative amount matches no band and always uses Other.
        if (amount == 0) s = Zero;
        else if (amount == 1) s = One;
        else if (amount == 2) s = Two;
        else if (amount >= PluralizerConfiguration.Few_Min && amount <= PluralizerConfiguration.Few_Max) s = Few;
        else if (amount > PluralizerConfiguration.Few_Max) s = Many;

        // An empty form counts as missing, just like null.
        if (string.IsNullOrEmpty(s))   // Fall back to Other when no specific form is given
            s = Other;

        // The format string gets the amount as {0}. For example "{0} files" with 5 gives "5
        // files".
        if (s is not null)
            return string.Format(s, amount);

        return "";
    }
}
