namespace Drabevex.Contracts.Enums;

/// <summary>
/// Stored by name in the settings.
/// </summary>
public enum UiThemeMode
{
    FollowSystem,
    Light,
    Dark,
    HighContrast,
    Configurable
}
