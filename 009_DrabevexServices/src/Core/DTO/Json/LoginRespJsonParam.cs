using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Login reply. statusCode defaults to 0 when absent.
    /// </summary>
    [DataContract]
    public class LoginRespJsonParam
    {
        /// <summary>
        /// Ak bol login uspesne -220 ak nez ina hodnota
        /// </summary>
        [DataMember]
        public int statusCode { get; set; }

        /// <summary>
        /// Posleze sa pouzije ako clienttoken v dalsom volani
        /// </summary>
        [DataMember]
        public string serverToken { get; set; }

        /// <summary>
        /// Identifikator o jedinecnosti zapisu obsahuje trojk userName -> e-mail adresu  -> OM id -> DRABEVEX id
        /// </summary>
        [DataMember]
        public string uri { get; set; }


        /// <summary>
        /// Opaque clients session token - server sessionId je zadany klientom na zaciatku sejsny a ostava rovnaky bez ohladu na to, ze sa token na klientovy meni 
        /// </summary>
        [DataMember]
        public string sessionId { get; set; }

        /// <summary>
        /// To iste co uri iba bez URL.
        /// </summary>
        [DataMember]
        public string uid { get; set; }

        /// <summary>
        /// Naslednujuce tokeny zastupuju postupne komunikacne kroky ktore nasledovat budu
        /// </summary>
        [DataMember]
        public string clientToken { get; set; }

        /// <summary>
        /// Key "userName" with a capital N, separate from "username" in the request payload.
        /// </summary>
        [DataMember]
        public string userName { get; set; }

        /// <summary>
        /// The payload type has no members, so its JSON content is ignored and only null versus
        /// present shows.
        /// </summary>
        [DataMember]
        public LoginRespJsonPayload payload { get; set; }

        [DataMember]
        public string statusMessage { get; set; }
    }
}
