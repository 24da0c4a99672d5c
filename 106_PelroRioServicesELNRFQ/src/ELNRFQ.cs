/*
 * Exposes the IELNRFQ service operations as thin wrappers over the DB_ELNRFQ data layer, plus one
 * operation that builds and sends a password notification. Each public method follows the same
 * sequence. It writes a begin marker through the shared logger, creates a fresh DB_ELNRFQ, calls
 * the matching data-layer method and turns the result into an array of a contract type. On failure
 * it logs the message and rethrows it wrapped in PelroRioServiceException. The end marker is
 * written in a finally block, so it pairs with the begin marker on success and failure alike. The
 * only instance state the operations share is the logger created in the constructor.
 */
#region Using Directives
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.Web.Configuration;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.ELNRFQ.DB_Provider;
using PelroRio.Services.Helper;
using PelroRio.Services.UploadTermSheets;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
#endregion Using Directives

namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// This class is having the definition for all the methods mentioned in the Service Contaract interface
    /// </summary>
    public partial class ELNRFQ : IELNRFQ
    {
        #region Members

        #region Events

        #endregion Events

        #region Fields
        private static UploadTermSheets.UploadTermSheets uploadTermSheets;
        /// <summary>
        /// Per-instance logger, set by the constructor and used by each operation for its begin and
        /// end markers and for error messages.
        /// </summary>
        private PelroRio.NDLib.Core.Com.Logger oLogger = null;

        #endregion Fields

        #region Properties

        #endregion Properties

        #endregion Members

        #region Methods

        #region "Constructors"
        /// <summary>
        /// The default constructor, initializes the logging fields
        /// </summary>
        /// 
        public ELNRFQ()
        {
            // The logger is created once per service instance, and the operations below write to
            // it without creating their own.
            try
            {
                // Fixed arguments are passed, so every instance of this class gets a logger built
                // the same way.
                oLogger = GlobalInternalStaticMethods.InitializeLogger("ELNRFQ", "SYSTEM", false);
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost exception, so the
                // logged text is the root cause's message rather than that of any wrapping
                // exception.
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
        }

        #endregion 

        #region "Public Methods"
        /// <summary>
        /// To check if already kid document has been generated for selected underlyings after pressing Gen KID Button.
        /// </summary>
        /// <param name="strRFQID"></param>
        /// <returns></returns>
        public CheckKIDRequestStatus_DC[] CheckKIDDocumentRequested(string strRFQID)
        {
            // Declared outside try so that finally can clear it. Each call constructs its own
            // DB_ELNRFQ, so no data-layer object is shared between calls or between service
            // instances.
            DB_ELNRFQ oDB_PelroRio = null;
            try
            {
                // The begin marker is written first and inside try, so the end marker in finally
                // is still written if the DB_ELNRFQ constructor or the query throws.
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                // The RFQ id is forwarded unchanged. The query result is turned into a list of
                // CheckKIDRequestStatus_DC and then into an array, because the contract method
                // returns an array rather than a list.
                return oDB_PelroRio.DB_CheckKIDDocumentRequested(strRFQID).ToList<CheckKIDRequestStatus_DC>().ToArray();
            }
            catch (Exception exp)
            {
                // Only exp.Message goes to the log here; the full exception, with its stack trace,
                // travels on inside the wrapper thrown next.
                oLogger.LogErrorMessage(exp.Message);
                // The exception is wrapped rather than rethrown as-is. Callers receive
                // PelroRioServiceException carrying the original exception together with a context
                // string that names this method.
                throw new PelroRioServiceException(exp, "CheckKIDDocumentRequested()");
            }
            finally
            {
                // Clearing the local only drops the reference. The DB_ELNRFQ instance is not
                // disposed by this class, and the value already being returned is unaffected.
                oDB_PelroRio = null;
                // Runs on both the return path and the throw path, so each begin marker in the log
                // gets exactly one matching end marker.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Gets the list of PDF kid files for a given RFQ ID
        /// </summary>
        /// <param name="strRFQID"></param>
        /// <returns></returns>
        public KIDDocumnetDetails_DC[] Get_DocGen_PDFFiles_forKID(string strRFQID, string EventName)
        {
            DB_ELNRFQ oDB_PelroRio = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                // Both the RFQ id and EventName are forwarded unchanged. Neither is checked for
                // null or empty values at this level before the data-layer call.
                return oDB_PelroRio.DB_Get_DocGen_PDFFiles_forKID(strRFQID, EventName).ToList<KIDDocumnetDetails_DC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                // The context string names this method, so a wrapped error can be told apart from
                // one raised by the KID status check above, which follows the same pattern.
                throw new PelroRioServiceException(exp, "Get_DocGen_PDFFiles_forKID()");
            }
            finally
            {
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Notify the new generated password thriugh email/sms
        /// </summary>
        /// <param name="I_LoginId"></param>
        /// <param name="I_LSS_Password_NotificationMethod"></param>
        /// <returns></returns>
        public ErrorDetailsDC Notify_Password(string I_GroupID, string I_EntityId, string I_LoginId, string I_LSS_Password_NotificationMethod, string I_NewPwd)
        {
            // Holds the contact lookup result. It is declared before try so finally can dispose it
            // even when the notification send throws.
            DataTable dt = null;
            PelroRioApp_NotificationService oPelroRioApp_NotificationService = null;
            ErrorDetailsDC Err = null;
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                oPelroRioApp_NotificationService = new PelroRioApp_NotificationService();
                // Created up front so the not-found branch has an object to set ErrMsg on. When a
                // contact row exists, this instance is discarded in favour of the notification
                // service's return value.
                Err = new ErrorDetailsDC();

                // The entity id must parse as an Int32. Convert.ToInt32 turns a null string into
                // 0, but throws FormatException for non-numeric text and OverflowException for
                // out-of-range digits, and the catch block wraps either one.
                string ProjectName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSS_NotifyPassword_ProjectName", Convert.ToInt32(I_EntityId), "");
                // Example: if the configured project name is Portal, the subject becomes "Your
                // Portal Account"; an empty name gives "Your  Account" with two spaces.
                string Subject = "Your " + ProjectName + " Account";
                // The new password is placed in the body text itself. Environment.NewLine
                // separates the two sentences, so the line break follows the host platform, which
                // is \r\n on Windows.
                string MailBody = "As requested by you, your " + ProjectName + " login password is " + I_NewPwd + "." + Environment.NewLine + "If you did not request this password, please contact the " + ProjectName + " administrator immediately.";


                // Contact details are looked up by login id alone. The entity id is used only for
                // the project name lookup and is passed on to the send call.
                dt = oDB_PelroRio.DB_Get_MailIdAndPhoneNumber(I_LoginId);

                // Only the first row is read, so when a login id matches several rows, the later
                // rows are ignored.
                if (dt.Rows.Count > 0)
                {
                    // Only the Primary_Email_Address column is read and passed as the destination,
                    // together with the requested notification method. A DBNull value in that
                    // column becomes an empty string through ToString.
                    Err = oPelroRioApp_NotificationService.SendNotificationToEmailID(I_EntityId,
                                                                                       I_LoginId,
                                                                                       dt.Rows[0]["Primary_Email_Address"].ToString(),
                                                                                       I_LSS_Password_NotificationMethod,
                                                                                       Subject, MailBody);

                }
                else
                {
                    // The not-found case is reported through ErrMsg on a normal return, not as an
                    // exception, so callers must inspect the returned object to detect it.
                    Err.ErrMsg = "EmailId Or Phone Number Not Found!";
                }
                return Err;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Notify_Password()");
            }
            finally
            {
                // The table is disposed on every path. dt is still null if the failure happened
                // before the lookup returned, which is why it is checked first.
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Checks if order type is available for selected entity or not
        /// </summary>
        /// <param name="strIssuer"></param>
        /// <param name="strEntityId"></param>
        /// <param name="strBasketYN"></param>
        /// <returns></returns>
        public AvailableOrderType[] CheckAvailableOrderType(string strIssuer, string strEntityId, string strBasketYN)
        {
            DB_ELNRFQ oDB_PelroRio = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                // All three filters are forwarded as strings without parsing. An entity id that is
                // not numeric reaches the data layer unchanged, unlike in Notify_Password, which
                // converts its entity id to an integer.
                return oDB_PelroRio.DB_CheckAvailableOrderType(strIssuer, strEntityId, strBasketYN).ToList<AvailableOrderType>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "CheckAvailableOrderType()");
            }
            finally
            {
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Get_PerDayTRadingLimit
        /// </summary>
        /// <param name="strSubProduct"></param>
        /// <param name="strPPCode"></param>
        /// <param name="strEntityId"></param>
        /// <returns></returns>
        public PerDayTRadingLimitDC[] Get_PerDayTRadingLimit(string strSubProduct, string strPPCode, string strEntityId)
        {
            DB_ELNRFQ oDB_PelroRio = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                // Sub-product, PP code and entity id are all strings, so swapping two of them
                // still compiles. The argument order must be kept in step with
                // DB_Get_PerDayTRadingLimit when either side is edited.
                return oDB_PelroRio.DB_Get_PerDayTRadingLimit(strSubProduct, strPPCode, strEntityId).ToList<PerDayTRadingLimitDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Get_PerDayTRadingLimit()");
            }
            finally
            {
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Get_LoginName
        /// </summary>
        /// <param name="strSearch"></param>
        /// <param name="strEntityID"></param>
        /// <param name="strCBCheck"></param>
        /// <returns></returns>
        public LoginName[] Get_LoginName(string strSearch, string strEntityID, string strCBCheck)
        {
            DB_ELNRFQ oDB_PelroRio = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                // strSearch, strEntityID and strCBCheck go straight through. An empty search
                // string is not rejected here, so the query alone decides what an empty search
                // returns.
                return oDB_PelroRio.DB_Get_LoginName(strSearch, strEntityID, strCBCheck).ToList<LoginName>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Get_LoginName() ");
            }
            finally
            {
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best_Pricer
        /// </summary>
        /// <returns></returns>
        public ProductBasedAccumDecumRFQDC[] Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best_Pricer(string strProduct, string fromDate, string toDate, string strLoginName, string RMName, string strMode, string strPrdCode, string strCount, string strExpandAll, string strSchemeName, string strLoginHostName, string strRFQID)
        {
            DB_ELNRFQ oDB_PelroRio = null;
            // Unlike the methods above, this one keeps the query result in a local DataTable so
            // the table can be disposed in finally after conversion.
            DataTable dt = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                // Twelve string arguments are forwarded by position. fromDate and toDate travel as
                // text, so their format is whatever the caller sends; no parsing or range check
                // happens at this level.
                dt = oDB_PelroRio.DB_Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best_Pricer(strProduct, fromDate, toDate, strLoginName, RMName, strMode, strPrdCode, strCount, strExpandAll, strSchemeName, strLoginHostName, strRFQID);
                // The return expression is fully evaluated before finally runs, so the array is
                // built from the table before that table is disposed.
                return dt.ToList<ProductBasedAccumDecumRFQDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best_Pricer() ");
            }
            finally
            {
                // dt is still null if the DB_ELNRFQ constructor or the query threw, which is why
                // it is checked before disposal.
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Fill_ProductBased_DRA_FCN_RFQ_ORDER_LOG_Best_Pricer
        /// </summary>
        /// <returns></returns>
        public ProductBasedDRAFCNRFQDC[] Fill_ProductBased_DRA_FCN_RFQ_ORDER_LOG_Best_Pricer(string strProduct, string strDate, string strLoginName, string strMode, string strPrdCode, string strCount, string strExpandAll, string strSchemeName, string strLoginHostName, string strRFQID)
        {
            DB_ELNRFQ oDB_PelroRio = null;
            DataTable dt = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                // Takes a single strDate instead of a from/to pair; otherwise the flow matches the
                // accumulator variant above. Ten string arguments are forwarded by position.
                dt = oDB_PelroRio.DB_Fill_ProductBased_DRA_FCN_RFQ_ORDER_LOG_Best_Pricer(strProduct, strDate, strLoginName, strMode, strPrdCode, strCount, strExpandAll, strSchemeName, strLoginHostName, strRFQID);
                return dt.ToList<ProductBasedDRAFCNRFQDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Fill_ProductBased_DRA_FCN_RFQ_ORDER_LOG_Best_Pricer() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Fill_ProductBased_ELN_RFQ_Best_Price
        /// </summary>
        /// <returns></returns>
        public RFQDC[] Fill_ProductBased_ELN_RFQ_Best_Price(string strTemplateName, string strUserName, string strTradeDate, string strcount, string strMode, string strExpandAll, string strLoginName, string strRFQId)
        {
            DataTable dt = null;
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();

                // The public name ends in Best_Price, but the call goes to
                // DB_Fill_ProductBased_ELN_RFQ_ORDER_LOG_Best_Pricer. strUserName and strLoginName
                // are separate arguments, and both are forwarded.
                dt = oDB_PelroRio.DB_Fill_ProductBased_ELN_RFQ_ORDER_LOG_Best_Pricer(strTemplateName, strUserName, strTradeDate, strcount, strMode, strExpandAll, strLoginName, strRFQId);
                return dt.ToList<RFQDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Fill_ProductBased_ELN_RFQ_Best_Price() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Fill_ProductBased_EQO_RFQ_ORDER_LOG_Best_Pricer
        /// </summary>
        /// <returns></returns>
        public EQOGridDC[] Fill_ProductBased_EQO_RFQ_ORDER_LOG_Best_Pricer(string strTemplateName, string strUserName, string strTradeDate,
                                                                string strcount, string strMode, string strExpandAll, string strLoginName, string strRFQId)
        {
            DataTable dt = null;
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                dt = new DataTable();
                // Takes the same eight arguments in the same order as the ELN variant above,
                // routed to the EQO query, with the rows mapped to EQOGridDC.
                dt = oDB_PelroRio.DB_Fill_ProductBased_EQO_RFQ_ORDER_LOG_Best_Pricer(strTemplateName, strUserName, strTradeDate, strcount,
                                                                                    strMode, strExpandAll, strLoginName, strRFQId);
                return dt.ToList<EQOGridDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Fill_ProductBased_EQO_RFQ_ORDER_LOG_Best_Pricer() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Get_MinInvestmentAndDemon
        /// </summary>
        /// <returns></returns>
        public MinInvestmentAndDemonDC[] Get_MinInvestmentAndDemon(string strSubProductCOde, string strLoginID, string StrCCy, string strEntityId)
        {
            DataTable dt = null;
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();

                // Sub-product code, login id, currency and entity id are forwarded exactly as
                // given. Currency text is not trimmed or case-normalised here.
                dt = oDB_PelroRio.DB_Get_MinInvestmentAndDemon(strSubProductCOde, strLoginID, StrCCy, strEntityId);
                return dt.ToList<MinInvestmentAndDemonDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Get_MinInvestmentAndDemon() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns doc-generation email details for one RFQ as AccDecEmailDetailsDC. The data-layer
        /// method carries the same name as this one rather than a DB_ prefix.
        /// </summary>
        public AccDecEmailDetailsDC[] getDocgenAccDecEmailDetails(string rfqID)
        {
            DataTable dt = null;
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();

                dt = oDB_PelroRio.getDocgenAccDecEmailDetails(rfqID);
                return dt.ToList<AccDecEmailDetailsDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at getDocgenAccDecEmailDetails() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Follows the same flow as the AccDec variant above, but reads getDocgenEmailDetails and
        /// maps the rows to DocgenEmailDetailsDC.
        /// </summary>
        public DocgenEmailDetailsDC[] getDocgenEmailDetails(string rfqID)
        {
            DataTable dt = null;
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();

                dt = oDB_PelroRio.getDocgenEmailDetails(rfqID);
                return dt.ToList<DocgenEmailDetailsDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at getDocgenEmailDetails() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Reads the data layer's getTRDSDocGenEmailDetails2. The plain, 3 and 4 variants further
        /// down return the same contract type from separately named queries, so callers choose the
        /// query by choosing the method.
        /// </summary>
        public TRDSDocGenEmailDetailsDC[] getTRDSDocGenEmailDetails2(string rfqID)
        {
            DataTable dt = null;
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();

                dt = oDB_PelroRio.getTRDSDocGenEmailDetails2(rfqID);
                return dt.ToList<TRDSDocGenEmailDetailsDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at getTRDSDocGenEmailDetails2() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public TBLELNQuoteEmailData[] getELNQuoteEmailData(string rfqID, string Entity_ID)
        {
            // Starts as an empty table rather than null. If the data layer throws, this empty
            // table is the one disposed in finally; otherwise it is replaced by the query's table.
            DataTable dt = new DataTable();
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                // Rows are selected by both the RFQ id and the entity id, and the entity id is
                // passed as a string without conversion.
                dt = oDB_PelroRio.DB_getELNQuoteEmailData(rfqID, Entity_ID);

                return dt.ToList<TBLELNQuoteEmailData>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                // The context string appends exp.Message, so the original message appears both in
                // the log line above and in the wrapper's own text.
                throw new PelroRioServiceException(exp, "Error occurred at getELNQuoteEmailData : " + exp.Message);
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// BEN counterpart of the ELN quote email lookup. It takes the same two arguments and maps
        /// the rows to TBLBENOrderEmailData.
        /// </summary>
        public TBLBENOrderEmailData[] getBENQuoteEmailData(string rfqID, string Entity_ID)
        {
            DataTable dt = new DataTable();
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                dt = oDB_PelroRio.DB_getBENQuoteEmailData(rfqID, Entity_ID);

                return dt.ToList<TBLBENOrderEmailData>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at getELNQuoteEmailData : " + exp.Message);
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Takes only the RFQ id, with no entity id, unlike the ELN, BEN and PHX quote lookups; the
        /// rows map to TBLAccDecOrderEmailData.
        /// </summary>
        public TBLAccDecOrderEmailData[] getAccDecQuoteEmailData(string rfqID)
        {
            DataTable dt = new DataTable();
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                dt = oDB_PelroRio.DB_getAccDecQuoteEmailData(rfqID);

                return dt.ToList<TBLAccDecOrderEmailData>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at getAccDecQuoteEmailData : " + exp.Message);
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Adds strProduct between the RFQ id and the entity id, which makes it the only
        /// single-quote email lookup here with three arguments. The order must match
        /// DB_getDRAFCNQuoteEmailData.
        /// </summary>
        public TBLDRAFCNOrderEmailData[] getDRAFCNQuoteEmailData(string rfqID, string strProduct, string Entity_ID)
        {
            DataTable dt = new DataTable();
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                dt = oDB_PelroRio.DB_getDRAFCNQuoteEmailData(rfqID, strProduct, Entity_ID);

                return dt.ToList<TBLDRAFCNOrderEmailData>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at getDRAFCNQuoteEmailData : " + exp.Message);
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// PHX counterpart, keyed by the RFQ id and the entity id, with the rows mapped to
        /// TBLPHXOrderEmailData.
        /// </summary>
        public TBLPHXOrderEmailData[] getPHXQuoteEmailData(string rfqID, string Entity_ID)
        {
            DataTable dt = new DataTable();
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                dt = oDB_PelroRio.DB_getPHXQuoteEmailData(rfqID, Entity_ID);

                return dt.ToList<TBLPHXOrderEmailData>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at getPHXQuoteEmailData : " + exp.Message);
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Keyed by the RFQ id alone, like the AccDec lookup, with the rows mapped to
        /// TBLEQOOrderEmailData. The multi-quote EQO lookup further down does take an entity id.
        /// </summary>
        public TBLEQOOrderEmailData[] getEQOQuoteEmailData(string rfqID)
        {
            DataTable dt = new DataTable();
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                dt = oDB_PelroRio.DB_getEQOQuoteEmailData(rfqID);

                return dt.ToList<TBLEQOOrderEmailData>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at getEQOQuoteEmailData : " + exp.Message);
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Multi-quote variant of the ELN lookup. It calls a separate data-layer method and maps to
        /// TBLELNMultiQuoteEmailData, whereas the single lookup uses TBLELNQuoteEmailData.
        /// </summary>
        public TBLELNMultiQuoteEmailData[] getELNMultiQuoteEmailData(string rfqID, string Entity_ID)
        {
            DataTable dt = new DataTable();
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                dt = oDB_PelroRio.DB_getELNMultiQuoteEmailData(rfqID, Entity_ID);

                return dt.ToList<TBLELNMultiQuoteEmailData>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at getELNMultiQuoteEmailData : " + exp.Message);
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Like its single-quote counterpart, this takes strProduct between the RFQ id and the
        /// entity id. It maps the rows to TBLDRAFCNQuoteEmailData rather than the Order type used
        /// by the single lookup.
        /// </summary>
        public TBLDRAFCNQuoteEmailData[] getDRAFCNMultiQuoteEmailData(string rfqID, string strProduct, string Entity_ID)
        {
            DataTable dt = new DataTable();
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                dt = oDB_PelroRio.DB_getDRAFCNMultiQuoteEmailData(rfqID, strProduct, Entity_ID);

                return dt.ToList<TBLDRAFCNQuoteEmailData>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at getDRAFCNMultiQuoteEmailData : " + exp.Message);
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns TBLBENQuoteEmailData, while the single BEN lookup returns TBLBENOrderEmailData.
        /// For BEN, AccDec, DRA/FCN, PHX and EQO, the single lookups use Order types and the multi
        /// lookups use Quote types.
        /// </summary>
        public TBLBENQuoteEmailData[] getBENMultiQuoteEmailData(string rfqID, string Entity_ID)
        {
            DataTable dt = new DataTable();
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                dt = oDB_PelroRio.DB_getBENMultiQuoteEmailData(rfqID, Entity_ID);

                return dt.ToList<TBLBENQuoteEmailData>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at getBENMultiQuoteEmailData : " + exp.Message);
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Unlike the single AccDec lookup, this one also takes Entity_ID and forwards it to
        /// DB_getACCDECMultiQuoteEmailData.
        /// </summary>
        public TBLACCDECQuoteEmailData[] getACCDECMultiQuoteEmailData(string rfqID, string Entity_ID)
        {
            DataTable dt = new DataTable();
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                dt = oDB_PelroRio.DB_getACCDECMultiQuoteEmailData(rfqID, Entity_ID);

                return dt.ToList<TBLACCDECQuoteEmailData>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at getACCDECMultiQuoteEmailData : " + exp.Message);
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Adds Entity_ID to the EQO lookup, an argument the single EQO lookup does not take, and
        /// maps the rows to TBLEQOQuoteEmailData.
        /// </summary>
        public TBLEQOQuoteEmailData[] getEQOMultiQuoteEmailData(string rfqID, string Entity_ID)
        {
            DataTable dt = new DataTable();
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                dt = oDB_PelroRio.DB_getEQOMultiQuoteEmailData(rfqID, Entity_ID);

                return dt.ToList<TBLEQOQuoteEmailData>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at getBENMultiQuoteEmailData : " + exp.Message);
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Last of the multi-quote lookups, keyed by the RFQ id and the entity id, with the rows
        /// mapped to TBLPHXQuoteEmailData.
        /// </summary>
        public TBLPHXQuoteEmailData[] getPHXMultiQuoteEmailData(string rfqID, string Entity_ID)
        {
            DataTable dt = new DataTable();
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                dt = oDB_PelroRio.DB_getPHXMultiQuoteEmailData(rfqID, Entity_ID);

                return dt.ToList<TBLPHXQuoteEmailData>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at getPHXMultiQuoteEmailData : " + exp.Message);
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same shape as getTRDSDocGenEmailDetails2, but forwarding to the data layer's
        /// getTRDSDocGenEmailDetails3.
        /// </summary>
        public TRDSDocGenEmailDetailsDC[] getTRDSDocGenEmailDetails3(string rfqID)
        {
            DataTable dt = null;
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();

                dt = oDB_PelroRio.getTRDSDocGenEmailDetails3(rfqID);
                return dt.ToList<TRDSDocGenEmailDetailsDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at getDocgenEmailDetails3() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Fourth TRDS variant. All four TRDS variants return TRDSDocGenEmailDetailsDC, so changing
        /// that contract type affects all of them at once.
        /// </summary>
        public TRDSDocGenEmailDetailsDC[] getTRDSDocGenEmailDetails4(string rfqID)
        {
            DataTable dt = null;
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();

                dt = oDB_PelroRio.getTRDSDocGenEmailDetails4(rfqID);
                return dt.ToList<TRDSDocGenEmailDetailsDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at getDocgenEmailDetails4() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The unnumbered TRDS variant, forwarding to the data layer's getTRDSDocGenEmailDetails
        /// with the RFQ id as its only argument.
        /// </summary>
        public TRDSDocGenEmailDetailsDC[] getTRDSDocGenEmailDetails(string rfqID)
        {
            DataTable dt = null;
            DB_ELNRFQ oDB_PelroRio = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();

                dt = oDB_PelroRio.getTRDSDocGenEmailDetails(rfqID);
                return dt.ToList<TRDSDocGenEmailDetailsDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at getTRDSDocGenEmailDetails() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Selects rows by the user's entity id together with an RM id and an RM name. All three
        /// are forwarded as strings, and the rows map to CIFPAN_DC.
        /// </summary>
        public CIFPAN_DC[] Get_CIFPAN(string UserEntityId, string RMId, string RMName)
        {
            DataTable dt = null;
            DB_ELNRFQ oDB_PelroRio= null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();

                dt = oDB_PelroRio.DB_Get_CIFPAN(UserEntityId, RMId, RMName);
                return dt.ToList<CIFPAN_DC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Get_CIFPAN() ");
            }
            finally
            {
                if (dt != null) dt.Dispose();
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Checks for the asynchronous barrier response of a quote
        /// </summary>
        /// <param name="strQuote_ID"></param>
        /// <param name="strTimeout"></param>
        /// <returns></returns>
        public ELNPriceDetails[] CheckForAsyncBarrierResponsewithMail(string strQuote_ID, string strTimeout)
        {
            DB_ELNRFQ oDB_PelroRio = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                // strTimeout reaches the data layer as text, with no numeric parsing or range
                // check here. The result is converted directly without a local table, so finally
                // has nothing to dispose.
                return oDB_PelroRio.DB_CheckForAsyncBarrierResponsewithMail(strQuote_ID,strTimeout).ToList<ELNPriceDetails>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Get_CIFPAN() ");
            }
            finally
            {
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Non-KID Default Setting for ACCDEC Products
        /// </summary>
        /// <param name="o_strXMLNote_DefaultValues"></param>
        /// <param name="Entity_ID"></param>
        /// <param name="Login_Id"></param>
        /// <param name="Application_ID"></param>
        /// <param name="Setting_Type"></param>
        /// <param name="Created_By"></param>
        /// <returns></returns>
        public bool Insert_ACCDEC_DefaultSettings(string o_strXMLNote_DefaultValues
                                                , string Entity_ID
                                                , string Login_Id
                                                , string Application_ID
                                                , string Setting_Type
                                                , string Created_By)
        {
            DB_ELNRFQ oDB_PelroRio = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB_PelroRio = new DB_ELNRFQ();
                // Returns the data layer's boolean unchanged, so a false result comes back as a
                // normal return while a thrown error is logged and wrapped. The XML settings
                // string is forwarded without being parsed.
                return oDB_PelroRio.DB_Insert_ACCDEC_DefaultSettings(o_strXMLNote_DefaultValues, Entity_ID, Login_Id, Application_ID, Setting_Type, Created_By); ;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Insert_ACCDEC_DefaultSettings() ");
            }
            finally
            {
                oDB_PelroRio = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #region "DBOperation"


        #endregion "DBOperation"
        #endregion
        #endregion Methods
    }
}
