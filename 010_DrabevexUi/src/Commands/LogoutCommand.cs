/*
 * Logs out the given user through the logout service with a token from the cancellation token
 * source factory. A null user and any failure during logout are logged and swallowed.
 */
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Ui.Contracts;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using System;

namespace Drabevex.Ui.Commands
{
    public class LogoutCommand : DelegateCommand<UserModel>, ILogoutCommand
    {
        public LogoutCommand(
            ILogger logger,
            ILogoutService logoutService,
            ICancellationTokenSourceFactory cancellationTokenSourceFactory)
            : base(async (UserModel userModel) =>
                   {
                       // Created without a timeout argument, unlike the login commands, and
                       // disposed in finally whatever the outcome.
                       var cancellationTokenSource = cancellationTokenSourceFactory.Create();
                       try
                       {
                           // Throwing here sends the null case through the same logging path as a
                           // logout failure.
                           if (userModel == null)
                           {
                               throw new InvalidOperationException("No valid user object!");
                           }
                           await logoutService.Logout(userModel, cancellationTokenSource.Token);
                       }
                       catch (Exception ex)
                       {
                           logger.LogExceptionWithScope(ex, $"Error during logout.");
                       }
                       finally
                       {
                           cancellationTokenSource.Dispose();
                       }
                   })
        { }
    }
}
