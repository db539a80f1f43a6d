using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.UI.Xaml;

namespace Drabevex.Ui.Extensions;

/// <summary>
/// Provides instance-based methods to apply branding configuration to WinUI resources or Drabevex 
/// systems.
/// </summary>
public static class BrandingServiceExtensions
{
    /// <summary>
    /// Applies colors from the <see cref="IBrandingService"/> to the given <see cref="ResourceDictionary"/>
    /// used in a WinUI app context.
    /// </summary>
    public static void LoadBranding(this IBrandingService config, ResourceDictionary resources)
    {
        // The resource keys must match the names the XAML styles look up. A changed key leaves
        // those brushes unbranded.
        resources["DrabevexColorPrimary"] = ToColor(config.DrabevexColorPrimary);
        resources["DrabevexColorPrimary70"] = ToColor(config.DrabevexColorPrimary70);
        resources["DrabevexColorSecondary"] = ToColor(config.DrabevexColorSecondary);

        // Adds placeholder values that localized strings can substitute, so branding has to load
        // before those texts are built.
        Drabevex.L10N.LocalizationResourceManager.ExtendDefaultReplacements(new Dictionary<string, string>
        {
            { "CLI_TOOL_NAME", "drabevex CLI" },
            { "PRODUCTNAME", config.ProductName },
            { "TENANTNAME", config.TenantName }
        });
    }

    /// <summary>
    /// Parsing and the hex format rules live in ToARGBFromHexColor. The components are only copied
    /// across here.
    /// </summary>
    internal static Windows.UI.Color ToColor(string hex)
    {
        var result = hex.ToARGBFromHexColor();

        return Windows.UI.Color.FromArgb(result.A, result.R, result.G, result.B);
    }
}
