/*
 * Box flags; every member after zero is a distinct power of two.
 */
namespace DRABEVEX.Services.Core.Objects.Enums
{
    public enum BoxAttribute
    {
        Owner_Flag = 0,
        GUEST_FLAG = 1,
        MANAGER_FLAG = 2,
        RO_FLAG = 4,
        DR_FLAG = 8,
        DR_PRIVATE_FLAG = 16
    }
}
