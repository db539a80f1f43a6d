/*
 * Holds one error detail's name and message; any other JSON properties land in
 * AdditionalProperties, which ApiResponseMapper reads by key.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Drabevex.Api.ApiPublic;

public class DetailInfo
{
    public string Name { get; set; }
    public string Message { get; set; }
    [JsonExtensionData]
    public Dictionary<string,JsonElement> AdditionalProperties { get; set; }
    public override string ToString()
    {
        return $@"{nameof(Name)}: '{Name}', {nameof(Message)}: '{Message}'";
    }
}
