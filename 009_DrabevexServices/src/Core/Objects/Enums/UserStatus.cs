/*
 * User presence states with explicit values from 0 through 5.
 */
namespace DRABEVEX.Services.Core.Objects.Enums
{
    public enum UserStatus
    {
        QMe = 0,
        Online = 1,
        Away = 2,
        Busy = 3,
        DontDisturb = 4,
        OffLine = 5
    }
}
