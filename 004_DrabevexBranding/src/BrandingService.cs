/*
 * Supplies branding values through IBrandingService: a default host name, links, colors, an inline
 * SVG logo and display names. Every value is an init-only property with a default, so a caller can
 * replace any of them only in an object initializer, and the instance cannot change afterwards.
 */
using System;
using Drabevex.Contracts.Services;

namespace Drabevex.Branding
{
    public class BrandingService : IBrandingService
    {
        public bool HideSso { get; init; } = false;

        public string UrlDefaultPlatformHost { get; init; } = "my.platform.example";
        
        /// <summary>
        /// This and the other URLs holding the {{TwoLetterISOLanguageName}} token are plain
        /// strings, not interpolated, so the braces reach callers unchanged and the token must be
        /// filled in wherever the link is used.
        /// </summary>
        public string UrlPrivacy { get; init; } = "https://www.vendor.example/{{TwoLetterISOLanguageName}}/dse";
        
        public string UrlFeedbackPortal { get; init; } = "https://feedback.vendor.example/forums/967268-customer-feedback";
        
        public string UrlLearning { get; init; } = "https://academy.vendor.example";
        
        public string UrlInprint { get; init; } = "https://www.vendor.example/{{TwoLetterISOLanguageName}}/impressum";
        
        public string UrlHelp { get; init; } = "https://service.vendor.example/portal/{{TwoLetterISOLanguageName}}/kb";
        
        public string DrabevexColorPrimary { get; init; } = "#00A82D";
        
        /// <summary>
        /// Prefixes the primary color's six hex digits 00A82D with AA, which is 170 of 255 or about
        /// 67 percent, as the alpha byte of an eight-digit #AARRGGBB value; changing the primary
        /// color does not update this one.
        /// </summary>
        public string DrabevexColorPrimary70 { get; init; } = "#AA00A82D";
        
        public string DrabevexColorSecondary { get; init; } = "#1F57C3";

        /// <summary>
        /// Doubled quotes escape quotes in the verbatim string, which also keeps a leading newline
        /// and trailing indentation. The fills repeat the primary and secondary hex values as
        /// literals, so overriding the color properties leaves the logo's colors as they are.
        /// </summary>
        public string AppLogoSVG { get; init; } = @"
<svg width=""182"" height=""182"" viewBox=""0 0 182 182"" fill=""none""
     xmlns=""http://www.w3.org/2000/svg"" xmlns:svg=""http://www.w3.org/2000/svg"">

   <g transform=""translate(11.5, 0)"">
      <path
         d=""M 158.956,131.881 V 49.229002 c 0.001,-1.387 -0.364,-2.749 -1.057,-3.95 -0.694,-1.201 -1.691,-2.199 -2.892,-2.892 L 83.427001,1.0582016 c -1.2,-0.69319997 -2.562,-1.0581999722161 -3.949,-1.0581999722161 -1.386,0 -2.748,0.3650000022161 -3.949,1.0581999722161 L 3.9492006,42.387002 c -1.2009,0.693 -2.1982,1.691 -2.8915,2.892 -0.69320005,1.201 -1.05800004514,2.563 -1.05770004514054,3.95 V 131.881 C 6.0055486e-4,133.267 0.36580055,134.629 1.0590006,135.829 c 0.6932,1.2 1.69,2.197 2.8902,2.889 l 71.5798004,41.329 c 1.201,0.693 2.563,1.058 3.949,1.058 1.387,0 2.749,-0.365 3.949,-1.058 L 155.007,138.718 c 1.201,-0.692 2.197,-1.689 2.891,-2.889 0.693,-1.2 1.058,-2.562 1.058,-3.948 z""
         fill=""#d7ddd5"" />
      <path
         d=""m 135.616,122.966 -56.137999,-32.412998 -56.138,32.412998 56.138,32.408 z""
         fill=""#00a82d"" />
      <path
         d=""m 135.616,90.553002 -56.137999,-32.409 -56.138,32.409 56.138,32.412998 z""
         fill=""#1f57c3"" />
      <path
         d=""m 135.616,58.144002 -56.137999,-32.413 -56.138,32.413 56.138,32.409 z""
         fill=""#00a82d"" />
      <path
         d=""m 107.547,74.346002 -28.069999,-16.202 -28.069,16.202 28.069,16.207 z""
         fill=""#243f24"" />
      <path
         d=""m 107.547,106.759 -28.069999,-16.205998 -28.069,16.205998 28.069,16.207 z""
         fill=""#243f24"" />
   </g>
</svg>
        ";

        public string TenantName { get; init; } = "drabevex";

        public string ProductName { get; init; } = "drabevex Sync";

        public string DatabaseName { get; init; } = "DrabevexData.db";

        public string CloudSyncDisplayName { get; init; } = "drabevex";

        /// <summary>
        /// Defaults to an empty string rather than null, so callers get a non-null value unless an
        /// initializer sets one.
        /// </summary>
        public string CloudSyncRecycleBin { get; init; } = String.Empty;

        public string WinExplorerColumnNameBoxType { get; init; } = "drabevex Type";

        public string WinExplorerColumnNameBoxId { get; init; } = "drabevex ID";

        public string WinExplorerColumnNameBoxHealth { get; init; } = "drabevex Health";
    }
}
