using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Json objekt pre parsovanie query odpovede z privacy boxu
    /// </summary>
    [DataContract]
    public class QueryBoxJsonResp
    {
        /// <summary>
        /// Success flags from the reply. This list is not lazily created, so it is null when the
        /// key is absent.
        /// </summary>
        [DataMember]
        public List<bool> S { get; set; }

        /// <summary>
        /// Null when "O" is missing from the reply; callers must check before indexing.
        /// </summary>
        [DataMember]
        public List<QueryBoxJsonRespOption> O { get; set; }

        /// <summary>
        /// Null when "I" is missing, like S and O above.
        /// </summary>
        [DataMember]
        public List<QueryBoxJsonRespInfo> I { get; set; }
    }
}
