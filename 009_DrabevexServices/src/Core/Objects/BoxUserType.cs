/*
 * Box user roles; Employee is 1 here but 2 in UserType.
 */
namespace DRABEVEX.Services.Core.Objects
{
    //
    // Summary: 0=Customer,1=Employee,2=Admin
    public enum BoxUserType
    {
        Customer = 0,
        Employee = 1,
        Admin = 2
    }
}
