/*
 * Box property set from a create response, bound to the lowercase JSON member names exactly as
 * written. A missing counter such as accessed, permAccess, remainAccess or fileCount reads as 0,
 * and a missing flag reads as false.
 */
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class JsonCreateBoxRespBoxProperties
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

        /// <summary>
        /// Binds only to a JSON member spelled userAccessCode; the edit and query property
        /// contracts use useAccessCode.
        /// </summary>
        [DataMember]
        public bool userAccessCode { get; set; }

        [DataMember]
        public string accessCode { get; set; }
    }
}
