/*
 * Holds one string O, serialized under the same name.
 */
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class LogoutJsonReqParamInfo
    {
        [DataMember]
        public string O { get; set; }
    }
}
