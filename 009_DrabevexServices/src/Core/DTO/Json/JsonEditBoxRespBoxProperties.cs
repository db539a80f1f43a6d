/*
 * Box properties from an edit response, with the same lowercase member names as the create variant
 * except that the access code flag binds to useAccessCode. Missing integers read as 0, booleans as
 * false and strings as null, so an absent member cannot be told apart from a real zero or false.
 */
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class JsonEditBoxRespBoxProperties
    {


        [DataMember]
        public int accessed { get; set; }

        [DataMember]
        public string id { get; set; }

        [DataMember]
        public int permAccess { get; set; }

        [DataMember]
        public string nick { get; set; }

        [DataMember]
        public string accessToken { get; set; }

        [DataMember]
        public int remainAccess { get; set; }

        [DataMember]
        public string name { get; set; }

        [DataMember]
        public bool own { get; set; }

        [DataMember]
        public int fileCount { get; set; }

        [DataMember]
        public bool showInPortal { get; set; }

        [DataMember]
        public bool useAccessCode { get; set; }

        [DataMember]
        public string accessCode { get; set; }


    }

}
