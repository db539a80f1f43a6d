/*
 * Declares the request operations used to talk to a host. Every call takes a host name, an
 * endpoint and a cancellation token. The variants differ in whether a body is sent, whether a
 * typed response comes back, and whether a file stream is uploaded or downloaded.
 */
using Drabevex.Contracts.Models;


namespace Drabevex.Contracts.Services;

public interface IApiRequestHandler
{
    Task<TResponse> SendRequestWithInputData<T, TResponse>(T body, string hostName, string endpoint, CancellationToken ct);
    Task<TResponse> SendRequestWithoutInputData<TResponse>(string hostName, string endpoint, CancellationToken ct);
    Task SendGetRequestWithoutInputData(string hostName, string endpoint, CancellationToken ct);
    Task SendPostRequestWithoutInputData(string hostName, string endpoint, CancellationToken ct);
    /// <summary>
    /// Takes the expected size of the download and returns a DownloadResultModel rather than a bare
    /// stream.
    /// </summary>
    Task<DownloadResultModel> SendRequestWithFileStreamResponse(string hostName, string endpoint, long expectedFileSize, CancellationToken ct);
    Task SendDeleteWithoutInputData(string hostName, string endpoint, CancellationToken ct);
    /// <summary>
    /// Uploads the given stream under the file name given and reads back a response of type T.
    /// </summary>
    Task<T> SendRequestForUploadWithStream<T>(string fileName, Stream stream, string hostName, string endpoint, CancellationToken ct);
    Task<T> SendPostRequestWithoutInputData<T>(string hostName, string endpoint, CancellationToken ct);
}
