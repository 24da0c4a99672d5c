/*
 * Imports one customer from a service request into the account-holder and customer-details tables,
 * either inserting a new customer or updating an existing one. ImportCustomer checks the ID that
 * the customer type requires, builds CustomerInfo and registers a job start with the system
 * monitor. ImportCustomerData then picks Insert or Update by looking up the RM number, the TLT ID
 * or the identity document, fills two one-row tables shaped by database UDT schemas, and passes
 * them to Create_Update_Customer. The fields oLogger, oCustomerInfo and the monitor request carry
 * state between these calls, so their order matters. Errors raised inside the import come back to
 * the caller as ErrorDetails entries with code "1000" in the returned TransactionStatus.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Xml.Serialization;
using PelroRio.DataContracts.SystemMonitor;
using PelroRio.DataContracts.CustomerInterface;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using PelroRio.Services.SystemMonitor;
using CustomerDTO =PelroRio.DataContracts.CustomerInterface.CustomerAccount;
namespace PelroRio.Services.CustomerInterface
{
    public class CustomerService : ICustomerService
    {
        #region | PRIVATE VARIABLES 
        /// <summary>
        /// Created lazily by InitializeLogger and then kept for the life of this instance, so the
        /// LoginId of the first call that creates it is the one the logger carries.
        /// </summary>
        private Logger oLogger = null;
        /// <summary>
        /// Created once in the constructor and shared by all requests on this instance;
        /// ImportCustomer hands it the current logger before each import.
        /// </summary>
        private DB_Customer_Import oDB_Class = null;
        /// <summary>
        /// Per-request state replaced in ImportCustomer. The lookup methods then overwrite Mode,
        /// IsAccountExist, the two IDs and sometimes the document type and number, and the table
        /// builders read those values afterwards.
        /// </summary>
        private CustomerInfo oCustomerInfo = null;
        /// <summary>
        /// The monitor service, request and response are replaced by each start registration.
        /// RegisterServiceEnd reuses the stored request, so it reports on whichever job was started
        /// last.
        /// </summary>
        SystemMonitorService oSystemMonitorService = null;
        SystemMonitorResuestDTO oMonitorRequest = null;
        SystemMonitorResponseDTO oMonitorResponse = null;
        #endregion

        #region | CONSTRUCTORS 
        /// <summary>
        /// Any database setup failure is wrapped in PelroRioServiceException, so instance creation
        /// fails before any request is handled.
        /// </summary>
        public CustomerService()
        {
            // Construction fails with PelroRioServiceException if the database object can't be
            // created.
            PelroRio_CustomerImportService_Main();
        }

        private void PelroRio_CustomerImportService_Main()
        {
            try
            {
                InitializeDBClassObject();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc);
            }
        }

        private void InitializeDBClassObject()
        {
            // The guard leaves an existing object in place if this is called again.
            if (oDB_Class == null)
            {
                oDB_Class = new DB_Customer_Import();
            }
        }

        /// <summary>
        /// LoginId is used only when the logger is first created; later calls, including the
        /// parameterless one in RegisterServiceEnd, keep the existing logger unchanged.
        /// </summary>
        internal void InitializeLogger(string LoginId = "")
        {
            if (oLogger == null)
            {
                try
                {
                    // The log folder is the directory part of the ServiceLogPath setting, and the
                    // level and file format come from the same LOG section.
                    oLogger = new Logger(LoginId, "CustomerService", ""
                        , Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true
                        , PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "")
                        , PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // The comparison is case-sensitive and exact, so only "YES" or "Y" turns on
                    // size control. The default "NO", and values such as "yes", leave it off.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" ||
                       PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // The limit is in kilobytes and defaults to 1024. A value that isn't
                        // numeric makes Convert.ToInt32 throw, and the catch below then replaces
                        // the logger.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                }
                catch (Exception)
                {
                    // Any failure above falls back to a logger with no login ID, DEBUG level and
                    // "INTERNAL" format. If the first logger was already built before the failure,
                    // this replacement discards it.
                    oLogger = new Logger("", "CustomerService", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true, "DEBUG", "INTERNAL");
                }
            }
        }

        /// <summary>
        /// Registers an "ONLINE" job under a fixed job code and stores the request and service so
        /// RegisterServiceEnd can complete the same job. Failures are only logged, so the import
        /// goes on even when monitoring is unavailable.
        /// </summary>
        internal void RegisterServiceStart(string LoginId, long EntityId)
        {
            try
            {
                InitializeLogger(LoginId);
                oSystemMonitorService = new SystemMonitorService();
                oMonitorRequest = new SystemMonitorResuestDTO();
                oMonitorRequest.JobCode = "Customer Online Interface";
                oMonitorRequest.JobType = "ONLINE";
                oMonitorRequest.LoginId = LoginId;
                oMonitorRequest.EntityId = EntityId;
                oMonitorResponse = oSystemMonitorService.RegisterServiceStart(oMonitorRequest);

                // A refused registration is logged with the monitor's FailureReason and doesn't
                // stop the caller.
                if (!oMonitorResponse.RequestComplete)
                {                  
                    oLogger.LogErrorMessage(oMonitorResponse.FailureReason);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while register service start : " + ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Same sequence as RegisterServiceStart, but registers a "BATCH" job under a different job
        /// code. It overwrites the same shared monitor fields, so a following RegisterServiceEnd
        /// completes this job instead.
        /// </summary>
        internal void RegisterMarginManService(string LoginId, long EntityId)
        {
            try
            {
                InitializeLogger(LoginId);
                oSystemMonitorService = new SystemMonitorService();
                oMonitorRequest = new SystemMonitorResuestDTO();
                oMonitorRequest.JobCode = "Margin Man Interface";
                oMonitorRequest.JobType = "BATCH";
                oMonitorRequest.LoginId = LoginId;
                oMonitorRequest.EntityId = EntityId;
                oMonitorResponse = oSystemMonitorService.RegisterServiceStart(oMonitorRequest);

                if (!oMonitorResponse.RequestComplete)
                {
                    oLogger.LogErrorMessage(oMonitorResponse.FailureReason);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while register service start : " + ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Depends on an earlier start registration. Without one, oMonitorRequest is null, and the
        /// resulting exception is caught and logged here rather than thrown.
        /// </summary>
        internal void RegisterServiceEnd(JobStatus oStatus)
        {
            try
            {
                InitializeLogger();
                // Only Status is changed; JobCode, JobType, LoginId and EntityId stay as set at
                // start, so completion matches the registered job.
                oMonitorRequest.Status = oStatus;

                oMonitorResponse = oSystemMonitorService.RegisterServiceComplete(oMonitorRequest);
                if (!oMonitorResponse.RequestComplete)
                {
                    oLogger.LogErrorMessage(oMonitorResponse.FailureReason);
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while register service end : " + ex.GetBaseException().Message);
            }
        }
        #endregion

        #region | PUBLIC METHODS 
        /// <summary>
        /// Runs the whole import for one request: logger setup, type-specific ID checks,
        /// CustomerInfo creation, monitor start, ImportCustomerData, then monitor end and response
        /// logging. Exceptions inside the try don't leave this method; they become one ErrorDetails
        /// entry.
        /// </summary>
        public TransactionStatus ImportCustomer(CustomerRequest oCustomer)
        {
            string methodName = string.Empty;
            TransactionStatus oTransactionStatus = null;
            ErrorDetails oErrorDetails = null ;

            try
            {             
                // The logger has to exist before anything else, because the catch and finally
                // blocks and every helper write to it.
                InitializeLogger(oCustomer.LoginID);
                // The database object gets the same logger on every call, so its messages go to
                // the file reported in the remarks.
                oDB_Class.Logger = oLogger;
                oErrorDetails = new ErrorDetails();
                oLogger.WriteMethodBeginDebugSymbol();    
                WriteRequestMessageInLog(oCustomer);
                
              
                oTransactionStatus = new TransactionStatus();
                oTransactionStatus.ErrorDetails = new List<ErrorDetails>();

                // TLT customers must carry TLT_Customer_ID and IIS customers must carry
                // RM_Customer_ID. The other ID is turned from null into an empty string, so later
                // code that trims it sees "" instead of null. Any other type passes here
                // unchecked; ImportCustomerData then rejects it when the RM ID is empty.
                if (oCustomer.Type == CustomerType.TLT)
                {
                    if (string.IsNullOrEmpty(oCustomer.Customer.TLT_Customer_ID))
                    {
                        // This FaultException is caught by this method's own catch, so the caller
                        // gets an ErrorDetails entry, not a service fault.
                        throw new FaultException("TLT Customer ID is mandatory field for TLT customer and can not be blank.");
                    }

                    if (string.IsNullOrEmpty(oCustomer.Customer.RM_Customer_ID))
                    {
                        oCustomer.Customer.RM_Customer_ID = string.Empty;
                    }
                }
                else if (oCustomer.Type == CustomerType.IIS)
                {             
                    if (string.IsNullOrEmpty(oCustomer.Customer.RM_Customer_ID))
                    {
                        throw new FaultException("RM ID is mandatory field for IIS customer and can not be blank.");
                    }

                    if (string.IsNullOrEmpty(oCustomer.Customer.TLT_Customer_ID))
                    {
                        oCustomer.Customer.TLT_Customer_ID = "";
                    }
                }

                // The error entry is keyed by the TLT ID for TLT customers and by the RM ID
                // otherwise. An IIS request with RM_Customer_ID "R100" yields an entry for "R100".
                oErrorDetails = new ErrorDetails(oCustomer.Type == CustomerType.TLT ? oCustomer.Customer.TLT_Customer_ID.ToString() : oCustomer.Customer.RM_Customer_ID.ToString());
                // CustomerInfo must be built before the monitor registration, which needs its
                // EntityID, and before ImportCustomerData, which reads and changes it.
                oCustomerInfo = new CustomerInfo(oCustomer, oDB_Class);
                RegisterServiceStart(oCustomer.LoginID, oCustomerInfo.EntityID);

                // On failure, ImportCustomerData has already added its own error entry, so this
                // branch adds nothing. On success, the single entry's Remark reads, for example,
                // "Insert: " followed by the log file name.
                if (ImportCustomerData(oCustomer.Customer, oCustomer.Type, ref oTransactionStatus))
                {
                    oTransactionStatus.ImportSuccessful = true;
                    oTransactionStatus.UpdateDateTime = System.DateTime.Now;
                    oErrorDetails.Remark = oCustomerInfo.Mode.ToString() + ": " + oLogger.LogFileName;
                    oTransactionStatus.ErrorDetails.Add(oErrorDetails);
                }
                else
                {
                    oTransactionStatus.ImportSuccessful = false;
                    oTransactionStatus.UpdateDateTime = System.DateTime.Now;
                }
                // The job is recorded as Successful whenever no exception reached this method,
                // including when ImportCustomerData returned false. Only the catch below records
                // Unsuccessful.
                RegisterServiceEnd(JobStatus.Successful);
            }
            catch (Exception exc)
            {
                oLogger.LogDebugMessage(exc.StackTrace.ToString());
                // Every exception caught here gets the same code "1000"; the base exception's
                // message tells the cases apart.
                oErrorDetails.ErrorCode = "1000";
                oErrorDetails.ErrorDescription = exc.GetBaseException().Message;
                oErrorDetails.Remark = "Log file : " + oLogger.LogFileName;
                oTransactionStatus.ErrorDetails.Add(oErrorDetails);
                RegisterServiceEnd(JobStatus.Unsuccessful);
            }
            finally
            {
                // The response is logged in finally, so failed requests also leave their returned
                // status in the log.
                WriteResponseMessageInLog(oTransactionStatus);

                if (oLogger != null)
                {
                    oLogger.WriteMethodEndDebugSymbol();
                }
            }
            return oTransactionStatus;
        }
        #endregion

        #region | PRIVATE METHODS 

        /// <summary>
        /// Produces the XML text used for request and response logging. Mapping the empty prefix to
        /// the empty namespace leaves the default xsi/xsd declarations out of the output.
        /// </summary>
        private string Serialize(object oMessage, Type t)
        {
            XmlSerializer xs = null;
            XmlSerializerNamespaces ns = null;
            try
            {
                StringBuilder sb = new StringBuilder();
                xs = new XmlSerializer(t);
                ns = new XmlSerializerNamespaces();
                ns.Add(string.Empty, string.Empty);
                using (TextWriter writer = new StringWriter(sb))
                {
                    xs.Serialize(writer, oMessage, ns);
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                // A serialization failure yields an empty string, so logging a message that can't
                // be serialized writes a blank line instead of throwing.
                return string.Empty;
            }

            finally
            {
                xs = null; ns = null;
            }
        }

        /// <summary>
        /// Looks up an existing customer by identity document and, on a match, switches
        /// CustomerInfo to Update with the stored IDs. Exceptions are logged and passed on to the
        /// caller, so a failed query is never taken as "not found".
        /// </summary>
        private bool CheckIfDocumentTypeAndDocumentNumberExists()
        {
            try
            {
                // The begin symbol is paired with the end symbol in finally, so the log brackets
                // this lookup even when the query throws.
                oLogger.WriteMethodBeginDebugSymbol();
                DataTable O_dtAccount = new DataTable();
                // The query gets trimmed values, while CustomerInfo keeps its original text unless
                // the primary override below replaces it.
                O_dtAccount = oDB_Class.CheckDocIDTypeAndDocNumber(oCustomerInfo.DocumentIDType.Trim(), oCustomerInfo.DocumentNumber.Trim());

                // Only the first row is used. A null table and an empty table both count as "not
                // found" and leave CustomerInfo unchanged.
                if (O_dtAccount != null && O_dtAccount.Rows.Count > 0)
                {
                    oLogger.LogDebugMessage("Customer Profile and Account found for Document Type '" + oCustomerInfo.DocumentIDType + "' and Document Number '" + oCustomerInfo.DocumentNumber + "'.");
                    oCustomerInfo.IsAccountExist = true;
                    oCustomerInfo.AccountHolderId = Convert.ToInt64(O_dtAccount.Rows[0]["AccountHolderID"]);
                    oCustomerInfo.CustomerAccountId = Convert.ToInt64(O_dtAccount.Rows[0]["CustomerID"]);
                    // Setting Update here is what turns the import of a document-matched customer
                    // into an update of the stored account.
                    oCustomerInfo.Mode = OperationMode.Update;

                    // A FoundAt value other than PRIMARY means the match was on a non-primary
                    // document. Upper-casing and trimming mean " primary " still counts as
                    // primary; any other value takes the stored DocType and DocID, so the tables
                    // built later carry the primary document.
                    if (O_dtAccount.Rows[0].GetRecordValue("FoundAt").ToString().ToUpper().Trim() != "PRIMARY")
                    {
                        oLogger.LogInformationMessage("Overriding Documnet ID Type and ID Number with Primay ID Type and ID Number.");
                        oCustomerInfo.DocumentIDType = O_dtAccount.Rows[0].GetRecordValue("DocType").ToString().Trim();
                        oCustomerInfo.DocumentNumber = O_dtAccount.Rows[0].GetRecordValue("DocID").ToString().Trim();

                        oLogger.LogDebugMessage("Primary Documnet ID Type : " + oCustomerInfo.DocumentIDType);
                        oLogger.LogDebugMessage("Primary ID Number : " + oCustomerInfo.DocumentNumber);
                    }
                    return true;
                }
                oLogger.LogDebugMessage("Customer Profile and Account not found for Document Type '" + oCustomerInfo.DocumentIDType + "' and Document Number '" + oCustomerInfo.DocumentNumber + "'.");
                return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Any exception while logging the request is swallowed, so a logging problem can't stop
        /// the import.
        /// </summary>
        private void WriteRequestMessageInLog(CustomerRequest oCustomer)
        {
            try
            {
                oLogger.LogDebugMessage("******************************************** Start : Request Message ********************************************");
                oLogger.LogDebugMessage(Serialize(oCustomer, typeof(CustomerRequest)));
                oLogger.LogDebugMessage("******************************************** End : Request Message ********************************************");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Like the request logger, this swallows its own exceptions, which matters because it runs
        /// inside ImportCustomer's finally block.
        /// </summary>
        private void WriteResponseMessageInLog(TransactionStatus O_objTransactionStatus)
        {
            try
            {
                oLogger.LogDebugMessage("******************************************** Start : Response Message ********************************************");
                oLogger.LogDebugMessage(Serialize(O_objTransactionStatus, typeof(TransactionStatus)));
                oLogger.LogDebugMessage("******************************************** End : Response Message ********************************************");
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Decides Insert or Update, then builds the two tables and writes them. It returns true
        /// only when the database reports Db_Successful. Any exception is turned into an error
        /// entry added to the caller's status, and the method returns false.
        /// </summary>
        private bool ImportCustomerData(CustomerAccount I_objCustomerAccount, CustomerType customerType, ref TransactionStatus O_objTransactionStatus)
        {
            long lngCustomerAccountId = 0;
            ErrorDetails oErrorDetails = null ;
            bool isSuccess = false;
            DataTable O_dtAccountHolderUDT;
            DataTable O_dtCustomerDetailsUDT;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // This entry uses the same key rule as ImportCustomer: the TLT ID for TLT
                // customers, the RM ID otherwise.
                oErrorDetails = new ErrorDetails(customerType == CustomerType.TLT ? I_objCustomerAccount.TLT_Customer_ID.ToString() : I_objCustomerAccount.RM_Customer_ID.ToString());
                DataTable O_dtAccount = new DataTable();

                // A non-empty RM number wins over every other lookup, so an RM match decides the
                // account even for TLT customers.
                if (!String.IsNullOrEmpty(I_objCustomerAccount.RM_Customer_ID))
                {
                    // Checks whether the trimmed RM number exists as AH_CIF_No in the common
                    // database's Account_Holder table under the dbo schema.
                    if (oDB_Class.IsValueExist(DBN.CommonDBName, PELRORIO_DBN.Instance().CommonDBName, "Account_Holder", "AH_CIF_No", I_objCustomerAccount.RM_Customer_ID.ToString().Trim(), "", "dbo"))
                    {
                        oLogger.LogInformationMessage("RM# " + I_objCustomerAccount.RM_Customer_ID.ToString().Trim() + " exists. Fetching Customer Profile and Account details for RM#.");
                        O_dtAccount = new DataTable();
                        O_dtAccount = oDB_Class.GetCustomerAccountDetailsByCIFNo(I_objCustomerAccount.RM_Customer_ID.ToString().Trim());

                        // The RM number exists but the detail query returned no rows, so the
                        // import fails instead of inserting a duplicate holder.
                        if (O_dtAccount.Rows.Count > 0)
                        {
                            if (customerType == CustomerType.TLT)
                            {
                                oLogger.LogInformationMessage("Checking if TLT Customer Id sent from ESIS match with TLT Customer Id in existing record.");
                                string TLTCustomerId = O_dtAccount.Rows[0].GetRecordValue("TLTCustomerId").ToString();
                                // For TLT customers, the stored TLT ID is compared with the
                                // incoming one after trimming and upper-casing. Stored "ab12 "
                                // matches incoming "AB12", while "AB13" throws. An empty stored ID
                                // passes, so the update can attach the incoming TLT ID.
                                if (!String.IsNullOrEmpty(TLTCustomerId) && I_objCustomerAccount.TLT_Customer_ID.Trim().ToUpper() != TLTCustomerId.Trim().ToUpper())
                                {
                                    throw new Exception("Customer Account not found for RM# : " + I_objCustomerAccount.RM_Customer_ID.Trim() + " and TLT Customer Id : " + I_objCustomerAccount.TLT_Customer_ID.Trim() + ".");
                                }
                            }

                            oLogger.LogInformationMessage("Customer Profile and Account found for RM#, updating records.");
                            oCustomerInfo.IsAccountExist = true;
                            oCustomerInfo.AccountHolderId = Convert.ToInt64(O_dtAccount.Rows[0]["AccountHolderID"]);
                            oCustomerInfo.CustomerAccountId = Convert.ToInt64(O_dtAccount.Rows[0]["CustomerID"]);
                            oCustomerInfo.Mode = OperationMode.Update;
                        }
                        else
                        {
                            throw new Exception("Customer Profile and Account details not found for RM# '" + I_objCustomerAccount.RM_Customer_ID + "'.");
                        }
                    }
                    else
                    {
                        // When the RM number is unknown, the identity document decides. No match
                        // means Insert. A match leaves the Update mode set by the document lookup.
                        oLogger.LogInformationMessage("RM# " + I_objCustomerAccount.RM_Customer_ID.ToString().Trim() + " does not exists.");

                        if (!CheckIfDocumentTypeAndDocumentNumberExists())
                        {
                            oCustomerInfo.IsAccountExist = false;
                            oCustomerInfo.Mode = OperationMode.Insert;
                        }
                        else if (customerType == CustomerType.TLT && oDB_Class.CheckIfRecordContainsTLTID(oCustomerInfo.CustomerAccountId.ToString()))
                        {
                            // For a TLT customer whose document-matched account already has a TLT
                            // ID, the update may go ahead only if the incoming TLT ID resolves to
                            // that same CustomerID. A match on 500 that also resolves to 500
                            // updates; no row, or a resolution to 501, throws.
                            DataTable dtTLTAccount = oDB_Class.GetCustomerAccountDetailsByTLTCustomerId(I_objCustomerAccount.TLT_Customer_ID.Trim());
                            if (dtTLTAccount.Rows.Count == 0 || Convert.ToInt64(dtTLTAccount.Rows[0]["CustomerID"]) != oCustomerInfo.CustomerAccountId)
                            {
                                throw new Exception("Customer profile already exists for Document ID Type '" + oCustomerInfo.DocumentIDType + "' and ID Number '" + oCustomerInfo.DocumentNumber + "' with Customer Account PAN " + oCustomerInfo.CustomerAccountId.ToString() + " which already contains TLT ID .");
                            }
                        }
                    }
                }
                else if (customerType == CustomerType.TLT)
                {
                    // With no RM number, TLT customers are found by their TLT ID first.
                    oLogger.LogDebugMessage("Checking if Customer Profile and Account exists for TLT Customer ID '" + I_objCustomerAccount.TLT_Customer_ID.Trim() + "'.");

                    O_dtAccount = new DataTable();
                    O_dtAccount = oDB_Class.GetCustomerAccountDetailsByTLTCustomerId(I_objCustomerAccount.TLT_Customer_ID.Trim());
                    if (O_dtAccount.Rows.Count > 0)
                    {
                        oLogger.LogDebugMessage("Found Customer Profile and Account details, updating records.");
                        oCustomerInfo.IsAccountExist = true;
                        oCustomerInfo.AccountHolderId = Convert.ToInt64(O_dtAccount.Rows[0]["AccountHolderID"]);
                        oCustomerInfo.CustomerAccountId = Convert.ToInt64(O_dtAccount.Rows[0]["CustomerID"]);
                        oCustomerInfo.Mode = OperationMode.Update;
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Customer Profile and Account not found for TLT Customer ID '" + I_objCustomerAccount.TLT_Customer_ID.Trim() + "'.");

                        // The TLT ID wasn't found, so a document match whose account already holds
                        // a TLT ID would hold a different one, and the import is rejected. A
                        // document match without a TLT ID keeps Update mode, and the incoming TLT
                        // ID is written to that account.
                        if (CheckIfDocumentTypeAndDocumentNumberExists())
                        {
                            if(oDB_Class.CheckIfRecordContainsTLTID(oCustomerInfo.CustomerAccountId.ToString()))
                            {
                                throw new Exception("Customer profile already exists for Document ID Type '" + oCustomerInfo.DocumentIDType + "' and ID Number '" + oCustomerInfo.DocumentNumber + "' with Customer Account PAN " + oCustomerInfo.CustomerAccountId.ToString() + " which already contains TLT ID .");
                            }           
                               
                        }
                        else
                        {
                            oCustomerInfo.IsAccountExist = false;
                            oCustomerInfo.Mode = OperationMode.Insert;
                        }
                    }
                }
                else
                {
                    // Non-TLT customers without an RM number are rejected here as well as in
                    // ImportCustomer, so this method enforces the rule on its own.
                    throw new FaultException("RM ID is mandatory field for IIS customer and can not be blank.");
                }

                // Both builders throw on missing or invalid mandatory fields. The first failing
                // check ends the import through the catch below.
                O_dtAccountHolderUDT = PrepareAccountHolderUDT(customerType, I_objCustomerAccount);
                O_dtCustomerDetailsUDT = PrepareCustomerDetailsUDT(customerType, I_objCustomerAccount);

                // Existing accounts get their stored keys in row 0 so the database updates those
                // records. For Insert, AH_ID and CustomerId keep whatever the schema row holds by
                // default.
                if (oCustomerInfo.IsAccountExist)
                {
                    O_dtAccountHolderUDT.Rows[0]["AH_ID"] = oCustomerInfo.AccountHolderId;
                    O_dtCustomerDetailsUDT.Rows[0]["CustomerId"] = oCustomerInfo.CustomerAccountId;
                }

                // Mode, login ID, customer type name and the existence flags go to the database
                // together with both tables. Any response other than Db_Successful counts as
                // failure without an error entry.
                if (oDB_Class.Create_Update_Customer(ref lngCustomerAccountId, O_dtAccountHolderUDT, O_dtCustomerDetailsUDT, oCustomerInfo.Mode , oCustomerInfo.LoginID, customerType.ToString(), oCustomerInfo.IsAccountExist, oCustomerInfo.IsAccountStatus) == Database_Transaction_Response.Db_Successful)
                {
                    isSuccess = true;
                }
                else
                {
                    isSuccess = false;
                }
            }
            catch (Exception exc)
            {
                // The stack trace goes to the debug log, while the caller gets only the base
                // exception's message and the log file name.
                oLogger.LogDebugMessage(exc.StackTrace.ToString());
                oErrorDetails.ErrorCode = "1000";
                oErrorDetails.ErrorDescription = exc.GetBaseException().Message;
                oErrorDetails.Remark = "Log file : " + oLogger.LogFileName;
                O_objTransactionStatus.ErrorDetails.Add(oErrorDetails);
                isSuccess = false;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            return isSuccess;
        }

        /// <summary>
        /// Builds a single row shaped by the UDT_Account_Holder schema from the request and
        /// CustomerInfo. Mandatory fields are checked in a fixed order (ID type, ID number, name,
        /// nationality, customer type, involved-party mapping, source channel), so the message
        /// names only the first missing one.
        /// </summary>
        private DataTable PrepareAccountHolderUDT(CustomerType customerType, CustomerAccount I_objCustomerAccount)
        {
            DataTable O_satAccountHolderUDT = null;
            DataRow O_dr = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // Column names come from the database schema, so each column written below must
                // exist in UDT_Account_Holder or the row assignment throws.
                O_satAccountHolderUDT = oDB_Class.DB_GetUDTSchema(DBN.CommonDBName, "UDT_Account_Holder");
                O_dr = O_satAccountHolderUDT.NewRow();

                if (string.IsNullOrEmpty(oCustomerInfo.DocumentIDType))
                {
                    throw new System.ServiceModel.FaultException("ID Type is mandatory field and can not be blank.");
                }

                // ID type and number come from CustomerInfo, not the request, so a
                // primary-document override made during the lookup ends up here.
                O_dr["AH_Doc_Type"] = oCustomerInfo.DocumentIDType.Trim();

                if (string.IsNullOrEmpty(oCustomerInfo.DocumentNumber))
                {
                    throw new System.ServiceModel.FaultException("ID Number is mandatory field and can not be blank.");
                }

                O_dr["AH_Doc_ID"] = oCustomerInfo.DocumentNumber.Trim();

                if (string.IsNullOrEmpty(I_objCustomerAccount.Customer_Name))
                {
                    throw new System.ServiceModel.FaultException("Customer Name is mandatory field and can not be blank.");
                }

                O_dr["AH_Name"] = I_objCustomerAccount.Customer_Name.Trim();

                if (string.IsNullOrEmpty(I_objCustomerAccount.Nationality))
                {
                    throw new System.ServiceModel.FaultException("Nationality is mandatory field and can not be blank.");
                }

                O_dr["AH_Country_Nationality"] = I_objCustomerAccount.Nationality.Trim();
                // The registration country is derived from the nationality through
                // ValidateCountryCode; the request has no separate registration country.
                O_dr["AH_Country_Registration"] = oCustomerInfo.ValidateCountryCode(I_objCustomerAccount.Nationality.Trim());

                if (string.IsNullOrEmpty(I_objCustomerAccount.CT_Code))
                {
                    throw new System.ServiceModel.FaultException("Customer Type is mandatory field and can not be blank.");
                }

                // The stored customer type is whatever ValidateCTCode returns for the trimmed CT
                // code, not the raw request value.
                O_dr["AH_Customer_Type"] = oCustomerInfo.ValidateCTCode(I_objCustomerAccount.CT_Code.Trim());

                if (!string.IsNullOrEmpty(I_objCustomerAccount.Title))
                {
                    O_dr["AH_Salutation"] = I_objCustomerAccount.Title.Trim();
                }

                // The involved-party code is looked up from the CT code and written back into the
                // request object. An empty result means no mapping exists and stops the import.
                I_objCustomerAccount.Involved_Party_Type = oDB_Class.DB_GetInvolvedPartyCode(I_objCustomerAccount.CT_Code.Trim());

                if (string.IsNullOrEmpty(I_objCustomerAccount.Involved_Party_Type))
                {
                    throw new System.ServiceModel.FaultException("Involved Party Type mapping for CT Code '" + I_objCustomerAccount.CT_Code + "' not found.\nPlease check mapping for CT Code and Involved Party Type.");
                }

                O_dr["AH_Involved_Party_Type"] = I_objCustomerAccount.Involved_Party_Type.Trim();

                if (string.IsNullOrEmpty(I_objCustomerAccount.Source_Channel))
                {
                    throw new System.ServiceModel.FaultException("Source Channel is mandatory field and can not be blank.");
                }

                O_dr["AH_Customer_Source_Channel"] = I_objCustomerAccount.Source_Channel.Trim();
                // The RM number is stored without trimming and is an empty string for TLT
                // customers sent without one.
                O_dr["AH_CIF_No"] = I_objCustomerAccount.RM_Customer_ID;

                if (!string.IsNullOrEmpty(I_objCustomerAccount.Tax_ID))
                {
                    O_dr["AH_Tax_ID"] = I_objCustomerAccount.Tax_ID.Trim();
                }

                if (!string.IsNullOrEmpty(I_objCustomerAccount.ISIC_Code))
                {
                    O_dr["AH_Business_Type"] = oCustomerInfo.ValidateISICCode(I_objCustomerAccount.ISIC_Code.Trim());
                }

                // Parent or subsidiary data applies only to TLT customers. A blank value stores
                // empty strings in both columns. "P" stores the parent flag with an empty parent
                // account. "S" requires a Parent_Customer_ID that already exists as a TLT ID.
                if (customerType == CustomerType.TLT)
                {
                    if (!string.IsNullOrEmpty(I_objCustomerAccount.Parent_Subsidiary))
                    {
                        // The check upper-cases and trims, but the stored value below is only
                        // trimmed, so " s " passes the check and is stored as "s".
                        if (I_objCustomerAccount.Parent_Subsidiary.ToUpper().Trim() != "P" && I_objCustomerAccount.Parent_Subsidiary.ToUpper().Trim() != "S")
                        {
                            throw new FaultException("Invalid value for Parent Subsidiary '" + I_objCustomerAccount.Parent_Subsidiary + ".");
                        }
                        else
                        {
                            O_dr["AH_Parent_Company"] = I_objCustomerAccount.Parent_Subsidiary.Trim();

                            if (I_objCustomerAccount.Parent_Subsidiary.Trim().ToUpper() == "S")
                            {
                                if (!string.IsNullOrEmpty(I_objCustomerAccount.Parent_Customer_ID))
                                {
                                    long parentCustomerAccountHolderID = 0;

                                    // The lookup also fills parentCustomerAccountHolderID, but
                                    // only the parent's TLT ID string goes into AH_Parent_AC_No.
                                    if (oDB_Class.CheckIfRecordExistsForTLT_ID(I_objCustomerAccount.Parent_Customer_ID.Trim(), ref parentCustomerAccountHolderID))
                                    {
                                        O_dr["AH_Parent_AC_No"] = I_objCustomerAccount.Parent_Customer_ID.Trim();
                                    }
                                    else
                                    {
                                        throw new FaultException("Record with Parent_Customer_ID '" + I_objCustomerAccount.Parent_Customer_ID + "' does not exists.");
                                    }
                                }
                                else
                                {
                                    throw new FaultException("Invalid value for Parent_Customer_ID. Field value is required as Parent Subsidary value is 'S'.");
                                }
                            }
                            else
                            {
                                O_dr["AH_Parent_AC_No"] = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        O_dr["AH_Parent_Company"] = string.Empty;
                        O_dr["AH_Parent_AC_No"] = string.Empty;
                    }
                }

                // A settlement account is optional, but when one is sent it needs an account
                // number. A blank currency is stored as the literal "Default".
                if (I_objCustomerAccount.Settlement_Account != null)
                {
                    if (!string.IsNullOrEmpty(I_objCustomerAccount.Settlement_Account.Currency))
                    {
                        O_dr["Settlement_Account_Currency"] = I_objCustomerAccount.Settlement_Account.Currency.Trim();
                    }
                    else
                    {
                        O_dr["Settlement_Account_Currency"] = "Default";
                    }

                    if (!string.IsNullOrEmpty(I_objCustomerAccount.Settlement_Account.Account_Number))
                    {
                        O_dr["Settlement_Account"] = I_objCustomerAccount.Settlement_Account.Account_Number.Trim();
                    }
                    else
                    {
                        throw new FaultException("Settlement Account Number is mandatory field and can not be blank.");
                    }

                    if (!String.IsNullOrEmpty(I_objCustomerAccount.Settlement_Account.Account_Name))
                    {
                        O_dr["AccountName"] = I_objCustomerAccount.Settlement_Account.Account_Name.Trim();
                    }

                    // The holding type is stored as the text its ToString produces.
                    O_dr["Settlement_Account_HoldingType"] = I_objCustomerAccount.Settlement_Account.Holding_Type.ToString();
                }

                if (!string.IsNullOrEmpty(I_objCustomerAccount.Allocation_Code))
                {
                    // A non-empty allocation code must pass the database check; an invalid code
                    // stops the import instead of being dropped.
                    if (oDB_Class.ValidateAllocationCode(I_objCustomerAccount.Allocation_Code.Trim()))
                    {
                        O_dr["AH_Allocation_Code"] = I_objCustomerAccount.Allocation_Code.Trim();
                    }
                    else
                    {
                        throw new FaultException("Validation failed for allocation code '" + I_objCustomerAccount.Allocation_Code + "'.");
                    }
                }

                // Registered address parts map as No to Address_1, Line1 to Address_2, Line2 to
                // Address_3, Line3 to City, Line4 to State and Postal_Code to Address_4. Missing
                // parts become empty strings; a missing address leaves all of these columns
                // untouched.
                if (I_objCustomerAccount.Registered_Address != null)
                {
                    O_dr["AH_Address_1"] = string.IsNullOrEmpty(I_objCustomerAccount.Registered_Address.No) ? string.Empty : I_objCustomerAccount.Registered_Address.No.Trim();
                    O_dr["AH_Address_2"] = string.IsNullOrEmpty(I_objCustomerAccount.Registered_Address.Line1) ? string.Empty : I_objCustomerAccount.Registered_Address.Line1.Trim();
                    O_dr["AH_Address_3"] = string.IsNullOrEmpty(I_objCustomerAccount.Registered_Address.Line2) ? string.Empty : I_objCustomerAccount.Registered_Address.Line2.Trim();
                    O_dr["AH_City"] = string.IsNullOrEmpty(I_objCustomerAccount.Registered_Address.Line3) ? string.Empty : I_objCustomerAccount.Registered_Address.Line3.Trim();
                    O_dr["AH_State"] = string.IsNullOrEmpty(I_objCustomerAccount.Registered_Address.Line4) ? string.Empty : I_objCustomerAccount.Registered_Address.Line4.Trim();
                    O_dr["AH_Country"] = string.IsNullOrEmpty(I_objCustomerAccount.Registered_Address.Country) ? string.Empty : I_objCustomerAccount.Registered_Address.Country.Trim();
                    O_dr["AH_Address_4"] = string.IsNullOrEmpty(I_objCustomerAccount.Registered_Address.Postal_Code) ? string.Empty : I_objCustomerAccount.Registered_Address.Postal_Code.Trim();
                }

                O_dr["AH_Entity_Id"] = oCustomerInfo.EntityID;
                // The account-holder type from CustomerInfo is stored upper-cased and trimmed, and
                // the date choice below reads that stored value.
                O_dr["AH_Type_1"] = oCustomerInfo.AccountHolderType.ToUpper().Trim();

                // For "INDIVIDUAL" holders the date is a birth date; for any other type it is a
                // registration date. Only one of the two columns is set.
                if (I_objCustomerAccount.Birth_Registration_Date != null)
                {
                    if (O_dr["AH_Type_1"].ToString().ToUpper() == "INDIVIDUAL")
                    {
                        O_dr["AH_Birth_Date"] = I_objCustomerAccount.Birth_Registration_Date;
                    }
                    else
                    {
                        O_dr["AH_Registration_Date"] = I_objCustomerAccount.Birth_Registration_Date;
                    }
                }

                if (!string.IsNullOrEmpty(I_objCustomerAccount.Country_Of_Residence))
                {
                    O_dr["AH_Country_Residence"] = oCustomerInfo.ValidateCountryCode(I_objCustomerAccount.Country_Of_Residence.Trim());
                }

                // The row is added only after every check has passed, so a rejected request never
                // yields a half-filled table.
                O_satAccountHolderUDT.Rows.Add(O_dr);

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                O_dr = null;
                // The end symbol is written in finally, so the log stays balanced when validation
                // throws.
                oLogger.WriteMethodEndDebugSymbol();
            }

            return O_satAccountHolderUDT;
        }

        /// <summary>
        /// Builds a single row shaped by the UDT_CustomerDetails schema. TLT customers must supply
        /// a TLT ID and a home branch; for other types both are optional and written only when
        /// present.
        /// </summary>
        private DataTable PrepareCustomerDetailsUDT(CustomerType customerType, CustomerAccount I_objCustomerAccount)
        {
            DataTable O_dtCustomerDetailsUDT = null;
            DataRow O_dr = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                O_dtCustomerDetailsUDT = oDB_Class.DB_GetUDTSchema(DBN.CommonDBName, "UDT_CustomerDetails");
                O_dr = O_dtCustomerDetailsUDT.NewRow();

                if (customerType == CustomerType.TLT)
                {
                    if (string.IsNullOrEmpty(I_objCustomerAccount.TLT_Customer_ID))
                    {
                        throw new System.ServiceModel.FaultException("Teletrade Customer ID is mandatory field and can not be blank.");
                    }

                    O_dr["CDM_TLT_Id"] = I_objCustomerAccount.TLT_Customer_ID.Trim();

                    if (string.IsNullOrEmpty(I_objCustomerAccount.Home_Branch))
                    {
                        throw new System.ServiceModel.FaultException("Home Branch is mandatory field and can not be blank.");
                    }
                    else
                    {
                        // BookName is the branch name looked up from the trimmed home branch code,
                        // not the code itself.
                        O_dr["BookName"] = oDB_Class.DB_GetBranchNameFromHomeBranchCode(I_objCustomerAccount.Home_Branch.Trim());
                    }
                    //temporarily replacing home branch with book name.
                    O_dr["HomeBranch"] = O_dr["BookName"];
                }
                else
                {
                    if (!string.IsNullOrEmpty(I_objCustomerAccount.TLT_Customer_ID))
                    {
                        O_dr["CDM_TLT_Id"] = I_objCustomerAccount.TLT_Customer_ID.Trim();
                    }

                    if (!string.IsNullOrEmpty(I_objCustomerAccount.Home_Branch))
                    {
                        O_dr["BookName"] = oDB_Class.DB_GetBranchNameFromHomeBranchCode(I_objCustomerAccount.Home_Branch.Trim());
                        //temporarily replacing home branch with book name.
                        O_dr["HomeBranch"] = O_dr["BookName"];
                    }

                }

                if (string.IsNullOrEmpty(I_objCustomerAccount.Customer_Name))
                {
                    throw new System.ServiceModel.FaultException("Customer Name is mandatory field and can not be blank.");
                }

                // The name check repeats the account-holder builder's, because this builder can
                // fail on its own.
                O_dr["CustomerName"] = I_objCustomerAccount.Customer_Name.Trim();

                if (!string.IsNullOrEmpty(I_objCustomerAccount.Customer_Name))
                {
                    O_dr["CDM_External_Id_1"] = I_objCustomerAccount.RM_Customer_ID.Trim();
                }

                // The Thai name and surname fill the two print-name lines; each is written only
                // when present.
                if (!string.IsNullOrEmpty(I_objCustomerAccount.Customer_Name_In_Thai))
                {
                    O_dr["PrintName"] = I_objCustomerAccount.Customer_Name_In_Thai.Trim();
                }

                if (!string.IsNullOrEmpty(I_objCustomerAccount.Customer_Surname_In_Thai))
                {
                    O_dr["PrintName_Line2"] = I_objCustomerAccount.Customer_Surname_In_Thai.Trim();
                }

                if (!string.IsNullOrEmpty(I_objCustomerAccount.Title))
                {
                    O_dr["CDM_Salutation"] = I_objCustomerAccount.Title.Trim();
                }

                if (!string.IsNullOrEmpty(I_objCustomerAccount.Title_In_Thai))
                {
                    O_dr["CDM_NameThai_Salutation"] = I_objCustomerAccount.Title_In_Thai.Trim();
                }

                // Mailing address lines map to Address, Building, Street and City in order, plus
                // Country, ZipCode and State. Missing parts become empty strings.
                if (I_objCustomerAccount.Mailing_Address != null)
                {
                    O_dr["Address"] = string.IsNullOrEmpty(I_objCustomerAccount.Mailing_Address.Line1) ? string.Empty : I_objCustomerAccount.Mailing_Address.Line1.Trim();
                    O_dr["Building"] = string.IsNullOrEmpty(I_objCustomerAccount.Mailing_Address.Line2) ? string.Empty : I_objCustomerAccount.Mailing_Address.Line2.Trim();
                    O_dr["Street"] = string.IsNullOrEmpty(I_objCustomerAccount.Mailing_Address.Line3) ? string.Empty : I_objCustomerAccount.Mailing_Address.Line3.Trim();
                    O_dr["City"] = string.IsNullOrEmpty(I_objCustomerAccount.Mailing_Address.Line4) ? string.Empty : I_objCustomerAccount.Mailing_Address.Line4.Trim();
                    O_dr["Country"] = string.IsNullOrEmpty(I_objCustomerAccount.Mailing_Address.Country) ? string.Empty : I_objCustomerAccount.Mailing_Address.Country.Trim();
                    O_dr["ZipCode"] = string.IsNullOrEmpty(I_objCustomerAccount.Mailing_Address.Postal_Code) ? string.Empty : I_objCustomerAccount.Mailing_Address.Postal_Code.Trim();
                    O_dr["State"] = string.IsNullOrEmpty(I_objCustomerAccount.Mailing_Address.State) ? string.Empty : I_objCustomerAccount.Mailing_Address.State.Trim();
                }

                // Entity, language and account type come from CustomerInfo, not from the request.
                O_dr["Customer_Entity_Id"] = oCustomerInfo.EntityID;
                O_dr["Language_Id"] = oCustomerInfo.LanguageID;
                O_dr["CustomerType"] = oCustomerInfo.CustomerAccountType;
                // The external key and ID carry the document type and number as held in
                // CustomerInfo, so a primary-document override from the lookup is reflected here
                // too.
                O_dr["ExternalKey"] = oCustomerInfo.DocumentIDType.Trim();
                O_dr["ExternalId"] = oCustomerInfo.DocumentNumber.Trim();

                // Clearing first makes the new row the only one, which ImportCustomerData relies
                // on when it writes the existing CustomerId into Rows[0].
                O_dtCustomerDetailsUDT.Rows.Clear();
                O_dtCustomerDetailsUDT.Rows.Add(O_dr);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                // The end symbol is logged in finally, so it is written whether the table was
                // built or a check threw.
                O_dr = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
            return O_dtCustomerDetailsUDT;
        }
        #endregion
    }
}
