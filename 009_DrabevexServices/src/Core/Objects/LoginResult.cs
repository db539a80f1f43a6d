/*
 * Result of a login attempt: a LoginStatusCode plus session, token and user identifiers as
 * strings, with no logic. Members that are not set stay at their defaults.
 */
using DRABEVEX.Services.Core.Objects.Enums;

namespace DRABEVEX.Services.Core.Objects
{
    public class LoginResult
    {
        #region public
        public LoginStatusCode StatusCode {
			get;
			set; }
        public string ServerToken { get; set; }
        public string SessionID { get; set; }
        public string ClientToken {
			get; 
			set; }
        public string UserID {
			get;
			set; }
        public string UserName {
			get;
			set; }
        public string MyIdgId {
			get;
			set; }
        #endregion
    }
}
