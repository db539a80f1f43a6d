/*
 * One option entry of a create response. The JSON member P is exposed as PrivacyBoxProperties, and
 * C reads as 0 when absent.
 */
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class JsonCreateBoxRespOption
    {
        [DataMember]
        public string T { get; set; }

        [DataMember(Name = "P")]
        public JsonCreateBoxRespBoxProperties PrivacyBoxProperties { get; set; }

        [DataMember]
        public int C { get; set; }

        [DataMember]
        public string R { get; set; }
    }
}
