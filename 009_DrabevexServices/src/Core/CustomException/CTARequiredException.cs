/*
 * Exception that carries only a message, so callers can catch this case apart from other
 * exceptions.
 */
using DRABEVEX.Services.Core.DTO.Json;

namespace DRABEVEX.Services.Core.CustomException
{
    public class CTARequiredException : System.Exception
    {
        public CTARequiredException(string message) : base(message) { }
    }
}
