/*
 * Holds the identifiers of a logged-in session and renders them through ToString as a
 * comma-separated list of name=value pairs.
 */
using System;
using System.Net;

namespace DRABEVEX.Services.Core.Objects
{
        /// <summary>
        /// Stores attributes (serlialized as cookies) used on client side automatic login 
        /// </summary>
    public class UserSession
    {
        public string DrabeVexID { get; set; }
        public string JSessionID { get; set; }
        public string ClientToken { get; set; }
        public string Username { get; set; }
        public string ClientType { get; set; }
        public string UserID { get; set; }
        public string MYIDGID { get; set; }
        public UserSession()
        {
        }

        public UserSession(string idgardid, string jsessionid, string clientToken, string uname, string clientType, string userID, string myidgid)
        {
            this.DrabeVexID = idgardid;
            this.JSessionID = jsessionid;
            this.ClientToken = clientToken;
            this.Username = uname;
            this.ClientType = clientType;
            this.UserID = userID;
            this.MYIDGID = myidgid;
        }

        override public string ToString()
        {
            // MYIDGID is appended only when it has text. DrabeVexID and JSessionID are
            // URL-encoded, while ClientToken, Username and MYIDGID are inserted as they stand.
            // Example: with MYIDGID null the result has four pairs, and with it set, five.
            if (String.IsNullOrEmpty(this.MYIDGID))
                return String.Format("IDGARDID={0}, JSESSIONID={1}, CLIENT_TOKEN={2}, uname={3}",
                    WebUtility.UrlEncode(this.DrabeVexID), WebUtility.UrlEncode(this.JSessionID), this.ClientToken, this.Username);
            return String.Format("IDGARDID={0}, JSESSIONID={1}, CLIENT_TOKEN={2}, uname={3}, MYIDGID={4}",
                WebUtility.UrlEncode(this.DrabeVexID),WebUtility.UrlEncode(this.JSessionID), this.ClientToken, this.Username, this.MYIDGID);
        }
    }
}
