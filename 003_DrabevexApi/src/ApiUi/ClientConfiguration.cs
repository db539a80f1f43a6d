/*
 * Holds a nick, an id and a logout URI that defaults to empty, not null.
 */
#nullable disable
namespace Drabevex.Api.ApiUi;

internal class ClientConfiguration
{
    public string Nick { get; set; }
    public string Id { get; set; }
    public string LogoutUri { get; set; } = string.Empty;
}
