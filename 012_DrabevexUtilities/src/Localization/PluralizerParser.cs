/*
 * Reads a Pluralizer from JSON with case-insensitive property names and rejects any result that
 * lacks the Other fallback form.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Drabevex.Utilities.Localization;

public static class PluralizerParser
{
    public static readonly JsonSerializerOptions DefaultJsonSerializerOptions = new() { PropertyNameCaseInsensitive = true, IncludeFields = true };
    
    public static Pluralizer? Parse(string json)
    {
        if (json == string.Empty) return null;
            
        var result = JsonSerializer.Deserialize<Pluralizer>(json, DefaultJsonSerializerOptions);

        // A JSON null literal yields null and passes through unchanged, and an empty input string
        // has already returned null above.
        if (result is null or { Other: not null and not "" })
            return result;

        throw new InvalidOperationException("Property 'Other' can not be null or empty!");
    }
}
