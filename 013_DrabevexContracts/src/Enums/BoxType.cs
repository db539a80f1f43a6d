namespace Drabevex.Contracts.Enums;

/// <summary>
/// Stored as INTEGER (Boxes.BoxType), so the order of the members must stay.
/// </summary>
public enum BoxType
{
    Dataroom,
    Privacy,
    ExpiringPrivacy,
    TempApi
}
