namespace Drabevex.Contracts.Enums;

/// <summary>
/// What happens with boxes after a login. Stored by name in the settings.
/// </summary>
public enum BoxSelectionBehaviour
{
    Manual,
    NoneSelected,
    Show
}
