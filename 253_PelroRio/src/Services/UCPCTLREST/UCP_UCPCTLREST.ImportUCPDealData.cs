/*
 * Imports a deal sent as field-name/value pairs. ImportUCPDealData checks the request header and
 * modes, then looks up the reference template mapped to the system template, event and product. It
 * hands the fields to SetDataContractForDealSAve, passing sMode, sIUMode and Import_Mode by
 * reference so they can be changed. Unless the request is validate-only, the class's
 * instance-level data is written with InsertALL, and the returned NoteMasterID then gets a NORM
 * flag, a token and, for CRM or PIB calls, a further procedure call. Results and caught exceptions
 * are both returned as a single ProductDetailsResponse wrapped by GetServiceResponse, which echoes
 * the request header. CheckMigrationAmendMode matches a template's link fields (or UDF fields on
 * the RIS manage path) to an existing NoteMasterID to choose UPDATE or INSERT, GetHedgeType turns
 * a Y/N flag string into a label, and Get_UCPReconsileData reads a stored deal back under doc-gen
 * tag aliases.
 */
using PelroRio.DataContracts.UCPCTLREST;
using PelroRio.NDLib.Common.Com;
using PelroRio.NDLib.Common.Com.Exception;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.DataContracts.UCPCTLREST.Batch;
using PelroRio.Services.BasketEntry.V47;
using PelroRio.NDLib.Core.Web;



namespace PelroRio.Services.UCPCTLREST
{
    public partial class UCP_UCPCTLREST : IUCP_UCPCTLREST
    {
        #region "WebContract"

        /// <summary>
        /// Reports validation and database errors as a FAIL response rather than throwing, because
        /// every check throws inside the try and the catch turns the exception into ErrorDetails. A
        /// null request does leave the method as an exception: the catch passes it to
        /// GetServiceResponse, which dereferences it and throws "Unable to construct response."
        /// CallFrom, RISMode and CRMPIBRisProcessMode are only forwarded to
        /// SetDataContractForDealSAve.
        /// </summary>
        public UCPServiceResponse ImportUCPDealData(UCPServiceRequest UCPServiceRequest, string CallFrom = "", string RISMode = "", string CRMPIBRisProcessMode = "")
        {            
            // Defaults that SetDataContractForDealSAve may overwrite through ref; afterwards sMode
            // and sIUMode go to InsertALL, and sIUMode also decides which token routine runs.
            string sMode = "UCPQEN";
            string sIUMode = "INSERT";
            DataTable dt;
            UCPImportData[] parameters = null;
            PelroRioServiceProductParameters PelroRioParameters = null;
            Dictionary<string, string> dList;
            try
            {
                //============= Validations ======================
                if (UCPServiceRequest != null && 
                    UCPServiceRequest.PelroRioRequestHeader != null && 
                    UCPServiceRequest.PelroRioRequestHeader.PelroRioRequesterContext != null && 
                    UCPServiceRequest.PelroRioRequestHeader.PelroRioProductParameters != null &&
                    UCPServiceRequest.PelroRioRequestBody != null)
                {
                    // The body is an array of name/value pairs that becomes dList below.
                    parameters = UCPServiceRequest.PelroRioRequestBody;
                    PelroRioParameters = UCPServiceRequest.PelroRioRequestHeader.PelroRioProductParameters;

                    // The four System_ values must be non-empty; template, event and product later
                    // select the interface template mapping, and System_Login is recorded with the
                    // token.
                    if (string.IsNullOrEmpty(PelroRioParameters.System_Product))
                    {
                        throw new Exception("Invalid System_Product passed in request.");
                    }
                    if (string.IsNullOrEmpty(PelroRioParameters.System_Template))
                    {
                        throw new Exception("Invalid System_Template passed in request.");
                    }
                    if (string.IsNullOrEmpty(PelroRioParameters.System_Event))
                    {
                        throw new Exception("Invalid System_Event passed in request.");
                    }
                    if (string.IsNullOrEmpty(PelroRioParameters.System_Login))
                    {
                        throw new Exception("Invalid System_Login passed in request.");
                    }
                                        
                    // Each mode must be found in its class-level list (strModes, strRefreshModes,
                    // strValidateModes) before any database call is made.
                    if (!strModes.Contains(PelroRioParameters.Import_Mode))
                    {
                        throw new Exception("Invalid Import_Mode passed in request.");
                    }
                    if (!strRefreshModes.Contains(PelroRioParameters.Refresh_Mode))
                    {
                        throw new Exception("Invalid Refresh_Mode passed in request.");
                    }
                    if (!strValidateModes.Contains(PelroRioParameters.Validate_Mode))
                    {
                        throw new Exception("Invalid Validate_Mode passed in request.");
                    }

                    // An empty body is rejected here; a null body was already rejected by the
                    // header check above.
                    if (parameters.Length == 0)
                    {
                        throw new Exception("No parameters found in request body.");
                    }
                    else
                    {
                        oLogger.LogInformationMessage("Creating dList start.");
                        // ToDictionary throws ArgumentException when two entries share a
                        // Field_Name and ArgumentNullException when a Field_Name is null, so such
                        // requests end in the catch as FAIL responses. Example: entries A=1 and
                        // B=2 give dList {A:1, B:2}.
                        dList = parameters.ToDictionary(x => x.Field_Name, x => x.Field_Value); //converting array to dictionary for contract
                        oLogger.LogInformationMessage("Creating dList end.");
                    }
                }
                else
                {
                    throw new Exception("Invalid request format.");
                }
                oLogger.LogInformationMessage("Function GetInterfaceTemplatemapping start.");
                // Only the first returned row is used; its UCP_Reference_template is the template
                // passed to SetDataContractForDealSAve.
                dt = oDB.GetInterfaceTemplatemapping(PelroRioParameters.System_Template, PelroRioParameters.System_Event, PelroRioParameters.System_Product);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // A DBNull column converts to an empty string, so a null reference
                        // template is treated the same as no mapping row at all.
                        if (string.IsNullOrEmpty(dt.Rows[0]["UCP_Reference_template"].ToString()))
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

                // Copied into a local so it can be passed by ref; the copy-back after a successful
                // call lets the NORM flag update use any value SetDataContractForDealSAve switched
                // it to.
                string Import_Mode = PelroRioParameters.Import_Mode;
                //============= Make Data Conctact ======================
                oLogger.LogInformationMessage("Function SetDataContractForDealSAve start.");
                // A false result leads to the last else branch, which returns FAIL with the
                // accumulated sWarningText and writes nothing to the database.
                if (SetDataContractForDealSAve(dt.Rows[0]["UCP_Reference_template"].ToString(), PelroRioParameters.System_Login, 
                    dList, ref Import_Mode, PelroRioParameters.Refresh_Mode, PelroRioParameters.Validate_Mode, 
                    ref sMode, ref sIUMode, CallFrom, RISMode, CRMPIBRisProcessMode))
                {
                    PelroRioParameters.Import_Mode = Import_Mode;

                    // Validate-only requests skip the insert, so oProductDetailsResponse is not
                    // assigned in this case and the checks below see whatever the instance field
                    // already holds.
                    if (PelroRioParameters.Validate_Mode != "VALIDATE")
                    {
                        //============= Insert in DB ======================                        
                        oLogger.LogInformationMessage("Function InsertALL start.");
                        // InsertALL receives instance-level members of this partial class, none of
                        // which are assigned in this method, plus the two modes; the NoteMasterID
                        // of its first element is the key for every later step.
                        oProductDetailsResponse = oDBCTL.InsertALL(oProductDetailsRequest, oUCPAppTablesData, oDynamicCustGridData, oLegDetails, oSubScriptionData, oMutatingSchedule, oRuleSchedule, oPackageSchedule, sMode, sIUMode);
                    }

                    //***Call CRM/PIB here, if data insert is success***
                    if (oProductDetailsResponse != null && oProductDetailsResponse.Length > 0 && oProductDetailsResponse[0].NoteMasterID > 0)
                    {
                        // CallMode, UniqueMidenoRefNumber, FundCode, InvestmentType and
                        // AccountNumber are instance members; the procedure runs only after a
                        // positive NoteMasterID, with "CRM" or "PIB" chosen by CallMode, and
                        // nothing runs for any other value.
                        if (CallMode == "CRMRIS")
                        {
                            oDB.DB_CallFateSp(UniqueMidenoRefNumber, FundCode, InvestmentType, AccountNumber, "CRM");
                        }
                        if (CallMode == "PIBRIS")
                        {
                            oDB.DB_CallFateSp(UniqueMidenoRefNumber, FundCode, InvestmentType, AccountNumber, "PIB");
                        }
                    }

                    if (oProductDetailsResponse != null && oProductDetailsResponse.Length > 0)
                    {
                        // A positive NoteMasterID counts as a created deal; the follow-up steps
                        // can only downgrade Status to FAIL and append warnings, and they never
                        // abort the response.
                        if (oProductDetailsResponse[0].NoteMasterID > 0)
                        {
                            oProductDetailsResponse[0].Status = "SUCCESS";

                            //Update NOrm_IF
                            oLogger.LogInformationMessage("Function DB_Update_NORMFlag_In_NoteMaster start.");
                            // The flag update uses the possibly rewritten Import_Mode, the
                            // Refresh_Mode and the fixed status "Q"; a false return marks the
                            // response FAIL but keeps the NoteMasterID in it.
                            if (!oDB.DB_Update_NORMFlag_In_NoteMaster(oProductDetailsResponse[0].NoteMasterID.ToString(), PelroRioParameters.Import_Mode, PelroRioParameters.Refresh_Mode, "Q"))
                            {
                                oProductDetailsResponse[0].Status = "FAIL";
                                oProductDetailsResponse[0].WarningMessage += "\n NORM_IF Not Updated for NoteMasterID : " + oProductDetailsResponse[0].NoteMasterID.ToString();
                            }

                            //Insert/Update Token
                            if (sIUMode == "INSERT")
                            {
                                // Token handling follows sIUMode as left by
                                // SetDataContractForDealSAve; a value other than INSERT or UPDATE
                                // records no token at all.
                                oLogger.LogInformationMessage("Function DB_InsertToken start.");
                                if (oProductDetailsResponse[0].NoteMasterID > 0 && !oDB.DB_InsertToken(oProductDetailsResponse[0].NoteMasterID, PelroRioParameters.System_Login))
                                {
                                    oProductDetailsResponse[0].Status = "FAIL";
                                    oProductDetailsResponse[0].WarningMessage += "Token (INSERT Mode) not inserted for note master id "+ oProductDetailsResponse[0].NoteMasterID.ToString();
                                }
                            }
                            else if (sIUMode == "UPDATE")
                            {
                                oLogger.LogInformationMessage("Function DB_InsertToken_UPDATE start.");
                                if (oProductDetailsResponse[0].NoteMasterID > 0 && !oDB.DB_InsertToken_UPDATE(oProductDetailsResponse[0].NoteMasterID, PelroRioParameters.System_Login))
                                {
                                    oProductDetailsResponse[0].Status = "FAIL";
                                    oProductDetailsResponse[0].WarningMessage += "Token (UPDATE Mode) not inserted for note master id " + oProductDetailsResponse[0].NoteMasterID.ToString();
                                }
                            }

                            // Warnings gathered while building the contract are appended after any
                            // flag or token messages.
                            oProductDetailsResponse[0].WarningMessage += sWarningText;
                        }
                        else
                        {
                            // A zero or negative NoteMasterID is reported as FAIL, and the
                            // warnings plus a fixed exception text replace any message the
                            // procedure returned.
                            oProductDetailsResponse[0].Status = "FAIL";
                            oProductDetailsResponse[0].WarningMessage = "Warnings:\n" + sWarningText + "\n Exceptions:\nFailed create product, Blank response from SP.";
                        }
                        // arrFunctionExecutionResults is an instance member attached to the
                        // response on every return path, including the catch.
                        oProductDetailsResponse[0].WarningMessageArray = arrFunctionExecutionResults;

                        return GetServiceResponse(UCPServiceRequest, oProductDetailsResponse[0]);
                    }
                    else
                    {
                        // Reached when the response is null or empty; a fresh detail object is
                        // built so GetServiceResponse always receives one.
                        oProductDetailsResponse = new ProductDetailsResponse[1];
                        oProductDetailsResponse[0] = new ProductDetailsResponse();

                        // Here VALIDATE is the expected case, since no insert ran, so it is
                        // reported as SUCCESS carrying only the warnings.
                        if (PelroRioParameters.Validate_Mode == "VALIDATE") 
                        {
                            oProductDetailsResponse[0].Status = "SUCCESS";
                            oProductDetailsResponse[0].WarningMessage = sWarningText;
                        }
                        else
                        {
                            oProductDetailsResponse[0].Status = "FAIL";
                            oProductDetailsResponse[0].WarningMessage = "Warnings:\n" + sWarningText + "\n Exceptions:\nFailed create product, Blank response from SP.";
                        }
                        oProductDetailsResponse[0].WarningMessageArray = arrFunctionExecutionResults;

                        return GetServiceResponse(UCPServiceRequest, oProductDetailsResponse[0]);
                    }
                }
                else
                {
                    // SetDataContractForDealSAve returned false: nothing was written, and
                    // sWarningText carries the reason.
                    oProductDetailsResponse = new ProductDetailsResponse[1];
                    oProductDetailsResponse[0] = new ProductDetailsResponse();
                    oProductDetailsResponse[0].Status = "FAIL";
                    oProductDetailsResponse[0].WarningMessage = sWarningText;
                    oProductDetailsResponse[0].WarningMessageArray = arrFunctionExecutionResults;
                    oLogger.LogInformationMessage("Function GetServiceResponse start.");
                    return GetServiceResponse(UCPServiceRequest, oProductDetailsResponse[0]);
                }
            }
            catch (Exception ex)
            {
                StringBuilder ExpMsg = null;
                ExpMsg = new StringBuilder();
                // The response array is rebuilt from scratch, so any partly filled result from the
                // try block is discarded.
                oProductDetailsResponse = new ProductDetailsResponse[1];
                oProductDetailsResponse[0] = new ProductDetailsResponse();
                oProductDetailsResponse[0].Status = "FAIL";

                //Oracle throws exception hierarchically, so this check is to get deeper exception details up to 6 levels
                if (ex.InnerException != null)
                {
                    // Each nesting level checks for one more InnerException. The branch taken
                    // appends the outer message and every inner one found, up to six messages, and
                    // anything deeper is dropped. Example: an exception with two nested inner
                    // exceptions fails the check at the third level and appends three lines.
                    if (ex.InnerException.InnerException != null)
                    {
                        if (ex.InnerException.InnerException.InnerException != null)
                        {
                            if (ex.InnerException.InnerException.InnerException.InnerException != null)
                            {
                                if (ex.InnerException.InnerException.InnerException.InnerException.InnerException != null)
                                {
                                    ExpMsg.AppendLine(ex.Message.ToString());
                                    ExpMsg.AppendLine(ex.InnerException.Message.ToString());
                                    ExpMsg.AppendLine(ex.InnerException.InnerException.Message.ToString());
                                    ExpMsg.AppendLine(ex.InnerException.InnerException.InnerException.Message.ToString());
                                    ExpMsg.AppendLine(ex.InnerException.InnerException.InnerException.InnerException.Message.ToString());
                                    ExpMsg.AppendLine(ex.InnerException.InnerException.InnerException.InnerException.InnerException.Message.ToString());
                                }
                                else
                                {
                                    ExpMsg.AppendLine(ex.Message.ToString());
                                    ExpMsg.AppendLine(ex.InnerException.Message.ToString());
                                    ExpMsg.AppendLine(ex.InnerException.InnerException.Message.ToString());
                                    ExpMsg.AppendLine(ex.InnerException.InnerException.InnerException.Message.ToString());
                                    ExpMsg.AppendLine(ex.InnerException.InnerException.InnerException.InnerException.Message.ToString());
                                }
                            }
                            else
                            {
                                ExpMsg.AppendLine(ex.Message.ToString());
                                ExpMsg.AppendLine(ex.InnerException.Message.ToString());
                                ExpMsg.AppendLine(ex.InnerException.InnerException.Message.ToString());
                                ExpMsg.AppendLine(ex.InnerException.InnerException.InnerException.Message.ToString());
                            }
                        }
                        else
                        {
                            ExpMsg.AppendLine(ex.Message.ToString());
                            ExpMsg.AppendLine(ex.InnerException.Message.ToString());
                            ExpMsg.AppendLine(ex.InnerException.InnerException.Message.ToString());
                        }
                    }
                    else
                    {
                        ExpMsg.AppendLine(ex.Message.ToString());
                        ExpMsg.AppendLine(ex.InnerException.Message.ToString());
                    }
                }
                else
                {
                    ExpMsg.AppendLine(ex.Message.ToString());
                }

                oProductDetailsResponse[0].ErrorDetails = new ErrorDetails();
                oProductDetailsResponse[0].ErrorDetails.ErrorCode = "";
                // Trim removes the trailing line break that AppendLine adds; the other error
                // fields are left as empty strings.
                oProductDetailsResponse[0].ErrorDetails.ErrorDescription = ExpMsg.ToString().Trim(); ;
                oProductDetailsResponse[0].ErrorDetails.ErrorHost = "";
                oProductDetailsResponse[0].ErrorDetails.Remark = "";
                // True for any non-empty text, including whitespace-only text, which is copied as
                // is; null and empty both become an empty string.
                if (!String.IsNullOrEmpty(sWarningText) || !String.IsNullOrWhiteSpace(sWarningText))
                {
                    oProductDetailsResponse[0].WarningMessage = sWarningText;
                }
                else
                {
                    oProductDetailsResponse[0].WarningMessage = "";
                }
                oProductDetailsResponse[0].WarningMessageArray = arrFunctionExecutionResults;

                PelroRioServiceException sqlException = new PelroRioServiceException(ex);

                // GetServiceResponse is also the last call in each try branch; if it throws there,
                // it is called again here with the same request, and a second failure propagates
                // to the caller.
                return GetServiceResponse(UCPServiceRequest, oProductDetailsResponse[0]);
            }
        }

        /// <summary>
        /// Reads a flag string by position. Indexes 1 to 7, 9 and 10 (zero-based) each map to one
        /// label when they hold 'Y', and indexes 0 and 8 are never read. The checks run in
        /// ascending order, so the last 'Y' wins: "NYNNNNNNNYN" sets Back to Back at index 1, then
        /// UDF at index 9, and returns "UDF". Null, empty or 'Y'-free input returns an empty
        /// string.
        /// </summary>
        private string GetHedgeType(string sHedgingType)
        {
            try
            {
                string ret = string.Empty;
                if (!string.IsNullOrEmpty(sHedgingType))
                {
                    char[] values = sHedgingType.ToCharArray();
                    int length = values.Length;

                    // The length guards let short strings through; a string of length 3 can only
                    // reach the first two labels.
                    if ((values.Length >= 2) && (values[1] == 'Y')) { ret = "Back to Back"; }
                    if ((values.Length >= 3) && (values[2] == 'Y')) { ret = "Dynamic"; }
                    if ((values.Length >= 4) && (values[3] == 'Y')) { ret = "Order"; }
                    if ((values.Length >= 5) && (values[4] == 'Y')) { ret = "Pooling"; }
                    if ((values.Length >= 6) && (values[5] == 'Y')) { ret = "Product"; }
                    if ((values.Length >= 7) && (values[6] == 'Y')) { ret = "RFQ"; }
                    if ((values.Length >= 8) && (values[7] == 'Y')) { ret = "Market"; }
                    if ((values.Length >= 10) && (values[9] == 'Y')) { ret = "UDF"; }
                    if ((values.Length >= 11) && (values[10] == 'Y')) { ret = "Price"; }
                }
                return ret.ToUpper();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the NoteMasterID of an already imported deal whose link-field values match
        /// oUCPAppTablesData, setting sIUMode to UPDATE, or returns -1 with sIUMode set to INSERT.
        /// When the link-field table or oUCPAppTablesData is null, the ref values are left
        /// untouched and -1 is returned. Template_ID must be numeric text for Convert.ToInt32,
        /// otherwise the exception is rethrown.
        /// </summary>
        private Int64 CheckMigrationAmendMode(UCPAppTablesData[] oUCPAppTablesData, string Template_ID, string Template_Code, ref string sUCPMode, ref string sIUMode, Int64 sEntityID, ref string Import_Mode, 
            string CallFrom = "", string RISMode = "", string CRMPIBRisProcessMode = "")
        {
            DataTable dtInterfaceLinkFields = null;
            string[] sFName = null;
            string[] sFVal = null;
            UCPAppTablesData oAppData = null;
            Int64 iNoteMasterID = -1;

            try
            {
                dtInterfaceLinkFields = oDB.GetInterfaceLinkFieldName(Convert.ToInt32(Template_ID));
                if (dtInterfaceLinkFields != null && oUCPAppTablesData != null)
                {
                    // The new column starts as DBNull in every row; a link field with no matching
                    // app entry stays DBNull and is later sent as an empty string.
                    dtInterfaceLinkFields.Columns.Add("Field_Value");
                    if (dtInterfaceLinkFields.Rows.Count > 0)
                    {
                        int iCnt = 0;
                        while (iCnt <= dtInterfaceLinkFields.Rows.Count - 1)
                        {
                            // Array.Find returns the first entry with that Field_Name, so a later
                            // duplicate name in the array is ignored.
                            oAppData = Array.Find(oUCPAppTablesData, i => i.Field_Name == dtInterfaceLinkFields.Rows[iCnt]["Field_Name"].ToString());

                            if (oAppData != null)
                            {
                                // A link field that is present but has a null or empty value
                                // aborts the whole lookup with an exception.
                                if (string.IsNullOrEmpty(oAppData.Field_Value))
                                {
                                    throw new Exception("Reference field " + oAppData.Field_Name + " is blank.");
                                }

                                dtInterfaceLinkFields.Rows[iCnt]["Field_Value"] = oAppData.Field_Value;
                            }
                            oAppData = null;
                            iCnt++;
                        }
                        // Builds parallel name and value arrays: the first pass sizes them to two
                        // and each later pass adds one slot, so they end one longer than the row
                        // count with a null last element. Example: three link rows give arrays of
                        // length 4 with index 3 null.
                        for (int i = 0; i <= dtInterfaceLinkFields.Rows.Count - 1; i++)
                        {
                            if (sFName == null)
                            {
                                Array.Resize(ref sFName, 2);
                                Array.Resize(ref sFVal, 2);
                            }
                            else
                            {
                                Array.Resize(ref sFVal, sFVal.Length + 1);
                                Array.Resize(ref sFName, sFName.Length + 1);
                            }
                            sFName[i] = dtInterfaceLinkFields.Rows[i]["Field_Name"].ToString();
                            sFVal[i] = dtInterfaceLinkFields.Rows[i]["Field_Value"].ToString();
                        }
                        //FPFIN-1012: Consolidated procedure call for existence NoteMasterIDs
                        iNoteMasterID = oDBCTL.IsMigrationAmendMode(sFName, sFVal, Convert.ToInt32(Template_ID), Template_Code, sEntityID); //get NoteMasterID and Status from DB if match exists

                        //RIS call and column MANAGE_YN update

                        if (CallFrom == "RISMANAGE")
                        {
                            // On the RIS manage path with mode M or T, the link-field result above
                            // is replaced by a second lookup against the template's UDF fields
                            // through IsMigrationAmendModeRIS.
                            if (RISMode == "M" || RISMode == "T")
                            {
                                DataTable dt = new DataTable("dtx");
                                // The DataTable created on the line above is replaced by this
                                // result; a null result skips filling and leaves sFName null for
                                // the RIS lookup.
                                dt = oDBCTL.GetUDFData(Template_ID);
                                if (dt != null && oUCPAppTablesData != null)
                                {
                                    dt.Columns.Add("Field_Value");
                                    dt.AcceptChanges();

                                    if (dt.Rows.Count > 0)
                                    {
                                        //FPFIN-302
                                        int iUdfCnt = 0;
                                        // Same matching as for link fields: the first app entry by
                                        // name is used, a blank value throws, and unmatched rows
                                        // stay DBNull.
                                        while (iUdfCnt <= dt.Rows.Count - 1)
                                        {
                                            oAppData = Array.Find(oUCPAppTablesData, i => i.Field_Name == dt.Rows[iUdfCnt]["Field_Name"].ToString());

                                            if (oAppData != null)
                                            {
                                                if (string.IsNullOrEmpty(oAppData.Field_Value))
                                                {
                                                    throw new Exception("Reference field " + oAppData.Field_Name + " is blank.");
                                                }

                                                dt.Rows[iUdfCnt]["Field_Value"] = oAppData.Field_Value;
                                            }
                                            oAppData = null;
                                            iUdfCnt++;
                                        }
                                    }
                                }

                                // Only sFName is cleared, so the first pass takes the size-two
                                // branch, which also shrinks the existing sFVal array to two slots
                                // before it is refilled.
                                sFName = null;
                                for (int i = 0; dt != null && i <= dt.Rows.Count - 1; i++)
                                {
                                    if (sFName == null)
                                    {
                                        Array.Resize(ref sFName, 2);
                                        Array.Resize(ref sFVal, 2);
                                    }
                                    else
                                    {
                                        Array.Resize(ref sFVal, sFVal.Length + 1);
                                        Array.Resize(ref sFName, sFName.Length + 1);
                                    }
                                    sFName[i] = dt.Rows[i]["Field_Name"].ToString();
                                    sFVal[i] = dt.Rows[i]["Field_Value"].ToString();
                                }
                                //FPFIN-1046
                                iNoteMasterID = oDBCTL.IsMigrationAmendModeRIS(sFName, sFVal, Convert.ToInt32(Template_ID), Template_Code, sEntityID);
                            }
                        }
                        // A deal found on the RIS manage path gets its MANAGE_YN updated on a
                        // best-effort basis. Convert.ToInt32 throws OverflowException for IDs
                        // above Int32.MaxValue, and that exception, like any other from the
                        // update, is only logged.
                        if (iNoteMasterID > 0 && CallFrom == "RISMANAGE" && (RISMode == "M" || RISMode == "T"))
                        {
                            try
                            {
                                oDBCTL.UpdateManageYN(Convert.ToInt32(iNoteMasterID), RISMode);
                            }
                            catch (Exception e)
                            {
                                oLogger.LogErrorMessage(e.ToString());
                                //continue and proceed as usual
                            }
                            finally
                            {
                                //FIQ-2182
                                if (CRMPIBRisProcessMode != "T")
                                {
                                    // Unless CRMPIBRisProcessMode is "T", the found deal is
                                    // dropped after the update, and the zero ID together with
                                    // Import_Mode INSERT send the call down the insert branch
                                    // below.
                                    iNoteMasterID = 0;
                                    Import_Mode = "INSERT"; //bypass UPDATE mode even if record found in migration
                                }
                            }
                        }
                    }
                    if (iNoteMasterID > 0) //deal already exists/imported into migration before
                    {
                        sUCPMode = "UCPQEN";
                        sIUMode = "UPDATE"; //call proc in update mode
                        return iNoteMasterID;
                    }
                    // Reached when the lookup returned zero or less or there were no link rows;
                    // the mode stays INSERT and -1 is returned.
                    sUCPMode = "UCPQEN";
                    sIUMode = "INSERT";
                        iNoteMasterID = -1;
                    return iNoteMasterID;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on every exit, including the rethrow, and drops the local references.
                dtInterfaceLinkFields = null;
                sFName = null;
                sFVal = null;
            }
            // Reached only when dtInterfaceLinkFields or oUCPAppTablesData is null.
            return -1;
        }
        
        /// <summary>
        /// Returns a stored deal's values keyed by doc-gen tag alias for reconciliation. Every
        /// failure is wrapped in PelroRioServiceException and thrown.
        /// </summary>
        public UCPImportData[] Get_UCPReconsileData(UCPReconDataDC ReconRequest) //NoteMasterID
        {
            UCPAppTablesData[] oUCPAppTablesData = null;
            Dictionary<string, string> dicTagWithalias = new System.Collections.Generic.Dictionary<string, string>();
            string value_of_DWTAGVALUE = string.Empty;
            UCPImportData[] arr_tags_withalias_and_value = null;

            try
            {
                DataTable dtStaticTable = null;
                // The ID is passed to DB_GetStaticData before it is checked; a zero or negative ID
                // is rejected afterwards whatever the query returned.
                dtStaticTable = oDB.DB_GetStaticData(Convert.ToInt64(ReconRequest.iNoteMasterId));
                if (ReconRequest.iNoteMasterId > 0 && dtStaticTable != null && dtStaticTable.Rows.Count > 0)
                {                    
                    // Template_Sr_No, Template_Code and Template_ID from the first static row,
                    // plus the entity of the requesting user, select the stored app table values.
                    oUCPAppTablesData = oDB.DB_GetAppTableDetails(Convert.ToInt64(dtStaticTable.Rows[0]["Template_Sr_No"]),
                                                                  dtStaticTable.Rows[0]["Template_Code"].ToString(),
                                                                  Convert.ToInt32(dtStaticTable.Rows[0]["Template_ID"].ToString()),
                                                                  oDB.GetEntityIdForUser(ReconRequest.PelroRioUserID));

                    if (oUCPAppTablesData != null)
                    {
                        if (oUCPAppTablesData.Length > 0)
                        {                            
                            for (int i = 0; i < oUCPAppTablesData.Length; i++)
                            {
                                // The first value for each Field_Name is kept, and later
                                // duplicates are skipped instead of throwing.
                                if (!dicTagWithalias.ContainsKey(oUCPAppTablesData[i].Field_Name))//TEXT_UNDERLYING_1
                                {
                                    dicTagWithalias.Add(oUCPAppTablesData[i].Field_Name, oUCPAppTablesData[i].Field_Value);
                                }
                            }                            
                        }
                        else
                        {
                            throw new Exception("No records fetched from app table for NoteMasterID: " + ReconRequest.iNoteMasterId.ToString());
                        }
                    }
                    else
                    {
                        throw new Exception("No records fetched from app table for NoteMasterID: " + ReconRequest.iNoteMasterId.ToString());
                    }
                }
                else
                {
                    throw new Exception("No details fetched for NoteMasterID: " + ReconRequest.iNoteMasterId.ToString());
                }
                
                DataTable dtTagWithAlias_Filter = null;
                // Each alias row maps a stored field name (DTI_TAG_VALUE) to the name returned to
                // the caller (DTI_ALIAS).
                dtTagWithAlias_Filter = oDB.GetDocgenTagAlias(dtStaticTable.Rows[0]["Template_Code"].ToString());
                string alias_name = String.Empty;
                string value_of_DITAGVALUE = String.Empty;
                if (dtTagWithAlias_Filter != null)
                {
                    if (dtTagWithAlias_Filter.Rows.Count > 0)
                    {                        
                        int ctr = 0;
                        for (int i = 0; i <= dtTagWithAlias_Filter.Rows.Count - 1; i++)
                        {
                            // Rows whose tag has no stored value are skipped; each match grows the
                            // result array by one slot.
                            if (dicTagWithalias.TryGetValue(dtTagWithAlias_Filter.Rows[i]["DTI_TAG_VALUE"].ToString(), out value_of_DITAGVALUE)) //TEXT_UNDERLYING_1
                            {
                                Array.Resize(ref arr_tags_withalias_and_value, ctr + 1);
                                arr_tags_withalias_and_value[ctr] = new UCPImportData();
                                arr_tags_withalias_and_value[ctr].Field_Name = dtTagWithAlias_Filter.Rows[i]["DTI_ALIAS"].ToString();
                                arr_tags_withalias_and_value[ctr].Field_Value = value_of_DITAGVALUE;
                                ctr++;
                                value_of_DITAGVALUE = String.Empty;
                            }                         
                        }                                                

                        // Sorts by alias with the culture-sensitive string.Compare. If no tag
                        // matched, the array is still null and Array.Sort throws
                        // ArgumentNullException, so a template with no matching tags also ends in
                        // an exception.
                        Array.Sort(arr_tags_withalias_and_value, (i1, i2) => string.Compare(i1.Field_Name, i2.Field_Name));
                    }
                    else
                    {
                        throw new Exception("No tags Present for supplied template in tag library.");
                    }
                }
                else
                {
                    throw new Exception("No tags Present for supplied template in tag library.");
                }
                return arr_tags_withalias_and_value;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }            
        }

        #endregion        

        /// <summary>
        /// Wraps one detail object in a response whose header echoes the request's product
        /// parameters and requester context. UCPServiceRequest itself must not be null: reading its
        /// header then throws, and that is rethrown as "Unable to construct response." with the
        /// original as the inner exception.
        /// </summary>
        private UCPServiceResponse GetServiceResponse(UCPServiceRequest UCPServiceRequest, ProductDetailsResponse oPrdDetail)
        {
            try
            {
                UCPServiceResponse Response = new UCPServiceResponse();
                Response.PelroRioResponseHeader = new PelroRioResponseHeader();
                // A request that came without a header (a null request) gets an empty one.
                if (UCPServiceRequest.PelroRioRequestHeader != null)
                {
                    Response.PelroRioResponseHeader.PelroRioProductParameters = UCPServiceRequest.PelroRioRequestHeader.PelroRioProductParameters;
                    Response.PelroRioResponseHeader.PelroRioResponseContext = UCPServiceRequest.PelroRioRequestHeader.PelroRioRequesterContext;
                }

                // OrderNo and DealNo that are null, empty or whitespace-only are set to empty
                // strings on the passed object itself, which the response then holds.
                if (string.IsNullOrEmpty(oPrdDetail.OrderNo) || string.IsNullOrWhiteSpace(oPrdDetail.OrderNo))
                {
                    oPrdDetail.OrderNo = "";
                }
                if (string.IsNullOrEmpty(oPrdDetail.DealNo) || string.IsNullOrWhiteSpace(oPrdDetail.DealNo))
                {
                    oPrdDetail.DealNo = "";
                }

                Response.PelroRioResponseBody = oPrdDetail;

                return Response;
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to construct response.", ex);
            }
        }
    }
}
