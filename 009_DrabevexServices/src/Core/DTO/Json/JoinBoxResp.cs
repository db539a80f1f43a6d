using System.Collections.Generic;

using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class JoinBoxResp
    {
        /// <summary>
        /// Suplovanie element S javscriptoveho objektu, t.j.  ak odpoved obsahuje false ak api call zlyhal inak true.
        /// </summary>
        [DataMember]
        public List<bool> S { get; set; }

        /// <summary>
        /// JSON key "O", renamed to Options in C#.
        /// </summary>
        [DataMember(Name = "O")]
        public List<JoinBoxRespOption> Options { get; set; }

        [DataMember(Name = "I")]
        public List<JoinBoxRespInfo> Infos { get; set; }

    }
 
}
