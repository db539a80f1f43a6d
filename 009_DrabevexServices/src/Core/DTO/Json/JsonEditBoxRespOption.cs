/*
 * Option entry of an edit response. The JSON member P maps to PrivacyBoxProperties, which stays
 * null when the response has no P.
 */
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class JsonEditBoxRespOption
    {
        [DataMember]
        public string T { get; set; }

        [DataMember(Name = "P")]
        public JsonEditBoxRespBoxProperties PrivacyBoxProperties { get; set; }

        [DataMember]
        public int C { get; set; }

        [DataMember]
        public string R { get; set; }
     }
}
