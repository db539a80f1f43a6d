/*
 * Requests a new SMS for a server identified only by its host name. The command parameter becomes
 * a DrabevexHostKey with no user id, the matching connection is fetched from the connection
 * service, and the REST service is asked to resend the SMS over it. Exceptions raised inside the
 * handler, including those for an empty host name or a missing connection, end in the catch block
 * and are only logged, so they never reach the caller of the command.
 */
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Ui.Contracts;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Ui.Commands;

public class ResendSmsCommand : DelegateCommand<string>, IResendSmsCommand
{
    public ResendSmsCommand(ILogger logger,
                            IServerAndUserConnectionService serverAndUserConnectionService,
                            IRestApiService restApiService) : base(hostName =>
                                                                   {
                                                                       try
                                                                       {
                                                                           // Null and empty strings are rejected here, but a
                                                                           // whitespace-only host name passes on to the
                                                                           // connection lookup.
                                                                           if (string.IsNullOrEmpty(hostName))
                                                                               throw new InvalidOperationException("No valid user object!");

                                                                           // UserId is set to null, so the lookup is keyed by
                                                                           // the host name alone.
                                                                           var connection = serverAndUserConnectionService.GetConnection(new DrabevexHostKey { HostName = hostName, UserId = null });
                                                                           if (connection != null)
                                                                           {
                                                                               // CancellationToken.None means this request cannot
                                                                               // be cancelled from the command.
                                                                               restApiService.ResendSms(connection, CancellationToken.None);
                                                                           }
                                                                           else
                                                                           {
                                                                               // Throwing here sends a missing connection down the
                                                                               // same logging path as every other error.
                                                                               throw new InvalidOperationException($"No existing connection found for server {hostName}");
                                                                           }
                                                                       }
                                                                       catch (Exception ex)
                                                                       {
                                                                           logger.LogExceptionWithScope(ex, "Error during requesting sms resend");
                                                                       }
                                                                   })
    {
    }
}
