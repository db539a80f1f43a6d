/*
 * Sends one request under its own timeout combined with the caller's cancellation token, and logs
 * the server, verb, path, masked query and duration. The token source from the factory carries the
 * timeout. The caller's token is linked to it by a registration that cancels that source. Both are
 * disposed on return, so the timeout covers only the wait for the response headers, not later
 * reading of the body.
 */
using Microsoft.Extensions.Logging;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Drabevex.Utilities.System;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Drabevex.Api.Services
{
    internal class HttpClientWrapper : IHttpClientWrapper
    {
        private ILogger _logger;

        private HttpClient _httpClient;

        private ICancellationTokenSourceFactory _cancellationTokenSourceFactory;

        public HttpClientWrapper(ILogger logger, HttpClient httpClient, ICancellationTokenSourceFactory cancellationTokenSourceFactory)
        {
            _logger = logger;
            _httpClient = httpClient;
            _cancellationTokenSourceFactory = cancellationTokenSourceFactory;
        }

        /// <inheritdoc cref="IHttpClientWrapper.SendAsyncWithTimeout(HttpRequestMessage, TimeSpan, CancellationToken)"/>
        public async Task<HttpResponseMessage> SendAsyncWithTimeout(HttpRequestMessage requestMessage, TimeSpan timeout, CancellationToken ct)
        {
            // The callback logs elapsed time as whole milliseconds ("F0"); the query string passes
            // through ToMaskedString before it is logged.
            using (StopWatcher.Create((_, _, elapsed) => _logger.LogInformation("{PREFIX} {Server} {HttpVerb} {Endpoint}{Query} {DurationInMs}ms", "__REST-API__", requestMessage.RequestUri.Host, requestMessage.Method.Method, requestMessage.RequestUri.AbsolutePath, requestMessage.RequestUri.Query.ToMaskedString(true), elapsed.TotalMilliseconds.ToString("F0"))))
            {
                using CancellationTokenSource cts = _cancellationTokenSourceFactory.Create(timeout);

                using CancellationTokenRegistration registrationCt = ct.Register(cts.Cancel);

                // ResponseHeadersRead returns once headers arrive without buffering the body,
                // which lets download callers stream the content.
                var resultMessage = await _httpClient.SendAsync(requestMessage, HttpCompletionOption.ResponseHeadersRead, cts.Token);
                // If SendAsync throws, this line is skipped and the using declaration disposes the registration.
                registrationCt.Unregister();
                return resultMessage;
            }
        }
    }
}
