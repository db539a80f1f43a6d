/*
 * Option entry of a query response. P has no lazy getter, so it stays null when the JSON lacks it.
 */
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class QueryBoxJsonRespOption
    {
        [DataMember]
        public string T { get; set; }
        [DataMember]
        public QueryBoxJsonRespOptionProperties P { get; set; }
        [DataMember]
        public string R { get; set; }
        [DataMember]
        public int Y { get; set; }
    }
}
