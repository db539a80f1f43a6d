/*
 * Defines the request objects that the login commands receive. The base type holds the host name
 * and the error and success callbacks. The basic-auth type adds credentials, the verification code
 * and a callback asking for one, and the SSO type adds cookies, the SSO URL and the user id for
 * re-login. Members marked required must be set in the object initializer.
 */
using Drabevex.Contracts.Enums;
using System;
using System.Collections.Generic;
using System.Net;

namespace Drabevex.Ui.Contracts
{
    public abstract class UserLoginBase
    {
        protected UserLoginBase(string hostName)
        {
            HostName = hostName;
        }

        public string HostName { get; set; }
        /// <summary>
        /// Receives failed result codes; the login commands also pass Unexpected here when an
        /// exception occurs before success.
        /// </summary>
        public required Action<LoginResultRestApi> OnLoginError { get; set; }
        public required Action OnLoginCompletedSuccessfully { get; set; }
    }

    public class UserLoginBasicAuth : UserLoginBase
    {
        public UserLoginBasicAuth(string hostName)
            : base(hostName)
        {
        }

        public required string UserName { get; set; }
        public required string Password { get; set; }
        public required Action<LoginValidationType, IEnumerable<LoginValidationType>?> OnVerificationCodeNeeded { get; set; }
        public required LoginValidationType SelectedVerificationType { get; set; }
        /// <summary>
        /// LoginCommand treats null or empty as a first-factor attempt and anything else as a
        /// second-factor code.
        /// </summary>
        public required string VerificationCode { get; set; }
    }

    public class UserLoginSsoAuth : UserLoginBase
    {
        public UserLoginSsoAuth(string hostName)
            : base(hostName)
        {
        }

        public required string SsoUrl { get; set; }
        public required IEnumerable<Cookie> Cookies { get; set; }
        public required string UserIdForReLogin { get; set; }
    }
}
