/*
 * Decides whether the user must be asked to log in and, when so, raises LoginRequiredEvent through
 * the dispatcher wrapper and waits for the handler's boolean answer. EnsureAuthentication checks a
 * single host key through the authentication service. EnsureAuthenticationForConfiguredHostKeys
 * first makes sure at least one stored user exists, prompting with a null user if none does. It
 * then returns the host keys that already authenticate, or prompts each stored user in turn when
 * none do. Every prompt goes through TriggerLoginRequestAndWaitForResult, which turns a missing
 * handler or a thrown exception into false.
 */
using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Drabevex.Services.Authentication
{
    public class AuthenticationCoordinatorService : IAuthenticationCoordinatorService
    {
        private ILogger _logger;
        private IDrabevexDbAccessService _drabevexDbAccessService;
        private IDispatcherWrapper _dispatcherWrapper;
        private IAuthenticationService _authenticationService;
        public AuthenticationCoordinatorService(ILogger logger,
            IDrabevexDbAccessService drabevexDbAccessService, IDispatcherWrapper dispatcherWrapper, IAuthenticationService authenticationService)
        {
            this._logger = logger;
            this._drabevexDbAccessService = drabevexDbAccessService;
            this._dispatcherWrapper = dispatcherWrapper;
            this._authenticationService = authenticationService;
        }

        public event LoginRequiredEventHandler LoginRequiredEvent;

        /// <summary>
        /// Returns true without prompting when the stored connection still yields a user
        /// configuration; otherwise it loads the user from the database and returns whatever the
        /// login prompt reports.
        /// </summary>
        public async Task<bool> EnsureAuthentication(DrabevexHostKey drabevexHostKey, CancellationToken ct)
        {
            var hostKeyHasStoredValidConnection = await _authenticationService.IsAuthenticated(drabevexHostKey, ct);
            if (!hostKeyHasStoredValidConnection)
            {
                var userModel = await _drabevexDbAccessService.GetUser(drabevexHostKey);
                return await TriggerLoginRequestAndWaitForResult(userModel);
            }

            return hostKeyHasStoredValidConnection;

        }

        public async Task<IEnumerable<DrabevexHostKey>> EnsureAuthenticationForConfiguredHostKeys(CancellationToken ct)
        {
            if (!await EnsureAccountExists())
            {
                _logger.LogInformation("No account exists.");
                return Enumerable.Empty<DrabevexHostKey>();
            }

            var authenticatedHostkeys = (await _authenticationService.GetAuthenticatedHostKeys(ct)).ToList();

            // If even one host key authenticates, the list is returned at once and no other stored
            // user is prompted; prompting runs only when none authenticates.
            if (authenticatedHostkeys.Any())
            {
                return authenticatedHostkeys;
            }

            var users = await _drabevexDbAccessService.GetAllUsers();
            foreach (var user in users)
            {
                // The list starts empty here, so this check only skips a user whose host key was
                // already added by an earlier successful prompt in this same loop.
                if (!authenticatedHostkeys.Contains(user.DrabevexHostKey))
                {
                    var loginResult = await TriggerLoginRequestAndWaitForResult(user);
                    if (loginResult)
                    {
                        authenticatedHostkeys.Add(user.DrabevexHostKey);
                    }
                }
            }

            return authenticatedHostkeys;
        }

        private async Task<bool> EnsureAccountExists()
        {
            var accountExists = (await _drabevexDbAccessService.GetAllUsers()).Any();
            // The prompt with a null user runs only when no user is stored, and its result alone
            // decides whether the caller goes on.
            return accountExists || await this.TriggerLoginRequestAndWaitForResult(null);
        }

        private async Task<bool> TriggerLoginRequestAndWaitForResult(UserModel user)
        {
            // The text "null" marks a prompt for a first login with no stored user; userInfo is
            // used only in log messages.
            var userInfo = user == null ? "null" : user.DrabevexHostKey.HostName + "_" + user.DrabevexHostKey.UserId;

            try
            {
                _logger.LogInformation("Login required. Trigger login view prompt for user {UserInfo}", userInfo);

                // The handler is invoked inside the delegate given to the dispatcher wrapper, and
                // its awaited result becomes this method's result.
                return await _dispatcherWrapper.TryEnqueueWithResult(async () =>
                {
                    // With no subscriber the result is false; with several subscribers, invoking
                    // the multicast delegate returns only the last handler's task, so only that
                    // answer counts.
                    return LoginRequiredEvent != null && await LoginRequiredEvent(this, new LoginRequiredEventArgs(user));

                });
            }
            catch (Exception e)
            {
                // Any exception from queuing or from the handler is logged and reported as a
                // failed login instead of being thrown to the caller.
                _logger.LogExceptionWithScope(e, "Error during raising login required event for user " + userInfo);
                return false;
            }
        }
    }
}
