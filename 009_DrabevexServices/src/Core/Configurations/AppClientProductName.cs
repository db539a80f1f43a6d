/*
 * Product names a client can run as; DRABEVEX is the default.
 */
namespace DRABEVEX.Services.Core.Configurations
{
    public enum AppClientProductName
    {
        DRABEVEX,
        ucloud,
        Brirenix,
        SecureBox
    }
}
