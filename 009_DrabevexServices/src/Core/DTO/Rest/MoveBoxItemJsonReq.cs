using System.Runtime.Serialization;
namespace DRABEVEX.Services.Core.DTO.Rest
{
    /// <summary>
    /// Move box item request
    /// </summary>
    [DataContract]
    public class MoveBoxItemJsonReq
    {
        /// <summary>
        /// The envelope fields serialize under their property names because DataMember sets no
        /// Name, so renaming a property changes the wire key.
        /// </summary>
        [DataMember]
        public string serverToken { get; set; }

        [DataMember]
        public string clientToken { get; set; }

        [DataMember]
        public string clientType { get; set; }

        /// <summary>
        /// The payload carries the item and destination ids; the envelope around it stays the same.
        /// </summary>
        [DataMember]
        public MoveBoxItemJsonReqPayload payload { get; set; }
    }
    /// <summary>
    /// Move box item request payload
    /// </summary>
    [DataContract]
    public class MoveBoxItemJsonReqPayload
    {
        [DataMember]
        public string itemId { get; set; }
        [DataMember]
        public string targetId { get; set; }
    }
    /// <summary>
    /// Move box item response
    /// </summary>
    [DataContract]
    public class MoveBoxItemJsonResp
    {
        /// <summary>
        /// Declared as object, so the payload arrives untyped and callers must inspect it at run
        /// time.
        /// </summary>
        [DataMember]
        public object payload { get; set; }
        [DataMember]
        public int statusCode { get; set; }
        [DataMember]
        public string statusMessage { get; set; }
    }
}
