/*
 * Gets a service token and company descriptions from an HTTP JSON API over POST, using per-entity
 * settings read through PELRORIO_ENTITY_CONFIG. getReutersAuthentication reads colon-separated
 * credentials via getTRCredentialsFromINTMAP, posts them as JSON and pulls the token out of the
 * reply with the hand-written ConvertJSONToDataTable. getCompanyDescriptionFromAPI sends that
 * token and an application ID as headers and turns the reply into the business-summary text. Both
 * requests can go through a proxy built by setConnectionProxy, and both credential paths decrypt
 * stored passwords with DecryptPassword. The class keeps no state between calls, so the token must
 * be fetched first and passed in by the caller.
 */
using System;

using System.IO;
using System.Net;
using System.Xml.Serialization;
using System.Data;
using System.Text;

using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Globalization;

using System.Runtime.Serialization.Json;

//for Logger Service
using PelroRio.NDLib.Core.Com;
using Logger = PelroRio.NDLib.Core.Com.Logger;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

using PelroRio.Services.Interface.MarketDataImport.V47.DataContracts;



using PelroRio.SVCLib.INTMap;
using PelroRio.Services.Interface.MarketDataImport.V47;
using PelroRio.Services.Interface.MarketDataImport.V47.DB_Methods;
using System.Data.SqlClient;


namespace PelroRio.Services.Classes
{
    class rkdAPI
    {
        /// <summary>
        /// Returns the token as a string; any failure in config lookup, credential loading, the
        /// HTTP call or parsing reaches the caller as an exception. EntityID must parse as an int,
        /// or int.Parse throws before any request is sent.
        /// </summary>
        public string getReutersAuthentication(string EntityID, Logger logger)
        {
            string rkdAuthURL = string.Empty;
            string[] splitTRAuthcredentials; //ApplicationID:userID:password
            DB_PelroRioMarketDataImport db = new DB_PelroRioMarketDataImport();
            DataTable dtRkdresult = null;
            DataTable dt = null;

            try
            {
                dtRkdresult = new DataTable("Dummy");
                string _TRCredentils = "";

                // The URL passed by ref is filled from the template's export URL, but the next
                // statement replaces it with the EQC_RKD_AuthURL config value, so the post always
                // goes to the configured URL.
                _TRCredentils = getTRCredentialsFromINTMAP(int.Parse(EntityID), ref rkdAuthURL, logger);

                rkdAuthURL = PELRORIO_ENTITY_CONFIG.Instance()
                                                .GetConfigValue("EQC_RKD_AuthURL", int.Parse(EntityID));
                // Expects "ApplicationID:Username:Password" in that order, because indexes 0, 1
                // and 2 go straight into the JSON body; a password holding a colon is cut at that
                // colon. An empty string from getTRCredentialsFromINTMAP splits to one part and
                // lands in the else branch.
                if (_TRCredentils.Split(':').Length > 2)
                {
                    splitTRAuthcredentials = _TRCredentils.Split(':');
                }
                else
                {
                    logger.LogCriticalMessage("Invalid RKD Credentials, [UserID:Password]");
                    throw new PelroRioServiceException(new Exception("Invalid RKD Credentials, [UserID:Password]"));
                }

                // Form JSON string for TR Authentication using the user credentials
                string rkdReqBody = "{\"CreateServiceToken_Request_1\" : " +
                                    "{\"ApplicationID\":\"" +  splitTRAuthcredentials[0] + "\"," +
                                    "\"Username\":\"" + splitTRAuthcredentials[1] + "\"," +
                                    "\"Password\":\"" + splitTRAuthcredentials[2] + "\"}}";


                string mediaType = "application/json";

                HttpWebRequest rkdHttpWebRequest = (HttpWebRequest)WebRequest.CreateHttp(rkdAuthURL);

                rkdHttpWebRequest.Method = "POST";
                rkdHttpWebRequest.ContentType = mediaType;

                string httpRequestUseProxy = PELRORIO_ENTITY_CONFIG.Instance()
                                                                .GetConfigValue("EQC_UseRKDProxy", int.Parse(EntityID));

                // Only "YES" or "Y", in any case and with surrounding spaces trimmed, turns the
                // proxy on; any other value leaves the request's default proxy in place, and a
                // null config value would throw on Trim.
                if (httpRequestUseProxy.Trim().ToUpper() == "YES" || httpRequestUseProxy.Trim().ToUpper() == "Y")
                {
                    WebProxy webProxy = new WebProxy();

                    webProxy = setConnectionProxy(EntityID, "EQC_RKDProxy_INTMAPDetails", logger);

                    rkdHttpWebRequest.Proxy = webProxy;

                }


                // The writer is closed before GetResponse is called, which closes the request
                // stream and lets the POST body go out; reading the response while the stream is
                // open would not send a complete request.
                using (StreamWriter sw = new StreamWriter(rkdHttpWebRequest.GetRequestStream()))
                {

                    sw.Write(rkdReqBody);
                    sw.Flush();
                    sw.Close();

                    using (StreamReader sr = new StreamReader(((
                                                                    (HttpWebResponse)rkdHttpWebRequest.
                                                                    GetResponse()).GetResponseStream())))
                    {
                        string rkdResponse = sr.ReadToEnd();

                        // The parser flattens the reply into columns; for a reply shaped like
                        // {"A":{"B":"x","C":"y"}} it yields columns A and C, with A holding "B:x"
                        // and C holding "y".
                        dt = ConvertJSONToDataTable(rkdResponse);

                        // Returns the second column of the first row, meaning the value of the
                        // second key-value pair once braces are stripped; a reply with fewer than
                        // two pairs throws an index error here.
                        return dt.Rows[0][1].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The finally block runs after the return value is already computed, so disposing
                // the tables does not affect the returned string.
                if (dtRkdresult != null) dtRkdresult.Dispose();
                if (dt != null) dt.Dispose();
            }
        }

        /// <summary>
        /// Builds "SentBy:UserName:Password" from the template named by the EQC_RKD_Credentials
        /// config value. If that value has fewer than three colon parts it only logs and returns an
        /// empty string instead of throwing.
        /// </summary>
        public string getTRCredentialsFromINTMAP(int EntityID, ref string _URL, Logger logger)
        {
            string TRCredentials = string.Empty;
            try
            {

                string INTMAPExportURL = string.Empty;
                string EncyptUser = string.Empty;
                string DecyptedPassword = string.Empty;
                string SentBy = string.Empty;
                string Product = string.Empty;
                string Template = string.Empty;
                string Event = string.Empty;

                string configVariable = string.Empty;

                configVariable = "EQC_RKD_Credentials";

                // The config value is read as "Product:Template:Event"; extra parts after the
                // third are ignored.
                string[] INTMAPDetails = PELRORIO_ENTITY_CONFIG.
                                            Instance().
                                            GetConfigValue(configVariable, EntityID).
                                            Split(':');

                if (INTMAPDetails.Length > 2)
                {
                    Product = INTMAPDetails[0].ToString();
                    Template = INTMAPDetails[1].ToString();
                    Event = INTMAPDetails[2].ToString();

                    if (logger != null)
                        logger.LogInformationMessage("INTMAP settings --> Product: " + Product + " , Template: " + Template + " , Event: " + Event);
                    try
                    {
                        // The template lookup supplies the export URL, user name, stored password
                        // and SentBy value that make up the credential string.
                        FinIQHTTPPOSTTemplateDetails TRUserDetails = new FinIQHTTPPOSTTemplateDetails(Template, EntityID,
                                                                    Product, Event);
                        _URL = TRUserDetails.ExportURL;

                        if (_URL != null && _URL != "")
                        {
                            _URL = TRUserDetails.ExportURL;
                            EncyptUser = TRUserDetails.UserName;
                            // The user name is passed as the key, so the stored password is
                            // decrypted against that user name.
                            DecyptedPassword = DecryptPassword(TRUserDetails.UserName, TRUserDetails.UserPassword);
                            SentBy = TRUserDetails.SentBy;

                            if (EncyptUser != null && EncyptUser != "" && DecyptedPassword != null && DecyptedPassword != "")
                            {
                                // SentBy is placed first, so getReutersAuthentication sends it as
                                // the ApplicationID.
                                TRCredentials = SentBy + ":" + EncyptUser + ":" + DecyptedPassword;

                            }
                            else
                            {
                                throw new PelroRioServiceException(new Exception("Invalid TR Credentials. INTMAP - " + configVariable));
                            }
                        }
                        else
                        {
                            if (logger != null)
                                logger.LogDebugMessage("INTMAP details not found for " + configVariable);

                            throw new PelroRioServiceException(new Exception("Invalid TR Credentials. INTMAP - " + configVariable));

                        }
                    }
                    catch (Exception ex)
                    {

                        // This catch also receives the two exceptions thrown just above, so every
                        // failure inside the template block is logged and replaced by the same
                        // generic "ERROR [INTMAP CREDENTIALS]" exception, losing the original
                        // message for the caller.
                        if (logger != null)
                            logger.LogCriticalMessage(ex.ToString());

                        throw new PelroRioServiceException(new Exception("ERROR [INTMAP CREDENTIALS]"));
                    }
                }
                else
                {
                    // No exception here: the method falls through and returns the empty
                    // TRCredentials, and the caller's split check is what rejects it.
                    if (logger != null)
                        logger.LogInformationMessage("Invalid INTMAPDetails [EQC_RKD_Credentials]");
                }
            }
            catch (Exception ex)
            {
                logger.LogCriticalMessage("getTRCredentialsFromINTMAP >>" + ex.ToString());
                throw ex;
            }
            return TRCredentials;
        }


        /// <summary>
        /// Posts one company lookup for the given RIC and returns the business summary text, or an
        /// empty string when the reply has none. Token and ApplicationID must come from an earlier
        /// authentication call.
        /// </summary>
        public string getCompanyDescriptionFromAPI(string underlying, string Token, string ApplicationID, string EntityID, Logger logger)
        {
            string RKDRes = string.Empty;

            DataTable dtRkdresult = null;

            DataTable dt = null;

            DB_PelroRioMarketDataImport db = new DB_PelroRioMarketDataImport();

            try
            {

                dtRkdresult = new DataTable("Dummy");

                string rkdHttpsUrl = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EQC_RKDCompanyInfoAPIURL", int.Parse(EntityID));

                // The companyIdType is fixed to RIC, so underlying must be a RIC code; reference
                // information is turned off in the request.
                string rkdReqBody = " {\"GetGeneralInformation_Request_1\": {\"companyId\": \"" + underlying + "\",\"companyIdType\": \"RIC\",\"ShowReferenceInformation\": false}}";

                string mediaType = "application/json";


                HttpWebRequest rkdHttpWebRequest = (HttpWebRequest)WebRequest.CreateHttp(rkdHttpsUrl);

                rkdHttpWebRequest.Method = "POST";
                rkdHttpWebRequest.ContentType = mediaType;
                // The token and application ID travel as headers rather than in the body, which
                // only carries the company query.
                rkdHttpWebRequest.Headers.Add("X-Trkd-Auth-Token", Token);
                rkdHttpWebRequest.Headers.Add("X-Trkd-Auth-ApplicationID", ApplicationID);


                string httpRequestUseProxy = PELRORIO_ENTITY_CONFIG.Instance()
                                                                .GetConfigValue("EQC_UseRKDProxy", int.Parse(EntityID));

                if (httpRequestUseProxy.Trim().ToUpper() == "YES" || httpRequestUseProxy.Trim().ToUpper() == "Y")
                {
                    WebProxy webProxy = new WebProxy();

                    webProxy = setConnectionProxy(EntityID, "EQC_RKDProxy_INTMAPDetails", logger);

                    rkdHttpWebRequest.Proxy = webProxy;
                }


                using (StreamWriter sw = new StreamWriter(rkdHttpWebRequest.GetRequestStream()))
                {

                    sw.Write(rkdReqBody);
                    sw.Flush();
                    sw.Close();

                    using (StreamReader sr = new StreamReader(((
                                                                    (HttpWebResponse)rkdHttpWebRequest.
                                                                    GetResponse()).GetResponseStream())))
                    {
                        RKDRes = sr.ReadToEnd();

                        // The full raw reply is logged before parsing, which helps trace cases
                        // where the summary comes back empty.
                        if (logger != null)
                            logger.LogInformationMessage("getCompanyDescriptionFromAPI Result : " + RKDRes);

                        return getCompanyDescriptionFormRKDresponse(RKDRes);                        
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dtRkdresult != null) dtRkdresult.Dispose();
                if (dt != null) dt.Dispose();
            }
        }


        /// <summary>
        /// Deserializes the reply into the Root data contract and looks for the text entry typed
        /// "BUSINESS SUMMARY", compared in upper case so any casing matches. Each null level in the
        /// chain just leads to an empty result.
        /// </summary>
        private string getCompanyDescriptionFormRKDresponse(string rkdRes)
        {

            string companyBusinessDesc = string.Empty;

            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(Root));

                Root empData = new Root();
                using (MemoryStream mem = new MemoryStream(Encoding.UTF8.GetBytes(rkdRes)))
                {
                    empData = (Root)ser.ReadObject(mem);
                }

                if (empData.
                    GetGeneralInformation_Response_1 != null &&
                       empData.GetGeneralInformation_Response_1.GeneralInformation != null &&
                        empData.GetGeneralInformation_Response_1.GeneralInformation.TextInfo != null &&
                        empData.GetGeneralInformation_Response_1.GeneralInformation.TextInfo.Text != null &&
                            empData.GetGeneralInformation_Response_1.GeneralInformation.TextInfo.Text.Count > 0)
                {
                    for (int i = 0; i < empData.GetGeneralInformation_Response_1.GeneralInformation.TextInfo.Text.Count; i++)
                    {
                        // The loop does not stop at a match, so when several entries carry that
                        // type the last one wins; an entry with a null Type throws a
                        // NullReferenceException from ToUpper.
                        if (empData.GetGeneralInformation_Response_1.
                                        GeneralInformation.TextInfo.Text[i].Type.ToUpper() == "BUSINESS SUMMARY")
                        {
                            companyBusinessDesc = empData.GetGeneralInformation_Response_1.
                                        GeneralInformation.TextInfo.Text[i].Value;
                        }
                    }
                }                
            }
            catch (Exception)
            {
                // Rethrows with the original stack, so JSON that does not fit Root surfaces as the
                // serializer's own exception.
                throw;
            }

            return companyBusinessDesc;
        }


        /// <summary>
        /// Builds a WebProxy from the template named by the given config key, read as
        /// "Product:Template:Event", with the export URL as the address and the decrypted password
        /// as credentials. Missing settings or template errors are logged and give back a WebProxy
        /// with no address set rather than an exception.
        /// </summary>
        public WebProxy setConnectionProxy(string EntityID, string EQC_DataScopeProxy_INTMAPDetails, Logger logger)
        {
            WebProxy DSWebProxy = new WebProxy();

            try
            {
                string DSProxyIntMapExportURL = string.Empty;
                string DSProxyIntMapExportUser = string.Empty;
                string DSProxyIntMapDecyptedPassword = string.Empty;
                string DSProxyIntMapProduct = string.Empty;
                string DSProxyIntMapTemplate = string.Empty;
                string DSProxyIntMapEvent = string.Empty;

                string[] INTMAPDetails = PELRORIO_ENTITY_CONFIG.
                                            Instance().
                                            GetConfigValue(EQC_DataScopeProxy_INTMAPDetails,
                                                                                            int.Parse(EntityID)).
                                            Split(':');

                if (INTMAPDetails.Length > 2)
                {
                    DSProxyIntMapProduct = INTMAPDetails[0].ToString();
                    DSProxyIntMapTemplate = INTMAPDetails[1].ToString();
                    DSProxyIntMapEvent = INTMAPDetails[2].ToString();

                    if (logger != null)
                        logger.LogInformationMessage(" INTMAP settings --> Product: " + DSProxyIntMapProduct +
                                                    " , Template: " + DSProxyIntMapTemplate +
                                                    " , Event: " + DSProxyIntMapEvent);
                    try
                    {
                        // EntityID is parsed again here, so a non-numeric value throws inside this
                        // try and is swallowed by the catch below.
                        FinIQHTTPPOSTTemplateDetails DSProxyuserDetails = new FinIQHTTPPOSTTemplateDetails(DSProxyIntMapTemplate,
                                                                                                        int.Parse(EntityID),
                                                                                                        DSProxyIntMapProduct,
                                                                                                        DSProxyIntMapEvent);
                        DSProxyIntMapExportURL = DSProxyuserDetails.ExportURL;

                        // An empty or null export URL skips the address and credentials, leaving
                        // the blank proxy created at the top.
                        if (DSProxyIntMapExportURL != null && DSProxyIntMapExportURL != "")
                        {
                            DSProxyIntMapExportUser = DSProxyuserDetails.UserName;
                            DSProxyIntMapDecyptedPassword = DecryptPassword(DSProxyuserDetails.UserName,
                                                                                        DSProxyuserDetails.UserPassword);

                            if (logger != null)
                                logger.LogDebugMessage(" ProxyURL --> [" + DSProxyIntMapExportURL + "]");

                            if (logger != null)
                                logger.LogDebugMessage(" ProxyUserName --> [" + DSProxyIntMapExportUser + "]");

                            // new Uri throws for a malformed URL; that exception is caught below
                            // and the proxy is returned without an address.
                            DSWebProxy.Address = new Uri(DSProxyIntMapExportURL);
                            DSWebProxy.Credentials = new NetworkCredential(DSProxyIntMapExportUser, DSProxyIntMapDecyptedPassword); 

                        }
                        else
                        {
                            if (logger != null)
                                logger.LogDebugMessage("INTMAP details not found for " + EQC_DataScopeProxy_INTMAPDetails);

                        }
                    }
                    catch (Exception ex)
                    {

                        // Errors from the template lookup, decryption or Uri parsing end here, are
                        // logged and are not rethrown.
                        if (logger != null)
                            logger.LogCriticalMessage(ex.ToString());
                    }
                }
                else
                {
                    if (logger != null)
                        logger.LogInformationMessage("Invalid INTMAPDetails [EQC_TRPelroRio_INTMAPDetails]");

                }
            }
            catch (Exception ex)
            {
                logger.LogCriticalMessage("setConnectionProxy >>" + ex.ToString());
                throw ex;
            }

            // Reaching this line with an address-less proxy means every error path above was
            // logged, not thrown.
            return DSWebProxy;
        }

        /// <summary>
        /// I_key is the user name and I_PlainText is the stored encrypted password; the result is
        /// the decrypted value from the PELRORIO_ED_PROCESSOR library. Returns an empty string when
        /// either input is blank after trimming, and a null input throws from Trim.
        /// </summary>
        private string DecryptPassword(string I_key, string I_PlainText)
        {
            string EnPassword = string.Empty;
            try
            {
                if (I_key.Trim() != "" && I_PlainText.Trim() != "")
                {
                    EnPassword = new PELRORIO_ED_PROCESSOR
                                            (PELRORIO_CRYPARAM_FACTORY.
                                                CreateKVPairObject(I_key, I_PlainText,
                                                                PelroRioCyptoContext.Other)).
                                                                Get_Decrypted_Val();
                }

                return EnPassword;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Flattens a JSON string into a DataTable with string matching instead of a JSON parser:
        /// square brackets are removed, objects are split on "},{", braces are removed and pairs
        /// are split on commas. It only works on simple replies where keys and values hold no
        /// commas, braces or brackets.
        /// </summary>
        private DataTable ConvertJSONToDataTable(string jsonString)
        {
            DataTable dataTable = new DataTable();
            // Removing square brackets makes a JSON array of objects into a "},{"-separated run,
            // so each piece is treated as one row.
            string[] jsonStringArray = Regex.Split(jsonString.Replace("[", "").Replace("]", ""), "},{");
            List<string> ColumnsName = new List<string>();
            foreach (string jSA in jsonStringArray)
            {
                string[] jsonStringData = Regex.Split(jSA.Replace("{", "").Replace("}", ""), ",");
                foreach (string ColumnsNameData in jsonStringData)
                {
                    try
                    {
                        int idx = ColumnsNameData.IndexOf(":");
                        // Cuts just before the colon so the closing quote of the key is dropped:
                        // for "Token":"abc" the colon is at index 7, Substring(0, 6) gives "Token
                        // with its leading quote, and the quote is removed when the column is
                        // added.
                        string ColumnsNameString = ColumnsNameData.Substring(0, idx - 1);
                        string ColumnsNameValue = ColumnsNameData.Substring(idx + 1);
                        if (!ColumnsName.Contains(ColumnsNameString))
                        {
                            ColumnsName.Add(ColumnsNameString.Replace("\"", ""));
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(string.Format("Error Parsing Column Name : {0}", ColumnsNameData));
                    }
                }
                // Only the first object sets the columns, so keys that appear only in later
                // objects have no column and are dropped when rows are filled.
                break;
            }
            foreach (string AddColumnName in ColumnsName)
            {
                dataTable.Columns.Add(AddColumnName);
            }


            // The second pass splits the same text again and writes one DataRow per object.
            foreach (string jSA in jsonStringArray)
            {
                string[] RowData = Regex.Split(jSA.Replace("{", "").Replace("}", ""), ",");
                DataRow nr = dataTable.NewRow();
                foreach (string rowData in RowData)
                {
                    try
                    {
                        int idx = rowData.IndexOf(":");
                        // The value is everything after the first colon with quotes removed, so a
                        // nested pair such as "A":"B":"x" gives column A the value B:x.
                        string RowColumns = rowData.Substring(0, idx - 1).Replace("\"", "");
                        string RowDataString = rowData.Substring(idx + 1).Replace("\"", "");
                        // A key that has no matching column throws here and the empty catch below
                        // skips that pair, leaving the cell blank.
                        nr[RowColumns] = RowDataString;

                    }
                    catch (Exception ex)
                    {
                    }
                }
                dataTable.Rows.Add(nr);
            }
            return dataTable;
        }

     
    }
}
