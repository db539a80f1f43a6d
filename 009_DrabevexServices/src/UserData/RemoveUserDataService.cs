/*
 * Removes everything stored locally for one user on one server, identified by a host key. First
 * each of the user's boxes is removed through the box-removal service. Next the user is logged
 * out, if a connection and a user record both exist. Finally the user record is deleted. An
 * exception anywhere outside the logout step is logged and ends the sequence.
 */
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.UserData;

public class RemoveUserDataService : IRemoveUserDataService
{
    private ILogger _logger;
    private IRemoveBoxDataService _removeBoxDataService;
    private IDrabevexDbAccessService _drabevexDbAccessService;
    private ILogoutService _logoutService;
    private IServerAndUserConnectionService _serverAndUserConnectionService;

    public RemoveUserDataService(ILogger logger,
        IRemoveBoxDataService removeBoxDataService,
        IDrabevexDbAccessService drabevexDbAccessService,
        ILogoutService logoutService,
        IServerAndUserConnectionService serverAndUserConnectionService)
    {
        _logger = logger;
        _removeBoxDataService = removeBoxDataService;
        _drabevexDbAccessService = drabevexDbAccessService;
        _logoutService = logoutService;
        _serverAndUserConnectionService = serverAndUserConnectionService;
    }

    public async Task RemoveAllLocalDataForUser(DrabevexHostKey drabevexHostKey)
    {
        try
        {
            _logger.LogInfoWithScope(
                $"Removing local content for user {drabevexHostKey.UserId} and server {drabevexHostKey.HostName}...");

            
            
            // If the box lookup throws, logout and user deletion are both skipped and control goes
            // to the outer catch. Failures on single boxes are handled inside
            // RemoveAllLocalDataForBoxes and do not reach here.
            var boxes = await _drabevexDbAccessService.GetAllBoxesByServerAndUser(drabevexHostKey);
            await _removeBoxDataService.RemoveAllLocalDataForBoxes(boxes);

            // Logout is tried only when a connection for this host key exists and the user is
            // still in the database. Otherwise the method goes straight to deleting the user.
            if (_serverAndUserConnectionService.GetConnection(drabevexHostKey) != null)
            {
                var user = await _drabevexDbAccessService.GetUser(drabevexHostKey);
                if (user != null)
                {
                    // CancellationToken.None means the logout cannot be cancelled here. An
                    // exception from it is only logged, and the user is still deleted.
                    try
                    {
                        await _logoutService.Logout(user, CancellationToken.None);
                    }
                    catch (Exception ex)
                    {
                        _logger.LogExceptionWithScope(ex,
                            $"Logout failed for user {drabevexHostKey.UserId} and server {drabevexHostKey.HostName}.");
                    }
                }
            }

            // Reached whether logout succeeded or failed, because logout errors are caught above.
            // If this delete throws, the outer catch logs it and the completion message is not
            // written.
            await _drabevexDbAccessService.DeleteUser(drabevexHostKey);

            _logger.LogInfoWithScope(
                $"Removing local content for user {drabevexHostKey.UserId} and server {drabevexHostKey.HostName} was completed successfully.");
        }
        catch (Exception e)
        {
            _logger.LogExceptionWithScope(e,
                $"Exception occurred during removinglocal content for user {drabevexHostKey.UserId} and server {drabevexHostKey.HostName}.");
        }
    }
}
