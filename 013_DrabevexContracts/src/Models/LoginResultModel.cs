/*
 * Login outcome: host key, user name and nickname, API result, preferred verification type,
 * optional configured types and optional SSO logout URL.
 */
using Drabevex.Contracts.Enums;

namespace Drabevex.Contracts.Models;

public class LoginResultModel
{
    public DrabevexHostKey DrabevexHostKey { get; set; }
    public string DrabevexUserName { get; set; }
    public string DrabevexUserNickName { get; set; }
    public LoginResultRestApi LoginResult { get; set; }
    public LoginValidationType PreferredVerificationCodeType { get; set; }
    public IEnumerable<LoginValidationType>? ConfiguredVerificationCodeTypes { get; set; }
    public string? SsoUrlLogout { get; set; }
}
