/*
 * Response contract with three lists, each created on first read, so callers can read or add to
 * them without null checks even when the JSON left the member out. Serializing calls each getter,
 * so an unset list is written as an empty array rather than null.
 */
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Json objekt pre parsovanie odpovede z privacy boxu pri zisteni o aku uploadovaciu url sa jedna.
    /// </summary>
    [DataContract]
    public class BoxJsonResp
    {
        private List<bool> _S;

        [DataMember]
        public List<bool> S
        {
            get
            {
                // A null backing field, whether never assigned or set to null, gets a new empty
                // list that is kept and returned on later reads.
                if (_S == null)
                {
                    _S = new List<bool>();
                }
                return _S;
            }
            set { _S = value; }
        }


        private List<OptionResp> _O;

        [DataMember]
        public List<OptionResp> O
        {
            get
            {
                if (_O == null)
                {
                    _O = new List<OptionResp>();
                }
                return _O;
            }
            set { _O = value; }
        }


        private List<InfoResp> _I;

        [DataMember]
        public List<InfoResp> I
        {
            get
            {
                if (_I == null)
                {
                    _I = new List<InfoResp>();
                }

                return _I;
            }
            set { _I = value; }
        }
    }
}
