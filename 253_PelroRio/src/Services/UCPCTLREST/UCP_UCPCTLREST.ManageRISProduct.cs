/*
 * Handles a request to edit or delete a regular investment scheme by turning it into a name/value
 * import record for a product import. The request is serialized to XML twice. The first copy is
 * only logged. The second is made after the confirmation body is cleared, and every element with a
 * non-empty name attribute becomes an import field. The service code then picks extra fields and
 * modes and runs validation. It also copies key identifiers into class-level members and passes
 * the built request to ImportUCPDealData, whose result GetManageRISResponse shapes into the reply.
 * Exceptions become an error response, and the finally block logs any response and clears the
 * logger.
 */
using System;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.IO;
using System.Xml.Linq;
using PelroRio.NDLib.Common;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core;
using PelroRio.DataContracts.UCPCTLREST;
using System.Xml;
using System.Xml.Serialization;

namespace PelroRio.Services.UCPCTLREST
{
    /// <summary>
    /// Verifying the RIS transactions 
    /// :where the service name has :
    /// Provider = PelroRio.Services.UCP.REST
    /// UCPCTLREST = UCP_UCPCTLREST
    /// </summary>
    public partial class UCP_UCPCTLREST : IUCP_UCPCTLREST
    {

        /// <summary>
        /// Manages RIS (Regular Investment Scheme) product operations including modification and deletion.
        /// </summary>
        /// <param name="reqManageRIS">The RIS management request containing operation details and required service code.</param>
        /// <returns>The RIS response containing status, references, and operation results.</returns>
        public DataContracts.UCPCTLREST.XMLDC.response ManageRISProduct(DataContracts.UCPCTLREST.XMLDC.request reqManageRIS)
        {
            // These are declared outside the try so the catch block can replace the response and
            // the finally block can log it.
            DataContracts.UCPCTLREST.UCPServiceRequest FinIQUCPRequest = null;
            DataContracts.UCPCTLREST.XMLDC.response objManageRISresponse = null;

            XmlSerializer xmlSerializer = null;
            string strRequestBuffer = String.Empty;
            XDocument XMLRequestDoc = null;


            try
            {
                
                // Created up front, then replaced by either GetManageRISResponse or
                // RISErrorResponse before the method returns.
                objManageRISresponse = new DataContracts.UCPCTLREST.XMLDC.response();
                oLogger.LogInformationMessage("==============================Start==============================.");
                oLogger.LogInformationMessage("RIS Manage setup.");
                
                //backup of request
                xmlSerializer = new XmlSerializer(typeof(DataContracts.UCPCTLREST.XMLDC.request));
                // Serializes the incoming request only so it can be logged; the same buffer
                // variable is reused in finally for the response.
                using (StringWriter textWriter = new StringWriter())
                {
                    using (XmlWriter XMLwriter = XmlWriter.Create(textWriter))
                    {
                        xmlSerializer.Serialize(XMLwriter, reqManageRIS);
                        strRequestBuffer = textWriter.ToString();
                    }
                }
                // An XmlWriter over a StringWriter declares the XML as utf-16, so the string is
                // turned back into UTF-16 bytes with Encoding.Unicode to match that declaration
                // when loading.
                XMLRequestDoc = XDocument.Load(new MemoryStream(Encoding.Unicode.GetBytes(strRequestBuffer)));
                oLogger.LogInformationMessage("Request :\n" + XMLRequestDoc.ToString());

                // Clearing this body before the second serialization keeps its elements out of the
                // import field list built below, while the logged copy above still includes them.
                reqManageRIS.doConfirmUnitTrustRISSetupRequestBody = null;
                
                //Contruct UCP Header
                FinIQUCPRequest = new DataContracts.UCPCTLREST.UCPServiceRequest();
                // Each nested header object is created before its properties are set below, since
                // the assignments go through these references.
                FinIQUCPRequest.PelroRioRequestHeader = new DataContracts.UCPCTLREST.PelroRioServiceRequestHeader();
                FinIQUCPRequest.PelroRioRequestHeader.PelroRioProductParameters = new DataContracts.UCPCTLREST.PelroRioServiceProductParameters();
                FinIQUCPRequest.PelroRioRequestHeader.PelroRioRequesterContext =  new DataContracts.UCPCTLREST.PelroRioRequesterContext();


                // These product parameters are the same for every call; only Import_Mode and
                // Refresh_Mode are set per service code further down.
                FinIQUCPRequest.PelroRioRequestHeader.PelroRioProductParameters.System_Product = "Mutual Funds";
                FinIQUCPRequest.PelroRioRequestHeader.PelroRioProductParameters.System_Template = "RISI_Import";
                FinIQUCPRequest.PelroRioRequestHeader.PelroRioProductParameters.System_Event = "L1";
                FinIQUCPRequest.PelroRioRequestHeader.PelroRioProductParameters.System_Login = "finiqservice";
                FinIQUCPRequest.PelroRioRequestHeader.PelroRioProductParameters.Validate_Mode = "PROCESS";

                xmlSerializer = new XmlSerializer(typeof(DataContracts.UCPCTLREST.XMLDC.request));
                string strTestBuffer = "";

                // The request is serialized again rather than reusing strRequestBuffer because the
                // confirmation body was cleared after the first pass.
                using (StringWriter textWriter = new StringWriter())
                {
                    using (XmlWriter XMLwriter = XmlWriter.Create(textWriter))
                    {
                        xmlSerializer.Serialize(XMLwriter, reqManageRIS);
                        strTestBuffer = textWriter.ToString();
                    }
                }



                // Every element at any depth whose name attribute is non-empty becomes one field,
                // with the attribute as field name and the element's text as value; for an element
                // with children, Value joins the text of all its descendants.
                var RISDetails = (from row in XDocument.Load(new MemoryStream(Encoding.Unicode.GetBytes(strTestBuffer))).Descendants()
                                  where row.Attribute("name").Value != ""
                                  select new PelroRio.DataContracts.UCPCTLREST.UCPImportData(row.Attribute("name").Value.ToString(), row.Value.ToString())).ToArray();

                // Both supported codes set the same import and refresh modes and differ only in
                // the appended fields, the validation action and the import flags passed further
                // down.
                if(reqManageRIS.serviceRequestHeader.serviceContext.serviceCode.Value == "EDIT")
                {
                    FinIQUCPRequest.PelroRioRequestHeader.PelroRioProductParameters.Import_Mode = "UPDATE";
                    FinIQUCPRequest.PelroRioRequestHeader.PelroRioProductParameters.Refresh_Mode = "DELTA";

                    // GetUpperBound(0) + 2 equals Length + 1, so each resize adds one slot and the
                    // next line fills that new last slot; with 10 harvested fields the array
                    // becomes 11 long, index 10 gets applicationType, and it ends at 13 after the
                    // three appends.
                    Array.Resize(ref RISDetails, RISDetails.GetUpperBound(0) + 2);
                    RISDetails[RISDetails.GetUpperBound(0)] = new DataContracts.UCPCTLREST.UCPImportData("applicationType", "RT");
                    Array.Resize(ref RISDetails, RISDetails.GetUpperBound(0) + 2);
                    RISDetails[RISDetails.GetUpperBound(0)] = new DataContracts.UCPCTLREST.UCPImportData("SourceOfOrigin", "CRM");
                    Array.Resize(ref RISDetails, RISDetails.GetUpperBound(0) + 2);
                    // EDIT sends ProcessMode N, whereas the DEL branch sends ProcessMode T.
                    RISDetails[RISDetails.GetUpperBound(0)] = new DataContracts.UCPCTLREST.UCPImportData("ProcessMode", "N");

                    //ValidateRisImportOrManage
                    ValidateRisImportOrManage("UPDATE", "M", reqManageRIS);
                    
                } 
                else if(reqManageRIS.serviceRequestHeader.serviceContext.serviceCode.Value == "DEL")
                {
                    FinIQUCPRequest.PelroRioRequestHeader.PelroRioProductParameters.Import_Mode = "UPDATE";
                    FinIQUCPRequest.PelroRioRequestHeader.PelroRioProductParameters.Refresh_Mode = "DELTA";
                    
                    Array.Resize(ref RISDetails, RISDetails.GetUpperBound(0) + 2);
                    RISDetails[RISDetails.GetUpperBound(0)] = new DataContracts.UCPCTLREST.UCPImportData("applicationType", "RT");
                    Array.Resize(ref RISDetails, RISDetails.GetUpperBound(0) + 2);
                    RISDetails[RISDetails.GetUpperBound(0)] = new DataContracts.UCPCTLREST.UCPImportData("SourceOfOrigin", "CRM");
                    Array.Resize(ref RISDetails, RISDetails.GetUpperBound(0) + 2);
                    RISDetails[RISDetails.GetUpperBound(0)] = new DataContracts.UCPCTLREST.UCPImportData("ProcessMode", "T");
                    Array.Resize(ref RISDetails, RISDetails.GetUpperBound(0) + 2);
                    // DEL adds applicationStatus W as a fourth extra field, so a delete carries
                    // one more appended field than an edit.
                    RISDetails[RISDetails.GetUpperBound(0)] = new DataContracts.UCPCTLREST.UCPImportData("applicationStatus", "W");

                    //ValidateRisImportOrManage
                    ValidateRisImportOrManage("DELETE", "M", reqManageRIS);
                }
                else
                {
                    // Any other code is raised as an exception so the catch returns an error
                    // response and no import runs.
                    throw new Exception("Cannot perform EDIT or DELETE(DEL) action. Unsupported serviceCode :" + reqManageRIS.serviceRequestHeader.serviceContext.serviceCode.Value);
                }
                

                // These class-level members are assigned only after validation returns and before
                // the import call, using values from the manage body of the request.
                CallMode = "CRMRIS";
                UniqueMidenoRefNumber = reqManageRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.risInformation.unitTrustRSPSequenceNumber.Value;
                FundCode = reqManageRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.fundCode.Value;
                InvestmentType = reqManageRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.fundInformation.paymentMode.Value;

                AccountNumber = reqManageRIS.doManageUnitTrustRISRequestBody.risTransactionInformation.unitTrustAccountInformation.accountNumber.Value;

                //Assign import fileds to ImportRequestBody
                FinIQUCPRequest.PelroRioRequestBody = RISDetails;

                // DEL passes T for both trailing import flags; the other path, reachable only for
                // EDIT, passes M and an empty string.
                if (reqManageRIS.serviceRequestHeader.serviceContext.serviceCode.Value == "DEL"){
                    objManageRISresponse = GetManageRISResponse(ImportUCPDealData(FinIQUCPRequest,"RISMANAGE",  "T", "T" ), reqManageRIS);
                }
                else
                {
                    objManageRISresponse = GetManageRISResponse(ImportUCPDealData(FinIQUCPRequest,"RISMANAGE",  "M", "" ), reqManageRIS);
                }
                }
            catch (Exception exReq)
            {
                // oLogger is set to null at the end of every call, so it is recreated here if
                // needed before the error is logged.
                if (oLogger == null) { InitializeLogger(); }
                oLogger.LogErrorMessage(exReq.ToString());
                // The error response is built from the original request and the exception, and it
                // is what finally logs and the method returns.
                objManageRISresponse = RISErrorResponse(reqManageRIS, exReq);
            }
            finally
            {
                //Backup response
                if (oLogger == null) { InitializeLogger(); }
                // The response is logged only when one exists, using the same UTF-16 round trip as
                // the request.
                if (objManageRISresponse != null)
                {
                    xmlSerializer = new XmlSerializer(typeof(DataContracts.UCPCTLREST.XMLDC.response));
                    using (StringWriter textWriter = new StringWriter())
                    {
                        using (XmlWriter XMLwriter = XmlWriter.Create(textWriter))
                        {
                            xmlSerializer.Serialize(XMLwriter, objManageRISresponse);
                            strRequestBuffer = textWriter.ToString();
                        }
                    }
                    XMLRequestDoc = XDocument.Load(new MemoryStream(Encoding.Unicode.GetBytes(strRequestBuffer)));
                    oLogger.LogInformationMessage("Response :\n" + XMLRequestDoc.ToString());
                }
                oLogger.LogInformationMessage("==============================END================================.");
                // Clearing the logger here leaves this instance with no logger until it is
                // initialized again.
                oLogger = null;
            }
            // Reached both after success and after a caught exception, so failures raised inside
            // the try reach the caller as a response object rather than an exception.
            return objManageRISresponse;
        }
    }
}
