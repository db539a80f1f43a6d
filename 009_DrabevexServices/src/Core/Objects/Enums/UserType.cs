/*
 * User kinds numbered 0 to 3; BoxUserType numbers its roles differently.
 */
namespace DRABEVEX.Services.Core.Objects.Enums
{
    //
    // Summary: 0=Private,1=Enterprise,2=Employee,3=Admin
    public enum UserType
    {
        Private = 0,
        Enterprise = 1,
        Employee = 2,
        Admin = 3
    }
}
