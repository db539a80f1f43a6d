/*
 * Subscribes to and unsubscribes from login-required events, and shows the login view for a user,
 * returning a bool.
 */
using Drabevex.Contracts.Models;


namespace Drabevex.Contracts.Services;

public interface ILoginService
{
    void RegisterToLoginRequiredEvent();
    void UnregisterFromLoginRequiredEvent();
    Task<bool> ShowLoginView(UserModel user);
}
