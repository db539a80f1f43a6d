/*
 * Which dialog button closed the window; None when closed otherwise.
 */
namespace Drabevex.Contracts.Enums;

public enum DialogResult
{
    None,
    Primary,
    Secondary,
    Tertiary
}
