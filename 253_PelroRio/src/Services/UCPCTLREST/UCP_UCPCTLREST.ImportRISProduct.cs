/*
 * Handles a unit trust RIS setup request end to end. ImportRISProduct logs the incoming request as
 * XML, flattens its named elements into name/value pairs, wraps them in a UCP service request with
 * fixed product parameters, and hands that to ImportUCPDealData. Only the service code NEW is
 * accepted; that path adds three fixed pairs, runs ValidateRisImportOrManage and stores call
 * details in instance fields before the import runs. GetRISResponse then turns the UCP result into
 * the response contract, mostly by echoing fields from the original request, and derives the
 * response code from the UCP status. Any exception becomes an error response from
 * RISErrorResponse, and the finally block logs whatever response exists and then clears the
 * logger.
 */
using PelroRio.DataContracts.UCPCTLREST;
using PelroRio.DataContracts.UCPCTLREST.XMLDC;
using PelroRio.SVCLib.Core.V47.ErrorMessages;
using PelroRio.SVCLib.Core.V47.ServiceHelper;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts;
using PelroRio.DataContracts.CommonDC;
using PelroRio.NDLib.Core.DAL;
using PelroRio.SVCLib.Core.V47;

namespace PelroRio.Services.UCPCTLREST {
    public partial class UCP_UCPCTLREST : IUCP_UCPCTLREST {

        /// <summary>
        /// Entry point of the import. Exceptions raised inside the try block are not propagated.
        /// They are logged and turned into a response through RISErrorResponse, so validation
        /// failures and import failures reach the caller as a response object rather than as an
        /// exception.
        /// </summary>
        public response ImportRISProduct(PelroRio.DataContracts.UCPCTLREST.XMLDC.request reqImportRIS) {
            UCPServiceRequest oReqUCP;
            // Stays null until GetRISResponse or RISErrorResponse assigns it; the finally block
            // logs the response only when it is non-null.
            response oResRIS = null;
            try {
                oLogger.LogInformationMessage("==============================Start==============================.");
                oLogger.LogInformationMessage("RIS Application setup.");
                #region Log Request
                // The request is serialized here only to write it to the log; the flattening below
                // serializes it again separately.
                XmlSerializer serializer = new XmlSerializer(typeof(PelroRio.DataContracts.UCPCTLREST.XMLDC.request));
                string reqXml = string.Empty;
                using (StringWriter writer = new StringWriter()) {
                    using (XmlWriter xmlWriter = XmlWriter.Create(writer)) {
                        serializer.Serialize(xmlWriter, reqImportRIS);
                        reqXml = writer.ToString();
                    }
                }
                // Log Request XML
                XDocument xdoc_uRISreq = XDocument.Load(new MemoryStream(Encoding.Unicode.GetBytes(reqXml)));
                // Reparsing the serialized text into an XDocument and calling ToString gives an
                // indented rendering for the log. The text is turned into UTF-16 bytes because a
                // StringWriter reports UTF-16, so the XML declaration the XmlWriter wrote says
                // UTF-16 and the bytes agree with it.
                oLogger.LogInformationMessage("Request :\n" + xdoc_uRISreq.ToString());
                #endregion
                #region Process Request
                // The header and product parameter objects must exist before the assignments
                // below, which would otherwise dereference null.
                oReqUCP = new UCPServiceRequest();                                          //Init UCP Object
                oReqUCP.PelroRioRequestHeader = new PelroRioServiceRequestHeader();               //Init Service Request Header
                oReqUCP.PelroRioRequestHeader.PelroRioProductParameters = new PelroRioServiceProductParameters();
                oReqUCP.PelroRioRequestHeader.PelroRioRequesterContext = new PelroRioRequesterContext();
                //
                oReqUCP.PelroRioRequestHeader.PelroRioProductParameters.System_Product = "Mutual Funds";
                // These product parameters are the same constants for every request; only
                // Import_Mode and Refresh_Mode vary, and only with the service code.
                oReqUCP.PelroRioRequestHeader.PelroRioProductParameters.System_Template = "RISI_Import";
                oReqUCP.PelroRioRequestHeader.PelroRioProductParameters.System_Event = "L1";
                oReqUCP.PelroRioRequestHeader.PelroRioProductParameters.System_Login = "finiqservice";
                oReqUCP.PelroRioRequestHeader.PelroRioProductParameters.Validate_Mode = "PROCESS";

                // A second serialization of the same request with the same serializer type, used
                // as the source of the name/value pairs; its content matches the logged reqXml.
                XmlSerializer serializerUCPReq = new XmlSerializer(typeof(PelroRio.DataContracts.UCPCTLREST.XMLDC.request));
                string reqServiceXml = string.Empty;
                using (StringWriter writer = new StringWriter()) {
                    using (XmlWriter xmlWriter = XmlWriter.Create(writer)) {
                        serializerUCPReq.Serialize(xmlWriter, reqImportRIS);
                        reqServiceXml = writer.ToString();
                    }
                }

                // Every element below the root with a non-empty name attribute becomes one pair of
                // that attribute and the element's Value, e.g. <x name="fundCode">ABC</x> gives
                // (fundCode, ABC). Value is the joined text of all the element's descendants, so a
                // named parent yields its children's text concatenated. An element with no name
                // attribute makes Attribute return null and .Value throw, which ends in the catch
                // block and an error response.
                UCPImportData[] pairs = XDocument.Load(new MemoryStream(Encoding.Unicode.GetBytes(reqServiceXml)))
                                   .Descendants()
                                   .Where(row => row.Attribute("name").Value != "")
                                    .Select(row => new UCPImportData((object)row.Attribute("name").Value.ToString(),
                                        (object)row.Value.ToString()))
                                    .ToArray();
                // Only the exact, case-sensitive code NEW is processed; any other value, including
                // lower-case new, throws and is answered as an error response. A missing
                // serviceCode wrapper throws as well, through the member access.
                if (reqImportRIS.serviceRequestHeader.serviceContext.serviceCode.Value == "NEW") {
                    oReqUCP.PelroRioRequestHeader.PelroRioProductParameters.Import_Mode = "INSERT";
                    oReqUCP.PelroRioRequestHeader.PelroRioProductParameters.Refresh_Mode = "FULLREFRESH";
                    // Resizing to GetUpperBound(0) + 2 grows the array by one slot: with 5 pairs
                    // the upper bound is 4, the new length is 6, and the new upper bound 5 is the
                    // empty slot filled on the next line. With no pairs the bound is -1 and the
                    // length becomes 1. The three appended pairs always follow the pairs taken
                    // from the request.
                    Array.Resize(ref pairs, pairs.GetUpperBound(0) + 2);
                    pairs[pairs.GetUpperBound(0)] = new UCPImportData((object)"applicationType", (object)"RT");
                    Array.Resize(ref pairs, pairs.GetUpperBound(0) + 2);
                    pairs[pairs.GetUpperBound(0)] = new UCPImportData((object)"SourceOfOrigin", (object)"CRM");
                    Array.Resize(ref pairs, pairs.GetUpperBound(0) + 2);
                    pairs[pairs.GetUpperBound(0)] = new UCPImportData((object)"ProcessMode", (object)"N");
                    // Validation runs after the pairs are complete but before the instance fields
                    // below are set and before the import call, so if it throws nothing is passed
                    // to ImportUCPDealData.
                    ValidateRisImportOrManage("INSERT", "N", reqImportRIS);
                }
                else {
                    throw new Exception("Cannot perform EDIT or DELETE action. Unsupported serviceCode :" + reqImportRIS.serviceRequestHeader.serviceContext.serviceCode.Value);
                }
                // These instance fields are shared with the rest of this partial class and are
                // overwritten on every call, taking this request's values before ImportUCPDealData
                // runs. Every object on the paths below risTransactionInformation must be
                // non-null, or a NullReferenceException sends the call to the catch block.
                CallMode = "CRMRIS";
                UniqueMidenoRefNumber = reqImportRIS.doConfirmUnitTrustRISSetupRequestBody.risTransactionInformation.risInformation.unitTrustRSPSequenceNumber.Value;
                FundCode = reqImportRIS.doConfirmUnitTrustRISSetupRequestBody.risTransactionInformation.fundInformation.fundCode.Value;
                InvestmentType = reqImportRIS.doConfirmUnitTrustRISSetupRequestBody.risTransactionInformation.fundInformation.paymentMode.Value;
                AccountNumber = reqImportRIS.doConfirmUnitTrustRISSetupRequestBody.risTransactionInformation.unitTrustAccountInformation.accountNumber.Value;
                // The request body carries the flattened pairs, including the three appended ones.
                oReqUCP.PelroRioRequestBody = pairs;
                #endregion

                oResRIS = new response();
                // ImportUCPDealData gets the assembled request plus three empty strings; its UCP
                // response and the original request go to GetRISResponse. That method throws on a
                // missing body or a FAIL status, so those outcomes also end in the catch block.
                oResRIS = GetRISResponse(ImportUCPDealData(oReqUCP, "", "", ""), reqImportRIS);
            }
            catch (Exception ex) {
                // The logger is set to null at the end of every call, so it may be null here; it
                // is re-created before logging so the error path does not fail on a null logger.
                if (oLogger == null){
                    InitializeLoggerClassObject();
                }
                oLogger.LogErrorMessage(ex.ToString());
                // The error response is built from the original request and the exception, so
                // failures anywhere in the try block, including inside GetRISResponse, are
                // answered through RISErrorResponse instead of propagating.
                oResRIS = RISErrorResponse(reqImportRIS, ex);
            }
            finally {
                // When the logger is still null, the finally block calls InitializeLogger, a
                // different method from the one the catch block uses.
                if (oLogger == null){
                    InitializeLogger();
                }
                // The response is logged only when one was produced, using the same
                // serialize-and-reparse steps as the request log.
                if (oResRIS != null) {
                    #region Log Response
                    XmlSerializer serializer = new XmlSerializer(typeof(response));
                    string resXml = string.Empty;
                    using (StringWriter writer = new StringWriter()) {
                        using (XmlWriter xmlWriter = XmlWriter.Create(writer)) {
                            serializer.Serialize(xmlWriter, oResRIS);
                            resXml = writer.ToString();
                        }
                    }
                    // Log Response XML
                    XDocument xdoc_uRIS = XDocument.Load(new MemoryStream(Encoding.Unicode.GetBytes(resXml)));
                    oLogger.LogInformationMessage("Response :\n" + xdoc_uRIS.ToString());
                    #endregion
                }
                oLogger.LogInformationMessage("==============================END================================.");
                // Every call ends with the logger cleared, which is why the catch and finally
                // blocks test it for null before using it.
                oLogger = null;
            }
            return oResRIS;
        }

        #region Helper Method
        /// <summary>
        /// Builds the outgoing response from the UCP result and the original request. Only the
        /// status, warning message and NoteMasterID come from the UCP result; every other field is
        /// copied from the request or set to a constant. A null result, a null body, or a status
        /// exactly equal to FAIL throws; in the FAIL case the warning message becomes the exception
        /// text.
        /// </summary>
        private response GetRISResponse(UCPServiceResponse oResUCP, PelroRio.DataContracts.UCPCTLREST.XMLDC.request oReqRIS) {

            response oResRIS = null;
            try {
                #region Response Validation
                if (oResUCP == null || oResUCP.PelroRioResponseBody == null) {
                    throw new Exception("System unable to construct response message.");
                }
                // The FAIL test is case-sensitive; a status such as fail passes here and is
                // handled below as a non-success status.
                if (oResUCP.PelroRioResponseBody.Status == "FAIL") { throw new Exception(oResUCP.PelroRioResponseBody.WarningMessage); }
                #endregion

                oResRIS = new response();

                #region Response Header
                oResRIS.serviceResponseHeader = new responseServiceResponseHeader();
                oResRIS.serviceResponseHeader.requesterContext = new responseServiceResponseHeaderRequesterContext();
                PelroRio.DataContracts.UCPCTLREST.XMLDC.requestServiceRequestHeaderRequesterContext oReqHeaderRequesterContext = new PelroRio.DataContracts.UCPCTLREST.XMLDC.requestServiceRequestHeaderRequesterContext();
                // The requester context is echoed from the request. Each field is null-safe on
                // both the wrapper and its Value and becomes an empty string in either case, but
                // the requester context object itself must be present.
                oReqHeaderRequesterContext = oReqRIS.serviceRequestHeader.requesterContext;
                // appIpAddress is always empty, and appIpAddressPort takes the same source as
                // userIPAddressPortNumber below.
                oResRIS.serviceResponseHeader.requesterContext.appIpAddress = "";
                oResRIS.serviceResponseHeader.requesterContext.appIpAddressPort = (oReqHeaderRequesterContext.userIPAddressPortNumber == null) ? "" : (oReqHeaderRequesterContext.userIPAddressPortNumber.Value == null) ? "" : oReqHeaderRequesterContext.userIPAddressPortNumber.Value;
                oResRIS.serviceResponseHeader.requesterContext.applicationCode = (oReqHeaderRequesterContext.applicationCode == null) ? "" : (oReqHeaderRequesterContext.applicationCode.Value == null) ? "" : oReqHeaderRequesterContext.applicationCode.Value;
                oResRIS.serviceResponseHeader.requesterContext.applicationSubCode = (oReqHeaderRequesterContext.applicationSubCode == null) ? "" : (oReqHeaderRequesterContext.applicationSubCode.Value == null) ? "" : oReqHeaderRequesterContext.applicationSubCode.Value;
                oResRIS.serviceResponseHeader.requesterContext.countryCode = (oReqHeaderRequesterContext.countryCode == null) ? "" : (oReqHeaderRequesterContext.countryCode.Value == null) ? "" : oReqHeaderRequesterContext.countryCode.Value;
                oResRIS.serviceResponseHeader.requesterContext.requesterReferenceNumber = (oReqHeaderRequesterContext.requesterReferenceNumber == null) ? "" : (oReqHeaderRequesterContext.requesterReferenceNumber.Value == null) ? "" : oReqHeaderRequesterContext.requesterReferenceNumber.Value;
                oResRIS.serviceResponseHeader.requesterContext.requesterUserIdentity = (oReqHeaderRequesterContext.requesterUserIdentity == null) ? "" : (oReqHeaderRequesterContext.requesterUserIdentity.Value == null) ? "" : oReqHeaderRequesterContext.requesterUserIdentity.Value;
                oResRIS.serviceResponseHeader.requesterContext.requestTimeInGMT = (oReqHeaderRequesterContext.requestTimeInGMT == null) ? "" : (oReqHeaderRequesterContext.requestTimeInGMT.Value == null) ? "" : oReqHeaderRequesterContext.requestTimeInGMT.Value;
                oResRIS.serviceResponseHeader.requesterContext.sessionIdentity = (oReqHeaderRequesterContext.sessionIdentity == null) ? "" : (oReqHeaderRequesterContext.sessionIdentity.Value == null) ? "" : oReqHeaderRequesterContext.sessionIdentity.Value;
                oResRIS.serviceResponseHeader.requesterContext.userIPAddress = (oReqHeaderRequesterContext.userIPAddress == null) ? "" : (oReqHeaderRequesterContext.userIPAddress.Value == null) ? "" : oReqHeaderRequesterContext.userIPAddress.Value;
                oResRIS.serviceResponseHeader.requesterContext.userIPAddressPortNumber = (oReqHeaderRequesterContext.userIPAddressPortNumber == null) ? "" : (oReqHeaderRequesterContext.userIPAddressPortNumber.Value == null) ? "" : oReqHeaderRequesterContext.userIPAddressPortNumber.Value;
                oResRIS.serviceResponseHeader.serviceContext = new responseServiceResponseHeaderServiceContext();
                // Service code and version are copied without null checks, so both wrappers and
                // the version's Value must be present.
                oResRIS.serviceResponseHeader.serviceContext.serviceCode = oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value;
                oResRIS.serviceResponseHeader.serviceContext.serviceVersionNumber = oReqRIS.serviceRequestHeader.serviceContext.serviceVersionNumber.Value.ToString();

                oResRIS.serviceResponseHeader.responseContext = new responseServiceResponseHeaderResponseContext();
                // A status that equals SUCCESS after upper-casing and trimming, such as " success
                // ", gives 00000. Any other status, and a blank one, gives RimsErrorCode when it
                // is non-empty and 10000 otherwise; status PENDING with RimsErrorCode null gives
                // 10000. The paired checks on RimsErrorCode amount to IsNullOrEmpty, so a
                // RimsErrorCode made only of spaces is used as the code.
                if (!string.IsNullOrEmpty(oResUCP.PelroRioResponseBody.Status) && !string.IsNullOrWhiteSpace(oResUCP.PelroRioResponseBody.Status)) {
                    if (oResUCP.PelroRioResponseBody.Status.ToUpper().Trim() == "SUCCESS") {
                        oResRIS.serviceResponseHeader.responseContext.responseCode = "00000";
                    }
                    else {
                        if (string.IsNullOrEmpty(RimsErrorCode) && string.IsNullOrWhiteSpace(RimsErrorCode)) {
                            oResRIS.serviceResponseHeader.responseContext.responseCode = "10000";
                        }
                        else { oResRIS.serviceResponseHeader.responseContext.responseCode = RimsErrorCode; }
                    }
                }
                else {
                    if (string.IsNullOrEmpty(RimsErrorCode) && string.IsNullOrWhiteSpace(RimsErrorCode)) {
                        oResRIS.serviceResponseHeader.responseContext.responseCode = "10000";
                    }
                    else { oResRIS.serviceResponseHeader.responseContext.responseCode = RimsErrorCode; }
                }
                // The time comes from DateTime.Now, the server's local clock, formatted as day,
                // abbreviated month name, four-digit year and 24-hour time; the month name follows
                // the current culture.
                oResRIS.serviceResponseHeader.responseContext.serviceResponseTimeInGMT = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss");
                // The description is the raw UCP status text, or empty when it is null.
                oResRIS.serviceResponseHeader.responseContext.responseDescription = (oResUCP.PelroRioResponseBody.Status == null) ? "" : (oResUCP.PelroRioResponseBody.Status == null) ? "" : oResUCP.PelroRioResponseBody.Status;
                // A non-blank warning message is reported in errorList with an empty error code.
                // Since a FAIL status has already thrown, this only reports warnings that come
                // with some other status.
                if (!string.IsNullOrEmpty(oResUCP.PelroRioResponseBody.WarningMessage) && !string.IsNullOrWhiteSpace(oResUCP.PelroRioResponseBody.WarningMessage)) {
                    oResRIS.serviceResponseHeader.responseContext.errorList = new responseServiceResponseHeaderResponseContextErrorList();
                    oResRIS.serviceResponseHeader.responseContext.errorList.errorCode = "";
                    oResRIS.serviceResponseHeader.responseContext.errorList.errorSource = oResUCP.PelroRioResponseBody.WarningMessage;
                }
                #endregion

                #region Response Body
                oResRIS.doConfirmUnitTrustRISSetupResponseBody = new responseDoConfirmUnitTrustRISSetupResponseBody();

                #region Body Level Response Customer
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.customerInformation = new responseDoConfirmUnitTrustRISSetupResponseBodyCustomerInformation();
                PelroRio.DataContracts.UCPCTLREST.XMLDC.requestDoConfirmUnitTrustRISSetupRequestBodyCustomerInformation reqBodyCust = new PelroRio.DataContracts.UCPCTLREST.XMLDC.requestDoConfirmUnitTrustRISSetupRequestBodyCustomerInformation();
                // Customer fields are guarded on the wrapper only: a null wrapper gives an empty
                // string, while a present wrapper whose Value is null copies null.
                // customerInformation itself must be present.
                reqBodyCust = oReqRIS.doConfirmUnitTrustRISSetupRequestBody.customerInformation;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.customerInformation.CIFNumber = (reqBodyCust.CIFNumber == null) ? "" : reqBodyCust.CIFNumber.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.customerInformation.groupIdentity = (reqBodyCust.groupIdentity == null) ? "" : reqBodyCust.groupIdentity.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.customerInformation.ichKey = (reqBodyCust.ichKey == null) ? "" : reqBodyCust.ichKey.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.customerInformation.segment = (reqBodyCust.segment == null) ? "" : reqBodyCust.segment.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.customerInformation.staffIndicator = (reqBodyCust.staffIndicator == null) ? "" : reqBodyCust.staffIndicator.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.customerInformation.userIdentity = (reqBodyCust.userIdentity == null) ? "" : reqBodyCust.userIdentity.Value;

                oResRIS.doConfirmUnitTrustRISSetupResponseBody.customerLegalInformation = new responseDoConfirmUnitTrustRISSetupResponseBodyCustomerLegalInformation();
                PelroRio.DataContracts.UCPCTLREST.XMLDC.requestDoConfirmUnitTrustRISSetupRequestBodyCustomerLegalInformation reqCustLegal = new PelroRio.DataContracts.UCPCTLREST.XMLDC.requestDoConfirmUnitTrustRISSetupRequestBodyCustomerLegalInformation();
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.customerLegalInformation.legalIdentity = (reqCustLegal.legalIdentity == null) ? "" : reqCustLegal.legalIdentity.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.customerLegalInformation.legalIdentityCountry = (reqCustLegal.legalIdentityCountry == null) ? "" : reqCustLegal.legalIdentityCountry.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.customerLegalInformation.legalIdentityType = (reqCustLegal.legalIdentityType == null) ? "" : reqCustLegal.legalIdentityType.Value;
                #endregion

                #region RIS
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation = new responseDoConfirmUnitTrustRISSetupResponseBodyRisTransactionInformation();

                #region Debit Account
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.debitAccountInformation = new responseDoConfirmUnitTrustRISSetupResponseBodyRisTransactionInformationDebitAccountInformation();

                PelroRio.DataContracts.UCPCTLREST.XMLDC.requestDoConfirmUnitTrustRISSetupRequestBodyRisTransactionInformationDebitAccountInformation reqDebitAcct = new PelroRio.DataContracts.UCPCTLREST.XMLDC.requestDoConfirmUnitTrustRISSetupRequestBodyRisTransactionInformationDebitAccountInformation();
                // Debit account fields are copied with the same wrapper-only null guard; the three
                // flags below are always false whatever the request holds.
                reqDebitAcct = oReqRIS.doConfirmUnitTrustRISSetupRequestBody.risTransactionInformation.debitAccountInformation;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.debitAccountInformation.accountName = (reqDebitAcct.accountName == null) ? "" : reqDebitAcct.accountName.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.debitAccountInformation.accountNumber = (reqDebitAcct.accountNumber == null) ? "" : reqDebitAcct.accountNumber.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.debitAccountInformation.accountSignatureCondition = (reqDebitAcct.accountSignatureCondition == null) ? "" : reqDebitAcct.accountSignatureCondition.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.debitAccountInformation.accountType = (reqDebitAcct.accountType == null) ? "" : reqDebitAcct.accountType.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.debitAccountInformation.bankAccountIndicator = (reqDebitAcct.bankAccountIndicator == null) ? "" : reqDebitAcct.bankAccountIndicator.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.debitAccountInformation.bankCode = (reqDebitAcct.bankCode == null) ? "" : reqDebitAcct.bankCode.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.debitAccountInformation.branchCode = (reqDebitAcct.branchCode == null) ? "" : reqDebitAcct.branchCode.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.debitAccountInformation.currency = (reqDebitAcct.currency == null) ? "" : reqDebitAcct.currency.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.debitAccountInformation.localBankIndicator = false;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.debitAccountInformation.mainCardFlag = false;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.debitAccountInformation.productType = (reqDebitAcct.productType == null) ? "" : reqDebitAcct.productType.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.debitAccountInformation.routingCode = (reqDebitAcct.routingCode == null) ? "" : reqDebitAcct.routingCode.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.debitAccountInformation.subCardFlag = false;
                #endregion

                #region Refer User Information only for RIS Setup
                // Refer user information is created only when the upper-cased service code is NEW,
                // and then with empty salesperson codes; for other codes it stays null. This test,
                // like the ones below, upper-cases the code, unlike the case-sensitive test in
                // ImportRISProduct.
                if (oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value != null && !string.IsNullOrEmpty(oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value) && !string.IsNullOrWhiteSpace(oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value) && oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value.ToString().ToUpper() == "NEW") {
                    oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.referUserInformation = new responseDoConfirmUnitTrustRISSetupResponseBodyRisTransactionInformationReferUserInformation();
                    oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.referUserInformation.salesPersonOfficerCode = "";
                    oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.referUserInformation.salesPersonUTCode = "";
                }
                #endregion

                #region Fund
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.fundInformation = new responseDoConfirmUnitTrustRISSetupResponseBodyRisTransactionInformationFundInformation();
                PelroRio.DataContracts.UCPCTLREST.XMLDC.requestDoConfirmUnitTrustRISSetupRequestBodyRisTransactionInformationFundInformation reqFund = new PelroRio.DataContracts.UCPCTLREST.XMLDC.requestDoConfirmUnitTrustRISSetupRequestBodyRisTransactionInformationFundInformation();
                // Fund fields use the wrapper-only guard. fundCode and paymentMode were already
                // read without a guard in ImportRISProduct, so on that path their wrappers are
                // known to be non-null.
                reqFund = oReqRIS.doConfirmUnitTrustRISSetupRequestBody.risTransactionInformation.fundInformation;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.fundInformation.fundCode = (reqFund.fundCode == null) ? "" : reqFund.fundCode.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.fundInformation.fundCurrency = (reqFund.fundCurrency == null) ? "" : reqFund.fundCurrency.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.fundInformation.fundName = (reqFund.fundName == null) ? "" : reqFund.fundName.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.fundInformation.minimumRISAmount = (reqFund.minimumRISAmount == null) ? "" : reqFund.minimumRISAmount.Value;
                // nav is copied only for service codes other than NEW; for NEW it is left unset.
                if (oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value != null && !string.IsNullOrEmpty(oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value) && !string.IsNullOrWhiteSpace(oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value) && oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value.ToString().ToUpper() != "NEW") {
                    oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.fundInformation.nav = (reqFund.nav == null) ? "" : reqFund.nav.Value;
                }
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.fundInformation.navAsOf = (reqFund.navAsOf == null) ? "" : reqFund.navAsOf.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.fundInformation.paymentMode = (reqFund.paymentMode == null) ? "" : reqFund.paymentMode.Value;
                #endregion

                #region RIS Information
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation = new responseDoConfirmUnitTrustRISSetupResponseBodyRisTransactionInformationRisInformation();
                PelroRio.DataContracts.UCPCTLREST.XMLDC.requestDoConfirmUnitTrustRISSetupRequestBodyRisTransactionInformationRisInformation reqRIS = new PelroRio.DataContracts.UCPCTLREST.XMLDC.requestDoConfirmUnitTrustRISSetupRequestBodyRisTransactionInformationRisInformation();
                // reqRIS is pointed at the request's risInformation, replacing the object created
                // on the line before.
                reqRIS = oReqRIS.doConfirmUnitTrustRISSetupRequestBody.risTransactionInformation.risInformation;
                // The agency and agent fields are always empty; amount and the other copied fields
                // follow the request.
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation.agencyBankCode = "";
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation.agencyBranchCode = "";
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation.agentBank = "";
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation.amount = (reqRIS.amount == null) ? "" : reqRIS.amount.Value;
                // annualSetupAmount, like nav, is filled only for codes other than NEW.
                if (oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value != null && !string.IsNullOrEmpty(oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value) && !string.IsNullOrWhiteSpace(oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value) && oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value.ToString().ToUpper() != "NEW") {
                    oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation.annualSetupAmount = (reqRIS.annualSetupAmount == null) ? "" : reqRIS.annualSetupAmount.Value;
                }
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation.annualSetupFlag = (reqRIS.annualSetupFlag == null) ? "" : reqRIS.annualSetupFlag.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation.cashNominated = "";
                // Country of birth, CPF investment account, discount, email and mobile number are
                // echoed only for NEW, and localAmount is then always empty.
                if (oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value != null && !string.IsNullOrEmpty(oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value) && !string.IsNullOrWhiteSpace(oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value) && oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value.ToString().ToUpper() == "NEW") {
                    oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation.countryOfBirth = (reqRIS.countryOfBirth == null) ? "" : reqRIS.countryOfBirth.Value;
                    oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation.cpfInvestmentAccountNumber = (reqRIS.cpfInvestmentAccountNumber == null) ? "" : reqRIS.cpfInvestmentAccountNumber.Value;
                    oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation.discount = (reqRIS.discount == null) ? "" : reqRIS.discount.Value;
                    oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation.email = (reqRIS.email == null) ? "" : reqRIS.email.Value;
                    oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation.localAmount = "";
                    oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation.mobileNumber = (reqRIS.mobileNumber == null) ? "" : reqRIS.mobileNumber.Value;
                }
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation.risTransactionReferenceNumber = (reqRIS.risTransactionReferenceNumber == null) ? "" : reqRIS.risTransactionReferenceNumber.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation.terminationFlag = "";
                // tin is also returned only for NEW.
                if (oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value != null && !string.IsNullOrEmpty(oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value) && !string.IsNullOrWhiteSpace(oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value) && oReqRIS.serviceRequestHeader.serviceContext.serviceCode.Value.ToString().ToUpper() == "NEW") {
                    oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation.tin = (reqRIS.tin == null) ? "" : reqRIS.tin.Value;
                }
                // This sequence number was read without a guard in ImportRISProduct, so on that
                // path its wrapper is non-null.
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.risInformation.unitTrustRSPSequenceNumber = (reqRIS.unitTrustRSPSequenceNumber == null) ? "" : reqRIS.unitTrustRSPSequenceNumber.Value;
                #endregion

                #region RIS Account
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.unitTrustAccountInformation = new responseDoConfirmUnitTrustRISSetupResponseBodyRisTransactionInformationUnitTrustAccountInformation();
                PelroRio.DataContracts.UCPCTLREST.XMLDC.requestDoConfirmUnitTrustRISSetupRequestBodyRisTransactionInformationUnitTrustAccountInformation reqRISAcct = new PelroRio.DataContracts.UCPCTLREST.XMLDC.requestDoConfirmUnitTrustRISSetupRequestBodyRisTransactionInformationUnitTrustAccountInformation();
                // The unit trust account is echoed from the request with the same wrapper-only
                // guard; accountNumber was already read there without one.
                reqRISAcct = oReqRIS.doConfirmUnitTrustRISSetupRequestBody.risTransactionInformation.unitTrustAccountInformation;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.unitTrustAccountInformation.accountName = (reqRISAcct.accountName == null) ? "" : reqRISAcct.accountName.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.unitTrustAccountInformation.accountNumber = (reqRISAcct.accountNumber == null) ? "" : reqRISAcct.accountNumber.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.unitTrustAccountInformation.accountSignatureCondition = (reqRISAcct.accountSignatureCondition == null) ? "" : reqRISAcct.accountSignatureCondition.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.unitTrustAccountInformation.accountType = (reqRISAcct.accountType == null) ? "" : reqRISAcct.accountType.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.unitTrustAccountInformation.bankAccountIndicator = (reqRISAcct.bankAccountIndicator == null) ? "" : reqRISAcct.bankAccountIndicator.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.unitTrustAccountInformation.bankCode = (reqRISAcct.bankCode == null) ? "" : reqRISAcct.bankCode.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.unitTrustAccountInformation.branchCode = (reqRISAcct.branchCode == null) ? "" : reqRISAcct.branchCode.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.unitTrustAccountInformation.currency = (reqRISAcct.currency == null) ? "" : reqRISAcct.currency.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.unitTrustAccountInformation.productType = (reqRISAcct.productType == null) ? "" : reqRISAcct.productType.Value;
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.risTransactionInformation.unitTrustAccountInformation.routingCode = (reqRISAcct.routingCode == null) ? "" : reqRISAcct.routingCode.Value;
                #endregion
                #endregion
                #region Transaction
                // Only the reference number is populated here, from the UCP result's NoteMasterID
                // converted with ToString; the other transaction identifiers are always empty.
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.transactionInformation = new responseDoConfirmUnitTrustRISSetupResponseBodyTransactionInformation();
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.transactionInformation.activitySequenceIdentity = "";
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.transactionInformation.journalIdentity = "";
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.transactionInformation.moduleCode = "";
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.transactionInformation.transactionCode = "";
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.transactionInformation.transactionGroupCode = "";
                oResRIS.doConfirmUnitTrustRISSetupResponseBody.transactionInformation.transactionReferenceNumber = oResUCP.PelroRioResponseBody.NoteMasterID.ToString();
                #endregion

                #endregion
                return oResRIS;
            }
            catch (Exception ex) {
                // Any exception, including the status checks above, propagates to
                // ImportRISProduct, whose catch block logs it and builds the error response.
                throw ex;
            }
        }

        #endregion
    }


}
