/*
 * Request item pairing a string O with a string list P. The P getter creates the list on first
 * read, so an unset P is serialized as an empty array.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class  GetAllBoxesReqInfo
    {
       
        [DataMember]
        public string O { get; set; }


        private	List<string> _P;

        [DataMember]
        public List<string> P { 
            get
            {
                if (_P == null)
                {
                    _P = new List<string>();
                }
                return _P; 
            }
            set { _P = value; }
        }
    }
}
