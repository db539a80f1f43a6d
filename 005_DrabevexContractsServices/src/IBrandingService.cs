/*
 * Supplies branding values as strings: URLs for host, privacy, feedback, learning, imprint and
 * help pages, and brand colours. It also gives the logo SVG, product, tenant, database and
 * cloud-sync names, and Windows Explorer column names, plus a flag for hiding SSO.
 */
namespace Drabevex.Contracts.Services;

public interface IBrandingService
{
    string UrlDefaultPlatformHost { get; }

    string UrlPrivacy { get; }

    string UrlFeedbackPortal { get; }

    string UrlLearning { get; }
        
    string UrlInprint { get; }

    string UrlHelp { get; }

    string DrabevexColorPrimary { get; }

    string DrabevexColorPrimary70 { get; }

    string DrabevexColorSecondary { get; }
    
    string AppLogoSVG { get; }

    /// <summary>
    /// The only member with an init accessor, so the tenant name can be set at construction but not
    /// changed afterwards.
    /// </summary>
    string TenantName { get; init; }

    string ProductName { get; }

    string DatabaseName { get; }
        
    string CloudSyncDisplayName { get; }

    string CloudSyncRecycleBin { get; }

    string WinExplorerColumnNameBoxType { get; }
    string WinExplorerColumnNameBoxId { get; }
    string WinExplorerColumnNameBoxHealth { get; }
    
    bool HideSso { get; }
}
