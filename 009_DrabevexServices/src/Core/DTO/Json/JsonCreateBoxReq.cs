/*
 * Empty data contract; serializing it produces an empty JSON object.
 */
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class JsonCreateBoxReq
    {
    }
}
