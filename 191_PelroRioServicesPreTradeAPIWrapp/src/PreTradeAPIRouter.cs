/*
 * Sends pre-trade requests to external HTTP APIs, driven by templates. A caller passes a string of
 * "Name:Value|Name:Value" procedure arguments plus request identifiers. GetHTTPPostTemplateInfo
 * then supplies a stored procedure name, a JSON template file, an export URL and auth settings,
 * and each row the procedure returns becomes one outgoing request. ParsetheJSON fills the
 * "[Column]" placeholders of the template from each row, and from nested procedure blocks, into a
 * header plus one body per row. RebuildHTTPPostURL builds the matching URL for each row. The
 * bodies are then sent either through AuthoriseAndExecute (bearer token and client certificate) or
 * through a plain HttpWebRequest. Each response can go on to ProcessAPIResponsewithJSON, which
 * runs a stored procedure or a WCF service compiled at runtime from its metadata; the logger and
 * DB helper are instance state that every routed call replaces.
 */
using System;
using System.ServiceModel;
using System.Text;
using System.Data;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.Com;
using System.Net;
using PelroRio.DataContracts.INTMap;
using System.Collections.Generic;
using PelroRio.Services.INTMAP;
using System.Configuration;
using System.Runtime.Serialization.Json;
using PelroRio.SVCLib.Core.Util;
using System.IO;
using System.Reflection;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.Xml.Schema;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http;
using System.Security.Authentication;
using System.Net.Http.Headers;
using System.Web;
using PelroRio.Services.Authentication;
using System.Management;


namespace PelroRio.Services.PreTradeAPIWrapper
{
    /// <summary>
    /// Implements IPreTradeAPIRouter. Every public entry point logs through oLogger. Methods
    /// reached before any routed call use the logger and DB helper made by the constructor; after a
    /// routed call they use that request's logger.
    /// </summary>
    public class PreTradeAPIRouter : IPreTradeAPIRouter
    {
        /// <summary>
        /// Set by one of the InitializeLogger overloads. The parameterless overload only fills it
        /// when it is null, while the per-request overload always replaces it.
        /// </summary>
        private Logger oLogger = null;
        /// <summary>
        /// Fetched from the database factory in PreTradeAPIRouter_Function and fetched again for
        /// each nested procedure block in ParsetheJSON. It is used to build IN parameters and to
        /// run the procedures that return rows.
        /// </summary>
        private IFINIQDBAccess oConn = null;
        /// <summary>
        /// Built in the constructor and rebuilt for each routed request so that its logging goes to
        /// that request's log file. It runs response stored procedures and reads and writes
        /// connectivity status.
        /// </summary>
        private DB_PreTradeAPIRouter oDBPreTradeRouter = null;
        private string errorCode = string.Empty;
        /// <summary>
        /// Appended to the "PreTradeAPIWrapper_" log name used by the parameterless logger setup
        /// and by both fallback loggers.
        /// </summary>
        string ReqId = string.Empty;
        /// <summary>
        /// The logger must exist before DB_PreTradeAPIRouter is built, because the helper is handed
        /// the logger at construction.
        /// </summary>
        public PreTradeAPIRouter()
        {
            InitializeLogger();
            oDBPreTradeRouter = new DB_PreTradeAPIRouter(oLogger);
        }


        /// <summary>
        /// Picks the service-wide log directory. If the app setting
        /// Enable_SeparateLogsForCustSummary is "Y" (trimmed, any case) and
        /// Log_FilePathForCustSummary is present, that path is used. In every other case it uses
        /// the directory part of the ini value LOG/ServiceLogPath.
        /// </summary>
        void InitializeLogger()
        {
            string sLogPath = string.Empty;
            string separatelogcustsummary = string.Empty;
            string separatelogpath = string.Empty;
            // Because of this guard, a second call keeps the existing logger untouched.
            if (oLogger == null)
            {
                try
                {
                    // ConfigurationManager.AppSettings returns null for a missing key, which leads
                    // to the ini-based path in the outer else branch.
                    separatelogcustsummary = System.Configuration.ConfigurationManager.AppSettings["Enable_SeparateLogsForCustSummary"];
                    if (separatelogcustsummary != null)
                    {
                        if (separatelogcustsummary.Trim().ToUpper() == "Y")
                        {
                            separatelogpath = System.Configuration.ConfigurationManager.AppSettings["Log_FilePathForCustSummary"];
                            if (separatelogpath != null)
                            {
                                sLogPath = separatelogpath.Trim();
                            }
                            else
                            {
                                // The ini entry holds a file path, so only its directory is kept.
                                // For example, "D:\Logs\svc.log" gives "D:\Logs".
                                sLogPath = System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "").Trim());
                            }
                        }
                        else
                        {
                            sLogPath = System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "").Trim());
                        }
                    }
                    else
                    {
                        sLogPath = System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
                    }
                
                    // Creates the directory on first use so that the Logger can write its file
                    // there.
                    if (System.IO.Directory.Exists(sLogPath) == false)
                    {
                        System.IO.Directory.CreateDirectory(sLogPath); // create directory if it does not exists.
                    }

                    // The logger is labelled with the address from GetClientIPAddress, and its
                    // level and file format come from the LOG section of the ini file.
                    oLogger = new Logger(GetClientIPAddress(), "PreTradeAPIWrapper_" + ReqId, "", sLogPath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    oLogger.SetLogSizeControlParams(true, 2048);
                }
                catch (System.Exception)
                {
                    oLogger = new Logger(GetClientIPAddress(), "PreTradeAPIWrapper_" + ReqId, "", sLogPath, false, "DEBUG", "INTERNAL");
                    oLogger.SetLogSizeControlParams(true, 2048);
                }
                
                
            }
        }

        /// <summary>
        /// Per-request logger setup, called at the start of PreTradeAPIRouter_Function. The log
        /// directory comes from the template's LogFilePath instead of the ini file, unless the
        /// separate-log app settings apply.
        /// </summary>
        void InitializeLogger(PreTradeRequestParams oPreTradeRequestParams)
        {
            string sLogPath = string.Empty;
            string separatelogcustsummary = string.Empty;
            string separatelogpath = string.Empty;
            PelroRio.Services.INTMAP.FinIQINTMAPService oINTMAPService = new PelroRio.Services.INTMAP.FinIQINTMAPService();
            FinIQHTTPPOSTTemplateDetailsDTO oHTTPTemplate = new FinIQHTTPPOSTTemplateDetailsDTO();

            // The template lookup sits outside the try, so an exception thrown by it goes straight
            // to the caller with no logger replaced. A null result only fails later, at the
            // LogFilePath access inside the try, and therefore ends in the fallback logger.
            oHTTPTemplate = oINTMAPService.GetHTTPPostTemplateInfo(oPreTradeRequestParams.TemplateCode, oPreTradeRequestParams.EntityID, oPreTradeRequestParams.ProductCode, oPreTradeRequestParams.RequestEventCode);
            try
            {
                separatelogcustsummary = System.Configuration.ConfigurationManager.AppSettings["Enable_SeparateLogsForCustSummary"];
                if (separatelogcustsummary != null)
                {
                    if (separatelogcustsummary.Trim().ToUpper() == "Y")
                    {
                        separatelogpath = System.Configuration.ConfigurationManager.AppSettings["Log_FilePathForCustSummary"];
                        if (separatelogpath != null)
                        {
                            sLogPath = separatelogpath.Trim();
                        }
                        else
                        {
                            // LogFilePath is trimmed, so a null LogFilePath throws here and the
                            // fallback logger at the end of the method is used.
                            sLogPath = oHTTPTemplate.LogFilePath.Trim();
                        }
                    }
                    else
                    {
                        sLogPath = oHTTPTemplate.LogFilePath.Trim();
                    }
                }
                else
                {
                    sLogPath = oHTTPTemplate.LogFilePath.Trim();
                }
                if (System.IO.Directory.Exists(sLogPath) == false)
                {
                    System.IO.Directory.CreateDirectory(sLogPath); // create directory if it does not exists.
                }
                // Each request gets its own log name: "PTAW__" + product + "_" + event + "_" +
                // current time + "_" + a new GUID. For example, product "EQ" and event "REQ" give
                // "PTAW__EQ_REQ_<time>_<guid>". The logger's user label is the caller's LoginID.
                oLogger = new Logger(oPreTradeRequestParams.LoginID, "PTAW__" + oPreTradeRequestParams.ProductCode + "_" + oPreTradeRequestParams.RequestEventCode + "_" + Core_Date.PelroRioCurrentTime() + "_" + System.Guid.NewGuid().ToString(), "", sLogPath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                oLogger.SetLogSizeControlParams(true, 2048);
            }
            catch (System.Exception)
            {
                // Same fallback as the parameterless overload, including its use of the machine
                // address instead of the LoginID.
                oLogger = new Logger(GetClientIPAddress(), "PreTradeAPIWrapper_" + ReqId, "", sLogPath, false, "DEBUG", "INTERNAL");
                oLogger.SetLogSizeControlParams(true, 2048);
            }
        }
        /// <summary>
        /// Asks WMI for Win32_NetworkAdapterConfiguration instances and returns the first address
        /// of the first adapter whose ipEnabled flag is set. The address belongs to the machine
        /// running this code, not to a remote caller. A fixed service label is returned when no
        /// adapter qualifies or when WMI throws.
        /// </summary>
        string GetClientIPAddress()
        {
            ManagementObjectCollection nics = null;
            try
            {
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                nics = mc.GetInstances();
                StringBuilder IPBuild = new StringBuilder();
                IPBuild.Append("");
                if (nics != null)
                {
                    foreach (ManagementObject nic in nics)
                    {
                        if ((bool)nic["ipEnabled"])
                        {
                            // Only index 0 of the adapter's address list is used. ':' and '%'
                            // become '.', so an IPv6 value such as "fe80::1%3" becomes
                            // "fe80..1.3", while an IPv4 value passes through unchanged.
                            return ((string[])nic["IPAddress"])[0].Replace(".", ".").Replace(":", ".").Replace("%", ".");
                        }
                    }
                }
                return "PelroRioService";
            }
            catch
            {
                return "PelroRioService";
            }
        }



        /// <summary>
        /// Main routing path. It makes a per-request logger, splits the argument string, runs the
        /// template's procedure to get rows, fills the JSON template and URL for each row, and
        /// sends one request per row. It returns the response texts in row order, each response
        /// optionally followed by response processing. All failures are logged and rethrown.
        /// </summary>
        public string[] PreTradeAPIRouter_Function(string APIReqParams, PreTradeRequestParams oPreTradeRequestParams, string typeofAPI)
        {
            // These two lines must run first and in this order. The new logger has to exist before
            // the DB helper is rebuilt around it, and every later log line goes to this request's
            // file.
            InitializeLogger(oPreTradeRequestParams);
            oDBPreTradeRouter = new DB_PreTradeAPIRouter(oLogger);
            string[] ParsedInputColon = null;
            string[] ParamstoSP = null;
            string[] KeyofParams = null;
            string jsoninstring = string.Empty;
            // These defaults of two slots stand when no rows and no template file are present.
            // That yields exactly one request slot at index 1, with index 0 reserved for the
            // header.
            string[] ParsedJSON = new string[2];
            string[] Tokens = new string[2];
            string[] headercontents = null;
            DataTable dt = null;
            string input_urls = APIReqParams;
            List<string> parsedparamsvalues = null;
            List<string> parsedparams = null;
            string[] URLStrings = null;
            IDbDataParameter[] SPParametersQuery = null;        //Params required to fetch the SP for the URL
            IDbDataParameter[] SPParametersData = null;


            oLogger.LogInformationMessage("Control is in the function PreTradeAPIRouter_Function");
            oLogger.LogInformationMessage("Input String is " + APIReqParams);
            oLogger.LogInformationMessage("Template Code is " + oPreTradeRequestParams.TemplateCode);
            oLogger.LogInformationMessage("Product  Code is " + oPreTradeRequestParams.ProductCode);
            oLogger.LogInformationMessage("EventCode is " + oPreTradeRequestParams.RequestEventCode);
            oLogger.LogInformationMessage("Entity ID is " + oPreTradeRequestParams.EntityID.ToString());
            try
            {

                oLogger.LogDebugMessage("Request Parameters :" + APIReqParams);
                input_urls = APIReqParams;
                parsedparamsvalues = new List<string>();
                parsedparams = new List<string>();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (!string.IsNullOrEmpty(input_urls))
                {
                    // The outer split on '|' yields one "Name:Value" entry per procedure argument.
                    // An empty or null input skips argument handling and goes to the branch
                    // without parameters.
                    URLStrings = ParseTheInput(input_urls, '|');        //StoredProc:Argument|StoredProc:Argument
                }
                PelroRio.Services.INTMAP.FinIQINTMAPService oINTMAPService = new PelroRio.Services.INTMAP.FinIQINTMAPService();
                FinIQHTTPPOSTTemplateDetailsDTO oHTTPTemplate = new FinIQHTTPPOSTTemplateDetailsDTO();
                // The template is keyed by TemplateCode, EntityID, ProductCode and
                // RequestEventCode. A null result is only logged here. The first member access on
                // it later throws, and the outer catch logs and rethrows that exception.
                oHTTPTemplate = oINTMAPService.GetHTTPPostTemplateInfo(oPreTradeRequestParams.TemplateCode, oPreTradeRequestParams.EntityID, oPreTradeRequestParams.ProductCode, oPreTradeRequestParams.RequestEventCode);
                if (oHTTPTemplate == null)
                {
                    oLogger.LogErrorMessage("No INTMAP details found for the provided configuration");
                }
                else
                {
                    oLogger.LogInformationMessage("INTMAP details are successfully read");
                }
                if (URLStrings != null)
                {
                    for (int parseindex = 0; parseindex < URLStrings.Length; parseindex++)
                    {
                        // Only the first colon separates the name from the value. The loop below
                        // joins the remaining pieces back with ':'.
                        ParsedInputColon = ParseTheInput(URLStrings[parseindex], ':');      //StoredProc:Argument
                        string test = "";
                        parsedparams.Add(ParsedInputColon[0]);  //Stored Proc 
                        if (ParsedInputColon.Length > 1)
                        {
                            for (int i = 1; i < ParsedInputColon.Length; i++)
                            {
                                // For example, "TradeTime:10:30" yields the name "TradeTime" and
                                // the value "10:30". An entry with no colon, such as "TradeId",
                                // gets an empty value.
                                if (test == "")
                                {
                                    test = ParsedInputColon[i];
                                }
                                else
                                {
                                    test += ":" + ParsedInputColon[i];
                                }
                            }
                        }
                        parsedparamsvalues.Add(test);           //Argument
                    }
                    ParamstoSP = parsedparamsvalues.ToArray();
                    KeyofParams = parsedparams.ToArray();
                    // Two arrays with identical names and values are built. The first goes to the
                    // row-producing procedure below, and the second is handed to ParsetheJSON.
                    SPParametersQuery = new IDbDataParameter[ParamstoSP.Length];
                    SPParametersData = new IDbDataParameter[ParamstoSP.Length];
                    for (int i = 0; i < ParamstoSP.Length; i++)     //Argument
                    {
                        // Each parameter name is the entry's name prefixed with "@", so the names
                        // given in the input must match the procedure's parameter names.
                        SPParametersQuery[i] = oConn.GetINParameter("@" + KeyofParams[i], ParamstoSP[i], DbType.String);
                        SPParametersData[i] = oConn.GetINParameter("@" + KeyofParams[i], ParamstoSP[i], DbType.String);
                        oLogger.LogDebugMessage("Parameter " + i.ToString() + "to the SP is " + ParamstoSP[i]);
                        oLogger.LogDebugMessage("Value passed to the SP is @" + KeyofParams[i]);
                    }
                    oLogger.LogInformationMessage("Calling the SP " + oHTTPTemplate.FunctionSource);
                    // FunctionSource names the procedure whose rows drive the calls. Each returned
                    // row produces one URL from ExportURL and one JSON body.
                    dt = oConn.GetDataTableFromStProc(oHTTPTemplate.FunctionSource, SPParametersQuery);     //CALLING THE PROC TO GET THE URL(EXPORTURL)
                    if (dt != null)
                    {
                        oLogger.LogInformationMessage("Response received from the SP " + oHTTPTemplate.FunctionSource);
                    }
                    else
                    {
                        oLogger.LogInformationMessage("No Response received from the SP " + oHTTPTemplate.FunctionSource);
                    }
                }
                else
                {
                    // Without arguments, the procedure is called with no parameters, and only when
                    // FunctionSource is set. Otherwise dt stays null and a single call is made to
                    // the unchanged ExportURL.
                    if (!string.IsNullOrEmpty(oHTTPTemplate.FunctionSource))
                    {
                        oLogger.LogInformationMessage("Name of the SP is " + oHTTPTemplate.FunctionSource);
                        dt = oConn.GetDataTableFromStProc(oHTTPTemplate.FunctionSource, null);
                    }
                }
                if (dt != null)
                {
                    oLogger.LogInformationMessage("DT count is " + dt.Rows.Count.ToString());
                    // Index 0 holds the header and indexes 1 to n hold the bodies. For example, 3
                    // rows give 4 slots and later 3 calls.
                    ParsedJSON = new string[dt.Rows.Count + 1];        //HEADER AND BODY COMBINED      
                    Tokens = new string[dt.Rows.Count + 1];
                }
                if (!string.IsNullOrEmpty(oHTTPTemplate.TemplateDocumentPath))
                {
                    oLogger.LogInformationMessage("Json File is present at " + oHTTPTemplate.TemplateDocumentPath);
                    // The template file is read in full on every call. Its placeholders and
                    // markers are explained at ParsetheJSON.
                    jsoninstring = File.ReadAllText(oHTTPTemplate.TemplateDocumentPath);
                    oLogger.LogInformationMessage("File Read is " + jsoninstring);

                    //JSON FILE PATH
                    ParsedJSON = ParsetheJSON(jsoninstring, dt, SPParametersData, ref Tokens, KeyofParams, ParamstoSP);
                }
                else
                {
                    // Without a template file, ParsedJSON keeps its null entries, so every request
                    // is sent with no body and no extra headers.
                    oLogger.LogInformationMessage("Path to the JSON input file is missing ");
                }
                // Returns one URL per row. URL i-1 pairs with body i, and the loops below rely on
                // that pairing.
                headercontents = RebuildHTTPPostURL(oHTTPTemplate.ExportURL, dt);       //URL REQUIRED
                oLogger.LogInformationMessage("Config Name is CertificateFilePath" + oHTTPTemplate.AuthParams.Name);
                // The certificate path is an entity-level setting named "CertificateFilePath"
                // followed by the uppercased auth name. For example, the auth name "abc" reads the
                // key "CertificateFilePathABC".
                string filepathname = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CertificateFilePath" + oHTTPTemplate.AuthParams.Name.ToUpper(), oPreTradeRequestParams.EntityID, "");
                oLogger.LogInformationMessage("CertificateFilePath is " + filepathname);
                // One response slot per body. When the row count is zero, this array is empty, no
                // request is sent and the empty array is returned.
                string[] stringResponse = new string[ParsedJSON.Length - 1];
                // A non-empty Auth_Type selects the certificate and bearer-token path. Otherwise
                // the plain HttpWebRequest path below is used.
                if (oHTTPTemplate.AuthParams != null && !string.IsNullOrEmpty(oHTTPTemplate.AuthParams.Auth_Type))
                {
                    oLogger.LogInformationMessage("AuthParams found for the given INTMAPDetails");
                    for (int i = 1; i < ParsedJSON.Length; i++)
                    {
                        // AuthoriseAndExecute reads its URL from the shared template object.
                        // Overwriting ExportURL before each call is what points each request at
                        // its own row's URL.
                        oHTTPTemplate.ExportURL = headercontents[i - 1];     //GET THE URL FROM PROC in case of SP

                        oLogger.LogDebugMessage("Requesting " + ParsedJSON[i]);

                        // ParsedJSON[0] is the header text shared by every row. It is passed as
                        // extra request headers.
                        stringResponse[i - 1] = AuthoriseAndExecute(ParsedJSON[i], filepathname, oHTTPTemplate, typeofAPI, oPreTradeRequestParams, ParsedJSON[0]);
                        // An entity-level flag decides whether each response is handed to the
                        // response handler. Its outcome is only logged and does not change the
                        // returned array.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseProcessExternalAPIResponse", oPreTradeRequestParams.EntityID, ""))// Y if the response from the api needs to be processed internally
                        {
                            oLogger.LogInformationMessage("USEProcessExternalAPIresponse is Y");

                            // The row's TokenId from Tokens[i], or an empty string, travels with
                            // the response so that the response handler can relate it to the row.
                            if (ProcessAPIResponsewithJSON(stringResponse[i - 1], oPreTradeRequestParams, ParsedJSON[i], oHTTPTemplate.ExportURL, Tokens.Length >= i ? string.IsNullOrEmpty(Tokens[i]) ? string.Empty : Tokens[i] : string.Empty))
                            {
                                oLogger.LogInformationMessage("Response processed successfully for the given ID" + oPreTradeRequestParams.ResponseEventCode);
                            }
                            else
                            {
                                oLogger.LogInformationMessage("Response could not be processed for the given ID" + oPreTradeRequestParams.ResponseEventCode);
                            }
                        }
                    }
                    // In this path the response text is returned even for non-success HTTP status
                    // codes, because AuthoriseAndExecute returns the body regardless of status.
                    return stringResponse;
                }
                try
                {
                    oLogger.LogInformationMessage("No AuthParams exist for the given INTMAPDetails");
                    System.Net.HttpWebRequest httprequest = null;       
                    string[] headerpair = null;
                    string[] headeritems = null;    //KEY,VALUE
                    byte[] bytedata = null;
                    string httpresponsestatusdescription = string.Empty;
                    string httpresponsestatuscode = string.Empty;
                    
                    StreamReader httpresponsesr = null;
                    // The plain path sends each body with its URL through HttpWebRequest, without
                    // a client certificate or token.
                    for (int i = 1; i < ParsedJSON.Length; i++)         //For cases when the API is JSON
                    {
                        oLogger.LogInformationMessage("Final URL is " + headercontents[i - 1]);
                        httprequest = (HttpWebRequest)WebRequest.Create(headercontents[i - 1]);
                        if (!string.IsNullOrEmpty(ParsedJSON[0]))
                        {
                            // The header text is split on commas into "Key:Value" pairs.
                            headerpair = ParseTheInput(ParsedJSON[0], ',');
                            foreach (string headerwords in headerpair)  //HEADER KEY PAIR
                            {
                                // Quotes, carriage returns and braces are stripped from both
                                // sides. For example, "\"A\":\"1\",\"B\":\"2\"}}" yields the
                                // headers A=1 and B=2. Only the text between the first and second
                                // colon becomes the value.
                                headeritems = headerwords.Split(':');
                                httprequest.Headers.Add(headeritems[0].Replace("\"", "").Replace("\r", "").Replace("}", "").Replace("{", "").ToString(), headeritems[1].Replace("\"", "").Replace("\r", "").Replace("}", "").Replace("{", "").ToString());
                            }
                        }
                        // The HTTP verb comes straight from typeofAPI in upper case. Content-Type
                        // is always JSON.
                        httprequest.Method = typeofAPI.ToUpper();        //GET OR POST
                        httprequest.ContentType = "application/json";

                        oLogger.LogInformationMessage("Use non-secured connection");
                        
                        // A body is written only when the row produced one. ContentLength must be
                        // set before GetRequestStream for the byte count to match.
                        if (!string.IsNullOrEmpty(ParsedJSON[i]))           //JSON BODY
                        {
                            bytedata = Encoding.UTF8.GetBytes(ParsedJSON[i]);                   //Body of the http post call
                            httprequest.ContentLength = bytedata.Length;
                            Stream stream = httprequest.GetRequestStream();     //Request stream is the body as bytes
                            stream.Write(bytedata, 0, bytedata.Length);
                            stream.Close();
                        }

                        // HttpWebRequest.GetResponse throws WebException for non-success status
                        // codes, so an error reply reaches the outer catch instead of being
                        // stored.
                        using (HttpWebResponse httpresponse = (HttpWebResponse)httprequest.GetResponse())      //Response from the url
                        {
                            httpresponsestatusdescription = httpresponse.StatusDescription;                 
                            oLogger.LogDebugMessage("Httpresponse.StatusDescription" + httpresponsestatusdescription);
                            httpresponsestatuscode = httpresponse.StatusCode.ToString();
                            oLogger.LogDebugMessage("Httpresponse.StatusCode" + httpresponsestatuscode);
                            using (httpresponsesr = new StreamReader(httpresponse.GetResponseStream()))             //GET THE STREAM FROM THE HTTP RESPONSE
                            {
                                // The body is HTML-decoded before it is stored or processed. For
                                // example, "&amp;" becomes "&".
                                stringResponse[i - 1] = HttpUtility.HtmlDecode(httpresponsesr.ReadToEnd());
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(stringResponse[i-1]))
                        {
                            oLogger.LogDebugMessage("Response Data : " + stringResponse[i - 1]);
                        }
                        else
                        {
                            // A blank response ends the whole call with null. Responses already
                            // gathered for earlier rows are dropped, and later rows are not sent.
                            oLogger.LogErrorMessage("No response received from the API");
                            return null;
                        }

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseProcessExternalAPIResponse", oPreTradeRequestParams.EntityID, ""))// Y if the response from the api needs to be processed internally
                        {
                            oLogger.LogInformationMessage("USEProcessExternalAPIresponse is Y");

                            if (ProcessAPIResponsewithJSON(stringResponse[i - 1], oPreTradeRequestParams, ParsedJSON[i], oHTTPTemplate.ExportURL, Tokens.Length >= i ? string.IsNullOrEmpty(Tokens[i]) ? string.Empty : Tokens[i] : string.Empty))
                            {
                                oLogger.LogInformationMessage("Response processed successfully for the given ID" + oPreTradeRequestParams.ResponseEventCode);
                            }
                            else
                            {
                                oLogger.LogWarningMessage("Response could not be processed for the given ID" + oPreTradeRequestParams.ResponseEventCode);
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }

                return stringResponse;

            }
            catch(System.Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred in PreTradeAPIRouter_Function" + ex.Message);
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage(ex.InnerException.Message);
                }
                oLogger.LogErrorMessage(ex.StackTrace);
                throw ex;
            }
        }
        /// <summary>
        /// To parse the given input(Which is an array of strings) to string[] based on the delimiter passed
        /// </summary>
        /// <param name="inputstring">Array of strings to be parsed</param>
        /// <param name="delimiter">Delimiter by which the array of strings are to be parsed</param>
        /// <returns>Array of words of type string which is parsed from the given input</returns>
        public string[] ParseTheInput(string inputstring, char delimiter)
        {
            //Define a char array to store all the delimiters to be used
            char[] delimiters;
            //Assign delimiter to the relevant array
            delimiters = new char[] { delimiter };
            // String.Split with a single delimiter keeps empty entries, so "a||b" split on '|'
            // gives "a", "" and "b". A null input raises NullReferenceException, which is logged
            // and rethrown.
            try
            {
                oLogger.LogInformationMessage(string.Format("\n Parsing the string with the delimiter {0}.", delimiter));
                return inputstring.Split(delimiters);
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error occurred in ParseTheInput " + ex.Message);
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage(ex.InnerException.Message);
                }
                oLogger.LogErrorMessage(ex.StackTrace);
                throw ex;
            }
        }
        /// <summary>
        /// Fills the JSON template once per row of dt. The result is an array with the header text
        /// at index 0 and, at index i+1, the body built from row i. Placeholders are written as
        /// "[Column]". A line containing "Header" starts the header, and a line containing "Body"
        /// starts the body. A "##SPNAME_START" line, followed by a procedure name, marks a block
        /// whose item lines are repeated for each row of that procedure until
        /// "&lt;name&gt;SP_END##". When dt is null, the template is not used and two null entries
        /// are returned.
        /// </summary>
        public string[] ParsetheJSON(string ActualJSONStringTobeParsed, DataTable dt, IDbDataParameter[] localparams, ref string[] Tokens, string[] KEYArgumentsofSP, string[] ArgumentstoSP)
        {
            string[] parsedjsonstring = null;
            string[] obtainbodyparams = null;
            string[] parsedtempparams = null;
            string jsonstring = ActualJSONStringTobeParsed;             //JSONString in the SP

            if (dt != null)
            {
                // One slot per row plus the header slot. Tokens is resized to match, which is why
                // the caller passes it by ref.
                parsedtempparams = new string[dt.Rows.Count + 1];
                Tokens = new string[dt.Rows.Count + 1];
            }
            else
            {
                parsedtempparams = new string[2];
            }
            string actualjsonheader = null;
            string actualjsonbody = null;
            // Matches from "[" up to the first "]". Any bracketed text matches, including JSON
            // array literals, but only text naming an existing column is replaced later.
            const string squarebracketpattern = @"\[[^\]]*\]";  //All characters within square brackets are considered as pattern which is the EntityName being searched for

            List<string> jsonpropertyvalue1 = new List<string>();
            List<string> jsonpropertyvalue = new List<string>();
            string valuereplaced = string.Empty;
            int existingbracketbefore = 0;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Records whether the template has at least one bracketed match. Without one, no
                // placeholder or procedure-block handling runs, and every row gets the same
                // literal body.
                foreach (Match match in System.Text.RegularExpressions.Regex.Matches(jsonstring, squarebracketpattern, RegexOptions.Multiline)) //Matches the squarebracket pattern
                {
                    foreach (Capture capture in match.Captures)
                    {
                        existingbracketbefore = 1;              //First loop is executed to check if there is even a single occurence of square bracket
                        break;
                    }
                }
                // Keeps the original parameter array, whose length sizes the fresh parameter
                // arrays built for each nested procedure block.
                IDbDataParameter[] localparams1 = localparams;
                if (dt != null)
                {

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The template is split again for every row because jsonstring is restored
                        // to the raw template at the end of each row.
                        parsedjsonstring = ParseTheInput(jsonstring, '\n');
                        actualjsonbody = null;
                        actualjsonheader = null;

                        if (existingbracketbefore == 1)         //If JSONString has a square bracket pattern it implies it has a field
                        {
                            new DB_PreTradeAPIRouter(oLogger);
                            for (int parsedjsonindex = 0; parsedjsonindex < parsedjsonstring.Length; parsedjsonindex++)     //JSON String is split by NewLine into an array
                            {
                                // Start of a nested procedure block. The marker line itself
                                // becomes "[" so that the generated items form a JSON array.
                                if (parsedjsonstring[parsedjsonindex].Contains("##SPNAME_START"))         //##SPNAME_START indicates that it is a sp
                                {
                                    string combinedvaluerows = null;
                                    combinedvaluerows = string.Empty;
                                    string StoredProcedureName = string.Empty;
                                    int spindex;
                                    string params_str = string.Empty;

                                    parsedjsonstring[parsedjsonindex] = parsedjsonstring[parsedjsonindex].Replace(parsedjsonstring[parsedjsonindex], "["); //[SPSTART to [
                                    parsedjsonindex++;
                                    // The procedure name is the line after the marker. Its "\r" is
                                    // removed because splitting on '\n' leaves it at the end of
                                    // CRLF lines.
                                    StoredProcedureName = parsedjsonstring[parsedjsonindex];        //Next line is the SP name
                                    StoredProcedureName = StoredProcedureName.Replace("\r", "");

                                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                                    // Each nested procedure receives the same "@Name" and value
                                    // pairs as the row-producing procedure, built again as new
                                    // parameter objects.
                                    localparams = new IDbDataParameter[localparams1.Length];

                                    for (int k = 0; k < ArgumentstoSP.Length; k++)
                                    {
                                        localparams[k] = oConn.GetINParameter("@" + KEYArgumentsofSP[k], ArgumentstoSP[k], DbType.String);
                                    }
                                    oLogger.LogInformationMessage("Length of localparams : " + localparams.Length.ToString());
                                    DataTable dt1 = oConn.GetDataTableFromStProc(StoredProcedureName, localparams);

                                    // The procedure-name line is blanked so that it does not
                                    // appear in the JSON.
                                    parsedjsonstring[parsedjsonindex] = parsedjsonstring[parsedjsonindex].Replace(parsedjsonstring[parsedjsonindex], "");  // Replace original webrequest with mentioned sp name 
                                    // Both indexes now point at the first item line, which later
                                    // receives the generated array contents.
                                    spindex = parsedjsonindex = parsedjsonindex + 1;        //move to web request in new lines
                                    // Loop till the end token is reached
                                    params_str = "";
                                    // Item lines are joined without newlines until the line naming
                                    // "<procedure>SP_END##". Without that end line, the index runs
                                    // past the array and an IndexOutOfRangeException is logged and
                                    // rethrown.
                                    while (!(parsedjsonstring[spindex].Contains(StoredProcedureName + "SP_END##")))
                                    {
                                        params_str = params_str + parsedjsonstring[spindex];        //webrequest in lines
                                        parsedjsonstring[spindex] = "";
                                        spindex++;

                                    }
                                    parsedjsonstring[spindex] = "";

                                    // Placeholders in the item text are collected into a list
                                    // declared outside both loops, so it also holds those found in
                                    // earlier blocks and rows. Repeating Replace for a placeholder
                                    // that is already gone has no effect.
                                    foreach (Match match in System.Text.RegularExpressions.Regex.Matches(params_str, squarebracketpattern, RegexOptions.Multiline))
                                    {
                                        foreach (Capture capture in match.Captures)
                                        {
                                            jsonpropertyvalue1.Add(capture.Value.Trim());
                                        }
                                    }

                                    // One copy of the item text per nested row, filled from that
                                    // row's columns. For example, the item "{'Id':'[Id]'}" with
                                    // rows Id=1 and Id=2 gives "{'Id':'1'},{'Id':'2'}".
                                    for (int spdtindex = 0; spdtindex < dt1.Rows.Count; spdtindex++)
                                    {
                                        string[] convertdt = new string[dt1.Rows.Count];

                                        convertdt[spdtindex] = params_str;

                                        foreach (string jsonpropvalue in jsonpropertyvalue1)        //Search Pattern is  EntityName:[NEW:LS3465]
                                        {

                                            valuereplaced = "";                                                 //Initialized everytime since it should not have last propertyvalue
                                            valuereplaced = jsonpropvalue;
                                            valuereplaced = valuereplaced.Replace("[", "").Replace("]", "");    //Replacing [] with "" to get pure proprty

                                            // Placeholders that name no column of the nested
                                            // result stay as they are here. The outer row fills
                                            // them later if dt has that column.
                                            if (dt1.Columns.Contains(valuereplaced))
                                            {
                                                convertdt[spdtindex] = convertdt[spdtindex].Replace(jsonpropvalue, dt1.Rows[spdtindex][valuereplaced].ToString());
                                            }
                                        }
                                        combinedvaluerows = combinedvaluerows + convertdt[spdtindex];
                                        if ((spdtindex + 1) != dt1.Rows.Count)
                                        {
                                            combinedvaluerows = combinedvaluerows + ",";
                                        }
                                    }
                                    // The joined items plus "]" go into the first item line.
                                    // Together with the "[" on the marker line, this gives
                                    // "[item,item]".
                                    parsedjsonstring[parsedjsonindex] = combinedvaluerows + "]";         //Insert filter at the end as well

                                }
                            }
                            // The edited lines are joined back with "\n" so that the outer
                            // placeholder pass and the Header/Body scan see the expanded text.
                            jsonstring = string.Empty;       //Earlier jsonstring consisted of the entire SP, since it has been parsed, then after parsing replacing the original content with parsed
                            for (int spparsecheckindex = 0; spparsecheckindex < parsedjsonstring.Length; spparsecheckindex++)   //Format Newlines
                            {
                                jsonstring = jsonstring + parsedjsonstring[spparsecheckindex] + "\n";
                            }
                            foreach (Match match in System.Text.RegularExpressions.Regex.Matches(jsonstring, squarebracketpattern, System.Text.RegularExpressions.RegexOptions.Multiline))
                            {
                                foreach (Capture capture in match.Captures)
                                {
                                    jsonpropertyvalue.Add(capture.Value.Trim());
                                }
                            }
                            foreach (string jsonpropvalue in jsonpropertyvalue)         //Search Pattern is  EntityName:[NEW:LS3465]
                            {
                                valuereplaced = "";                                                 //Initialized everytime since it should not have last propertyvalue
                                valuereplaced = jsonpropvalue;
                                valuereplaced = valuereplaced.Replace("[", "").Replace("]", "");    //Replacing [] with "" to get pure proprty

                                // Only bracketed names that match a column of dt are replaced,
                                // with the value from row i. Others, such as "[1,2]", stay as
                                // literal text.
                                if (dt.Columns.Contains(valuereplaced))                             //If the column exists
                                {
                                    jsonstring = jsonstring.Replace(jsonpropvalue, dt.Rows[i][valuereplaced].ToString());
                                    
                                }

                            }
                        }
                        // Single quotes become double quotes after values are inserted. Templates
                        // can therefore be written with single quotes, but an apostrophe inside a
                        // data value also becomes a double quote.
                        jsonstring = jsonstring.Replace("'", "\"");
                        // Every backslash is doubled, including any inside inserted values. For
                        // example, "C:\x" becomes "C:\\x".
                        jsonstring = jsonstring.Replace(@"\",@"\\");
                        obtainbodyparams = ParseTheInput(jsonstring, '\n');
                        int startbracket = 0;
                        int endbracket = 0;
                        oLogger.LogDebugMessage("JSON string after replacement is " + jsonstring);
                        for (int jsonWhiteSpaceIndex = 0; jsonWhiteSpaceIndex < obtainbodyparams.Length; jsonWhiteSpaceIndex++)
                        {
                            // Header lines after the line containing "Header" are collected up to
                            // and including the first line containing "}", and then one more "}"
                            // is appended. The caller later strips the braces when it splits this
                            // text into key/value pairs.
                            if (obtainbodyparams[jsonWhiteSpaceIndex].Contains("Header"))
                            {
                                while ( !obtainbodyparams[jsonWhiteSpaceIndex].Contains("}"))
                                {
                                    jsonWhiteSpaceIndex++;
                                     actualjsonheader = actualjsonheader + obtainbodyparams[jsonWhiteSpaceIndex];
                                }
                                actualjsonheader = actualjsonheader + "}";
                            }
                            // Braces are counted only from the line after the "Body" line. Each
                            // line counts at most one "{" and one "}". Collection stops at a line
                            // containing "}" once the two counts are equal. For example, the lines
                            // "{", "\"A\":\"1\"" and "}" give the body "{\"A\":\"1\"}".
                            if (obtainbodyparams[jsonWhiteSpaceIndex].Contains("Body"))
                            {
                                do                                                                                  //This is when the complete body is in more than one token
                                {
                                    jsonWhiteSpaceIndex++;
                                    if (startbracket != 0 && startbracket == endbracket)
                                    {
                                        break;
                                    }
                                    if (obtainbodyparams[jsonWhiteSpaceIndex].Contains("{"))
                                    {
                                        startbracket = startbracket + 1;
                                    }
                                    if (obtainbodyparams[jsonWhiteSpaceIndex].Contains("}"))
                                    {
                                        endbracket = endbracket + 1;
                                    }
                                    actualjsonbody = actualjsonbody + obtainbodyparams[jsonWhiteSpaceIndex];


                                }
                                while (!obtainbodyparams[jsonWhiteSpaceIndex].Contains("}") || startbracket != endbracket);
                            }
                        }
                        oLogger.LogInformationMessage("Opening Brackets Count in the body is "+startbracket.ToString()+Environment.NewLine + "Closing Brackets count in the body is "+endbracket.ToString());

                        // Restores the raw template so that the next row starts from the
                        // placeholders, not from this row's values.
                        jsonstring = ActualJSONStringTobeParsed;        // To check the next statement
                        parsedtempparams[i + 1] = actualjsonbody;
                        // When the row-producing procedure returns a TokenId column, that value is
                        // kept at the same index as the body, for use in response processing.
                        if (dt.Columns.Contains("TokenId"))
                        {
                            Tokens[i + 1] = dt.Rows[i]["TokenId"].ToString();
                        }

                        oLogger.LogDebugMessage("Body of element present at " + i.ToString() + "th position is " + actualjsonbody);
                    }
                    // The header comes from the last row processed. Its placeholders were filled
                    // from that row's values.
                    parsedtempparams[0] = actualjsonheader;
                }
                return parsedtempparams;

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Exception Message: " + ex.Message);

                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Exception InnerException Message: " + ex.InnerException.Message);
                }
                oLogger.LogErrorMessage(ex.StackTrace);
                oLogger.LogErrorMessage("Exception GetBaseException Message: " + ex.GetBaseException().Message);
                throw ex;
            }
        }
        /// <summary>
        /// Builds one URL per row by replacing "[Column]" placeholders in ExportURL with that row's
        /// values. For example, "/orders/[TokenId]" with TokenId 42 gives "/orders/42". When dt is
        /// null, the single URL is returned unchanged. When dt has zero rows, an empty array is
        /// returned.
        /// </summary>
        public string[] RebuildHTTPPostURL(string HTTPPostURL, DataTable dt)
        {
            string squarebracketpattern = @"\[[^\]]*\]";            //Square bracket tag that are in the INTMAPDetails.ExportURL
            List<string> jsonpropertyvalue = new List<string>();
            string[] URLBuilded = null;
           
            if (dt != null)
            {
                URLBuilded = new string[dt.Rows.Count];
            }
            else
            {
                URLBuilded = new string[1];
            }

            string replacewithtoken = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                foreach (Match match in System.Text.RegularExpressions.Regex.Matches(HTTPPostURL, squarebracketpattern, RegexOptions.Multiline))
                {
                    foreach (Capture capture in match.Captures)
                    {
                        jsonpropertyvalue.Add(capture.Value.Trim());
                    }
                }

                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        URLBuilded[i] = HTTPPostURL;
                        // With no placeholders, every row gets ExportURL exactly as configured.
                        if (jsonpropertyvalue.Count > 0)
                        {
                            new DB_PreTradeAPIRouter(oLogger);

                            foreach (string jsonpropvalue in jsonpropertyvalue)                     //Search Pattern is  EntityName:[NEW:LS3465] eg: TokenId
                            {
                                replacewithtoken = "";
                                replacewithtoken = jsonpropvalue;
                                replacewithtoken = replacewithtoken.Replace("[", "").Replace("]", "");
                                oLogger.LogInformationMessage("Tag without square bracket is " + replacewithtoken);
                                if (dt != null)
                                {

                                    oLogger.LogInformationMessage("Size of dt is " + dt.Rows.Count.ToString());
                                    // A placeholder naming no column stays in the URL as bracketed
                                    // text.
                                    if (dt.Columns.Contains(replacewithtoken))
                                    {

                                        URLBuilded[i] = URLBuilded[i].Replace(jsonpropvalue, dt.Rows[i][replacewithtoken].ToString());
                                    }
                                }
                                // Single quotes are removed only inside the placeholder loop, so a
                                // URL with no placeholders keeps any quotes it has.
                                URLBuilded[i] = URLBuilded[i].Replace("'", "");

                            }
                        }
                    }

                }
                else
                {
                    URLBuilded[0] = HTTPPostURL;
                }
                return URLBuilded;

            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Exception Message: " + ex.Message);

                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Exception InnerException Message: " + ex.InnerException.Message);
                }
                oLogger.LogErrorMessage(ex.StackTrace);
                oLogger.LogErrorMessage("Exception GetBaseException Message: " + ex.GetBaseException().Message);

                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Looks up a second template with ResponseEventCode in place of RequestEventCode and
        /// passes the response to the handler named there. It returns false when FunctionType is
        /// empty. A null template throws, which is logged and rethrown, and that aborts the
        /// caller's remaining rows.
        /// </summary>
        public bool ProcessAPIResponsewithJSON(string ResponseJSON, PreTradeRequestParams oPreTradeRequestParams, string requestJSON, string APIURL, string TokenId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogInformationMessage("Control is in the function ProcessAPIResponsewithJSON ");
                bool ResponseReceived = false;
                PelroRio.Services.INTMAP.FinIQINTMAPService oINTMAPService = new PelroRio.Services.INTMAP.FinIQINTMAPService();
                FinIQHTTPPOSTTemplateDetailsDTO oHTTPTemplate = new FinIQHTTPPOSTTemplateDetailsDTO();
                oHTTPTemplate = oINTMAPService.GetHTTPPostTemplateInfo(oPreTradeRequestParams.TemplateCode, oPreTradeRequestParams.EntityID, oPreTradeRequestParams.ProductCode, oPreTradeRequestParams.ResponseEventCode);
                if (!string.IsNullOrEmpty(oHTTPTemplate.FunctionType))
                {
                    oLogger.LogInformationMessage("Function Type is " + oHTTPTemplate.FunctionType);
                    ResponseReceived = InvokeAPIResponseFunction(oHTTPTemplate, ResponseJSON, oPreTradeRequestParams, requestJSON, APIURL, TokenId);
                   
                }
                else
                {
                    oLogger.LogErrorMessage("Function type is missing for the responsecode " + oPreTradeRequestParams.ResponseEventCode);
                }
                return ResponseReceived;
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Exception Message: " + ex.Message);

                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Exception InnerException Message: " + ex.InnerException.Message);
                }
                oLogger.LogErrorMessage(ex.StackTrace);
                oLogger.LogErrorMessage("Exception GetBaseException Message: " + ex.GetBaseException().Message);

                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Dispatches on FunctionType, compared in upper case. "WCF SERVICE" and "STORED PROCEDURE"
        /// are handled, and any other value returns false. FunctionSource is passed both as the
        /// service URL and as the contract name.
        /// </summary>
        internal bool InvokeAPIResponseFunction(FinIQHTTPPOSTTemplateDetailsDTO INTMAPDetails, string responseJSON, PreTradeRequestParams obj, string requestJSON, string APIURL, string TokenId)
        {
            DataTable dt = null;
            bool ResponseReceived = false;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogInformationMessage("Control is in the function InvokeAPIResponseFunction");
                oLogger.LogInformationMessage("Response Function Type is " + INTMAPDetails.FunctionType);
                oLogger.LogInformationMessage("Response Function Source is " + INTMAPDetails.FunctionSource);
                oLogger.LogInformationMessage("Response Function Name is " + INTMAPDetails.FunctionSource);
                
                switch (INTMAPDetails.FunctionType.ToUpper())       // WHETHER IT IS A STORED PROCEDURE OR A WCF SERVICE
                {
                    case "WCF SERVICE":
                        {
                            object objDT = null;
                            // Only the response text is sent to the service operation. The request
                            // body, URL and token are used only by the stored-procedure branch.
                            objDT = InvokeWCFService(INTMAPDetails.FunctionSource, INTMAPDetails.FunctionSource, INTMAPDetails.FunctionName, new object[] { responseJSON });
                            // InvokeWCFService returns null for return types it does not map, and
                            // GetType on that null throws.
                            if (objDT.GetType() == typeof(string) || objDT.GetType() == typeof(DateTime))
                            {
                                // A string or DateTime result is wrapped in a one-cell table so
                                // that a single emptiness check covers every accepted result type.
                                dt = new DataTable();
                                dt.Rows.Add();
                                dt.Columns.Add();
                                dt.Rows[0][0] = objDT.ToString();
                            }
                            else if (objDT.GetType() == typeof(DataTable))
                            {
                                dt = (DataTable)objDT;
                            }
                            // Success means the first cell is non-empty. An Int32 or Boolean
                            // result leaves dt null, so the outcome is false whatever its value.
                            if (dt != null && dt.Rows.Count > 0 && dt.Rows[0][0].ToString() != "")
                            {
                                ResponseReceived = true;    // APIRESPONSE IS RECEIVED
                            }
                            break;
                        }
                    case "STORED PROCEDURE":
                            // The DB helper's own result is returned as the outcome, along with
                            // the original request body, URL and TokenId.
                            ResponseReceived = oDBPreTradeRouter.DB_ExecuteStoredProc(INTMAPDetails.FunctionSource, INTMAPDetails.FunctionSource, responseJSON, obj, requestJSON, APIURL,TokenId);

                            break;
                    default:
                        break;
                }
                oLogger.LogInformationMessage("Returning " + ResponseReceived.ToString() + " from InvokeAPIResponseFunction");
                return ResponseReceived;


            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Exception Message: " + ex.Message);

                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Exception InnerException Message: " + ex.InnerException.Message);
                }
                oLogger.LogErrorMessage(ex.StackTrace);
                oLogger.LogErrorMessage("Exception GetBaseException Message: " + ex.GetBaseException().Message);

                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// Reads the service metadata over HTTP GET and imports its contracts and endpoints. It
        /// generates proxy code for them, compiles that code in memory with the VB CodeDom
        /// provider, and creates the generated client class for contractName. It then calls
        /// operationName on that client by reflection and converts the result according to the name
        /// of the return type.
        /// </summary>
        internal object InvokeWCFService(string wcfServiceUrl, string contractName, string operationName, object[] operationParameters)
        {

            MetadataExchangeClientMode mode;
            MetadataExchangeClient mexClient;
            MetadataSet metaDataSet;
            WsdlImporter wsdlImporter;
            Collection<ContractDescription> contracts = new Collection<ContractDescription>();
            ServiceEndpointCollection allEndpoints = null;
            ServiceContractGenerator contractGenerator = new ServiceContractGenerator();
            Type serviceContractType = null;
            ServiceEndpoint chosenEndpoint = null;
            System.Reflection.MethodInfo operationMethodInfo = null;

            try
            {
                Uri baseAddress = new Uri(wcfServiceUrl);
                mode = MetadataExchangeClientMode.HttpGet;

                mexClient = new MetadataExchangeClient(baseAddress, mode);
                // Referenced metadata documents are also fetched, so that contracts split across
                // several WSDL or XSD files are imported.
                mexClient.ResolveMetadataReferences = true;
                metaDataSet = mexClient.GetMetadata();//Ge the metadata information from the service

                wsdlImporter = new WsdlImporter(metaDataSet);
                contracts = wsdlImporter.ImportAllContracts();
                allEndpoints = wsdlImporter.ImportAllEndpoints();


                contractGenerator = new ServiceContractGenerator();
                Dictionary<string, IEnumerable<ServiceEndpoint>> dicContractEndpoints = new Dictionary<string, IEnumerable<ServiceEndpoint>>();

                if (contracts.Count > 0)
                {
                    foreach (var contract in contracts)
                    {
                        contractGenerator.GenerateServiceContractType(contract);
                        // Maps each contract name to the endpoints that expose it. The endpoint
                        // for the call is later taken from this map.
                        dicContractEndpoints[contract.Name] = allEndpoints.Where(se => se.Contract.Name == contract.Name).ToList();
                    }
                }
                else
                {
                    throw new Exception("No contract found for given URI.");
                }

                if (contractGenerator.Errors.Count != 0)
                {
                     throw new Exception("There were errors during code compilation.");
                }

                // Generate the code for the contract
                System.CodeDom.Compiler.CodeGeneratorOptions options = new System.CodeDom.Compiler.CodeGeneratorOptions();
                options.BracingStyle = "C";
                System.CodeDom.Compiler.CodeDomProvider codeDomProvider = System.CodeDom.Compiler.CodeDomProvider.CreateProvider("VB");
                // The in-memory compilation references only the System, ServiceModel and
                // Serialization assemblies.
                System.CodeDom.Compiler.CompilerParameters icc = new System.CodeDom.Compiler.CompilerParameters(new string[] { "System.dll", "System.ServiceModel.dll", "System.Runtime.Serialization.dll" });
                icc.GenerateInMemory = true;
                System.CodeDom.Compiler.CompilerResults results = codeDomProvider.CompileAssemblyFromDom(icc, contractGenerator.TargetCompileUnit);

                // Check for compilation errors
                if (results.Errors.Count > 0)
                {
                    throw new Exception("There were errors during generated code compilation");
                }
                else
                {
                    // The client class is the generated class that implements both contractName
                    // and ICommunicationObject. First throws InvalidOperationException when no
                    // class matches.
                    serviceContractType = results.CompiledAssembly.GetTypes().First(t => t.IsClass
                                                                     && t.GetInterface(contractName) != null
                                                                     && t.GetInterface(typeof(ICommunicationObject).Name) != null);

                    // The first endpoint of the named contract is used. A contract name missing
                    // from the metadata throws KeyNotFoundException.
                    chosenEndpoint = dicContractEndpoints[contractName].First();
                    // Send and receive timeouts are both 10 minutes (0 h, 10 min, 0 s) on that
                    // endpoint's binding.
                    chosenEndpoint.Binding.SendTimeout = new System.TimeSpan(0, 10, 0);
                    chosenEndpoint.Binding.ReceiveTimeout = new System.TimeSpan(0, 10, 0);

                    // Create the service proxy
                    {
                        // The proxy is created through its constructor that takes a binding and an
                        // endpoint address.
                        object svcProxy = results.CompiledAssembly.CreateInstance(serviceContractType.Name, false, BindingFlags.CreateInstance, null, new object[] { chosenEndpoint.Binding, chosenEndpoint.Address }, System.Globalization.CultureInfo.CurrentCulture, null);
                        operationMethodInfo = svcProxy.GetType().GetMethod(operationName);

                        // The conversion is chosen by the upper-cased Type.Name, so "INT32",
                        // "BOOLEAN", "DATETIME" and similar names are matched. Any other return
                        // type yields null.
                        switch (operationMethodInfo.ReturnType.Name.Trim().ToUpper())
                        {
                            case "STRING":
                                return operationMethodInfo.Invoke(svcProxy, operationParameters).ToString();

                            case "INT32":
                            case "INTEGER":
                                return Convert.ToInt32(operationMethodInfo.Invoke(svcProxy, operationParameters));

                            case "BOOLEAN":
                                return Convert.ToBoolean(operationMethodInfo.Invoke(svcProxy, operationParameters));

                            case "DATATABLE":
                                DataTable oDataTable = new DataTable();
                                return (DataTable)operationMethodInfo.Invoke(svcProxy, operationParameters);

                            case "DATABASE_TRANSACTION_RESPONSE":
                                return operationMethodInfo.Invoke(svcProxy, operationParameters).ToString();

                            case "DATE":
                            case "DATETIME":
                                return Convert.ToDateTime(operationMethodInfo.Invoke(svcProxy, operationParameters));

                            default:
                                return null;
                        }
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sends one request with a client certificate and a bearer token. The URL comes from
        /// INTMAPDetails.ExportURL, which the caller sets for each row. The method returns the
        /// response body for success and failure status codes alike; only the log level differs.
        /// </summary>
        public string AuthoriseAndExecute(string RequestContent, string CertificateFileName, FinIQHTTPPOSTTemplateDetailsDTO INTMAPDetails, string typeofAPI, PreTradeRequestParams oPreTradeRequestParams, string HeaderContent)
        {

            string strResponseContent = string.Empty;
            string refreshedAccessToken = null;
            HttpResponseMessage response = null;

            Uri apiUri = null;
            string[] headerpair;
            string[] headeritems;

            try
            {
                oLogger.LogInformationMessage("Certificate File Name: " + CertificateFileName);

                string apiUrl = INTMAPDetails.ExportURL.Trim();

                apiUri = new Uri(apiUrl);
                oLogger.LogDebugMessage("Final URL: " + apiUrl);
                
                AuthenticationService authService = new AuthenticationService();

                // typeofAPI decides between the GET client, which is wrapped in HTTPGetHandler,
                // and the certificate client used for POST, PUT and DELETE.
                if (typeofAPI.ToUpper() == "GET")
                {
                    using (HttpClient authClient = GetClient(CertificateFileName, "POST"))
                    {
                        // The token lookup uses product, template, request event and entity.
                        // Convert.ToInt16 throws OverflowException for an entity ID above 32767.
                        refreshedAccessToken = authService.GetAccessToken(oPreTradeRequestParams.ProductCode, oPreTradeRequestParams.TemplateCode, oPreTradeRequestParams.RequestEventCode, Convert.ToInt16(oPreTradeRequestParams.EntityID));
                    }

                    using (HttpClient client = GetClient(CertificateFileName, "GET"))
                    {
                        // Default headers are cleared and then set to JSON Accept and the bearer
                        // token, so that nothing from GetClient remains.
                        client.DefaultRequestHeaders.Accept.Clear();
                        client.DefaultRequestHeaders.Clear();
                        client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", refreshedAccessToken);

                        // Extra headers are added only when the header text contains a colon,
                        // using the same comma and colon splitting as the plain path. HttpClient
                        // throws when a name in it is a content header such as Content-Type.
                        if (!string.IsNullOrEmpty(HeaderContent) && HeaderContent.Contains(':'))
                        {
                            headerpair = ParseTheInput(HeaderContent, ',');
                            foreach (string headerwords in headerpair)      //Format Key:Value pair
                            {
                                headeritems = headerwords.Split(':');        //KEY:VALUE --> KEY, VALUE
                                client.DefaultRequestHeaders.Add(headeritems[0].Replace("\"", "").Replace("\r", "").Replace("}", "").Replace("{", ""), headeritems[1].Replace("\"", "").Replace("\r", "").Replace("}", "").Replace("{", ""));
                            }
                        }
                        // .Result blocks until the reply arrives. A failure surfaces as an
                        // AggregateException, whose inner message the catch also logs.
                        response = client.GetAsync(apiUri.AbsoluteUri).Result;
                    }

                }
                else
                {
                    using (HttpClient client = GetClient(CertificateFileName, "POST"))
                    {
                        // For the non-GET verbs, the token is fetched right before the headers are
                        // set on this same client.
                        refreshedAccessToken = authService.GetAccessToken(oPreTradeRequestParams.ProductCode, oPreTradeRequestParams.TemplateCode, oPreTradeRequestParams.RequestEventCode, Convert.ToInt16(oPreTradeRequestParams.EntityID));

                        client.DefaultRequestHeaders.Accept.Clear();
                        client.DefaultRequestHeaders.Clear();
                        client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        // Accept-Language "en" is sent only on POST, PUT and DELETE requests.
                        client.DefaultRequestHeaders.AcceptLanguage.Add(new StringWithQualityHeaderValue("en"));
                        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", refreshedAccessToken);

                        if (!string.IsNullOrEmpty(HeaderContent) && HeaderContent.Contains(':'))
                        {
                            headerpair = ParseTheInput(HeaderContent, ',');
                            foreach (string headerwords in headerpair)
                            {
                                headeritems = headerwords.Split(':');
                                client.DefaultRequestHeaders.Add(headeritems[0].Replace("\"", "").Replace("\r", "").Replace("}", "").Replace("{", ""), headeritems[1].Replace("\"", "").Replace("\r", "").Replace("}", "").Replace("{", ""));
                            }
                        }

                        // An empty body is sent as "[]".
                        HttpContent content = new StringContent(string.IsNullOrEmpty(RequestContent) ? "[]" : RequestContent, Encoding.UTF8, "application/json");
                        
                        oLogger.LogInformationMessage("Generating response.");
                        // A verb other than GET, POST, PUT or DELETE, such as "PATCH", leaves
                        // response null. The status log below then throws NullReferenceException,
                        // which is logged and rethrown.
                        if (typeofAPI.ToUpper() == "POST")
                        {
                            response = client.PostAsync(apiUri.AbsoluteUri, content).Result;
                        }
                        else if (typeofAPI.ToUpper() == "PUT")
                        {
                            response = client.PutAsync(apiUri.AbsoluteUri, content).Result;
                        }
                        else if (typeofAPI.ToUpper() == "DELETE")
                        {
                            oLogger.LogInformationMessage("Control is in delete method");
                            HttpRequestMessage deleteRequest;
                            // DELETE is built as an HttpRequestMessage because
                            // HttpClient.DeleteAsync takes no content, and this request carries
                            // the body.
                            deleteRequest = new HttpRequestMessage(HttpMethod.Delete, apiUri.AbsoluteUri);
                            deleteRequest.Content = new StringContent(string.IsNullOrEmpty(RequestContent) ? "[]" : RequestContent, Encoding.UTF8, "application/json");
                            response = client.SendAsync(deleteRequest).Result;
                        }
                    }

                }
             
                oLogger.LogInformationMessage("Response StatusCode: " + response.StatusCode.ToString());
                oLogger.LogInformationMessage("Response IsSuccessStatusCode: " + response.IsSuccessStatusCode.ToString());
                oLogger.LogInformationMessage("Response ReasonPhrase: " + response.ReasonPhrase);
                oLogger.LogDebugMessage("Response RequestMessage: " + response.RequestMessage?.Method + " " + response.RequestMessage?.RequestUri);
                
                // The content is read after the client has been disposed. This works because the
                // default completion option buffers the whole body before the send task completes.
                strResponseContent = response.Content.ReadAsStringAsync().Result; 

                if (response.IsSuccessStatusCode)
                {
                    oLogger.LogDebugMessage("Response content: " + strResponseContent);
                }
                else
                {
                    oLogger.LogErrorMessage("Response content: " + strResponseContent);
                }

                return strResponseContent;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Exception Message: " + ex.Message);

                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Exception InnerException Message: " + ex.InnerException.Message);
                }
                oLogger.LogErrorMessage(ex.StackTrace);
                oLogger.LogErrorMessage("Exception GetBaseException Message: " + ex.GetBaseException().Message);

                throw ex;
            }
        }

        /// <summary>
        /// Builds an HttpClient that presents the certificate file as a client certificate and
        /// allows only TLS 1.2. new X509Certificate throws when the file is missing or unreadable,
        /// so every authorised call depends on the configured path.
        /// </summary>
        private HttpClient GetClient(string CertificateFileName, string Method = "POST")
        {
            HttpClientHandler handler = new HttpClientHandler
            {
                ClientCertificateOptions = ClientCertificateOption.Manual,
                SslProtocols = SslProtocols.Tls12
            };

            handler.ClientCertificates.Add(new X509Certificate(CertificateFileName));

            HttpClient client;
            if (Method.Trim().ToUpper() == "GET")
            {
                // For GET, the handler is wrapped in HTTPGetHandler before it is given to
                // HttpClient.
                client = new HttpClient(new PelroRio.Services.Interface.HTTPGetHandler(handler));
            }
            else
            {
                client = new HttpClient(handler);
            }
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Clear();
            return client;

        }
        

        /// <summary>
        /// Parameters received through direct web service call 
        /// </summary>
        /// <param name="InputParams">String consisting of all the parameters as an encoded string</param>        
        /// <returns></returns>
        public string PreTradeRequestWF(string InputParams)
        {
            // Logs at this point go to the logger current on entry. After
            // PreTradeAPIRouter_Function runs, oLogger is the request logger, so the "end" message
            // and any catch logs go to that request's file.
            try
            {
                oLogger.LogInformationMessage("PreTradeRequestWF start.");
                /*
                    The values are encoded in the order stated below
                    1. Product Code
                    2. Template Code
                    3. Request Event
                    4. UCP REFERENCE TEMPLATE CODE
                    5. Login ID
                    6. Entity ID
                    7. Payload
                    8. Token ID
                    9. Button ID
                    10. Response Event
                    11. HTTP method (optional)
                */

                oLogger.LogDebugMessage("Input params received: " + InputParams);
                string strPayload = string.Empty;
                string strMethod = string.Empty;


                PreTradeRequestParams objInputParams = new PreTradeRequestParams();
                // Fields are separated by '~', so the payload field must not contain '~'. Inside
                // the payload, "|" and ":" separate the procedure arguments.
                string[] arrInput = InputParams.Split('~');
                // Fewer than 10 fields: nothing is sent and an empty string is returned.
                if (arrInput.Length < 10)
                {
                    oLogger.LogWarningMessage("Invalid parameters received");
                    return string.Empty;
                }


                // Exactly 10 fields always use POST. For example,
                // "EQ~TPL~REQ~UCP~user1~3~TradeId:9~T9~B1~RESP" routes the payload "TradeId:9" for
                // entity 3.
                if (arrInput.Length == 10)
                {
                    // New parameters were introduced for pretrade web services. Hence the length check. 
                    // Populate object params
                    objInputParams.ProductCode = arrInput[0];
                    objInputParams.TemplateCode = arrInput[1];
                    objInputParams.RequestEventCode = arrInput[2];
                    objInputParams.UCPReferenceTemplateCode = arrInput[3];
                    objInputParams.LoginID = arrInput[4];
                    // A non-numeric entity field throws FormatException, which the catch logs and
                    // rethrows.
                    objInputParams.EntityID = Convert.ToInt32(arrInput[5]);
                    strPayload = arrInput[6];
                    objInputParams.TokenID = arrInput[7];
                    objInputParams.ButtonID = arrInput[8];
                    objInputParams.ResponseEventCode = arrInput[9];

                    // The response array is discarded. This method returns an empty string whether
                    // or not the calls succeed, and failures show only as exceptions.
                    PreTradeAPIRouter_Function(strPayload, objInputParams, "POST");
                    return string.Empty;
                }
                else if (arrInput.Length == 11)
                {
                    // Populate object params
                    objInputParams.ProductCode = arrInput[0];
                    objInputParams.TemplateCode = arrInput[1];
                    objInputParams.RequestEventCode = arrInput[2];
                    objInputParams.UCPReferenceTemplateCode = arrInput[3];
                    objInputParams.LoginID = arrInput[4];
                    objInputParams.EntityID = Convert.ToInt32(arrInput[5]);
                    strPayload = arrInput[6];
                    objInputParams.TokenID = arrInput[7];
                    objInputParams.ButtonID = arrInput[8];
                    objInputParams.ResponseEventCode = arrInput[9];
                    strMethod = arrInput[10];
                    PreTradeAPIRouter_Function(strPayload, objInputParams, strMethod);
                    return string.Empty;

                }
                // More than 11 fields match neither branch, so nothing is sent.
                return string.Empty;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage(ex.InnerException.Message);
                }
                oLogger.LogErrorMessage(ex.StackTrace);
                throw;
            }
            finally
            {
                oLogger.LogInformationMessage("PreTradeRequestWF end.");
            }

        }

        /// <summary>
        /// Delegates to AccessTokenGenerationForConnectivity and logs only whether the token came
        /// back empty, never the token itself. Exceptions are rethrown without logging.
        /// </summary>
        public string GenerationOfAccessToken(int EntityId, string Template, string Product, string RequestEvent)
        {
            try 
            {
                AuthenticationService authService = new AuthenticationService();
                string refreshedAccessToken = authService.AccessTokenGenerationForConnectivity(EntityId, Template, Product, RequestEvent);
                oLogger.LogDebugMessage("AccessToken is" + (string.IsNullOrEmpty(refreshedAccessToken) ? " empty" : " generated"));
                return refreshedAccessToken;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates the connectivity status for specified interface or system
        /// </summary>
        /// <param name="AuthName"></param>
        /// <param name="OnOffStatus"></param>
        /// <returns></returns>
        public bool UpdateConnectivityStatus(string AuthName, string OnOffStatus)
        {

            // Delegates to the DB helper and returns its result. The helper logs to whichever
            // logger it was built with: the constructor's, or the last routed request's.
            try
            {
                oLogger.LogInformationMessage("Control is in UpdateConnectivityStatus");
                return oDBPreTradeRouter.DB_UpdateConnectivityStatus(AuthName, OnOffStatus);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in UpdateConnectivityStatus");
                oLogger.LogErrorMessage(ex.Message);
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage(ex.InnerException.Message);
                }
                oLogger.LogErrorMessage(ex.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// Checks the connectivity status for specified interface or system
        /// </summary>
        /// <param name="AuthName"></param>
        /// <returns></returns>
        public bool CheckInterfaceSystemStatus(string AuthName)
        {
            // Returns the DB helper's status flag for the auth name. Errors are logged here and
            // rethrown.
            try
            {
                oLogger.LogInformationMessage("Control is in CheckInterfaceSystemStatus");
                return oDBPreTradeRouter.DB_CheckInterfaceSystemStatus(AuthName);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in CheckInterfaceSystemStatus");
                oLogger.LogErrorMessage(ex.Message);
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage(ex.InnerException.Message);
                }
                oLogger.LogErrorMessage(ex.StackTrace);
                throw;
            }
        }

    }





}
