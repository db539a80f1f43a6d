/*
 * Contract with strings T and R and an integer Y, read from JSON members with exactly those names.
 */
using System.Runtime.Serialization;


namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Trieda pre rozparsovanie obsahu envelope.connectivityInfo
    /// </summary>
    [DataContract]
    public class JoinBoxRespInfo
    {

        [DataMember]
        public string T { get; set; }


        [DataMember]
        public string R { get; set; }



        [DataMember]
        public int Y { get; set; }


    }

}
