/*
 * Key and value strings bound to the lowercase JSON member names.
 */
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class QueryBoxJsonRespOptionProperties
    {
        [DataMember]
        public string value { get; set; }
        [DataMember]
        public string key { get; set; }
    }
}
