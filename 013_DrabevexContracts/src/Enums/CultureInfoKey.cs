namespace Drabevex.Contracts.Enums;

/// <summary>
/// Keys at or below zero are generic (no real language). EN, DE, FR and IT are parsed from
/// two-letter language names and stored by name, so they keep this spelling.
/// </summary>
public enum CultureInfoKey
{
    ShowDevEnglish = -2,
    ShowKey = -1,
    FollowSystem = 0,
    EN = 1,
    DE = 2,
    FR = 3,
    IT = 4,
    NotSet = -3
}
