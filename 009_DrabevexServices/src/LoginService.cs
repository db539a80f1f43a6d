/*
 * Signs a client in to a DRABEVEX web service in three ways and then uses the resulting session
 * for account queries. Login posts a JSON password request to the REST login endpoint. SSOLogin
 * takes a redirect uri from an SSO proxy and calls it with Windows default credentials. SAMLLogin
 * follows an identity provider's redirect chain and posts the SAML response to the assertion
 * consumer service. Each successful path stores a new UserSession in userSession, built from
 * server token, session id, client token and MYIDGID, which GetReqString and HttpHandler then
 * attach to GetUserType, GetMaxFileSize, GetUserSecret and ResendOTP. So one of the logins must
 * run, or a session must be passed to the constructor, before those calls.
 */
using DRABEVEX.Services.Core.DTO.Json;
using DRABEVEX.Services.Core;
using DRABEVEX.Services.Core.Configuration;
using DRABEVEX.Services.Core.Configurations;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Xml;
using DRABEVEX.Services.Core.DTO.Rest;
using DRABEVEX.Services.Core.Handlers;
using DRABEVEX.Services.Core.Interfaces;
using DRABEVEX.Services.Core.Objects;
using DRABEVEX.Services.Core.Objects.Enums;
using DRABEVEX.Services.Core.Utilities;
using System.Net.Security;
namespace DRABEVEX.Services
{
    public class LoginService : ILoginService
    {
        /// <summary>
        /// Session attached to every authenticated request; each successful login replaces it, and
        /// Login clears it first when no verifyToken is given.
        /// </summary>
        public UserSession userSession;
        /// <summary>
        /// Form fields (SAMLResponse and RelayState) posted to the ACS URL; only SAMLLogin assigns
        /// it.
        /// </summary>
        protected List<KeyValuePair<String, String>> forms;
        /// <summary>
        /// Created once by the Client property and reused, so cookies collected in the handler's
        /// CookieContainer persist across every hop of a SAML redirect chain and into the ACS post.
        /// </summary>
        private HttpClient client;
        private HttpClientHandler handler;
        /// <summary>
        /// Write-only; the value goes to HttpHandler.proxySettings rather than to this instance, so
        /// it applies to requests made through HttpHandler by any caller.
        /// </summary>
        public ProxySettings ProxySettings
        {
            set { HttpHandler.proxySettings = value; }
        }

        /// <summary>
        /// Leaves userSession null, so a login must succeed before the session-based calls are
        /// used.
        /// </summary>
        public LoginService()
        {

        }

        /// <summary>
        /// Lets an existing session be reused for the info and key calls without logging in again.
        /// </summary>
        public LoginService(UserSession userSession)
        {
            this.userSession = userSession;
        }

        /// <summary>
        /// Each URL property is rebuilt from ConfigManager.DrabeVexDomain on every read, so a
        /// domain change applies to the next request.
        /// </summary>
        string loginUrl
        {
            get { return String.Format("https://{0}/webapp/rest/login", ConfigManager.DrabeVexDomain); }
        }

        internal string LogoutUrl
        {
            get { return String.Format("https://{0}/webapp/logout", ConfigManager.DrabeVexDomain); }
        }
        
        internal string UserTypeUrl
        {
            get { return String.Format("https://{0}/webapp/rest/info", ConfigManager.DrabeVexDomain); }
        }

        internal string UserSecretUrl
        {
            get { return String.Format("https://{0}/webapp/rest/settings/clientKey", ConfigManager.DrabeVexDomain); }
        }
        
        /// <summary>
        /// Blocks on the HttpHandler task via Result, so the call is synchronous. On HTTP 200 it
        /// maps the JSON status into LoginResult and builds a new userSession. On any other HTTP
        /// status it returns a LoginResult whose fields were never filled. Exceptions are logged
        /// and rethrown unchanged.
        /// </summary>
        public LoginResult Login(string username, string password, Platform platform, string version, string clientToken, string verifyToken)
        {
            LoginResult loginResult = new LoginResult();
            
            Task<HttpResponseMessage> httpResponseMessage = null;

            try
            {
                LoginReqJsonParam loginReqJsonParam = new LoginReqJsonParam();
                loginReqJsonParam.clientType = ((int)platform).ToString();
                loginReqJsonParam.version = version;
                loginReqJsonParam.payload = new LoginReqJsonPayload();
                loginReqJsonParam.payload.username = username;
                loginReqJsonParam.payload.password = password;
                loginReqJsonParam.payload.clientToken = clientToken;
                loginReqJsonParam.payload.verifyToken = verifyToken;

                // A null verifyToken marks a first-step login, so any earlier session is dropped
                // and the request goes out without it. A second-factor call with verifyToken keeps
                // the session from the first step, whose cookies the server needs.
                if (verifyToken == null)
                    userSession = null;

                string json = Core.Utilities.Utilities.JsonSerialize(loginReqJsonParam);
                LoggerDrabevexServices.RestAPILog("Login post request");
                // The JSON body gets a trailing CRLF, and the method is passed to HttpHandler as
                // the string "Post".
                httpResponseMessage = HttpHandler.DoPostRequest(loginUrl, json + "\r\n", userSession, "Post");
                LoggerDrabevexServices.RestAPILog(httpResponseMessage.Result.ToString());

                if (httpResponseMessage.Result.StatusCode == HttpStatusCode.OK)
                {
                    LoggerDrabevexServices.RestAPILog("Login_DoPostRequest-------> OK");
                    string responseBody = HttpHandler.GetResponseBody(httpResponseMessage);
                    LoginRespJsonParam loginRespJsonParam = Core.Utilities.Utilities.JsonDeserialize<LoginRespJsonParam>(responseBody);
                    LoggerDrabevexServices.RestAPILog("Login response status : " + loginRespJsonParam.statusCode);
                    // The numeric statusCode from the body is cast straight to LoginStatusCode, so
                    // codes without an enum member still pass through as raw values.
                    loginResult.StatusCode = (LoginStatusCode)loginRespJsonParam.statusCode;
                    string myidgid = string.Empty;
                    // On a second-factor step the MYIDGID from the earlier session is kept;
                    // otherwise it is read from this response's Set-Cookie headers, and ReadCookie
                    // gives an empty string if it is absent.
                    if (userSession != null)
                    {
                        myidgid = userSession.MYIDGID;
                    }
                    else
                    {
                        myidgid = ReadCookie(httpResponseMessage.Result, "MYIDGID");
                    }
                    CookieContainer cookie = new CookieContainer();


                    // For status 103 the session id is taken from the JSESSIONID cookie rather
                    // than from the body. The value reaches only the new UserSession, while
                    // loginResult.SessionID stays unset in this branch.
                    if (loginRespJsonParam.statusCode == 103)
                    {
                        // GetValues throws when the response has no Set-Cookie header at all; the
                        // outer catch logs that and rethrows it.
                        var cookieHeader = httpResponseMessage.Result.Headers.GetValues("Set-Cookie").FirstOrDefault(x => x.StartsWith("JSESSIONID"));
                        if (cookieHeader == null)
                            throw new Exception("No cookie provided, may session is expired, or 2FA was wrong");
                        LoggerDrabevexServices.RestAPILog("Two way authenticatetion Cookie received");
                        char[] delimiter = new[] { ';' };
                        // For a header such as JSESSIONID=abc; Path=/webapp, the split gives
                        // "JSESSIONID=abc" and " Path=/webapp". The first piece has exactly two
                        // parts with the right name, so sessionId becomes "abc".
                        string[] kvPairs = cookieHeader.Split(delimiter);
                        if (kvPairs == null) { } else {
                    
                            // extract the name/value pair
                            foreach (string pair in kvPairs)
                            {
                                // split the name/value pair
                                string[] cookieKeyValue = pair.Split('=');
                                if (cookieKeyValue == null)
                                {
                                    continue;
                                }

                                // Only pieces that split into exactly two parts count, so a value
                                // that itself contains '=' is skipped rather than read.
                                if (cookieKeyValue.Length == 2)
                                {
                                    // The loop stops at the first two-part piece whatever its
                                    // name. Because the header was picked by its JSESSIONID
                                    // prefix, that piece is normally the cookie itself.
                                    if (!cookieKeyValue[0].Equals("JSESSIONID"))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        loginRespJsonParam.sessionId = cookieKeyValue[1];
                                        break;
                                    }
                                }
                            }
                        }

                    } else { 
                        loginResult.SessionID = loginRespJsonParam.sessionId;
                    }
                    loginResult.ServerToken = loginRespJsonParam.serverToken;
                    loginResult.ClientToken = clientToken;
                    loginResult.UserID = loginRespJsonParam.uid;
                    loginResult.MyIdgId = myidgid;
                    // The client type is stored as the platform's integer value in text form, the
                    // same value sent as clientType in the request.
                    userSession = new UserSession(loginRespJsonParam.serverToken, loginRespJsonParam.sessionId, clientToken, username, Convert.ToString((int)platform), loginRespJsonParam.uid, myidgid);
                    return loginResult;
                }
                else
                {
                    string reasonPhrase = string.Concat("HTTP Status: ", httpResponseMessage.Result.StatusCode.ToString(), " - Reason: ", httpResponseMessage.Result.ReasonPhrase);
                    LoggerDrabevexServices.RestAPILog("Login failure message : " + httpResponseMessage.Result.ToString());
                    return loginResult;
                }               
            }
            catch (Exception e)
            {
                // Only the message and inner exception are logged; throw keeps the original stack
                // trace for the caller.
                LoggerDrabevexServices.RestAPILog(e.Message);
                if (e.InnerException != null)
                    LoggerDrabevexServices.RestAPILog(e.InnerException.ToString());

                throw;
            }
            finally
            {
                // Runs on every exit path, including the early returns, and disposes the task
                // object that holds the response.
                if (httpResponseMessage != null)
                {
                    httpResponseMessage.Dispose();
                }
            }
        }

        /// <summary>
        /// Works in two steps with the current Windows credentials. First it gets a JSON status and
        /// redirect uri from the SSO proxy; any status other than KRB_AUTH_OK is returned at once
        /// with nothing else filled. Then it calls the redirect uri and reads tokens from its
        /// cookies and query string.
        /// </summary>
        public LoginResult SSOLogin(string SSOProxyUrl)
        {
            try
            {

                LoginResult loginResult = new LoginResult();

                LoggerDrabevexServices.RestAPILog("SSO Login");
                LoggerDrabevexServices.RestAPILog("First get the redirect URI from SSO proxy host clientlogin API. " + SSOProxyUrl);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(SSOProxyUrl);
                // DefaultCredentials sends the current process user's Windows credentials, letting
                // the proxy authenticate without a password.
                request.Credentials = System.Net.CredentialCache.DefaultCredentials;
                request.CookieContainer = new CookieContainer();
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // The whole body is read as UTF-8 and expected to be a LoginRespJsonParam JSON
                // document.
                string responseBody = new StreamReader(response.GetResponseStream(), Encoding.UTF8).ReadToEnd();

                LoggerDrabevexServices.RestAPILog("SSO response length : " + responseBody.Length);

                LoginRespJsonParam loginRespJsonParam = Core.Utilities.Utilities.JsonDeserialize<LoginRespJsonParam>(responseBody);
                loginResult.StatusCode = (LoginStatusCode)loginRespJsonParam.statusCode;


                if (loginResult.StatusCode != LoginStatusCode.KRB_AUTH_OK)
                {
                    LoggerDrabevexServices.RestAPILog("SSO Status code : " + loginResult.StatusCode);
                    return loginResult;
                }


                LoggerDrabevexServices.RestAPILog("SSO Status code : " + loginResult.StatusCode);


                string redirectUrl = loginRespJsonParam.uri;

                // Only the part before '?' is logged, so the tokens carried in the query string
                // stay out of the log.
                LoggerDrabevexServices.RestAPILog("SSO redirect url : " + (redirectUrl ?? "").Split('?')[0]);

                //NOTE: Now make the actual DRABEVEX SSO login request using the redirect uri
                HttpWebRequest request2 = (HttpWebRequest)WebRequest.Create(redirectUrl);
                // Redirects are not followed, so the Set-Cookie headers read below come from this
                // exact response rather than from a later hop.
                request2.AllowAutoRedirect = false;
                request2.Credentials = System.Net.CredentialCache.DefaultCredentials;
                request2.CookieContainer = new CookieContainer();
                // HttpWebRequest.GetResponse throws a WebException for error statuses; the catch
                // logs it and rethrows it.
                response = (HttpWebResponse)request2.GetResponse();


                // ParseQueryString is given the query part of the uri, and the "ct" and "u" values
                // are read by name from it.
                var queryString = HttpUtility.ParseQueryString(new Uri(redirectUrl).Query);

                loginResult.ClientToken = queryString["ct"]; //NOTE: client token is in the redirect uri

                // Each ReadCookie call returns an empty string, never null, when the cookie is
                // missing or unreadable.
                loginResult.ServerToken = ReadCookie(response, "IDGARDID");
                loginResult.SessionID = ReadCookie(response, "JSESSIONID");
                loginResult.MyIdgId = ReadCookie(response, "MYIDGID");

                loginResult.UserName = queryString["u"]; //NOTE: username is in the redirect uri

                // The IDGARDID cookie value is percent-encoded, so it is URL-decoded before it
                // becomes the server token; for example %2B turns into +.
                loginResult.ServerToken = System.Net.WebUtility.UrlDecode(loginResult.ServerToken);
                // The session uses Platform.SSO as client type and an empty user id, since this
                // path never receives a uid.
                userSession = new UserSession(loginResult.ServerToken, loginResult.SessionID, loginResult.ClientToken, loginResult.UserName, Convert.ToString((int)Platform.SSO), "", loginResult.MyIdgId);

                LoggerDrabevexServices.RestAPILog("SSO result : " + loginResult.StatusCode);

                return loginResult;
            }
            catch (Exception e)
            {
                LoggerDrabevexServices.RestAPILog("SSO error : " + e.Message);
                if (e.InnerException != null)
                    LoggerDrabevexServices.RestAPILog(e.InnerException.ToString());
                throw;
            }
        }



        /// <summary>
        /// Built lazily on first use and kept for the life of this object. The ServicePointManager
        /// settings are process-wide, and the TLS line ORs the extra protocols into whatever is
        /// already enabled. The handler uses default credentials for integrated sign-in at the
        /// identity provider. It disables auto-redirect so SAMLLogin sees every Location header,
        /// and its cookie container carries cookies between hops.
        /// </summary>
        private HttpClient Client
        {
            get
            {
                if (client == null)
                {

                    System.Net.ServicePointManager.Expect100Continue = true;
                    System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
                    handler = new HttpClientHandler()
                    {
                        UseDefaultCredentials = true,
                        AllowAutoRedirect = false,
                        CookieContainer = new System.Net.CookieContainer(),
                        UseCookies = true
                    };

                    client = new HttpClient(handler);
                    // Response bodies over 256000 bytes make the request fail instead of being
                    // buffered.
                    client.MaxResponseContentBufferSize = 256000;
                    client.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0 (compatible; MSIE 10.0; Windows NT 6.2; WOW64; Trident/6.0)");
                    client.DefaultRequestHeaders.Add("Connection", "Keep-Alive");
                    client.DefaultRequestHeaders.ExpectContinue = false;
                }
                return client;
            }
        }


        /// <summary>
        /// Returns null when no hop of the redirect chain answered 200, when no SAMLResponse value
        /// was found, or when the ACS post did not answer 302. On a 302 it stores the session and
        /// sets the global SAML configuration. Any exception is logged and rethrown.
        /// </summary>
        public async Task<LoginResult> SAMLLogin(string SamlUrl, string username)
        {
            LoginResult loginresult = new LoginResult();
            try
            {


                bool isSucess = false;
                string last = null;
                string relystate = null;
                string acsurl = null;
                string myidgid = "";
                string url = SamlUrl;
                string responseBodystr = "";

                // Starts at SamlUrl and issues one GET per hop; the loop ends when a response has
                // no Location header. responseBodystr then holds the last body, which is expected
                // to contain the auto-post form.
                do
                {
                  
                    LoggerDrabevexServices.SAMLLog("URL : " + url + "Username : " + username);

                    var result = await Client.GetAsync(url);


                    responseBodystr = await result.Content.ReadAsStringAsync();
                   
                    LoggerDrabevexServices.SAMLLog("Response : " + (int)result.StatusCode + " length " + responseBodystr.Length);

                    // A 200 at any hop marks success; later hops do not reset it.
                    if (result.StatusCode == HttpStatusCode.OK)
                    {
                        isSucess = true;
                    }

                    IEnumerable<string> headerValues;
                    if (result.Headers.TryGetValues("location", out headerValues))
                    {
                        foreach (var value in headerValues)
                        {
                            // A relative Location is joined to the current url. If the url
                            // contains /adfs/ls, everything before that marker is the prefix;
                            // otherwise the scheme and authority are used. So a Location of
                            // /adfs/ls/auth stays under the same host, keeping any path before
                            // /adfs/ls.
                            if (value.StartsWith("/"))
                            {
                                int adfsIndex = url.IndexOf("/adfs/ls");
                                url = (adfsIndex >= 0 ? url.Substring(0, adfsIndex) : new Uri(url).GetLeftPart(UriPartial.Authority)) + value;
                            }
                            else
                            {
                                // With several Location values the last one wins, because each
                                // iteration overwrites url.
                                url = value;
                            }
                        }
                    }
                    else
                    {
                        url = "";
                    }
                    try
                    {
                        // MYIDGID is captured from the first hop that sets it and kept after that;
                        // errors while reading it are ignored.
                        if (string.IsNullOrEmpty(myidgid))
                        {
                            myidgid = ReadCookie(result, "MYIDGID");
                            LoggerDrabevexServices.SAMLLog("MYIDGID = " + myidgid);
                        }

                    }
                    catch { }
                    foreach (var header in result.Headers)
                    {
                        var key = header.Key;
                        foreach (var value in header.Value)
                        {
                            // Header values go through HeaderValueForLog, so cookie values are
                            // masked in the SAML log.
                            LoggerDrabevexServices.SAMLLog(string.Format(" {0}={1}{2}", key, HeaderValueForLog(key, value), Environment.NewLine));
                        }
                    }

                } while (!string.IsNullOrEmpty(url));



                // Captures the double-quoted value attribute that follows SAMLResponse in the
                // form; if several match, the last one is kept.
                Regex SAMLResponse = new Regex("SAMLResponse\\W+value\\=\\\"([^\\\"]+)\\\"");
                foreach (Match match in SAMLResponse.Matches(responseBodystr))
                {
                    last = match.Groups[1].Value;
                    LoggerDrabevexServices.SAMLLog(string.Format(" {1}{1}{1}SAMLResponse={0}{1}", string.IsNullOrEmpty(last) ? "" : "***", Environment.NewLine));
                }

                Regex RelayState = new Regex("RelayState\\W+value\\=\\\"([^\\\"]+)\\\"");
                foreach (Match match in RelayState.Matches(responseBodystr))
                {
                    relystate = match.Groups[1].Value;
                    LoggerDrabevexServices.SAMLLog(string.Format(" {1}{1}{1}RelayState={0}{1}", relystate, Environment.NewLine));
                }

                // The ACS URL is the action attribute after hiddenform, the form the identity
                // provider expects to be auto-posted.
                Regex ACSURL = new Regex("hiddenform\\W+action\\=\\\"([^\\\"]+)\\\"");
                foreach (Match match in ACSURL.Matches(responseBodystr))
                {
                    acsurl = match.Groups[1].Value;
                    LoggerDrabevexServices.SAMLLog(string.Format(" {1}{1}{1}ACS URL={0}{1}", acsurl, Environment.NewLine));
                }

                // Decodes and parses the assertion only to log its root element name. Invalid
                // Base64 or XML throws here and reaches the outer catch. With XmlResolver set to
                // null, external entities and DTD references are not fetched while parsing.
                if (last != null)
                {
                    byte[] data = Convert.FromBase64String(last);
                    var decodedString = Encoding.UTF8.GetString(data);
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(decodedString);
                    LoggerDrabevexServices.SAMLLog(string.Format(" {1}{1}{1}SAMLResponse root: {0}{1}", doc.DocumentElement.Name, Environment.NewLine));
                }


                if (isSucess)
                {
                    if (String.IsNullOrEmpty(last))
                    {
                        return null;
                    }
                    try
                    {

                        // relystate may still be null if no RelayState field was found; it is then
                        // posted as an empty field.
                        forms = new List<KeyValuePair<String, String>>
                    {
                         new KeyValuePair<String, String>("SAMLResponse",last),
                         new KeyValuePair<String, String>("RelayState",relystate)
                    };

                        LoggerDrabevexServices.SAMLLog("url: " + acsurl);

                        var formData = new FormUrlEncodedContent(forms);
                        // Uses the client field directly; the do-while loop always calls Client at
                        // least once, so it is already created and holds the chain's cookies.
                        var res = await client.PostAsync(acsurl, formData);
                        LoggerDrabevexServices.SAMLLog("ACS Res: " + res.ToString());
                        // Only 302 Found counts as success. Because auto-redirect is off, the
                        // redirect and its Set-Cookie headers are visible here.
                        if (res.StatusCode == HttpStatusCode.Found)
                        {
                            responseBodystr = await res.Content.ReadAsStringAsync();
                            LoggerDrabevexServices.SAMLLog(responseBodystr);
                            foreach (var header in res.Headers)
                            {
                                var key = header.Key;
                                foreach (var value in header.Value)
                                {
                                    LoggerDrabevexServices.SAMLLog(string.Format(" {0}={1}", key, HeaderValueForLog(key, value)));
                                }
                            }
                            var IDGARDID = ReadCookie(res, "IDGARDID");
                            var JSESSIONID = ReadCookie(res, "JSESSIONID");
                            // The three tokens come from the ACS response cookies, and ReadCookie
                            // gives an empty string for any that are missing.
                            var TOKEN = ReadCookie(res, "X-CLIENT_TOKEN");
                           
                            LoggerDrabevexServices.SAMLLog(string.Format("JSESSIONID={0}{1}", string.IsNullOrEmpty(JSESSIONID) ? "" : "***", Environment.NewLine));
                            LoggerDrabevexServices.SAMLLog(string.Format("IDGARDID={0}{1}", string.IsNullOrEmpty(IDGARDID) ? "" : "***", Environment.NewLine));
                            LoggerDrabevexServices.SAMLLog(string.Format("X-CLIENT_TOKEN={0}{1}", string.IsNullOrEmpty(TOKEN) ? "" : "***", Environment.NewLine));

                            LoggerDrabevexServices.SAMLLog(string.Format("Location={0}{1}", res.Headers.GetValues("Location").FirstOrDefault(), Environment.NewLine));

                            string domain = res.Headers.GetValues("Location").FirstOrDefault().Substring(8).TrimEnd('/');

                            // These are global settings in ConfigManager, so later code anywhere
                            // in the process sees SAML login as active for this domain.
                            ConfigManager.IsSAMLLoginEnabled = true;
                            ConfigManager.SamlDomain = domain;

                            this.userSession = new UserSession(IDGARDID, JSESSIONID, TOKEN, username, Convert.ToString((int)Platform.SSO), "", myidgid);
                            LoggerDrabevexServices.SAMLLog("SAML result : " + res.StatusCode);


                            

                            loginresult.ClientToken = TOKEN;
                            loginresult.ServerToken = IDGARDID;
                            loginresult.SessionID = JSESSIONID;
                            // The HTTP status, always 302 here, is cast into LoginStatusCode
                            // rather than taken from any JSON status.
                            loginresult.StatusCode = (LoginStatusCode)res.StatusCode;
                            loginresult.UserName = username;
                            loginresult.MyIdgId = myidgid;

                            return loginresult;
                        }
                        LoggerDrabevexServices.SAMLLog("Not found");

                    }
                    catch (Exception exe)
                    {
                        LoggerDrabevexServices.SAMLLog(exe.Message);
                        if (exe.InnerException != null)
                            LoggerDrabevexServices.SAMLLog(exe.InnerException.ToString());
                        throw;
                    }
                }

            }
            catch (Exception e)
            {
                LoggerDrabevexServices.SAMLLog(e.Message);
                if (e.InnerException != null)
                    LoggerDrabevexServices.SAMLLog(e.InnerException.ToString());
                throw;
            }

            LoggerDrabevexServices.SAMLLog("Return null");
            return null;
        }


        /// <summary>
        /// Masks only Set-Cookie values, matched without regard to case, keeping just the text
        /// before the first '='. For example, JSESSIONID=abc; Path=/ is logged as JSESSIONID=***.
        /// All other headers are returned unchanged.
        /// </summary>
        private static string HeaderValueForLog(string key, string value)
        {
            if (string.Equals(key, "Set-Cookie", StringComparison.OrdinalIgnoreCase) && value != null)
                return value.Split('=')[0] + "=***";
            return value;
        }

        /// <summary>
        /// Picks the first Set-Cookie header that starts with cookieName and returns the value of
        /// its leading name=value pair. A header that only shares the prefix, such as a longer
        /// name, fails the exact name check and gives an empty string. Any exception, including a
        /// response with no Set-Cookie header, also gives an empty string, so callers never get
        /// null.
        /// </summary>
        private static string ReadCookie(HttpResponseMessage response, string cookieName)
        {
            try
            {
                var cookieHeader = response.Headers.GetValues("Set-Cookie").FirstOrDefault(x => x.StartsWith(cookieName));

                if (string.IsNullOrEmpty(cookieHeader))
                    return "";

                char[] delimiter = new[] { ';' };
                string[] kvPairs = cookieHeader.Split(delimiter);
                if (kvPairs != null) {
                    // extract the name/value pair
                    foreach (string pair in kvPairs)
                    {
                        // split the name/value pair
                        string[] cookieKeyValue = pair.Split('=');
                        if (cookieKeyValue == null)
                        {
                            continue;
                        }

                        if (cookieKeyValue.Length == 2)
                        {
                            // As in Login, the loop stops at the first two-part pair; only an
                            // exact name match returns a value.
                            if (!cookieKeyValue[0].Equals(cookieName))
                            {
                                break;
                            }
                            else
                            {
                                return cookieKeyValue[1];
                            }
                        }
                    }
                }
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Works the same as the HttpResponseMessage overload but reads the WebHeaderCollection of
        /// an HttpWebResponse, and it logs the cookie name, never its value, once a matching header
        /// is found. Missing headers or parse errors are caught and turned into an empty string.
        /// </summary>
        private static string ReadCookie(HttpWebResponse response, string cookieName)
        {
            try
            {
                var cookieHeader = response.Headers.GetValues("Set-Cookie").FirstOrDefault(x => x.StartsWith(cookieName));

                if (string.IsNullOrEmpty(cookieHeader))
                    return "";

                LoggerDrabevexServices.RestAPILog("SSO cookie : " + cookieName);

                char[] delimiter = new[] { ';' };
                string[] kvPairs = cookieHeader.Split(delimiter);
                if (kvPairs != null)
                {
                    // extract the name/value pair
                    foreach (string pair in kvPairs)
                    {
                        // split the name/value pair
                        string[] cookieKeyValue = pair.Split('=');
                        if (cookieKeyValue == null)
                        {
                            continue;
                        }

                        if (cookieKeyValue.Length == 2)
                        {
                            if (!cookieKeyValue[0].Equals(cookieName))
                            {
                                break;
                            }
                            else
                            {
                                return cookieKeyValue[1];
                            }
                        }

                    }
                }
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Posts a session-stamped request with an empty payload to the info endpoint and blocks
        /// for the result. On 200 it copies clientToken, userType and nick into UserTypeInfo, so
        /// later reads of UserTypeInfo see them, and returns the payload. On 401 it throws
        /// UnauthorizedAccessException, which is logged and rethrown. Any other status is logged
        /// and gives null.
        /// </summary>
        public UserTypeRespJsonParam GetUserType()
        {
            Task<HttpResponseMessage> httpResponseMessage = null;
            string payload = GetReqString<string>("");
            LoggerDrabevexServices.RestAPILog("\n\nGet User type request");

            // Runs before the try, so userSession must already be set; otherwise the
            // NullReferenceException reaches the caller without being logged.
            LoggerDrabevexServices.RestAPILog("Usersession is: " + userSession.ToString());
            try
            {
                LoggerDrabevexServices.RestAPILog("Get usertype url: " + UserTypeUrl);
                httpResponseMessage = HttpHandler.DoPostRequest(UserTypeUrl, payload + "\r\n", userSession, "Post");
                LoggerDrabevexServices.RestAPILog("Usertype Response: " + httpResponseMessage.Result.ToString());

                if (httpResponseMessage.Result.StatusCode == HttpStatusCode.OK)
                {

                    string responseBody = HttpHandler.GetResponseBody(httpResponseMessage);

                    LoggerDrabevexServices.RestAPILog("User type response length: " + responseBody.Length);
                    // The response wraps the user data in a JsonResponse envelope; only its
                    // payload is used.
                    JsonResponse<UserTypeRespJsonParam> ss = Core.Utilities.Utilities.JsonDeserialize<JsonResponse<UserTypeRespJsonParam>>(responseBody);
                    UserTypeInfo.clientToken = ss.payload.clientToken;
                    UserTypeInfo.userType = ss.payload.userType;
                    UserTypeInfo.nick = ss.payload.nick;

                    return ss.payload;
                }
                else if (httpResponseMessage.Result.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorizedAccessException();
                }
                else
                {
                    string reasonPhrase = "HTTP Status: " + httpResponseMessage.Result.StatusCode.ToString() + " - Reason: " + httpResponseMessage.Result.ReasonPhrase;
                    LoggerDrabevexServices.RestAPILog("User type error : " + reasonPhrase);
                }

            }
            catch (UnauthorizedAccessException e)
            {
                LoggerDrabevexServices.RestAPILog("*** UnauthorizedAccessException -> GetUserType()");
                LoggerDrabevexServices.RestAPILog(e.Message);
                throw;
            }
            catch (Exception e)
            {
                LoggerDrabevexServices.RestAPILog(e.Message);
                if (e.InnerException != null)
                    LoggerDrabevexServices.RestAPILog(e.InnerException.ToString());
                throw;
            }
            finally
            {
                if (httpResponseMessage != null)
                {
                    httpResponseMessage.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the session passed in, not the field. The current millisecond count is added as ts,
        /// so each logout URL differs. It blocks until the request finishes and ignores every
        /// error, so a failed logout is silent.
        /// </summary>
        public void Logout(UserSession userSession)
        {
            try
            {
                HttpHandler.DoGetRequest(LogoutUrl + "?ts=" + CurrentMillis.Millis.ToString(), userSession).Wait();
            }
            catch { }
        }
        
        /// <summary>
        /// Sends the session-stamped request to the clientKey endpoint with the method string
        /// "GET". On 200 it Base64-decodes the "value" property of the JSON reply into bytes. On
        /// 401 it throws UnauthorizedAccessException, and any other status gives null. A reply
        /// without "value" throws, which is logged and rethrown.
        /// </summary>
        public byte[] GetUserSecret()
        {
            Task<HttpResponseMessage> httpResponseMessage = null;
            string payload = GetReqString<string>("");
            LoggerDrabevexServices.RestAPILog("Get client key");
                        
            try
            {
                httpResponseMessage = HttpHandler.DoPostRequest(UserSecretUrl, payload + "\r\n", userSession,"GET");

                if (httpResponseMessage.Result.StatusCode == HttpStatusCode.OK)
                {
                    string responseBody = HttpHandler.GetResponseBody(httpResponseMessage);

                    JToken json = JObject.Parse(responseBody);
                    return Convert.FromBase64String(json["value"].ToString());
                }
                else if (httpResponseMessage.Result.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorizedAccessException();
                }
                else
                {
                    string reasonPhrase = "HTTP Status: " + httpResponseMessage.Result.StatusCode.ToString() + " - Reason: " + httpResponseMessage.Result.ReasonPhrase;                    
                }

            }
            catch (UnauthorizedAccessException e)
            {
                LoggerDrabevexServices.RestAPILog("*** UnauthorizedAccessException -> GetUserSecret()");
                LoggerDrabevexServices.RestAPILog(e.Message);
                throw;
            }
            catch (Exception e)
            {
                LoggerDrabevexServices.RestAPILog(e.Message);
                if (e.InnerException != null)
                    LoggerDrabevexServices.RestAPILog(e.InnerException.ToString());
                throw;
            }
            finally
            {
                if (httpResponseMessage != null)
                {
                    httpResponseMessage.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// Converts Base64 text to bytes and then decodes them as UTF-8 through a Decoder sized by
        /// GetCharCount, so the char array matches the decoded length exactly. Invalid Base64
        /// throws FormatException to the caller.
        /// </summary>
        public static string base64Decode(string data)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(data);
            var decoder = new UTF8Encoding().GetDecoder();
            char[] chars = new char[decoder.GetCharCount(base64EncodedBytes, 0, base64EncodedBytes.Length)];
            decoder.GetChars(base64EncodedBytes, 0, base64EncodedBytes.Length, chars, 0);
            return new string(chars);
        }

        /// <summary>
        /// Wraps t as the payload of a JsonRequest and, when a session exists, adds its server
        /// token, client token and client type. With no session only the payload is sent. A null t
        /// leaves the payload at its default.
        /// </summary>
        private string GetReqString<T>(T t)
        {
            JsonRequest<T> req = new JsonRequest<T>();
            if (t != null)
                req.payload = t;

            if (userSession != null)
            {
                req.serverToken = userSession.DrabeVexID;
                req.clientToken = userSession.ClientToken;
                req.clientType = userSession.ClientType;
            }
            return Core.Utilities.Utilities.JsonSerialize(req);
        }

        /// <summary>
        /// Calls the same info endpoint as GetUserType but returns only maxFileSize, without
        /// updating UserTypeInfo. Statuses other than 200 and 401 are logged and give 0, so a
        /// caller cannot tell a failed call from a zero limit. Like GetUserType, it needs
        /// userSession set before the call.
        /// </summary>
        public long GetMaxFileSize()
        {
            Task<HttpResponseMessage> httpResponseMessage = null;
            string payload = GetReqString<string>("");
            LoggerDrabevexServices.RestAPILog("\n\nGet User Max file size for upload");

            LoggerDrabevexServices.RestAPILog("Usersession is: " + userSession.ToString());
            try
            {
                LoggerDrabevexServices.RestAPILog("Get user info url: " + UserTypeUrl);
                httpResponseMessage = HttpHandler.DoPostRequest(UserTypeUrl, payload + "\r\n", userSession, "Post");
                LoggerDrabevexServices.RestAPILog("Userinfo Response: " + httpResponseMessage.Result.ToString());

                if (httpResponseMessage.Result.StatusCode == HttpStatusCode.OK)
                {

                    string responseBody = HttpHandler.GetResponseBody(httpResponseMessage);

                    LoggerDrabevexServices.RestAPILog("User type response length: " + responseBody.Length);
                    JsonResponse<UserTypeRespJsonParam> converted = Core.Utilities.Utilities.JsonDeserialize<JsonResponse<UserTypeRespJsonParam>>(responseBody);
                    var fileSize = converted.payload.maxFileSize;

                    return fileSize;
                }
                else if (httpResponseMessage.Result.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorizedAccessException();
                }
                else
                {
                    string reasonPhrase = "HTTP Status: " + httpResponseMessage.Result.StatusCode.ToString() + " - Reason: " + httpResponseMessage.Result.ReasonPhrase;
                    LoggerDrabevexServices.RestAPILog("User type error : " + reasonPhrase);
                }

            }
            catch (UnauthorizedAccessException e)
            {
                LoggerDrabevexServices.RestAPILog("*** UnauthorizedAccessException -> GetMaxFileSize()");
                LoggerDrabevexServices.RestAPILog(e.Message);
                throw;
            }
            catch (Exception e)
            {
                LoggerDrabevexServices.RestAPILog(e.Message);
                if (e.InnerException != null)
                    LoggerDrabevexServices.RestAPILog(e.InnerException.ToString());
                throw;
            }
            finally
            {
                if (httpResponseMessage != null)
                {
                    httpResponseMessage.Dispose();
                }
            }
            return 0;
        }
        /// <summary>
        /// Asks the SMS resend endpoint under uiapi to send a new one-time code with the current
        /// session. The returned task is not waited on, so this returns at once, and the empty
        /// catch covers only exceptions thrown while starting the request.
        /// </summary>
        public void ResendOTP()
        {
            try
            {
                HttpHandler.DoGetRequest(String.Format("https://{0}/uiapi/AccountsAPI/v1/rest/sms/resend/", ConfigManager.DrabeVexDomain), userSession);
            }
            catch { }
        }

    }
}
