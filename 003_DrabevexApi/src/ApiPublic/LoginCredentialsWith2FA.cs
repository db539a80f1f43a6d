/*
 * Adds a verify token and its type to the base login credentials.
 */
#nullable disable
namespace Drabevex.Api.ApiPublic;

internal class LoginCredentialsWith2FA : LoginCredentials
{
    public string VerifyTokenType { get; set; }
    public string VerifyToken { get; set; }
}
