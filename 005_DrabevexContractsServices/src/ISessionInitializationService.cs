/*
 * Declares an asynchronous handler that receives a LoginResultModel and an optional SSO URL that
 * defaults to null.
 */
using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Services;

public interface ISessionInitializationService
{
    Task HandleLoginSuccessful(LoginResultModel loginResult, string? ssoUrl = null);
}
