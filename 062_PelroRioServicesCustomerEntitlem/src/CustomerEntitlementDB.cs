using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Net;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using System.Text;
using System.Web.Script.Serialization;
using PelroRio.NDLib.Core.Com;
using System.Runtime.Serialization.Json;
using PelroRio.SVCLib.Core.LSS;
using System.Security.Cryptography.X509Certificates;

namespace PelroRio.Services.CustomerEntitlementService
{
    /// <summary>
    /// All inputs arrive as parameters and all outputs are strings or DataTables; the only instance
    /// state is the two scratch fields below, which every database method reuses.
    /// </summary>
    public class CustomerEntitlementDB
    {
        #region Object Declarations
        /// <summary>
        /// Query text for the current database helper; each helper builds a new one and nulls it in
        /// finally.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Current database accessor, shared by every method of the instance. GetFNQCustomers,
        /// GetRMGrpKEyaNdRMIDdetails, InsertLogin_RM_MappForSelectedCustomer, InsertQueueTable and
        /// GetEntityID overwrite it and set it to null when they finish. Code that keeps using Con
        /// after calling one of them must fetch a new accessor first, as
        /// CustomerCreationMapping_Single does before its Login_RM_Map check.
        /// </summary>
        IFINIQDBAccess Con;
        #endregion
        #region Public Methods

        /// <summary>
        /// Entry point that returns a status string for the user's entitlement to CustomerCode at
        /// BookCenter. An empty URL returns the "not specified" text. Any exception below,
        /// including a failed HTTP call, a missing entity row or a parse failure, is logged and
        /// returned as "UnSuccessful". Success spellings differ by path: the CDE path returns
        /// "Successful" without a period, while the old path passes through Desirealize results
        /// such as "Successful.". dtTEMPCUSTOMERDC is only forwarded to the creation procedure.
        /// </summary>
        public string Get_Customer_Entitlement(string RequestID, string ExternalID, string UserID, string BookCenter, string CustomerCode, string strCust_GroupName, string strLRCIMP_AppendCustBookToCustName, string strRM_GroupName, string ip_address, string certificatePath, string strCustomerEntitlementURL, string EnableDevMode, string AllowToCreateNewCustomer, Logger oLogger, udtTEMPCUSTOMERDC[] dtTEMPCUSTOMERDC = null)
        {
            string strretVal = "";
            try
            {
                oLogger.LogInformationMessage(("Get_Customer_Entitlement inputs : UserID = " + UserID + "; BookCenter = " + BookCenter + "; RM_GroupName = " + strRM_GroupName + ";"));
                // Only logs which kind of URL was configured. A URL containing "customerdata"
                // marks the RM-details endpoint everywhere in this class.
                if (strCustomerEntitlementURL != "")
                {
                    if (strCustomerEntitlementURL.Contains("customerdata"))
                    {
                        oLogger.LogInformationMessage("Customer RM Entitlement URL=" + strCustomerEntitlementURL);
                    }
                    else
                    {
                        oLogger.LogInformationMessage("Customer Entitlement URL=" + strCustomerEntitlementURL);
                    }

                }
                else
                {
                    oLogger.LogInformationMessage("Customer Entitlement URL  not specified.");
                    strretVal = "Customer Entitlement URL  not specified.";
                    return strretVal;
                }
                // Reads the per-entity flag Use_External_Customer_Source_CDE, defaulting to "YES",
                // for the entity whose alias equals BookCenter; "YES" or "Y" in any case selects
                // the CDE path and anything else the old API. GetEntityID runs twice here. If it
                // returns no rows, Rows[0] throws and the outer catch returns "UnSuccessful". With
                // an empty BookCenter, GetEntityID returns every entity ordered by alias
                // descending, so the first of those is used.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Use_External_Customer_Source_CDE", (System.Convert.ToInt32(GetEntityID(BookCenter).Rows[0]["entity_id"].ToString())), "YES").ToUpper().Trim() == "YES" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Use_External_Customer_Source_CDE", (System.Convert.ToInt32(GetEntityID(BookCenter).Rows[0]["entity_id"].ToString())), "YES").ToUpper().Trim() == "Y")
                {
                    if (strCustomerEntitlementURL.Contains("customerdata"))
                    {
                        // For the RM-details URL the CDE path makes no HTTP call and returns the
                        // pipe-delimited string from GetRMAccessDetails with status "active".
                        strretVal = GetRMAccessDetails(("active"), RequestID, ExternalID, UserID, BookCenter, CustomerCode, strCust_GroupName, strLRCIMP_AppendCustBookToCustName, strRM_GroupName, ip_address, certificatePath, strCustomerEntitlementURL, EnableDevMode, AllowToCreateNewCustomer, oLogger, dtTEMPCUSTOMERDC);
                        return strretVal;
                    }
                    else
                    {
                        string baseURL = strCustomerEntitlementURL;
                        oLogger.LogInformationMessage("CDE Changes  : started");
                        // Builds the CDE request as
                        // base/customerCode?&lanid=externalId&bookingcenter=bookCenter with each
                        // value escaped. For example, base "b", CustomerCode "C 1", ExternalID
                        // "u1" and BookCenter "SG" give "b/C%201?&lanid=u1&bookingcenter=SG".
                        strCustomerEntitlementURL = baseURL + "/" + EncodeUrlValue(CustomerCode) + "?&lanid=" + EncodeUrlValue(ExternalID) + "&bookingcenter=" + EncodeUrlValue(BookCenter);

                        HttpWebRequest req = WebRequest.Create(strCustomerEntitlementURL) as HttpWebRequest;
                        oLogger.LogInformationMessage("New URL: " + strCustomerEntitlementURL);
                        req.ContentType = "application/json";
                        req.Method = "GET";
                        oLogger.LogInformationMessage("Certificate path: " + certificatePath);
                        // A blank path sends the request without a client certificate; the request
                        // is still made.
                        if (certificatePath.Trim().Length > 0)
                        {
                            X509Certificate2Collection certificateCollection = new X509Certificate2Collection();
                            // ServicePointManager.SecurityProtocol is process-wide, so setting TLS
                            // 1.2 here applies to every later connection the process opens, not
                            // just this request.
                            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                            // Import loads the certificate file at certificatePath into the
                            // collection. A missing or unreadable file throws, and the method
                            // returns "UnSuccessful".
                            certificateCollection.Import(certificatePath);
                            req.ClientCertificates.AddRange(certificateCollection);
                            oLogger.LogInformationMessage("Certificate imported successfully.");
                        }
                        else
                        {
                            oLogger.LogInformationMessage("Customer entitlement Certificate Path not defined");
                        }
                        oLogger.LogInformationMessage("CustomerEntitlemente call GetResponse");
                        string res1;
                        // GetResponse throws WebException for non-success HTTP status codes, which
                        // the outer catch turns into "UnSuccessful". The using blocks close the
                        // response and stream once the body is read.
                        using (HttpWebResponse res = req.GetResponse() as HttpWebResponse)
                        using (System.IO.StreamReader reader = new System.IO.StreamReader(res.GetResponseStream()))
                        {
                            oLogger.LogInformationMessage("CustomerEntitlement response recieved");
                            res1 = reader.ReadToEnd();
                        }
                        oLogger.LogInformationMessage("CustomerEntitlement response: " + res1);
                        oLogger.LogInformationMessage("Parsing new CDE structure : started.");
                        CDEresponse Data1 = new CDEresponse();
                        // The reply must carry a value array; only its first element is examined
                        // below.
                        Data1 = HelperFunction.JsonDeserialize<CDEresponse>(res1);
                        oLogger.LogInformationMessage("Deserialized");
                        // Exactly "Y" grants access. "y", "N", null or anything else gives
                        // "UnSuccessful", and an empty value array throws into the outer catch
                        // with the same result.
                        if (Data1.value[0].hasEntitlement == "Y")
                        {
                            strretVal = "Successful";
                            return strretVal;
                        }
                        else
                        {
                            strretVal = "UnSuccessful";
                            return strretVal;
                        }
                    }
                }
                else
                {
                    ////Old API
                    if (strCustomerEntitlementURL != "")
                    {
                        oLogger.LogInformationMessage("Customer Entitlement URL=" + strCustomerEntitlementURL);
                    }
                    else
                    {
                        oLogger.LogInformationMessage("Customer Entitlement URL  not specified.");
                        strretVal = "Customer Entitlement URL  not specified.";
                        return strretVal;
                    }
                    // Query string for the old API, built from escaped values in an order that
                    // depends on the endpoint kind.
                    string strParseUrl = "";
                    if (strCustomerEntitlementURL.Length > 0)
                    {
                        oLogger.LogInformationMessage("CustomerEntitlement Request ID: " + RequestID);
                        oLogger.LogInformationMessage("User ID: " + ExternalID);
                        if (BookCenter != "" && CustomerCode != "")
                        {
                            oLogger.LogInformationMessage("Booking Center: " + BookCenter);
                            oLogger.LogInformationMessage("Customer Code: " + CustomerCode);
                        }

                        // RM-details form: BookCenter "SG", CustomerCode "C1" and ExternalID "u1"
                        // give "bookingCenter=SG&customerCode=C1&userID=u1". With BookCenter empty
                        // the string starts with "&customerCode=", and with both empty it is just
                        // "&userID=u1".
                        if (strCustomerEntitlementURL.Contains("customerdata"))
                        {
                            if (BookCenter != "")
                            {
                                strParseUrl = strParseUrl + "bookingCenter=" + EncodeUrlValue(BookCenter);
                            }
                            if (CustomerCode != "")
                            {
                                strParseUrl = strParseUrl + "&customerCode=" + EncodeUrlValue(CustomerCode);
                            }
                            strParseUrl = strParseUrl + "&userID=" + EncodeUrlValue(ExternalID);
                        }
                        else
                        {
                            // Entitlement form always starts with requestID and userID. RequestID
                            // "R1", ExternalID "u1", BookCenter "SG" and an empty CustomerCode
                            // give "requestID=R1&userID=u1&bookingCenter=SG".
                            strParseUrl = "requestID=" + EncodeUrlValue(RequestID) + "&";
                            strParseUrl = strParseUrl + "userID=" + EncodeUrlValue(ExternalID);
                            if (BookCenter != "")
                            {
                                strParseUrl = strParseUrl + "&bookingCenter=" + EncodeUrlValue(BookCenter);
                            }
                            if (CustomerCode != "")
                            {
                                strParseUrl = strParseUrl + "&customerCode=" + EncodeUrlValue(CustomerCode);
                            }
                        }
                        // One trailing slash is dropped so the query follows the path directly;
                        // "b/" becomes "b?requestID=...".
                        if (strCustomerEntitlementURL.EndsWith("/"))
                        {
                            strCustomerEntitlementURL = strCustomerEntitlementURL.Substring(0, strCustomerEntitlementURL.Length - 1);
                        }
                        strCustomerEntitlementURL = strCustomerEntitlementURL + "?" + strParseUrl;
                        oLogger.LogInformationMessage("CustomerEntitlement complete URL : " + strCustomerEntitlementURL);

                    }
                    else
                    {
                        oLogger.LogInformationMessage("Customer Entitlement URL  not specified.");
                        strretVal = "Customer Entitlement URL  not specified.";
                        return strretVal;
                    }

                    // The request object is created even in dev mode, where it is never sent.
                    HttpWebRequest req = WebRequest.Create(strCustomerEntitlementURL) as HttpWebRequest;
                    req.ContentType = "application/json";
                    req.Method = "GET";
                    oLogger.LogInformationMessage("Certificate path: " + certificatePath);
                    if (certificatePath.Trim().Length > 0)
                    {
                        X509Certificate2Collection certificateCollection = new X509Certificate2Collection();
                        System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                        certificateCollection.Import(certificatePath);
                        req.ClientCertificates.AddRange(certificateCollection);
                        oLogger.LogInformationMessage("Certificate imported successfully.");
                    }
                    else
                    {
                        oLogger.LogInformationMessage("Customer entitlement Certificate Path not defined");
                    }
                    string strResponseDetails = "";
                    // Dev mode is on only for exactly "Y" or "YES". It replaces the HTTP call with
                    // DummyResponseForCustomerEntitlement, which reads local customer data and
                    // returns JSON in the shape the parsers below read.
                    if (EnableDevMode == "Y" || EnableDevMode == "YES")
                    {
                        oLogger.LogInformationMessage("Dummy response : START");
                        strResponseDetails = DummyResponseForCustomerEntitlement(RequestID, UserID, BookCenter, CustomerCode, AllowToCreateNewCustomer, oLogger);
                        oLogger.LogInformationMessage("Dummy response : END");
                    }
                    else
                    {
                        oLogger.LogInformationMessage("CustomerEntitlemente call GetResponse");
                        using (HttpWebResponse res = req.GetResponse() as HttpWebResponse)
                        using (System.IO.StreamReader reader = new System.IO.StreamReader(res.GetResponseStream()))
                        {
                            oLogger.LogInformationMessage("CustomerEntitlement response recieved");
                            strResponseDetails = reader.ReadToEnd();
                        }
                        oLogger.LogInformationMessage("CustomerEntitlement response: " + strResponseDetails);
                    }
                    string strParserLocalOutput = "";
                    // The same "customerdata" test picks the parser. RMDataDesirealize returns an
                    // RM pipe string; Desirealize creates or maps customers and returns its status
                    // text. Either result is returned unchanged.
                    if (strCustomerEntitlementURL.Contains("customerdata"))
                    {
                        strParserLocalOutput = RMDataDesirealize(strResponseDetails, UserID, BookCenter, CustomerCode, strCust_GroupName, strLRCIMP_AppendCustBookToCustName, strRM_GroupName, ip_address, oLogger);
                    }
                    else
                    {
                        strParserLocalOutput = Desirealize(strResponseDetails, ExternalID, UserID, BookCenter, CustomerCode, strCust_GroupName, strLRCIMP_AppendCustBookToCustName, strRM_GroupName, ip_address, oLogger, dtTEMPCUSTOMERDC);
                    }
                    oLogger.LogInformationMessage("End Calling." + strParserLocalOutput);
                    return strParserLocalOutput;
                }
            }
            catch (Exception Ex)
            {
                // GetBaseException exposes the innermost cause, such as the socket or parse error
                // under a WebException, for the log.
                oLogger.LogInformationMessage("Error while getting customer entitilement request/response." + Ex.GetBaseException().Message);
                return "UnSuccessful";
            }
        }
        /// <summary>
        /// Returns "7875|ExternalID|BookCenter|status" with each part trimmed when the URL contains
        /// "customerdata", else an empty string. For example, ExternalID " u1 ", BookCenter "SG"
        /// and status "active" give "7875|u1|SG|active". A null ExternalID, BookCenter or status
        /// throws on Trim and yields an empty string from the catch.
        /// </summary>
        public string GetRMAccessDetails(string status, string RequestID, string ExternalID, string UserID, string BookCenter, string CustomerCode, string strCust_GroupName, string strLRCIMP_AppendCustBookToCustName, string strRM_GroupName, string ip_address, string certificatePath, string strCustomerEntitlementURL, string EnableDevMode, string AllowToCreateNewCustomer, Logger oLogger, udtTEMPCUSTOMERDC[] dtTEMPCUSTOMERDC = null)
        {
            try
            {
                oLogger.LogInformationMessage("Start GetRMAccessDetails Calling.");
                string strXML = "";
                if (strCustomerEntitlementURL.Contains("customerdata"))
                {
                    strXML = ("7875").Trim() + "|" + ExternalID.Trim() + "|" + BookCenter.Trim() + "|" + status.Trim();
                }
                else { strXML = ""; }
                oLogger.LogInformationMessage(" GetRMAccessDetails Calling strXML value: " + strXML);
                oLogger.LogInformationMessage("End GetRMAccessDetails Calling.");
                return strXML;
            }
            catch (Exception Ex)
            {
                oLogger.LogInformationMessage("GetRMAccessDetails exception: " + Ex.Message);
                return "";
            }
        }
        #endregion
        #region Private Methods
        #region Network Interface

        /// <summary>
        /// Null becomes an empty string, then Uri.EscapeDataString percent-encodes reserved
        /// characters so an ampersand or space stays inside its own parameter; "A&amp;B" becomes
        /// "A%26B".
        /// </summary>
        private static string EncodeUrlValue(string value)
        {
            return Uri.EscapeDataString(value ?? "");
        }

        /// <summary>
        /// Looks up entity_id in entity_master by alias. With an alias it returns the matching
        /// rows, possibly none; with the default empty alias it returns every entity ordered by
        /// alias descending. Any database error becomes a FaultException carrying the innermost
        /// message.
        /// </summary>
        public DataTable GetEntityID(string BookingCentre = "")
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" Select entity_id ");
                // Database names come from PELRORIO_DBN and are spliced into the text, while the
                // alias itself is bound as a parameter.
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master WITH(NOLOCK) ");
                if (BookingCentre != "")
                {
                    strSQL.AppendLine(" WHERE entity_alias = @BookingCentre ");
                    IDbDataParameter[] par = new IDbDataParameter[1];
                    par[0] = Con.GetINParameter("@BookingCentre", BookingCentre, DbType.String);
                    return Con.GetDataTable(strSQL.ToString(), par);
                }
                else
                {
                    strSQL.AppendLine(" ORDER BY entity_alias Desc ");
                }
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Cleared on success and on error alike, so the next helper always starts from a
                // fresh accessor.
                Con = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns CustomerName and CustomerID for customers mapped to a relationship manager in
        /// RM_Customer_Group_Map. With CustomerCode set, only that customer name mapped to manager
        /// UserID is returned. With CustomerCode empty no filter is added and UserID is not
        /// applied, so every mapped customer of every manager comes back. Callers treat a matching
        /// row as proof the customer already exists locally.
        /// </summary>
        public DataTable GetFNQCustomers(string UserID, string CustomerCode = "")
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The join is by name: RM_Customer_Group_Map.Customer_Name must equal
                // CustomerDetails.CustomerName for a row to appear.
                strSQL.AppendLine("Select CD.CustomerName,CD.CustomerID from " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCGM WITH(NOLOCK) inner join " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD  With(Nolock) on RCGM.Customer_Name = CD.CustomerName ");
                if (CustomerCode != "")
                {
                    strSQL.AppendLine(" WHERE");
                    strSQL.AppendLine("  CustomerName = @CustomerCode");
                    strSQL.AppendLine(" AND  RCGM.Rel_Manager_Name = @UserID");
                    IDbDataParameter[] par = new IDbDataParameter[2];
                    par[0] = Con.GetINParameter("@CustomerCode", CustomerCode, DbType.String);
                    par[1] = Con.GetINParameter("@UserID", UserID, DbType.String);
                    return Con.GetDataTable(strSQL.ToString(), par);
                }
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Builds the JSON the old entitlement API returns, for dev mode. With both BookCenter and
        /// CustomerCode non-blank it produces one object. Its customerCodeList holds CustomerCode
        /// when GetFNQCustomers finds it for UserID or AllowToCreateNewCustomer is exactly "Y", and
        /// is empty otherwise. In every other case it produces a two-element array for branches
        /// "SG" and "HK". Errors, including a FaultException from the lookup, are logged and give
        /// an empty string.
        /// </summary>
        public string DummyResponseForCustomerEntitlement(string RequestID, string UserID, string BookCenter, string CustomerCode, string AllowToCreateNewCustomer, Logger oLogger)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            Cust_entitlement[] a_Cust_entitlement;
            Cust_entitlement obj_Cust_entitlement_1 = new Cust_entitlement();
            Cust_entitlement obj_Cust_entitlement_2 = new Cust_entitlement();
            Cust_entitlement_Single[] a_Cust_entitlement_Single;
            Cust_entitlement_Single obj_Cust_entitlement_Single_1 = new Cust_entitlement_Single();
            string str = string.Empty;
            try
            {
                // single customer
                if (BookCenter.ToString().Trim() != "" && CustomerCode.ToString().Trim() != "")
                {
                    DataTable dtFNQCustomers = GetFNQCustomers(UserID, CustomerCode);
                    a_Cust_entitlement_Single = new Cust_entitlement_Single[] { obj_Cust_entitlement_Single_1 };
                    obj_Cust_entitlement_Single_1.responseID = "001";
                    obj_Cust_entitlement_Single_1.bookingCenter = BookCenter;
                    obj_Cust_entitlement_Single_1.hasError = false;
                    obj_Cust_entitlement_Single_1.errorMessage = "";
                    obj_Cust_entitlement_Single_1.userID = UserID;
                    if (dtFNQCustomers.Rows.Count > 0)
                    {
                        obj_Cust_entitlement_Single_1.customerCodeList = new string[] { CustomerCode };
                    }
                    else if (AllowToCreateNewCustomer == "Y")
                    {
                        obj_Cust_entitlement_Single_1.customerCodeList = new string[] { CustomerCode };
                    }
                    else { obj_Cust_entitlement_Single_1.customerCodeList = new string[0]; }
                    a_Cust_entitlement_Single[0] = obj_Cust_entitlement_Single_1;
                    // The serializer emits an array, so the first "[" and the last "]" are cut to
                    // leave a bare object, which is what Desirealize's single branch reads. For
                    // example, [{...,"customerCodeList":["C1"],...}] becomes
                    // {...,"customerCodeList":["C1"],...}. The list's own brackets survive because
                    // the outer ones are found first and last.
                    str = js.Serialize(a_Cust_entitlement_Single);
                    int startIndex = str.IndexOf("[");
                    str = str.Remove(startIndex, 1);
                    int lastIndex = str.LastIndexOf("]");
                    str = str.Remove(lastIndex, 1);
                }
                else
                {
                    // Bulk form: a fixed two-branch reply serialized as a JSON array, the shape
                    // Desirealize's bulk branch reads, with UserID echoed in both entries.
                    a_Cust_entitlement = new Cust_entitlement[] { obj_Cust_entitlement_1, obj_Cust_entitlement_2 };
                    obj_Cust_entitlement_1.responseID = "001";
                    obj_Cust_entitlement_1.bookingCenter = "SG";
                    obj_Cust_entitlement_1.hasError = false;
                    obj_Cust_entitlement_1.errorMessage = "";
                    obj_Cust_entitlement_1.userID = UserID;
                    obj_Cust_entitlement_1.customerCodeList = new List<String> { "TestFF24", "TestFF25", "TestFF26", "TestFF27" };
                    a_Cust_entitlement[0] = obj_Cust_entitlement_1;
                    obj_Cust_entitlement_2.responseID = "001";
                    obj_Cust_entitlement_2.bookingCenter = "HK";
                    obj_Cust_entitlement_2.hasError = false;
                    obj_Cust_entitlement_2.errorMessage = "";
                    obj_Cust_entitlement_2.userID = UserID;
                    obj_Cust_entitlement_2.customerCodeList = new List<String> { "300" };
                    a_Cust_entitlement[1] = obj_Cust_entitlement_2;
                    str = js.Serialize(a_Cust_entitlement);

                }
                return str;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error while parsing Json data format, Customer Risk Profile." + Ex.GetBaseException().Message);
                return "";
            }
        }

        /// <summary>
        /// Parses the old API reply and runs customer creation and mapping. If BookCenter and
        /// CustomerCode are both non-blank after trimming, the reply is one Cust_entitlement_Single
        /// object; otherwise it is a Cust_entitlement array. The mapping step's status is passed
        /// back. A parse or mapping exception is logged and returned as "Error while getting
        /// CustomerEntitlement." followed by the innermost message.
        /// </summary>
        public string Desirealize(string res, string ExternalID, string UserID, string BookCenter, string CustomerCode, string strCust_GroupName, string strLRCIMP_AppendCustBookToCustName, string strRM_GroupName, string ip_address, Logger oLogger, udtTEMPCUSTOMERDC[] dtTEMPCUSTOMERDC = null)
        {
            Cust_entitlement[] r = null;
            string strDataImport = "";
            Cust_entitlement_Single jobject = null;
            try
            {
                // single customer
                if (BookCenter.ToString().Trim() != "" && CustomerCode.ToString().Trim() != "")
                {
                    oLogger.LogInformationMessage("Desirealize For Single Customer: START");
                    DataContractJsonSerializer deserializer = new DataContractJsonSerializer(typeof(Cust_entitlement_Single));
                    MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(res));
                    jobject = deserializer.ReadObject(ms) as Cust_entitlement_Single;
                    // When the reply's userID equals ExternalID ignoring case, it is replaced by
                    // the internal UserID, which CustomerCreationMapping_Single then stores in its
                    // rows and passes as @AP_User. A null userID in the reply throws here.
                    if (jobject.userID.ToUpper() == ExternalID.ToUpper())
                    {
                        jobject.userID = UserID;
                    }
                    oLogger.LogInformationMessage("Desirealize For Single Customer: END");
                    oLogger.LogInformationMessage("CustomerCreationMapping For Single Customer : START");
                    strDataImport = CustomerCreationMapping_Single(jobject, UserID, BookCenter, CustomerCode, strCust_GroupName, strLRCIMP_AppendCustBookToCustName, strRM_GroupName, ip_address, oLogger, dtTEMPCUSTOMERDC);
                    oLogger.LogInformationMessage("CustomerCreationMapping For Single Customer : END");
                }

                else
                {
                    oLogger.LogInformationMessage("Desirealize For Bulk Customers: START");
                    DataContractJsonSerializer deserializer = new DataContractJsonSerializer(typeof(Cust_entitlement[]));
                    MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(res));
                    r = deserializer.ReadObject(ms) as Cust_entitlement[];
                    // Only the first entry's userID is swapped. CustomerCreationMapping reads
                    // Data[0].userID for its column default and @AP_User, and writes UserID into
                    // each row itself. An empty array throws on r[0].
                    if (r[0].userID.ToUpper() == ExternalID.ToUpper())
                    {
                        r[0].userID = UserID;
                    }
                    oLogger.LogInformationMessage("Desirealize For Bulk Customers: END");
                    oLogger.LogInformationMessage("CustomerCreationMapping For Bulk Customer : START");
                    strDataImport = CustomerCreationMapping(r, UserID, BookCenter, CustomerCode, strCust_GroupName, strLRCIMP_AppendCustBookToCustName, strRM_GroupName, ip_address, oLogger, dtTEMPCUSTOMERDC);
                    oLogger.LogInformationMessage("CustomerCreationMapping For Bulk Customer : END " + strDataImport);
                }

                // The four known results are returned as the same literal. Any other text, such as
                // "UnSuccessful" without a period or "Customer(s) created successfully.", falls
                // through and is logged and returned too.
                if (strDataImport == "Successful.")
                {
                    return "Successful.";
                }
                else if (strDataImport == "UnSuccessful.")
                {
                    return "UnSuccessful.";
                }
                else if (strDataImport == "No Customer present.")
                {
                    return "No Customer present.";
                }
                else if (strDataImport == "Customer entiltement no longer exist.")
                {
                    return "Customer entiltement no longer exist.";
                }
                oLogger.LogInformationMessage("Service END");
                oLogger.LogInformationMessage("------------------------------------------" + strDataImport);
                return strDataImport;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error while getting CustomerEntitlement." + Ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Error description:" + Ex.ToString());
                return ("Error while getting CustomerEntitlement." + Ex.GetBaseException().Message);
            }
            finally
            {
                r = null;
            }
        }

        /// <summary>
        /// Parses an RM-details reply into "code|name|location|status" when both BookCenter and
        /// CustomerCode are non-blank; otherwise no parsing happens and an empty string is
        /// returned. For example, rmOfficerCode " R1", rmOfficerName "N1", rmOfficerLocation "SG"
        /// and status "active" give "R1|N1|SG|active".
        /// </summary>
        public string RMDataDesirealize(string res, string UserID, string BookCenter, string CustomerCode, string strCust_GroupName, string strLRCIMP_AppendCustBookToCustName, string strRM_GroupName, string ip_address, Logger oLogger)
        {
            string strXML = "";
            try
            {
                oLogger.LogInformationMessage("START RMDataDesirealize : " + BookCenter + " | " + CustomerCode);
                // single customer
                if (BookCenter.ToString().Trim() != "" && CustomerCode.ToString().Trim() != "")
                {
                    oLogger.LogInformationMessage("Desirealize For Single Customer: START : " + res);

                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    Cust_entitlement_RMdata_Single rmData = serializer.Deserialize<Cust_entitlement_RMdata_Single>(res);
                    oLogger.LogInformationMessage(rmData.rmOfficerCode);
                    // If code, location or name is missing the result is an empty string. status
                    // is not part of this check, so a null status throws on Trim and the catch
                    // returns the error text instead.
                    if (rmData.rmOfficerCode != null && rmData.rmOfficerLocation != null && rmData.rmOfficerName != null)
                    {
                        strXML = (rmData.rmOfficerCode.Trim()) + "|" + rmData.rmOfficerName.Trim() + "|" + rmData.rmOfficerLocation.Trim() + "|" + rmData.status.Trim();
                    }
                    else { strXML = ""; }

                }
                oLogger.LogInformationMessage("END RMDataDesirealize : " + strXML);
                return strXML;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error while getting RMDataDesirealize." + Ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Error description:" + Ex.ToString());
                return ("Error while getting CustomerEntitlement." + Ex.GetBaseException().Message);
            }
        }



        /// <summary>
        /// Creates the single customer named in the reply if it is not yet known for this user,
        /// then makes sure a Login_RM_Map row links UserID to that customer as relationship
        /// manager. Returns "UnSuccessful" when the reply reports an error. Returns "No Customer
        /// present." when the list is empty or its first code is blank. Otherwise the mapping step
        /// returns "Successful." or "UnSuccessful.", "Customer entiltement no longer exist." is
        /// returned when no RM group matches, and any exception gives "UnSuccessful.Exception".
        /// Only the first code in customerCodeList is considered.
        /// </summary>
        private string CustomerCreationMapping_Single(Cust_entitlement_Single Data, string UserID, string BookCenter, string CustomerCode, string strCust_GroupName, string strLRCIMP_AppendCustBookToCustName, string strRM_GroupName, string ip_address, Logger oLogger, udtTEMPCUSTOMERDC[] dtTEMPCUSTOMERDC = null)
        {
            oLogger.LogInformationMessage("Started CustomerCreationMapping_Single User:" + UserID + " BookCenter:" + BookCenter + " CustomerCode : " + CustomerCode + " strCust_GroupName : " + strCust_GroupName + " strLRCIMP_AppendCustBookToCustName:" + strLRCIMP_AppendCustBookToCustName + " strRM_GroupName: " + strRM_GroupName + " ip_address: " + ip_address);
            try
            {
                strSQL = new System.Text.StringBuilder();
                string strXML = "";

                // The existing-customer lookup runs before Con is assigned below, because
                // GetFNQCustomers clears the shared Con when it finishes.
                DataTable dtFNQCustomers = new DataTable("dt");
                dtFNQCustomers = GetFNQCustomers(UserID, CustomerCode);


                DataTable dt = new DataTable();
                // responseID and userID are column defaults, so every new row carries the reply's
                // values without setting them.
                dt.Columns.Add("responseID", typeof(string)).DefaultValue = Data.responseID;
                dt.Columns.Add("userID", typeof(string)).DefaultValue = Data.userID;
                dt.Columns.Add("customerCodeList", typeof(string));
                dt.Columns.Add("bookingCenter", typeof(string));
                dt.Columns.Add("CustomerExist", typeof(string));

                if (Data.hasError)
                {
                    oLogger.LogErrorMessage("Error is received from remote system." + (string.IsNullOrEmpty(Data.errorMessage.ToString()) ? "" : Data.errorMessage));
                    oLogger.LogInformationMessage("Service END.");

                    return "UnSuccessful";
                }
                oLogger.LogInformationMessage("Preparing datatable for customer exist check. Start.");
                // A null customerCodeList throws on Count() and ends in "UnSuccessful.Exception".
                if ((Data.customerCodeList.Count()) > 0 && (Data.customerCodeList[0] != ""))
                {
                    DataRow drJSONOutput = dt.NewRow();
                    drJSONOutput["customerCodeList"] = Data.customerCodeList[0];
                    drJSONOutput["bookingCenter"] = Data.bookingCenter;
                    if (dtFNQCustomers.Rows.Count > 0)
                    {
                        // DataTable.Select with the trimmed code inside single quotes; a match on
                        // CustomerName marks the customer as existing ("Y"), otherwise "N".
                        DataRow[] r = dtFNQCustomers.Select("CustomerName = '" + Data.customerCodeList[0].ToString().Trim() + "'");
                        if (r.Length > 0)
                        {
                            drJSONOutput["CustomerExist"] = "Y";
                        }
                        else
                        {
                            drJSONOutput["CustomerExist"] = "N";
                        }
                    }
                    else
                    {
                        drJSONOutput["CustomerExist"] = "N";
                    }
                    dt.Rows.Add(drJSONOutput);
                }
                else
                {
                    oLogger.LogInformationMessage("No entiltement present for UserId:" + UserID);
                    oLogger.LogInformationMessage("No Customer present");
                    return "No Customer present.";
                }
                oLogger.LogInformationMessage("Preparing datatable for customer exist check. End.");

                if (dt.Rows.Count > 0)
                {
                    // Only customers not yet known ('N') go on to be created; an existing one
                    // skips straight to the RM mapping step.
                    DataRow[] drNewCustomers = dt.Select("CustomerExist ='N'");
                    if (drNewCustomers.Length > 0)
                    {
                        // CopyToDataTable builds a table with dt's schema holding only the 'N'
                        // rows, here at most the one row.
                        DataTable dt1 = drNewCustomers.CopyToDataTable();

                        // Any data existing for same user has to be deleted before inserting the records for new request
                        StringBuilder strdelRows = new StringBuilder();
                        // Temp rows for this login are removed first so the staging table holds
                        // only this request's rows. The delete commits in its own transaction, and
                        // a failure is logged but does not stop the insert.
                        Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                        oLogger.LogInformationMessage("Deleting temp table :START.");
                        IDbDataParameter[] par = new IDbDataParameter[1];
                        strdelRows.AppendLine(" DELETE FROM  " + PELRORIO_DBN.Instance().CustomerDbName + "..TEMPCUSTOMER_V2 WHERE LOGIN_EXTERNAL_ID = @userID ");
                        par[0] = Con.GetINParameter("@userID", UserID, DbType.String);

                        Con.BeginTransaction(OnErrorAction.RollBack);
                        if (Con.ExecuteSQL(strdelRows.ToString(), par))
                        {
                            Con.CommitTransaction(OnErrorAction.RollBack);
                            oLogger.LogInformationMessage("Deleting temp table :END.");
                        }
                        else
                        {
                            Con.RollBackTransaction();
                            oLogger.LogInformationMessage("Failed deleting temp table :END.");
                        }

                        oLogger.LogInformationMessage("Bulk Insert temp table : START.");
                        // Maps source columns to TEMPCUSTOMER_V2 columns: code to CIFNO, booking
                        // center to Entity and user to Login_External_ID. responseID and
                        // CustomerExist are not copied.
                        var tmpTableColumnNames = new string[,]
                        {
                            {"customerCodeList","CIFNO"},
                            {"bookingCenter","Entity"},
                            {"userID","Login_External_ID"},
                        };

                        // This transaction stays open across the bulk copy and the stored
                        // procedure, so the staged row and the procedure's work commit or roll
                        // back together.
                        Con.BeginTransaction(OnErrorAction.DoNothing);
                        if (Con.BulkCopyFromDataTable(dt1, PELRORIO_DBN.Instance().CustomerDbName + "..TEMPCUSTOMER_V2", tmpTableColumnNames))
                        {
                            oLogger.LogInformationMessage("Bulk Insert temp table : End.");
                            IDbDataParameter[] spPara = new IDbDataParameter[7];

                            // Shape of the @udtCust table-valued parameter; column names and order
                            // have to line up with the table type the procedure receives.
                            DataTable dt2 = new DataTable();
                            dt2.Columns.Add("Sr_No", typeof(double));
                            dt2.Columns.Add("CIFNO", typeof(string));
                            dt2.Columns.Add("Entity", typeof(string));
                            dt2.Columns.Add("Officer_Code", typeof(string));
                            dt2.Columns.Add("RMName", typeof(string));
                            dt2.Columns.Add("RM_Location", typeof(string));
                            dt2.Columns.Add("CustomerInsertUpdate", typeof(string));
                            dt2.Columns.Add("Cust_Creation_Failed", typeof(string));
                            dt2.Columns.Add("Book_Creation_Failed", typeof(string));
                            dt2.Columns.Add("CIFnotPresent", typeof(string));
                            dt2.Columns.Add("CustomerNotPresent", typeof(string));
                            dt2.Columns.Add("CustomerAlreadyExist", typeof(string));
                            dt2.Columns.Add("RM_LOCATION_NOT_PRESENT", typeof(string));
                            dt2.Columns.Add("Login_External_ID", typeof(string));

                            // A row is added only when dtTEMPCUSTOMERDC is given. It is filled
                            // from the first element, with the status columns blank; without it
                            // the procedure receives an empty table. A non-null empty array throws
                            // on [0].
                            if (dtTEMPCUSTOMERDC != null)
                            {
                                dt2.Rows.Add();
                                dt2.Rows[0]["Sr_No"] = 0;
                                dt2.Rows[0]["CIFNO"] = dtTEMPCUSTOMERDC[0].CIFNO;
                                dt2.Rows[0]["Entity"] = dtTEMPCUSTOMERDC[0].Entity;
                                dt2.Rows[0]["Officer_Code"] = "";
                                dt2.Rows[0]["RMName"] = "";
                                dt2.Rows[0]["RM_Location"] = "";
                                dt2.Rows[0]["CustomerInsertUpdate"] = "";
                                dt2.Rows[0]["Cust_Creation_Failed"] = "";
                                dt2.Rows[0]["Book_Creation_Failed"] = "";
                                dt2.Rows[0]["CIFnotPresent"] = "";
                                dt2.Rows[0]["CustomerNotPresent"] = "";
                                dt2.Rows[0]["CustomerAlreadyExist"] = "";
                                dt2.Rows[0]["RM_LOCATION_NOT_PRESENT"] = "";
                                dt2.Rows[0]["Login_External_ID"] = dtTEMPCUSTOMERDC[0].Login_External_ID;
                            }

                            spPara[0] = Con.GetINParameter("@IPAddress", ip_address, DbType.String);
                            spPara[1] = Con.GetINParameter("@AP_User", Data.userID, DbType.String);
                            spPara[2] = Con.GetINParameter("@Cust_Group_Name", strCust_GroupName, DbType.String);
                            spPara[3] = Con.GetINParameter("@RM_Group_Name", strRM_GroupName, DbType.String);
                            spPara[4] = Con.GetINParameter("@AppendBookToCustName", strLRCIMP_AppendCustBookToCustName, DbType.String);
                            spPara[5] = Con.GetINParameter("@Mode", "INSERT", DbType.String);
                            // SqlParameter infers a table-valued (Structured) type from a
                            // DataTable value, which is how dt2 reaches the procedure.
                            spPara[6] = new SqlParameter("@udtCust", dt2);

                            oLogger.LogInformationMessage("USP_CUSIMP_Customer_Creation_V2 execution : START.");
                            if (Con.ExecuteStoredProc("USP_CUSIMP_Customer_Creation_V2", spPara))
                            {
                                Con.CommitTransaction(OnErrorAction.RollBack);
                                oLogger.LogInformationMessage("Customer(s) created successfully.");
                                oLogger.LogInformationMessage("USP_CUSIMP_Customer_Creation_V2 execution : END.");
                                strXML = "Customer(s) created successfully.";
                            }
                            else
                            {
                                Con.RollBackTransaction();
                                oLogger.LogErrorMessage("Error occured while executing USP_CUSIMP_Customer_Creation_V2.");
                                strXML = "UnSuccessful.ROLLBACK";
                            }
                        }
                        else
                        {
                            // A failed bulk copy rolls back the open transaction and skips the
                            // procedure.
                            Con.RollBackTransaction();
                            oLogger.LogErrorMessage("Error occured while copy bulk data insert in single customer creation.");
                            strXML = "UnSuccessful.ROLLBACK_2";
                        }
                    }
                    else
                    {
                        oLogger.LogInformationMessage("No new customer(s) found to create in PelroRio system.");
                        strXML = "No new customer(s) found to create in PelroRio system.";
                    }
                }
                else
                {
                    oLogger.LogInformationMessage("No customer(s) entiltement received from remote system.");
                    strXML = "UnSuccessful.NOJSONDATA";
                }

                // Joins the RM_Group_Details rows for CustomerCode with the reply rows where the
                // manager name equals the customer code, yielding name, group key, dealer id, code
                // and user for each match. The query is deferred: each Count() and
                // ElementAtOrDefault below runs it again, including the database lookup.
                // Field<long> requires RM_ID to come back as a 64-bit integer; any other type
                // throws InvalidCastException.
                var rmDetails = from nRow in GetRMGrpKEyaNdRMIDdetails(CustomerCode).AsEnumerable()
                                join oRow in dt.AsEnumerable()
                                on nRow.Field<string>("DealerName") equals oRow.Field<string>("customerCodeList")
                                let ValueArray = new object[]
                                {
                                    nRow.Field<string>("DealerName"),
                                    nRow.Field<string>("RM_Group_Key"),
                                    nRow.Field<long>("DealerId"),
                                    oRow.Field<string>("customerCodeList"),
                                    oRow.Field<string>("userID")
                                }
                                select ValueArray;

                // Untyped columns default to string. Rows.Add fills them by position from each
                // object array, so this column order must match ValueArray.
                DataTable dtLoginRMMap = new DataTable();
                dtLoginRMMap.Columns.Add("DealerName");
                dtLoginRMMap.Columns.Add("RM_Group_Key");
                dtLoginRMMap.Columns.Add("DealerId");
                dtLoginRMMap.Columns.Add("customerCodeList");
                dtLoginRMMap.Columns.Add("userID");
                for (int i = 0; i <= rmDetails.Count() - 1; i++)
                {
                    dtLoginRMMap.Rows.Add(rmDetails.ElementAtOrDefault(i));
                }

                IDbDataParameter[] parLoginRM = new IDbDataParameter[3];
                // Desirealize calls this method only with both values non-blank, so this test
                // holds there. From here on strXML is replaced by the mapping step's result, and
                // the creation outcome above shows only in the log.
                if (BookCenter != "" && CustomerCode != "")
                {
                    // A match means CustomerCode is a known relationship manager name; only the
                    // first matched row is used.
                    if (dtLoginRMMap.Rows.Count > 0)
                    {
                        // A fresh accessor is needed because GetRMGrpKEyaNdRMIDdetails, run by the
                        // query above, set Con to null.
                        Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        StringBuilder strLoginRMSelect = new StringBuilder();
                        strLoginRMSelect.AppendLine(" SELECT loginid FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map WITH(NOLOCK) WHERE LoginId = @userID AND Rel_Manager_Name = @customerCodeList");
                        oLogger.LogInformationMessage(strLoginRMSelect.ToString() + " | userID : " + dtLoginRMMap.Rows[0]["userID"].ToString() + " | customerCodeList : " + dtLoginRMMap.Rows[0]["customerCodeList"].ToString());
                        parLoginRM[0] = Con.GetINParameter("@userID", dtLoginRMMap.Rows[0]["userID"].ToString(), DbType.String);
                        parLoginRM[1] = Con.GetINParameter("@customerCodeList", dtLoginRMMap.Rows[0]["customerCodeList"].ToString(), DbType.String);
                        DataTable dtLoginRMExists = Con.GetDataTable(strLoginRMSelect.ToString(), parLoginRM);
                        oLogger.LogInformationMessage(strLoginRMSelect.ToString() + " | AFTER SP EXECUTION");
                        // An existing Login_RM_Map row for this login and name leaves nothing to
                        // insert, and the result is "Successful.".
                        if (dtLoginRMExists.Rows.Count > 0)
                        {
                            oLogger.LogInformationMessage("Customer already exists.");
                            strXML = "Successful.";
                        }
                        else
                        {
                            // InsertLogin_RM_MappForSelectedCustomer throws FaultException on a
                            // database error rather than returning Db_Error, and that ends in the
                            // catch below as "UnSuccessful.Exception".
                            switch (InsertLogin_RM_MappForSelectedCustomer(UserID, dtLoginRMMap.Rows[0]["customerCodeList"].ToString(), dtLoginRMMap.Rows[0]["RM_Group_Key"].ToString(), dtLoginRMMap.Rows[0]["DealerId"].ToString()))
                            {
                                case Database_Transaction_Response.Db_Successful:
                                    oLogger.LogInformationMessage("Login RM Mapping successful.");
                                    strXML = "Successful.";
                                    break;
                                case Database_Transaction_Response.Db_Error:
                                    oLogger.LogErrorMessage("Error occured while inserting  Login RM Mapping.");
                                    strXML = "UnSuccessful.";
                                    break;
                            }
                            return strXML;
                        }
                    }
                    else
                    {
                        // No RM group row matched: every branch below yields "Customer entiltement
                        // no longer exist.", differing only in what is logged.
                        Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        if (dtFNQCustomers.Rows.Count > 0)
                        {
                            if (dtFNQCustomers.Rows[0]["CustomerName"].ToString() != "")
                            {
                                strXML = "Customer entiltement no longer exist.";
                            }
                            else
                            {
                                oLogger.LogInformationMessage("customer code is received as blank in request.");
                                strXML = "Customer entiltement no longer exist.";
                            }
                        }
                        else
                        {
                            oLogger.LogInformationMessage("No customer exist in PELRORIO system.");
                            strXML = "Customer entiltement no longer exist.";
                        }
                    }
                }
                else
                {
                    oLogger.LogInformationMessage("Either of booking center or customer code is received as blank in request");
                    strXML = "Either of booking center or customer code is received as blank in request";
                }
                return strXML;
            }
            catch (Exception Ex)
            {
                if (Con != null)
                {
                    Con = null;
                }
                oLogger.LogErrorMessage("Error while customer creation/mapping." + Ex.GetBaseException().Message);
                return ("UnSuccessful.Exception");
            }
            finally
            {
                Con = null;
            }
        }


        /// <summary>
        /// Returns RM_Group_Key, RM_ID as DealerId and Rel_Manager_Name as DealerName from
        /// RM_Group_Details; CustomerCreationMapping_Single joins on and reads these aliases. An
        /// empty name returns every row ordered by name descending. Errors become FaultException,
        /// and the shared fields are cleared in finally.
        /// </summary>
        public DataTable GetRMGrpKEyaNdRMIDdetails(string RelmanagerName = "")
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" SELECT RM_Group_Key,RM_ID as DealerId,Rel_Manager_Name as DealerName ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details WITH(NOLOCK) ");

                if (RelmanagerName != "")
                {
                    strSQL.AppendLine(" WHERE Rel_manager_Name = @RelmanagerName ");
                    IDbDataParameter[] par = new IDbDataParameter[1];
                    par[0] = Con.GetINParameter("@RelmanagerName", RelmanagerName, DbType.String);
                    return Con.GetDataTable(strSQL.ToString(), par);
                }
                else
                {
                    strSQL.AppendLine(" ORDER BY Rel_Manager_Name Desc ");
                }
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Adds a Login_RM_Map row for the four values unless an identical row already exists, so
        /// repeating a call with the same values adds no duplicate. Returns Db_Successful or
        /// Db_Error from ExecuteSQL's result. An exception is rethrown as FaultException with the
        /// innermost message.
        /// </summary>
        public Database_Transaction_Response InsertLogin_RM_MappForSelectedCustomer(string UserId, string CustomerCode, string RM_Group_Key, string RM_Id)
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbPInsert = new IDbDataParameter[4];
                // The existence test and the insert go to the server as one batch in a single
                // command.
                strSQL.AppendLine(" IF NOT EXISTS (Select 1 from " + PELRORIO_DBN.Instance().DefinitionDBName + ".. Login_RM_Map where  LoginId=@UserId and  Rel_Manager_Name=@CustomerCode and RM_Group_Key=@RM_Group_Key and RM_Id=@RM_Id) ");
                strSQL.AppendLine(" BEGIN ");
                strSQL.AppendLine(" INSERT INTO  " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map ");
                strSQL.AppendLine(" (LoginId,Rel_Manager_Name,RM_Group_Key,RM_Id)  Values(@UserId,@CustomerCode,@RM_Group_Key,@RM_Id ) ");
                strSQL.AppendLine(" END ");
                dbPInsert[0] = Con.GetINParameter("@UserId", UserId, DbType.String);
                dbPInsert[1] = Con.GetINParameter("@CustomerCode", CustomerCode, DbType.String);
                dbPInsert[2] = Con.GetINParameter("@RM_Group_Key", RM_Group_Key, DbType.String);
                dbPInsert[3] = Con.GetINParameter("@RM_Id", RM_Id, DbType.String);


                if (Con.ExecuteSQL(strSQL.ToString(), dbPInsert))
                {
                    return Database_Transaction_Response.Db_Successful;
                }
                return Database_Transaction_Response.Db_Error;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        private string CustomerCreationMapping(Cust_entitlement[] Data, string UserID, string BookCenter, string CustomerCode, string strCust_GroupName, string strLRCIMP_AppendCustBookToCustName, string strRM_GroupName, string ip_address, Logger oLogger, udtTEMPCUSTOMERDC[] dtTEMPCUSTOMERDC = null)
        {
            string strXML = "";
            try
            {
                DataTable dtFNQCustomers = new DataTable("dt");
                oLogger.LogInformationMessage("Get PelroRio Customers START");
                // With the usual blank CustomerCode this returns every mapped customer of every
                // manager, so CustomerExist below is "Y" for a code mapped to anyone, not only to
                // UserID.
                dtFNQCustomers = GetFNQCustomers(UserID, CustomerCode);
                oLogger.LogInformationMessage("Get PelroRio Customers END");
                DataTable dt = new DataTable("Response");
                dt.Columns.Add("responseID", typeof(string)).DefaultValue = Data[0].responseID;
                dt.Columns.Add("userID", typeof(string)).DefaultValue = Data[0].userID;
                dt.Columns.Add("customerCodeList", typeof(string));
                dt.Columns.Add("bookingCenter", typeof(string));
                dt.Columns.Add("CustomerExist", typeof(string));

                oLogger.LogInformationMessage("response string length: " + Data[0].ToString().Length);
                oLogger.LogInformationMessage("Preparing datatable for customer exist check. Start");
                if (Data[0].hasError)
                {
                    oLogger.LogErrorMessage("Error is received from remote system." + (string.IsNullOrEmpty(Data[0].errorMessage.ToString()) ? "" : Data[0].errorMessage));
                    oLogger.LogErrorMessage("Service END.");
                    oLogger.LogErrorMessage("------------------------------------------");
                    return "UnSuccessful";
                }
                else
                {
                    // Each entry adds one row per code, so entries SG with four codes and HK with
                    // one give five rows. An entry whose list is empty or whose first code is
                    // blank adds none. A null list throws, and the method returns "UnSuccessful.".
                    for (int i = 0; i <= Data.Length - 1; i++)
                    {
                        if (Data[i].customerCodeList.Count() > 0 && Data[i].customerCodeList[0] != "")
                        {
                            int j = 0;
                            for (; j <= Data[i].customerCodeList.Count - 1; j++)
                            {
                                DataRow drJSONOutput = dt.NewRow();
                                drJSONOutput["customerCodeList"] = Data[i].customerCodeList[j];
                                drJSONOutput["bookingCenter"] = Data[i].bookingCenter;
                                if (dtFNQCustomers.Rows.Count > 0)
                                {
                                    DataRow[] r = dtFNQCustomers.Select("CustomerName = '" + Data[i].customerCodeList[j].ToString().Trim() + "'");
                                    if (r.Length > 0)
                                    {
                                        drJSONOutput["CustomerExist"] = "Y";
                                    }
                                    else
                                    {
                                        drJSONOutput["CustomerExist"] = "N";
                                    }
                                }
                                else
                                {
                                    drJSONOutput["CustomerExist"] = "N";
                                }
                                // Rows carry the internal UserID explicitly, overriding the column
                                // default taken from Data[0].userID.
                                drJSONOutput["userID"] = UserID;
                                dt.Rows.Add(drJSONOutput);
                            }
                            oLogger.LogInformationMessage(j + " customers received for " + UserID + " for " + Data[i].bookingCenter + " branch");
                        }
                        else
                        {
                            oLogger.LogInformationMessage("NO customer(s) found for " + UserID + " for " + Data[i].bookingCenter + " branch");
                        }
                    }
                    oLogger.LogInformationMessage("Preparing datatable for customer exist check. End.");

                    // One accessor serves the staging, procedure, cleanup and XML steps below; it
                    // stays in Con until InsertQueueTable clears it near the end.
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    oLogger.LogInformationMessage("dtJSONOutput" + dt.Rows.Count);
                    if (dt.Rows.Count > 0)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            // Unlike the single-customer path, every row is copied into the
                            // staging table, existing customers included.
                            DataTable dtTemp = dt.Copy();

                            // Any data existing for same user has to be deleted before inserting the records for new request
                            {
                                StringBuilder strdelRows = new StringBuilder();
                                oLogger.LogInformationMessage("Deleting temp table :START.");
                                IDbDataParameter[] par = new IDbDataParameter[1];
                                strdelRows.AppendLine(" DELETE FROM  " + PELRORIO_DBN.Instance().CustomerDbName + "..TEMPCUSTOMER_V2 WHERE LOGIN_EXTERNAL_ID = @userID ");
                                par[0] = Con.GetINParameter("@userID", UserID, DbType.String);

                                Con.BeginTransaction(OnErrorAction.RollBack);
                                if (Con.ExecuteSQL(strdelRows.ToString(), par))
                                {
                                    Con.CommitTransaction(OnErrorAction.RollBack);
                                    oLogger.LogInformationMessage("Deleting temp table :END.");
                                }
                                else
                                {
                                    Con.RollBackTransaction();
                                    oLogger.LogInformationMessage("Failed deleting temp table :END.");
                                }
                            }

                            oLogger.LogInformationMessage("Bulk Insert temp table : START.");
                            var tmpTableColumnNames = new string[,]
                            {
                                {"customerCodeList","CIFNO"},
                                {"bookingCenter","Entity"},
                                {"userID","Login_External_ID"},
                            };

                            // The bulk copy commits on its own before the procedure runs, so
                            // staged rows remain even if the procedure then fails.
                            Con.BeginTransaction(OnErrorAction.DoNothing);
                            if (Con.BulkCopyFromDataTable(dtTemp, PELRORIO_DBN.Instance().CustomerDbName + "..TEMPCUSTOMER_V2", tmpTableColumnNames))
                            {
                                Con.CommitTransaction(OnErrorAction.RollBack);
                                oLogger.LogInformationMessage("Bulk Insert temp table : END.");
                                IDbDataParameter[] spPara = new IDbDataParameter[7];

                                DataTable dt2 = new DataTable();
                                dt2.Columns.Add("Sr_No", typeof(double));
                                dt2.Columns.Add("CIFNO", typeof(string));
                                dt2.Columns.Add("Entity", typeof(string));
                                dt2.Columns.Add("Officer_Code", typeof(string));
                                dt2.Columns.Add("RMName", typeof(string));
                                dt2.Columns.Add("RM_Location", typeof(string));
                                dt2.Columns.Add("CustomerInsertUpdate", typeof(string));
                                dt2.Columns.Add("Cust_Creation_Failed", typeof(string));
                                dt2.Columns.Add("Book_Creation_Failed", typeof(string));
                                dt2.Columns.Add("CIFnotPresent", typeof(string));
                                dt2.Columns.Add("CustomerNotPresent", typeof(string));
                                dt2.Columns.Add("CustomerAlreadyExist", typeof(string));
                                dt2.Columns.Add("RM_LOCATION_NOT_PRESENT", typeof(string));
                                dt2.Columns.Add("Login_External_ID", typeof(string));

                                // A row is always added. It is filled from the first
                                // dtTEMPCUSTOMERDC element when one is given, and otherwise sent
                                // with every column DBNull.
                                dt2.Rows.Add();
                                if (dtTEMPCUSTOMERDC != null && dtTEMPCUSTOMERDC.Length > 0)
                                {
                                    dt2.Rows[0]["Sr_No"] = 0;
                                    dt2.Rows[0]["CIFNO"] = dtTEMPCUSTOMERDC[0].CIFNO;
                                    dt2.Rows[0]["Entity"] = dtTEMPCUSTOMERDC[0].Entity;
                                    dt2.Rows[0]["Officer_Code"] = "";
                                    dt2.Rows[0]["RMName"] = "";
                                    dt2.Rows[0]["RM_Location"] = "";
                                    dt2.Rows[0]["CustomerInsertUpdate"] = "";
                                    dt2.Rows[0]["Cust_Creation_Failed"] = "";
                                    dt2.Rows[0]["Book_Creation_Failed"] = "";
                                    dt2.Rows[0]["CIFnotPresent"] = "";
                                    dt2.Rows[0]["CustomerNotPresent"] = "";
                                    dt2.Rows[0]["CustomerAlreadyExist"] = "";
                                    dt2.Rows[0]["RM_LOCATION_NOT_PRESENT"] = "";
                                    dt2.Rows[0]["Login_External_ID"] = dtTEMPCUSTOMERDC[0].Login_External_ID;
                                }

                                oLogger.LogInformationMessage("dtCust" + dt2.Rows.Count);
                                oLogger.LogInformationMessage("Bulk ");
                                spPara[0] = Con.GetINParameter("@IPAddress", ip_address, DbType.String);
                                spPara[1] = Con.GetINParameter("@AP_User", Data[0].userID, DbType.String);
                                spPara[2] = Con.GetINParameter("@Cust_Group_Name", strCust_GroupName, DbType.String);
                                spPara[3] = Con.GetINParameter("@RM_Group_Name", strRM_GroupName, DbType.String);
                                spPara[4] = Con.GetINParameter("@AppendBookToCustName", strLRCIMP_AppendCustBookToCustName, DbType.String);
                                spPara[5] = Con.GetINParameter("@Mode", "INSERT", DbType.String);
                                spPara[6] = new SqlParameter("@udtCust", dt2);
                                oLogger.LogInformationMessage("USP_CUSIMP_Customer_Creation_V2 execution : START.");
                                // The procedure's outcome sets strXML, but in the usual bulk call
                                // the queue step below replaces it with "Successful.".
                                if (Con.ExecuteStoredProc("USP_CUSIMP_Customer_Creation_V2", spPara))
                                {
                                    oLogger.LogInformationMessage("Customer(s) created successfully.");
                                    oLogger.LogInformationMessage("USP_CUSIMP_Customer_Creation_V2 execution : END.");
                                    strXML = "Customer(s) created successfully.";
                                }
                                else
                                {
                                    oLogger.LogErrorMessage("Error while getting CustomerEntitlement.");
                                    strXML = "UnSuccessful.";
                                }
                            }
                            else
                            {
                                Con.RollBackTransaction();
                                oLogger.LogErrorMessage("Error while bulk data insert for Customer creation.");
                                strXML = "UnSuccessful.";
                            }
                        }
                        else
                        {
                            oLogger.LogInformationMessage("No new customer(s) found to create in PelroRio system.");
                            strXML = "No new customer(s) found to create in PelroRio system.";
                        }
                    }
                    else
                    {
                        // No codes arrived, so the user's own manager mappings are removed.
                        // Login_Entity_id comes from Login for L_ID = UserID, then DealerId from
                        // DealerDetails for that entity and name. Each stays 0 when not found, and
                        // then only rows with RM_Id 0 and that name are deleted. Errors in this
                        // block are logged and the method carries on.
                        oLogger.LogInformationMessage("START Else");
                        try
                        {
                            StringBuilder strSQLDEL = new StringBuilder();
                            int EntityId = 0;
                            strSQLDEL.AppendLine("Select Login_Entity_id from " + PELRORIO_DBN.Instance().CommonDBName + "..Login with(NOLOCK) where L_ID=@UserID");
                            oLogger.LogInformationMessage("SQL String  " + strSQLDEL.ToString());
                            IDbDataParameter[] parEntity = new IDbDataParameter[1];
                            parEntity[0] = Con.GetINParameter("@UserID", UserID, DbType.String);
                            DataTable dtEntity = Con.GetDataTable(strSQLDEL.ToString(), parEntity);
                            if (dtEntity.Rows.Count > 0 && dtEntity.Rows[0][0] != DBNull.Value)
                            {
                                EntityId = Convert.ToInt32(dtEntity.Rows[0][0]);
                            }
                            oLogger.LogInformationMessage("Login Entity Id " + EntityId.ToString());

                            int DealerID = 0;
                            StringBuilder strSQLDealer = new StringBuilder();
                            strSQLDealer.AppendLine("Select DealerId from " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails with(NOLOCK) where Dealer_Entity_Id =" + EntityId.ToString() + " and DealerName=@UserID");
                            IDbDataParameter[] parDealer = new IDbDataParameter[1];
                            parDealer[0] = Con.GetINParameter("@UserID", UserID, DbType.String);
                            DataTable dtDealer = Con.GetDataTable(strSQLDealer.ToString(), parDealer);
                            if (dtDealer.Rows.Count > 0 && dtDealer.Rows[0][0] != DBNull.Value)
                            {
                                DealerID = Convert.ToInt32(dtDealer.Rows[0][0]);
                            }
                            oLogger.LogInformationMessage("DealerID " + DealerID.ToString());
                            StringBuilder strSQLDel1 = new StringBuilder();

                            strSQLDel1.AppendLine("DELETE from " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map where RM_Id = " + DealerID.ToString() + " and Rel_Manager_Name = @UserID");
                            IDbDataParameter[] parDel = new IDbDataParameter[1];
                            parDel[0] = Con.GetINParameter("@UserID", UserID, DbType.String);
                            Con.BeginTransaction(OnErrorAction.RollBack);
                            if (Con.ExecuteSQL(strSQLDel1.ToString(), parDel))
                            {
                                Con.CommitTransaction(OnErrorAction.RollBack);
                                oLogger.LogInformationMessage("Deleting RM_Customer_Group_Map table :END.");
                            }
                            else
                            {
                                Con.RollBackTransaction();
                                oLogger.LogInformationMessage("Failed deleting RM_Customer_Group_Map table :END.");
                            }
                        }
                        catch (Exception ex)
                        {
                            oLogger.LogInformationMessage("Error." + ex.Message.ToString());
                        }
                    }

                    oLogger.LogInformationMessage("Login Customer Mapping data preparation : START.");
                    // The whole reply table, empty or not, goes out as XML. The DataSet named
                    // Customer wraps one Response element per row with a child per column, e.g.
                    // <Customer><Response><responseID>001</responseID><userID>u1</userID>...</Response></Customer>.
                    // The replacements strip any xmlns= and xml:space=preserve text and every
                    // double quote, including quotes inside data values.
                    DataSet ds = new DataSet("Customer");
                    ds.Tables.Add(dt);
                    string x = ds.GetXml();
                    x = x.Replace("xmlns=", "").Replace("xml:space=preserve", "").Replace("\"", "");
                    // Read for entity 0 with default "YES" and passed through unchanged as
                    // @cfgEQC_ClearLoginRMMapForCDE_YN.
                    string cfgEQC_ClearLoginRMMapForCDE_YN = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EQC_ClearLoginRMMapForCDE_YN", 0, "YES").ToUpper().Trim();
                    IDbDataParameter[] myPara = new IDbDataParameter[2];
                    myPara[0] = Con.GetINParameter("@xmlData", x.ToString(), DbType.String);
                    myPara[1] = Con.GetINParameter("@cfgEQC_ClearLoginRMMapForCDE_YN", cfgEQC_ClearLoginRMMapForCDE_YN, DbType.String);
                    // The row count of the procedure's result becomes the No_Of_Records value
                    // queued below.
                    DataTable dt1 = Con.GetDataTableFromStProc("Prepare_Login_RM_Map_Data", myPara);
                    oLogger.LogInformationMessage("Login Customer Mapping data preparation : END.");

                    // This holds in the usual bulk call, where Desirealize chose this method
                    // because a value was blank after trimming. A value made only of spaces makes
                    // it false and leaves the earlier strXML as the result.
                    if ((BookCenter == "") || (CustomerCode == ""))
                    {
                        Con.BeginTransaction(OnErrorAction.DoNothing);
                        string cfgEQC_ClearLoginRMMapForCDE_YN1 = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EQC_ClearLoginRMMapForCDE_YN", 0, "YES").ToUpper().Trim();
                        oLogger.LogInformationMessage("EQC_ClearLoginRMMapForCDE_YN Value : " + cfgEQC_ClearLoginRMMapForCDE_YN1);

                        // YES/Y and NO/N act the same: both queue the refresh with status
                        // "Successful" and return "Successful.". Any other value leaves strXML as
                        // set above. The result is "Successful." whatever InsertQueueTable
                        // returns.
                        switch (cfgEQC_ClearLoginRMMapForCDE_YN1)
                        {
                            case "YES":
                            case "Y":
                                oLogger.LogInformationMessage("Queue table Insert : START.");

                                InsertQueueTable(UserID, dt1.Rows.Count.ToString(), "Successful");

                                oLogger.LogInformationMessage("Queue table Insert : END.");
                                strXML = "Successful.";
                                break;
                            case "NO":
                            case "N":
                                oLogger.LogInformationMessage("Queue table Insert : START.");

                                InsertQueueTable(UserID, dt1.Rows.Count.ToString(), "Successful");

                                oLogger.LogInformationMessage("Queue table Insert : END.");
                                strXML = "Successful.";
                                break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Con is already null if InsertQueueTable ran, and then no rollback is attempted.
                if (Con != null)
                {
                    Con.RollBackTransaction();
                }
                oLogger.LogErrorMessage("Error while customer creation/mapping." + Ex.GetBaseException().Message);
                return ("UnSuccessful.");
            }
            finally
            {
                Con = null;
            }
            return strXML;
        }

        /// <summary>
        /// Splits mainTable into copies of at most batchSize rows each, named ChunkDataTable1,
        /// ChunkDataTable2 and so on, keeping the schema through Clone. Five rows with batchSize 2
        /// give chunks of 2, 2 and 1. An empty table gives an empty list. A batchSize of 0 or less
        /// never equals rowCount after the increment, so every row lands in one chunk closed at the
        /// last row.
        /// </summary>
        private static List<DataTable> SplitTable(DataTable mainTable, int batchSize)
        {
            List<DataTable> dataList = new List<DataTable>();
            int rowCount = 0;
            int tableNumber = 1;
            int i = 0;
            DataTable chunkDataTable = mainTable.Clone();
            chunkDataTable.TableName = "ChunkDataTable" + tableNumber;
            chunkDataTable.Clear();

            foreach (DataRow row in mainTable.Rows)
            {
                i = i + 1;
                DataRow dr = chunkDataTable.NewRow();
                // ItemArray copies the values into a new row owned by the chunk, because a DataRow
                // cannot belong to two tables.
                dr.ItemArray = row.ItemArray;
                chunkDataTable.Rows.Add(dr);
                rowCount++;
                if (rowCount == batchSize || mainTable.Rows.Count == i)
                {
                    dataList.Add(chunkDataTable);
                    tableNumber = tableNumber + 1;
                    chunkDataTable = mainTable.Clone();
                    chunkDataTable.TableName = "ChunkDataTable" + tableNumber;
                    chunkDataTable.Clear();
                    rowCount = 0;
                }
            }
            return dataList;
        }

        /// <summary>
        /// Records a login's entitlement refresh in loginqueuemanager with the server's current
        /// time, the same user as updater, the record count and a status. Any exception, including
        /// a failed connection, is caught and returned as Db_Error, unlike the other helpers, which
        /// throw FaultException. Clears the shared Con, so callers cannot rely on Con afterwards.
        /// </summary>
        public Database_Transaction_Response InsertQueueTable(string UserId, string NumberOfRecords, string Status)
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbPInsert = new IDbDataParameter[3];
                strSQL.AppendLine(" INSERT INTO  " + PELRORIO_DBN.Instance().CommonDBName + "..loginqueuemanager  WITH (ROWLOCK)  ");
                // Entitlement_Updated_By reuses @UserId, and GETDATE() takes the database server's
                // clock, not this machine's.
                strSQL.AppendLine("(LoginId,Entitlement_Updated_By,Entitlement_Updated_At,No_Of_Records,Status)  Values(@UserId,@UserId,GETDATE(),@NumberOfRecords,@Status) ");
                dbPInsert[0] = Con.GetINParameter("@UserId", UserId, DbType.String);
                dbPInsert[1] = Con.GetINParameter("@NumberOfRecords", NumberOfRecords, DbType.String);
                dbPInsert[2] = Con.GetINParameter("@Status", Status, DbType.String);
                if (Con.ExecuteSQL(strSQL.ToString(), dbPInsert))
                {
                    return Database_Transaction_Response.Db_Successful;
                }
                return Database_Transaction_Response.Db_Error;
            }
            catch (Exception)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the login id when loginqueuemanager has a row for it whose
        /// Entitlement_Updated_At falls on the database server's current date, else an empty
        /// string. Callers can use this to tell whether entitlements were already refreshed today.
        /// Database errors become FaultException.
        /// </summary>
        public string Get_LastUpdated_Entitlement(string strLoginId)
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("SELECT LoginID");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..LoginQueueManager WITH(NOLOCK)");
                strSQL.AppendLine("WHERE LoginId=@LoginId");
                // Both sides are cast to date, so only the calendar day counts: 23:59 yesterday
                // does not match and 00:01 today does.
                strSQL.AppendLine("AND CONVERT(DATE,Entitlement_Updated_At)=Convert(date,getdate())");
                IDbDataParameter[] par = new IDbDataParameter[1];
                par[0] = Con.GetINParameter("@LoginId", strLoginId, DbType.String);

                DataTable dtLastupdatedentitlement = Con.GetDataTable(strSQL.ToString(), par);
                if (dtLastupdatedentitlement.Rows.Count > 0)
                {
                    // With several rows for today, the first returned is used; all carry the same
                    // LoginID anyway.
                    return dtLastupdatedentitlement.Rows[0][0].ToString();
                }
                return "";
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        #endregion
        #endregion
    }

}
