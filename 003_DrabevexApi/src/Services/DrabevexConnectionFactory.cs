/*
 * Creates connection objects that bundle a host key, an API request handler and a WebSocket
 * wrapper for one host. Each call builds a new cookie container, handler and HttpClient. The HTTP
 * handler and the WebSocket share that cookie container and one proxy, so cookies stored by one
 * side are also used by the other. The proxy comes from app settings when they are present and
 * valid; otherwise the system proxy is used.
 */
using Microsoft.Extensions.Logging;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.WebSockets;
using System.Threading;

namespace Drabevex.Api.Services
{
    /// <summary>
    /// Factory to create <see cref="DrabevexConnection"/>  instances.
    /// </summary>
    public class DrabevexConnectionFactory : IDrabevexConnectionFactory
    {
        private ILogger _logger;

        private IAppSettingsService _appSettingsService;

        private ICancellationTokenSourceFactory _cancellationTokenSourceFactory;

        public DrabevexConnectionFactory(ILogger logger, IAppSettingsService appSettingsService, ICancellationTokenSourceFactory cancellationTokenSourceFactory)
        {
            _logger = logger;
            _appSettingsService = appSettingsService;
            _cancellationTokenSourceFactory = cancellationTokenSourceFactory;
        }

        /// <inheritdoc cref="IDrabevexConnectionFactory.Create(string)"/>
        public DrabevexConnection Create(string hostName)
        {
            CookieContainer cookieContainer = new();
            return CreateConnection(hostName, cookieContainer);
        }

        /// <inheritdoc cref="IDrabevexConnectionFactory.CreateWithCookies(string, IEnumerable{Cookie})"/>
        public DrabevexConnection CreateWithCookies(string hostName, IEnumerable<Cookie> cookies)
        {
            CookieContainer cookieContainer = new();
            // A null cookies sequence throws here. A later cookie with the same name, domain and
            // path replaces an earlier one in the container.
            foreach (var cookie in cookies)
            {
                cookieContainer.Add(cookie);
            }
            return CreateConnection(hostName, cookieContainer);
        }

        #region Helper
        private DrabevexConnection CreateConnection(string hostName, CookieContainer cookieContainer)
        {
            IWebProxy systemProxy = AssignProxyConfiguration();

            // Bitwise OR adds TLS 1.3 to the process-wide setting without removing protocols
            // already enabled, so repeated calls leave it unchanged.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls13;

            // While requests are active, keep-alive pings go out every 60 seconds with a 30-second
            // reply timeout; pooled connections are replaced after 10 minutes.
            SocketsHttpHandler socketsHttpHandler = new()
            {
                KeepAlivePingPolicy = HttpKeepAlivePingPolicy.WithActiveRequests,
                KeepAlivePingDelay = TimeSpan.FromSeconds(60),
                KeepAlivePingTimeout = TimeSpan.FromSeconds(30),
                PooledConnectionLifetime = TimeSpan.FromMinutes(10),
                CookieContainer = cookieContainer,
                Proxy = systemProxy
            };

            // UserId starts as null. The HttpClient timeout is infinite because HttpClientWrapper
            // applies its own timeout per request; the default 100-second timeout would otherwise
            // cut off the one-hour uploads. HTTP/2 is the default request version.
            return new DrabevexConnection
            {
                DrabevexHostKey = new DrabevexHostKey
                {
                    HostName = hostName,
                    UserId = null
                },
                ApiRequestHandler = new ApiRequestHandler(httpClientWrapper: new HttpClientWrapper(logger: _logger, httpClient: new HttpClient(socketsHttpHandler)
                {
                    Timeout = Timeout.InfiniteTimeSpan,
                    DefaultRequestVersion = HttpVersion.Version20
                }, cancellationTokenSourceFactory: _cancellationTokenSourceFactory)),
                ClientWebSocketWrapper = new ClientWebSocketWrapper(new ClientWebSocket()
                {
                    Options =
                    {
                        Proxy = systemProxy,
                        Cookies = cookieContainer
                    }
                })
            };
        }

        /// <summary>
        /// Falls back to the system proxy if the settings lack a port or the WebProxy constructor
        /// throws. For example, a null ProxyPort throws InvalidDataException, which is logged and
        /// caught, and the system proxy is returned.
        /// </summary>
        private IWebProxy AssignProxyConfiguration()
        {
            IWebProxy webProxy = WebRequest.GetSystemWebProxy();
            var proxySettings = _appSettingsService.WebProxySettings;
            if (proxySettings != null)
            {
                try
                {
                    _logger.LogInformation("Proxy configuration found in app settings. Address: {Address}, Port: {Port}", proxySettings.ProxyAddress, proxySettings.ProxyPort);

                    var proxyAddress = proxySettings.ProxyAddress;
                    var proxyPort = proxySettings.ProxyPort;
                    if (proxyPort == null)
                    {
                        throw new InvalidDataException($"Port not set in app settings!");
                    }
                    webProxy = new WebProxy(proxyAddress, (int)proxyPort);
                    _logger.LogInformation("Assigning proxy settings from app setting was successful.");
                }
                catch (Exception exc)
                {
                    _logger.LogExceptionWithScope(exc, $"Error applying proxy config from database!");
                }
            }
            else
            {
                _logger.LogDebug("No proxy config in db, nothing to do.");
            }
            return webProxy;
        }
        #endregion
    }
}
