/*
 * Contract with only R, C and T; any other JSON members are skipped when deserializing into it.
 */
using System.Runtime.Serialization;


namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class UnknownObject
    {

        [DataMember]
        public string R { get; set; }

        [DataMember]
        public int C { get; set; }

        [DataMember]
        public string T { get; set; }
    }
}
