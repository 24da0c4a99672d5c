/*
 * Sends one HTTP POST and returns the response body as text, or an empty string on any failure.
 * The body is either URL-encoded form fields built from postParameters or, when those produce
 * nothing, the raw bodyRaw string. Optional extra headers are copied onto the request. Errors are
 * logged rather than thrown, so callers must treat "" as failure.
 */
using PelroRio.NDLib.Core.Com;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace PelroRio.Services.Authentication
{
    internal class FinIQHTTPWebRequest
    {
        private Logger oLogger;
        public FinIQHTTPWebRequest(Logger logger)
        {
            oLogger = logger;
        }
        /// <summary>
        /// contentType is copied unchanged; nothing here adjusts it to match whether form fields or
        /// bodyRaw end up as the body.
        /// </summary>
        internal string HTTPWebRequestProcessor(String url, String userId, String userKey, String bodyRaw, String contentType, Dictionary<string, string> postParameters = null, Dictionary<string, string> headerKeyValuePairs = null)
        {


            HttpWebRequest httpRequest = null;
            string responseContent = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                string sPostParam = "";
                if (postParameters != null && postParameters.Count > 0)
                {
                    foreach (string sKey in postParameters.Keys)
                    {
                        // Each pair is encoded and followed by '&', so {grant_type:
                        // client_credentials} becomes "grant_type=client_credentials&", trailing
                        // ampersand included.
                        sPostParam = sPostParam + HttpUtility.UrlEncode(sKey) + "=" + HttpUtility.UrlEncode(postParameters[sKey]) + "&";
                    }                  
                }
                httpRequest = (HttpWebRequest)WebRequest.Create(url);
                oLogger.LogDebugMessage(string.Format("URL : {0}", url));
                oLogger.LogDebugMessage(string.Format("userId : {0}", userId));
                oLogger.LogDebugMessage(string.Format("bodyRaw length : {0}", bodyRaw == null ? 0 : bodyRaw.Length));
                oLogger.LogDebugMessage(string.Format("contentType : {0}", contentType));
                httpRequest.Method = "POST";
                // Form fields take precedence: bodyRaw is used only when they produced nothing,
                // and is otherwise ignored.
                if(string.IsNullOrWhiteSpace(sPostParam))
                {
                    sPostParam = bodyRaw;
                }

                // ContentLength is set from this ASCII byte count rather than from the string
                // length.
                Byte[] byteRequest = Encoding.ASCII.GetBytes(sPostParam);

                httpRequest.ContentType = contentType;
                httpRequest.ContentLength = byteRequest.Length;

                //Added to read header details
                if (headerKeyValuePairs != null && headerKeyValuePairs.Count > 0)
                {
                    foreach (KeyValuePair<string, string> detail in headerKeyValuePairs)
                    {
                        // Headers.Add throws for headers HttpWebRequest reserves as properties,
                        // such as Content-Type; the exception lands in the catch below and the
                        // method returns "".
                        httpRequest.Headers.Add(detail.Key, detail.Value);
                    }
                }

                using (Stream stream = httpRequest.GetRequestStream())
                    stream.Write(byteRequest, 0, byteRequest.Length);
                // GetResponse throws WebException for non-success status codes, so those also end
                // in the catch and return ""; the reply is decoded with the system default
                // encoding.
                using (var httpResponse = (HttpWebResponse)httpRequest.GetResponse())
                using (var httpResponseStream = httpResponse.GetResponseStream())
                    responseContent = new StreamReader(httpResponseStream, System.Text.Encoding.Default).ReadToEnd();
                return responseContent;
            }
            catch (Exception ex)
            {
                // Logs the innermost cause's message, falling back to the full ToString only when
                // that message is blank.
                oLogger.LogErrorMessage("Error while processing HTTPWebRequest " + (!string.IsNullOrWhiteSpace(ex.GetBaseException().Message) ? ex.GetBaseException().Message : ex.ToString()));
                return "";
            }
            finally
            {
                if (httpRequest != null)
                {
                    httpRequest = null;
                }
            }
        }
    }
}
