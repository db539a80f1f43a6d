/*
 * Wraps a single list of InfoChild items. The getter creates an empty list on first read, so
 * callers can enumerate InfoChild even when the JSON did not contain it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Trieda pre rozparsovanie obsahu envelope.connectivityInfo
    /// </summary>
    [DataContract]
    public class InfoResp
    {

        private List<InfoChild> _InfoChild;


        [DataMember]
        public List<InfoChild> InfoChild
        {
            get
            {
                if (_InfoChild == null)
                {
                    _InfoChild = new List<InfoChild>();
                }
                return _InfoChild;
            }
            set { _InfoChild = value; }
        }

    }
}
