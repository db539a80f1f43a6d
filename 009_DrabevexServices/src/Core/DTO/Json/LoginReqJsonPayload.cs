/*
 * Login payload of username, password and two token strings, each serialized under its exact
 * lowercase name.
 */
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class LoginReqJsonPayload
    {
        [DataMember]
        public string username { get; set; }
        [DataMember]
        public string password { get; set; }
        [DataMember]
        public string clientToken { get; set; }
        [DataMember]
        public string verifyToken { get; set; }
    }
}
