/*
 * Carries an HTTP status code, a reason phrase and an optional parsed error. When that error is an
 * ErrorApi, it is also exposed with that type as ErrorDetailsFromClassicApi; otherwise that
 * property is null. ToString prints the status, reason, message, and the error or the word null.
 */
using System;

namespace Drabevex.Api.ErrorHandling;

internal class ApiException : Exception
{
    public ApiException(string message, int statusCode, string reasonPhrase, IApiError apiError = null) : base(message)
    {
        StatusCode = statusCode;
        ReasonPhrase = reasonPhrase;
        ApiError = apiError;
        ErrorDetailsFromClassicApi = apiError as ErrorApi;
    }

    public int StatusCode { get; }
    public string ReasonPhrase { get; }
    public IApiError ApiError { get; }

    public ErrorApi ErrorDetailsFromClassicApi { get; }

    public override string ToString()
    {
        return $@"HTTP Response: {nameof(StatusCode)}: '{StatusCode}' {nameof(ReasonPhrase)}: '{ReasonPhrase}' {nameof(Message)}: '{Message}'
                ErrorDetails: '{(ApiError == null ? "null" : ApiError.ToString())}'";
    }
}
