/*
 * Creates the service objects and, when the static ProxySettings is set, gives it to each one
 * right after construction. DataRoomService comes back only through its interface, since that
 * class is internal.
 */
using DRABEVEX.Services.Core.Configuration;
using DRABEVEX.Services.Core.Interfaces;
using DRABEVEX.Services.Core.Objects;

namespace DRABEVEX.Services
{
    public class DrabevexServiceFactory
    {
        /// <summary>
        /// Static and shared by every factory call. Set it before creating services, because the
        /// value is copied only at creation.
        /// </summary>
        public static ProxySettings ProxySettings { get; set; }
        /// <summary>
        /// Create a new LoginService
        /// </summary>
        public static ILoginService GetLoginService()
        {
            LoginService loginService = new LoginService();

            if (ProxySettings != null)
                loginService.ProxySettings = ProxySettings;

            return loginService;
        }

        /// <summary>
        /// Create a new LoginService for the given session
        /// </summary>
        public static ILoginService GetLoginService(UserSession userSession)
        {
            LoginService loginService = new LoginService(userSession);

            if (ProxySettings != null)
                loginService.ProxySettings = ProxySettings;

            return loginService;
        }

        public static IBoxService GetBoxService(UserSession userSession, string drabevexDomain)
        {
            BoxService boxService = new BoxService(userSession, drabevexDomain);

            if (ProxySettings != null)
                boxService.ProxySettings = ProxySettings;

            return boxService;
        }

        public static IDataRoomService GetDataRoomService(UserSession userSession, string drabevexDomain)
        {
            DataRoomService dataRoomService = new DataRoomService(userSession, drabevexDomain);

            // For DataRoomService this assignment takes effect only when HttpHandler already holds
            // proxy settings.
            if (ProxySettings != null)
                dataRoomService.ProxySettings = ProxySettings;

            return dataRoomService;
        }
    }
}
