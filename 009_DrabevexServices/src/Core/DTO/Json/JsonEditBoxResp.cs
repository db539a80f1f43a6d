using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Reply to the edit-box call. The properties are not lazily created, so S and O are null when
    /// absent.
    /// </summary>
    [DataContract]
  
    public class JsonEditBoxResp
    {
        /// <summary>
        /// JSON key "S"; the property is only renamed in C#.
        /// </summary>
        [DataMember(Name = "S")]
        public List<bool> Success { get; set; }

 
        /// <summary>
        /// // Server priznaky je si uz tieto mozte zabezpecit sami, aj keby ste si pri editbox requeste nastavili ine priznaky je odpoved na druhy krok presne taka ako na prvy
        /// </summary>
        [DataMember(Name = "O")]
        public List<JsonEditBoxRespOption> Option { get; set; }
    }
}
