/*
 * Sends an HTTP request with an explicit timeout as well as a cancellation token, returning the
 * response message.
 */
namespace Drabevex.Contracts.Services;

public interface IHttpClientWrapper
{
    Task<HttpResponseMessage> SendAsyncWithTimeout(HttpRequestMessage requestMessage, TimeSpan timeout, CancellationToken ct);
}
