/*
 * Option sets for the API: requests use camelCase property names, while responses match names
 * case-insensitively and read enums from strings. Each getter returns a new instance on every
 * call.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Drabevex.Api.Services
{
    internal static class JsonSerializerOptionsForApi
    {
        internal static JsonSerializerOptions JsonSerializeOptionsRequest
        {
            get
            {
                return new()
                {
                    PropertyNamingPolicy = JsonNamingPolicy.CamelCase
                };
            }
        }

        internal static JsonSerializerOptions JsonSerializeOptionsResponse
        {
            get
            {
                return new()
                {
                    PropertyNameCaseInsensitive = true,
                    Converters = { new JsonStringEnumConverter() },
                    DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
                };
            }
        }
    }
}
