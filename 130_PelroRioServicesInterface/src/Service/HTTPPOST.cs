/*
 * Sends deal data to a configured HTTP endpoint and reads back the reply, which can be text or a
 * document saved to disk. Export (or HTTPPOSTExport) builds and writes the HttpWebRequest and
 * stores it in the request field. Import then reads that same request's response, so on one
 * instance Import must follow a send. AuthoriseAndExecute first gets an access token. For the
 * TWOSTEP auth type it runs Export and then Import; otherwise it sends the call itself through an
 * HttpClient from GetClient. RebuildHTTPPostURL fills bracketed tags in the configured URL from
 * database rows keyed by the deal number.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Authentication;
using PelroRio.Services.Interface.DataContracts;
using PelroRio.Services.Interface.DatabaseClass;
using PelroRio.Services.Interface.ExternalMethod;
using PelroRio.Services.Interface.Service;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
namespace PelroRio.Services.Interface.Service
{
    /// <summary>
    /// One instance serves one deal: the deal number, the mapping settings and the last
    /// HttpWebRequest are kept in fields and read by every method.
    /// </summary>
    internal class HTTPPOST
    {
        /// <summary>
        /// Shared logger; every method writes begin and end markers around its work through it.
        /// </summary>
        Logger oLogger;
        /// <summary>
        /// Interface mapping settings. They supply the URL, HTTP method, credentials, encryption
        /// flags, source file extension, output directory and event code.
        /// </summary>
        INTMAP_Settings oIntMap;
        /// <summary>
        /// Set by Export or HTTPPOSTExport and read by Import, which calls GetResponse on it. It is
        /// null until one of those has created it.
        /// </summary>
        HttpWebRequest request;
        /// <summary>
        /// Deal number used in log text, in generated download file names and as the key for URL
        /// tag lookups in RebuildHTTPPostURL.
        /// </summary>
        string STPDealNo = string.Empty;
        string OptionID = string.Empty;
        /// <summary>
        /// HTTP method for Export. It is fixed in the constructor and is never blank after that.
        /// </summary>
        string oRequestType = string.Empty;

        /// <summary>
        /// PelroRio_HTTPPOST_Settings in the supplied settings must be non-null, because
        /// HTTP_Method is read from it straight away.
        /// </summary>
        public HTTPPOST(Logger log, string fnqSTPTradeNo, string fnqOptionID, INTMAP_Settings oIntMapSetup)
        {
            oLogger = log;
            this.STPDealNo = fnqSTPTradeNo;
            this.OptionID = fnqSTPTradeNo;
            oIntMap = new INTMAP_Settings();
            oIntMap = oIntMapSetup;
            // A blank or whitespace-only configured method falls back to POST. For example, "put"
            // is kept as given and upper-cased later in Export.
            if (!(string.IsNullOrWhiteSpace(oIntMap.PelroRio_HTTPPOST_Settings.HTTP_Method)))
            {
                oRequestType = oIntMap.PelroRio_HTTPPOST_Settings.HTTP_Method;
            }
            else
            {
                oRequestType = "POST";
            }
        }

        /// <summary>
        /// Sends data and reads the reply in one call, always as POST, whatever method is
        /// configured. It returns true only when the reply body is non-blank. errorCode and
        /// errorDescription are set only when a response object is obtained.
        /// </summary>
        internal bool HTTPPOSTExport(string url, string data, string dataFormat, ref string responseContent, ref string errorCode, ref string errorDescription)
        {
            HttpWebResponse response = null;
            StreamReader reader = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // ContentLength below must count bytes, not characters. For example, "é" is one
                // character but two UTF-8 bytes.
                byte[] dataBytes = Encoding.UTF8.GetBytes(data);

                request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";

                // The match ignores case, so "json" selects application/json. Any other value,
                // such as "CSV", is sent as application/xml. A null dataFormat throws here and
                // ends in the catch, which returns false.
                switch (dataFormat.ToUpper())
                {
                    case "XML":
                        request.ContentType = "application/xml";
                        break;
                    case "JSON":
                        request.ContentType = "application/json";
                        break;
                    default:
                        request.ContentType = "application/xml";
                        break;
                }

                if (url.Contains("https://"))
                {
                    oLogger.LogInformationMessage("Use secured connection");
                    request.UseDefaultCredentials = true;
                    request.KeepAlive = true;
                    request.Credentials = CredentialCache.DefaultCredentials;
                }
                else
                {
                    oLogger.LogInformationMessage("Use non-secured connection");
                }
                // HttpWebRequest needs ContentLength set before the request stream is opened. It
                // must equal the number of bytes written next.
                request.ContentLength = dataBytes.Length;
                Stream requestStream = request.GetRequestStream();
                requestStream.Write(dataBytes, 0, dataBytes.Length);
                requestStream.Close();

                // For error statuses such as 404 or 500, GetResponse throws WebException. The
                // catch then returns false and leaves errorCode and errorDescription as they were.
                response = (HttpWebResponse)request.GetResponse();
                errorDescription = response.StatusDescription;
                errorCode = response.StatusCode.ToString();
                reader = new StreamReader(response.GetResponseStream());
                // The reply is HTML-decoded before it is logged and returned. For example,
                // "&lt;a&gt;" comes back as "<a>".
                responseContent = HttpUtility.HtmlDecode(reader.ReadToEnd());
                // A successful status with an empty body, such as 204, still returns false.
                if (!string.IsNullOrWhiteSpace(responseContent))
                {
                    oLogger.LogInformationMessage("Response Data : " + responseContent);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Only the innermost exception message is logged; the stack trace is not.
                oLogger.LogErrorMessage("Error while HTTPPOSTEXPORT " + ex.GetBaseException().Message);
                return false;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /*
         Export message server to server
        */
        internal bool Export(string targetContent, ref string errorMsg, ref string StatusCode, ref string StatusDesccription, Dictionary<string, string> Header = null)
        {
            // Writes the request body for Import to collect later. It returns true once the body
            // is written, without reading any reply. errorMsg is set only on failure. Exceptions
            // other than WebException and ProtocolViolationException, such as those rethrown by
            // RebuildHTTPPostURL or a null targetContent, leave this method uncaught.
            string postData = string.Empty;
            byte[] dataBytes;
            CommonMethod oCommonMethod = new CommonMethod();
            string fullUri = string.Empty;
            string UserName = string.Empty;
            string Password = string.Empty;
            string EncryptedUserPass = string.Empty;
            DecryptKey oDescrypt = new DecryptKey();
            string basicString = string.Empty;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The status outputs are cleared first, so a successful call returns them empty.
                StatusDesccription = "";
                StatusCode = "";
                // Only leading whitespace is removed. For example, "  <a/>" becomes "<a/>", and
                // trailing whitespace is still sent.
                postData = targetContent.TrimStart();
                oLogger.LogDebugMessage("postData : " + postData);

                //external dll data encryption logic
                if(oIntMap.FTDP_ExtEncryptionToDataYN)
                {
                    // When external encryption is on, the encrypted text is what gets sent, and
                    // its UTF-8 length becomes ContentLength.
                    dataBytes = Encoding.UTF8.GetBytes(oDescrypt.ExternalEncryptData(oLogger, postData, oIntMap.FTDP_ExtEncryptionKey));
                }
                else
                {
                    dataBytes = Encoding.UTF8.GetBytes(postData);
                }
                
                // Bracketed tags in the configured URL are replaced before the request object is
                // created. A tag that cannot be resolved throws out of Export.
                fullUri = oIntMap.PelroRio_HTTPPOST_Settings.URL.Trim();

                oLogger.LogDebugMessage("FTDP_ID " + oIntMap.FTDP_Id.ToString());
                oLogger.LogDebugMessage("HTTP POST URL : " + fullUri);
                RebuildHTTPPostURL(ref fullUri);
                oLogger.LogDebugMessage("Rebuild -> HTTP POST URL : " + fullUri);

                //Create web request object
                request = (HttpWebRequest)WebRequest.Create(fullUri);

                // Add request headers
                if (Header != null && Header.Count > 0)
                {
                    // Caller headers are added before Authorization is set below, so a
                    // caller-supplied Authorization header is overwritten when credentials are
                    // configured.
                    oLogger.LogInformationMessage("Adding request headers.");
                    foreach (KeyValuePair<string, string> entry in Header)
                    {
                        request.Headers.Add(entry.Key, entry.Value);
                    }
                }

                // Basic authentication is used only when both user name and password are
                // configured. The stored password is decrypted with the user name as an input.
                if (!string.IsNullOrWhiteSpace(oIntMap.PelroRio_HTTPPOST_Settings.UserName) && !string.IsNullOrWhiteSpace(oIntMap.PelroRio_HTTPPOST_Settings.Password))
                {
                    UserName = oIntMap.PelroRio_HTTPPOST_Settings.UserName;
                    Password = oDescrypt.GetDescryptValue(oLogger, UserName, oIntMap.PelroRio_HTTPPOST_Settings.Password);
                    // Encoding.Default is the platform default encoding, so non-ASCII credentials
                    // depend on the host. For example, "a" and "b" give "a:b", which encodes to
                    // "YTpi".
                    basicString = Convert.ToBase64String(Encoding.Default.GetBytes(UserName + ":" + Password));
                    if (request.Headers.Get("Authorization") != null)
                        request.Headers.Set("Authorization", "Basic " + basicString);
                    else
                    { request.Headers.Set("Authorization", "Basic " + basicString); }
                    // PreAuthenticate tells the request to send the Authorization header on the
                    // first attempt.
                    request.PreAuthenticate = true;
                }

                request.Method = oRequestType == null ? "POST" : oRequestType.ToUpper();
                // A null extension falls to the default branch, so anything other than JSON is
                // sent as application/xml.
                switch (oIntMap.Source_File_Extension?.ToUpper())
                {
                    case "XML":
                        request.ContentType = "application/xml";
                        break;
                    case "JSON":
                        request.ContentType = "application/json";
                        break;
                    default:
                        request.ContentType = "application/xml";
                        break;
                }
                // This only chooses the log text. It checks the configured URL, not the rebuilt
                // one.
                if (oIntMap.PelroRio_HTTPPOST_Settings.URL.Contains("https://"))
                {
                    oLogger.LogInformationMessage("Use secured connection");
                }
                else
                {
                    oLogger.LogInformationMessage("Use non-secured connection");
                }
                // ServicePointManager is process-wide. From here on, CertificateValidationCallBack
                // judges the server certificate of every HttpWebRequest in the application, not
                // just this one.
                ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CertificateValidationCallBack);
                // For GET, a body is written only when postData has content. An empty GET goes out
                // with no request stream at all.
                if (!string.IsNullOrWhiteSpace(oRequestType) && oRequestType.ToUpper() == "GET")
                {
                    if (!string.IsNullOrWhiteSpace(postData))
                    {
                        request.ContentLength = dataBytes.Length;
                        Stream requestStream = request.GetRequestStream();
                        requestStream.Write(dataBytes, 0, dataBytes.Length);
                        requestStream.Close();
                    }
                }
                else
                {
                    // For every other method, the stream is always opened. An empty body is sent
                    // with ContentLength 0.
                    request.ContentLength = dataBytes.Length;
                    Stream requestStream = request.GetRequestStream();
                    requestStream.Write(dataBytes, 0, dataBytes.Length);
                    requestStream.Close();
                }
                // Success here means only that the body was written. The server reply is read
                // later by Import through the request field.
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STPDealNo + "' exported successfully.");
                return true;
            }
            catch (WebException ex)
            {

                // A WebException at this point comes from opening or writing the request stream,
                // for example a connection or TLS failure.
                oLogger.LogErrorMessage("Error while Export HTTPPOST message for deal no " + STPDealNo + " Error : " + ex.GetBaseException().Message);
                if (ex.Message != null)
                {
                    if (ex.Status.ToString() != null)
                    {
                        StatusCode = "";
                        StatusDesccription = "";

                        // The CommonMethod helper fills StatusCode and StatusDesccription from the
                        // exception, and these go into errorMsg below.
                        oCommonMethod.GetFenicsErrorDescription(ex, ref StatusCode, ref StatusDesccription);

                    }
                    oLogger.LogErrorMessage(string.Format(" HttpsPost: Request error , Export failed " + Convert.ToString(ex.ToString()), STPDealNo));
                    oLogger.LogErrorMessage(string.Format(" HttpsPost: Request error , Status Code " + StatusCode, STPDealNo));
                    oLogger.LogErrorMessage(string.Format(" HttpsPost: Request error , Status Description " + StatusDesccription, STPDealNo));
                }
                // If the helper left both values empty, the message still reads with blank code
                // and description.
                errorMsg = "Error while exporting trade message to Webservice . status code : " + StatusCode + " description : " + StatusDesccription;
                return false;
            }
            catch (ProtocolViolationException ex)
            {
                // ProtocolViolationException is what HttpWebRequest raises when the body or
                // headers do not suit the request. It is reported through errorMsg and returns
                // false.
                oLogger.LogErrorMessage("Error while Export HTTPPOST message for deal no " + STPDealNo + " Error : " + ex.GetBaseException().Message);
                errorMsg = "Error while exporting trade message to Webservice . description : " + ex.Message;
                return false;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        private void RebuildHTTPPostURL(ref string HTTPPostURL)
        {
            // The pattern matches from "[" to the next "]", without nesting. For example,
            // "a/[X:T:F]/b/[Y:U:G]" yields two tags.
            string pattern = "\\[[^\\]]*\\]";
            List<string> urlFunctionTagList = new List<string>();
            DB_Common_Function dbCommobFunction = null;
            string innerTagValue = string.Empty;
            string filterFieldName = string.Empty;
            DataSet dsData = new DataSet();
            string url = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                foreach (Match m in Regex.Matches(HTTPPostURL, pattern, RegexOptions.Multiline))
                {
                    // A match without quantified groups has exactly one capture, so each tag is
                    // added once. The same tag text written twice in the URL is added twice.
                    foreach (Capture capture in m.Captures)
                        urlFunctionTagList.Add(capture.Value.Trim());
                }
                // With no tags, no database object is created and the URL is left as it was.
                if (urlFunctionTagList.Count > 0)
                {

                    dbCommobFunction = new DB_Common_Function(oLogger);
                    foreach (string functionSplitTag in urlFunctionTagList)
                    {
                        url = "";
                        innerTagValue = "";
                        filterFieldName = "";
                        url = functionSplitTag;
                        // After the brackets are removed, the tag must split on ":" into exactly
                        // three parts. The first part is ignored. For example, "F:DEALS:REF" gives
                        // table "DEALS" and column "REF", while "DEALS:REF" throws.
                        url = url.Replace("[", "").Replace("]", "");
                        if (url.Split(Convert.ToChar(":")).Length == 3)
                        {

                            innerTagValue = Convert.ToString(url.Split(Convert.ToChar(":"))[1]);
                            filterFieldName = Convert.ToString(url.Split(Convert.ToChar(":"))[2]);
                        }
                        else
                        {
                            throw new Exception("Function tag format is invalid");
                        }
                        // The DataSet acts as a cache for this call. Several tags naming the same
                        // table cause a single database fetch.
                        if (!dsData.Tables.Contains(innerTagValue))
                        {
                            dbCommobFunction.DB_GetFunctionDataFromDb(ref dsData, innerTagValue, STPDealNo);
                        }
                        // If the fetch did not add a table with that name, the tag is left in the
                        // URL unchanged and no error is raised.
                        if (dsData.Tables.Contains(innerTagValue))
                        {
                            if (dsData.Tables[innerTagValue].Rows.Count > 0)
                            {
                                // Every occurrence of the tag text is replaced. A column name
                                // missing from the table throws, and that exception is logged and
                                // rethrown below.
                                HTTPPostURL = HTTPPostURL.Replace(functionSplitTag, Convert.ToString(dsData.Tables[innerTagValue].Rows[0][filterFieldName]));
                            }
                            else
                            {
                                // A table with no rows stops the whole rebuild, so the request is
                                // never created.
                                throw new Exception("No Data found for HTTPPOST URL");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and then passed to the caller. Export and
                // AuthoriseAndExecute both let it leave without returning false.
                if (ex.GetBaseException().Message != null)
                {
                    oLogger.LogErrorMessage("Error while RebuildHTTPPostURL " + ex.GetBaseException().Message);
                }
                else
                {
                    oLogger.LogErrorMessage("Error while RebuildHTTPPostURL " + ex.ToString());
                }
                throw ex;
            }
            finally
            {
                // The cache is dropped, so each call queries the database again.
                dsData = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns targetFileName unchanged when it is non-blank; the extension argument is then
        /// ignored. Otherwise it builds directory\deal_yyyyMMdd_HHmmss.extension. For example, deal
        /// "D1", directory "C:\out" and "pdf" give "C:\out\D1_" followed by the date, "_", the time
        /// and ".pdf".
        /// </summary>
        internal string GetAPIDownloadTargetFileName(string targetFileName, string outputDirPath, string extension)
        {
            string downloadFilePath = string.Empty;
            if (string.IsNullOrWhiteSpace(targetFileName))
            {
                if (!string.IsNullOrWhiteSpace(outputDirPath))
                {
                    // A backslash is appended without checking, so a directory already ending in
                    // "\" gives a doubled separator.
                    downloadFilePath = outputDirPath + "\\";
                }
                else
                {
                    // With no output directory, the file goes next to the current log file.
                    downloadFilePath = Path.GetDirectoryName(oLogger.LogFileName) + "\\";
                }

                // Without a deal number, a 32-character hex GUID with no hyphens takes its place
                // in the name.
                if (!string.IsNullOrWhiteSpace(STPDealNo))
                    downloadFilePath += STPDealNo + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + "." + extension;
                else
                    downloadFilePath += Guid.NewGuid().ToString().Replace("-", "") + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + "." + extension;
            }
            else
            {
                downloadFilePath = targetFileName;
            }
            return downloadFilePath;
        }

        /// <summary>
        /// Saves the stream to the given path, then records the saved bytes in an audit table. It
        /// returns true only when the audit call reports success. Any exception is logged and
        /// returns false.
        /// </summary>
        internal bool DownloadFileFromAPIResponse(string downloadFilePath, Stream dataStream)
        {
            string fileType = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // fileType is used only in the log message. For example, ".xlsm" gives "EXCEL",
                // and extensions not listed leave it empty.
                switch (Path.GetExtension(downloadFilePath).TrimStart('.').ToUpper())
                {
                    case "PDF":
                        fileType = "PDF";
                        break;
                    case "XLSX":
                    case "XLSB":
                    case "XLS":
                    case "XLSM":
                        fileType = "EXCEL";
                        break;
                }
                // File.Create overwrites an existing file. The copy starts at the stream's current
                // position, and the using block closes the file before it is read back.
                using (FileStream file = File.Create(downloadFilePath))
                {
                    dataStream.CopyTo(file);
                    oLogger.LogDebugMessage(string.Format("{1} file saved at {0} path.", downloadFilePath, fileType));
                }
                // The whole file is read back into memory for the audit, so its size is limited by
                // available memory.
                if (File.Exists(downloadFilePath))
                {
                    DB_Common_Function dbObj = new DB_Common_Function(oLogger);
                    if (dbObj.DB_APIDocAuditInDocgenTracking(downloadFilePath, STPDealNo, File.ReadAllBytes(downloadFilePath), oIntMap.Event_Code, "", "pdf"))
                    {
                        oLogger.LogDebugMessage("API Docgen tracking audit successful.");
                        return true;
                    }
                    else
                    {
                        oLogger.LogDebugMessage("API Docgen tracking audit failed.");
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while DownloadFileFromAPIResponse " + ex.ToString());
                return false;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /*
         Import Implementation
        */
        internal bool Import(ref string responseContent, ref string errorMsg, ref string errorCode, ref string errorDescription, ref bool IsHTTP200OK, string targetFileName = "")
        {
            // Reads the reply to the request prepared earlier by Export or HTTPPOSTExport on this
            // instance. Text bodies are returned in responseContent. PDF and Excel bodies are
            // written to a file, leaving responseContent empty, so those cases return false.
            // IsHTTP200OK tells whether the status was exactly 200.
            HttpWebResponse response = null;
            StreamReader reader = null;
            Stream responseStream = null;
            string StatusDescription = "";
            string StatusCode = "";
            CommonMethod oCommonMethod = new CommonMethod();
            string downloadFilePath = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Cleared first, so any path that reads no body returns an empty string.
                responseContent = string.Empty;
                oLogger.LogDebugMessage("GetResponse -> START");
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException e)
                {
                    // e.Response is null when no reply came at all, for example on a DNS or
                    // connection failure. Import then returns false.
                    response = (HttpWebResponse)e.Response;
                    // When the server answered with an error status such as 404, the exception
                    // carries that reply. Its body is then read below with IsHTTP200OK set to
                    // false.
                    if (response == null)
                    {
                        oLogger.LogErrorMessage("Error while get response " + e.Message);
                    }
                    else if (!string.IsNullOrWhiteSpace(response.StatusDescription))
                    {
                        oLogger.LogErrorMessage("Error while get response " + response.StatusDescription);
                    }
                }
                catch (Exception ex)
                {
                    // If no send ran first, request is null. The resulting exception lands here
                    // and leads to the no-response path below.
                    oLogger.LogErrorMessage("Error while get response " + ex.ToString());
                }
                oLogger.LogDebugMessage("GetResponse -> END");
                if (response == null)
                {
                    errorMsg = "Import failed as no response was received for deal no " + STPDealNo;
                    oLogger.LogErrorMessage(errorMsg);
                    return false;
                }
                StatusDescription = response.StatusDescription;
                StatusCode = response.StatusCode.ToString();
                oLogger.LogInformationMessage("HTTPWebResponse Status :  " + StatusCode + " Status Description : " + StatusDescription);
                // Only 200 counts. For example, 201 or 202 still sets IsHTTP200OK to false even
                // though the body is read.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    oLogger.LogInformationMessage("Status Code : OKEY!!!");
                    IsHTTP200OK = true;
                }
                else
                {
                    IsHTTP200OK = false;
                }

                oLogger.LogDebugMessage("GetResponseStream -> START");
                responseStream = response.GetResponseStream();
                oLogger.LogDebugMessage("GetResponseStream -> END");
                if (!string.IsNullOrWhiteSpace(response.ContentType))
                    oLogger.LogDebugMessage("response.ContentType -> " + response.ContentType);
                // This is an exact string match. A header such as "application/json;
                // charset=utf-8" does not match "application/json" and is handled by the default
                // branch.
                switch (response.ContentType)
                {
                    case "application/pdf":
                        if (oIntMap != null)
                        {
                            try
                            {
                                // A file save failure is logged and does not stop the method.
                                // Because responseContent stays empty, Import returns false either
                                // way.
                                downloadFilePath = GetAPIDownloadTargetFileName(targetFileName, oIntMap.Output_Directory_Path, "pdf");
                                if (DownloadFileFromAPIResponse(downloadFilePath, responseStream))
                                {
                                    oLogger.LogDebugMessage(string.Format("File {0} download successfully.", downloadFilePath));
                                }
                            }
                            catch (Exception ex)
                            {
                                oLogger.LogErrorMessage(string.Format("Error while PDF file writing at {0}. Error : {1} ", downloadFilePath, ex.ToString()));
                            }
                        }
                        break;
                    case "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet":
                        if (oIntMap != null)
                        {
                            try
                            {
                                // Same handling as the PDF branch, with an xlsx extension for
                                // generated names.
                                downloadFilePath = GetAPIDownloadTargetFileName(targetFileName, oIntMap.Output_Directory_Path, "xlsx");
                                if (DownloadFileFromAPIResponse(downloadFilePath, responseStream))
                                {
                                    oLogger.LogDebugMessage(string.Format("File {0} download successfully.", downloadFilePath));
                                }
                            }
                            catch (Exception ex)
                            {
                                oLogger.LogErrorMessage(string.Format("Error while PDF file writing at {0}. Error : {1} ", downloadFilePath, ex.ToString()));
                            }
                        }
                        break;
                    case "application/vnd.ms-excel.sheet.binary.macroEnabled.12":
                        if (oIntMap != null)
                        {
                            try
                            {
                                // Same handling, with an xlsb extension.
                                downloadFilePath = GetAPIDownloadTargetFileName(targetFileName, oIntMap.Output_Directory_Path, "xlsb");
                                if (DownloadFileFromAPIResponse(downloadFilePath, responseStream))
                                {
                                    oLogger.LogDebugMessage(string.Format("File {0} download successfully.", downloadFilePath));
                                }
                            }
                            catch (Exception ex)
                            {
                                oLogger.LogErrorMessage(string.Format("Error while PDF file writing at {0}. Error : {1} ", downloadFilePath, ex.ToString()));
                            }
                        }
                        break;
                    case "application/vnd.ms-excel":
                        if (oIntMap != null)
                        {
                            try
                            {
                                // Same handling, with an xls extension.
                                downloadFilePath = GetAPIDownloadTargetFileName(targetFileName, oIntMap.Output_Directory_Path, "xls");
                                if (DownloadFileFromAPIResponse(downloadFilePath, responseStream))
                                {
                                    oLogger.LogDebugMessage(string.Format("File {0} download successfully.", downloadFilePath));
                                }
                            }
                            catch (Exception ex)
                            {
                                oLogger.LogErrorMessage(string.Format("Error while PDF file writing at {0}. Error : {1} ", downloadFilePath, ex.ToString()));
                            }
                        }
                        break;
                    case "application/vnd.ms-excel.sheet.macroEnabled.12":
                        if (oIntMap != null)
                        {
                            try
                            {
                                // Same handling, with an xlsm extension.
                                downloadFilePath = GetAPIDownloadTargetFileName(targetFileName, oIntMap.Output_Directory_Path, "xlsm");
                                if (DownloadFileFromAPIResponse(downloadFilePath, responseStream))
                                {
                                    oLogger.LogDebugMessage(string.Format("File {0} download successfully.", downloadFilePath));
                                }
                            }
                            catch (Exception ex)
                            {
                                oLogger.LogErrorMessage(string.Format("Error while PDF file writing at {0}. Error : {1} ", downloadFilePath, ex.ToString()));
                            }
                        }
                        break;
                    case "application/json":
                        oLogger.LogDebugMessage("application/json : ");
                        // JSON is returned as sent, without HTML decoding.
                        if (oIntMap != null)
                        {
                            reader = new StreamReader(responseStream);
                            responseContent = reader.ReadToEnd();
                            oLogger.LogDebugMessage("response : " + responseContent);
                        }
                        break;
                    default:
                        oLogger.LogDebugMessage("Default : ");
                        reader = new StreamReader(responseStream);
                        // All other text replies are HTML-decoded. For example, "&amp;" becomes
                        // "&".
                        responseContent = HttpUtility.HtmlDecode(reader.ReadToEnd());
                        break;
                }
                // The result depends only on a non-blank body, not on the status code. An error
                // reply with a body still returns true, with IsHTTP200OK false.
                if (!string.IsNullOrWhiteSpace(responseContent))
                {
                    oLogger.LogInformationMessage("Response received for deal no " + STPDealNo + " : " + responseContent);
                    return true;
                }
                else
                {
                    oLogger.LogInformationMessage("Response not received for deal no " + STPDealNo);
                    return false;
                }
            }
            catch (WebException ex)
            {
                // GetResponse failures are handled by the inner catches. This catch covers
                // WebExceptions raised later while reading the reply, and takes the error body
                // from the exception's response.
                oLogger.LogErrorMessage("Error while Export HTTPPOST message for deal no " + STPDealNo + " Error : " + ex.GetBaseException().Message);

                if (ex.Status.ToString() != null)
                {
                    StatusCode = "";
                    StatusDescription = "";
                    responseStream = ex.Response.GetResponseStream();
                    reader = new StreamReader(responseStream);
                    responseContent = HttpUtility.HtmlDecode(reader.ReadToEnd());

                    // StatusCode and StatusDescription are filled from the exception and used in
                    // errorMsg.
                    oCommonMethod.GetFenicsErrorDescription(ex, ref StatusCode, ref StatusDescription);
                }
                errorMsg = string.Empty;
                errorMsg = string.Format("Import failed due to status code : {0} and status description : {1}", StatusCode, StatusDescription);
                oLogger.LogErrorMessage(string.Format(" HttpsPost: Response error , Import failed " + Convert.ToString(ex.ToString()), STPDealNo));
                oLogger.LogErrorMessage(string.Format(" HttpsPost: Response error , Status Code " + StatusCode, STPDealNo));
                oLogger.LogErrorMessage(string.Format(" HttpsPost: Response error , Status Description " + StatusDescription, STPDealNo));
                return false;
            }
            finally
            {
                // Only local references are cleared here.
                oCommonMethod = null;
                response = null;
                responseStream = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /*
         Multilayered work
        */
        internal bool AuthoriseAndExecute(ref string RequestContent, string CertificateFileName, InterfaceParams _objPostTradeRequestParams, ref string responseContent, Dictionary<string, string> Header = null)
        {
            // Sends RequestContent with an access token and returns true on success. TWOSTEP wraps
            // the token into the message and reuses Export and Import. Other auth types send the
            // call through HttpClient and return its IsSuccessStatusCode. responseContent is set
            // from the reply, and exceptions are logged and rethrown.
            string AccessToken = string.Empty;
            string errorMsg = string.Empty;
            string errorCode = string.Empty;
            string errorDescription = string.Empty;
            string StatusCode = string.Empty;
            string StatusDescription = string.Empty;
            CommonMethod oCommonMethod = new CommonMethod();
            DecryptKey oDescrypt = new DecryptKey();
            string downloadFilePath = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogInformationMessage("Certificate File Name: " + CertificateFileName);
                AuthenticationService objAuth;
                objAuth = new AuthenticationService(oLogger);

                #region builut URL
                // The rebuilt URL must be absolute. A relative or malformed result makes new Uri
                // throw UriFormatException, which is rethrown.
                string fullUrl = oIntMap.PelroRio_HTTPPOST_Settings.URL.Trim();
                RebuildHTTPPostURL(ref fullUrl);
                oLogger.LogInformationMessage("Final URL: " + fullUrl);

                var uri = new Uri(fullUrl);
                #endregion
                HttpResponseMessage response = new HttpResponseMessage();
                HttpContent cContent = null;

                // The auth type is compared ignoring case, so "twostep" also takes this path.
                if (oIntMap.PelroRio_HTTPPOST_Settings.AuthParams.Auth_Type.ToUpper() == "TWOSTEP")
                {
                    // Home_Entity_ID goes through Convert.ToInt16, so only -32768 to 32767 are
                    // accepted. For example, "40000" throws OverflowException.
                    AccessToken = objAuth.GetAccessToken(_objPostTradeRequestParams.Product_Code, _objPostTradeRequestParams.Template_Code, _objPostTradeRequestParams.Event_Code, (int)Convert.ToInt16(_objPostTradeRequestParams.Home_Entity_ID));
                    // An empty token stops here with false and sends nothing. RequestContent is
                    // replaced by the JSON wrapper returned from GenerateJsonMessage, and the
                    // caller sees it through ref.
                    if (!string.IsNullOrWhiteSpace(AccessToken))
                        RequestContent = oCommonMethod.GenerateJsonMessage(AccessToken, "", RequestContent, oLogger);
                    else
                        return false;
                    // Caller headers go to Export. True needs both a successful send and a
                    // non-blank reply from Import, whatever the status code.
                    if (Export(RequestContent, ref errorMsg, ref StatusCode, ref StatusDescription, Header))
                    {
                        bool isSuccess = false;
                        oLogger.LogDebugMessage("Message export successful.");
                        if (Import(ref responseContent, ref errorMsg, ref errorCode, ref errorDescription, ref isSuccess))
                        {
                            oLogger.LogDebugMessage("Response consumed successful.");
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    #region create http clint
                    // In this branch the token is not checked, so an empty token is still placed
                    // in the Authorization header.
                    AccessToken = objAuth.GetAccessToken(_objPostTradeRequestParams.Product_Code, _objPostTradeRequestParams.Template_Code, _objPostTradeRequestParams.Event_Code, (int)Convert.ToInt16(_objPostTradeRequestParams.Home_Entity_ID));

                    // The client is disposed at the end of the using block. By then the response
                    // must already have been fetched.
                    using (HttpClient client = GetClient(CertificateFileName, oIntMap.PelroRio_HTTPPOST_Settings.HTTP_Method))
                    {
                        client.DefaultRequestHeaders.Accept.Clear();
                        client.DefaultRequestHeaders.Clear();
                        #region  request row to be inserted
                        // A blank or JSON extension sends JSON and XML sends XML. Any other
                        // extension leaves cContent null, so POST or PUT goes out with no body.
                        if (String.IsNullOrEmpty(oIntMap.Source_File_Extension) || oIntMap.Source_File_Extension.ToUpper() == "JSON")
                        {
                            if (oIntMap.FTDP_ExtEncryptionToDataYN)
                            {
                                string requestInJason;
                                if (!String.IsNullOrEmpty(RequestContent))
                                {
                                    requestInJason = oDescrypt.ExternalEncryptData(oLogger, RequestContent, oIntMap.FTDP_ExtEncryptionKey);
                                }
                                else
                                {
                                    // An empty request becomes "[]". The XML branch below uses the
                                    // same placeholder.
                                    requestInJason = "[]";
                                }
                                cContent = new StringContent(requestInJason, Encoding.UTF8, "application/json");
                            }
                            else
                            {
                                string requestInJason;
                                if (!String.IsNullOrEmpty(RequestContent))
                                {
                                    requestInJason = RequestContent;
                                }
                                else
                                {
                                    requestInJason = "[]";
                                }
                                cContent = new StringContent(requestInJason, Encoding.UTF8, "application/json");
                            }
                        }
                        else if (oIntMap.Source_File_Extension.ToUpper() == "XML")
                        {
                            if (oIntMap.FTDP_ExtEncryptionToDataYN)
                            {
                                string RequestXML = string.Empty;
                                if (!String.IsNullOrEmpty(RequestContent))
                                {
                                    RequestXML = oDescrypt.ExternalEncryptData(oLogger, RequestContent, oIntMap.FTDP_ExtEncryptionKey);
                                }
                                else
                                {
                                    RequestXML = "[]";
                                }
                                cContent = new StringContent(RequestXML, Encoding.UTF8, "application/xml");
                            }
                            else
                            {
                                string RequestXML = string.Empty;
                                if (!String.IsNullOrEmpty(RequestContent))
                                {
                                    RequestXML = RequestContent;
                                }
                                else
                                {
                                    RequestXML = "[]";
                                }
                                cContent = new StringContent(RequestXML, Encoding.UTF8, "application/xml");
                            }
                        }
                        #endregion
                        // Every response type is accepted, with English as the preferred language.
                        client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("*/*"));
                        client.DefaultRequestHeaders.AcceptLanguage.Add(new StringWithQualityHeaderValue("en"));

                        // BASIC puts the token itself after "Basic". OAUTH, OAUTH1 and any other
                        // value send it as a Bearer token.
                        if (!String.IsNullOrEmpty(oIntMap.PelroRio_HTTPPOST_Settings.AuthParams.Auth_Type))
                        {
                            switch (oIntMap.PelroRio_HTTPPOST_Settings.AuthParams.Auth_Type.ToUpper())
                            {
                                case "OAUTH":
                                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", AccessToken);
                                    break;
                                case "OAUTH1":
                                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", AccessToken);
                                    break;
                                case "BASIC":
                                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", AccessToken);
                                    break;
                                default:
                                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", AccessToken);
                                    break;
                            }
                        }
                        // The token is masked in the log; only whether it exists is shown.
                        oLogger.LogDebugMessage(string.Format("AccessToken : {0}", string.IsNullOrWhiteSpace(AccessToken) ? "not available" : "******"));
                        oLogger.LogDebugMessage(string.Format("Authorization : {0}", oIntMap.PelroRio_HTTPPOST_Settings.AuthParams.Auth_Type.ToUpper()));
                        #region For encryption header
                        // A configured Authorization_Request adds three signed headers. Their
                        // signature is a SHA-256 based hash, from the DecryptKey helper, of a new
                        // GUID, the timestamp and the token, joined without separators.
                        if (oIntMap.PelroRio_HTTPPOST_Settings != null && oIntMap.PelroRio_HTTPPOST_Settings.AuthParams != null && !string.IsNullOrWhiteSpace(oIntMap.PelroRio_HTTPPOST_Settings.AuthParams.Authorization_Request))
                        {
                            string requestTimeStamp = "";
                            string SttingToBeEncrypt = "";
                            var randomGuid = Guid.NewGuid();
                            var ref_requestId = randomGuid.ToString();
                            var now = DateTime.Now;
                            // For example, 14:05 gives the time part "1405 PM" after the date.
                            requestTimeStamp = now.ToString("MM/dd/yyyy HHmm tt");
                            SttingToBeEncrypt = ref_requestId + requestTimeStamp + AccessToken;
                            // A new dictionary replaces any headers the caller passed in, so they
                            // are not sent on this path.
                            Header = new Dictionary<string, string>();
                            Header.Add("x-cbc-session-id", Guid.NewGuid().ToString());
                            Header.Add("x-cbc-req-dt", requestTimeStamp);
                            Header.Add("x-cbc-signature", DecryptKey.ExternalEncryptDataHashSha256(oLogger, SttingToBeEncrypt));
                        }
                        #endregion
                        // Add request headers
                        if (Header != null && Header.Count > 0)
                        {
                            // These become default headers, so they go with the single request
                            // this client makes.
                            foreach (KeyValuePair<string, string> entry in Header)
                            {
                                client.DefaultRequestHeaders.Add(entry.Key, entry.Value);
                                oLogger.LogDebugMessage(string.Format(" Key : {0} , Value : {1} ", entry.Key, entry.Value));
                            }
                        }
                        oLogger.LogInformationMessage(string.Format("Generating response."));
                        if (!string.IsNullOrWhiteSpace(oIntMap.PelroRio_HTTPPOST_Settings.HTTP_Method))
                        {
                            // The method match ignores case. "SEND" is sent as POST, and any
                            // other value sends nothing and returns false.
                            switch (oIntMap.PelroRio_HTTPPOST_Settings.HTTP_Method.ToUpper())
                            {
                                case "POST":
                                    // .Result blocks until the reply arrives. A network failure
                                    // throws AggregateException, which reaches the outer catch and
                                    // is rethrown.
                                    response = client.PostAsync(uri.AbsoluteUri, cContent).Result;
                                    break;
                                case "PUT":
                                    response = client.PutAsync(uri.AbsoluteUri, cContent).Result;
                                    break;
                                case "GET":
                                    response = client.GetAsync(uri.AbsoluteUri).Result;
                                    break;
                                case "SEND":
                                    response = client.PostAsync(uri.AbsoluteUri, cContent).Result;
                                    break;
                                default:
                                    oLogger.LogWarningMessage("Reqeust type " + oIntMap.PelroRio_HTTPPOST_Settings.HTTP_Method + " is not supported.");
                                    return false;
                            }
                        }
                        else
                        {
                            // This branch is reached only for a blank method. Null or empty sends
                            // a POST, while a whitespace-only value sends nothing.
                            oLogger.LogWarningMessage("Reqeust type not set in INTMAP configuration.");
                            if (string.IsNullOrEmpty(oIntMap.PelroRio_HTTPPOST_Settings.HTTP_Method))
                                response = client.PostAsync(uri.AbsoluteUri, cContent).Result;
                        }
                    }
                    oLogger.LogInformationMessage("Response StatusCode: " + response.StatusCode.ToString());
                    oLogger.LogInformationMessage("Response Content: " + response.Content?.ToString());
                    oLogger.LogInformationMessage("Response IsSuccessStatusCode: " + response.IsSuccessStatusCode.ToString());
                    oLogger.LogInformationMessage("Response ReasonPhrase: " + response.ReasonPhrase);
                    oLogger.LogInformationMessage("Response RequestMessage: " + response.RequestMessage?.ToString());
                    
                    #region New code for content type handling
                    if (oLogger != null)
                    {
                        oLogger.LogDebugMessage("Starting response handling changes");
                    }
                    // Without a Content-Type header, responseContent keeps whatever value the
                    // caller passed in.
                    if (response != null && response.Content.Headers != null && response.Content.Headers.ContentType != null)
                    {
                        if (oLogger != null)
                        {
                            oLogger.LogDebugMessage("Response content type: " + response.Content.Headers.ContentType.MediaType);
                        }
                        switch (response.Content.Headers.ContentType.MediaType)
                        {
                            case "application/pdf": // Document content is converted to base 64 and the encoded data is sent in the response
                            case "application/octet-stream": // PDF content may also arrive as octet stream
                            case "application/vnd.openxmlformats-officedocument.wordprocessingml.document": // DOCX content
                                // Document replies become a JSON object holding base64 content
                                // instead of raw bytes.
                                responseContent = ConvertFileToBase64(response, response.Content.Headers.ContentType.MediaType, _objPostTradeRequestParams.Deal_No);
                                break;
                            default:
                                // Text is returned as read. An empty body gets a placeholder
                                // matching the source format.
                                responseContent = response.Content.ReadAsStringAsync().Result;
                                if(!string.IsNullOrWhiteSpace(oIntMap.Source_File_Extension))
                                {
                                    switch (oIntMap.Source_File_Extension.ToUpper())
                                    {
                                        case "JSON":
                                            // For example, an empty JSON reply becomes "{}" and an
                                            // empty XML reply becomes "<root />". Other extensions
                                            // keep the empty string.
                                            responseContent = (String.IsNullOrEmpty(responseContent)) ? "{}" : responseContent;
                                            break;
                                        case "XML":
                                            responseContent = (String.IsNullOrEmpty(responseContent)) ? "<root />" : responseContent;
                                            break;
                                    }
                                }                                
                                break;
                        }
                    }
                    #endregion

                    oLogger.LogInformationMessage("Response content: " + responseContent);
                    // Any 2xx status gives true. For example, 201 is true and 404 is false.
                    return response.IsSuccessStatusCode;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Unlike Export and Import, this method does not return false on failure. Callers
                // receive the exception.
                oLogger.LogErrorMessage("Error while AuthoriseAndExecute" + ex.GetBaseException().Message);
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        // Converts a file received in the response to base64 format.
        private string ConvertFileToBase64(HttpResponseMessage result, string fileType, List<string> deal_No)
        {
            // Reads the whole reply into memory and returns {"DealId":..., "DocType":...,
            // "FileContent":...}. For example, the bytes "%PDF" become FileContent "JVBERg==". An
            // unlisted type leaves DocType null. An empty deal list or a read failure returns
            // null.
            string fileString = null;
            string documentType = null;
            try
            {
                if (oLogger != null)
                {
                    oLogger.WriteMethodBeginDebugSymbol();
                }
                // Convert the byte array to Base64 format
                fileString = Convert.ToBase64String(result.Content.ReadAsByteArrayAsync().Result);
                // The full base64 text is written to the debug log, so large documents produce
                // large log entries.
                oLogger?.LogDebugMessage("Base64 string: " + fileString);
                switch (fileType)
                {
                    case "application/pdf":
                    case "application/octet-stream":
                        documentType = "PDF";
                        break;
                    case "application/vnd.openxmlformats-officedocument.wordprocessingml.document":
                        documentType = "DOCX";
                        break;
                }
                // Only the first deal number is used. An empty list throws here and the catch
                // returns null.
                return JsonConvert.SerializeObject(new
                {
                    DealId = deal_No[0],
                    DocType = documentType,
                    FileContent = fileString
                });
            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in ConvertFileToBase64 " + ex.ToString());
                }
                return null;
            }
            finally
            {
                if (oLogger != null)
                {
                    oLogger.WriteMethodEndDebugSymbol();
                }
            }
        }

        /// <summary>
        /// An empty certificate name gives a plain HttpClient. Otherwise the handler carries the
        /// client certificate loaded from the file and allows only TLS 1.2. For GET it is also
        /// wrapped in HTTPGetHandler. Any error is logged and the result is null.
        /// </summary>
        private HttpClient GetClient(string CertificateFileName, string Method = "POST")
        {
            HttpClient client = null;
            try
            {
                if (CertificateFileName != "")
                {
                    // Manual means only the certificate added below is offered to the server.
                    HttpClientHandler handler = new HttpClientHandler
                    {
                        ClientCertificateOptions = ClientCertificateOption.Manual,
                        SslProtocols = SslProtocols.Tls12
                    };
                    // The certificate is loaded from the file path. A missing or unreadable file
                    // throws, and the catch returns null.
                    handler.ClientCertificates.Add(new X509Certificate(CertificateFileName));
                    if (Method.Trim().ToUpper() == "GET")
                    {
                        client = new HttpClient(new HTTPGetHandler(handler));
                    }
                    else
                    {
                        client = new HttpClient(handler);
                    }                        
                }
                else
                    client = new HttpClient();
                // Both default header collections start empty. The caller adds its own headers
                // afterwards.
                client.DefaultRequestHeaders.Accept.Clear();
                client.DefaultRequestHeaders.Clear();

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while GetClient " + ex.ToString());
            }
            return client;
        }

        /*
      Certificate validation
        */
        static bool CertificateValidationCallBack(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // Accepts the server certificate only when the TLS check found no errors at all. Any
            // error, such as a name mismatch or an untrusted chain, returns false, and the request
            // fails with a WebException.
            try
            {
                // If the certificate is a valid, signed certificate, return true.
                if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
                {
                    return true;
                }

                // In all other cases, return false.
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

    }
}
