/*
 * Option entry holding C, O, R, T and a PrivacyBoxProperties P. The P getter builds an empty
 * instance on first access, so a member such as P.name can be set directly, and serialization
 * always writes a P object.
 */
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class OptionStep2
    {
        [DataMember]
        public int C { get; set; }

        [DataMember]
        public string O { get; set; }


        private PrivacyBoxProperties _P;

        [DataMember]
        public PrivacyBoxProperties P
        {
            get
            {
                if (_P == null)
                {
                    _P = new PrivacyBoxProperties();
                }
                return _P;
            }
            set { _P = value; }
        }


        [DataMember]
        public string R { get; set; }

        [DataMember]
        public string T { get; set; }

    }
}
