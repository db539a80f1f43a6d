/*
 * Holds a single alias string for the user.
 */
#nullable disable
namespace Drabevex.Api.ApiPublic;

internal class UserInfo
{
    public string Alias { get; set; }
}
