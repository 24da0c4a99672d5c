/*
 * Validates and imports a recurring-investment (RIS) setup or manage request received as a typed
 * object. ImportRISAPI logs the serialized request and runs three validators in a fixed order:
 * product parameters, requester context, then body. The body validator also rewrites date fields
 * in place. The method then normalizes ProcessMode, fills in application status and type, flattens
 * the body into sorted name/value pairs by reflection, and passes them to ImportUCPDealData. Any
 * exception becomes a FAIL response built by ErrorResposnse from the instance field RimsErrorCode,
 * which each failing check sets just before it throws.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.XPath;
using PelroRio.DataContracts.UCPCTLREST;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.UCPCTLREST
{
    public partial class UCP_UCPCTLREST : IUCP_UCPCTLREST
    {
        #region PIB RIS
        /// <summary>
        /// Entry point for an RIS request; it returns a response in every case, either the result
        /// of ImportUCPDealData or an error response. The request body is changed in place during
        /// validation and normalization, so the caller's object no longer holds the original
        /// ProcessMode, dates, status or type afterwards.
        /// </summary>
        public UCPServiceResponse ImportRISAPI(UCPServiceRequest_RIS RISRequest)
        {
            UCPServiceRequest uSerRequest = null;
            UCPServiceResponse uResponse = null;
            string mode = string.Empty;

            try
            {
                oLogger.LogInformationMessage("==============================Start==============================.");
                oLogger.LogInformationMessage("PIB : RIS Application Setup/Manage.");

                // Serialization runs before validation, so the log shows the request exactly as
                // received, even when it is malformed and is then rejected.
                var Request = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize((object)RISRequest);
                oLogger.LogInformationMessage("Request :\n" + Request.ToString());

                // Validate Request Header and Body.
                ValidateImportRISAPIParam(ref RISRequest);
                // Keeps the validated mode as it was sent, uppercased and trimmed, before
                // ProcessMode is rewritten below; both values go to ImportUCPDealData later.
                mode = RISRequest.PelroRioRequestBody.ProcessMode.ToString().Trim().ToUpper();

                // M and L both collapse to N. For example, a request sent with "M" ends with mode
                // "M", ProcessMode "N" and applicationStatus "CR".
                if (mode == "M")
                {
                    RISRequest.PelroRioRequestBody.ProcessMode = "N";
                }
                if (mode == "L")
                {
                    RISRequest.PelroRioRequestBody.ProcessMode = "N";
                }

                // Status is chosen from the rewritten ProcessMode: T gives "W" and N gives "CR".
                // Since M and L were already turned into N above, every valid mode except T ends
                // as "CR".
                if (RISRequest.PelroRioRequestBody.ProcessMode.Trim().ToUpper() == "T")
                {
                    RISRequest.PelroRioRequestBody.applicationStatus = "W";
                }
                else if (RISRequest.PelroRioRequestBody.ProcessMode.Trim().ToUpper() == "N")
                {
                    RISRequest.PelroRioRequestBody.applicationStatus = "CR";
                }
                else if (RISRequest.PelroRioRequestBody.ProcessMode.Trim().ToUpper() == "L")
                {
                    RISRequest.PelroRioRequestBody.applicationStatus = "CR";
                }
                // applicationType is set to "RT" whatever the mode holds.
                if (!string.IsNullOrEmpty(mode) && !string.IsNullOrWhiteSpace(mode))
                {
                    RISRequest.PelroRioRequestBody.applicationType = "RT";
                }
                else
                {
                    RISRequest.PelroRioRequestBody.applicationType = "RT";
                }

                // These instance fields are assigned only after validation succeeds, so a rejected
                // request leaves them unchanged.
                CallMode = "PIBRIS";
                UniqueMidenoRefNumber = RISRequest.PelroRioRequestBody.uniqueMIDENORefNumber;
                FundCode = RISRequest.PelroRioRequestBody.FundCode;
                InvestmentType = RISRequest.PelroRioRequestBody.PaymentMode;
                AccountNumber = RISRequest.PelroRioRequestBody.UTAccount;

                uSerRequest = new UCPServiceRequest();
                uSerRequest.PelroRioRequestHeader = RISRequest.PelroRioRequestHeader;
                // The body array is built after validation and normalization, so it carries the
                // reformatted dates and the rewritten ProcessMode, status and type.
                uSerRequest.PelroRioRequestBody = GetRISRequestArray(RISRequest);

                uResponse = new UCPServiceResponse();
                // Trace for an "L" request: the action is "RISMANAGE", the original mode is "L"
                // and the current ProcessMode is "N".
                uResponse = ImportUCPDealData(uSerRequest, "RISMANAGE", mode, RISRequest.PelroRioRequestBody.ProcessMode.ToString().Trim().ToUpper());
            }
            catch (Exception ex)
            {
                // The logger is re-created when it is null, because the finally block of every
                // call clears it.
                if (oLogger == null)
                    InitializeLogger();

                oLogger.LogErrorMessage(ex.ToString());
                // uSerRequest is still null only if the failure happened before it was built.
                // Otherwise the request already built is reused, so the error response echoes the
                // same header and body.
                if (uSerRequest == null)
                {
                    uSerRequest = new UCPServiceRequest();
                    if (RISRequest != null)
                        uSerRequest.PelroRioRequestHeader = RISRequest.PelroRioRequestHeader;
                    // A missing request or body gives an empty field array, so an error response
                    // can still be produced for a null input.
                    uSerRequest.PelroRioRequestBody = (RISRequest != null && RISRequest.PelroRioRequestBody != null) ? GetRISRequestArray(RISRequest) : new UCPImportData[0];
                }

                uResponse = new UCPServiceResponse();
                uResponse = ErrorResposnse(uSerRequest, ex);
            }
            finally
            {
                if (oLogger == null)
                    InitializeLogger();

                var Response = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize((object)uResponse);
                oLogger.LogInformationMessage("Response :\n" + Response.ToString());
                oLogger.LogInformationMessage("==============================END================================.");

                // The logger is dropped at the end of each call; the next call uses oLogger at the
                // top of its try block without a null check.
                oLogger = null;
            }

            return uResponse;
        }

        /// <summary>
        /// Turns the request body into name/value pairs. It enumerates the public properties of
        /// DC_UCPWrapper_RIS and reads the property with the same name from the body's runtime
        /// type.
        /// </summary>
        private UCPImportData[] GetRISRequestArray(UCPServiceRequest_RIS RISReq)
        {
            try
            {
                // A null property value becomes "", so every wrapper property yields exactly one
                // entry. The result is sorted by field name with the default string comparer. If
                // the body's type lacks a property of that name, GetProperty returns null and the
                // GetValue call throws.
                var RISReqArray = typeof(DC_UCPWrapper_RIS).GetProperties().Select((f) => new UCPImportData(f.Name, (RISReq.PelroRioRequestBody.GetType().GetProperty(f.Name).GetValue(RISReq.PelroRioRequestBody, null) != null ? RISReq.PelroRioRequestBody.GetType().GetProperty(f.Name).GetValue(RISReq.PelroRioRequestBody, null).ToString() : ""))).OrderBy(sk => sk.Field_Name).ToArray();

                return RISReqArray;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Top-level validator; the first failed check throws and stops the rest. Order matters,
        /// because the body check runs database lookups and rewrites dates only after both header
        /// parts have passed.
        /// </summary>
        private void ValidateImportRISAPIParam(ref UCPServiceRequest_RIS UTRequest)
        {
            try
            {
                // Every level from the request down to the body must be non-null. This branch
                // throws without assigning RimsErrorCode, so the error response uses whatever that
                // field holds, or "1000" when it is blank.
                if (UTRequest != null && UTRequest.PelroRioRequestHeader != null && UTRequest.PelroRioRequestHeader.PelroRioProductParameters != null && UTRequest.PelroRioRequestHeader.PelroRioRequesterContext != null && UTRequest.PelroRioRequestBody != null)
                {
                    ValidateImportRISAPIRequestHeaderPelroRioProductParameters(UTRequest.PelroRioRequestHeader.PelroRioProductParameters);
                    ValidateImportRISAPIRequestHeaderPelroRioRequesterContext(UTRequest.PelroRioRequestHeader.PelroRioRequesterContext);
                    ValidateImportRISAPIRequestBody(ref UTRequest);
                }
                else
                    throw new Exception("Invalid request format.");

            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Requires each of System_Product, System_Template, System_Event, System_Login,
        /// Import_Mode, Refresh_Mode and Validate_Mode to be non-blank, and checks them in that
        /// order. Codes run from 7002 upward in the same order; 7001 is set for a null parameter
        /// block.
        /// </summary>
        private void ValidateImportRISAPIRequestHeaderPelroRioProductParameters(PelroRioServiceProductParameters ServiceProductParameters)
        {
            try
            {
                if (ServiceProductParameters != null)
                {
                    // System Product.
                    if (string.IsNullOrEmpty(ServiceProductParameters.System_Product) || string.IsNullOrWhiteSpace(ServiceProductParameters.System_Product))
                    {
                        RimsErrorCode = "7002";
                        throw new Exception("Invalid System_Product passed.");
                    }

                    // System Template.
                    if (string.IsNullOrEmpty(ServiceProductParameters.System_Template) || string.IsNullOrWhiteSpace(ServiceProductParameters.System_Template))
                    {
                        RimsErrorCode = "7003";
                        throw new Exception("Invalid System_Template passed.");
                    }

                    // System Event.
                    if (string.IsNullOrEmpty(ServiceProductParameters.System_Event) || string.IsNullOrWhiteSpace(ServiceProductParameters.System_Event))
                    {
                        RimsErrorCode = "7004";
                        throw new Exception("Invalid System_Event passed.");
                    }
                    // System Login
                    if (string.IsNullOrEmpty(ServiceProductParameters.System_Login) || string.IsNullOrWhiteSpace(ServiceProductParameters.System_Login))
                    {
                        RimsErrorCode = "7005";
                        throw new Exception("Invalid System_Login passed.");
                    }

                    // Import Mode.
                    if (string.IsNullOrEmpty(ServiceProductParameters.Import_Mode) || string.IsNullOrWhiteSpace(ServiceProductParameters.Import_Mode))
                    {
                        RimsErrorCode = "7006";
                        throw new Exception("Invalid Import_Mode passed.");
                    }
                    // The three mode fields are also checked for membership in the instance fields
                    // strModes, strRefreshModes and strValidateModes. A missing mode and one that
                    // is present but not accepted get different error codes.
                    if (!strModes.Contains(ServiceProductParameters.Import_Mode))
                    {
                        RimsErrorCode = "7007";
                        throw new Exception("Invalid Import_Mode passed. Import_Mode should be <'INSERT','UPDATE','INSERTUPDATE','XMLSERVICE'>.");
                    }

                    // Refresh Mode.
                    if (string.IsNullOrEmpty(ServiceProductParameters.Refresh_Mode) || string.IsNullOrWhiteSpace(ServiceProductParameters.Refresh_Mode))
                    {
                        RimsErrorCode = "7008";
                        throw new Exception("Invalid Refresh_Mode passed.");
                    }
                    if (!strRefreshModes.Contains(ServiceProductParameters.Refresh_Mode))
                    {
                        RimsErrorCode = "7009";
                        throw new Exception("Invalid Refresh_Mode passed. Refresh_Mode should be <'FULLREFRESH','DELTA'>. ");
                    }

                    // Validate Mode.
                    if (string.IsNullOrEmpty(ServiceProductParameters.Validate_Mode) || string.IsNullOrWhiteSpace(ServiceProductParameters.Validate_Mode))
                    {
                        RimsErrorCode = "7010";
                        throw new Exception("Invalid Validate_Mode passed .");
                    }
                    if (!strValidateModes.Contains(ServiceProductParameters.Validate_Mode))
                    {
                        RimsErrorCode = "7011";
                        throw new Exception("Invalid Validate_Mode passed. Validate_Mode should be <'VALIDATE'','PROCESS'>. ");
                    }

                }
                else
                {
                    RimsErrorCode = "7001";
                    throw new Exception("Invalid request format.");
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// RequesterContext is dereferenced without a null check here; ValidateImportRISAPIParam
        /// has already ensured it is not null.
        /// </summary>
        private void ValidateImportRISAPIRequestHeaderPelroRioRequesterContext(PelroRioRequesterContext RequesterContext)
        {
            try
            {
                /* EntityCode */
                if (string.IsNullOrEmpty(RequesterContext.EntityCode) || string.IsNullOrWhiteSpace(RequesterContext.EntityCode))
                {
                    RimsErrorCode = "7012";
                    throw new Exception("Entity Code is blank");
                }
                // IsValidEntity is called with one argument left blank, so the entity code and the
                // entity ID are each checked on their own against the database.
                if (!IsValidEntity(RequesterContext.EntityCode, ""))
                    
                {
                    RimsErrorCode = "7013";
                    throw new Exception("EntityCode is not valid.");
                }

                /* EntityID */
                if (string.IsNullOrEmpty(RequesterContext.EntityID) || string.IsNullOrWhiteSpace(RequesterContext.EntityID))
                {
                    RimsErrorCode = "7014";
                    throw new Exception("Entity Id is blank");
                }
                if (!IsValidEntity("", RequesterContext.EntityID))
                {
                    RimsErrorCode = "7015";
                    throw new Exception("Entity Id is not valid.");
                }

                /* Request At */
                if (string.IsNullOrEmpty(RequesterContext.RequestAt) || string.IsNullOrWhiteSpace(RequesterContext.RequestAt))
                {
                    RimsErrorCode = "7016";
                    throw new Exception("Request At is blank");
                }
                if (!IsDateTime(RequesterContext.RequestAt))
                {
                    RimsErrorCode = "7017";
                    throw new Exception("RequestAt is not in valid format.");
                }

                /* Source System */
                if (string.IsNullOrEmpty(RequesterContext.SourceSystem) || string.IsNullOrWhiteSpace(RequesterContext.SourceSystem))
                {
                    RimsErrorCode = "7018";
                    throw new Exception("SourceSystem At is blank");
                }
                // The source system is compared after trimming and uppercasing, so " pib " is
                // accepted and anything else fails with 7019.
                if (RequesterContext.SourceSystem.Trim().ToUpper() != "PIB")
                {
                    RimsErrorCode = "7019";
                    throw new Exception("SourceSystem is not PIB.");
                }

                /* Request ID */
                if (string.IsNullOrEmpty(RequesterContext.RequestID) || string.IsNullOrWhiteSpace(RequesterContext.RequestID))
                {
                    RimsErrorCode = "7020";
                    throw new Exception("Request ID is blank");
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Checks the body field by field and stops at the first failure, each with its own
        /// RimsErrorCode. It also reformats dates into dd-MMM-yyyy on the same object. The first
        /// check's result depends only on how many properties DC_UCPWrapper_RIS has, because null
        /// body values still produce entries.
        /// </summary>
        private void ValidateImportRISAPIRequestBody(ref UCPServiceRequest_RIS RISRequest)
        {
            try
            {
                /* Request Body Field Validate */
                if (GetRISRequestArray(RISRequest).Length == 0)
                {
                    RimsErrorCode = "7223";
                    throw new Exception("No parameters found  body.");

                }

                if (string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.RSPSequenceNo) || string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.RSPSequenceNo))
                {
                    RimsErrorCode = "7224";
                    throw new Exception("RSPSequenceNo is blank.");
                    
                }

                // This condition is true only for null or "". A whitespace-only value passes here,
                // then trims to "" below and fails with 7299 instead.
                if (string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.ProcessMode) && string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.ProcessMode))
                {
                    RimsErrorCode = "7298";
                    throw new Exception("ProcessMode is blank.");
                }

                string PMode = RISRequest.PelroRioRequestBody.ProcessMode.ToString().ToUpper().Trim();
                // After uppercasing and trimming, only L, M, T or N are accepted, so "m " counts
                // as M. PMode keeps this original letter for the mode-specific checks further
                // down.
                if (PMode != "L" && PMode != "M" && PMode != "T" && PMode != "N")
                {
                    RimsErrorCode = "7299";
                    throw new Exception("ProcessMode is invalid.");
                }

                // Only terminate requests (T) need HTSGRefNo; for other modes it may be blank.
                if(RISRequest.PelroRioRequestBody.ProcessMode.ToString().ToUpper().Trim()=="T" && string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.HTSGRefNo))
                    {
                    RimsErrorCode = "7210";
                    throw new Exception("Invalid HTSG Ref No.");

                }

                if (string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.InternalID) || string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.InternalID))
                {
                    RimsErrorCode = "7201";
                    throw new Exception("MIDENO InternalID is blank.");

                }

                // StartsWith is case-sensitive and does not trim, so "p123" or " P123" fail with
                // 7225.
                if (!RISRequest.PelroRioRequestBody.InternalID.StartsWith("P"))
                {
                    RimsErrorCode = "7225";
                    throw new Exception("MIDENO InternalID must start with P.");
                }


                // The accepted length is 1 to 24 characters. The zero case cannot arise here,
                // because a blank InternalID was rejected above.
                if (RISRequest.PelroRioRequestBody.InternalID.Length > 24 || RISRequest.PelroRioRequestBody.InternalID.Length <= 0)
                {
                    RimsErrorCode = "7226";
                    throw new Exception("Application Id length is invalid.Application ID length must be 15 characters.");
                }


                // The short-circuit means the fund lookup in the database runs only for a
                // non-blank code; both a blank and an unknown code give 7208.
                if (string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.FundCode) || string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.FundCode) || !oDB.IsFundExistsPIB(RISRequest.PelroRioRequestBody.FundCode))
                {
                    RimsErrorCode = "7208";
                    throw new Exception("Invalid fund code.");

                }

                if (string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.FundCurrency) || string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.FundCurrency))
                {
                    RimsErrorCode = "7227";
                    throw new Exception("FundCurrency  is blank.");

                }

                if (!oDB.IsCurrencyExists(RISRequest.PelroRioRequestBody.FundCurrency))
                {
                    RimsErrorCode = "7228";
                    throw new Exception("FundCurrency not found in RIMS.");
                }


                // UTAccount is optional. When it is given, it must exist, or the check fails with
                // 7205.
                if (!string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.UTAccount) && !string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.UTAccount) && !oDB.IsAccountExists(RISRequest.PelroRioRequestBody.UTAccount))
                {
                    RimsErrorCode = "7205";
                    throw new Exception("Existing Subscriber AC No.: ‘" + RISRequest.PelroRioRequestBody.UTAccount + "’ does not exist in TPR(RIMS).");
                }
                // This condition amounts to "not null and not empty", so a whitespace-only account
                // still reaches the closed-status lookup. When IsAccountWithStatusExists returns
                // true, the account is rejected as closed.
                if (!string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.UTAccount) || !string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.UTAccount))
                {
                    if (oDB.IsAccountWithStatusExists(RISRequest.PelroRioRequestBody.UTAccount))
                    {
                        RimsErrorCode = "7206";
                        throw new Exception("Existing Subscriber AC No.: ‘" + RISRequest.PelroRioRequestBody.UTAccount + "’ is closed.");
                    }
                }
                if (string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.DebitAccount) || string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.DebitAccount))
                {
                    RimsErrorCode = "7229";
                    throw new Exception("DebitAccount is blank.");

                }


                if (string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.PaymentMode) || string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.PaymentMode))
                {
                    RimsErrorCode = "7230";
                    throw new Exception("PaymentMode is blank.");

                }


                if (string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.RISInitialAmt) || string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.RISInitialAmt) || !IsNumeric(RISRequest.PelroRioRequestBody.RISInitialAmt) || Convert.ToDouble(RISRequest.PelroRioRequestBody.RISInitialAmt) <= 0)
                {
                    RimsErrorCode = "7211";
                    throw new Exception("Invalid Initial RIS Amount.");

                }

                // Discount is optional; when it is not null or empty it only has to pass
                // IsNumeric, with no range check.
                if (!string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.Discount) || !string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.Discount))
                {
                    if (!IsNumeric(RISRequest.PelroRioRequestBody.Discount))
                    {
                        RimsErrorCode = "7212";
                        throw new Exception("Invalid RIS Discount.");

                    }
                }


                // Only new and L requests are checked for an existing TransactionRefNo.
                if (PMode == "L" || PMode == "N")
                {
                    if (oDB.IsTransRefNoExists(RISRequest.PelroRioRequestBody.TransactionRefNo))
                    {
                        RimsErrorCode = "7202";
                        throw new Exception("Application exists in TTPRRISINST.");
                    }

                }

                // SourceOfOrigin must match "CRM", "WMS" or "PIB" exactly, including case; null or
                // "pib" fails with 7216.
                if (RISRequest.PelroRioRequestBody.SourceOfOrigin != "CRM" && RISRequest.PelroRioRequestBody.SourceOfOrigin != "WMS" && RISRequest.PelroRioRequestBody.SourceOfOrigin != "PIB")
                {
                    RimsErrorCode = "7216";
                    throw new Exception("Invalid Source of Origin.");

                }
                if (string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.JournalID) || string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.JournalID))
                {
                    RimsErrorCode = "7231";
                    throw new Exception("JournalID is blank.");

                }
                if (string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.CreatedBy) || string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.CreatedBy))
                {
                    RimsErrorCode = "7232";
                    throw new Exception("CreatedBy is blank.");

                }

                if (string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.CreatedDate) || string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.CreatedDate))
                {
                    RimsErrorCode = "7233";
                    throw new Exception("CreatedDate is blank.");

                }
                // A valid CreatedDate is rewritten from dd-MM-yyyy HH:mm:ss to dd-MMM-yyyy
                // HH:mm:ss with invariant culture, so month 03 becomes "Mar". ParseExact requires
                // exactly the first pattern and throws FormatException for anything else.
                if (IsDateTime(RISRequest.PelroRioRequestBody.CreatedDate))
                {
                    RISRequest.PelroRioRequestBody.CreatedDate = DateTime.ParseExact(RISRequest.PelroRioRequestBody.CreatedDate, "dd-MM-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    RimsErrorCode = "7234";
                    throw new Exception("CreatedDate is not date  or not in correct format (format should be dd-MM-yyyy HH:mm:ss).");

                }

                // NavDate, TransactionDate, MaintainedDate and TargetDate are optional. When
                // present, each must pass IsDate and is rewritten from dd-MM-yyyy to dd-MMM-yyyy,
                // or it fails with its own code from 7235 to 7238.
                if (!string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.NavDate) || !string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.NavDate))
                {
                    if (IsDate(RISRequest.PelroRioRequestBody.NavDate))
                        RISRequest.PelroRioRequestBody.NavDate = DateTime.ParseExact(RISRequest.PelroRioRequestBody.NavDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    else
                    {
                        RimsErrorCode = "7235";
                        throw new Exception("NavDate is not date  or not in correct format (format should be dd-MM-yyyy).");
                    }
                }


                if (!string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.TransactionDate) || !string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.TransactionDate))
                {
                    if (IsDate(RISRequest.PelroRioRequestBody.TransactionDate))
                        RISRequest.PelroRioRequestBody.TransactionDate = DateTime.ParseExact(RISRequest.PelroRioRequestBody.TransactionDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    else
                    {
                        RimsErrorCode = "7236";
                        throw new Exception("TransactionDate is not date  or not in correct format (format should be dd-MM-yyyy).");
                    }
                }

                if (!string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.MaintainedDate) || !string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.MaintainedDate))
                {
                    if (IsDate(RISRequest.PelroRioRequestBody.MaintainedDate))
                        RISRequest.PelroRioRequestBody.MaintainedDate = DateTime.ParseExact(RISRequest.PelroRioRequestBody.MaintainedDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    else
                    {
                        RimsErrorCode = "7237";
                        throw new Exception("MaintainedDate is not date  or not in correct format (format should be dd-MM-yyyy).");
                    }
                }

                if (!string.IsNullOrEmpty(RISRequest.PelroRioRequestBody.TargetDate) || !string.IsNullOrWhiteSpace(RISRequest.PelroRioRequestBody.TargetDate))
                {
                    if (IsDate(RISRequest.PelroRioRequestBody.TargetDate))
                        RISRequest.PelroRioRequestBody.TargetDate = DateTime.ParseExact(RISRequest.PelroRioRequestBody.TargetDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    else
                    {
                        RimsErrorCode = "7238";
                        throw new Exception("TargetDate is not date  or not in correct format (format should be dd-MM-yyyy).");
                    }
                }
                // A new request (N) is rejected when a pending or an active RIS already exists for
                // uniqueMIDENORefNumber. The pending check runs first, so a record in both states
                // reports 7239.
                if (PMode == "N")
                {

                    if (oDB.IsTransRefNoExistsWithStatusP(RISRequest.PelroRioRequestBody.uniqueMIDENORefNumber))
                    {
                        RimsErrorCode = "7239";
                        throw new Exception("Existing Pending RIS found.");
                    }

                    if (oDB.IsTransRefNoExistsWithStatusC(RISRequest.PelroRioRequestBody.uniqueMIDENORefNumber))
                    {
                        RimsErrorCode = "7240";
                        throw new Exception("Already Active RIS found.");
                    }
                }
                // For M and T, the request is rejected with 7242 when IsAllowedToManage returns
                // true for the account, fund and payment mode. The two modes differ only in the
                // message text.
                if (PMode == "M")
                {
                    if (oDB.IsAllowedToManage(RISRequest.PelroRioRequestBody.UTAccount.ToString(), RISRequest.PelroRioRequestBody.FundCode.ToString(), RISRequest.PelroRioRequestBody.PaymentMode.ToString()))
                    {
                        RimsErrorCode = "7242";
                        throw new Exception("RIS Manage can be performed only for Confirmed RIS.");
                    }
                }
                if (PMode == "T")
                {
                    if (oDB.IsAllowedToManage(RISRequest.PelroRioRequestBody.UTAccount.ToString(), RISRequest.PelroRioRequestBody.FundCode.ToString(), RISRequest.PelroRioRequestBody.PaymentMode.ToString()))
                    {
                        RimsErrorCode = "7242";
                        throw new Exception("RIS Terminate can be performed only for Confirmed RIS.");
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }


        }


        /// <summary>
        /// Builds the FAIL response. It replaces the instance field oProductDetailsResponse with a
        /// new one-element array and copies the shared RimsErrorCode, sWarningText and
        /// arrFunctionExecutionResults into it.
        /// </summary>
        private UCPServiceResponse ErrorResposnse(UCPServiceRequest uSer, Exception ex)
        {
            StringBuilder sbError = null;

            #region Error Check.
            sbError = new StringBuilder();
            oProductDetailsResponse = new ProductDetailsResponse[1];
            oProductDetailsResponse[0] = new ProductDetailsResponse();
            oProductDetailsResponse[0].Status = "FAIL";

            // Collects the outer message and up to five nested inner-exception messages, one per
            // line, and ignores deeper levels. For example, an exception with one inner exception
            // gives two lines.
            if (ex.InnerException != null)
            {
                if (ex.InnerException.InnerException != null)
                {
                    if (ex.InnerException.InnerException.InnerException != null)
                    {
                        if (ex.InnerException.InnerException.InnerException.InnerException != null)
                        {
                            if (ex.InnerException.InnerException.InnerException.InnerException.InnerException != null)
                            {
                                sbError.AppendLine(ex.Message.ToString());
                                sbError.AppendLine(ex.InnerException.Message.ToString());
                                sbError.AppendLine(ex.InnerException.InnerException.Message.ToString());
                                sbError.AppendLine(ex.InnerException.InnerException.InnerException.Message.ToString());
                                sbError.AppendLine(ex.InnerException.InnerException.InnerException.InnerException.Message.ToString());
                                sbError.AppendLine(ex.InnerException.InnerException.InnerException.InnerException.InnerException.Message.ToString());
                            }
                            else
                            {
                                sbError.AppendLine(ex.Message.ToString());
                                sbError.AppendLine(ex.InnerException.Message.ToString());
                                sbError.AppendLine(ex.InnerException.InnerException.Message.ToString());
                                sbError.AppendLine(ex.InnerException.InnerException.InnerException.Message.ToString());
                                sbError.AppendLine(ex.InnerException.InnerException.InnerException.InnerException.Message.ToString());
                            }
                        }
                        else
                        {
                            sbError.AppendLine(ex.Message.ToString());
                            sbError.AppendLine(ex.InnerException.Message.ToString());
                            sbError.AppendLine(ex.InnerException.InnerException.Message.ToString());
                            sbError.AppendLine(ex.InnerException.InnerException.InnerException.Message.ToString());
                        }
                    }
                    else
                    {
                        sbError.AppendLine(ex.Message.ToString());
                        sbError.AppendLine(ex.InnerException.Message.ToString());
                        sbError.AppendLine(ex.InnerException.InnerException.Message.ToString());
                    }
                }
                else
                {
                    sbError.AppendLine(ex.Message.ToString());
                    sbError.AppendLine(ex.InnerException.Message.ToString());
                }
            }
            else
            {
                sbError.AppendLine(ex.Message.ToString());
            }
            oProductDetailsResponse[0].ErrorDetails = new ErrorDetails();
            // A blank RimsErrorCode, such as after an unexpected exception where no check set one,
            // falls back to "1000".
            if (string.IsNullOrEmpty(RimsErrorCode) || string.IsNullOrWhiteSpace(RimsErrorCode))
            {
                oProductDetailsResponse[0].ErrorDetails.ErrorCode = "1000";
            }
            else
            {
                oProductDetailsResponse[0].ErrorDetails.ErrorCode = RimsErrorCode;
            }
            // Trim removes the trailing newline that AppendLine leaves after the last message.
            oProductDetailsResponse[0].ErrorDetails.ErrorDescription = sbError.ToString().Trim();
            oProductDetailsResponse[0].ErrorDetails.ErrorHost = "RIM";
            oProductDetailsResponse[0].ErrorDetails.Remark = "";

            // An empty sWarningText is normalized to "", so WarningMessage is never null.
            if (!string.IsNullOrEmpty(sWarningText) || !string.IsNullOrWhiteSpace(sWarningText))
            {
                oProductDetailsResponse[0].WarningMessage = sWarningText;
            }
            else
            {
                oProductDetailsResponse[0].WarningMessage = "";
            }
            oProductDetailsResponse[0].WarningMessageArray = arrFunctionExecutionResults;
            #endregion

            var pelroRioEx = new SVCLib.Core.Com.PelroRioServiceException(ex);
            // Only the first and only element of the details array goes into the response,
            // together with the echoed request.
            return GetServiceResponse(uSer, oProductDetailsResponse[0]);
        }
        /// <summary>
        /// Returns true only when DB_GetEntityDetails returns exactly 1; 0 or any other count gives
        /// false. Callers pass either the code or the ID and leave the other argument blank.
        /// </summary>
        private bool IsValidEntity(string EntityCode,string EntiityId)
        {
            try
            {
                if (oDB.DB_GetEntityDetails(EntityCode,EntiityId) == 1)
                    return true;
                else
                    return false;
            }
            catch(System.Exception ex)
            {
                throw ex;
            }

        }

        #endregion
    }
}
