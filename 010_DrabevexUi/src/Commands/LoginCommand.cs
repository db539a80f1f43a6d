/*
 * Runs a basic-auth login against a host with a 15 second cancellation timeout and reports the
 * outcome through the callbacks on the credentials object. An empty verification code means a
 * first-factor attempt, and the code may then ask the UI for a verification code. A non-empty code
 * sends a second-factor request with the selected verification type. On success it signals
 * completion, initializes the session and may show the box selection. Other results, and
 * exceptions raised before success was signalled, go to OnLoginError.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.Ui.Contracts;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using System;

namespace Drabevex.Ui.Commands
{
    public class LoginCommand : DelegateCommand<UserLoginBasicAuth>, ILoginCommand
    {
        public LoginCommand(
            ILogger logger,
            IAuthenticationService authenticationService,
            ISessionInitializationService sessionInitializationService,
            ICancellationTokenSourceFactory cancellationTokenSourceFactory,
            IShowBoxSelectionViewService showBoxSelectionViewService,
            IAppSettingsService appSettingsService)
            : base(async (UserLoginBasicAuth credentials) =>
                   {
                       // 15000 ms gives both authentication calls 15 seconds before the token
                       // cancels them.
                       var cancellationTokenSource = cancellationTokenSourceFactory.Create(TimeSpan.FromMilliseconds(15000));
                       // Marks whether success was already reported to the UI, so the catch block
                       // does not report an error after it.
                       var loginCompleted = false;
                       try
                       {
                           if (credentials == null)
                           {
                               throw new InvalidOperationException("The input parameter for login credentials was null!");
                           }

                           Drabevex.Contracts.Models.LoginResultModel loginResult;
                           if (string.IsNullOrEmpty(credentials.VerificationCode))
                           {
                               loginResult = await authenticationService.Authenticate(credentials.HostName, credentials.UserName, credentials.Password, cancellationTokenSource.Token);
                               // Unknown means no second factor was requested. Otherwise the UI is
                               // told which type is preferred and which are configured, and the
                               // result is still checked below, so a non-Ok result also reaches
                               // OnLoginError.
                               if (loginResult.PreferredVerificationCodeType != LoginValidationType.Unknown)
                               {
                                   credentials.OnVerificationCodeNeeded?.Invoke(loginResult.PreferredVerificationCodeType, loginResult.ConfiguredVerificationCodeTypes);
                               }
                           }
                           else
                           {
                               loginResult = await authenticationService.Authenticate2ndFactor(credentials.HostName, credentials.UserName, credentials.Password, credentials.SelectedVerificationType, credentials.VerificationCode, cancellationTokenSource.Token);
                           }

                           if (loginResult.LoginResult == LoginResultRestApi.Ok)
                           {
                               credentials.OnLoginCompletedSuccessfully?.Invoke();
                               // Set before session initialization, so an exception from that step
                               // or from the box selection is only logged and never turned into a
                               // login error.
                               loginCompleted = true;
                               await sessionInitializationService.HandleLoginSuccessful(loginResult);
                               // The box selection appears only when the setting is Show;
                               // otherwise login ends after session initialization.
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
                           logger.LogExceptionWithScope(ex, $"Error during login for server {credentials?.HostName ?? "null"}");
                           // A login that failed before success was reported, e.g. by the timeout,
                           // ends with an error for the UI.
                           if (!loginCompleted)
                           {
                               // Unexpected is reported for exceptions, including the
                               // null-credentials case, although that callback then cannot run
                               // because credentials is null.
                               credentials?.OnLoginError?.Invoke(LoginResultRestApi.Unexpected);
                           }
                       }
                       finally
                       {
                           // Disposed on every path, including success, failure and timeout.
                           cancellationTokenSource.Dispose();
                       }
                   })
        { }
    }
}
