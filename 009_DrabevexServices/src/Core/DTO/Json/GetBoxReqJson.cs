/*
 * Data-contract shape of a request with a string under JSON key "F" and an entry list under "I";
 * each entry holds a string O and the string lists P and R. Every list property creates its
 * backing list on first read. A caller can therefore build a request by adding to Info, P and R
 * directly, and an entry read from JSON without those keys still yields empty lists.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class GetBoxReqJson
    {
        /// <summary>
        /// Request Factory
        /// </summary>
        [DataMember(Name = "F")]
        public string RequestFactory { get; set; }

        private List<GetBoxReqJsonInfo> _Info;

        [DataMember(Name = "I")]
        public List<GetBoxReqJsonInfo> Info
        {
            get
            {
                if (_Info == null)
                {
                    _Info = new List<GetBoxReqJsonInfo>();
                }
                return _Info;
            }
            set
            {
                _Info = value;
            }
        }
    }

    [DataContract]
    public class GetBoxReqJsonInfo
    {
        [DataMember]
        public string O { get; set; }

        private List<string> _P;

        [DataMember]
        public List<string> P
        {
            // The serializer runs no constructor, so this check is what covers an entry whose JSON
            // has no "P" key.
            get
            {
                if (_P == null)
                {
                    _P = new List<string>();
                }
                return _P;
            }
            set
            {
                _P = value;
            }
        }


        private List<string> _R;

        [DataMember]
        public List<string> R
        {
            get
            {
                if (_R == null)
                {
                    _R = new List<string>();
                }
                return _R;
            }
            set
            {
                _R = value;
            }
        }
    }
}
