using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// One info entry of the get-box reply, serialized under the one-letter names T, R and Y.
    /// </summary>
    [DataContract]
    public class GetBoxRespJsonInfo
    {
        /// <summary>
        /// Type;Can be single char code (or empty for default)
        /// </summary>
        [DataMember]
        public string T { get; set; }
        /// <summary>
        /// Response Code
        /// </summary>
        [DataMember]
        public string R { get; set; }
        /// <summary>
        /// Option Code
        /// </summary>
        [DataMember]
        public int Y { get; set; }
    }
}
