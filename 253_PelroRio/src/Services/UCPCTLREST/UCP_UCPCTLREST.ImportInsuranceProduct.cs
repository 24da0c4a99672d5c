/*
 * Imports an insurance application: the request is logged as XML and validated, and its
 * application fields are copied into one new request. That request is flattened into name/value
 * import data, a processing date from the mapped entity's business date is added, and the data is
 * sent to ImportUCPDealData. On success, an audit row and the applicant and product details are
 * stored against the returned note master ID. GetInsuranceResponse reduces the import results, or
 * a caught exception, to one result, and CreateInsuranceResponse maps it onto the insurance
 * response. Separately, ValidateRisImportOrManage leaves an error code in the shared RimsErrorCode
 * field, which RISErrorResponse reads when it builds a failure response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;
using PelroRio.NDLib.Core.Com;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Data;
using System.Web.Script.Serialization;
using System.Globalization;
using System.Text;
using PelroRio.DataContracts.UCPCTLREST;
using System.Security.Cryptography;
using PelroRio.SVCLib.Core.Timezone;
using XMLDC = PelroRio.DataContracts.UCPCTLREST.XMLDC;
using System.Xml.Schema;
using System.Xml.XPath;

namespace PelroRio.Services.UCPCTLREST
{
    public partial class UCP_UCPCTLREST : IUCP_UCPCTLREST
    {
        private DB_UCPCTL oDB;
        private string FundCode;
        /// <summary>
        /// Cleared in the finally block of ImportInsuranceProduct, so the catch and finally blocks
        /// there recreate it with InitializeLogger when it is null.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Set by ValidateRisImportOrManage just before it throws, and read later by
        /// RISErrorResponse as the response and error code; a null or empty value makes
        /// RISErrorResponse fall back to "10000".
        /// </summary>
        private string RimsErrorCode;

        /// <summary>
        /// Builds a FAIL response for a RIS request whose requester context echoes the incoming
        /// one. Each optional element becomes an empty string when either the element or its Value
        /// is null, so the response never carries null header text.
        /// </summary>
        private XMLDC.response RISErrorResponse(XMLDC.request oReqRIS, Exception _exception = null)
        {
            XMLDC.response r = null;
            try
            {
                r = new XMLDC.response();
                r.serviceResponseHeader = new XMLDC.responseServiceResponseHeader();
                r.serviceResponseHeader.requesterContext = new XMLDC.responseServiceResponseHeaderRequesterContext();
                XMLDC.requestServiceRequestHeaderRequesterContext objrequesterContext = new XMLDC.requestServiceRequestHeaderRequesterContext();
                objrequesterContext = oReqRIS.serviceRequestHeader.requesterContext;
                // The application IP address is always sent empty, while appIpAddressPort and
                // userIPAddressPortNumber below both come from the request's
                // userIPAddressPortNumber.
                r.serviceResponseHeader.requesterContext.appIpAddress = "";
                r.serviceResponseHeader.requesterContext.appIpAddressPort = (objrequesterContext.userIPAddressPortNumber == null) ? "" : (objrequesterContext.userIPAddressPortNumber.Value == null) ? "" : objrequesterContext.userIPAddressPortNumber.Value;
                r.serviceResponseHeader.requesterContext.applicationCode = (objrequesterContext.applicationCode == null) ? "" : (objrequesterContext.applicationCode.Value == null) ? "" : objrequesterContext.applicationCode.Value;
                r.serviceResponseHeader.requesterContext.applicationSubCode = (objrequesterContext.applicationSubCode == null) ? "" : (objrequesterContext.applicationSubCode.Value == null) ? "" : objrequesterContext.applicationSubCode.Value;
                r.serviceResponseHeader.requesterContext.countryCode = (objrequesterContext.countryCode == null) ? "" : (objrequesterContext.countryCode.Value == null) ? "" : objrequesterContext.countryCode.Value;
                r.serviceResponseHeader.requesterContext.requesterReferenceNumber = (objrequesterContext.requesterReferenceNumber == null) ? "" : (objrequesterContext.requesterReferenceNumber.Value == null) ? "" : objrequesterContext.requesterReferenceNumber.Value;
                r.serviceResponseHeader.requesterContext.requesterUserIdentity = (objrequesterContext.requesterUserIdentity == null) ? "" : (objrequesterContext.requesterUserIdentity.Value == null) ? "" : objrequesterContext.requesterUserIdentity.Value;
                r.serviceResponseHeader.requesterContext.requestTimeInGMT = (objrequesterContext.requestTimeInGMT == null) ? "" : (objrequesterContext.requestTimeInGMT.Value == null) ? "" : objrequesterContext.requestTimeInGMT.Value;
                r.serviceResponseHeader.requesterContext.sessionIdentity = (objrequesterContext.sessionIdentity == null) ? "" : (objrequesterContext.sessionIdentity.Value == null) ? "" : objrequesterContext.sessionIdentity.Value;
                r.serviceResponseHeader.requesterContext.userIPAddress = (objrequesterContext.userIPAddress == null) ? "" : (objrequesterContext.userIPAddress.Value == null) ? "" : objrequesterContext.userIPAddress.Value;
                r.serviceResponseHeader.requesterContext.userIPAddressPortNumber = (objrequesterContext.userIPAddressPortNumber == null) ? "" : (objrequesterContext.userIPAddressPortNumber.Value == null) ? "" : objrequesterContext.userIPAddressPortNumber.Value;

                r.serviceResponseHeader.serviceContext = new XMLDC.responseServiceResponseHeaderServiceContext();
                // The service code and version number are copied from the request's service
                // context, and the version is turned into text.
                r.serviceResponseHeader.serviceContext.serviceCode = oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value;
                r.serviceResponseHeader.serviceContext.serviceVersionNumber = oReqRIS.serviceRequestHeader.serviceContext.serviceVersionNumber.Value.ToString();

                r.serviceResponseHeader.responseContext = new XMLDC.responseServiceResponseHeaderResponseContext();
                // The two checks together only pass for a null or empty code, so a code of only
                // spaces is echoed as is rather than replaced by "10000".
                if (string.IsNullOrEmpty(RimsErrorCode) && string.IsNullOrWhiteSpace(RimsErrorCode))
                {
                    r.serviceResponseHeader.responseContext.responseCode = "10000";
                }
                else
                {
                    r.serviceResponseHeader.responseContext.responseCode = RimsErrorCode;
                }
                r.serviceResponseHeader.responseContext.responseDescription = "FAIL";
                // Uses the server's local time, not GMT, in dd-MMM-yyyy HH:mm:ss form.
                r.serviceResponseHeader.responseContext.serviceResponseTimeInGMT = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss");

                r.serviceResponseHeader.responseContext.errorList = new XMLDC.responseServiceResponseHeaderResponseContextErrorList();
                if (string.IsNullOrEmpty(RimsErrorCode) && string.IsNullOrWhiteSpace(RimsErrorCode))
                {
                    r.serviceResponseHeader.responseContext.errorList.errorCode = "10000";
                }
                else
                {
                    r.serviceResponseHeader.responseContext.errorList.errorCode = RimsErrorCode;
                }
                // The error description is the message of the passed exception, so callers hand in
                // the exception that caused the failure; the error source is fixed as RIMS.
                r.serviceResponseHeader.responseContext.errorList.errorDescription = _exception.Message.ToString();
                r.serviceResponseHeader.responseContext.errorList.errorSource = "RIMS";

                return r;
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Checks a RIS request and throws on the first failed rule after setting RimsErrorCode.
        /// INSERT validates the confirm-setup body; otherwise only RISMode "M" validates the manage
        /// body. Any other combination passes without checks.
        /// </summary>
        private void ValidateRisImportOrManage(string InsertUpdate, string RISMode, XMLDC.request RISRequest)
        {
            try
            {
                if (InsertUpdate == "INSERT")
                {
                    // The empty check runs first, so a null or empty sequence number gets 7242 and
                    // the next check only catches values made of spaces, which get 7243.
                    if (string.IsNullOrEmpty(RISRequest.doConfirmUnitTrustRISSetupRequestBody.risTransactionInformation.risInformation.unitTrustRSPSequenceNumber.Value))
                    {
                        RimsErrorCode = "7242"; throw new Exception("Unique Mideno Refernece no is null or empty [unitTrustRSPSequenceNumber].");
                    }
                    if (string.IsNullOrWhiteSpace(RISRequest.doConfirmUnitTrustRISSetupRequestBody.risTransactionInformation.risInformation.unitTrustRSPSequenceNumber.Value))
                    {
                        RimsErrorCode = "7243"; throw new Exception("Unique Mideno Refernece no is null or blank [unitTrustRSPSequenceNumber].");
                    }

                    // Only for new RIS mode: a reference already stored with status P is rejected
                    // as pending (7239) before one with status C is rejected as active (7240).
                    if (RISMode == "N")
                    {
                        if (oDB.IsTransRefNoExistsWithStatusP(RISRequest.doConfirmUnitTrustRISSetupRequestBody.risTransactionInformation.risInformation.unitTrustRSPSequenceNumber.Value.ToString()))
                        {
                            RimsErrorCode = "7239"; throw new Exception("Existing Pending RIS found.");
                        }
                        if (oDB.IsTransRefNoExistsWithStatusC(RISRequest.doConfirmUnitTrustRISSetupRequestBody.risTransactionInformation.risInformation.unitTrustRSPSequenceNumber.Value.ToString()))
                        {
                            RimsErrorCode = "7240"; throw new Exception("Already Active RIS found.");
                        }
                    }
                }
                else if (RISMode == "M")
                {
                    // Same empty then blank checks as the insert path, but read from the manage
                    // request body.
                    if (string.IsNullOrEmpty(RISRequest.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.unitTrustRSPSequenceNumber.Value))
                    {
                        RimsErrorCode = "7242"; throw new Exception("Unique Mideno Refernece no is null or empty [unitTrustRSPSequenceNumber].");
                    }
                    if (string.IsNullOrWhiteSpace(RISRequest.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.unitTrustRSPSequenceNumber.Value))
                    {
                        RimsErrorCode = "7243"; throw new Exception("Unique Mideno Refernece no is null or blank [unitTrustRSPSequenceNumber].");
                    }

                    // The lookup is keyed by account number, fund code and payment mode; a true
                    // result rejects the request with code 7242, the same code used for an empty
                    // sequence number.
                    if (oDB.IsAllowedToManage(RISRequest.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.accountNumber.Value.ToString()
                        , RISRequest.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.fundCode.Value.ToString()
                        , RISRequest.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.paymentMode.Value.ToString()))
                    {
                        RimsErrorCode = "7242"; throw new Exception("RIS Manage can be performed only for Confirmed RIS.");
                    }

                    // The account, fund code and payment mode checks run after the lookup above,
                    // each with an empty code followed by a blank-only code (7244 to 7249).
                    if (string.IsNullOrEmpty(RISRequest.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.accountNumber.Value))
                    {
                        RimsErrorCode = "7244"; throw new Exception("UT Account number is null or empty [requesterReferenceNumber].");
                    }
                    if (string.IsNullOrWhiteSpace(RISRequest.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.accountNumber.Value))
                    {
                        RimsErrorCode = "7245"; throw new Exception("UT Account number is null or blank [requesterReferenceNumber].");
                    }
                    if (string.IsNullOrEmpty(RISRequest.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.fundCode.Value))
                    {
                        RimsErrorCode = "7246"; throw new Exception("FundCode is null or empty [requesterReferenceNumber].");
                    }
                    if (string.IsNullOrWhiteSpace(RISRequest.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.fundCode.Value))
                    {
                        RimsErrorCode = "7247"; throw new Exception("FundCode is null or blank [requesterReferenceNumber].");
                    }
                    if (string.IsNullOrEmpty(RISRequest.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.paymentMode.Value))
                    {
                        RimsErrorCode = "7248"; throw new Exception("PaymentMode is null or empty [requesterReferenceNumber].");
                    }
                    if (string.IsNullOrWhiteSpace(RISRequest.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.paymentMode.Value))
                    {
                        RimsErrorCode = "7249"; throw new Exception("PaymentMode is null or blank [requesterReferenceNumber].");
                    }
                }
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }

        /// <summary>
        /// Returns a response in every case: success and failure both go through
        /// GetInsuranceResponse, and the finally block logs the serialized response before it is
        /// returned.
        /// </summary>
        public XMLDC.INS.Response ImportInsuranceProduct(XMLDC.INS.Request XmlReq)
        {
            UCPServiceRequest oReqUCP = null;
            List<UCPServiceResponse> lstUCPServiceResponse = null;
            XMLDC.INS.Response oResUT = null;
            try
            {
                oLogger.LogInformationMessage("==============================Start==============================.");
                oLogger.LogInformationMessage("Inurance Application setup.");
                // Serializes the request only to log it; StringWriter writes a utf-16 declaration,
                // so the text is encoded as Unicode bytes to match it when XDocument reloads the
                // text for indented output.
                var serializer = new XmlSerializer(typeof(XMLDC.INS.Request));
                string xmlString = string.Empty;
                using (var stringWriter = new StringWriter())
                using (var writer = XmlWriter.Create(stringWriter))
                {
                    serializer.Serialize(writer, XmlReq);
                    xmlString = stringWriter.ToString();
                }
                var reqDoc = XDocument.Load(new MemoryStream(Encoding.Unicode.GetBytes(xmlString)));
                oLogger.LogInformationMessage("Request :\n" + reqDoc.ToString());

                // Any exception raised during validation skips the import and is turned into a
                // failure response by the catch block.
                Ins_App_Request_Param_Validation(XmlReq);
                oLogger.LogInformationMessage("Function Ins_App_Request_Param_Validation end.");
                // Exactly one request is added to this list, so the import loop below runs once.
                List<XMLDC.INS.Request> _UCPImportXmlRequest = new List<XMLDC.INS.Request>();
                int applicants = XmlReq.RequestBody.MidenoApplication.ListOfMidenoApplicant.MidenoApplicant.Length;
                int products = XmlReq.RequestBody.MidenoApplication.ListOfMidenoProduct.MidenoProduct.Length;

                XMLDC.INS.Request objUT = new XMLDC.INS.Request();
                objUT.RequestHeader = new XMLDC.INS.RequestRequestHeader();
                objUT.RequestHeader.RequestContext = new XMLDC.INS.RequestRequestHeaderRequestContext();
                // The incoming request context is reused as is, replacing the instance created on
                // the line before.
                objUT.RequestHeader.RequestContext = XmlReq.RequestHeader.RequestContext;
                objUT.RequestBody = new XMLDC.INS.RequestRequestBody();
                objUT.RequestBody.MidenoApplication = new XMLDC.INS.RequestRequestBodyMidenoApplication();
                objUT.RequestBody.MidenoApplication.ApplicationId = XmlReq.RequestBody.MidenoApplication.ApplicationId;
                objUT.RequestBody.MidenoApplication.ApplicationId = XmlReq.RequestBody.MidenoApplication.ApplicationId;
                objUT.RequestBody.MidenoApplication.ApplicationType = XmlReq.RequestBody.MidenoApplication.ApplicationType;
                objUT.RequestBody.MidenoApplication.SourceofOrigin = XmlReq.RequestBody.MidenoApplication.SourceofOrigin;
                objUT.RequestBody.MidenoApplication.SalespersonOfficerCode = XmlReq.RequestBody.MidenoApplication.SalespersonOfficerCode;
                objUT.RequestBody.MidenoApplication.DomicileBranchCode = XmlReq.RequestBody.MidenoApplication.DomicileBranchCode;
                objUT.RequestBody.MidenoApplication.DomicileBankCode = XmlReq.RequestBody.MidenoApplication.DomicileBankCode;
                objUT.RequestBody.MidenoApplication.EffectingBranchCode = XmlReq.RequestBody.MidenoApplication.EffectingBranchCode;
                objUT.RequestBody.MidenoApplication.EffectingBankCode = XmlReq.RequestBody.MidenoApplication.EffectingBankCode;
                objUT.RequestBody.MidenoApplication.SalespersonBank = XmlReq.RequestBody.MidenoApplication.SalespersonBank;
                objUT.RequestBody.MidenoApplication.ReferrorEmployeeName = XmlReq.RequestBody.MidenoApplication.ReferrorEmployeeName;
                objUT.RequestBody.MidenoApplication.ReferrorEmployeeID = XmlReq.RequestBody.MidenoApplication.ReferrorEmployeeID;
                objUT.RequestBody.MidenoApplication.ExternalReferrorName = XmlReq.RequestBody.MidenoApplication.ExternalReferrorName;
                objUT.RequestBody.MidenoApplication.ExternalReferrorID = XmlReq.RequestBody.MidenoApplication.ExternalReferrorID;
                objUT.RequestBody.MidenoApplication.ExternalReferrorIDType = XmlReq.RequestBody.MidenoApplication.ExternalReferrorIDType;
                objUT.RequestBody.MidenoApplication.ExternalReferrorIDCountry = XmlReq.RequestBody.MidenoApplication.ExternalReferrorIDCountry;
                objUT.RequestBody.MidenoApplication.ReferrorFlag = XmlReq.RequestBody.MidenoApplication.ReferrorFlag;
                objUT.RequestBody.MidenoApplication.SubmittedDateTime = XmlReq.RequestBody.MidenoApplication.SubmittedDateTime;
                // The submitted time is replaced with the server's current local time in
                // dd-MMM-yyyy HH:mm:ss form.
                objUT.RequestBody.MidenoApplication.SubmittedDateTime.Value = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss");
                objUT.RequestBody.MidenoApplication.SalespersonEmployeeID = XmlReq.RequestBody.MidenoApplication.SalespersonEmployeeID;
                objUT.RequestBody.MidenoApplication.SalespersonLastName = XmlReq.RequestBody.MidenoApplication.SalespersonLastName;
                objUT.RequestBody.MidenoApplication.SalespersonMidName = XmlReq.RequestBody.MidenoApplication.SalespersonMidName;
                objUT.RequestBody.MidenoApplication.RcRpIndicator = XmlReq.RequestBody.MidenoApplication.RcRpIndicator;
                objUT.RequestBody.MidenoApplication.RiskProfile = XmlReq.RequestBody.MidenoApplication.RiskProfile;
                // Rewrites the risk date on the incoming request itself from dd/MM/yyyy to
                // dd-MMM-yyyy; the invariant culture gives an English three-letter month. Because
                // XmlReq is changed, the audit, detail inserts and response that later receive
                // XmlReq see the reformatted date.
                if (!string.IsNullOrEmpty(XmlReq.RequestBody.MidenoApplication.RiskDoneDate.Value) || !string.IsNullOrWhiteSpace(XmlReq.RequestBody.MidenoApplication.RiskDoneDate.Value))
                {
                    XmlReq.RequestBody.MidenoApplication.RiskDoneDate.Value = DateTime.ParseExact(XmlReq.RequestBody.MidenoApplication.RiskDoneDate.Value, "dd/MM/yyyy", CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
                }
                objUT.RequestBody.MidenoApplication.RiskDoneDate = XmlReq.RequestBody.MidenoApplication.RiskDoneDate;
                
                objUT.RequestBody.MidenoApplication.RiskDoneOn = XmlReq.RequestBody.MidenoApplication.RiskDoneOn;
                objUT.RequestBody.MidenoApplication.RiskDoneOnID = XmlReq.RequestBody.MidenoApplication.RiskDoneOnID;
                objUT.RequestBody.MidenoApplication.RiskDoneOnIDType = XmlReq.RequestBody.MidenoApplication.RiskDoneOnIDType;
                objUT.RequestBody.MidenoApplication.RiskDoneOnIDCountry = XmlReq.RequestBody.MidenoApplication.RiskDoneOnIDCountry;
                objUT.RequestBody.MidenoApplication.Tenor = XmlReq.RequestBody.MidenoApplication.Tenor;
                objUT.RequestBody.MidenoApplication.Frequency = XmlReq.RequestBody.MidenoApplication.Frequency;
                objUT.RequestBody.MidenoApplication.COMMENCEMENTDT = XmlReq.RequestBody.MidenoApplication.COMMENCEMENTDT;
                objUT.RequestBody.MidenoApplication.FCCode = XmlReq.RequestBody.MidenoApplication.FCCode;
                objUT.RequestBody.MidenoApplication.FacilityType = XmlReq.RequestBody.MidenoApplication.FacilityType;
                objUT.RequestBody.MidenoApplication.AccountNo = XmlReq.RequestBody.MidenoApplication.AccountNo;
                objUT.RequestBody.MidenoApplication.AccountType = XmlReq.RequestBody.MidenoApplication.AccountType;
                _UCPImportXmlRequest.Add(objUT);

                oLogger.LogInformationMessage("Fill LstUtRequest end.");

                // One import result is collected per built request, and GetInsuranceResponse later
                // reduces them to a single outcome.
                lstUCPServiceResponse = new List<UCPServiceResponse>();
                foreach (XMLDC.INS.Request _request in _UCPImportXmlRequest)
                {
                    oReqUCP = new UCPServiceRequest();
                    oReqUCP.PelroRioRequestHeader = new PelroRioServiceRequestHeader();
                    oReqUCP.PelroRioRequestHeader.PelroRioProductParameters = new PelroRioServiceProductParameters();
                    oReqUCP.PelroRioRequestHeader.PelroRioRequesterContext = new PelroRioRequesterContext();
                    // Fixed import settings for every insurance application. The template, event
                    // and product values also key the interface mapping lookup below.
                    oReqUCP.PelroRioRequestHeader.PelroRioProductParameters.Import_Mode = "INSERT";
                    oReqUCP.PelroRioRequestHeader.PelroRioProductParameters.Refresh_Mode = "DELTA";
                    oReqUCP.PelroRioRequestHeader.PelroRioProductParameters.System_Product = "INS";
                    oReqUCP.PelroRioRequestHeader.PelroRioProductParameters.System_Template = "TALNERIX_APPL";
                    oReqUCP.PelroRioRequestHeader.PelroRioProductParameters.System_Event = "L1";
                    oReqUCP.PelroRioRequestHeader.PelroRioProductParameters.System_Login = "finiqservice";
                    oReqUCP.PelroRioRequestHeader.PelroRioProductParameters.Validate_Mode = "PROCESS";
                    oLogger.LogInformationMessage("Fill UCPServiceRequest.PelroRioRequestHeader end.");

                    // The built request is serialized and reloaded as XML so that its elements can
                    // be read by their name attributes.
                    var reqSerializer = new XmlSerializer(typeof(XMLDC.INS.Request));
                    string reqXmlString = string.Empty;
                    using (var reqStringWriter = new StringWriter())
                    using (var reqWriter = XmlWriter.Create(reqStringWriter))
                    {
                        reqSerializer.Serialize(reqWriter, _request);
                        reqXmlString = reqStringWriter.ToString();
                    }
                    var doc = XDocument.Load(new MemoryStream(Encoding.Unicode.GetBytes(reqXmlString)));
                    oLogger.LogInformationMessage("Fill UCPServiceRequest.PelroRioRequestBody start.");

                    // Each element with a non-empty name attribute becomes one import pair: the
                    // attribute is the key and the element's full text, including its descendants'
                    // text, is the value. The query is deferred and runs again on each ToArray
                    // call.
                    var finiqrequestBody = from row in doc.Descendants()
                                           where (row.Attribute("name").Value != "")
                                           select new UCPImportData(row.Attribute("name").Value.ToString(), row.Value.ToString());
                    oLogger.LogInformationMessage("Fill UCPServiceRequest.PelroRioRequestBody continued.");
                    // Replaced below by the extended array once the processing date is known.
                    oReqUCP.PelroRioRequestBody = finiqrequestBody.ToArray();
                    oLogger.LogInformationMessage("Fill UCPServiceRequest.PelroRioRequestBody end.");

                    UCPImportData[] arrRequestBody = finiqrequestBody.ToArray();
                    // GetUpperBound(0) is Length - 1, so this grows the array by one slot. For
                    // example, 10 pairs give upper bound 9 and a new size of 11, leaving index 10
                    // null for ProcessingDateTime.
                    Array.Resize(ref arrRequestBody, arrRequestBody.GetUpperBound(0) + 2);


                    oLogger.LogInformationMessage("Read INTMAP Settings start.");
                    // Looks up the interface mapping for the template, event and product set
                    // above; its FTDP_Entity_ID selects whose business date is used.
                    var dt = oDB.GetInterfaceTemplatemapping(oReqUCP.PelroRioRequestHeader.PelroRioProductParameters.System_Template,
                                        oReqUCP.PelroRioRequestHeader.PelroRioProductParameters.System_Event,
                                        oReqUCP.PelroRioRequestHeader.PelroRioProductParameters.System_Product);

                    // A null table, a table with no rows, or an empty entity ID in the first row
                    // all fail with the same message, so the Rows[0] read below always has a
                    // value.
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            if (string.IsNullOrEmpty(dt.Rows[0]["FTDP_Entity_ID"].ToString()))
                            {
                                throw new Exception("Interface Template Mapping not found for requested parameters.");
                            }
                        }
                        else
                        {
                            throw new Exception("Interface Template Mapping not found for requested parameters.");
                        }
                    }
                    else
                    {
                        throw new Exception("Interface Template Mapping not found for requested parameters.");
                    }
                    oLogger.LogInformationMessage("Read INTMAP Settings end.");

                    var busDate = "";
                    // The entity ID must parse as a long; the business date comes back through the
                    // ref argument.
                    PelroRioBusinessDate.GetBusinessDate((long.Parse(dt.Rows[0]["FTDP_Entity_ID"].ToString())), ref busDate);
                    oLogger.LogInformationMessage("Read business date end.");

                    // Only a returned business date becomes the ProcessingDateTime pair. When none
                    // comes back, the extra last slot of the array stays null.
                    if (string.IsNullOrEmpty(busDate) || string.IsNullOrWhiteSpace(busDate))
                    {
                        busDate = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss");
                    }
                    else
                    {
                        // Convert.ToDateTime parses with the current culture, and the result is
                        // written in dd-MMM-yyyy HH:mm:ss form into the slot added by the resize.
                        arrRequestBody[arrRequestBody.GetUpperBound(0)] = new UCPImportData("ProcessingDateTime", Convert.ToDateTime(busDate).ToString("dd-MMM-yyyy HH:mm:ss"));
                    }

                    oReqUCP.PelroRioRequestBody = arrRequestBody;
                    UCPServiceResponse _responseUCP = new UCPServiceResponse();
                    oLogger.LogInformationMessage("Function ImportUCPDealData start.");
                    _responseUCP = ImportUCPDealData(oReqUCP,"","","");
                    oLogger.LogInformationMessage("Function ImportUCPDealData end.");
                    lstUCPServiceResponse.Add(_responseUCP);
                    // The status is compared untrimmed here, and only an exact "SUCCESS" stores
                    // the audit, applicant and product records. The note master ID must convert to
                    // an int for the audit row.
                    if (_responseUCP.PelroRioResponseBody.Status.ToString() == "SUCCESS")
                    {
                        INS_InsertApplicationAudit(Convert.ToInt32(_responseUCP.PelroRioResponseBody.NoteMasterID), XmlReq.RequestBody.MidenoApplication.ApplicationId.Value.ToString());
                        INS_InsertApplicantDetails(_responseUCP.PelroRioResponseBody.NoteMasterID.ToString(), _responseUCP.PelroRioResponseBody.WarningMessage.ToString(), XmlReq);
                        INS_InsertProductDetails(_responseUCP.PelroRioResponseBody.NoteMasterID.ToString(), _responseUCP.PelroRioResponseBody.WarningMessage.ToString(), XmlReq);
                    }
                }
                oResUT = new XMLDC.INS.Response();
                // Built from the collected results with no exception, so GetInsuranceResponse
                // takes its result-list path.
                oResUT = GetInsuranceResponse(lstUCPServiceResponse, XmlReq);
            }
            catch (Exception ex)
            {
                // Failures before the result list is created leave lstUCPServiceResponse null;
                // passing the exception makes GetInsuranceResponse build a FAIL result from its
                // message.
                if (oLogger == null)
                { InitializeLogger(); }
                oLogger.LogErrorMessage(ex.ToString());

                oResUT = new XMLDC.INS.Response();
                oResUT = GetInsuranceResponse(lstUCPServiceResponse, XmlReq, ex);
            }
            finally
            {
                if (oLogger == null)
                { InitializeLogger(); }
                // Skipped when no response object exists, so only the END marker is logged in that
                // case.
                if (oResUT != null)
                {
                    var serializer = new XmlSerializer(typeof(XMLDC.INS.Response));
                    string xmlString = string.Empty;
                    using (var stringWriter = new StringWriter())
                    using (var writer = XmlWriter.Create(stringWriter))
                    {
                        serializer.Serialize(writer, oResUT);
                        xmlString = stringWriter.ToString();
                    }
                    var reqDoc = XDocument.Load(new MemoryStream(Encoding.Unicode.GetBytes(xmlString)));
                    oLogger.LogInformationMessage("Response :\n" + reqDoc.ToString());
                }
                oLogger.LogInformationMessage("==============================END================================.");
                // Clearing the logger means the next use needs a fresh one, which the null checks
                // in this method provide.
                oLogger = null;
            }
            return oResUT;
        }
        /// <summary>
        /// Picks one import result. With a list and no exception, every result must be SUCCESS for
        /// the flag to stay true; the first other status stops the scan, and that result is used
        /// with ":" and its warning appended to its status. Otherwise a new result is built with
        /// status "FAIL! " plus the exception message, or "FAIL." when there is no exception.
        /// </summary>
        public XMLDC.INS.Response GetInsuranceResponse(List<UCPServiceResponse> lstUCPServiceResponse, XMLDC.INS.Request oReqUT, Exception exception = null)
        {
            bool SuccessFailFlag = false;
            UCPServiceResponse responseUCP = null;

            try
            {
                responseUCP = new UCPServiceResponse();
                if (lstUCPServiceResponse != null && exception == null)
                {
                    foreach (UCPServiceResponse oResUCP in lstUCPServiceResponse)
                    {
                        responseUCP = new UCPServiceResponse();
                        // Trimmed before comparing, so a status with extra spaces still counts as
                        // success here.
                        if (oResUCP.PelroRioResponseBody.Status.Trim() == "SUCCESS")
                        {
                            SuccessFailFlag = true;
                            responseUCP = oResUCP;
                        }
                        else
                        {
                            SuccessFailFlag = false;
                            responseUCP = oResUCP;
                            // Changes the status on the list's own result object. For example,
                            // status FAILED with warning W becomes "FAILED:W", which then becomes
                            // the response description.
                            oResUCP.PelroRioResponseBody.Status = oResUCP.PelroRioResponseBody.Status.ToString() + ":" + oResUCP.PelroRioResponseBody.WarningMessage.ToString();
                            break;
                        }
                    }
                }
                else
                {
                    responseUCP = new UCPServiceResponse();
                    responseUCP.PelroRioResponseHeader = new PelroRioResponseHeader();
                    responseUCP.PelroRioResponseHeader.PelroRioProductParameters = new PelroRioServiceProductParameters();
                    responseUCP.PelroRioResponseHeader.PelroRioResponseContext = new PelroRioRequesterContext();
                    responseUCP.PelroRioResponseBody = new ProductDetailsResponse();
                    if (exception != null)
                    {
                        responseUCP.PelroRioResponseBody.Status = "FAIL! " + exception.Message.ToString();
                        // The full exception text, including the stack trace, goes into the
                        // warning message, while the status only carries the exception's message.
                        responseUCP.PelroRioResponseBody.WarningMessage = exception.ToString();
                    }
                    else
                    {
                        responseUCP.PelroRioResponseBody.Status = "FAIL.";
                    }
                }

                // The chosen result's status becomes the response description.
                return CreateInsuranceResponse(responseUCP, oReqUT, responseUCP.PelroRioResponseBody.Status, SuccessFailFlag);
            }
            catch (Exception _ex)
            {
                // If building the response fails, the exception message becomes the description,
                // and the flag keeps whatever value the scan had reached.
                return CreateInsuranceResponse(responseUCP, oReqUT, _ex.Message.ToString(), SuccessFailFlag);
            }
        }


        /// <summary>
        /// Returns null when no import result is given; otherwise copies the import result body
        /// onto the insurance response body.
        /// </summary>
        private XMLDC.INS.Response CreateInsuranceResponse(UCPServiceResponse oResUCP, XMLDC.INS.Request oReqUT, string Message, bool FailSuccessFlag)
        {
            XMLDC.INS.Response oRes = null;

            try
            {
                if (oResUCP != null)
                {
                    oRes = new XMLDC.INS.Response();
                    oRes.ResponseHeader = new XMLDC.INS.ResponseResponseHeader();
                    oRes.ResponseHeader.ResponseContext = new XMLDC.INS.ResponseResponseHeaderResponseContext();
                    // A null request ID value is sent back as an empty string.
                    if (oReqUT.RequestHeader.RequestContext.SvcReqId.Value == null)
                    {
                        oRes.ResponseHeader.ResponseContext.SvcReqId = "";
                    }
                    else
                    {
                        oRes.ResponseHeader.ResponseContext.SvcReqId = oReqUT.RequestHeader.RequestContext.SvcReqId.Value.ToString();
                    }
                    // "00000" marks success and "10000" any failure, matching the fallback code
                    // used by RISErrorResponse.
                    if (FailSuccessFlag)
                    {
                        oRes.ResponseHeader.ResponseContext.ResponseCode = "00000";
                    }
                    else
                    {
                        oRes.ResponseHeader.ResponseContext.ResponseCode = "10000";
                    }
                    oRes.ResponseHeader.ResponseContext.ResponseDescription = Message;
                    // Unlike the other timestamps in this class, this one uses the current
                    // culture's default date format.
                    oRes.ResponseHeader.ResponseContext.ResponseTime = DateTime.Now.ToString();
                    oRes.ResponseBody = new XMLDC.INS.ResponseResponseBody();
                    oRes.ResponseBody.DealNo = oResUCP.PelroRioResponseBody.DealNo;
                    oRes.ResponseBody.ErrorDetails = oResUCP.PelroRioResponseBody.ErrorDetails;
                    oRes.ResponseBody.NoteMasterID = oResUCP.PelroRioResponseBody.NoteMasterID;
                    oRes.ResponseBody.OrderNo = oResUCP.PelroRioResponseBody.OrderNo;
                    oRes.ResponseBody.ProductName = oResUCP.PelroRioResponseBody.ProductName;
                    oRes.ResponseBody.RowNumber = oResUCP.PelroRioResponseBody.RowNumber;
                    oRes.ResponseBody.Status = oResUCP.PelroRioResponseBody.Status;
                    oRes.ResponseBody.WarningMessage = oResUCP.PelroRioResponseBody.WarningMessage;
                    oRes.ResponseBody.WarningMessageArray = oResUCP.PelroRioResponseBody.WarningMessageArray;
                }
                return oRes;
            }
            catch (Exception _ex)
            {
                throw _ex;
            }
        }
    }
}
