using System.Collections.Generic;
using System.Runtime.Serialization;


namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Trieda pre rozparsovanie odpovede z JSON pri volani CreateBox
    /// </summary>
    [DataContract]
    public class JsonCreateBoxResp
    {
        /// <summary>
        /// JSON key "S"; null when absent.
        /// </summary>
        [DataMember(Name = "S")]
        public List<bool> Success { get; set; }

        /// <summary>
        /// JSON key "O"; null when absent.
        /// </summary>
        [DataMember(Name = "O")]
        public List<JsonCreateBoxRespOption> Option { get; set; }

    }
}
