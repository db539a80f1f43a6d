/*
 * Logs a user out of one host by looking up the stored connection, removing it locally, then
 * calling the single sign-on or plain logout endpoint. The choice depends on whether the user
 * model has a single sign-on logout URL. Browser data is deleted after every single sign-on logout
 * call whatever its outcome. Web-socket sync is unregistered only after a successful API logout,
 * and a failed API call throws.
 */
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Drabevex.Services.Authentication;

public class LogoutService : ILogoutService
{
    private ILogger _logger;
    private IServerAndUserConnectionService _serverAndUserConnectionService;
    private IFileExplorerInteractionService _fileExplorerInteractionService;
    private IRestApiService _restApiService;
    private IAppSettingsService _appSettingsService;
    private IAutoSyncService _autoSyncService;

    public LogoutService(ILogger logger, IServerAndUserConnectionService serverAndUserConnectionService,
        IFileExplorerInteractionService fileExplorerInteractionService, IRestApiService restApiService,
        IAppSettingsService appSettingsService, IAutoSyncService autoSyncService)
    {
        this._logger = logger;
        this._serverAndUserConnectionService = serverAndUserConnectionService;
        this._fileExplorerInteractionService = fileExplorerInteractionService;
        this._restApiService = restApiService;
        this._appSettingsService = appSettingsService;
        this._autoSyncService = autoSyncService;
    }

    public async Task Logout(UserModel userModel, CancellationToken ct)
    {
        // Throws before any change is made when no connection is stored for the user's host key.
        var connection = _serverAndUserConnectionService.GetConnection(userModel.DrabevexHostKey) ?? throw new InvalidOperationException($"No valid connection exists for user {userModel.DrabevexHostKey.UserId} to server {userModel.DrabevexHostKey.HostName}");

        // Local removal happens first and uses CancellationToken.None, so ct cannot cancel it and
        // it stays done even if the API logout later fails or throws.
        await _serverAndUserConnectionService.RemoveConnection(connection.DrabevexHostKey, CancellationToken.None);

        bool logoutSuccessfull;
        // The choice rests on userModel.SsoUrlLogout rather than on the connection; a null or
        // empty value means a plain logout.
        if (!string.IsNullOrEmpty(userModel.SsoUrlLogout))
        {
            logoutSuccessfull = await _restApiService.LogoutFromSsoSession(connection, userModel.SsoUrlLogout, ct);

            // Deletes browser data even if not configured for this user. Prevents that the login is performed automatically the next time.
            _fileExplorerInteractionService.CleanupFolderContent(_appSettingsService.BrowserDataFolder);
        }
        else
        {
            logoutSuccessfull = await _restApiService.Logout(connection, ct);
        }

        // On failure the connection is already removed locally, auto sync stays registered, and
        // the exception reaches the caller.
        if (logoutSuccessfull)
        {
            _autoSyncService.UnregisterForWebSocketSync();
            _logger.LogInformation("During logout, connection for server {Hostname} and userId {UserId} were closed.",
                                  userModel.DrabevexHostKey.HostName, userModel.DrabevexHostKey.UserId);
        }
        else
        {
            throw new InvalidOperationException("Error occurred during logout action via api.");
        }
    }
}
