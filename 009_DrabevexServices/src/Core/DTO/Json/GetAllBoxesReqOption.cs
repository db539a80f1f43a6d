/*
 * Option entry with three strings, an integer C and a nested P object. P is created empty on first
 * read, so P.Key or P.Value can be set directly. An untouched option still serializes a P object
 * whose members are null.
 */
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class GetAllBoxesReqOption
    {
        [DataMember]
        public string O { get; set; }


        [DataMember]
        public string R { get; set; }

        [DataMember]
        public int C { get; set; }

        [DataMember]
        public string T { get; set; }

        private GetAllBoxesReqOptionProperties _P;

       [DataMember]
        public GetAllBoxesReqOptionProperties P
        {
            get
            {
                if (_P == null)
                {
                    _P = new GetAllBoxesReqOptionProperties();
                }
                return _P;
            }
            set { _P = value; }
        }
    }
}
