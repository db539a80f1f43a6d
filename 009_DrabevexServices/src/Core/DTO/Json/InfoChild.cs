/*
 * Contract with string members T and R and an integer member Y; when Y is missing from the JSON it
 * reads as 0.
 */
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Trieda pre rozparsovanie obsahu envelope.connectivityInfo
    /// </summary>
    [DataContract]
    public class InfoChild
    {
        [DataMember]
        public string T { get; set; }

        [DataMember]
        public string R { get; set; }

        [DataMember]
        public int Y { get; set; }
    }
}
