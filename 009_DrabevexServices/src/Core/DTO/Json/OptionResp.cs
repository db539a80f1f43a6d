/*
 * Option entry with strings T and R, integers C and Y, and a nested PObject P. P is created on
 * first read, so reading its fields gives defaults instead of a null reference when the JSON had
 * no P.
 */
using System.Runtime.Serialization;


namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Trieda pre rozparsovanie obsahu envelope.connectivityInfo
    /// </summary>
    [DataContract]
    public class OptionResp
    {

        [DataMember]
        public string T { get; set; }

        [DataMember]
        public string R { get; set; }

        [DataMember]
        public int C { get; set; }

        private PObject _P;

        [DataMember]
        public PObject P { 
            get
            {
                if (_P == null)
                {
                    _P = new PObject();
                }
                return _P; 
            }
            set { _P = value; }
        }

        [DataMember]
        public int Y { get; set; }
    }
}
