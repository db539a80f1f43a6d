/*
 * Wraps a data room REST service for one user session. Each public request method builds a URL
 * from DrabevexDomain, most of them wrap their payload with the session tokens in GetReqString,
 * and the request goes to HttpHandler through GetJsonResponse or GetResponse. Those two helpers
 * block on the request task, parse or return the body on 200 OK, and turn every other outcome into
 * a logged exception. The public request methods catch those exceptions and return null or false
 * instead. File pages take two steps: GetReadOnlyID stores a file id in the shared fileId field,
 * and GetTotalPageCount and GetFilePage then put it into their URLs.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using DRABEVEX.Services.Core;
using DRABEVEX.Services.Core.Configuration;
using DRABEVEX.Services.Core.DTO.Json;
using DRABEVEX.Services.Core.DTO.Rest;
using DRABEVEX.Services.Core.Handlers;
using DRABEVEX.Services.Core.Interfaces;
using DRABEVEX.Services.Core.Objects;
using DRABEVEX.Services.Core.Utilities;

namespace DRABEVEX.Services
{
    /// <summary>
    /// The class is internal, so code outside the assembly gets it as IDataRoomService from
    /// DrabevexServiceFactory.GetDataRoomService.
    /// </summary>
    internal class DataRoomService : IDataRoomService
    {
        /// <summary>
        /// The page-count and page URLs are built from the same domain as the box calls, so
        /// changing DrabevexDomain after construction redirects every later request.
        /// </summary>
        private string totalPageCountUrl => string.Format("https://{0}/uiapi/PdfAPI/v1/rest/pgc", DrabevexDomain);

        /// <summary>
        /// The page URLs have no trailing slash, so their callers add "/{box}/..." themselves.
        /// </summary>
        private string viewPageUrl => string.Format("https://{0}/uiapi/PdfAPI/v1/rest/pg", DrabevexDomain);

        /// <summary>
        /// The boxes/ URLs end in a slash, so callers append the box id directly; with box b1 the
        /// journal URL becomes .../webapp/rest/boxes/b1/_journal.
        /// </summary>
        private string getJournalListUrl => string.Format("https://{0}/webapp/rest/boxes/", DrabevexDomain);

        private string exportJournalRequestUrl => string.Format("https://{0}/webapp/rest/boxes/", DrabevexDomain);    

        private string GetCTAUrl => string.Format("https://{0}/webapp/rest/boxes/", DrabevexDomain);

        private string editBoxForEnterpriseUserUrl => string.Format("https://{0}/webapp/rest/box/saveenterprise", DrabevexDomain);

        /// <summary>
        /// getReadOnlyIdUrl and setPDFAttribute resolve to the same props path; only the suffix
        /// added by the caller, /ro or /files?opt=, picks the operation.
        /// </summary>
        private string getReadOnlyIdUrl => string.Format("https://{0}/webapp/rest/boxes/props", DrabevexDomain);

        private string setPDFAttribute => string.Format("https://{0}/webapp/rest/boxes/props", DrabevexDomain);

        /// <summary>
        /// Supplies the three tokens for each request body and is handed to HttpHandler with every
        /// call.
        /// </summary>
        private UserSession userSession;

        public string DrabevexDomain
        {
            get;
            set;
        }

        /// <summary>
        /// Write-only. The value reaches HttpHandler.proxySettings only when that already holds
        /// settings; while it is null the assignment has no effect. It changes HttpHandler, not a
        /// field of this instance.
        /// </summary>
        public ProxySettings ProxySettings
        {
            set
            {
                if (HttpHandler.proxySettings != null)
                    HttpHandler.proxySettings = value;
            }
        }

        /// <summary>
        /// Set by GetReadOnlyID and read by the page calls. It starts empty, so a page call made
        /// first builds a URL with an empty segment, for example .../pgc/b1/ for box b1.
        /// </summary>
        private string fileId = string.Empty;

        /// <summary>
        /// Stores the session and domain only; no request is made until a method is called.
        /// </summary>
        public DataRoomService(UserSession userSession, string drabevexDomain)
        {
            this.userSession = userSession;
            DrabevexDomain = drabevexDomain;
        }

        /// <summary>
        /// Must run before the page calls for the same node. On failure fileId is cleared, so later
        /// page calls do not target the previously opened file.
        /// </summary>
        public void GetReadOnlyID(string boxID, string NodeID)
        {
            try
            {
                string fileIdDataRoomURL = string.Format(getReadOnlyIdUrl + "/{0}/{1}/ro", boxID, NodeID);

                string reqBody = GetReqString<string>(null);
                // Sent with "Get"; the file id comes back in the data field of the response.
                DataroomResponseDto dataroomResp = GetJsonResponse<DataroomResponseDto>(fileIdDataRoomURL, reqBody, userSession, "Get");
                fileId = dataroomResp.data;
            }
            catch { fileId = string.Empty; }
        }

        /// <summary>
        /// Returns the raw response body, not parsed JSON, or null on any failure. It goes through
        /// GetResponse, which always posts.
        /// </summary>
        public string GetTotalPageCount(string boxID)
        {
            try
            {
                // With box b1 and a stored fileId f1 this is .../rest/pgc/b1/f1.
                string totalPageDataRoomURL = string.Format(totalPageCountUrl + "/{0}/{1}", boxID, fileId);

                string reqBody = GetReqString<string>(null);
                string resp = GetResponse(totalPageDataRoomURL, reqBody, userSession);
                return resp;
            }
            catch { return null; }
        }

        public DataRoomPageResp GetFilePage(string boxID, string pageNumber)
        {
            try
            {
                // pageNumber is inserted as given; for box b1, file f1 and page 3 the URL ends
                // /rest/pg/b1/f1/3.
                string filePageDataRoomURL = string.Format(viewPageUrl + "/{0}/{1}/{2}", boxID, fileId, pageNumber);

                string reqBody = GetReqString<string>(null);
                DataRoomPageResp resp = GetJsonResponse<DataRoomPageResp>(filePageDataRoomURL, reqBody, userSession, "Post");
                return resp;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// offset and size go into both the query string and the request payload, and filter, which
        /// may be null, is copied into the payload as is.
        /// </summary>
        public DataRoomJournalListResp GetJournalList(string boxID, int offset, int size, Filter filter = null)
        {
            try
            {
                DataRoomJournalReq req = new DataRoomJournalReq();
                req.Filter = filter;
                // Sorting is fixed: descending on the timestamp column, whatever the caller wants.
                req.IsAscending = false;
                req.BoxId = boxID;
                req.Offset = offset;
                req.Size = size;
                req.SortingColumn = "timestamp";

                string journalerUrl = string.Format(getJournalListUrl + "{0}/_journal?offset={1}&size={2}", boxID, offset, size);
                string reqBody = GetReqString<DataRoomJournalReq>(req);
                DataRoomJournalListResp resp = GetJsonResponse<DataRoomJournalListResp>(journalerUrl, reqBody, userSession, "GET");
                return resp;
            }
            catch { return null; }
        }

        /// <summary>
        /// The box id is sent twice, in the URL and as the payload. ExportJournalToFile uses the
        /// Message field of the response as the download address.
        /// </summary>
        private DataRoomJournalExportResp ExportJournalRequest(string boxID)
        {
            try
            {
                string exportJournalUrl = string.Format(exportJournalRequestUrl + "{0}/_journal", boxID);
                string reqBody = GetReqString<string>(boxID);
                DataRoomJournalExportResp resp = GetJsonResponse<DataRoomJournalExportResp>(exportJournalUrl, reqBody, userSession, "Post");
                return resp;
            }
            catch { return null; }
        }

        public async Task<Stream> ExportJournalToFile(string boxID)
        {
            try
            {
                // If the request failed, resp is null and reading resp.Message throws; the catch
                // below then makes the method return null.
                DataRoomJournalExportResp resp = ExportJournalRequest(boxID);
                // The download is a GET with an empty body to the address from the export
                // response. A default CancellationToken never signals, so it cannot be cancelled
                // from here.
                Stream fileStream = await HttpHandler.DoPostRequestDownload(resp.Message, "", userSession, new CancellationToken(), "GET");
                if (fileStream != null)
                {
                    return fileStream;
                }
            }
            catch { }
            // Reached after any exception and when the download gives no stream.
            return null;
        }

        public string GetCTAText(string boxID)
        {
            try
            {
                string CTAurl = string.Format(GetCTAUrl + "{0}/_cta", boxID);
                string reqBody = GetReqString<string>(null);
                DataRoomCTAMessageResponse resp = GetJsonResponse<DataRoomCTAMessageResponse>(CTAurl, reqBody, userSession, "GET");
                // A null resp cannot reach this line, because GetJsonResponse throws instead of
                // returning null.
                return resp.Message;
            }
            catch { return null; }
        }

        /// <summary>
        /// The choice is sent as the text TRUE or FALSE in the query string, not in the body. The
        /// response is read but not used. False tells that the request failed or its response
        /// could not be read.
        /// </summary>
        public bool ProcessCTA(string boxID, bool isAgree = true)
        {
            try
            {
                string agreeOption = isAgree ? "TRUE" : "FALSE";
                string CTAurl = string.Format(GetCTAUrl + "{0}/_cta?opt={1}", boxID, agreeOption);
                string reqBody = GetReqString<string>(null);
                string resp = GetJsonResponse<string>(CTAurl, reqBody, userSession, "Post");
                return true;
            }
            catch { return false; }

        }

        /// <summary>
        /// The node ids are sent as a bare JSON array, without the token envelope that GetReqString
        /// adds to the other calls. False tells that the request failed or its response could not
        /// be read.
        /// </summary>
        public bool ChangePDFAttribute(string boxID, string AttributeType, string[] nodeId)
        {
            try
            {
                // AttributeType is put into the query string unchanged.
                string pdfAttributeURL = string.Format(setPDFAttribute + "/{0}/files?opt={1}", boxID, AttributeType);
                string reqBody = JsonConvert.SerializeObject(nodeId);
                string resp = GetJsonResponse<string>(pdfAttributeURL, reqBody, userSession, "Post");
                return true;
            }
            catch { return false; }
        }

        private static string ConvertStringArrayToString(string[] array)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (string value in array)
            {
                builder.Append(value);
                builder.Append(',');
            }
            return builder.ToString();
        }

        /// <summary>
        /// Builds the JSON envelope used as the body of most calls. With a null argument, payload
        /// is left at its default; the three session tokens are always set.
        /// </summary>
        private string GetReqString<T>(T t)
        {
            JsonRequest<T> req = new JsonRequest<T>();
            if (t != null)
                req.payload = t;

            req.serverToken = userSession.DrabeVexID;
            req.clientToken = userSession.ClientToken;
            req.clientType = userSession.ClientType;
            return Utilities.JsonSerialize<JsonRequest<T>>(req);
        }

        /// <summary>
        /// Blocks on the request task through Result, so the call runs synchronously on the
        /// caller's thread. HttpMethod is passed unchanged to HttpHandler.DoPostRequest.
        /// </summary>
        private T GetJsonResponse<T>(string url, string reqBody, UserSession session, string HttpMethod = "Post")
        {
            try
            {
                Task<HttpResponseMessage> response = null;
                // A CRLF is appended to every body before it is sent.
                response = HttpHandler.DoPostRequest(url, reqBody + "\r\n", session, HttpMethod);

                if (response != null)
                {
                    // Only 200 counts as success; other 2xx codes such as 204 fall into the
                    // generic error branch below.
                    if (response.Result.StatusCode == HttpStatusCode.OK)
                    {
                        string respStr = HttpHandler.GetResponseBody(response);

                        if (!string.IsNullOrEmpty(respStr))
                        {
                            T resultObj = Utilities.JsonDeserialize<T>(respStr);

                            if (resultObj != null)
                                return resultObj;
                            else
                                throw new Exception("Got 200 OK, but the payload in json response string is null.");
                        }
                        else
                        {
                            throw new Exception("Got 200 OK, but there is no response body.");
                        }
                    }
                    else if (response.Result.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        throw new UnauthorizedAccessException();
                    }
                    else
                    {
                        // Reading Result above succeeded, so the task did not fault and its
                        // Exception is null; the message carries only the status code.
                        throw new Exception(string.Format("Error! Response Code {0}, description: {1}", response.Result.StatusCode, response.Exception));
                    }
                }
                else
                {
                    throw new Exception("Response object is null");
                }
            }
            catch (UnauthorizedAccessException ue)
            {
                LoggerDrabevexServices.RestAPILog(ue.Message);
                throw new UnauthorizedAccessException();
            }
            catch (Exception e)
            {
                // Every other failure, including the ones thrown above, is logged and replaced by
                // a plain Exception with only the message; the inner exception goes to the log and
                // is not passed on.
                LoggerDrabevexServices.RestAPILog(e.Message);
                if (e.InnerException != null)
                {
                    LoggerDrabevexServices.RestAPILog(e.InnerException.ToString());
                }
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Same request and status handling as GetJsonResponse, but the 200 body is returned as
        /// text without parsing and the method is always Post.
        /// </summary>
        private string GetResponse(string url, string reqBody, UserSession session)
        {
            try
            {
                Task<HttpResponseMessage> response = null;
                response = HttpHandler.DoPostRequest(url, reqBody + "\r\n", session, "Post");

                if (response != null)
                {
                    if (response.Result.StatusCode == HttpStatusCode.OK)
                    {
                        string respStr = HttpHandler.GetResponseBody(response);

                        if (!string.IsNullOrEmpty(respStr))
                        {

                            if (respStr != null)
                                return respStr;
                            else
                                throw new Exception("Got 200 OK, but the payload in json response string is null.");
                        }
                        else
                        {
                            throw new Exception("Got 200 OK, but there is no response body.");
                        }
                    }
                    else if (response.Result.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        throw new UnauthorizedAccessException();
                    }
                    else
                    {
                        throw new Exception(string.Format("Error! Response Code {0}, description: {1}", response.Result.StatusCode, response.Exception));
                    }
                }
                else
                {
                    throw new Exception("Response object is null");
                }
            }
            catch (UnauthorizedAccessException ue)
            {
                LoggerDrabevexServices.RestAPILog(ue.Message);
                throw new UnauthorizedAccessException();
            }
            catch (Exception e)
            {
                LoggerDrabevexServices.RestAPILog(e.Message);
                if (e.InnerException != null)
                {
                    LoggerDrabevexServices.RestAPILog(e.InnerException.ToString());
                }
                throw new Exception(e.Message);
            }
        }
    }
}
