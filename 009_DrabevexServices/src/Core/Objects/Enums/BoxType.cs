/*
 * Green, Blue and Transitional box kinds; even values are guest, odd are owner.
 */
namespace DRABEVEX.Services.Core.Objects.Enums
{
    public enum BoxType
    {
        Green_Guest = 0,
        Green_Owner = 1,
        Blue_Guest = 2,
        Blue_Owner = 3,
        Transitional_Guest = 4,
        Transitional_Owner = 5
    }
}
