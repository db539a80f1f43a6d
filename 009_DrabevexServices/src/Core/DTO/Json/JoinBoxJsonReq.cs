using System.Collections.Generic;

using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class JoinBoxJsonReq
    {

        /// <summary>
        /// urceny na nadpisanie databazy ktora sa bude pouzivat evnt vsak v 
        /// tomto volani netreba (asi co som z toho vytiahol).
        /// </summary>
        [DataMember(Name = "F")]
        public string RequestFactory { get; set; }

        /// <summary>
        /// Specialna struktura info v takomto tvare nie je mozne previest
        /// na objekt ROInfo. (iba tvar [{} , {}])
        /// </summary>
        [DataMember(Name = "I")]
        public List<JoinBoxInfo> I { get; set; }

    }

}
