/*
 * Two account states; explicit values keep the numbers stable under reordering.
 */
namespace DRABEVEX.Services.Core.Objects
{
    //
    // Summary: 0=Active,1=Init
    public enum AccountStatus
    {
        Active = 0,
        Init = 1,
    }
}
