/*
 * Keeps the details JSON raw in DetailsRaw and marks Details with JsonIgnore, so Details stays
 * empty; ToString prints the raw JSON instead.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Drabevex.Api.ApiPublic;

internal class ErrorPublicApiWithoutDetails : ErrorPublicApi
{
    [JsonPropertyName("details")]
    public JsonElement? DetailsRaw { get; set; }

    [JsonIgnore]
    public override IEnumerable<DetailInfo> Details { get; set; } = Array.Empty<DetailInfo>();
    public override string ToString()
    {
        return $@"{nameof(CorrelationId)}: '{CorrelationId}', {nameof(ErrorCode)}: '{ErrorCode}', {nameof(OccurredAt)}: '{OccurredAt:o}', {nameof(ErrorMessage)}: '{ErrorMessage}', {nameof(Details)}: '{DetailsRaw}'";
    }
}
