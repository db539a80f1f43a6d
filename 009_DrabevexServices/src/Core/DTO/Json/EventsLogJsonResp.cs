using System;

using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Zachytava udalosti ktore padly na boxe - idealne ak sa pri provacboxu uplatni ak niekto zneho constantu odtranil subor 
    /// DRABEVEX - hide_1 treba prepisat na json, kedze nemam este na to ziskaval
    /// testClassAddItemToPrivacy
    /// getEventsWithBoxId().count === JSON.parse(hide_1.html).I.length -> teda neda sa napasovat priamo do C# tried pomocou XML
    /// </summary>
    [DataContract]
    public class EventsLogJsonResp
    {

        /// <summary>
        /// One event-log entry. Short JSON keys are mapped to readable names through DataMember
        /// Name.
        /// </summary>
        [DataMember(Name = "seq")]
        public int Sequence { get; set; }

        /// <summary>
        /// Kept as the raw string; no date parsing happens here.
        /// </summary>
        [DataMember(Name = "ts")]
        public string Timestamp { get; set; }
        

        [DataMember(Name = "bid")]
        public string BoxId { get; set; }

        [DataMember(Name = "nid")]
        public string NodeId { get; set; }

        [DataMember(Name = "pid")]
        public string ParentId { get; set; }

        /// <summary>
        /// Raw event text. BoxEvent below converts it on every read.
        /// </summary>
        [DataMember( Name ="be")]
        public string be { get; set; }
        
        /// <summary>
        /// Not a DataMember, so it is neither serialised nor read from JSON; it exists only as a
        /// computed view.
        /// </summary>
        public BoxEvent BoxEvent
        {
            get
            {
                // A missing "be" becomes CHANGE_GENERIC instead of failing.
                if (be == null)
                {
                    return BoxEvent.CHANGE_GENERIC;
                }

                // Enum.Parse is case-sensitive here and throws ArgumentException for an empty
                // string or a name not in BoxEvent. A numeric string is accepted even when no
                // member has that value.
                return (BoxEvent)Enum.Parse(typeof(BoxEvent), be);
            }
        }



        [DataMember(Name = "ne")]
        public string ne { get; set; }

        /// <summary>
        /// Computed from ne on every read and not serialised.
        /// </summary>
        public NodeEvent NodeEvent
        {
            get
            {
                // A missing "ne" maps to UNKNOWN.
                if (ne == null)
                {
                    return NodeEvent.UNKNOWN;
                }

                // Throws ArgumentException for text that is not a NodeEvent name. The check above
                // handles only null, not an empty string.
                return (NodeEvent)Enum.Parse(typeof(NodeEvent), ne);
            }
        }


    }
}
