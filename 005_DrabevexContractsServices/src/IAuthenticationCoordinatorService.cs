/*
 * Ensures authentication for one host key, or for all configured keys at once. LoginRequiredEvent
 * is offered for listeners that handle logins.
 */
using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Services;

public interface IAuthenticationCoordinatorService
{
    event LoginRequiredEventHandler LoginRequiredEvent;
    Task<bool> EnsureAuthentication(DrabevexHostKey drabevexHostKey, CancellationToken ct);
    Task<IEnumerable<DrabevexHostKey>> EnsureAuthenticationForConfiguredHostKeys(CancellationToken ct);
}
