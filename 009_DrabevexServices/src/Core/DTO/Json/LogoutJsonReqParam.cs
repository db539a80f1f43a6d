using System.Runtime.Serialization;

namespace DRABEVEX.Services.Core.DTO.Json
{
    /// <summary>
    /// Logout request. "I" is a single object here, not a list.
    /// </summary>
    [DataContract]
    public class LogoutJsonReqParam
    {
        /// <summary>
        /// Je urcena na vytvaranie kolekcie z odpovede, odhlasenie nema volanie skoro vobec
        /// </summary>
        [DataMember(Name = "F")]
        public string RequestFactory { get; set; }

        /// <summary>
        /// Null until first read or until the serializer sets it.
        /// </summary>
        private LogoutJsonReqParamInfo _Info;

        /// <summary>
        /// Obsahuje session Token ktorym sa server odhlasuje, odkazuje na login session token, ktory je na = C-2 alebo E-3, -220 a pod.
        /// </summary>
        [DataMember(Name = "I")]
        public LogoutJsonReqParamInfo Info
        {
            // Lazy creation means an unset Info still serialises as {"O":null}.
            get
            {
                if (_Info == null)
                {
                    _Info = new LogoutJsonReqParamInfo();
                }
                return _Info;
            }
            set { _Info = value; }
        }
    }
}
