using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Option entry of the join reply; JSON "P" maps to Properties.
    /// </summary>
    [DataContract]
    public class JoinBoxRespOption
    {
        /// <summary>
        /// Objekt pre tunelling urceny pre WS sw. Obsahuje hlavicku pre WS API za ucelom ziskania otvaracieho tokenu - open token je kod ktory je mozne si ziskat na autenticate aj join call.
        /// </summary>
        [DataMember]
        public string T { get; set; }

        /// <summary>
        /// Null when "P" is missing.
        /// </summary>
        [DataMember(Name = "P")]
        public JoinBoxRespProperty Properties { get; set; }

        [DataMember]
        public string R { get; set; }

        /// <summary>
        /// Int32; absent reads as 0.
        /// </summary>
        [DataMember]
        public int Y { get; set; }
    }
}
