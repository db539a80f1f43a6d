using System.Threading.Tasks;
using DRABEVEX.Services.Core.DTO.Json;
using DRABEVEX.Services.Core.Objects;
using DRABEVEX.Services.Core.Objects.Enums;
using DRABEVEX.Services.Drabevex.Services;

namespace DRABEVEX.Services.Core.Interfaces
{
    /// <summary>
    /// Covers password, SSO and SAML login, together with session information.
    /// </summary>
    public interface ILoginService : IService
    {
        /// <summary>
        /// This method is a synchro call to authenticate a user. 
        /// It returns with the passcode status, if the user is logged in. If the login is failed, the async login failed callback will be called.       
        /// </summary>
        /// <param name="username">Login username</param>
        /// <param name="password">Login password</param>
        /// <returns>depends on the passcode setting, it either redirects to passcode verification dialog or user dashboard</returns>
        LoginResult Login(string username, string password, Platform platform, string version, string clientToken,
            string verifyToken);

        /// <summary>
        /// Get User Type from web endpoint based on username.
        /// </summary>
        /// <returns>UserType</returns>
        UserTypeRespJsonParam GetUserType();
        
        /// <summary>
        /// User Log off. The user will get logged out automatically after some minutes of inactivity.
        /// </summary>
        void Logout(UserSession userSession);

        /// <summary>
        /// SSO Login
        /// </summary>
        /// <param name="SSOProxyUrl"></param>
        /// <returns></returns>
        LoginResult SSOLogin(string SSOProxyUrl);

        /// <summary>
        /// SAML 2.0 Login
        /// </summary>
        /// <param name="SamlUrl"></param>
        /// <param name="username"></param>
        /// <returns></returns>
        Task<LoginResult> SAMLLogin(string SamlUrl,string username);

        /// <summary>
        /// call server to get user secret.
        /// </summary>
        /// <returns>user secret.</returns>
        byte[] GetUserSecret();
        
        /// <summary>
        /// Get max file upload size in Mb
        /// </summary>
        /// <returns>long, number of megabytes</returns>
        long GetMaxFileSize();
        
        /// <summary>
        /// Resend OTP to SMS or Email
        /// </summary>
        void ResendOTP();
    }
}
