using System.Collections.Generic;
using System.Runtime.Serialization;


namespace DRABEVEX.Services.Core.DTO.Json
{
    [DataContract]
    public class GetAllBoxesReqJson
    {

       /// <summary>
       /// Nazov databazoveho AccessViewFactory
       /// </summary>
        [DataMember(Name = "F")]
        public string RequestFactory { get; set; }

        private List<GetAllBoxesReqInfo> _Infos;

        [DataMember(Name = "I")]
        public List<GetAllBoxesReqInfo> Infos
        {
            get
            {
                if (_Infos == null)
                {
                    _Infos = new List<GetAllBoxesReqInfo>();
                }
                return _Infos;
            }
            set { _Infos = value; }
        }

        /// <summary>
        /// Same lazy pattern as _Infos; assigning null only delays creation until the next read.
        /// </summary>
        private List<GetAllBoxesReqOption> _Options;
        
        [DataMember(Name = "O")]
        public List<GetAllBoxesReqOption> Options
        {
            get
            {
                if (_Options == null)
                {
                    _Options = new List<GetAllBoxesReqOption>();
                }
                return _Options;
            }
            set { _Options = value; }
        }
    }
}
