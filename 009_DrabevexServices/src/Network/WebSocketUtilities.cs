/*
 * Turns a notification's JSON text into a message object and reports parse failures through an out
 * exception instead of throwing. The one exception is null or empty input, which throws
 * ArgumentNullException. Callers check the returned object and the exception together.
 */
using Drabevex.Contracts.Models;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Drabevex.Services.Network
{
    internal static class WebSocketUtilities
    {
        private static JsonSerializerOptions WebSocketJsonOptions
        {
            // A new options instance is built on every access. Property names match regardless of
            // case, enum names are accepted, and nulls are skipped when writing.
            get => new()
            {
                PropertyNameCaseInsensitive = true,
                Converters = { new JsonStringEnumConverter() }, // Allows "FOLDER_INSERT" to be used in inserted "NodeEvent" instead of "2" value, for example
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
            };
        }

        public static DrabevexWebSocketMessage? FromJson(string json, out Exception? exception)
        {
            if (string.IsNullOrEmpty(json)) throw new ArgumentNullException(nameof(json));
            try
            {
                var deserializedObj = JsonSerializer.Deserialize<DrabevexWebSocketMessage>(json, WebSocketJsonOptions);
                // The JSON literal null deserializes to null, and this turns it into an exception
                // so the caller sees it like any other parse failure.
                if(deserializedObj is null) throw new InvalidCastException("obj");

                exception = null;
                return deserializedObj;
            }
            catch (Exception ex)
            {
                exception = ex;
                return null;
            }
        }
    }
}
