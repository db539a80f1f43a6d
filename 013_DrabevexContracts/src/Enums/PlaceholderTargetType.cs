namespace Drabevex.Contracts.Enums;

/// <summary>
/// Stored as INTEGER (Placeholders.PlaceholderTargetType), so the order of the members must stay.
/// </summary>
public enum PlaceholderTargetType
{
    Box,
    Folder,
    File,
    Asset,

    Directory = Folder
}
