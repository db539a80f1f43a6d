using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Logout reply; S is null when absent.
    /// </summary>
    [DataContract]
    public class LogoutRespJsonParam
    {

        /// <summary>
        /// Bool pole hodnota true znamena OK false chybu
        /// </summary>
        [DataMember]
        public List<bool> S { get; set; }

        /// <summary>
        /// Vzhladom na nedlizku napocitane prazdne informacne pole je tu na korektne parsovanie Jsona
        /// </summary>
        [DataMember]
        public Object I { get; set; }
    }
}
