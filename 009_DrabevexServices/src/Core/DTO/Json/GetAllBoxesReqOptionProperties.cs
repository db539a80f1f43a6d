/*
 * Key and value pair written under the lowercase names key and value; Value is typed as object,
 * not string.
 */
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class GetAllBoxesReqOptionProperties
    {
        [DataMember(Name ="key")]
        public string Key { get; set; }

        [DataMember(Name = "value")]
        public object Value { get; set; }
    }
}
