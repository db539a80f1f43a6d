using System.Runtime.Serialization;
namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Trieda pre rozparsovanie obsahu envelope.connectivityInfo
    /// </summary>
    [DataContract]
    public class JoinBoxRespProperty
    {
        /// <summary>
        /// Keys are lower-case "value" and "key", matching the property names.
        /// </summary>
        [DataMember]
        public string value { get; set; }

        [DataMember]
        public string key { get; set; }
    }
}
