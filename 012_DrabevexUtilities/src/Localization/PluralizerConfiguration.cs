namespace Drabevex.Utilities.Localization;

/// <summary>
/// Counts from 3 to 12 inclusive use the "Few" form. Counts below 3 use "Single" and counts above
/// 12 use "Many". Few_Min must stay at most Few_Max.
/// </summary>
public static class PluralizerConfiguration
{
    /// <summary>
    /// The minimum number of a countable object that needs to be availabe to satisfy the criteria for it to be pluralized with "Few" noun-format. 
    /// If less number of object is available, the object will be pluralized with "Single" noun-format. 
    /// </summary>
    public const int Few_Min = 3;

    /// <summary>
    /// The maximum number of a countable object that can be available to satisfy the criteria for it to be pluralized with "Few" noun-format.
    /// If more number of object is available, the object will be pluralized with "Many" noun-format.
    /// </summary>
    public const int Few_Max = 12;
}
