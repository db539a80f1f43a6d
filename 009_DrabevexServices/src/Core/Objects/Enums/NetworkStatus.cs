/*
 * Network reachability; Available is zero, so it is the default value.
 */
namespace DRABEVEX.Services.Core.Objects.Enums
{
    public enum NetworkStatus
    {
        Available,
        NotAvailable,
    }
}
