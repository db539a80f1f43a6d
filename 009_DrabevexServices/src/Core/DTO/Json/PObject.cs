/*
 * One flat contract that holds both a key and value pair and the full set of box properties, so
 * either JSON shape under P deserializes into it. Members missing from the JSON keep their
 * defaults: strings are null, integers 0 and booleans false. Which shape arrived shows only in
 * which strings, such as key or id, are non-null.
 */
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Klucove pole z JSON objektu O[0].P 
    /// </summary>
    [DataContract]
    public class PObject
    {
        [DataMember]
        public string value { get; set; }

        [DataMember]
        public string key { get; set; }
        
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
