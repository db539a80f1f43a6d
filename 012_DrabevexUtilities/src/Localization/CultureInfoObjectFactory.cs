/*
 * Builds the fixed catalogue of language entries. The three generic entries carry only a native
 * name. The four real ones also carry a culture string and translations of their name, keyed by
 * the viewer's language. Each entry property creates a new object every time it is read, while
 * Generic, Real and All are evaluated once at type initialization and then keep those instances.
 */
using Drabevex.Contracts.Enums;

namespace Drabevex.Utilities.Localization;

public static class CultureInfoObjectFactory
{
    // Constants for generic entries
    internal static CultureInfoObject ShowDevEnglish => new(CultureInfoKey.ShowDevEnglish, "Developer Language");
    internal static CultureInfoObject ShowKey => new(CultureInfoKey.ShowKey, "Key");
    internal static CultureInfoObject FollowSystem => new(CultureInfoKey.FollowSystem, "System");

    public static readonly IEnumerable<CultureInfoObject> Generic =
    [
        ShowDevEnglish, // Internal Testing
        ShowKey,        // Show Translation Key
        FollowSystem    // System
    ];

    // Constants for actual real locales
    internal static CultureInfoObject German => new(CultureInfoKey.DE, "Deutsch", "de-DE", new Dictionary<CultureInfoKey, string>
    {
        { CultureInfoKey.EN,   "German" },
        { CultureInfoKey.FR,    "Allemand" },
        { CultureInfoKey.IT,   "Tedesco" },
    });

    internal static CultureInfoObject English => new(CultureInfoKey.EN, "English", "en-US", new Dictionary<CultureInfoKey, string>
    {
        { CultureInfoKey.DE,    "Englisch" },
        { CultureInfoKey.FR,    "Anglais" },
        { CultureInfoKey.IT,   "Inglese" },
    });

    internal static CultureInfoObject French => new(CultureInfoKey.FR, "Français", "fr-FR", new Dictionary<CultureInfoKey, string>
    {
        { CultureInfoKey.EN,   "French" },
        { CultureInfoKey.DE,    "Französisch" },
        { CultureInfoKey.IT,   "Francese" },
    });

    internal static CultureInfoObject Italian => new(CultureInfoKey.IT, "Italiano", "it-IT", new Dictionary<CultureInfoKey, string>
    {
        { CultureInfoKey.EN,   "Italian" },
        { CultureInfoKey.DE,    "Italienisch" },
        { CultureInfoKey.FR,    "Italien" },
    });

    public static readonly IEnumerable<CultureInfoObject> Real =
    [
        German,
        English,
        French,
        Italian,
    ];

    /// <summary>
    /// Static field initializers run in textual order. This line must stay below Generic and Real,
    /// because if it were moved above them, the spreads would meet null fields and fail.
    /// </summary>
    public static readonly IEnumerable<CultureInfoObject> All = [.. Generic, .. Real];
}
