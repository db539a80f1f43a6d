/*
 * User data: host key, user name, nickname, SSO URL and SSO logout URL.
 */
namespace Drabevex.Contracts.Models;

public class UserModel
{
    public DrabevexHostKey DrabevexHostKey { get; set; }
    public string UserName { get; set; }
    public string UserNickName { get; set; }
    public string SsoUrl { get; set; }
    public string SsoUrlLogout { get; set; }
}
