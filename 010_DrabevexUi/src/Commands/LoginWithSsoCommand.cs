/*
 * Logs in through SSO using the cookies, host name and re-login user id from the credentials
 * object. It uses a 15 second cancellation timeout and reports the outcome through the object's
 * callbacks. On success it signals completion and initializes the session with the SSO URL, then
 * may show the box selection depending on the settings. A non-Ok result, or an exception thrown
 * before success was signalled, is reported through OnLoginError.
 */
using System;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.Ui.Contracts;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Ui.Commands
{
    public class LoginWithSsoCommand : DelegateCommand<UserLoginSsoAuth>, ILoginWithSsoCommand
    {
        public LoginWithSsoCommand(
            ILogger logger,
            IAuthenticationService authenticationService,
            ISessionInitializationService sessionInitializationService,
            ICancellationTokenSourceFactory cancellationTokenSourceFactory,
            IShowBoxSelectionViewService showBoxSelectionViewService,
            IAppSettingsService appSettingsService)
            : base(async (UserLoginSsoAuth credentials) =>
                   {
                       // The token cancels the SSO request after 15 seconds; the source is
                       // disposed in finally.
                       var cancellationTokenSource = cancellationTokenSourceFactory.Create(TimeSpan.FromMilliseconds(15000));
                       var loginCompleted = false;
                       try
                       {
                           if (credentials == null)
                           {
                               throw new InvalidOperationException("The input parameter for sso login credentials was null!");
                           }

                           var loginResult = await authenticationService.AuthenticateSso(credentials.HostName, credentials.UserIdForReLogin, credentials.Cookies, cancellationTokenSource.Token);
                           if (loginResult.LoginResult == LoginResultRestApi.Ok)
                           {
                               credentials.OnLoginCompletedSuccessfully?.Invoke();
                               // From here on, exceptions from session initialization or box
                               // selection are only logged and never reported as a login error.
                               loginCompleted = true;
                               // Unlike the basic login, the SSO URL is passed along to session
                               // initialization.
                               await sessionInitializationService.HandleLoginSuccessful(loginResult, credentials.SsoUrl);
                               if (appSettingsService.BoxSelectionBehaviour == BoxSelectionBehaviour.Show)
                               {
                                   await showBoxSelectionViewService.ShowBoxSelection(loginResult.DrabevexHostKey);
                               }
                           }
                           else
                           {
                               credentials.OnLoginError?.Invoke(loginResult.LoginResult);
                           }
                       }
                       catch (Exception ex)
                       {
                           logger.LogExceptionWithScope(ex, $"Error during sso login for server {credentials?.HostName ?? "null"}");
                           // A login that failed before success was reported, e.g. by the timeout,
                           // ends with an error for the UI.
                           if (!loginCompleted)
                           {
                               // Reports Unexpected for exceptions, including the null-credentials
                               // case, where the null-conditional skips the call.
                               credentials?.OnLoginError?.Invoke(LoginResultRestApi.Unexpected);
                           }
                       }
                       finally
                       {
                           cancellationTokenSource.Dispose();
                       }
                   })
        { }
    }
}
