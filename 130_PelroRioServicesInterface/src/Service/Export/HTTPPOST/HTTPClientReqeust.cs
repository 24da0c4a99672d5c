/*
 * Sends one outbound HTTP request for a deal, using the endpoint settings of an INTMAP_Settings
 * record, and hands back the reply as text. ExecuteGetMethod is the entry point. It takes the URL
 * and client certificate details from the settings and passes them to WebSealAuthentication. That
 * method builds a handler with an optional client certificate and adds the caller's headers. It
 * then shapes the body from the configured content type or the source file extension, resolves the
 * URL for the deal and dispatches on the configured HTTP method. The success flag comes back
 * through a ref parameter, taken from the status code. The returned string is the response body, a
 * base64 string for PDFs, or exception text. The settings record and logger set in the constructor
 * are shared by every method.
 */
using System;
using System.Linq;
using System.Net.Http;
using PelroRio.NDLib.Core.Com;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using PelroRio.Services.Authentication;
using PelroRio.Services.Interface.DatabaseClass;
using Newtonsoft.Json.Linq;
using System.Security.Authentication;
using System.Xml.Linq;
namespace PelroRio.Services.Interface.Service.Export.HTTPPOST
{
    /// <summary>
    /// Each instance is bound to one settings record and one logger, both fixed at construction.
    /// </summary>
    class HTTPClientReqeust
    {
        /// <summary>
        /// Used by ExecuteGetMethod, GetClient, ConvertFileToBase64 and the inner catch of
        /// WebSealAuthentication; the rest of WebSealAuthentication logs through its logger
        /// argument.
        /// </summary>
        Logger oLogger = null;
        #region Private objects

        /// <summary>
        /// Supplies the URL, certificate path and password, content type, HTTP method and source
        /// file extension that the request code reads; the constructor replaces this default
        /// instance with the caller's record.
        /// </summary>
        DataContracts.INTMAP_Settings oINTMAPSetup = new DataContracts.INTMAP_Settings();

        #endregion Private objects

        #region Constructor

        /// <summary>
        /// Both arguments are stored as given; ExecuteGetMethod and GetClient call the logger
        /// without a null check, so it must be non-null for their error paths.
        /// </summary>
        internal HTTPClientReqeust(DataContracts.INTMAP_Settings _intmap, Logger logger)
        {
            oINTMAPSetup = _intmap;
            this.oLogger = logger;
        }
        #endregion Constructor
       
        /// <summary>
        /// Sends with whatever verb HTTP_Method names, not only GET, and returns true only when a
        /// response with a 2xx status came back. ResponseContent receives the body text, a base64
        /// string for a PDF, or the exception text if sending failed. Header entries become default
        /// request headers on the client.
        /// </summary>
        internal bool ExecuteGetMethod(string dealno, string RequestContent, ref string ResponseContent,Dictionary<string,string> Header = null)
        {
            WebRequestHandler objWebrequestHandler = new WebRequestHandler();
            HttpResponseMessage response = new HttpResponseMessage();
            DecryptKey objDecryptKey = new DecryptKey();
            DB_Common_Function objCommonfunction = new DB_Common_Function(oLogger);
            // Starts false so that an exception inside WebSealAuthentication, which leaves the
            // flag untouched, reports failure to the caller.
            bool returnResult = false;
            try
            {

                // The URL is trimmed here, so a null URL throws before any request is made,
                // reaches the catch below and returns false with ResponseContent unchanged.
                ResponseContent = WebSealAuthentication(oLogger,dealno,RequestContent, oINTMAPSetup.PelroRio_HTTPPOST_Settings.SSLClientCertificatePath, oINTMAPSetup.PelroRio_HTTPPOST_Settings.SSLClientCertificatePassword, oINTMAPSetup.PelroRio_HTTPPOST_Settings.URL.Trim(), Header,ref returnResult);
                return returnResult;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while ExecuteGetMethod " + ex.ToString());
            }
            return false;
        }

        #region Private Methods

        /// <summary>
        /// Builds a client for a certificate file: TLS 1.2, manual certificate selection, no proxy,
        /// and the configured password when one is set. For GET the handler is wrapped in
        /// HTTPGetHandler. With no certificate name a default HttpClient is returned. If loading
        /// the certificate throws, the error is logged and null is returned.
        /// </summary>
        private HttpClient GetClient(string CertificateFileName,string Method="POST")
        {
            HttpClient httpClient = null;

            try
            {
                if (!String.IsNullOrWhiteSpace(CertificateFileName))
                {
                    var handler = new HttpClientHandler
                    {
                        ClientCertificateOptions = ClientCertificateOption.Manual , // Set it to Manual Do not left any options,
                        SslProtocols = SslProtocols.Tls12
                    };
                    if (!string.IsNullOrWhiteSpace(oINTMAPSetup.PelroRio_HTTPPOST_Settings.SSLClientCertificatePassword))
                    {
                        handler.ClientCertificates.Add(new X509Certificate(CertificateFileName, oINTMAPSetup.PelroRio_HTTPPOST_Settings.SSLClientCertificatePassword));
                    }
                    else
                    {
                        handler.ClientCertificates.Add(new X509Certificate(CertificateFileName));
                    }
                    
                    handler.UseProxy = false;

                    if (Method.Trim().ToUpper() == "GET")
                    {
                        httpClient = new HttpClient(new HTTPGetHandler(handler));
                    }
                    else
                    {
                        httpClient = new HttpClient(handler);
                    }
                    
                }
                else
                {
                    httpClient = new HttpClient();
                    
                }
                // Together these two clears leave the new client with no default headers at all.
                httpClient.DefaultRequestHeaders.Accept.Clear();
                httpClient.DefaultRequestHeaders.Clear();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while GetClient "+ ex.ToString());
            }
            return httpClient;
        }
        /// <summary>
        /// Does the actual send and returns the response text, setting result from the status code.
        /// On an exception it returns the exception text and leaves result as the caller passed it
        /// in.
        /// </summary>
        private string WebSealAuthentication(Logger logger,string dealno, string contentData, string certificatePath, string sslcertpassword, string url, Dictionary<string, string> Header, ref bool result)
        {
            WebRequestHandler objWebrequestHandler = new WebRequestHandler();
            // Stays empty unless a content branch below replaces it; multipart and URL-encoded
            // settings leave it empty.
            StringContent httpContent = new StringContent("");

            FormUrlEncodedContent formData = null;
            HttpClient client = null;
            string contentType = "";

            Task<HttpResponseMessage> response = null;
            // Filled only for multipart/form-data settings and posted only by the POST and SEND
            // branches.
            var uploadedFile = new MultipartFormDataContent();

            CommonMethod commonMethod = new CommonMethod();

            try
            {
                if (logger != null) logger.WriteMethodBeginDebugSymbol();
                // Without a certificate path the handler keeps its defaults, including proxy use.
                if (!string.IsNullOrWhiteSpace(certificatePath))
                {
                    if (logger != null) logger.LogDebugMessage("Set Certificate option: Mannual");
                    objWebrequestHandler.ClientCertificateOptions = ClientCertificateOption.Manual;

                    if (logger != null) logger.LogDebugMessage("Set Certificate");
                    // GetClientCert returns null instead of throwing when the file or password is
                    // rejected.
                    objWebrequestHandler.ClientCertificates.Add(GetClientCert(logger,certificatePath.Trim(), sslcertpassword));

                    if (logger != null) logger.LogDebugMessage("Set UseProxy false");
                    objWebrequestHandler.UseProxy = false;
                }
                if (logger != null) logger.LogDebugMessage("Set Create HTTPClient Handler");

                try
                {
                    client = new HttpClient(objWebrequestHandler);

                    // Turns off Expect: 100-continue, so the body goes out without waiting for an
                    // interim server reply.
                    client.DefaultRequestHeaders.ExpectContinue = false;

                    // A header that HttpClient rejects throws inside this loop. The inner catch
                    // then logs it and the remaining headers are skipped, but the request still
                    // goes ahead without them.
                    if (Header != null && Header.Count > 0)
                    {
                        logger.LogDebugMessage("Custom header count: " + Header.Count);
                        foreach (KeyValuePair<string, string> item in Header)
                        {
                            client.DefaultRequestHeaders.Add(item.Key.ToString(), item.Value.ToString());
                        }
                    }

                }
                catch (Exception ex)
                {
                    if (!string.IsNullOrEmpty(ex.GetBaseException().Message))
                    {
                        oLogger.LogErrorMessage("Message : " + ex.GetBaseException().Message);
                    }
                    if (!string.IsNullOrEmpty(ex.StackTrace))
                    {
                        oLogger.LogErrorMessage("StackTrace : " + ex.StackTrace);
                    }
                    oLogger.LogErrorMessage("error : " + ex.ToString());
                }
                // An explicit HTTP_Content_Type wins. The source file extension is used only when
                // that is blank, and a plain string body is the last resort.
                if (!string.IsNullOrWhiteSpace(oINTMAPSetup.PelroRio_HTTPPOST_Settings.HTTP_Content_Type))
                {
                    contentType = oINTMAPSetup.PelroRio_HTTPPOST_Settings.HTTP_Content_Type;
                    if (logger != null) logger.LogDebugMessage("Content Type : " + contentType);

                    // The matching is case-insensitive. Known JSON, XML and text types are
                    // lowercased and then, like unknown types, sent as the content of that type.
                    switch (contentType.ToUpper())
                    {
                        case "APPLICATION/JSON":
                            contentType = "application/json";
                            goto default;
                        case "APPLICATION/XML":
                            contentType = "application/xml";
                            goto default;
                        case "APPLICATION/TEXT":
                            contentType = "application/text";
                            goto default;
                        // Each pair from ConvertJsonToKeyValuePair becomes a named string part,
                        // and blank values are sent as empty parts so the field name still
                        // appears. contentType keeps its configured spelling, which the later
                        // uppercase tests still match.
                        case "MULTIPART/FORM-DATA":
                             
                            List<KeyValuePair<string, string>> docMappingDict = new List<KeyValuePair<string, string>>();

                            foreach (KeyValuePair<string, string> item in new CommonMethod().ConvertJsonToKeyValuePair(logger, contentData))
                            {
                                if (!string.IsNullOrWhiteSpace(item.Value))
                                {
                                    uploadedFile.Add(new StringContent(item.Value), item.Key);
                                }
                                else
                                {
                                    uploadedFile.Add(new StringContent(""), item.Key);
                                }
                            }
                            break;
                        // Pairs from ConvertNestedObjectJsonToKeyValuePair are URL-encoded into
                        // formData. Dictionary.Add throws on a repeated key, which ends the call
                        // through the outer catch with the exception text as the result.
                        case "APPLICATION/X-WWW-FORM-URLENCODED":

                            List<KeyValuePair<string, string>> xwwwwwwwwDocMappingDict = new List<KeyValuePair<string, string>>();
                            xwwwwwwwwDocMappingDict = new CommonMethod().ConvertNestedObjectJsonToKeyValuePair(logger, contentData);

                            Dictionary<string, string> formURLEncodedDict = new Dictionary<string, string>();

                            foreach (KeyValuePair<string, string> item in xwwwwwwwwDocMappingDict)
                            {
                                formURLEncodedDict.Add(item.Key, item.Value);
                                if (oLogger != null) logger.LogDebugMessage(string.Format("key : {0} , Value : {1} ", item.Key, item.Value));
                            }

                            formData = new FormUrlEncodedContent(formURLEncodedDict);
                            break;
                        // Reached directly for unrecognised types and by goto from the three known
                        // ones. For example, a configured "Application/JSON" is sent as trimmed
                        // UTF-8 text with media type application/json. contentData must be
                        // non-null here since it is trimmed.
                        default:
                            httpContent = new StringContent(contentData.Trim(), Encoding.UTF8, contentType.Trim());
                            break;

                    }
                }
                else if (!string.IsNullOrWhiteSpace(oINTMAPSetup.Source_File_Extension))
                {
                    // The extension is trimmed and uppercased, so " json " maps to
                    // application/json; anything other than JSON or XML is labelled
                    // application/text.
                    switch (oINTMAPSetup.Source_File_Extension.Trim().ToUpper())
                    {
                        case "JSON":
                            contentType = "application/json";
                            break;
                        case "XML":
                            contentType = "application/xml";
                            break;
                        default:
                            contentType = "application/text";
                            break;
                    }
                    if (logger != null) logger.LogDebugMessage("Content Type : " + contentType.Trim());
                    httpContent = new StringContent(contentData.Trim(), Encoding.UTF8, contentType.Trim());
                }
                else
                {
                    // With neither setting, StringContent's default text/plain UTF-8 type applies
                    // and contentType stays empty, so the POST switch falls to its default case.
                    httpContent = new StringContent(contentData.Trim());
                }
                string resultString = "";
                // The configured URL is passed with the deal number to TryEvaluateFUDFFromString,
                // and its result replaces the URL used below.
                url = commonMethod.TryEvaluateFUDFFromString(url, dealno, logger);
                if (logger != null) logger.LogDebugMessage("Default Headers count included in HttpClient: " + client.DefaultRequestHeaders.Count());
                if (logger != null) logger.LogDebugMessage("Try to connect WebSeal URL " + url);
                // The verb comes from the settings, not from ExecuteGetMethod's name. A value
                // matching none of the cases sends nothing, returns an empty string and leaves
                // result unchanged; a null value throws into the outer catch.
                switch (oINTMAPSetup.PelroRio_HTTPPOST_Settings.HTTP_Method.ToUpper())
                {
                    case "POST":
                        if (logger != null) logger.LogDebugMessage("HTTP Method : POST");
                        HttpMethod httpPostMethod = HttpMethod.Post;
                        // Picks the body built earlier: the multipart parts, the URL-encoded form,
                        // or httpContent for every other type.
                        switch (contentType.ToUpper())
                        {
                            case "MULTIPART/FORM-DATA":

                                if (logger != null) logger.LogDebugMessage("HTTP Method : MULTIPART/FORM-DATA");
                                response = client.PostAsync(url, uploadedFile);
                                break;
                            case "APPLICATION/X-WWW-FORM-URLENCODED":
                                response = client.PostAsync(url, formData);
                                break;
                            default:
                                if (logger != null) logger.LogDebugMessage("HTTP Method :" + contentType);
                                if (logger != null) logger.LogDebugMessage("HTTP httpContent :" + httpContent.ReadAsStringAsync().Result);

                                response = client.PostAsync(url, httpContent);
                                break;
                        }
                        if (logger != null) logger.LogDebugMessage("Starting response handling changes");
                        // Blocks until the response arrives; a transport failure surfaces here as
                        // an AggregateException and is handled by the outer catch.
                        response.Wait();
                        HttpResponseMessage result_test = response.Result;

                        if (logger != null) logger.LogDebugMessage("HTTP response result: " + result_test);
                        // The body is read only when the response declares a Content-Type, so a
                        // body without one leaves the result string empty. A PDF is returned as
                        // base64 because it is binary, and any other type is read as text.
                        if (result_test != null && result_test.Content.Headers != null && result_test.Content.Headers.ContentType != null)
                        {
                            if (logger != null) logger.LogDebugMessage("Response content type: " + result_test.Content.Headers.ContentType.MediaType);
                            // The comparison is exact and case-sensitive.
                            if (result_test.Content.Headers.ContentType.MediaType == "application/pdf")
                            {
                                resultString = ConvertFileToBase64(result_test, "pdf");
                            }
                            else
                            {
                                resultString = result_test.Content.ReadAsStringAsync().Result;
                            }
                        }
                        // IsSuccessStatusCode is true only for 200 to 299. For example, a 404 sets
                        // result to false while its body is still returned as the string.
                        result = response.Result.IsSuccessStatusCode;
                        if (!string.IsNullOrWhiteSpace(resultString))
                        {
                            if (logger != null) logger.LogDebugMessage("resultString : " + resultString);
                        }
                        else
                        {
                            if (logger != null) logger.LogDebugMessage("resultString : response is blank.");
                        }
                        break;
                    // PUT always sends httpContent, so for multipart or URL-encoded settings it
                    // carries the empty content created at the top.
                    case "PUT":
                        if (logger != null) logger.LogDebugMessage("HTTP Method : PUT");
                        HttpMethod httpPutMethod = HttpMethod.Put;
                        Task<HttpResponseMessage> responsePUT = client.PutAsync(url, httpContent);
                        resultString = responsePUT.Result.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                        result = responsePUT.Result.IsSuccessStatusCode;
                        if (!string.IsNullOrWhiteSpace(resultString))
                        {
                            if (logger != null) logger.LogDebugMessage("resultString : " + resultString);
                        }
                        else
                        {
                            if (logger != null) logger.LogDebugMessage("resultString : response is blank.");
                        }
                        break;

                    // Posts through SendAsync with an explicit request message. Multipart parts
                    // are used for multipart/form-data, otherwise httpContent, which is empty for
                    // URL-encoded settings.
                    case "SEND":
                        if (logger != null) logger.LogDebugMessage("HTTP Method : SEND");

                        var httpRequestMassage = new HttpRequestMessage(HttpMethod.Post, url);
                        if (contentType.ToUpper() == "multipart/form-data".ToUpper())
                        {
                            httpRequestMassage.Content = uploadedFile;
                        }
                        else
                        {
                            httpRequestMassage.Content = httpContent;
                        }

                        Task<HttpResponseMessage> responseSend = client.SendAsync(httpRequestMassage);
                        resultString = responseSend.Result.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                        result = responseSend.Result.IsSuccessStatusCode;
                        if (!string.IsNullOrWhiteSpace(resultString))
                        {
                            if (logger != null) logger.LogDebugMessage("resultString : " + resultString);
                        }
                        else
                        {
                            if (logger != null) logger.LogDebugMessage("resultString : response is blank.");
                        }
                        break;
                    // GET and DELETE send no body, so any content prepared above is ignored.
                    case "GET":
                        if (logger != null) logger.LogDebugMessage("HTTP Method : GET");
                        HttpMethod httpGetMethod = HttpMethod.Get;
                        Task<HttpResponseMessage> responseGet = client.GetAsync(url);
                        resultString = responseGet.Result.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                        result = responseGet.Result.IsSuccessStatusCode;
                        if (!string.IsNullOrWhiteSpace(resultString))
                        {
                            if (logger != null) logger.LogDebugMessage("resultString : " + resultString);
                        }
                        else
                        {
                            if (logger != null) logger.LogDebugMessage("resultString : response is blank.");
                        }
                        break;
                    case "DELETE":
                        if (logger != null) logger.LogDebugMessage("HTTP Method : DELETE");
                        HttpMethod httpDeleteMethod = HttpMethod.Delete;
                        Task<HttpResponseMessage> responseDelete = client.DeleteAsync(url);
                        resultString = responseDelete.Result.Content.ReadAsStringAsync().GetAwaiter().GetResult();

                        result = responseDelete.Result.IsSuccessStatusCode;
                        if (!string.IsNullOrWhiteSpace(resultString))
                        {
                            if (logger != null) logger.LogDebugMessage("resultString : " + resultString);
                        }
                        else
                        {
                            if (logger != null) logger.LogDebugMessage("resultString : response is blank.");
                        }
                        break;
                }
                if (logger != null) logger.LogDebugMessage("Result : " + resultString);
                return resultString;
            }
            catch (Exception ex)
            {
                if (logger != null) logger.LogErrorMessage("Error while " + ex.ToString());

                // The exception text is returned as if it were the response, so callers must use
                // result, not the string, to tell a failure from a reply.
                return ex.ToString();
            }
            finally
            {
                // Logs the method end on every path, including the return from the catch.
                if (logger != null) logger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Reads the whole body as bytes and base64-encodes it; every 3 bytes become 4 characters,
        /// so a 300-byte PDF yields a 400-character string. On failure it logs and returns null,
        /// which then becomes the result string. fileType does not affect the output.
        /// </summary>
        private string ConvertFileToBase64(HttpResponseMessage result, string fileType)
        {
            try
            {
                if (oLogger != null) oLogger.WriteMethodBeginDebugSymbol();
                return Convert.ToBase64String(result.Content.ReadAsByteArrayAsync().Result);
            }

            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in ConvertFileToBase64 " + ex.ToString());
                return null;
            }
            finally
            {
                if (oLogger != null) oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Loads the certificate from the file with the trimmed password. A null password throws in
        /// Trim, and like a bad file or wrong password it is logged and yields null.
        /// </summary>
        private X509Certificate GetClientCert(Logger logger,string filename, string sslcertpassword)
        {
            X509Certificate clientCert = null;
            try
            {
                if (logger != null) logger.WriteMethodBeginDebugSymbol();

                clientCert = new X509Certificate(filename, sslcertpassword.Trim());
                return clientCert;
            }
            catch (Exception ex)
            {
                if (logger != null) logger.LogErrorMessage("Error while adding certificate " + ex.ToString());
                return clientCert;
            }
            finally
            {
                if (logger != null) logger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion Private Methods
    }
}
