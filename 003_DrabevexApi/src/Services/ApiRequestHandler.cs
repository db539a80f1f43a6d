/*
 * Builds HTTP requests for a REST API, sends them through the injected client wrapper with a
 * per-request timeout, and turns the responses into deserialized objects or ApiException errors.
 * Each public method creates a request message and passes it to a Create helper, which sets the
 * method, Accept header and content; every path ends in SetupRequestMessage, which builds the URL
 * and adds the beta header. Responses then go through HandleResponseNoContent, which rejects a
 * missing response and any status other than 200, 201 or 204. HandleResponse additionally
 * deserializes the body. Error bodies are parsed by ParseErrorDetailsFromResponse and attached to
 * the thrown exception.
 */
using Microsoft.Extensions.Logging;
using Drabevex.Api.ApiPublic;
using Drabevex.Api.ErrorHandling;
using Drabevex.Api.Utilities;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Drabevex.Api.Services
{
    internal class ApiRequestHandler : IApiRequestHandler
    {
        private IHttpClientWrapper _httpClientWrapper;

        /// <summary>
        /// Passed as the status code to ApiException when no response exists at all; -1 lies
        /// outside every HTTP status range.
        /// </summary>
        private const int NOT_EXISTING_STATUS_CODE = -1;

        /// <summary>
        /// SetupRequestMessage adds this header with the value "true" to every request built here.
        /// </summary>
        private const string PUBLIC_API_ALLOW_BETA_HEADER_NAME = "X-Accept-Beta";
        /// <summary>
        /// Added only for stream uploads, with the file name as its value.
        /// </summary>
        private const string DRABEVEX_FILE_NAME_HEADER_NAME = "Drabevex-File-Name";

        /// <summary>
        /// 300 seconds (5 minutes) for ordinary calls; uploads use 3600 seconds (one hour) because
        /// the whole stream body must be sent within the same timeout.
        /// </summary>
        internal const int DEFAULT_TIMEOUT_SECONDS = 300;
        internal const int TIMEOUT_UPLOAD_SECONDS = 3600;

        public ApiRequestHandler(IHttpClientWrapper httpClientWrapper)
        {
            _httpClientWrapper = httpClientWrapper;
        }

        /// <inheritdoc cref="IApiRequestHandler.SendRequestWithInputData{T, TResponse}(T, string, string, CancellationToken)"/>
        public async Task<TResponse> SendRequestWithInputData<T, TResponse>(T body, string hostName, string endpoint, CancellationToken ct)
        {
            // The null check runs before anything is built, so a null body throws
            // ArgumentNullException instead of being serialized as JSON null.
            ArgumentNullException.ThrowIfNull(body);
            // Create request message
            using HttpRequestMessage request = new();

            CreatePostRequestWithJsonContent(body, hostName, endpoint, request);

            // sendAsync
            var response = await _httpClientWrapper.SendAsyncWithTimeout(requestMessage: request, timeout: TimeSpan.FromSeconds(DEFAULT_TIMEOUT_SECONDS), ct: ct);

            return await HandleResponse<TResponse>(response);
        }

        /// <inheritdoc cref="IApiRequestHandler.SendRequestWithoutInputData{TResponse}(string, string, CancellationToken)"/>
        public async Task<TResponse> SendRequestWithoutInputData<TResponse>(string hostName, string endpoint, CancellationToken ct)
        {
            // Create request message
            using HttpRequestMessage request = new();

            // This GET carries no body; the helper sets only the method, the Accept header, the
            // URL and the beta header.
            CreateGetRequestWithJsonContent(hostName, endpoint, request);

            // sendAsync
            var response = await _httpClientWrapper.SendAsyncWithTimeout(requestMessage: request, timeout: TimeSpan.FromSeconds(DEFAULT_TIMEOUT_SECONDS), ct: ct);

            return await HandleResponse<TResponse>(response);
        }

        /// <inheritdoc cref="IApiRequestHandler.SendGetRequestWithoutInputData(string, string, CancellationToken)" />
        public async Task SendGetRequestWithoutInputData(string hostName, string endpoint, CancellationToken ct)
        {
            // Create request message
            using HttpRequestMessage request = new();

            CreateGetRequestWithJsonContent(hostName, endpoint, request);

            // sendAsync
            var response = await _httpClientWrapper.SendAsyncWithTimeout(requestMessage: request, timeout: TimeSpan.FromSeconds(DEFAULT_TIMEOUT_SECONDS), ct: ct);

            await HandleResponseNoContent(response);
        }

        /// <inheritdoc cref="IApiRequestHandler.SendPostRequestWithoutInputData(string, string, CancellationToken)" />
        public async Task SendPostRequestWithoutInputData(string hostName, string endpoint, CancellationToken ct)
        {
            // Create request message
            using HttpRequestMessage request = new();

            CreatePostRequestWithoutContent(hostName, endpoint, request);

            // sendAsync
            var response = await _httpClientWrapper.SendAsyncWithTimeout(requestMessage: request, timeout: TimeSpan.FromSeconds(DEFAULT_TIMEOUT_SECONDS), ct: ct);

            await HandleResponseNoContent(response);
        }

        /// <inheritdoc cref="IApiRequestHandler.SendPostRequestWithoutInputData(string, string, CancellationToken)" />
        public async Task<T> SendPostRequestWithoutInputData<T>(string hostName, string endpoint, CancellationToken ct)
        {
            // Create request message
            using HttpRequestMessage request = new();

            // Generic overload of the bodiless POST that deserializes the response into T instead
            // of only checking its status.
            CreatePostRequestWithoutContent(hostName, endpoint, request);

            // sendAsync
            var response = await _httpClientWrapper.SendAsyncWithTimeout(requestMessage: request, timeout: TimeSpan.FromSeconds(DEFAULT_TIMEOUT_SECONDS), ct: ct);

            return await HandleResponse<T>(response);
        }

        /// <inheritdoc cref="IApiRequestHandler.SendRequestWithFileStreamResponse(string, string, long, System.Threading.CancellationToken)" />
        public async Task<DownloadResultModel> SendRequestWithFileStreamResponse(string hostName, string endpoint, long expectedFileSize, CancellationToken ct)
        {
            // Create request message
            using HttpRequestMessage request = new();

            CreateGetRequestWithStreamContent(hostName, endpoint, request);

            // sendAsync
            var response = await _httpClientWrapper.SendAsyncWithTimeout(requestMessage: request, timeout: TimeSpan.FromSeconds(DEFAULT_TIMEOUT_SECONDS), ct: ct);

            // Only 200 counts as success here, while HandleResponseNoContent also accepts 201 and
            // 204.
            if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                // The response is not disposed on this path because ContentStream reads from it;
                // disposing it here would close the stream before the caller reads it.
                return new DownloadResultModel
                {
                    Successful = true,
                    ContentStream = await response.Content.ReadAsStreamAsync(),
                    ExpectedFileSize = expectedFileSize
                };
            }
            else
            {
                // Error details are parsed only when content exists; a null response gives null
                // details.
                var errorDetails = response?.Content == null ? null : ParseErrorDetailsFromResponse(await response.Content.ReadAsStringAsync());
                // With no response, the exception gets status -1 and an empty reason phrase.
                throw new ApiException("Download failed.", response?.StatusCode == null ? NOT_EXISTING_STATUS_CODE : (int)response.StatusCode, response?.ReasonPhrase ?? String.Empty, errorDetails);
            }

        }

        /// <inheritdoc cref="IApiRequestHandler.SendRequestForUploadWithStream{TResponse}(string, System.IO.Stream, string, string, CancellationToken)" />
        public async Task<TResponse> SendRequestForUploadWithStream<TResponse>(string fileName, System.IO.Stream stream, string hostName, string endpoint, CancellationToken ct)
        {
            ArgumentNullException.ThrowIfNull(stream);
            // Create request message
            using HttpRequestMessage request = new();

            // Disposing the request at the end of this method disposes this content and, with it,
            // the caller's stream.
            StreamContent streamContent = new(stream);
            streamContent.Headers.ContentType = MediaTypeHeaderValue.Parse("application/octet-stream");

            CreatePostRequestWithStreamContent(streamContent, hostName, endpoint, request);

            // Added after the helper, next to the beta header; TryAddWithoutValidation skips
            // format checks on the file name value.
            request.Headers.TryAddWithoutValidation(DRABEVEX_FILE_NAME_HEADER_NAME, fileName);

            // sendAsync
            var response = await _httpClientWrapper.SendAsyncWithTimeout(requestMessage: request, timeout: TimeSpan.FromSeconds(TIMEOUT_UPLOAD_SECONDS), ct: ct);

            return await HandleResponse<TResponse>(response);
        }

        /// <inheritdoc cref="IApiRequestHandler.SendDeleteWithoutInputData(string, string, CancellationToken)" />
        public async Task SendDeleteWithoutInputData(string hostName, string endpoint, CancellationToken ct)
        {
            // Create request message
            using HttpRequestMessage request = new();

            // DELETE has no helper, so the method is set here and no Accept header is added before
            // the URL setup.
            request.Method = HttpMethod.Delete;
            SetupRequestMessage(hostName, endpoint, request);

            // sendAsync
            var response = await _httpClientWrapper.SendAsyncWithTimeout(requestMessage: request, timeout: TimeSpan.FromSeconds(DEFAULT_TIMEOUT_SECONDS), ct: ct);

            // Handle response
            await HandleResponseNoContent(response);
        }

        #region Helper
        private void CreatePostRequestWithStreamContent(HttpContent httpContent, string hostName, string endpoint, HttpRequestMessage request)
        {
            request.Content = httpContent;
            request.Method = HttpMethod.Post;
            // The Accept media type is chosen by HttpRequestHelper from the endpoint.
            request.Headers.Accept.Add(HttpRequestHelper.GetAcceptHeaderMediaType(endpoint));

            SetupRequestMessage(hostName, endpoint, request);
        }

        private void CreateGetRequestWithStreamContent(string hostName, string endpoint, HttpRequestMessage request)
        {
            request.Method = HttpMethod.Get;
            request.Headers.Accept.Add(HttpRequestHelper.GetAcceptHeaderMediaType(endpoint));

            SetupRequestMessage(hostName, endpoint, request);
        }

        private void CreateGetRequestWithJsonContent(string hostName, string endpoint, HttpRequestMessage request)
        {
            request.Method = HttpMethod.Get;
            request.Headers.Accept.Add(HttpRequestHelper.GetAcceptHeaderMediaType(endpoint));

            SetupRequestMessage(hostName, endpoint, request);
        }
        /// <summary>
        /// The JSON content is attached first; the POST setup then adds the method, Accept header
        /// and URL.
        /// </summary>
        private void CreatePostRequestWithJsonContent<T>(T body, string hostName, string endpoint, HttpRequestMessage request)
        {
            AddRequestContent(body, request);

            CreatePostRequestWithoutContent(hostName, endpoint, request);
        }

        private void CreatePostRequestWithoutContent(string hostName, string endpoint, HttpRequestMessage request)
        {
            request.Method = HttpMethod.Post;
            request.Headers.Accept.Add(HttpRequestHelper.GetAcceptHeaderMediaType(endpoint));

            SetupRequestMessage(hostName, endpoint, request);
        }

        private static void AddRequestContent<T>(T body, HttpRequestMessage request)
        {
            // serialize to json
            var json = JsonSerializer.Serialize(body, JsonSerializerOptionsForApi.JsonSerializeOptionsRequest);

            // create content
            var httpContent = new StringContent(json);
            // Replaces StringContent's default text/plain content type with application/json.
            httpContent.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json");
            request.Content = httpContent;
        }

        /// <summary>
        /// Concatenates the server URL and the endpoint with no separator between them. With
        /// hostName null or empty, the endpoint alone is used; for example "/api/x" becomes a
        /// relative Uri, which RelativeOrAbsolute permits.
        /// </summary>
        private void SetupRequestMessage(string hostName, string endpoint, HttpRequestMessage request)
        {
            StringBuilder urlBuilder = new();
            if (!string.IsNullOrEmpty(hostName))
            {
                urlBuilder.Append(hostName.HostnameToServerUrl());
            }
            urlBuilder.Append(endpoint);

            var url = urlBuilder.ToString();
            request.RequestUri = new Uri(url, UriKind.RelativeOrAbsolute);
            // Every request carries this header with the value "true".
            request.Headers.Add(PUBLIC_API_ALLOW_BETA_HEADER_NAME, "true");
        }

        /// <summary>
        /// Validates the status first, then reads and deserializes the body. The finally block
        /// disposes the response whether deserialization returns or throws.
        /// </summary>
        private static async Task<T> HandleResponse<T>(HttpResponseMessage response)
        {
            await HandleResponseNoContent(response);

            try
            {
                var responseBody = await response.Content.ReadAsStringAsync();

                var responseObject = JsonSerializer.Deserialize<T>(responseBody, JsonSerializerOptionsForApi.JsonSerializeOptionsResponse);
                // A JSON body of "null" gives default(T) for reference types and is rejected. For
                // value types, a body equal to the default, such as 0 for int, is rejected the
                // same way.
                if (Equals(responseObject, default(T)))
                {
                    throw new ApiException($"Could not deserialize the response content as type {typeof(T).FullName}. Result object was null", (int)response.StatusCode, response.ReasonPhrase ?? String.Empty, null);
                }
                return responseObject;
            }
            finally
            {
                response.Dispose();
            }
        }

        /// <summary>
        /// Accepts only 200, 201 and 204; for example, a 202 or a 404 reads the body for error
        /// details and throws.
        /// </summary>
        private static async Task HandleResponseNoContent(HttpResponseMessage response)
        {
            if (response == null || response.Content == null)
            {
                throw new ApiException("Http response or response content was null.", response == null ? NOT_EXISTING_STATUS_CODE : (int)response.StatusCode, response?.ReasonPhrase ?? String.Empty, null);
            }
            if (response.StatusCode != System.Net.HttpStatusCode.OK &&
                response.StatusCode != System.Net.HttpStatusCode.Created &&
                response.StatusCode != System.Net.HttpStatusCode.NoContent)
            {
                var errorDetails = ParseErrorDetailsFromResponse(await response.Content.ReadAsStringAsync());

                throw new ApiException("Http response or response has status not successful.", (int)response.StatusCode, response.ReasonPhrase ?? String.Empty, errorDetails);
            }
        }

        /// <summary>
        /// Tries three shapes in order: ErrorPublicApi, then ErrorPublicApiWithoutDetails if the
        /// first parse throws, then ErrorApi when no ErrorCode is present. Text that is not JSON
        /// returns null, and a body of "null" falls through to ErrorApi and also yields null.
        /// </summary>
        private static IApiError ParseErrorDetailsFromResponse(string responseText)
        {
            IApiError errorDetails = null;
            IApiError errorDetailsToReturn = null;
            ErrorPublicApi errorResponse = null;

            try
            {
                errorResponse = JsonSerializer.Deserialize<ErrorPublicApi>(responseText, JsonSerializerOptionsForApi.JsonSerializeOptionsResponse);
            }
            // If no error code is in the response it means no error details are available handle this case and create only custom error model with description
            catch (JsonException)
            {
                try
                {
                    errorResponse = JsonSerializer.Deserialize<ErrorPublicApiWithoutDetails>(responseText, JsonSerializerOptionsForApi.JsonSerializeOptionsResponse);
                }
                // The body is not JSON at all, so no error details are available.
                catch (JsonException)
                {
                    return null;
                }
            }

            // The details-less variant from the inner try goes through this same ErrorCode check.
            if (errorResponse != null && errorResponse.ErrorCode != null)
            {
                errorDetails = errorResponse;
            }
            else
            {
                var errorResponseOther = JsonSerializer.Deserialize<ErrorApi>(responseText, JsonSerializerOptionsForApi.JsonSerializeOptionsResponse);
                if (errorResponseOther?.Error != null)
                {
                    errorDetailsToReturn = errorResponseOther;
                }
            }

            // At most one of the two variables is set, so this returns whichever shape matched, or
            // null.
            return errorDetails ?? errorDetailsToReturn;
        }
        #endregion
    }
}
