/*
 * Box membership states, numbered 0 to 5 in declaration order.
 */
namespace DRABEVEX.Services.Core.Objects.Enums
{
    public enum Status
    {
        OWNER = 0,
        Manager,
        IN,
        OUT,
        TEMP,
        INACTIVE
    }
}
