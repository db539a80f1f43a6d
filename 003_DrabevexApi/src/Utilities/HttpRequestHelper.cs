/*
 * Picks the Accept header media type for a request path: JSON by default, a byte stream for
 * file-content downloads, and a versioned upload type for folder uploads. Both paths are matched
 * by source-generated, case-insensitive regexes.
 */
using System.Net.Http.Headers;
using System.Text.RegularExpressions;

namespace Drabevex.Api.Utilities;

internal static partial class HttpRequestHelper
{
    /// <summary>
    /// The middle segment must be non-empty and contain no slash. A query string is optional, and a
    /// trailing slash fails the match.
    /// </summary>
    private const string REGEX_DOWNLOAD_ENDPOINT = @"^/api/files/[^/]+/content(\?.*)?$";
    private const string REGEX_UPLOAD_ENDPOINT = @"^/api/folders/[^/]+/upload(\?.*)?$";

    internal const string MEDIA_TYPE_FOR_HTTP_JSON = "application/json";
    internal const string MEDIA_TYPE_FOR_HTTP_STREAM = "application/octet-stream";
    private const string UPLOAD_CUSTOM_MEDIA_TYPE_VERSION_2 = "application/vnd.file-upload+json;version=2";

    [GeneratedRegex(REGEX_DOWNLOAD_ENDPOINT, RegexOptions.IgnoreCase)]
    private static partial Regex DownloadEndpointRegex();

    [GeneratedRegex(REGEX_UPLOAD_ENDPOINT, RegexOptions.IgnoreCase)]
    private static partial Regex FolderUploadEndpointRegex();

    internal static MediaTypeWithQualityHeaderValue GetAcceptHeaderMediaType(string completeEndPoint)
    {
        var mediaType = MEDIA_TYPE_FOR_HTTP_JSON;

        // For example, "/api/files/42/content?x=1" gets the stream type.
        if (DownloadEndpointRegex().IsMatch(completeEndPoint))
            mediaType = MEDIA_TYPE_FOR_HTTP_STREAM;

        if (FolderUploadEndpointRegex().IsMatch(completeEndPoint))
            mediaType = UPLOAD_CUSTOM_MEDIA_TYPE_VERSION_2;

        return MediaTypeWithQualityHeaderValue.TryParse(mediaType, out var headerValue)
            ? headerValue
            : MediaTypeWithQualityHeaderValue.Parse(MEDIA_TYPE_FOR_HTTP_JSON);
    }
}
