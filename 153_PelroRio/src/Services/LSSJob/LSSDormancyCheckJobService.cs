/*
 * Runs a scheduled job that finds logins left unused beyond a configured number of days and sets
 * their login status to "D". Run builds a logger from the job's log configuration and passes the
 * request's audit details to DeactivateDormantLogins. That method loads candidate logins from a
 * stored procedure and tests each one. For status "N" the test measures days since the last
 * password change; for status "E" it measures from the later of the last login and the last
 * reactivation. Each dormant login is updated in its own transaction on one shared accessor, and a
 * failure on one login is logged and rolled back without stopping the rest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.DirectoryServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.Services.LSSJob;
using PelroRio.Services.CommonModules;
using PelroRio.DataContracts.LSSJob;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;

using PelroRio.BO.LSSLIB;
using PelroRio.BO.LSS;
using System.Transactions;
using PelroRio.DataContracts.LSS;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.SVCLib.Core.Cryptography;
using System.Security.Authentication;
using System.Dynamic;
using System.Data.SqlClient;

namespace PelroRio.Services.LSSJob
{
    /// <summary>
    /// Holds no fields, so each Run call works only with the accessor and logger it creates itself.
    /// </summary>
    public class LSSDormancyCheckJobService : ILSSJob
    {
        /// <summary>
        /// Returns a response whose message carries the number of deactivated logins. Errors do not
        /// come back as a response: they are wrapped in PelroRioServiceException and rethrown after
        /// Status is set to Failed.
        /// </summary>
        public PelroRio.DataContracts.Common.PelroRioCommonResponse Run(PelroRio.DataContracts.LSSJob.LSSJobRequest Request)
        {
            Logger oLogger = default(Logger);
            PelroRio.DataContracts.Common.PelroRioCommonResponse functionReturnValue =  default(PelroRio.DataContracts.Common.PelroRioCommonResponse);
            functionReturnValue = new PelroRio.DataContracts.Common.PelroRioCommonResponse();
            try
            {
                int DisabledLoginCount = default(int);
                PelroRio.DataContracts.LSSJob.LSSJobLogConfiguration LSSJobLogConfiguration = default(PelroRio.DataContracts.LSSJob.LSSJobLogConfiguration);
                functionReturnValue.ResponseMessage = "Started processing Run() call";
                // CONTINUE marks the response as in progress until the deactivation pass finishes
                // and it is switched to Success.
                functionReturnValue.Status = PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.CONTINUE;
                LSSJobLogConfiguration = new PelroRio.DataContracts.LSSJob.LSSJobLogConfiguration(Request.AuditInfo.AuditUserHomeEntityID, Request.ProductCode, Request.TemplateCode, Request.EventCode);
                // When the debug flag in the job's log configuration is set, it overrides the
                // configured LogLevel and forces the Debug_Log level.
                oLogger = new Logger("", "DORMANTCHKJOB", "", LSSJobLogConfiguration.LogFilePath, true, (LSSJobLogConfiguration.EnableDebugFlag == true ? PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log.ToString() : LSSJobLogConfiguration.LogLevel), LSSJobLogConfiguration.LogFormat);
                oLogger.SetLogSizeControlParams(LSSJobLogConfiguration.ControlLogFileGrowth, LSSJobLogConfiguration.MaximumSizeAllowedForLogFileInKiloBytes);
                oLogger.LogInformationMessage("******************************");
                oLogger.LogInformationMessage("Begin LSS dormancy check job");
                // DisabledLoginCount starts at zero, and the callee increments it only for logins
                // whose status update was committed.
                DeactivateDormantLogins(Request.AuditInfo.AuditActionBy, Request.AuditInfo.ClientMachineName, Request.AuditInfo.ClientIP, Request.AuditInfo.ClientOperatingSystem, Request.AuditInfo.AuditUserHomeEntityID, Request.AuditInfo.ApplicationMode, Request.AuditInfo.ApplicationStartupPath, Request.AuditInfo.AuditUserSessionStartedAt, oLogger, ref DisabledLoginCount);
                functionReturnValue.ResponseMessage = DisabledLoginCount + " users found dormant and is deactivated!";
                functionReturnValue.Status = PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.Success;
                oLogger.LogInformationMessage("[" + DisabledLoginCount + "] users found dormant and is deactivated!");
                
            }
            catch (Exception ex)
            {
                functionReturnValue.Status = PelroRio.DataContracts.Enums.Com.PelroRioProcessStatus.Failed;
                functionReturnValue.ResponseMessage = ex.ToString();
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // oLogger is still null if an error occurred before it was created, so the closing
                // lines are written only when a logger exists.
                if (oLogger !=  null)
                {
                    oLogger.LogInformationMessage("End LSS dormancy check job");
                    oLogger.LogInformationMessage("------------------------------");
                }
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Retrieve log specific configurations
        /// </summary>
        public PelroRio.DataContracts.LSSJob.LSSJobLogConfiguration GetLogConfigurations(int EntityID, string ProductCode, string TemplateCode, string EventCode)
        {
            // Builds the same configuration that Run creates inline; any construction error is
            // wrapped in PelroRioServiceException.
            try
            {
                PelroRio.DataContracts.LSSJob.LSSJobLogConfiguration LSSJobLogConfiguration =  default(PelroRio.DataContracts.LSSJob.LSSJobLogConfiguration);
                LSSJobLogConfiguration = new PelroRio.DataContracts.LSSJob.LSSJobLogConfiguration(EntityID, ProductCode, TemplateCode, EventCode);
                return LSSJobLogConfiguration;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Process and update dormant logins
        /// </summary>
        private bool DeactivateDormantLogins(string AuditActionBy, string CurrentHostName, string CurrentHostIPAddress, string CurrentHostOSName, int AuditActionHomeEntityID, string ApplicationMode, string ApplicationStartupPath, DateTime UserSessionStartedAt, Logger oLogger, ref int DisabledLoginCount)
        {
            // Becomes true once every row has been visited, even if some rows failed and were
            // skipped. The method throws only for errors outside the per-row try, such as loading
            // the login list or the column names.
            bool functionReturnValue =  default(bool);
            int p_intDateDiff = 0;
            // Records whether a transaction is open, so the catch blocks roll back only after
            // BeginTransaction has run.
            bool p_blnTransactionInProgress = false;
            DataTable oUserDataTable = null;
            string LoginID = string.Empty;
            string LoginGroupID = string.Empty;
            string LoginStatus = string.Empty;
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDBAccessor = null;
            try
            {
                oDBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oUserDataTable = GetENLoginsInfo(oDBAccessor);
                // The Login table's column names are read once and reused for every
                // PELRORIO_Login_Info built in the loop.
                ArrayList oLoginTableColumnNames =  oDBAccessor.GetColumnNames("Login");
                oLogger.LogInformationMessage("Number of users: " + oUserDataTable.Rows.Count);
                if (Information.IsNothing(oUserDataTable))
                    return false;                
                foreach (DataRow ValidUsersRow in oUserDataTable.Rows)
                {
                    LoginID = DB_Com_Methods.Get_Record_Value(ValidUsersRow, "LoginID");
                    LoginGroupID = DB_Com_Methods.Get_Record_Value(ValidUsersRow, "GroupID");
                    // The status from the stored-procedure row is trimmed, upper-cased and passed
                    // to the update as the current status; the dormancy test itself reloads the
                    // status from the login record.
                    LoginStatus = DB_Com_Methods.Get_Record_Value(ValidUsersRow, "LoginStatus").Trim().ToUpper();
                    try
                    {
                        oLogger.LogDebugMessage("Check dormancy of user [" + LoginID + "] in  group [" + LoginGroupID + "] with status = [" + LoginStatus + "]");
                        // Server time is fetched for each login, so every comparison uses the
                        // database clock. p_intDateDiff receives the day count used in the log
                        // line and the reason text.
                        if (LoginDormantPeriodExceeded(LoginID, oDBAccessor.GetServerDateTime(), oLoginTableColumnNames, ref p_intDateDiff))
                        {
                            oLogger.LogInformationMessage("[" + LoginID + "] is dormant for [" + p_intDateDiff + "] days.");
                            oLogger.LogDebugMessage("Before UpdateLoginStatus().");
                            // Each dormant login gets its own transaction, so a commit or rollback
                            // affects only that user's status change.
                            oDBAccessor.BeginTransaction(OnErrorAction.DoNothing);
                            p_blnTransactionInProgress = true;
                            // Example: with 20 idle days, the reason written is "Dormant Period
                            // Exceeded. Not logged in for last 20 days".
                            if (UpdateLoginStatus(LoginID, LoginGroupID, LoginStatus, "D", "Dormant Period Exceeded. Not logged in for last " + p_intDateDiff + " days", AuditActionBy, CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, AuditActionHomeEntityID, ApplicationMode, ApplicationStartupPath, UserSessionStartedAt, oDBAccessor, oLogger))
                            {
                                DisabledLoginCount += 1;
                                oDBAccessor.CommitTransaction(OnErrorAction.DoNothing, true);
                                oLogger.LogDebugMessage("After UpdateLoginStatus().");
                            }
                            else
                            {
                                // A false result, from empty identifiers or from
                                // OverrideLoginStatus, discards the open transaction and leaves
                                // the count unchanged.
                                oDBAccessor.RollBackTransaction(true);
                            }
                        }
                        // Reached after a commit, a rollback or a login that is not dormant, and
                        // clears the flag before the next row.
                        p_blnTransactionInProgress = false;
                    }
                    catch (Exception exUserLoginStatusUpdate)
                    {
                        // Per-row errors are logged with the user's identifiers and swallowed. If
                        // the failure came after BeginTransaction, that transaction is rolled back
                        // and the loop moves on to the next login.
                        if (oLogger != null)
                        {
                            oLogger.LogErrorMessage("Dormancy check failed for user ["+LoginID+"] in  group ["+LoginGroupID+"] with status = ["+LoginStatus+"]");
                            oLogger.LogErrorMessage("Error occurred during dormancy check:- " + exUserLoginStatusUpdate.ToString());
                        }
                        //Log error and continue with other records
                        if (p_blnTransactionInProgress)
                        {
                            if (oDBAccessor !=  null)
                            {
                                oDBAccessor.RollBackTransaction(true);
                            }
                            p_blnTransactionInProgress = false;
                        }
                    }
                    
                }
                functionReturnValue = true;
            }
            catch (Exception ex)
            {
                // If an error escapes the per-row handler, any open transaction is rolled back and
                // the error is rethrown wrapped, so Run reports the job as failed.
                if (p_blnTransactionInProgress && oDBAccessor !=  null)
                {
                    oDBAccessor.RollBackTransaction(true);
                }
                oLogger.LogErrorMessage("Error occurred while deactivating dormant users:- " + ex.ToString());
                throw new Exception("Error occurred while deactivating dormant login!.", ex);
            }
            return functionReturnValue;
        }
        

        /// <summary>
        /// Get the valid user logins
        /// </summary>
        /// <remarks></remarks>
        private DataTable GetENLoginsInfo(PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDBAccessor)
        {
            try
            {
                // Creates its own accessor to the common database only when none is passed in; the
                // caller in this class always passes one.
                if (Information.IsNothing(oDBAccessor))
                {
                    oDBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The stored procedure is called with no parameters, and the loop reads the
                // LoginID, GroupID and LoginStatus columns from the rows it returns.
                return oDBAccessor.GetDataTableFromStProc("USP_Get_User_List_For_Dormancy_Check",  null);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Identify if the configured user dormancy period exceeded for the user
        /// </summary>
        /// <remarks></remarks>
        private bool LoginDormantPeriodExceeded(string LoginID, DateTime ServerDateTime, ArrayList oLoginTableColumnNames, ref int intDateDiff)
        {
            try
            {
                // Loads the full login record for LoginID using the Login table's column names.
                // Its p_L_Status, not the row status from the stored procedure, selects the branch
                // below.
                PELRORIO_Login_Info p_udtLoginInfo = new PELRORIO_Login_Info(LoginID, "E", oLoginTableColumnNames);
                // The configured limit is converted with Val and rounded. A value that converts to
                // zero or below, such as non-numeric text, falls back to 15 days; for example,
                // "30" gives 30 and "abc" gives 0 and therefore 15.
                int AllowedDormancyInDays = (int)(Math.Round(Conversion.Val(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LoginDormantPeriodInDays", 0, "Backend"))));
                if (AllowedDormancyInDays <= 0)
                    AllowedDormancyInDays = 15;
                switch (Strings.UCase(p_udtLoginInfo.p_L_Status))
                {
                    // For status N, dormancy is measured from the last password change date, which
                    // is stored encrypted and is decrypted before parsing. If the stored field is
                    // blank or does not decrypt to a date, the login is not treated as dormant.
                    case "N":
                        {
                            string LastPasswordChangeDate = Core_String.RemoveEscapeCharacter((new PELRORIO_ENCRYPT_DECRYPT()).Decrypt(p_udtLoginInfo.p_L_Password_ChangeDate));
                            if (Strings.Len(Strings.Trim(p_udtLoginInfo.p_L_Password_ChangeDate)) > 0 & Information.IsDate(LastPasswordChangeDate))
                            {
                                intDateDiff = (int)Math.Round(Conversion.Val(DateAndTime.DateDiff("d", Conversions.ToDate(LastPasswordChangeDate), ServerDateTime, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1)));
                                // The limit is exclusive: with 15 allowed days, 16 days since the
                                // change returns true and exactly 15 days returns false.
                                if (intDateDiff > 0 & AllowedDormancyInDays > 0 && intDateDiff > AllowedDormancyInDays)
                                {
                                    return true;
                                }
                            }
                            break;
                        }

                    // Status E is delegated to CheckDormancyForExistingUsers; every other status
                    // falls through and returns false.
                    case "E":
                        {
                            return CheckDormancyForExistingUsers(p_udtLoginInfo, AllowedDormancyInDays, ServerDateTime, ref intDateDiff);
                        }
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Identify if the configured user dormancy period exceeded for the user given as input
        /// </summary>
        /// <remarks></remarks>
        private bool CheckDormancyForExistingUsers(PELRORIO_Login_Info p_udtLoginInfo, int AllowedDormancyInDays, DateTime ServerDateTime, ref int intDateDiff)
        {
            try
            {
                // The status is checked again here, and the last login time comes from
                // PelroRio_Login_Entity_Manager. If that time does not parse as a date, the method
                // returns false and leaves intDateDiff unchanged.
                if (p_udtLoginInfo.p_L_Status.Trim().ToUpper() == "E" && DateTime.TryParse(new PelroRio_Login_Entity_Manager(p_udtLoginInfo.p_L_Id).LoginTime, out DateTime lastLoginTime))
                {
                    PELRORIO_LSS_DB objLSSDB = new PELRORIO_LSS_DB();
                    DateTime? lastLoginStatusReactivatedTime = objLSSDB.GetLastLoginStatusReactivatedDateTime(p_udtLoginInfo.p_L_Id);
                    // A reactivation later than the last login restarts the count from the
                    // reactivation time. Example: a last login 40 days ago, a reactivation 10 days
                    // ago and a 15-day limit give intDateDiff 10, so the login is not dormant;
                    // with no reactivation record the count would be 40 and dormant.
                    if (lastLoginStatusReactivatedTime !=  null && DateTime.Compare(((DateTime?)lastLoginStatusReactivatedTime).GetValueOrDefault(), lastLoginTime) > 0)
                    {
                        intDateDiff = (int)Math.Round(Conversion.Val(DateAndTime.DateDiff("d", lastLoginStatusReactivatedTime, ServerDateTime, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1)));
                    }
                    else
                    {
                        intDateDiff = (int)Math.Round(Conversion.Val(DateAndTime.DateDiff("d", lastLoginTime, ServerDateTime, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1)));
                    }
                    // Uses the same exclusive comparison as the status N branch.
                    if (intDateDiff > 0 && AllowedDormancyInDays > 0 && intDateDiff > AllowedDormancyInDays)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Applies the change through PELRORIO_LoginStatus_DB.OverrideLoginStatus on the accessor
        /// passed in, so it runs inside the caller's open transaction. It returns false before any
        /// database work when any of the four identifying strings is null or empty.
        /// </summary>
        private bool UpdateLoginStatus(string LoginUserID, string LoginGroupID, string CurrentLoginStatus, string NewLoginStatus, string Reason, string AuditActionBy, string CurrentHostName, string CurrentHostIPAddress, string CurrentHostOSName, int AuditActionHomeEntityID, string ApplicationMode, string ApplicationStartupPath, DateTime UserSessionStartedAt, PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDBAccessor, Logger oLogger)
        {
            try
            {
                // string.Compare against an empty string is zero for an empty value and negative
                // for null, so each "<= 0" test rejects null or empty input.
                if (string.Compare(LoginUserID, "") <= 0 || string.Compare(LoginGroupID, "") <= 0 || string.Compare(CurrentLoginStatus, "") <= 0 || string.Compare(NewLoginStatus, "") <= 0)
                    return false;
                // Creates its own accessor only when none is passed; DeactivateDormantLogins
                // always passes the accessor that holds its transaction.
                if (Information.IsNothing(oDBAccessor))
                {
                    oDBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }                
                PelroRio.BO.LSSLIB.PELRORIO_LoginStatus_DB oLoginStatusDB = new PELRORIO_LoginStatus_DB();
                var functionReturnValue = false;
                functionReturnValue = oLoginStatusDB.OverrideLoginStatus(LoginUserID, LoginGroupID, CurrentLoginStatus, NewLoginStatus, Reason, AuditActionBy, AuditActionHomeEntityID, CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, oDBAccessor);                
                if (!functionReturnValue)
                    oLogger.LogInformationMessage(LoginUserID + "'s login status unchanged from " + CurrentLoginStatus + " to " + NewLoginStatus);
                return functionReturnValue;
            }
            catch (Exception ex)
            {
                // Errors are wrapped and rethrown; in DeactivateDormantLogins the per-row handler
                // logs them and rolls back that login's transaction.
                throw new Exception("Error occurred while changing login status!", ex);
            }
        }
        
        /// <summary>
        ///  Convert the String Array Into "," seperated QS
        /// </summary>
        /// <param name="sValArr"> String Array</param>
        /// <returns cref="QSWithCommaSep"> "," seperated QS</returns>
        private string CSVOfQS(string[] sValArr)
        {
            // Wraps each value in single quotes and joins the values with commas: {"A","B"} gives
            // 'A','B', and an empty array gives an empty string.
            string QSWithCommaSep = string.Empty;
            // CMA is empty for the first value and a comma for the rest, so the result has no
            // leading separator.
            string CMA = "";
            foreach (string sVal in sValArr)
            {
                QSWithCommaSep = QSWithCommaSep + CMA + "'" + sVal + "'";
                CMA = ",";
            }
            return QSWithCommaSep;
        }
    }
}
