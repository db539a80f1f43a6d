/*
 * Wraps a box-sharing REST API on one domain: listing, creating and editing boxes, folders, notes,
 * members, unread markers, uploads and downloads. Most methods build a JSON body through
 * GetReqString, which wraps a payload with the session's server and client tokens. They then call
 * one of two GetJsonResponse overloads, which send the body through the static HttpHandler, block
 * on the task's Result and either deserialize a 200 body or throw according to the status.
 * Endpoint URLs are rebuilt from DrabevexDomain on every read, and many share the same boxes/ base
 * with ids and cmd query parameters appended. Because HttpHandler is static, the proxy settings
 * and the upload-progress subscription made in the constructors are shared across instances.
 * Downloads take two steps: an id is requested first, then posted to the download endpoint to get
 * the stream.
 */
namespace DRABEVEX.Services
{
    using DRABEVEX.Services.Core;
    using DRABEVEX.Services.Core.Configuration;
    using DRABEVEX.Services.Core.Configurations;
    using DRABEVEX.Services.Core.CustomException;
    using DRABEVEX.Services.Core.DTO.Json;
    using DRABEVEX.Services.Core.DTO.Rest;
    using DRABEVEX.Services.Core.Handlers;
    using DRABEVEX.Services.Core.Interfaces;
    using DRABEVEX.Services.Core.Objects;
    using DRABEVEX.Services.Core.Objects.Enums;
    using DRABEVEX.Services.Core.Utilities;
    using DRABEVEX.Services.CoreEventArgs;
    using Drabevex.Windows.Services;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Net.NetworkInformation;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.IO;

    /// <summary>
    /// Each instance is bound to one session and one domain; every request reads its tokens and
    /// host from these at call time rather than caching them.
    /// </summary>
    public class BoxService : IBoxService
    {
        /// <summary>
        /// Supplies the serverToken, clientToken and clientType for request envelopes, and is
        /// handed to every HttpHandler call as well. Only MaskTokens guards against it being null.
        /// </summary>
        private UserSession userSession;

        /// <summary>
        /// Host name inserted into every endpoint URL except the file-list upload and
        /// RecordJournal, which read ConfigManager.DrabeVexDomain instead. Since the URL properties
        /// below are recomputed on each read, changing this value takes effect on the next request.
        /// </summary>
        public string DrabevexDomain { get; set; }

        public bool IsProxyAttached { get; set; }

        public int ProxyPort { get; set; }

        public string ProxyURL { get; set; }

        public bool IsProxyPasswordRequired { get; set; }

        public string ProxyUsername { get; set; }

        public string ProxyPassword { get; set; }

        /// <summary>
        /// GetBoxAuthorName sends a request here, reads the reply as a PrivacyBoxDto and keeps only
        /// its Author.
        /// </summary>
        private string getBoxAuthorUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/box/edit", this.DrabevexDomain);
            }
        }

        /// <summary>
        /// Ends with a slash so RenameFolder can append "{box}/{node}?cmd=rename&amp;param=...".
        /// The same base string is returned by several properties below.
        /// </summary>
        private string renameFolderUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/boxes/", this.DrabevexDomain);
            }
        }

        /// <summary>
        /// DeleteBox posts the box id here and decides success from the statusCode inside the JSON
        /// body, not from the HTTP status.
        /// </summary>
        private string deleteBoxUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/box/delete", this.DrabevexDomain);
            }
        }

        /// <summary>
        /// getBoxAccessUserUrl, BoxUserRightsUrl, deleteBoxItemUrl and the other properties
        /// returning ".../rest/boxes/" all yield the identical string. Callers tell the endpoints
        /// apart only by the path segments and query they append.
        /// </summary>
        private string getBoxAccessUserUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/boxes/", this.DrabevexDomain);
            }
        }

        private string BoxUserRightsUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/boxes/", this.DrabevexDomain);
            }
        }

        private string deleteBoxItemUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/boxes/", this.DrabevexDomain);
            }
        }

        private string getDownloadBoxItemKeyUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/boxes/", this.DrabevexDomain);
            }
        }

        /// <summary>
        /// Used for the multi-file case. BeginDownloadMultipleFile passes it to
        /// RequestDownloadIDForMultipleFiles, which posts the id list here to obtain the id that
        /// downloadUrl then accepts.
        /// </summary>
        private string downloadBoxItemsUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/box/items/download", this.DrabevexDomain);
            }
        }

        /// <summary>
        /// Second step of every id-based download: the id returned by an id request is posted here,
        /// and the response is returned as a stream.
        /// </summary>
        private string downloadUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/box/download", this.DrabevexDomain);
            }
        }

        private string createNoteUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/boxes/", this.DrabevexDomain);
            }
        }

        private string moveBoxItemUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/boxes/", this.DrabevexDomain);
            }
        }

        /// <summary>
        /// GetUnreadItems issues a GET here and receives a flat list of unread entries across
        /// boxes, each tagged with a type string.
        /// </summary>
        private string getUnreadItemsUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/boxes/_unreads", this.DrabevexDomain);
            }
        }

        /// <summary>
        /// Route used by MarkAllItemsUnread when isFolder is false. The target is identified only
        /// by the itemId in the body, not by the path.
        /// </summary>
        private string markBoxUnreadUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/box/unreaditems/box ", this.DrabevexDomain);
            }
        }

        private string markItemsUnreadUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/boxes/", this.DrabevexDomain);
            }
        }

        /// <summary>
        /// ClearAllItemsUnread posts a flag-only payload here, with no item id.
        /// </summary>
        private string ClearAllItemsUnreadUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/box/unreaditems/clear", this.DrabevexDomain);
            }
        }

        /// <summary>
        /// The query string is fixed, so GetAllBoxes always sends offset=0&amp;key=0 and has no
        /// paging input of its own.
        /// </summary>
        private string getBoxesUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/boxes?offset=0&key=0", this.DrabevexDomain);
            }
        }

        /// <summary>
        /// GetFolderContent posts the folder id as payload here; the reply comes wrapped in a
        /// JsonResponse whose payload is returned.
        /// </summary>
        private string getFolderWithLazyLoading
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/box/folder/get", this.DrabevexDomain);
            }
        }

        /// <summary>
        /// GetBoxWithLazyLoading sends the box id in the body rather than in the path.
        /// </summary>
        private string getBoxWithLazyLoadingUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/box/get/thin", this.DrabevexDomain);
            }
        }

        private string getBoxContentUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/boxes/", this.DrabevexDomain);
            }
        }

        private string createFolderUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/boxes/", this.DrabevexDomain);
            }
        }

        private string getBoxUsersUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/box/users", this.DrabevexDomain);
            }
        }

        /// <summary>
        /// Base for box-level calls. CreateBox and EditBox remove its trailing slash to form
        /// "boxes?mode=...", while GetCreateBoxDetail and PerformFileCheckout append ids directly
        /// after the slash.
        /// </summary>
        private string webAppUrl
        {
            get
            {
                return string.Format(@"https://{0}/webapp/rest/boxes/", this.DrabevexDomain);
            }
        }

        /// <summary>
        /// Stores the session and domain, then moves the static upload-progress subscription over
        /// to this instance. The proxy settings are left as they already are in HttpHandler.
        /// </summary>
        public BoxService(UserSession userSession, string drabevexDoamin)
        {
            this.userSession = userSession;
            this.DrabevexDomain = drabevexDoamin;
            // HttpHandler is static, so its UploadProgress event is shared by every BoxService.
            // UnsubscribeEvents runs before this instance attaches its handler; the order must
            // stay unsubscribe first, subscribe second.
            HttpHandler.UnsubscribeEvents();
            HttpHandler.UploadProgress += HttpHandler_UploadProgress;
        }

        public BoxService(UserSession userSession, string drabevexDomain, ProxySettings proxySettings)
        {
            this.userSession = userSession;
            this.DrabevexDomain = drabevexDomain;
            // Overwrites the proxy settings for every later request made through HttpHandler, from
            // any instance, not only this one.
            HttpHandler.proxySettings = proxySettings;
            HttpHandler.UnsubscribeEvents();
            HttpHandler.UploadProgress += HttpHandler_UploadProgress;
        }

        /// <summary>
        /// Leaves userSession and DrabevexDomain unset, and the private session has no setter.
        /// GetReqString and the URL properties therefore have nothing to read on such an instance.
        /// </summary>
        public BoxService()
        {

        }

        /// <summary>
        /// Get all the boxes.
        /// </summary>
        /// <returns>list of all the boxes.</returns>
        public List<PrivacyBoxSummary> GetAllBoxes()
        {
            try
            {
                // Passing null skips the payload assignment in GetReqString, so the body carries
                // only the two tokens and the client type. Both catch blocks below rethrow
                // unchanged, so an UnauthorizedAccessException reaches the caller as is.
                string requestString = GetReqString<string>(null);
                LoggerDrabevexServices.RestAPILog("\n\nGet all box request payload : " + MaskTokens(requestString));
                LoggerDrabevexServices.RestAPILog("Usersession is: " + this.userSession.ToString());
                LoggerDrabevexServices.RestAPILog("Get all boxes url: " + getBoxesUrl);
                // The session-taking overload of GetJsonResponse is used here. It has no
                // network-availability check and no special 400 handling, unlike the overload
                // chosen by calls that pass "Get" as the third argument.
                var responseDto = GetJsonResponse<List<PrivacyBoxSummary>>(getBoxesUrl, requestString, this.userSession, "Get");
                if (responseDto != null)
                {
                    return responseDto;
                }
                else
                {
                    throw new Exception("Response DTO is null.");
                }
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get a particular box details.
        /// </summary>
        /// <param name="boxID">to identify which box we want to open.</param>
        /// <returns>token which we need in initializing the HTMLChatBoxSDK.</returns>
        public string GetBoxKey(string boxID)
        {
            try
            {
                string requestString = GetReqString<string>(boxID);

                // Sends the same VIEW request as GetBoxItems, but keeps only Config.Key. Null is
                // returned when the response has no Config block. Any failure propagates, because
                // GetJsonResponse never returns null.
                var response = GetJsonResponse<BoxContentDTO>(getBoxContentUrl + boxID + "?depth=1&mode=VIEW", requestString, "Get");
                if (response.Config != null)
                {
                    return response.Config.Key;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return null;
        }

        /// <summary>
        /// Get the sub folders with in the box.
        /// <para>Note: This needs to be called after fetching the box key.</para>
        /// </summary>
        /// <returns>BoxFolder object which is the root folder of the all the folders and files.</returns>
        public BoxFolderDto GetBoxItems(string boxID)
        {
            try
            {
                // A call with only a box id binds to this overload rather than to the one below,
                // because C# prefers the candidate that needs no default argument.
                string requestString = GetReqString<string>(boxID);
                LoggerDrabevexServices.RestAPILog("\n\nGet box item payload : " + MaskTokens(requestString));
                LoggerDrabevexServices.RestAPILog("Get box item url: " + getBoxContentUrl + boxID + @"?depth=1&mode=VIEW");
                var response = GetJsonResponse<BoxContentDTO>(getBoxContentUrl + boxID + @"?depth=1&mode=VIEW", requestString, "Get");
                // The whole box content is deserialized as a BoxContentDTO, and only its root
                // folder object is passed on.
                return response.root;
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get the sub folders with in the box.
        /// <para>Note: This needs to be called after fetching the box key.</para>
        /// </summary>
        /// <returns>BoxFolder object which is the root folder of the all the folders and files.</returns>
        public BoxFolderDto GetBoxItems(string boxID, string FolderID = "")
        {
            try
            {
                string requestString = GetReqString<string>(boxID);
                LoggerDrabevexServices.RestAPILog("\n\nGet box item payload : " + MaskTokens(requestString));
                // An empty or null FolderID fetches the box root in VIEW mode through
                // BoxContentDTO. Otherwise the folder itself is requested in ALL mode and
                // deserialized directly as a BoxFolderDto. Example: box "b1" and folder "f9" give
                // boxes/b1/f9?depth=1&mode=ALL.
                if (string.IsNullOrEmpty(FolderID))
                {
                    LoggerDrabevexServices.RestAPILog("Get box item url: " + getBoxContentUrl + boxID + @"?depth=1&mode=VIEW");
                    var response = GetJsonResponse<BoxContentDTO>(getBoxContentUrl + boxID + @"?depth=1&mode=VIEW", requestString, "Get");
                    return response.root;
                }
                else
                {
                    LoggerDrabevexServices.RestAPILog("Get box item url: " + getBoxContentUrl + boxID + @"/" + FolderID + @"?depth=1&mode=ALL");
                    var response = GetJsonResponse<BoxFolderDto>(getBoxContentUrl + boxID + @"/" + FolderID + @"?depth=1&mode=ALL", requestString, "Get");
                    return response;
                }
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public BoxUserInfoDto GetBoxUserInfo(string boxID)
        {
            try
            {
                string requestString = GetReqString<string>(boxID);
                LoggerDrabevexServices.RestAPILog("Get box user payload : " + MaskTokens(requestString));
                // Makes the same full VIEW round trip as GetBoxItems and returns only the User
                // part. Fetching both the items and the user info therefore costs two identical
                // requests.
                var response = GetJsonResponse<BoxContentDTO>(getBoxContentUrl + boxID + @"?depth=1&mode=VIEW", requestString, "Get");
                return response.User;
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This function will generate the json formatted string input paramater for the webservices to work.
        /// </summary>
        /// <typeparam name="T">type of payload used in the request body.</typeparam>
        /// <param name="t">payload object</param>
        /// <returns>json formatted string which is to be used as the request body in the webservice.</returns>
        private string GetReqString<T>(T t)
        {
            // Every envelope built here has the same shape: an optional payload plus serverToken
            // (DrabeVexID), clientToken and clientType, all read from userSession at the moment of
            // the call.
            var req = new JsonRequest<T>();
            // A null payload is left at its default instead of being assigned, as in GetAllBoxes.
            // An empty string, as passed by GetBoxAuthorName, is still assigned.
            if (t != null)
            {
                req.payload = t;
            }
            req.serverToken = this.userSession.DrabeVexID;
            req.clientToken = this.userSession.ClientToken;
            req.clientType = this.userSession.ClientType;
            return Utilities.JsonSerialize(req);
        }

        /// <summary>
        /// Hides the session tokens in a request payload before it is written to the log.
        /// </summary>
        /// <param name="payload">The request payload.</param>
        /// <returns>The payload without the session tokens.</returns>
        private string MaskTokens(string payload)
        {
            // Plain text replacement: every occurrence of either token in the serialized string
            // becomes "***", wherever it appears. Empty tokens are skipped, because String.Replace
            // throws on an empty search string. A null or empty payload, or a missing session,
            // returns the input unchanged.
            if (string.IsNullOrEmpty(payload) || this.userSession == null)
            {
                return payload;
            }
            string serverToken = Convert.ToString(this.userSession.DrabeVexID);
            string clientToken = Convert.ToString(this.userSession.ClientToken);
            if (!string.IsNullOrEmpty(serverToken))
            {
                payload = payload.Replace(serverToken, "***");
            }
            if (!string.IsNullOrEmpty(clientToken))
            {
                payload = payload.Replace(clientToken, "***");
            }
            return payload;
        }

        /// <summary>
        /// This function will handle the reponse according to the HTTP requests performed.
        /// </summary>
        /// <typeparam name="T">RESTInputDto class object.</typeparam>
        /// <param name="url">URL of the web service that is to be called.</param>
        /// <param name="reqBody">Request body.</param>
        /// <returns>Return the JSON string.</returns>
        private T GetJsonResponse<T>(string url, string reqBody, string httpMethod = "Post")
        {
            try
            {
                // Fails fast when no network interface is up, with the NotAvailable name of
                // NetworkStatus as the exception message. The session overload below has no such
                // check.
                if (!NetworkInterface.GetIsNetworkAvailable())
                {
                    throw new Exception(NetworkStatus.NotAvailable.ToString());
                }

                Task<HttpResponseMessage> jsonResponse = null;
                // The CRLF is appended to every body sent through this helper. Reading .Result
                // blocks the calling thread until the response arrives, which is why the async
                // download methods wrap id requests in Task.Run.
                jsonResponse = HttpHandler.DoPostRequest(url, reqBody + "\r\n", this.userSession, httpMethod);
                if (jsonResponse != null)
                {
                    LoggerDrabevexServices.RestAPILog("HTTP Response: " + jsonResponse.Result.ToString());
                    // Only 200 counts as success. A 200 with an empty body, or with a body that
                    // deserializes to null, is still turned into an exception. 401 becomes
                    // UnauthorizedAccessException so callers can catch it separately.
                    if (jsonResponse.Result.StatusCode == HttpStatusCode.OK)
                    {
                        string jsonResponseBodyString = HttpHandler.GetResponseBody(jsonResponse);
                        if (!string.IsNullOrEmpty(jsonResponseBodyString))
                        {
                            T resDto = Utilities.JsonDeserialize<T>(jsonResponseBodyString);
                            if (resDto != null)
                            {
                                return resDto;
                            }
                            else
                            {
                                throw new Exception("Got 200 OK, but the payload in json response string is null.");
                            }
                        }
                        else
                        {
                            throw new Exception("Got 200 OK, but there is no response body.");
                        }
                    }
                    else if (jsonResponse.Result.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        throw new UnauthorizedAccessException();
                    }
                    else if (jsonResponse.Result.StatusCode == HttpStatusCode.BadRequest)
                    {
                        IEnumerable<string> errorMessage;
                        // A 400 becomes a CTARequiredException when its X-IDG_ERR header has
                        // "cta-required" as its first value. Any other 400 gets the same generic
                        // message as the other statuses, built from the status code and the task's
                        // Exception.
                        if (jsonResponse.Result.Headers.TryGetValues("X-IDG_ERR", out errorMessage) && errorMessage != null && errorMessage.FirstOrDefault().Equals("cta-required"))
                        {
                            throw new CTARequiredException("CTA-Required");
                        }
                        else
                        {
                            throw new Exception(string.Format("Error! Response Code {0}, description: {1}", jsonResponse.Result.StatusCode, jsonResponse.Exception));
                        }
                    }
                    else
                    {
                        throw new Exception(string.Format("Error! Response Code {0}, description: {1}", jsonResponse.Result.StatusCode, jsonResponse.Exception));
                    }
                }
                else
                {
                    throw new Exception("Response object is null");
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
                throw;
            }
            catch (CTARequiredException)
            {
                // CTARequiredException is rethrown without logging. Authorization failures are
                // logged by message only, and other failures are logged together with any inner
                // exception before being rethrown unchanged.
                throw;
            }
            catch (Exception ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
                if (ex.InnerException != null)
                {
                    LoggerDrabevexServices.RestAPILog(ex.InnerException.ToString());
                }
                throw;
            }
        }

        /// <summary>
        /// This function will handle the reponse according to the HTTP requests performed.
        /// </summary>
        /// <typeparam name="T">RESTInputDto class object.</typeparam>
        /// <param name="url">URL of the web service that is to be called.</param>
        /// <param name="reqBody">Request body.</param>
        /// <returns>Return the JSON string.</returns>
        private T GetJsonResponse<T>(string url, string reqBody, UserSession session, string httpMethod = "Post")
        {
            // Same flow as the overload above, except that there is no network check and a 400 is
            // handled like any other status that is neither 200 nor 401. The request goes out with
            // this.userSession.
            try
            {
                Task<HttpResponseMessage> jsonResponse = null;
                jsonResponse = HttpHandler.DoPostRequest(url, reqBody + "\r\n", this.userSession, httpMethod);
                if (jsonResponse != null)
                {
                    LoggerDrabevexServices.RestAPILog("HTTP Response: " + jsonResponse.Result.ToString());
                    if (jsonResponse.Result.StatusCode == HttpStatusCode.OK)
                    {
                        string jsonResponseBodyString = HttpHandler.GetResponseBody(jsonResponse);
                        if (!string.IsNullOrEmpty(jsonResponseBodyString))
                        {
                            T resDto = Utilities.JsonDeserialize<T>(jsonResponseBodyString);
                            if (resDto != null)
                            {
                                return resDto;
                            }
                            else
                            {
                                throw new Exception("Got 200 OK, but the payload in json response string is null.");
                            }
                        }
                        else
                        {
                            throw new Exception("Got 200 OK, but there is no response body.");
                        }
                    }
                    else if (jsonResponse.Result.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        throw new UnauthorizedAccessException();
                    }
                    else
                    {
                        throw new Exception(string.Format("Error! Response Code {0}, description: {1}", jsonResponse.Result.StatusCode, jsonResponse.Exception));
                    }
                }
                else
                {
                    throw new Exception("Response object is null");
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
                throw;
            }
            catch (Exception ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
                if (ex.InnerException != null)
                {
                    LoggerDrabevexServices.RestAPILog(ex.InnerException.ToString());
                }
                throw;
            }
        }

        /// <summary>
        /// This function will create box with default settings.
        /// </summary>
        /// <returns>returns the BoxContent object which contains the infomration about the box created.</returns>
        public BoxContentDTO CreateBox(BoxContentDTO box, List<BoxUserInfoDto> boxUsers)
        {
            // Fetching the box author name.
            var boxDetail = GetCreateBoxDetail();
            // GetCreateBoxDetail is called with its default id "0", so it fetches the NEW
            // template. It returns null on failures other than authorization, so the author falls
            // back to an empty string instead of stopping the creation. An
            // UnauthorizedAccessException from it still propagates.
            box.Author = boxDetail != null ? boxDetail.Author : "";
            // asigning the seleceted box users list to the new box.
            box.Members = boxUsers;

            // The box object itself is the request body, serialized without the token envelope
            // from GetReqString. It is logged before being sent.
            var reqString = Utilities.JsonSerialize(box);
            LoggerDrabevexServices.RestAPILog("\n\nCreate box payload : " + reqString);
            LoggerDrabevexServices.RestAPILog("Create box url: " + string.Format((webAppUrl.Remove(webAppUrl.Length - 1, 1) + "?mode=NEW")));

            // Removing the last character turns ".../rest/boxes/" into ".../rest/boxes", giving
            // ".../rest/boxes?mode=NEW", which is sent as PUT through the session overload.
            return GetJsonResponse<BoxContentDTO>(string.Format(webAppUrl.Remove(webAppUrl.Length - 1, 1) + "?mode=NEW"), reqString, this.userSession, "PUT");
        }

        public BoxContentDTO EditBox(BoxContentDTO boxToModify, List<BoxUserInfoDto> boxUsers, UserType userType)
        {
            // The member list is replaced wholesale by boxUsers before serializing. The PUT goes
            // through the overload with the network check and CTA handling, unlike CreateBox.
            boxToModify.Members = boxUsers;

            var reqString = Utilities.JsonSerialize(boxToModify);
            LoggerDrabevexServices.RestAPILog("\n\nEdit box payload : " + reqString);
            LoggerDrabevexServices.RestAPILog("Edit box url: " + string.Format((webAppUrl.Remove(webAppUrl.Length - 1, 1) + "?mode=EDIT")));
            string url = string.Format((webAppUrl.Remove(webAppUrl.Length - 1, 1) + "?mode=EDIT"));
            return GetJsonResponse<BoxContentDTO>(url, reqString, "PUT");
        }

        public string GetBoxAuthorName()
        {
            try
            {
                string requestString = GetReqString("");
                // A two-argument call. The envelope carries an empty-string payload, and only the
                // Author of the reply is used.
                var boxPrivacyInfo = GetJsonResponse<PrivacyBoxDto>(getBoxAuthorUrl, requestString);
                return boxPrivacyInfo.Author;
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Failures other than authorization are only logged, and the method then returns
                // an empty string. Callers therefore get the same result for a failure as for an
                // empty author.
                LoggerDrabevexServices.RestAPILog(ex.Message);
            }
            return string.Empty;
        }

        public BoxContentDTO GetCreateBoxDetail(string boxId = "0")
        {
            try
            {
                string requestString = GetReqString(boxId);
                LoggerDrabevexServices.RestAPILog("\n\nGet create box detail: " + MaskTokens(requestString));
                BoxContentDTO file = null;
                // "0" marks a new box and requests boxes/0?mode=NEW. Any other id requests
                // boxes/{id}?mode=EDIT. Both are GET, and the id is also sent as the payload.
                if (boxId == "0")
                {
                    LoggerDrabevexServices.RestAPILog("Create box url: " + string.Format((webAppUrl + "0?mode=NEW")));
                    file = GetJsonResponse<BoxContentDTO>(string.Format(webAppUrl + "0?mode=NEW"), requestString, "GET");
                }
                else
                {
                    LoggerDrabevexServices.RestAPILog("Edit box url: " + string.Format((webAppUrl + boxId + "?mode=EDIT")));
                    file = GetJsonResponse<BoxContentDTO>(string.Format((webAppUrl + boxId + "?mode=EDIT")), requestString, "GET");
                }
                return file;
            }
            catch (UnauthorizedAccessException Ex)
            {
                // Rewraps the exception with only its message. Any other failure is logged and
                // yields null, which CreateBox relies on for its empty-author fallback.
                throw new UnauthorizedAccessException(Ex.Message);
            }
            catch (Exception ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
            }
            return null;
        }

        public BoxFolderJsonResp CreateFolder(string folderName, string boxID, string parentID)
        {
            // A folder payload with folder set to true and size 0. The name and parent id go into
            // the body and are repeated in the URL.
            var req = new BoxFolderJsonReqPayload();
            req.folder = true;
            req.name = folderName;
            req.parentId = parentID;
            req.size = 0;

            var requestString = GetReqString(req);
            LoggerDrabevexServices.RestAPILog("\n\nCreate folder payload : " + MaskTokens(requestString));
            LoggerDrabevexServices.RestAPILog("create folder url: " + string.Format(createFolderUrl + @"{0}/{1}?cmd=addFolder&param={2}&opt=nopt", boxID, parentID, WebUtility.UrlEncode(folderName)));

            // Example: name "New Docs", box "b1" and parent "p2" give
            // boxes/b1/p2?cmd=addFolder&param=New+Docs&opt=nopt, because WebUtility.UrlEncode
            // turns spaces into "+".
            var response = GetJsonResponse<BoxFolderJsonResp>(string.Format(createFolderUrl + @"{0}/{1}?cmd=addFolder&param={2}&opt=nopt", boxID, parentID, WebUtility.UrlEncode(folderName)), requestString, this.userSession);
            return response;
        }

        #region == New Implementation ==

        /// <summary>
        /// Fetch the folder contents of the requested id.
        /// </summary>
        /// <param name="folderID"></param>
        /// <returns></returns>
        public BoxFolderJsonRespPayload GetFolderContent(string folderID)
        {
            try
            {
                string requestString = GetReqString(folderID);

                // The reply is wrapped in a JsonResponse and only its payload is returned.
                // Failures are rethrown as new exceptions of the matching kind that carry only the
                // message, so the original stack trace is not kept.
                var response = GetJsonResponse<JsonResponse<BoxFolderJsonRespPayload>>(getFolderWithLazyLoading, requestString);
                return response.payload;
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new UnauthorizedAccessException(ex.Message);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Creates the note in the box folder.
        /// </summary>
        /// <param name="boxId">The box id.</param>
        /// <param name="parentId">The parent id.</param>
        /// <param name="noteTitle">The note title.</param>
        /// <param name="noteContent">The note content.</param>
        /// <returns>Returns a note json.</returns>
        /// <exception cref="System.Exception">
        /// Got 200 OK, but the payload in json response string is null.
        /// or
        /// Got 200 OK, but there is no response body.
        /// </exception>
        public BoxFileDto CreateNote(string boxId, string parentId, string noteTitle, string noteContent)
        {
            // Serializes a CreateNoteJsonReq directly, without the token envelope. The note is PUT
            // into folder parentId of box boxId through the overload with the network check, and
            // the created note comes back as a BoxFileDto.
            var jsonNoteReq = Utilities.JsonSerialize<CreateNoteJsonReq>(new CreateNoteJsonReq(noteTitle, noteContent, parentId, 0));
            LoggerDrabevexServices.RestAPILog("\n\nCreate note : " + jsonNoteReq);
            LoggerDrabevexServices.RestAPILog("create note url: " + createNoteUrl + boxId + @"/" + parentId);

            return GetJsonResponse<BoxFileDto>(createNoteUrl + boxId + @"/" + parentId, jsonNoteReq, "PUT");
        }

        public BoxFileDto GetNote(string BoxId, string FolderId, string noteID)
        {
            try
            {
                string requestString = GetReqString(noteID);
                LoggerDrabevexServices.RestAPILog("\n\nGet note: " + MaskTokens(requestString));
                LoggerDrabevexServices.RestAPILog("\n\nGet note url: " + getBoxContentUrl + BoxId + @"/" + FolderId + @"/" + noteID);
                // The path is boxes/{box}/{folder}/{note}, and the note id is also the payload.
                // Any failure is rethrown unchanged.
                var response = GetJsonResponse<BoxFileDto>(getBoxContentUrl + BoxId + @"/" + FolderId + @"/" + noteID, requestString, "Get");
                return response;
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes the box.
        /// <para>Note: Only the box owner can perform this operation.</para>
        /// </summary>
        /// <param name="boxID">the box key.</param>
        /// <returns>true if the response status code is 301 else false.</returns>
        public bool DeleteBox(string boxID)
        {
            try
            {
                string requestString = GetReqString(boxID);
                // Success is read from the statusCode field inside the JSON body. The HTTP status
                // must already be 200 for a result to come back at all; a body value of 301 then
                // means true, and any other value means false.
                var res = GetJsonResponse<JsonResponse<int>>(deleteBoxUrl, requestString, this.userSession);
                if (res.statusCode == 301)
                {
                    return true;
                }
                return false;
            }
            catch (UnauthorizedAccessException ex)
            {
                // Both exception kinds are recreated with only the message, so the exception type
                // is preserved but the original stack trace is not.
                throw new UnauthorizedAccessException(ex.Message);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Appends a comma after every element, including the last: ["n1","n2"] becomes "n1,n2,".
        /// An empty array gives an empty string.
        /// </summary>
        private static string ConvertStringArrayToString(string[] array)
        {
            //
            // Concatenate all the elements into a StringBuilder.
            //
            StringBuilder builder = new StringBuilder();
            foreach (string value in array)
            {
                builder.Append(value);
                builder.Append(',');
            }
            return builder.ToString();
        }

        public List<string> DeleteBoxItem(string boxID, string ParentId, string[] nodeId)
        {
            string requestString = GetReqString(boxID);
            LoggerDrabevexServices.RestAPILog("\n\nDelete box item payload : " + MaskTokens(requestString));
            // The node ids are joined into the children query parameter and sent with DELETE, with
            // the box id as payload. Example: box "b1", parent "p2" and nodes ["n1","n2"] give
            // boxes/b1/p2?children=n1,n2,. The reply is read as a list of strings.
            LoggerDrabevexServices.RestAPILog("delete box url : " + string.Format(deleteBoxItemUrl + @"{0}/{1}?children={2}", boxID, ParentId, ConvertStringArrayToString(nodeId)));
            try
            {
                return GetJsonResponse<List<string>>(string.Format(deleteBoxItemUrl + @"{0}/{1}?children={2}", boxID, ParentId, ConvertStringArrayToString(nodeId)), requestString, "DELETE");
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get the box details from the web service.
        /// </summary>
        /// <param name="boxID">box id (folder id)</param>
        /// <returns>Echo details of the request.</returns>
        public PrivacyBoxDto GetBoxWithLazyLoading(string boxID)
        {
            try
            {
                string requestString = GetReqString(boxID);
                // Goes through the session overload, so there is no network check.
                return GetJsonResponse<PrivacyBoxDto>(getBoxWithLazyLoadingUrl, requestString, this.userSession);
            }
            catch (Exception ex)
            {
                // Every failure, an authorization failure included, is rethrown as a plain
                // Exception carrying the original message. Callers catching
                // UnauthorizedAccessException will not see it from here.
                throw new Exception(ex.Message);
            }
        }
        public MoveBoxItemJsonResp MoveBoxItems(string boxId, string itemId, string targetID)
        {
            try
            {
                var movePayload = new MoveBoxItemJsonReqPayload();
                movePayload.itemId = itemId;
                movePayload.targetId = targetID;

                var requestString = GetReqString(movePayload);
                // The item and target ids appear both in the body and in the URL:
                // boxes/{box}/{item}?cmd=move&param={target}&opt=nopt.
                return GetJsonResponse<MoveBoxItemJsonResp>(string.Format(moveBoxItemUrl + @"{0}/{1}?cmd=move&param={2}&opt=nopt", boxId, itemId, targetID), requestString);
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public UploadFileJsonResp RequestUploadID(string BoxID, string ParenID)
        {
            try
            {
                // Handles the response inline rather than through GetJsonResponse. The body is an
                // empty string, with no token envelope and no trailing CRLF.
                if (!NetworkInterface.GetIsNetworkAvailable())
                {
                    throw new Exception(NetworkStatus.NotAvailable.ToString());
                }

                LoggerDrabevexServices.RestAPILog("\n\nGet the upload id");

                // cmd=up is issued against the parent folder path boxes/{box}/{parent}. A 200
                // reply is deserialized as an UploadFileJsonResp.
                string url = string.Format(@"https://{0}/webapp/rest/boxes/{1}/{2}?opt=nopt&param=nopt&cmd=up", this.DrabevexDomain, BoxID, ParenID);
                LoggerDrabevexServices.RestAPILog("upload id url: " + url);

                var res = HttpHandler.DoPostRequest(url, "", this.userSession, "Post");

                if (res != null)
                {
                    LoggerDrabevexServices.RestAPILog("HTTP Response:" + res.Result.ToString());

                    if (res.Result.StatusCode == HttpStatusCode.OK)
                    {
                        string jsonResponseBodyString = HttpHandler.GetResponseBody(res);
                        if (!string.IsNullOrEmpty(jsonResponseBodyString))
                        {
                            var resDto = Utilities.JsonDeserialize<UploadFileJsonResp>(jsonResponseBodyString);
                            if (resDto != null)
                            {
                                return resDto;
                            }
                            else
                            {
                                throw new Exception("Got 200 OK, but the payload in json response string is null.");
                            }
                        }
                        else
                        {
                            throw new Exception("Got 200 OK, but there is no response body.");
                        }
                    }
                    else if (res.Result.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        throw new UnauthorizedAccessException();
                    }
                    else
                    {
                        throw new Exception(string.Format("Error! Response Code {0}, description: {1}", res.Status, res.Exception));
                    }
                }
                else
                {
                    throw new Exception("Response object is null");
                }
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (Exception ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
                if (ex.InnerException != null)
                {
                    LoggerDrabevexServices.RestAPILog(ex.InnerException.ToString());
                }
                throw;
            }
        }
        public bool BeginUploadFile(string BoxId, string UploadID, string SubFolderID, string Option, List<string> files, CancellationToken cancellationToken, Type type)
        {
            try
            {
                // The host comes from ConfigManager.DrabeVexDomain, not from this instance's
                // DrabevexDomain, unlike the stream overload below. The upload id, parent folder
                // and option go into the query string.
                string url = string.Format(@"https://{0}/webapp/upload/{1}?id={2}&parentnodeid={3}&opt={4}", ConfigManager.DrabeVexDomain, BoxId, UploadID, SubFolderID, Option);
                LoggerDrabevexServices.RestAPILog("\n\nUpload file url: " + url);
                // The whole list of file paths is handed to HttpHandler.UploadFile in one call,
                // together with the cancellation token and type.
                Task<HttpResponseMessage> res = HttpHandler.UploadFile(url, UploadID, BoxId, files, this.userSession, cancellationToken, type: type);
                // The result is true only for HTTP 200, and any other status gives false. A null
                // task falls through to the final return false. Reading .Result blocks until the
                // whole upload finishes.
                if (res != null)
                {
                    LoggerDrabevexServices.RestAPILog("upload response: " + res.Result.ToString());

                    if (res.Result.StatusCode == HttpStatusCode.OK)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
                throw;
            }
            catch (Exception ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
                if (ex.InnerException != null)
                {
                    LoggerDrabevexServices.RestAPILog(ex.InnerException.ToString());
                }
                throw;
            }
            return false;
        }

        public bool BeginUploadFile(string BoxId, string UploadID, string SubFolderID, string size, string Option, Stream fileStream, string fileName, CancellationToken cancellationToken, Type type)
        {
            try
            {
                string url = string.Format(@"https://{0}/webapp/upload/{1}?id={2}&parentnodeid={3}&opt={4}", this.DrabevexDomain, BoxId, UploadID, SubFolderID, Option);
                LoggerDrabevexServices.RestAPILog("\n\nUpload file url: " + url);

                // Sends a single stream under fileName, with the size passed through as the
                // caller's string. The stream is neither read nor disposed here.
                Task<HttpResponseMessage> res = HttpHandler.UploadFile(url, UploadID, BoxId, size, fileStream, fileName, this.userSession, cancellationToken, type: type);
                if (res != null)
                {
                    LoggerDrabevexServices.RestAPILog("upload response: " + res.Result.ToString());

                    if (res.Result.StatusCode == HttpStatusCode.OK)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
                throw;
            }
            catch (Exception ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
                if (ex.InnerException != null)
                {
                    LoggerDrabevexServices.RestAPILog(ex.InnerException.ToString());
                }
                throw;
            }
            return false;
        }

        private delegate void UploadEventHandler(object sender, UploadProgressEventArgs e);

        public event EventHandler UploadProgress;

        /// <summary>
        /// Relays HttpHandler's static progress event to this instance's UploadProgress
        /// subscribers. The original sender is replaced with a new object, and the
        /// UploadProgressEventArgs are passed through as EventArgs, so handlers must cast e to read
        /// the progress.
        /// </summary>
        public void HttpHandler_UploadProgress(object sender, UploadProgressEventArgs e)
        {
            if (UploadProgress != null)
            {
                UploadProgress(new object(), e);
            }
        }

        public string RequestDownloadID(string BoxId, string nodeId, string fileName)
        {
            try
            {
                LoggerDrabevexServices.RestAPILog("\n\nGet download id");

                // A download needs an id first. This requests cmd=dl for the node, with the
                // URL-encoded file name as param; the node id is also the payload. Example: "a
                // b.pdf" becomes param=a+b.pdf.
                string url = string.Format(getDownloadBoxItemKeyUrl + @"{0}/{1}?cmd=dl&param={2}&opt=nopt", BoxId, nodeId, WebUtility.UrlEncode(fileName));
                string requestString = GetReqString(nodeId);
                LoggerDrabevexServices.RestAPILog("download id url: " + url);
                return GetDownloadID(url, requestString);
            }
            catch (UnauthorizedAccessException ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
                throw;
            }
            catch (Exception ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
                if (ex.InnerException != null)
                {
                    LoggerDrabevexServices.RestAPILog(ex.InnerException.ToString());
                }
                throw;
            }
        }

        public string RequestDownloadIDForMultipleFiles(string url, List<string> fileIDList)
        {
            try
            {
                // The list of file ids becomes the payload. The url comes from the caller, which
                // in BeginDownloadMultipleFile is downloadBoxItemsUrl. Failures are rethrown
                // carrying only their message.
                string requestString = GetReqString(fileIDList);
                return GetDownloadIDForMultipleFiles(url, requestString);
            }
            catch (UnauthorizedAccessException Ex)
            {
                throw new UnauthorizedAccessException(Ex.Message);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public string GetDownloadID(string url, string reqString)
        {
            // Adds the trailing CRLF like GetJsonResponse, but reads a 200 reply as a
            // DataroomResponseDto and returns its data field as the download id.
            Task<HttpResponseMessage> res = HttpHandler.DoPostRequest(url, reqString + "\r\n", this.userSession, "Post");
            if (res != null)
            {
                LoggerDrabevexServices.RestAPILog("download id http response : " + res.Result.ToString());

                if (res.Result.StatusCode == HttpStatusCode.OK)
                {
                    string jsonResponseBodyString = HttpHandler.GetResponseBody(res);
                    if (!string.IsNullOrEmpty(jsonResponseBodyString))
                    {
                        var resDto = Utilities.JsonDeserialize<DataroomResponseDto>(jsonResponseBodyString);
                        if (resDto != null)
                        {
                            return resDto.data;
                        }
                        else
                        {
                            throw new Exception("Got 200 OK, but the payload in json response string is null.");
                        }
                    }
                    else
                    {
                        throw new Exception("Got 200 OK, but there is no response body.");
                    }
                }
                else if (res.Result.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorizedAccessException();
                }
                else
                {
                    throw new Exception(string.Format("Error! Response Code {0}, description: {1}", res.Status, res.Exception));
                }
            }
            else
            {
                throw new Exception("Response object is null");
            }
        }

        public string GetDownloadIDForMultipleFiles(string url, string reqString)
        {
            // Unlike GetDownloadID, this has no 401 branch, so an unauthorized reply becomes a
            // generic exception.
            Task<HttpResponseMessage> res = HttpHandler.DoPostRequest(url, reqString + "\r\n", this.userSession, "Post");
            if (res != null)
            {
                if (res.Result.StatusCode == HttpStatusCode.OK)
                {
                    string jsonResponseBodyString = HttpHandler.GetResponseBody(res);
                    if (!string.IsNullOrEmpty(jsonResponseBodyString))
                    {
                        var resDto = Utilities.JsonDeserialize<JsonResponse<string>>(jsonResponseBodyString);
                        if (resDto != null)
                        {
                            // Only statusCode 301 in the body carries the id. Any other value
                            // falls through to return null, so a null result means the server
                            // answered 200 without an id.
                            if (resDto.statusCode == 301)// statusCode==301(for downloadID, else error)
                            {
                                return resDto.payload;
                            }
                        }
                        else
                        {
                            throw new Exception("Got 200 OK, but the payload in json response string is null.");
                        }
                    }
                    else
                    {
                        throw new Exception("Got 200 OK, but there is no response body.");
                    }
                }
                else
                {
                    throw new Exception(string.Format("Error! Response Code {0}, description: {1}", res.Status, res.Exception));
                }
            }
            else
            {
                throw new Exception("Response object is null");
            }
            return null;
        }

        /// <summary>
        /// The trailing bool is what lets this overload coexist with the Stream-returning one
        /// below, since C# cannot overload on return type alone.
        /// </summary>
        public async Task<byte[]> BeginDownloadFile(string BoxId, string nodeId, string fileName, CancellationToken cancellationToken, bool dummy)
        {
            try
            {
                if (!NetworkInterface.GetIsNetworkAvailable())
                {
                    throw new Exception(NetworkStatus.NotAvailable.ToString());
                }

                // The blocking id request runs on the thread pool through Task.Run. The id is then
                // posted to downloadUrl, and the whole stream is read into one byte array in
                // memory.
                string downloadID = await Task.Run(() => RequestDownloadID(BoxId, nodeId, fileName));
                Stream stream = await HttpHandler.DoPostRequestDownload(downloadUrl, downloadID, this.userSession, cancellationToken, "Post");
                if (stream != null)
                {
                    LoggerDrabevexServices.RestAPILog("file stream got successfully");
                    return Utilities.ReadFullyStreamToByte(stream);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
                throw;
            }
            catch (Exception ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
                if (ex.InnerException != null)
                {
                    LoggerDrabevexServices.RestAPILog(ex.InnerException.ToString());
                }
                throw;
            }
            return null;
        }

        public async Task<Stream> BeginDownloadFile(string BoxId, string nodeId, string fileName, CancellationToken cancellationToken)
        {
            try
            {
                if (!NetworkInterface.GetIsNetworkAvailable())
                {
                    throw new Exception(NetworkStatus.NotAvailable.ToString());
                }

                // Same two steps as the byte-array overload, but the open stream is returned
                // without being read or disposed, so the caller owns it.
                string downloadID = await Task.Run(() => RequestDownloadID(BoxId, nodeId, fileName));

                Stream stream = await HttpHandler.DoPostRequestDownload(downloadUrl, downloadID, this.userSession, cancellationToken, "Post");
                if (stream != null)
                {
                    LoggerDrabevexServices.RestAPILog("file stream got successfully");
                    return stream;
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
                throw;
            }
            catch (Exception ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
                if (ex.InnerException != null)
                {
                    LoggerDrabevexServices.RestAPILog(ex.InnerException.ToString());
                }
                throw;
            }
           
            // Reached only when HttpHandler returned no stream. Every exception is logged and
            // rethrown.
            return null;
        }

        public async Task<Stream> BeginDownloadMultipleFile(List<string> fileIdList, CancellationToken cancellationToken)
        {
            string url = downloadBoxItemsUrl;

            try
            {
                // Any failure other than authorization is swallowed here, and the method returns
                // null, just as it does for a null stream.
                string durl = await Task.Run(() => RequestDownloadIDForMultipleFiles(url, fileIdList));

                Stream stream = await HttpHandler.DoPostRequestDownload(downloadUrl, durl, this.userSession, cancellationToken, "Post");
                if (stream != null)
                {
                    return stream;
                }
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (Exception)
            {
            }
            return null;
        }

        public async Task<byte[]> BeginDownloadFile(string x, string url)
        {
            try
            {
                // A single GET download of the given url. The response task is read through
                // .Result before the body bytes are awaited, and errors other than authorization
                // yield null.
                Task<HttpResponseMessage> stream = HttpHandler.DoGetRequestDownload(url, this.userSession);
                if (stream != null)
                {
                    return await stream.Result.Content.ReadAsByteArrayAsync();
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new UnauthorizedAccessException(ex.Message);
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Gets the box user list
        /// </summary>
        /// <param name="boxID">id of the box.</param>
        /// <returns>returns the list of BoxUserDto objects containing the details of each user involved with a particular box.</returns>
        public List<BoxUserDto> GetBoxUsers(string boxID)
        {
            try
            {
                string requestString = GetReqString(boxID);
                LoggerDrabevexServices.RestAPILog("\n\nGet box user list: " + MaskTokens(requestString));
                LoggerDrabevexServices.RestAPILog("get box user url: " + getBoxUsersUrl);
                // The reply is wrapped in a JsonResponse, and its payload list is returned.
                var responseAsDto = GetJsonResponse<JsonResponse<List<BoxUserDto>>>(getBoxUsersUrl, requestString);
                return responseAsDto.payload;
            }
            catch
            {
                // Every exception, UnauthorizedAccessException included, is swallowed and turned
                // into null.
                return null;
            }
        }

        public List<BoxUserInfoDto> GetBoxAccessUsers(string boxID)
        {
            try
            {
                string requestString = GetReqString(boxID);

                // A GET to boxes/{box}/_users returns the other users in Accesses and the caller
                // in CurrentUser.
                var responseAsDto = GetJsonResponse<BoxAccessUserDto>(string.Format(getBoxAccessUserUrl + @"{0}/_users", boxID), requestString, "GET");


                // The current user is appended at the end of Accesses, so the returned list
                // includes it. Failures other than authorization give null.
                if (responseAsDto.CurrentUser != null)
                {
                    responseAsDto.Accesses.Add(responseAsDto.CurrentUser);
                }
                return responseAsDto.Accesses;
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Lock and unlock box.
        /// </summary>
        /// <param name="boxID">The id of the box.</param>
        /// <param name="nodeID">Id of the node to lock or unlock.</param>
        /// <param name="isLock">if set to <c>true</c> if the file needs to be locked else need ti be unlocked.</param>
        public void PerformFileCheckout(string boxID, string nodeID, bool isLock)
        {
            try
            {
                // "lock" or "ulock" becomes the cmd, and the node id is used both as the path
                // segment and as param. The reply is deserialized as a string and discarded, so
                // the only signal to the caller is whether an exception is thrown.
                string lockUnlock = isLock ? "lock" : "ulock";
                string requestString = GetReqString(boxID);
                LoggerDrabevexServices.RestAPILog("\n\nFile lock unlock payload : " + MaskTokens(requestString));
                LoggerDrabevexServices.RestAPILog("lock unlock url: " + string.Format((webAppUrl + @"{0}/{1}?cmd={2}&param={3}&opt=nopt"), boxID, nodeID, lockUnlock, nodeID));
                GetJsonResponse<string>(string.Format((webAppUrl + @"{0}/{1}?cmd={2}&param={3}&opt=nopt"), boxID, nodeID, lockUnlock, nodeID), requestString);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Renames the sub folder.
        /// </summary>
        /// <param name="newName">The new name of the folder.</param>
        /// <param name="boxID">The box identifier.</param>
        /// <param name="nodeID">The node identifier.</param>
        /// <returns></returns>
        public bool RenameFolder(string newName, string boxID, string nodeID)
        {
            try
            {
                // Builds the folder payload as a JObject. The body actually sent is finalReqObj,
                // which carries clientToken, serverToken and this payload but no clientType field.
                JObject reqJsonString = new JObject();
                reqJsonString.Add(new JProperty("folder", true));
                reqJsonString.Add(new JProperty("nodeId", nodeID));
                reqJsonString.Add(new JProperty("size", "0"));
                reqJsonString.Add(new JProperty("name", newName));

                var requestString = GetReqString(reqJsonString.ToString());

                JObject finalReqObj = new JObject();
                finalReqObj.Add(new JProperty("clientToken", this.userSession.ClientToken));
                finalReqObj.Add(new JProperty("serverToken", this.userSession.DrabeVexID));
                finalReqObj.Add("payload", reqJsonString);

                // The new name is URL-encoded into param and also sent inside the payload.
                // Example: "Q1 Reports" gives cmd=rename&param=Q1+Reports.
                var res = GetJsonResponse<BoxFolderRenameJsonResp>(string.Format(renameFolderUrl + @"{0}/{1}?cmd=rename&param={2}&opt=nopt", boxID, nodeID, WebUtility.UrlEncode(newName)), finalReqObj.ToString());

                // Success means the reply carries a non-empty id. Every exception, authorization
                // failures included, is swallowed into false.
                if (!string.IsNullOrEmpty(res.id))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        public void ChangeUserRights(string boxId, string itemId, string rights, string param, BoxPermission boxPermission)
        {
            try
            {
                // user right change
                string requestString = JsonConvert.SerializeObject(boxPermission);
                // The BoxPermission is the raw body, serialized with JsonConvert and without the
                // token envelope. rights becomes the cmd and param the param of
                // boxes/{box}/_users/{item}.
                string url = string.Format(BoxUserRightsUrl + @"{0}/_users/{1}?cmd={2}&param={3}", boxId, itemId, rights, param);

                // The reply must parse as a BoxAccessUserDto for the call to succeed, but it is
                // then dropped. Any failure is rethrown.
                var responseAsDto = GetJsonResponse<BoxAccessUserDto>(url, requestString);
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch
            {
                throw;
            }
        }

        public List<UnreadItem> GetUnreadItems()
        {
            try
            {
                string requestString = GetReqString("");
                LoggerDrabevexServices.RestAPILog("\n\nGet unreaditems payload : " + MaskTokens(requestString));
                LoggerDrabevexServices.RestAPILog("unreaditems url : " + getUnreadItemsUrl);
                List<UnreadItemDtoMessage> unreadItemsAsDTO = GetJsonResponse<List<UnreadItemDtoMessage>>(getUnreadItemsUrl, requestString, "Get");
                List<UnreadItem> unreadItems = new List<UnreadItem>();
                // Type matching is case-insensitive, and each entry maps to at most one
                // UnreadItem; types other than file, chat and note are dropped. Example: an entry
                // with type "NOTE" becomes UnreadItemType.Note.
                foreach (var item in unreadItemsAsDTO)
                {
                    if (item.type.Equals("file", StringComparison.OrdinalIgnoreCase))
                    {
                        unreadItems.Add(new UnreadItem()
                        {
                            BoxID = item.box,
                            FolderID = item.folder,
                            ItemID = item.Id,
                            Type = UnreadItemType.File
                        });
                    }
                    if (item.type.Equals("chat", StringComparison.OrdinalIgnoreCase))
                    {
                        unreadItems.Add(new UnreadItem()
                        {
                            BoxID = item.box,
                            FolderID = item.folder,
                            ItemID = item.Id,
                            Type = UnreadItemType.Chat
                        });
                    }
                    if (item.type.Equals("note", StringComparison.OrdinalIgnoreCase))
                    {
                        unreadItems.Add(new UnreadItem()
                        {
                            BoxID = item.box,
                            FolderID = item.folder,
                            ItemID = item.Id,
                            Type = UnreadItemType.Note
                        });
                    }
                }
                return unreadItems;
            }
            catch (UnauthorizedAccessException ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
                throw;
            }
            catch (Exception ex)
            {
                // Failures other than authorization are logged, and the method returns null. This
                // includes an entry whose type is null, because calling Equals on it throws.
                LoggerDrabevexServices.RestAPILog(ex.Message);
                if (ex.InnerException != null)
                {
                    LoggerDrabevexServices.RestAPILog(ex.InnerException.ToString());
                }
            }
            return null;
        }

        /// <summary>
        /// Marks all items as unread.
        /// </summary>
        /// <param name="boxId">The box identifier.</param>
        /// <param name="nodeId">The node identifier.</param>
        /// <param name="isFolder">if set to <c>true</c> if the item is a folder.</param>
        /// <param name="markUnread">if set to <c>true</c> make all items unread, if false all items read.</param>
        /// <returns>true for success else false.</returns>
        public bool MarkAllItemsUnread(string boxId, string nodeId, bool isFolder = false, bool markUnread = false)
        {
            try
            {
                // flag is always true, and itemId carries the box id. The route chosen below, not
                // the flag, decides between read and unread.
                MarkAllUnreadDto flagDto = new MarkAllUnreadDto();
                flagDto.flag = true;
                flagDto.itemId = boxId;

                string requestString = GetReqString(flagDto);
                LoggerDrabevexServices.RestAPILog("Mark item read/unread payload : " + MaskTokens(requestString));

                Task<HttpResponseMessage> res = null;
                // A folder with markUnread posts cmd=uread, a folder alone posts cmd=read, and a
                // non-folder call posts to markBoxUnreadUrl whatever markUnread is. {1} appears
                // twice, so box "b1" and node "n5" give boxes/b1/n5?cmd=uread&param=n5&opt=nopt.
                if (isFolder & markUnread)
                {
                    res = HttpHandler.DoPostRequest(string.Format(markItemsUnreadUrl + @"{0}/{1}?cmd=uread&param={1}&opt=nopt", boxId, nodeId), requestString, this.userSession, httpMethod: "Post");
                }
                else if (isFolder)
                {
                    res = HttpHandler.DoPostRequest(string.Format(markItemsUnreadUrl + @"{0}/{1}?cmd=read&param={1}&opt=nopt", boxId, nodeId), requestString, this.userSession, httpMethod: "Post");
                }
                else
                {
                    res = HttpHandler.DoPostRequest(markBoxUnreadUrl, requestString, this.userSession, httpMethod: "Post");
                }
                if (res != null)
                {
                    // Only HTTP 200 counts as success. Every exception, authorization failures
                    // included, is logged and becomes false.
                    if (res.Result.StatusCode == HttpStatusCode.OK)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                LoggerDrabevexServices.RestAPILog(ex.Message);
                if (ex.InnerException != null)
                {
                    LoggerDrabevexServices.RestAPILog(ex.InnerException.ToString());
                }
            }
            return false;
        }

        public async Task<bool> RecordJournal(string itemid, string boxid)
        {
            try
            {
                // Posts a CACHE_DELETE event for itemid to boxes/{boxid}/_events on the
                // ConfigManager domain, with the raw RC_Journal as body and no token envelope.
                // This is the only DoPostRequest call here that awaits the task instead of
                // blocking on .Result.
                string requestString = JsonConvert.SerializeObject(new RC_Journal() { itemId = itemid, op = "CACHE_DELETE" });
                System.Net.Http.HttpResponseMessage res = null;
                res = await HttpHandler.DoPostRequest(string.Format(@"https://{0}/webapp/rest/boxes/{1}/_events", ConfigManager.DrabeVexDomain, boxid), requestString, this.userSession, httpMethod: "Post");
                if (res != null)
                {
                    if (res.StatusCode == HttpStatusCode.OK)
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch 
            {
                // Every failure, network and authorization errors included, is reported only as
                // false.
                return false;
            }
        }

        /// <summary>
        /// Clears all items unread.
        /// </summary>
        /// <returns>true for success else false.</returns>
        public bool ClearAllItemsUnread()
        {
            try
            {
                // No itemId is set, so the flag is the only payload content. Success is HTTP 200,
                // and every exception is swallowed into false.
                MarkAllUnreadDto flagDto = new MarkAllUnreadDto();
                flagDto.flag = true;

                string requestString = GetReqString(flagDto);

                Task<HttpResponseMessage> res = null;

                res = HttpHandler.DoPostRequest(ClearAllItemsUnreadUrl, requestString, this.userSession, httpMethod: "Post");

                if (res != null)
                {
                    if (res.Result.StatusCode == HttpStatusCode.OK)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Set proxy settings.
        /// </summary>
        public ProxySettings ProxySettings
        {
            // Write-only. An assignment replaces the static HttpHandler.proxySettings, so it
            // affects every instance and every later request. The setter assigns only when the new
            // value differs from the current one.
            set
            {
                if (HttpHandler.proxySettings != value)
                {
                    HttpHandler.proxySettings = value;
                }
            }
        }

        /// <summary>
        /// Each power of two from 2 to 256 maps to one flag, and flags combine; the value 1 sets
        /// nothing. Example: key 18 = 16 + 2 sets Locked and NeedCaptcha. Key 0 leaves every flag
        /// false, which the comment above reads as an open box.
        /// </summary>
        private BoxStatus GetBoxStatus(int key)
        {
            // StatusFlags of the individual box which identify if the request is geniune or not.
            // Assign the respective flags if it is true. Default no flag means no restrition and the box is open.
            BoxStatus boxStatus = new BoxStatus();
            if ((key & 16) == 16)
            {
                boxStatus.Locked = true;
            }
            if ((key & 2) == 2)
            {
                boxStatus.NeedCaptcha = true;
            }
            if ((key & 4) == 4)
            {
                boxStatus.NeedNickname = true;
            }
            if ((key & 8) == 8)
            {
                boxStatus.NeedPasscode = true;
            }
            if ((key & 64) == 64)
            {
                boxStatus.NotAuthorized = true;
            }
            if ((key & 128) == 128)
            {
                boxStatus.NotFound = true;
            }
            if ((key & 32) == 32)
            {
                boxStatus.OutOfContingent = true;
            }
            if ((key & 256) == 256)
            {
                boxStatus.SeeOwnBox = true;
            }
            return boxStatus;
        }

        private List<BoxFolder> GetSubFolders(BoxFolderJsonRespPayload parentFolderFromJson)
        {
            // An empty folders list yields null rather than an empty list, so callers must check
            // for null. Each entry is copied field by field into a new BoxFolder, in the server's
            // order.
            if (parentFolderFromJson.folders.Count > 0)
            {
                List<BoxFolder> folders = new List<BoxFolder>();
                foreach (var folder in parentFolderFromJson.folders)
                {
                    var currFolder = new BoxFolder();
                    currFolder.FolderID = folder.id;
                    currFolder.FolderName = folder.name;
                    currFolder.Description = folder.desc;
                    currFolder.Author = folder.author;
                    currFolder.AuthorId = folder.authorId;
                    currFolder.ParentId = folder.parentId;
                    currFolder.CreationDate = folder.created;
                    currFolder.Size = folder.size;
                    currFolder.IsOwner = folder.isOwner;
                    currFolder.HasRead = folder.hasRead;
                    folders.Add(currFolder);
                }
                return folders;
            }
            return null;
        }
    }
}
