/*
 * Client platforms starting at 1, so the later members are 2, 3 and 4.
 */
namespace DRABEVEX.Services.Core.Objects.Enums
{
    public enum Platform
    {
        IPHONE = 1,
        OUTLOOK,
        BROWSER,
        WINDOWS
    }
}
