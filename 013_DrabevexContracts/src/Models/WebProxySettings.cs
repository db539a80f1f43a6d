namespace Drabevex.Contracts.Models;

/// <summary>
/// Stored as JSON under its full type name (Drabevex.Contracts.Models.WebProxySettings), so name
/// and namespace must stay.
/// </summary>
public class WebProxySettings
{
    public string? ProxyAddress { get; set; }
    public int? ProxyPort { get; set; }
}
