/*
 * Signs a user in to a host by password, by password plus a second-factor code, or by single
 * sign-on cookies, each returning a LoginResultModel. It also checks whether a host key is
 * authenticated and lists the authenticated keys.
 */
using System.Net;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;


namespace Drabevex.Contracts.Services;

public interface IAuthenticationService
{
    Task<bool> IsAuthenticated(DrabevexHostKey drabevexHostKey, CancellationToken ct);

    Task<IEnumerable<DrabevexHostKey>> GetAuthenticatedHostKeys(CancellationToken ct);
    Task<LoginResultModel> Authenticate(string hostName, string userName, string password, CancellationToken ct);

    /// <summary>
    /// Repeats the user name and password of the first step and adds the validation type and the
    /// entered code.
    /// </summary>
    Task<LoginResultModel> Authenticate2ndFactor(string hostName, string userName, string password, LoginValidationType loginValidationType,
        string verifcationCode, CancellationToken ct);

    Task<LoginResultModel> AuthenticateSso(string hostName, string expectedUserId, IEnumerable<Cookie> cookies, CancellationToken ct);
}
