/*
 * Holds a public-API error reply and exposes its code and message through IApiError as Status and
 * Description, so shared handling can read both error shapes alike. ToString joins the details and
 * treats a null list as empty.
 */
using System;
using System.Collections.Generic;
using Drabevex.Api.ErrorHandling;

namespace Drabevex.Api.ApiPublic;

internal class ErrorPublicApi:IApiError
{
    public string CorrelationId { get; set; }
    public string ErrorCode { get; set; }
    public DateTimeOffset OccurredAt { get; set; }
    public string ErrorMessage { get; set; }
    string IApiError.Status => ErrorCode;
    string IApiError.Description => ErrorMessage;

    /// <summary>
    /// Starts empty, but a reply can set it to null.
    /// </summary>
    public virtual IEnumerable<DetailInfo>? Details { get; set; } = Array.Empty<DetailInfo>();

    public override string ToString()
    {
        // Each detail prints through DetailInfo.ToString, so its extra properties are left out.
        return $@"{nameof(CorrelationId)}: '{CorrelationId}', {nameof(ErrorCode)}: '{ErrorCode}', {nameof(OccurredAt)}: '{OccurredAt:o}', {nameof(ErrorMessage)}: '{ErrorMessage}', {nameof(Details)}: '{string.Join<DetailInfo>(",", Details ?? Array.Empty<DetailInfo>())}'";
    }
}
