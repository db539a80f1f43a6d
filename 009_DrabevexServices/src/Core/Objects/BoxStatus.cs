/*
 * Independent boolean flags describing the outcome of a box request. All start false, and several
 * can be true at once because nothing ties them together.
 */
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DRABEVEX.Services.Core.Objects
{
    public class BoxStatus
    {
        public bool NeedCaptcha { get; set; }
        public bool NeedNickname { get; set; }
        public bool NeedPasscode { get; set; }
        public bool Locked { get; set; }
        public bool OutOfContingent { get; set; }
        public bool NotAuthorized { get; set; }
        public bool NotFound { get; set; }

        public bool SeeOwnBox { get; set; }
    }   
}
