using Drabevex.Contracts.Enums;

namespace Drabevex.Utilities.Localization;

public static class CultureInfoObjectFactory
{
    // Constants for generic entries
    internal static CultureInfoObject ShowDevEnglish => new(CultureInfoKey.DevEnglish, "Developer Language");
    /// <summary>
    /// These getters build a new instance on every access. The Generic and Real lists below capture
    /// one snapshot each when the type initialises.
    /// </summary>
    internal static CultureInfoObject ShowKey => new(CultureInfoKey.Key, "Key");
    internal static CultureInfoObject FollowSystem => new(CultureInfoKey.System, "System");

    public static readonly IEnumerable<CultureInfoObject> Generic =
    [
        ShowDevEnglish, // Internal Testing
        ShowKey,        // Show Translation Key
        FollowSystem    // System
    ];

    // Constants for actual real locales
    internal static CultureInfoObject German => new(CultureInfoKey.German, "Deutsch", "de-DE", new Dictionary<CultureInfoKey, string>
    {
        { CultureInfoKey.English,   "German" },
        { CultureInfoKey.French,    "Allemand" },
        { CultureInfoKey.Italian,   "Tedesco" },
    });

    /// <summary>
    /// Every real locale lists a translation for each of the other real locales, so that ToString
    /// can always add a bracket.
    /// </summary>
    internal static CultureInfoObject English => new(CultureInfoKey.English, "English", "en-US", new Dictionary<CultureInfoKey, string>
    {
        { CultureInfoKey.German,    "Englisch" },
        { CultureInfoKey.French,    "Anglais" },
        { CultureInfoKey.Italian,   "Inglese" },
    });

    internal static CultureInfoObject French => new(CultureInfoKey.French, "Français", "fr-FR", new Dictionary<CultureInfoKey, string>
    {
        { CultureInfoKey.English,   "French" },
        { CultureInfoKey.German,    "Französisch" },
        { CultureInfoKey.Italian,   "Francese" },
    });

    internal static CultureInfoObject Italian => new(CultureInfoKey.Italian, "Italiano", "it-IT", new Dictionary<CultureInfoKey, string>
    {
        { CultureInfoKey.English,   "Italian" },
        { CultureInfoKey.German,    "Italienisch" },
        { CultureInfoKey.French,    "Italien" },
    });

    public static readonly IEnumerable<CultureInfoObject> Real =
    [
        German,
        English,
        French,
        Italian,
    ];

    /// <summary>
    /// Each language key appears exactly once across Generic and Real. The Single lookups in
    /// CultureInfoService throw if a key is missing or duplicated.
    /// </summary>
    public static readonly IEnumerable<CultureInfoObject> All = [.. Generic, .. Real];
}
