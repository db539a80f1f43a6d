/*
 * Data-contract shape of a request holding a string under JSON key "F" and a list of
 * QueryBoxJsonReqInfo entries under "I". The Info getter creates that list on first read, so it
 * returns a list even after deserializing JSON that lacks "I".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class QueryBoxJsonReq
    {
        /// <summary>
        /// Request Factory
        /// </summary>
        [DataMember(Name = "F")]
        public string RequestFactory { get; set; }

        private List<QueryBoxJsonReqInfo> _Info;

        [DataMember(Name = "I")]
        public List<QueryBoxJsonReqInfo> Info
        {
            get
            {
                if (_Info == null)
                {
                    _Info = new List<QueryBoxJsonReqInfo>();
                }
                return _Info;
            }
            set
            {
                _Info = value;
            }
        }
    }
}
