/*
 * Data contract with two string members and one integer member, each bound to a JSON member of the
 * same name.
 */
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class BoxFilesRespFileColl 
    {

        [DataMember]
        public string T { get; set; }

        [DataMember]
        public string R { get; set; }

        [DataMember]
        public int Y { get; set; }
    }
}
