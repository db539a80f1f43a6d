/*
 * Logs a user out, given the user's model and a cancellation token.
 */
using Drabevex.Contracts.Models;


namespace Drabevex.Contracts.Services;

public interface ILogoutService
{
    Task Logout(UserModel userModel, CancellationToken ct);
}
