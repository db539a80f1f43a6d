using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Trieda pre mapovanie Json v realcom Info je dosť Json v Info je obojstrane uzatvorene pomlckami ktore ma C# nema.
    /// </summary>
    [DataContract]
    public class QueryBoxJsonRespInfo
    {
        /// <summary>
        /// Same T/R/Y shape as QueryBoxJsonRespOption, without P.
        /// </summary>
        [DataMember]
        public string T { get; set; }
        [DataMember]
        public string R { get; set; }
        /// <summary>
        /// Must fit Int32, otherwise deserialisation throws.
        /// </summary>
        [DataMember]
        public int Y { get; set; }
    }
}
