/*
 * Sends a POST request and returns the response body as text. HTTPWebRequestProcessor builds the
 * body from form parameters or, when there are none, from the raw body. It then adds any extra
 * headers, writes the bytes and reads the reply. Every failure is logged and turned into an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Net;
using System.Text;

namespace PelroRio.Services.Authentication
{
    class FinIQHTTPWebRequest
    {
        NDLib.Core.Com.Logger oLogger;
        public FinIQHTTPWebRequest(NDLib.Core.Com.Logger logger)
        {
            oLogger = logger;
        }

        internal string HTTPWebRequestProcessor(string url, string userId, string userKey, string bodyRaw, string contentType, Dictionary<string, string> postParameters = null,
            Dictionary<string, string> headerKeyValuePairs = null)
        {
            HttpWebRequest webRequest = null;
            string responseValue = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                string postData = "";

                // Each pair is URL-encoded as key=value followed by '&', so {a: "1 2", b: "x"}
                // becomes "a=1+2&b=x&", trailing ampersand included.
                if (postParameters != null && postParameters.Count > 0)
                {
                    foreach (string key in postParameters.Keys)
                    {
                        postData += HttpUtility.UrlEncode(key) + "="
                              + HttpUtility.UrlEncode(postParameters[key]) + "&";
                    }
                }

                webRequest = (HttpWebRequest)WebRequest.Create(url);
                oLogger.LogDebugMessage(string.Format("URL : {0}", url));
                oLogger.LogDebugMessage(string.Format("userId : {0}", userId));
                oLogger.LogDebugMessage(string.Format("bodyRaw : {0}", bodyRaw));
                oLogger.LogDebugMessage(string.Format("contentType : {0}", contentType));

                webRequest.Method = "POST";

                // Form parameters take precedence; bodyRaw is sent only when no parameters
                // produced any text.
                if (string.IsNullOrWhiteSpace(postData))
                {
                    postData = bodyRaw;
                }


                {
                    // ContentLength must equal the byte count of the encoded body and be set
                    // before the request stream is opened.
                    byte[] bytedata = System.Text.Encoding.ASCII.GetBytes(postData);

                    webRequest.ContentType = contentType;
                    webRequest.ContentLength = bytedata.Length;

                    if (headerKeyValuePairs != null && headerKeyValuePairs.Count > 0)
                    {
                        foreach (KeyValuePair<string, string> headerKVP in headerKeyValuePairs)
                        {
                            webRequest.Headers.Add(headerKVP.Key, headerKVP.Value);
                        }
                    }

                    // The response is read while the request stream is still open. GetResponse
                    // sends the request and throws a WebException for error status codes, which
                    // the catch below turns into an empty string.
                    using (var stream = webRequest.GetRequestStream())
                    {
                        stream.Write(bytedata, 0, bytedata.Length);

                        using (var resposne = (HttpWebResponse)webRequest.GetResponse())
                        {
                            using (var streamResponse = resposne.GetResponseStream())
                            {
                                // The body is decoded with the system's default encoding, whatever
                                // charset the response declares.
                                responseValue = new StreamReader(streamResponse, Encoding.Default).ReadToEnd();
                            }

                        }
                    }
                    return responseValue;
                }
            }
            catch (Exception ex)
            {
                // Logs the innermost message, or the full exception text when that message is
                // blank, then returns an empty string, so callers cannot tell a failure from an
                // empty reply.
                oLogger.LogErrorMessage("Error while processing HTTPWebRequest " + ((!string.IsNullOrWhiteSpace(ex.GetBaseException().Message))? 
                    (ex.GetBaseException().Message): (ex.ToString())));
                return "";
            }
            finally
            {
                if (webRequest != null)
                {
                    webRequest = null;
                }
            }
        }

    }
}
