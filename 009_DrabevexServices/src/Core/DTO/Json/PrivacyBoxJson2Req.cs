using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// JSON objekt pre poslanie request v json formate na najdenie privacy boxu
    /// </summary>
    [DataContract]
    public class PrivacyBoxJson2Req
    {
        /// <summary>
        /// Request envelope. All four members are strings, so payload carries its content as a
        /// string value.
        /// </summary>
        [DataMember]
        public string serverToken { get; set; }

        [DataMember]
        public string clientToken { get; set; }

        [DataMember]
        public string clientType { get; set; }

        /// <summary>
        /// Any nested JSON has to be placed here as already-serialised text.
        /// </summary>
        [DataMember]
        public string payload { get; set; }
    }
}
