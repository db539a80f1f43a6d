/*
 * Holds an app id, username and password; an object initializer must set all three.
 */
#nullable disable
namespace Drabevex.Api.ApiPublic;

internal class LoginCredentials
{
    public required string AppId { get; set; }
    public required string Username { get; set; }
    public required string Password { get; set; }
}
