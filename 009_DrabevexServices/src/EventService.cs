/*
 * Reads a box's event log from a separate events host, given as BoxEventDomain. Every request goes
 * through HttpHandler.DoGetRequestBoxEvents, and the two private helpers block on it, return the
 * parsed list or the raw body on 200 OK, and log then rethrow each failure unchanged. Events can
 * be fetched from a sequence number, in which case GetLatestBoxEvents is called first to size the
 * request, or from a timestamp with a fixed page size. Failures reach the caller as exceptions,
 * except in the timestamp overload's own setup.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using DRABEVEX.Services.Core;
using DRABEVEX.Services.Core.Configuration;
using DRABEVEX.Services.Core.DTO.Json;
using DRABEVEX.Services.Core.Handlers;
using DRABEVEX.Services.Core.Objects;
using DRABEVEX.Services.Core.Utilities;

namespace DRABEVEX.Services
{
    public class EventService
    {
        public string BoxEventDomain
        {
            get;
            set;
        }

        /// <summary>
        /// Built on each read, so a change to BoxEventDomain applies to the next request.
        /// </summary>
        private string BoxEventsUrl {
            get
            {
                return string.Format("https://{0}/events",BoxEventDomain);
            }
        }

        /// <summary>
        /// The helpers pass this field's session to HttpHandler on every request.
        /// </summary>
        private UserSession userSession;

        public EventService(UserSession userSession, string boxEventDomain)
        {
            this.userSession = userSession;
            BoxEventDomain = boxEventDomain;
        }
        
        /// <summary>
        /// Get Box Events as well as the latest event seq no in tuple .
        /// (Item1 = eventlist, Item2 = latestSeqNo)
        /// </summary>
        public async Task<Tuple<List<EventsLogJsonResp>, int>> GetBoxEvents(string boxID, long seqNo)
        {
            try
            {
                // GetLatestBoxEvents runs on a worker thread. Its quote-stripped body must parse
                // as an int, or Convert.ToInt32 throws FormatException, which is logged and
                // rethrown below.
                string result = await Task.Run(() => GetLatestBoxEvents(boxID));
                int latestSeqNo = Convert.ToInt32(result);
                // The size covers every event from seqNo to the latest plus a margin of ten: with
                // latest 120 and seqNo 100 it is 120 - 100 + 10 = 30. With seqNo 115 and latest
                // 100 it is -5, which is sent as is.
                string size = (latestSeqNo - Convert.ToInt64(seqNo) + 10L).ToString();

                LoggerDrabevexServices.RestAPILog("\n\nGet box event");

                // With box b1, seqNo 100 and size 30 the URL is .../events/b1?size=30&seq=100.
                string url = BoxEventsUrl + "/" + boxID + "?size=" + size + "&seq=" + seqNo.ToString();

                LoggerDrabevexServices.RestAPILog("Get box event url: " + url);

                // Item2 is the latest sequence number read at the start, not one taken from the
                // returned events.
                return new Tuple<List<EventsLogJsonResp>, int>(await Task.Run(() => GetJsonResponse<List<EventsLogJsonResp>>(url, userSession)), latestSeqNo);
            }
            catch (UnauthorizedAccessException uae)
            {
                // A 401 is passed on without a second log entry; the helper that received it has
                // already logged it.
                throw;
            }
            catch (Exception e)
            {
                LoggerDrabevexServices.RestAPILog(e.Message);
                if (e.InnerException != null)
                {
                    LoggerDrabevexServices.RestAPILog(e.InnerException.ToString());
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the request task without awaiting it, so request failures surface when the
        /// caller awaits. The catch below only covers building the URL and logging, and after it
        /// the method returns null instead of a task.
        /// </summary>
        public Task<List<EventsLogJsonResp>> GetBoxEvents(string boxID, long timeStamp, int size = 25)
        {
            string url;
            try
            {
                LoggerDrabevexServices.RestAPILog("\n\nGet box event");

                // With box b1, timestamp 5000 and the default size the URL ends
                // /events/b1?ts=5000&size=25.
                url = BoxEventsUrl + "/" + boxID + "?ts=" + timeStamp.ToString() + "&size=" + size.ToString();

                LoggerDrabevexServices.RestAPILog("Get box event url: " + url);

                return Task.Run(() => GetJsonResponse<List<EventsLogJsonResp>>(url, userSession));
            }
            catch (Exception e)
            {
                LoggerDrabevexServices.RestAPILog(e.Message);
                if (e.InnerException != null)
                {
                    LoggerDrabevexServices.RestAPILog(e.InnerException.ToString());
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the latest sequence number as text. Every double quote is removed from the body,
        /// so a JSON string body "120" with its quotes becomes 120.
        /// </summary>
        public string GetLatestBoxEvents(string boxID)
        {
            try
            {
                LoggerDrabevexServices.RestAPILog("\n\nGet latest box event");

                string url = BoxEventsUrl + "/" + boxID + "/latest";

                LoggerDrabevexServices.RestAPILog("latest event box url:" + url);

                return GetResponse<String>(url, userSession).Replace("\"", "");
            }
            catch (UnauthorizedAccessException uae)
            {
                throw;
            }
            catch (Exception e)
            {
                LoggerDrabevexServices.RestAPILog(e.Message);
                if (e.InnerException != null)
                {
                    LoggerDrabevexServices.RestAPILog(e.InnerException.ToString());
                }
                throw;
            }
        }

        /// <summary>
        /// Blocks on the request task through Result and always sends through
        /// DoGetRequestBoxEvents.
        /// </summary>
        private T GetJsonResponse<T>(string url, UserSession session, string httpMethod = "Post")
        {
            try
            {
                Task<HttpResponseMessage> response = null;

                response = HttpHandler.DoGetRequestBoxEvents(url,userSession);
                
                if (response != null)
                {
                    // The whole response is logged before its status is checked, for every outcome
                    // including errors.
                    LoggerDrabevexServices.RestAPILog("HTTP response: " + response.Result.ToString());
                    
                    // Only 200 is success; any other status, including other 2xx codes, becomes an
                    // exception.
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
                // throw; keeps the original exception and its stack trace, unlike DataRoomService,
                // which replaces it with a new Exception.
                throw;
            }
            catch (Exception e)
            {
                LoggerDrabevexServices.RestAPILog(e.Message);

                if (e.InnerException != null)
                {
                    LoggerDrabevexServices.RestAPILog(e.InnerException.ToString());
                }
                throw;
            }
        }

        /// <summary>
        /// Same request and status handling as GetJsonResponse, but the 200 body is returned as
        /// text without parsing; an empty body still counts as a failure.
        /// </summary>
        private string GetResponse<T>(string url, UserSession session, string httpMethod = "Post")
        {
            try
            {
                Task<HttpResponseMessage> response = null;

                response = HttpHandler.DoGetRequestBoxEvents(url, userSession);
                
                if (response != null)
                {
                    LoggerDrabevexServices.RestAPILog("HTTP response: " + response.Result.ToString());
                    
                    if (response.Result.StatusCode == HttpStatusCode.OK)
                    {
                        string respStr = HttpHandler.GetResponseBody(response);
                        
                        if (!string.IsNullOrEmpty(respStr))
                        {
                            return respStr;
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
                throw;
            }
            catch (Exception e)
            {
                LoggerDrabevexServices.RestAPILog(e.Message);

                if (e.InnerException != null)
                {
                    LoggerDrabevexServices.RestAPILog(e.InnerException.ToString());
                }
                throw;
            }
        }
    }
}
