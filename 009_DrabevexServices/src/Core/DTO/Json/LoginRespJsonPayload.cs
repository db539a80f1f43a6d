/*
 * Empty contract; any members inside the JSON payload are skipped when it is read.
 */
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class LoginRespJsonPayload
    {
    }
}
