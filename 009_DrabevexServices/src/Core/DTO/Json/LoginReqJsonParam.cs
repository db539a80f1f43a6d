using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Internal, so only this assembly can build login requests with it.
    /// </summary>
    [DataContract]
    class LoginReqJsonParam
    {
        /// <summary>
        /// Ak je to string s Json objektom potom je to mobilnej apky
        /// </summary>
        [DataMember]
        public string clientType { get; set; }
        /// <summary>
        /// Sent as a string with key "version".
        /// </summary>
        [DataMember]
        public string version { get; set; }

        /// <summary>
        /// Nested object; null is serialised as null.
        /// </summary>
        [DataMember]
        public LoginReqJsonPayload payload { get; set; }
    }
}
