/*
 * Declares two internal enums, one naming mutex release reasons and one naming host configuration
 * kinds, with no behavior.
 */
namespace Drabevex.Tray
{
    internal enum MutexReleaseReason
    {
        NormalAppClose,
        OnUnhandledXamlException,
        OnUnhandledDomainException,
    }
}
namespace Drabevex.Tray.DI
{
    internal enum HostConfigurationType
    {
        Minimal,
        SplashScreen,
        Full,
    }
}
