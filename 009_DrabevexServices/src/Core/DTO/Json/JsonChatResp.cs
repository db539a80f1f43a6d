using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// S and O map to Success and Option.
    /// </summary>
    [DataContract]
    public class JsonChatResp
    {
        [DataMember(Name = "S")]
        public List<Boolean> Success { get; set; }

        /// <summary>
        /// An ObservableCollection lets a bound UI see chat entries added after deserialization.
        /// </summary>
        [DataMember(Name = "O")]
        public ObservableCollection<JsonChatRespOption> Option { get; set; }
    }

    [DataContract]
    public class JsonChatRespOption
    {
        [DataMember]
        public string T { get; set; }

        /// <summary>
        /// The chat entry itself sits under the "P" key of each option.
        /// </summary>
        [DataMember(Name = "P")]
        public JsonChatProperties ChatProperties { get; set; }

        [DataMember]
        public int Y { get; set; }

        [DataMember]
        public string R { get; set; }
    }

    [DataContract]
    public class JsonChatProperties
    {
        [DataMember]
        public string id { get; set; }

        [DataMember]
        public string boxId { get; set; }

        [DataMember]
        public string author { get; set; }

        [DataMember]
        public string desc { get; set; }

        /// <summary>
        /// Created is a string here, not the long number used in the box payloads.
        /// </summary>
        [DataMember]
        public string created { get; set; }

        [DataMember]
        public int accessCount { get; set; }

        [DataMember]
        public bool isOwner { get; set; }

        [DataMember]
        public bool isNote { get; set; }

        [DataMember]
        public string size { get; set; }


    }


}
