namespace Drabevex.Contracts.Models;

/// <summary>
/// The account configuration the server returns after a login (same shape as the API's
/// ClientConfiguration).
/// </summary>
public class UserConfiguration
{
    public string? Nick { get; set; }
    public string? Id { get; set; }
    public string? LogoutUri { get; set; }
}
