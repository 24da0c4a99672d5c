/*
 * Handles the checker's approval of a proposed user-details edit, plus several reads against the
 * common database: login sessions, registered applications, group administrators and authorizers,
 * group user counts and user existence. PerformCheckerActionOnUserDetailsEdit opens one
 * transaction and passes its accessor to GetEditedUserDetailsProposalData and UpdateCheckerStatus,
 * so the proposal read and the checker stamp share it. DB_Update_Login is then called, while that
 * transaction is still open, to apply an approved edit. Both proposal steps match on proposal ID
 * plus the proposal timestamp, so a proposal changed by someone else matches no row and the whole
 * action rolls back. DB_ValidateLoginSession depends on SetUserLoginSessionDetails to find an
 * active session before judging it by date; the remaining methods each create their own accessor
 * and run a single query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

#pragma warning disable IDE1006 // Naming Styles
#pragma warning disable CA1303 // Do not pass literals as localized parameters
#pragma warning disable CA1305 // Specify IFormatProvider
#pragma warning disable CA1031 // Do not catch general exception types
#pragma warning disable CA1502 // Avoid excessive complexity
#pragma warning disable CA1716 // Identifiers should not match keywords
#pragma warning disable CA1307 // Specify StringComparison for clarity
namespace PelroRio.BO.LSSLIB
{
    internal partial class PELRORIO_LSS_DB
    {
        /// <summary>
        /// Records the checker's name, remark, IP and approval status on the maker proposal row,
        /// with Checker_ActionAt taken from the database server clock through GetDate(). Returns
        /// true only when exactly one row was updated. Any other count is logged and returned as
        /// false rather than thrown, so deciding whether to roll back is left to the caller.
        /// </summary>
        private bool UpdateCheckerStatus(string Checker_Name, string Checker_Remark, string Checker_Response_IP, string Checker_APR_Status, string Proposal_ID, byte[] ProposalTimestamp, IFINIQDBAccess oDBAccessor)
        {
            bool getRetVal_UpdateCheckerStatus;
            StringBuilder sb = default;
            IDbDataParameter[] _backing_PARM = new IDbDataParameter[6];
            try
            {
                int intRowsUpdated = 0;
                sb = new StringBuilder();
                // The ROWLOCK table hint asks SQL Server to lock only the affected row rather than
                // a page or the whole table.
                sb.Append("UPDATE Login_Maker WITH(ROWLOCK) ");
                sb.Append(" SET ");
                sb.Append(" Checker_ActionBy = @Checker_ActionBy ");
                sb.Append(", Checker_ActionAt= GetDate()");
                sb.Append(", Checker_Remark= @Checker_Remark ");
                sb.Append(", Checker_Response_IP = @Checker_Response_IP ");
                sb.Append(", APR_Status = @APR_Status ");
                sb.Append(" WHERE Checker_Proposal_ID = @Checker_Proposal_ID ");
                // Matching on the timestamp as well as the ID makes this an optimistic concurrency
                // check: a proposal edited after the caller read it has a different timestamp,
                // updates zero rows and makes the method return false.
                sb.Append(" AND ProposalTimestamp = @PTS ");
                // With no accessor supplied a new one is created, and the update then does not
                // join any transaction the caller holds; PerformCheckerActionOnUserDetailsEdit
                // always supplies its own accessor.
                if (oDBAccessor == null)
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                _backing_PARM[0] = oDBAccessor.GetINParameter("@Checker_ActionBy", Checker_Name, DbType.String);
                _backing_PARM[1] = oDBAccessor.GetINParameter("@Checker_Remark", Checker_Remark, DbType.String);
                _backing_PARM[2] = oDBAccessor.GetINParameter("@Checker_Response_IP", Checker_Response_IP, DbType.String);
                _backing_PARM[3] = oDBAccessor.GetINParameter("@APR_Status", Checker_APR_Status, DbType.String);
                _backing_PARM[4] = oDBAccessor.GetINParameter("@Checker_Proposal_ID", Proposal_ID, DbType.String);
                // The timestamp goes in as a binary object parameter, so the stored bytes are
                // compared exactly as the caller received them.
                _backing_PARM[5] = oDBAccessor.GetINObjectParameter("@PTS", ProposalTimestamp, DbType.Binary);
                oDBAccessor.ExecuteSQL(sb.ToString(), _backing_PARM, ref intRowsUpdated);
                // For example, a count of 0 (stale timestamp or unknown ID) or of 2 (duplicate
                // rows) is only logged here; the return below then reports false.
                if (intRowsUpdated != 1)
                {
                    modLSSCommon.WriteErrorLog("Maker proposal count updated for the given proposal id ("
                        + Proposal_ID + ") is (" + intRowsUpdated + "). Checker action will fail to complete!");
                    modLSSCommon.WriteErrorLog("Reason could be any of 1). Proposal updated by another user. 2). Invalid proposal id.");
                }
                getRetVal_UpdateCheckerStatus = (intRowsUpdated == 1);
                return getRetVal_UpdateCheckerStatus;
            }
            catch (Exception errexcep)
            {
                // Rethrown unchanged so the caller's catch block can roll back its transaction.
                throw;
            }
            finally
            {
                sb = null;
                _backing_PARM = null;
            }
        }

        /// <summary>
        /// Loads the pending ('P') update proposal of subtype EDITUSER that matches the ID and
        /// timestamp, joined to the login table so the user must already exist there. The first
        /// matching row is copied into the ref arguments. Returns false, leaving the refs
        /// untouched, when nothing matches. Otherwise it returns true only when both login ID and
        /// group ID are non-empty.
        /// </summary>
        private bool GetEditedUserDetailsProposalData(long Proposal_ID, byte[] ProposalTimeStamp, ref string Ref_LoginID, ref string Ref_GroupID, ref string Ref_IP_Address, ref string Ref_Host, ref string Ref_External_ID, ref string Ref_Primary_Email_Address, ref string Ref_Secondary_Email_Address, ref string Ref_Primary_Phone_Number, ref string Ref_Secondary_Phone_Number, ref string Ref_L_LogonHoursBitmap, ref string Ref_L_Login_ADDomain, ref string Ref_DepartmentName, ref bool Ref_AutoCreateRM, ref string Ref_Region, ref bool Ref_MFARequired, IFINIQDBAccess oDBAccessor)
        {
            bool getRetVal_GetEditedUserDetailsProposalData;
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Select LM.l_Id [UserID]");
                sb.Append(",LM.U_Id [UserGroupID]");
                sb.Append(",LM.IP_Address");
                sb.Append(",LM.Host");
                sb.Append(",LM.External_ID");
                sb.Append(",LM.Primary_Email_Address");
                sb.Append(",LM.Secondary_Email_Address");
                sb.Append(",LM.Primary_Phone_Number");
                sb.Append(",LM.Secondary_Phone_Number");
                sb.Append(",LM.L_LogonHoursBitmap");
                sb.Append(",LM.L_Login_ADDomain");
                // Optional columns are added to the select list only when GetLoginTableColumns
                // reports them, so the same query runs against login tables with or without those
                // columns.
                var CheckDeptName = GetLoginTableColumns();
                if(CheckDeptName.Contains("DeptName"))
                    sb.Append(",LM.DeptName");
                if (CheckDeptName.Contains("AutoCreateRM"))
                    sb.Append(",LM.AutoCreateRM");
                if (CheckDeptName.Contains("Region"))
                    sb.Append(",LM.Region");
                if (CheckDeptName.Contains("MFARequired"))
                    sb.Append(",LM.MFARequired");
                sb.Append(" FROM  ");
                // Both tables are prefixed with the common database name in SQL Server's
                // database..table form, so the query names that database explicitly rather than
                // relying on the connection's default.
                sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login_Maker LM WITH(NOLOCK),");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login L WITH(NOLOCK) ");
                sb.Append(" Where LM.Maker_IUDType='U' ");
                sb.Append(" AND LM.APR_Status = 'P' ");
                sb.Append(" AND LM.L_ID = L.L_ID ");
                // The subtype is bound as the text of MakerIUDSubType.EDITUSER, so only edit-user
                // proposals match, not other kinds of update proposals for the same login.
                sb.Append(" AND LM.Maker_IUDSubType = @Maker_IUDSubType");
                sb.Append(" AND LM. Checker_Proposal_ID = @ProposalID ");
                sb.Append(" AND LM.ProposalTimeStamp = @PTS ");
                // The caller's accessor is used when given, so this read runs on the same accessor
                // as the later update; otherwise a new one is created.
                if (oDBAccessor == null)
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> lstIDBParams = new List<IDbDataParameter>();
                lstIDBParams.Add(oDBAccessor.GetINParameter("@Maker_IUDSubType", MakerIUDSubType.EDITUSER.ToString(), DbType.String));
                // The numeric proposal ID is sent as a string parameter, matching how
                // UpdateCheckerStatus binds the same column.
                lstIDBParams.Add(oDBAccessor.GetINParameter("@ProposalID", Conversions.ToString(Proposal_ID), DbType.String));
                lstIDBParams.Add(oDBAccessor.GetINObjectParameter("@PTS", ProposalTimeStamp, DbType.Binary));
                DataTable dt = oDBAccessor.GetDataTable(sb.ToString(), lstIDBParams.ToArray());
                lstIDBParams = null;
                sb = null;
                // A null table and an empty table are treated alike: both mean the proposal is
                // gone, already actioned, or carries a different timestamp.
                if (dt == null || dt.Rows.Count <= 0)
                {
                    modLSSCommon.WriteErrorLog("No maker proposal found for the given proposal id (" + Conversions.ToString(Proposal_ID) + "). Checker action will fail to complete!");
                    modLSSCommon.WriteErrorLog("Reason could be any of 1). Proposal updated by another user. 2). Invalid proposal id.");
                    getRetVal_GetEditedUserDetailsProposalData = false;
                    return getRetVal_GetEditedUserDetailsProposalData;
                }
                else
                {
                    // Only the first row is read; any further rows that match the same ID and
                    // timestamp are ignored.
                    Ref_LoginID = Conversions.ToString(dt.Rows[0].GetRecordValue("UserID"));
                    Ref_GroupID = Conversions.ToString(dt.Rows[0].GetRecordValue("UserGroupID"));
                    Ref_IP_Address = Conversions.ToString(dt.Rows[0].GetRecordValue("IP_Address"));
                    Ref_Host = Conversions.ToString(dt.Rows[0].GetRecordValue("Host"));
                    Ref_External_ID = Conversions.ToString(dt.Rows[0].GetRecordValue("External_ID"));
                    Ref_Primary_Email_Address = Conversions.ToString(dt.Rows[0].GetRecordValue("Primary_Email_Address"));
                    Ref_Secondary_Email_Address = Conversions.ToString(dt.Rows[0].GetRecordValue("Secondary_Email_Address"));
                    Ref_Primary_Phone_Number = Conversions.ToString(dt.Rows[0].GetRecordValue("Primary_Phone_Number"));
                    Ref_Secondary_Phone_Number = Conversions.ToString(dt.Rows[0].GetRecordValue("Secondary_Phone_Number"));
                    Ref_L_LogonHoursBitmap = Conversions.ToString(dt.Rows[0].GetRecordValue("L_LogonHoursBitmap"));
                    Ref_L_Login_ADDomain = Conversions.ToString(dt.Rows[0].GetRecordValue("L_Login_ADDomain"));
                    Ref_DepartmentName = Conversions.ToString(dt.Rows[0].GetRecordValue("DeptName"));
                    Ref_AutoCreateRM = Conversions.ToBoolean(dt.Rows[0].GetRecordValue("AutoCreateRM"));
                    Ref_Region = Conversions.ToString(dt.Rows[0].GetRecordValue("Region"));
                    // MFARequired is parsed with bool.TryParse, so any text other than "true" or
                    // "false" (in any case) leaves Ref_MFARequired false instead of raising an
                    // error.
                    bool.TryParse(Conversions.ToString(dt.Rows[0].GetRecordValue("MFARequired")), out Ref_MFARequired);
                    // CompareString against an empty string is greater than zero only for a
                    // non-empty value. For example, login "U100" with group "" gives false, and
                    // the checker action then rolls back.
                    getRetVal_GetEditedUserDetailsProposalData = Operators.CompareString(Ref_LoginID, "", false) > 0 && Operators.CompareString(Ref_GroupID, "", false) > 0;
                    return getRetVal_GetEditedUserDetailsProposalData;
                }
            }
            catch (Exception errexcep)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the whole checker decision in one transaction: read the pending edit, stamp the
        /// checker fields, and for status "A" write the edited details through DB_Update_Login
        /// before committing. Each failing step rolls back and returns false. An exception rolls
        /// back and is rethrown. Any status other than "A" only records the decision and then
        /// commits.
        /// </summary>
        internal bool PerformCheckerActionOnUserDetailsEdit(string Checker_Name, string Checker_Remark, int CheckerUserHomeEntityID, string Checker_Response_IP, string Checker_APR_Status, long Proposal_ID, string CurrentHostName, byte[] ProposalTimeStamp, string UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath, string CurrentHostOSName)
        {
            bool getRetVal_PerformCheckerActionOnUserDetailsEdit;
            IFINIQDBAccess oDBAccessor = null;
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Root TXN 
                oDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                PELRORIO_Login_Info oLoginInfo;
                string Ref_LoginID = string.Empty;
                string Ref_GroupID = string.Empty;
                string Ref_IP_Address = string.Empty;
                string Ref_Host = string.Empty;
                string Ref_External_ID = string.Empty;
                string Ref_Primary_Email_Address = string.Empty;
                string Ref_Secondary_Email_Address = string.Empty;
                string Ref_Primary_Phone_Number = string.Empty;
                string Ref_Secondary_Phone_Number = string.Empty;
                string Ref_L_LogonHoursBitmap = string.Empty;
                string Ref_L_Login_ADDomain = string.Empty;
                string Ref_DepartmentName = string.Empty;
                bool Ref_AutoCreateRM = false;
                string Ref_Region = string.Empty;
                bool Ref_MFARequired = false;
                // This switch has only a false case, so a true result falls through to the update
                // step. The shared accessor makes the read part of the open transaction.
                switch (GetEditedUserDetailsProposalData(Proposal_ID, ProposalTimeStamp, ref Ref_LoginID, ref Ref_GroupID, ref Ref_IP_Address, ref Ref_Host, ref Ref_External_ID, ref Ref_Primary_Email_Address, ref Ref_Secondary_Email_Address, ref Ref_Primary_Phone_Number, ref Ref_Secondary_Phone_Number, ref Ref_L_LogonHoursBitmap, ref Ref_L_Login_ADDomain, ref Ref_DepartmentName, ref Ref_AutoCreateRM, ref Ref_Region, ref Ref_MFARequired, oDBAccessor))
                {
                    case (false):
                        {
                            oDBAccessor.RollBackTransaction(true);
                            getRetVal_PerformCheckerActionOnUserDetailsEdit = false;
                            return getRetVal_PerformCheckerActionOnUserDetailsEdit;
                        }
                }
                // The same timestamp used for the read is used again here. If the row changed in
                // between, zero rows update, the default branch runs and the transaction is rolled
                // back.
                switch (UpdateCheckerStatus(Checker_Name, Checker_Remark, Checker_Response_IP, Checker_APR_Status, Conversions.ToString(Proposal_ID), ProposalTimeStamp, oDBAccessor))
                {
                    case true:
                        {
                            // The comparison is binary and case-sensitive, so only an upper-case
                            // "A" applies the edit. Any other value, such as "a", skips straight
                            // to the commit with only the checker fields changed.
                            if (Operators.CompareString(Checker_APR_Status, "A", false) == 0)
                            {
                                // The "E" passed with the login id is handed to
                                // PELRORIO_Login_Info as given.
                                oLoginInfo = new PELRORIO_Login_Info(Ref_LoginID, "E");
                                oLoginInfo.p_ExternalID = Ref_External_ID;
                                oLoginInfo.p_Host = Ref_Host;
                                oLoginInfo.p_IP_Address = Ref_IP_Address;
                                oLoginInfo.p_PrimaryEmailAddress = Ref_Primary_Email_Address;
                                oLoginInfo.p_SecondaryEmailAddress = Ref_Secondary_Email_Address;
                                oLoginInfo.p_PrimaryPhone = Ref_Primary_Phone_Number;
                                oLoginInfo.p_SecondaryPhone = Ref_Secondary_Phone_Number;
                                oLoginInfo.p_LogonHoursBitmap = Ref_L_LogonHoursBitmap;
                                oLoginInfo.p_L_Login_ADDomain = Ref_L_Login_ADDomain;
                                oLoginInfo.p_DepartmentName = Ref_DepartmentName;
                                oLoginInfo.p_AutoCreateRM = Ref_AutoCreateRM;
                                oLoginInfo.p_Region = Ref_Region;
                                oLoginInfo.p_MFARequired = Ref_MFARequired;
                                // UserSessionStartedAt is turned into a date with
                                // Conversions.ToDate, which throws on text it cannot parse. That
                                // throw reaches the catch block below, which rolls back and
                                // rethrows.
                                switch (DB_Update_Login("Login", oLoginInfo, Checker_Name, CurrentHostName, Checker_Response_IP, CurrentHostOSName, CheckerUserHomeEntityID, Conversions.ToDate(UserSessionStartedAt), ApplicationMode, ApplicationStartupPath) == Database_Transaction_Response.Db_Successful)
                                {
                                    case false:
                                        {
                                            oDBAccessor.RollBackTransaction(true);
                                            getRetVal_PerformCheckerActionOnUserDetailsEdit = false;
                                            return getRetVal_PerformCheckerActionOnUserDetailsEdit;
                                        }
                                }
                            }
                            // The commit is reached only after the checker stamp succeeded and,
                            // for "A", after DB_Update_Login reported Db_Successful.
                            oDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                            getRetVal_PerformCheckerActionOnUserDetailsEdit = true;
                            return getRetVal_PerformCheckerActionOnUserDetailsEdit;
                        }
                    // Reached when UpdateCheckerStatus returns false, i.e. it did not update
                    // exactly one row.
                    default:
                        {
                            oDBAccessor.RollBackTransaction(true);
                            getRetVal_PerformCheckerActionOnUserDetailsEdit = false;
                            return getRetVal_PerformCheckerActionOnUserDetailsEdit;
                        }
                }
            }
            catch (Exception errexcep)
            {
                // The accessor is null when creating it is what threw, and then there is no
                // transaction to roll back.
                if (oDBAccessor != null)
                {
                    oDBAccessor.RollBackTransaction(true);
                }
                throw;
            }
        }

        /// <summary>
        /// Looks up Login_Time of an active session for a login that is active and not in status
        /// 'D'. When a non-blank session ID is given, that ID must also match UserSecurityToken.
        /// Results come back through the refs, which are reset first to null and false. They are
        /// set only when the scalar result parses as a DateTime.
        /// </summary>
        private void SetUserLoginSessionDetails(string LoginID, string SessionID, ref DateTime? LoginTime, ref bool HasValidSession)
        {
            try
            {
                LoginTime = null;
                HasValidSession = false;
                // A session ID that is empty or only whitespace, such as "   ", turns the token
                // check off, and the query then matches on the login ID alone.
                bool checkValidUserSessionToken = !string.IsNullOrEmpty(SessionID) && SessionID.Trim().Length > 0;
                StringBuilder sb = new StringBuilder();
                sb.Append(" SELECT LD.Login_Time ");
                sb.Append(" FROM LoginDetails LD WITH (NOLOCK)");
                sb.Append(" INNER JOIN LOGIN L WITH (NOLOCK)");
                sb.Append(" ON LD.Login_Id = L.L_Id");
                sb.Append("     AND L.Active = 1");
                sb.Append(" 	AND L.L_Status <> 'D'");
                sb.Append(" WHERE (Login_Id = @LoginID)");
                sb.Append(" 	AND (ActiveSession = 1)");
                // This clause and the @UserSecurityToken parameter added below depend on the same
                // flag, so the SQL text and its parameters always stay in step.
                if (checkValidUserSessionToken)
                {
                    sb.Append(" 	AND (UserSecurityToken = @UserSecurityToken)");
                }
                IFINIQDBAccess Accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> idbParamsList = new List<IDbDataParameter>();
                idbParamsList.Add(Accessor.GetINParameter("@LoginID", LoginID, DbType.String));
                if (checkValidUserSessionToken)
                {
                    idbParamsList.Add(Accessor.GetINParameter("@UserSecurityToken", SessionID, DbType.String));
                }
                // ExecuteScalar yields the first column of the first row; if the login has several
                // active sessions, only one login time comes back.
                object loginDateObject = Accessor.ExecuteScalar(sb.ToString(), idbParamsList.ToArray(), null);
                // A null result means no active session matched, so the session is reported
                // invalid.
                if (loginDateObject == null)
                {
                    HasValidSession = false;
                    LoginTime = null;
                }
                else
                {
                    DateTime loginDateTime;
                    // The value goes through a string and DateTime.TryParse; if parsing fails,
                    // HasValidSession stays false and LoginTime stays null.
                    HasValidSession = DateTime.TryParse(Conversions.ToString(loginDateObject), out loginDateTime);
                    if (HasValidSession)
                    {
                        LoginTime = loginDateTime;
                    }
                }
            }
            catch (Exception errexcep)
            {
                throw;
            }
        }

        /// <summary>
        /// Always returns true when no exception occurs; the verdict is carried in
        /// O_UdtLoginSession. No matching session gives Terminated. If
        /// ClientServerDateMismatchAllowed is set, any existing session is Valid. Otherwise the
        /// session is Valid when its login date equals today's date and Expired when it does not,
        /// e.g. a session that logged in yesterday comes back Expired.
        /// </summary>
        internal bool DB_ValidateLoginSession(string I_strLoginId, string SessionID, ref PelroRioLoginSessionState O_UdtLoginSession)
        {
            bool getRetVal_DB_ValidateLoginSession;
            DateTime? sessionDateTime = null;
            bool isValidSession = false;
            try
            {
                SetUserLoginSessionDetails(I_strLoginId, SessionID, ref sessionDateTime, ref isValidSession);
                if (!isValidSession)
                {
                    O_UdtLoginSession = PelroRioLoginSessionState.Terminated;
                    getRetVal_DB_ValidateLoginSession = true;
                    return getRetVal_DB_ValidateLoginSession;
                }
                // This setting is checked only after the existence check, so even with mismatched
                // dates allowed, a missing session is still Terminated.
                if (LSS_PARAM.Instance().ClientServerDateMismatchAllowed)
                {
                    O_UdtLoginSession = PelroRioLoginSessionState.Valid;
                    getRetVal_DB_ValidateLoginSession = true;
                    return getRetVal_DB_ValidateLoginSession;
                }
                if (sessionDateTime.HasValue)
                {
                    // Both sides are strings produced by Core_Date and compared exactly, so the
                    // result depends only on whether those two strings are identical.
                    if (Operators.CompareString(Core_Date.PelroRioDate(sessionDateTime.Value), Core_Date.PelroRioCurrentDate(), false) == 0)
                    {
                        O_UdtLoginSession = PelroRioLoginSessionState.Valid;
                    }
                    else
                    {
                        O_UdtLoginSession = PelroRioLoginSessionState.Expired;
                    }
                    getRetVal_DB_ValidateLoginSession = true;
                    return getRetVal_DB_ValidateLoginSession;
                }
                O_UdtLoginSession = PelroRioLoginSessionState.Terminated;
                getRetVal_DB_ValidateLoginSession = true;
                return getRetVal_DB_ValidateLoginSession;
            }
            catch (Exception errexcep)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the values of one caller-named column from Registeration for rows whose
        /// App_Misc2 is null, or is 'YES' or empty after upper-casing. For example, 'yes' and 'Yes'
        /// both qualify. Values come back in the order the reader returns them.
        /// </summary>
        internal List<string> GetRegisteredAppFieldData(string I_strFieldName)
        {
            IDataReader MyReader = null;
            List<string> lstAccounts = null;
            try
            {
                IFINIQDBAccess accessdb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                lstAccounts = new List<string>();
                string Sql_Sel = "SELECT " + I_strFieldName + " FROM Registeration " + DB_Com_Methods.WNLC();
                Sql_Sel = Sql_Sel + " WHERE ( App_Misc2 IS NULL ) OR (UPPER(App_Misc2) IN ('YES',''))";

                // CommandBehavior.CloseConnection makes closing the reader in the finally block
                // close its database connection as well.
                MyReader = accessdb.GetDataReader(Sql_Sel, CommandBehavior.CloseConnection);

                while (MyReader.Read())
                {
                    // Only column 0 is read, and it is read as a string.
                    lstAccounts.Add(MyReader.GetString(0));
                }
            }
            catch (Exception errexcep)
            {
                throw;
            }
            finally
            {
                // The reader is still null if getting the accessor or running the query threw, so
                // it is closed only when it exists.
                if (!Information.IsNothing(MyReader))
                {
                    MyReader.Close();
                }

                MyReader = null;
            }
            return lstAccounts;
        }

        /// <summary>
        /// Archive User Security Related Tables
        /// </summary>
        /// <param name="UserSessionToken">Token of the user whose security data is archived</param>
        /// <param name="FailMessage">Receives the error message when archiving fails</param>
        /// <returns>Success flag returned by the archive procedure</returns>
        public bool ArchiveApplicationSecurityData(string UserSessionToken, ref string FailMessage)
        {
            // Unlike the other methods here, this one does not rethrow. On error it returns false
            // and puts the innermost exception message in FailMessage. Otherwise the result is the
            // stored procedure's @SuccessFlag output, and false when that output is null or
            // DBNull.
            bool getRetVal_ArchiveAuditLogDetails = false;
            IFINIQDBAccess accessdb;
            List<IDbDataParameter> idbParamsList;
            IDbDataParameter successParam;
            try
            {
                getRetVal_ArchiveAuditLogDetails = false;
                FailMessage = string.Empty;
                accessdb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                idbParamsList = new List<IDbDataParameter>();
                idbParamsList.Add(accessdb.GetINParameter("@UserToken", UserSessionToken, DbType.String));
                // The output parameter is added to the list and also kept in successParam, so its
                // value can be read after the procedure has run.
                successParam = accessdb.GetOUTParameter("@SuccessFlag", 100, DbType.Boolean);
                idbParamsList.Add(successParam);
                accessdb.ExecuteStoredProc("PelroRio_Archive_User_Application_Security_Data", idbParamsList.ToArray());
                if (!Information.IsNothing(successParam) && !Information.IsDBNull(RuntimeHelpers.GetObjectValue(successParam.Value)))
                {
                    getRetVal_ArchiveAuditLogDetails = Conversions.ToBoolean(successParam.Value);
                }
            }
            catch (Exception errexcep)
            {
                // GetBaseException returns the innermost exception, so FailMessage holds the root
                // error message rather than that of an outer wrapper exception.
                FailMessage = errexcep.GetBaseException().Message;
            }
            return getRetVal_ArchiveAuditLogDetails;
        }

        /// <summary>
        /// Returns a table with a row whose GroupID is blank and whose EntityID is the caller's
        /// entity, plus one row for each Users record in that entity with role 'GrpAdm'. For
        /// example, entity 5 with groups G1 and G2 yields ('', 5), (G1, 5) and (G2, 5). UNION ALL
        /// keeps every row, and the query gives no ORDER BY.
        /// </summary>
        internal DataTable GetAllGroupLevelAdministrators(int LoggedInUserHomeEntityID)
        {
            DataTable getRetVal_GetAllGroupLevelAdministrators;
            StringBuilder sb;
            try
            {
                sb = new StringBuilder();
                sb.Append(" (SELECT '' As GroupID ");
                // The entity ID is an int written directly into the SQL as a number, here and in
                // the WHERE clause below.
                sb.Append(", ").Append(Conversions.ToString(LoggedInUserHomeEntityID) + " As [EntityID])");
                sb.Append(" UNION ALL ");
                sb.Append(" SELECT U.U_ID AS GroupID  ");
                sb.Append(" ,U.Users_Entity_Id [EntityID]");
                sb.Append(" FROM ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Users U ").Append(DB_Com_Methods.WNLC());
                sb.Append(" WHERE Users_Entity_ID = ").Append(LoggedInUserHomeEntityID);
                sb.Append(" AND ROLE = 'GrpAdm'");
                getRetVal_GetAllGroupLevelAdministrators = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(sb.ToString());
                return getRetVal_GetAllGroupLevelAdministrators;
            }
            catch (Exception errexcep)
            {
                throw;
            }
            finally
            {
                sb = null;
            }
        }

        /// <summary>
        /// Built the same way as GetAllGroupLevelAdministrators; the only difference is the role
        /// filter 'GrpAut', which selects authorizer groups instead of administrator groups.
        /// </summary>
        internal DataTable GetAllGroupLevelAuthorizers(int LoggedInUserHomeEntityID)
        {
            DataTable getRetVal_GetAllGroupLevelAuthorizers;
            StringBuilder sb;
            try
            {
                sb = new StringBuilder();
                sb.Append(" (SELECT '' As GroupID ");
                sb.Append(", ").Append(Conversions.ToString(LoggedInUserHomeEntityID) + " As [EntityID])");
                sb.Append(" UNION ALL ");
                sb.Append(" SELECT U.U_ID AS GroupID  ");
                sb.Append(" ,U.Users_Entity_Id [EntityID]");
                sb.Append(" FROM ");
                sb.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Users U ").Append(DB_Com_Methods.WNLC());
                sb.Append(" WHERE Users_Entity_ID = ").Append(LoggedInUserHomeEntityID);
                sb.Append(" AND ROLE = 'GrpAut'");
                getRetVal_GetAllGroupLevelAuthorizers = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(sb.ToString());
                return getRetVal_GetAllGroupLevelAuthorizers;
            }
            catch (Exception errexcep)
            {
                throw;
            }
            finally
            {
                sb = null;
            }
        }

        /// <summary>
        /// Gets the Count of entire users that belongs to a given group
        /// </summary>
        internal int GetUserCountInGroup(string GroupID)
        {
            // Counts login IDs with the given group across both Login and NewLogin. Because UNION
            // ALL keeps duplicates, a login in both tables is counted twice. For example, 3 rows
            // in Login and 2 in NewLogin, one of them shared, gives 5.
            int getRetVal_GetUserCountInGroup;
            StringBuilder sb;
            IDbDataParameter[] _backing_Parms = new IDbDataParameter[2];
            sb = new StringBuilder();
            sb.Append("SELECT COUNT(*) ");
            sb.Append("FROM ( ");
            sb.Append("	SELECT L_ID ");
            sb.Append("	FROM LOGIN WITH(NOLOCK)");
            sb.Append("	WHERE U_Id = @GroupID ");
            sb.Append("	UNION ALL ");
            sb.Append("	SELECT L_ID ");
            sb.Append("	FROM NewLogin WITH(NOLOCK)");
            sb.Append("	WHERE U_Id = @GroupID ");
            sb.Append("	) A ");
            IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            // The same named parameter serves both @GroupID references in the query.
            _backing_Parms[0] = accessor.GetINParameter("@GroupID", GroupID, DbType.String);
            getRetVal_GetUserCountInGroup = accessor.ExecuteIntegerScalar(sb.ToString(), _backing_Parms);
            return getRetVal_GetUserCountInGroup;
        }

        /// <summary>
        /// Returns whether the login ID exists in the chosen table or tables. For Both, UNION
        /// removes duplicates, so a login present in both tables still gives a count of 1. Any
        /// count above zero means true.
        /// </summary>
        internal bool CheckUserExists(string LoginID, LoginTables eLoginTable, IFINIQDBAccess oDBAccessor = null)
        {
            string Sql = "";
            string getRetVal_CheckUserExists = "";
            try
            {
                switch (eLoginTable)
                {
                    case LoginTables.Login:
                        {
                            Sql = " Select Count(*) FROM Login " + DB_Com_Methods.WNLC() + " Where L_ID = @LoginID";
                            break;
                        }

                    case LoginTables.NewLogin:
                        {
                            Sql = " Select Count(*) FROM NewLogin " + DB_Com_Methods.WNLC() + " Where L_ID = @LoginID";
                            break;
                        }

                    case LoginTables.Both:
                        {
                            Sql = " SELECT Count(*) FROM (";
                            Sql = Sql + " SELECT L_ID FROM NewLogin " + DB_Com_Methods.WNLC() + " WHERE ";
                            Sql = Sql + " L_ID = @LoginID ";
                            Sql = Sql + " UNION ";
                            Sql = Sql + " SELECT L_ID FROM Login " + DB_Com_Methods.WNLC() + " WHERE ";
                            Sql = Sql + " L_ID = @LoginID ";
                            Sql = Sql + " ) L";
                            break;
                        }
                }

                // A caller's accessor is used as given; otherwise a new one is created for this
                // single query.
                if (Information.IsNothing(oDBAccessor))
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] loginParams = new IDbDataParameter[] { oDBAccessor.GetINParameter("@LoginID", LoginID, DbType.String) };
                // The bool result is stored as "True" or "False" text, and the return statement
                // below converts that text back to a bool.
                getRetVal_CheckUserExists = Conversions.ToString((oDBAccessor.ExecuteIntegerScalar(Sql, loginParams) > 0));
            }
            catch (Exception errexcep)
            {
                throw;
            }
            return Conversions.ToBoolean(getRetVal_CheckUserExists);
        }
    }

}
