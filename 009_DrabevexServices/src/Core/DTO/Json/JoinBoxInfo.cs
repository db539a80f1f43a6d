/*
 * String O plus list P. P has no lazy getter here, so it stays null unless assigned or present in
 * the JSON.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class JoinBoxInfo
    {
        [DataMember]
        public string O { get; set; }

        [DataMember]
        public List<string> P { get; set; }
    }
}
