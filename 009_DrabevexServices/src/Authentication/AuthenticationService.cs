/*
 * Logs a user in to a host by password, by password plus verification code, or by single sign-on
 * cookies, and reports the outcome as a LoginResultModel. Each path builds a connection, then
 * fetches the user configuration over it. Only a configuration with an Id counts as authenticated,
 * and that Id replaces the host key's UserId before the connection is stored through the
 * connection service. A host key counts as authenticated when a stored connection exists for it
 * and that same fetch succeeds. When a verification code is required, the connection is stored
 * before its user Id is known, and Authenticate2ndFactor later looks one up by host name with a
 * null UserId.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Drabevex.Services.Authentication;

public class AuthenticationService : IAuthenticationService
{
    private ILogger _logger;
    private readonly IRestApiService _restApiService;
    private readonly IDrabevexConnectionFactory _drabevexConnectionFactory;
    private readonly IServerAndUserConnectionService _serverAndUserConnectionService;
    private readonly IAppSettingsService _appSettingsService;
    private readonly IFileExplorerInteractionService _fileExplorerInteractionService;

    public AuthenticationService(
        ILogger logger,
        IRestApiService restApiService,
        IDrabevexConnectionFactory drabevexConnectionFactory,
        IServerAndUserConnectionService serverAndUserConnectionService,
        IAppSettingsService appSettingsService,
        IFileExplorerInteractionService fileExplorerInteractionService)
    {
        this._logger = logger;
        this._restApiService = restApiService;
        this._drabevexConnectionFactory = drabevexConnectionFactory;
        this._serverAndUserConnectionService = serverAndUserConnectionService;
        this._appSettingsService = appSettingsService;
        this._fileExplorerInteractionService = fileExplorerInteractionService;
    }

    /// <summary>
    /// No request is sent when there is no stored connection; otherwise the answer depends on a
    /// live configuration fetch over the stored connection.
    /// </summary>
    public async Task<bool> IsAuthenticated(DrabevexHostKey drabevexHostKey, CancellationToken ct)
    {
        var existingConnection = _serverAndUserConnectionService.GetConnection(drabevexHostKey);

        if (existingConnection == null)
        {
            return false;
        }

        var userConfig = await GetUserConfiguration(existingConnection, ct);

        var isAuthenticated = userConfig != null;
        return isAuthenticated;
    }

    /// <summary>
    /// Checks the stored connections one after another, each with its own configuration request, so
    /// the time taken grows with the number of stored connections.
    /// </summary>
    public async Task<IEnumerable<DrabevexHostKey>> GetAuthenticatedHostKeys(CancellationToken ct)
    {
        var authenticatedHostKeys = new List<DrabevexHostKey>();

        var storedConnections = _serverAndUserConnectionService.GetConnections().ToList();

        foreach (var connection in storedConnections)
        {
            var isAuthenticated = await IsAuthenticated(connection.DrabevexHostKey, ct);
            if (isAuthenticated)
            {
                authenticatedHostKeys.Add(connection.DrabevexHostKey);
            }
        }

        return authenticatedHostKeys;
    }

    public async Task<LoginResultModel> Authenticate(string hostName, string userName, string password, CancellationToken ct)
    {
        var newConnection = _drabevexConnectionFactory.Create(hostName);

        var loginResultRestApiModel = await _restApiService.Login(newConnection, userName, password, ct);

        // The connection is stored here with whatever host key the factory gave it, and the result
        // carries the preferred and configured code types needed for the second step.
        if (loginResultRestApiModel.ApiResult == LoginResultRestApi.VerificationCodeRequired)
        {
            await _serverAndUserConnectionService.AddOrReplaceUserAndServerConnection(newConnection, ct);
            var notSuccessfulResult = CreateNotSuccessfulResult(newConnection.DrabevexHostKey, loginResultRestApiModel.ApiResult);
            notSuccessfulResult.PreferredVerificationCodeType = loginResultRestApiModel.PreferredValidationType;
            notSuccessfulResult.ConfiguredVerificationCodeTypes = loginResultRestApiModel.ConfiguredValidationTypes;
            return notSuccessfulResult;
        }

        // Every other API result, success or failure, is decided in HandleLoginResult.
        return await this.HandleLoginResult(newConnection, loginResultRestApiModel.ApiResult, userName, ct);
    }

    public async Task<LoginResultModel> Authenticate2ndFactor(string hostName, string userName, string password, LoginValidationType loginValidationType, string verifcationCode, CancellationToken ct)
    {
        // The host key is built from the host name alone; if the lookup returns null, a fresh
        // connection from the factory is used instead.
        var hostKeyToSearch = new DrabevexHostKey()
        {
            HostName = hostName,
            UserId = null // in this case we do not know the userId of the connection to use
        };

        var existingConnection = _serverAndUserConnectionService.GetConnection(hostKeyToSearch) ?? _drabevexConnectionFactory.Create(hostName);

        var loginResultRestApi = await _restApiService.LoginWithVerificationCode(existingConnection, userName, password, loginValidationType, verifcationCode, ct);

        return await this.HandleLoginResult(existingConnection, loginResultRestApi, userName, ct);
    }

    public async Task<LoginResultModel> AuthenticateSso(string hostName, string expectedUserId, IEnumerable<Cookie> cookies, CancellationToken ct)
    {
        // No login request is sent on this path; success is decided only by whether the
        // configuration fetch over the cookie connection returns an Id.
        var newConnection = _drabevexConnectionFactory.CreateWithCookies(hostName, cookies);
        return await this.HandleLoginResultSso(newConnection, expectedUserId, ct);
    }


    /// <summary>
    /// Shared by both password paths: a non-Success API result is returned unchanged as a failure,
    /// and nothing is stored in that case.
    /// </summary>
    private async Task<LoginResultModel> HandleLoginResult(DrabevexConnection newConnection, LoginResultRestApi loginResultRestApi, string userName, CancellationToken ct)
    {
        UserConfiguration config;
        if (loginResultRestApi == LoginResultRestApi.Success)
        {
            // A Success API result alone is not enough; without a configuration Id the result is
            // reported as Unexpected and the connection is not stored.
            config = await GetUserConfiguration(newConnection, ct);

            if (config != null)
            {
                // A new host key object is assigned that keeps the host name and takes config.Id,
                // e.g. host "a" with UserId null becomes host "a" with UserId "42" before storing.
                newConnection.DrabevexHostKey = new DrabevexHostKey()
                {
                    HostName = newConnection.DrabevexHostKey.HostName,
                    UserId = config.Id
                };

                await this.StoreSuccessfulConnection(newConnection, ct);
            }
            else
            {
                _logger.LogInformation("User config is null for server {HostName} after successful login.", newConnection.DrabevexHostKey.HostName);
                return CreateNotSuccessfulResult(newConnection.DrabevexHostKey, LoginResultRestApi.Unexpected);

            }
        }
        else
        {
            _logger.LogInfoWithScope("Login to server " + newConnection.DrabevexHostKey.HostName + " failed.");
            return CreateNotSuccessfulResult(newConnection.DrabevexHostKey, loginResultRestApi);
        }

        // The user name given by the caller goes into the result, while the nickname and logout
        // URI come from the fetched configuration.
        return CreateSuccessfulLoginResult(newConnection.DrabevexHostKey, config, userName);
    }

    private async Task<UserConfiguration> GetUserConfiguration(DrabevexConnection newConnection, CancellationToken ct)
    {
        var config = await _restApiService.GetConfiguration(newConnection, ct);
        // A null configuration and a configuration with a null Id both map to null, which every
        // caller treats as not authenticated.
        return config?.Id != null ? config : null;
    }

    private async Task<LoginResultModel> HandleLoginResultSso(DrabevexConnection newConnection, string expectedUserIdForRelogin, CancellationToken ct)
    {
        var config = await GetUserConfiguration(newConnection, ct);

        if (config != null)
        {
            // On a mismatch the logout and browser-data cleanup already happened inside
            // VerifyUserId, and the connection is not stored.
            var isValid = await VerifyUserId(newConnection, expectedUserIdForRelogin, config, ct);
            if (!isValid)
            {
                return CreateNotSuccessfulResult(newConnection.DrabevexHostKey, LoginResultRestApi.WrongUserId);
            }

            newConnection.DrabevexHostKey = new DrabevexHostKey()
            {
                HostName = newConnection.DrabevexHostKey.HostName,
                UserId = config.Id
            };

            await StoreSuccessfulConnection(newConnection, ct);
        }
        else
        {
            _logger.LogInformation("User config is null for server {HostName} after successful login.", newConnection.DrabevexHostKey.HostName);
            return CreateNotSuccessfulResult(newConnection.DrabevexHostKey, LoginResultRestApi.Unexpected);
        }

        // Reached only after a stored successful single sign-on login; the earlier failure paths
        // return before this cleanup.
        if (_appSettingsService.AutoDeleteBrowserCache)
        {
            _fileExplorerInteractionService.CleanupFolderContent(_appSettingsService.BrowserDataFolder);
        }

        // No user name is passed here, so single sign-on results carry an empty DrabevexUserName.
        return CreateSuccessfulLoginResult(newConnection.DrabevexHostKey, config);
    }

    private async Task<bool> VerifyUserId(DrabevexConnection newConnection, string expectedUserIdForRelogin, UserConfiguration config, CancellationToken ct)
    {
        // A null expected Id accepts any configuration Id; only a non-null mismatch is rejected,
        // e.g. expected "7" and received "9" leads to logout, cleanup and false.
        if (expectedUserIdForRelogin != null && expectedUserIdForRelogin != config.Id)
        {
            // new session was created that should not be there. User was not aware of automatic login with the wrong user. Perform logout and remove browser_data
            await _restApiService.LogoutFromSsoSession(newConnection, config.LogoutUri ?? string.Empty, ct);

            // Deletes browser data even if not configured for this user. Prevents that the login is performed automatically the next time.
            _fileExplorerInteractionService.CleanupFolderContent(_appSettingsService.BrowserDataFolder);

            // Logged after the server session is ended and the browser data is removed.
            _logger.LogError("UserId from sso login {UserId} does not match with the stored userId {StoredUserId} for server {HostName}. User is logged out again and stored browser data is deleted.",
                config.Id,
                expectedUserIdForRelogin,
                newConnection.DrabevexHostKey.HostName);

            return false;
        }

        return true;
    }

    /// <summary>
    /// Called only once the host key carries the configuration Id, on both the password and the
    /// single sign-on paths.
    /// </summary>
    private async Task StoreSuccessfulConnection(DrabevexConnection newConnection, CancellationToken ct)
    {
        await _serverAndUserConnectionService.AddOrReplaceUserAndServerConnection(newConnection, ct);
        _logger.LogInfoWithScope("Login successful to server " + newConnection.DrabevexHostKey.HostName + ".");
    }

    /// <summary>
    /// A null user name becomes an empty string; the verification fields are reset because no
    /// second factor is pending after success.
    /// </summary>
    private static LoginResultModel CreateSuccessfulLoginResult(DrabevexHostKey drabevexHostKey, UserConfiguration config, string username = null)
    {
        return new LoginResultModel()
        {
            DrabevexHostKey = drabevexHostKey,
            DrabevexUserName = username ?? string.Empty,
            DrabevexUserNickName = config.Nick ?? string.Empty,
            LoginResult = LoginResultRestApi.Success,
            PreferredVerificationCodeType = LoginValidationType.Unknown,
            ConfiguredVerificationCodeTypes = [],
            SsoUrlLogout = config.LogoutUri ?? string.Empty
        };
    }

    /// <summary>
    /// Only the host key and the login result carry information, and the text fields are empty
    /// rather than null; Authenticate overwrites the two verification fields afterwards when a code
    /// is required.
    /// </summary>
    private static LoginResultModel CreateNotSuccessfulResult(DrabevexHostKey drabevexHostKey, LoginResultRestApi loginResult)
    {
        return new LoginResultModel()
        {
            DrabevexHostKey = drabevexHostKey,
            DrabevexUserName = string.Empty,
            DrabevexUserNickName = string.Empty,
            LoginResult = loginResult,
            PreferredVerificationCodeType = LoginValidationType.Unknown,
            ConfiguredVerificationCodeTypes = [],
            SsoUrlLogout = string.Empty
        };
    }

}
