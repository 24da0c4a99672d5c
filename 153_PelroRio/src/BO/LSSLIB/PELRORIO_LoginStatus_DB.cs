/*
 * Reads and maintains the StatusMaster code table and user login statuses in the common database,
 * and writes audit records for every change. Status master edits arrive as a DataTable of changed
 * rows, which are replayed inside one transaction through AddStatus or ModifyStatus, each of which
 * first writes a StatusMaster_Log entry. Login status overrides go through DB_Update_Login_Status,
 * which updates Login and Login_Misc in one batch and then calls the login audit trail and the
 * general audit manager. Under maker-checker, a change is sent as an XML proposal to a stored
 * procedure instead. Methods that receive an accessor from a caller leave commit and rollback to
 * that caller.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Common;
using System.Text;
using System.Collections;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.BO.LSSLIB.XSD;

namespace PelroRio.BO.LSSLIB
{
    /// <summary>
    /// Stateless data-access class with no fields, so each call gets its own accessor from the
    /// factory unless one is passed in.
    /// </summary>
    internal class PELRORIO_LoginStatus_DB
    {
        public PELRORIO_LoginStatus_DB()
        {
        }

        /// <summary>
        /// Returns every StatusMaster row with its columns renamed to Code and Description, and
        /// rethrows any failure.
        /// </summary>
        internal DataTable DB_Get_Status_Master_Table()
        {
            DataTable dt1 = null;
            try
            {
                // The Code and Description aliases are the column names that AddStatus and
                // ModifyStatus later read back from edited rows, so renaming them here breaks
                // those methods.
                string sqlSELECT = "Select Status_Code [Code], Status_Description [Description] " +
                                    "from StatusMaster WITH (NOLOCK)";
                dt1 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(sqlSELECT);
            }
            catch (Exception ex)
            {
                throw;
            }
            return dt1;
        }


        /// <summary>
        /// Applies the added and modified rows of an edited status table as one unit: returns true
        /// after a commit, returns false after a rollback if any row reports failure, and rolls
        /// back and rethrows on an exception.
        /// </summary>
        internal bool DB_Update_Status_Master(DataTable dt_ChangedData, string CurrentHostName, string CurrentHostIPAddress, string CurrentHostOSName, string AuditActionBy, int AuditUserHomeEntityID, DateTime UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath)
        {
            IFINIQDBAccess oDBAccessor = null;
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // One transaction covers every row; the same accessor is handed to AddStatus and
                // ModifyStatus so that their statements and audit rows join it.
                oDBAccessor.BeginTransaction(OnErrorAction.RollBack);

                // Only RowState picks the action, so the caller must pass the table before
                // AcceptChanges, or every row is Unchanged and nothing is written.
                foreach (DataRow dRow in dt_ChangedData.Rows)
                {
                    switch (dRow.RowState)
                    {
                        case DataRowState.Added:
                            {
                                if (!AddStatus(dRow, AuditActionBy, AuditUserHomeEntityID, UserSessionStartedAt, CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, ApplicationMode, ApplicationStartupPath, oDBAccessor))
                                {
                                    // The first failed row ends the loop, and the rollback also
                                    // undoes rows that were already applied, so either all rows
                                    // are saved or none.
                                    oDBAccessor.RollBackTransaction(true);
                                    return false;
                                }

                                break;
                            }
                        case DataRowState.Modified:
                            {
                                if (!ModifyStatus(dRow, CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, AuditActionBy, AuditUserHomeEntityID, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, oDBAccessor))
                                {
                                    oDBAccessor.RollBackTransaction(true);
                                    return false;
                                }

                                break;
                            }

                        // Deleted rows produce no statement, and Unchanged or Detached rows match
                        // no case, so both are passed over silently.
                        case DataRowState.Deleted:
                            {
                                break;
                            }
                    }
                }

                // The commit runs even when no row was applied, for example on an empty table, and
                // true is then returned.
                oDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                return true;
            }
            catch (Exception ex)
            {
                // The accessor is still null when the factory call itself threw, and then there is
                // no transaction to roll back.
                if (!(oDBAccessor is null))
                {
                    oDBAccessor.RollBackTransaction(true);
                }
                throw;
            }
        }

        /// <summary>
        /// Builds the shared SELECT for the login status screen, which ends in an open WHERE clause
        /// so callers can append AND filters and an ORDER BY.
        /// </summary>
        private StringBuilder GetUserLoginStatusMaintenanceSQL()
        {

            StringBuilder sbSQL = new StringBuilder();
            // Both branches return the same column names, UserID, CurrentStatus,
            // CurrentStatusDescription, ProposedStatus, Reason, ProposedStatusDescription,
            // MakerProposedStatus and GroupID, so callers get the same table shape whether
            // maker-checker is on or off.
            if (LSS_PARAM.Instance().UseMakerCheckerForOverridingLoginStatus)
            {
                sbSQL.Append("SELECT V.LoginID [UserID], V.LoginStatus [CurrentStatus], V.Description [CurrentStatusDescription], '' As [ProposedStatus], ");
                // A reason is shown only for users whose current status is D; for any other status
                // the column is an empty string.
                sbSQL.Append(" (Case When V.LoginStatus = 'D' then V.Reason ELSE '' END)  As Reason,   ");
                sbSQL.Append(" '' As [ProposedStatusDescription] ");
                // Turns the pending proposal's L_Status into text: D gives Deactivated, E gives
                // Existing, and any other value, including the NULL from an unmatched join, gives
                // an empty string.
                sbSQL.Append(", CASE ");
                sbSQL.Append("     WHEN LM.L_Status = 'D'");
                sbSQL.Append("         THEN 'Deactivated'");
                sbSQL.Append("     WHEN LM.L_Status = 'E'");
                sbSQL.Append("         THEN 'Existing'");
                sbSQL.Append("     Else ''");
                sbSQL.Append(" END [MakerProposedStatus]");
                sbSQL.Append(" , V.GroupID [GroupID]");
                sbSQL.Append(" FROM vu_LOGIN_STATUS V WITH(NOLOCK)");
                // The outer join keeps users who have no pending proposal; only maker rows that
                // are updates of subtype MLSUR and still have APR_Status P can match.
                sbSQL.Append(" LEFT OUTER JOIN Login_Maker LM WITH(NOLOCK) ON LoginID = LM.L_ID");
                sbSQL.Append(" AND LM.Maker_IUDType = 'U'");
                sbSQL.Append(" AND LM.Maker_IUDSubType = " + Core_String.QuotedString(MakerIUDSubType.MLSUR.ToString()));
                sbSQL.Append(" AND LM.APR_Status = 'P'");
                // The always-true condition lets each caller start its filter with AND without
                // checking whether a WHERE already exists.
                sbSQL.Append(" WHERE 1 = 1");
            }
            else
            {
                // Without maker-checker there is no join, and MakerProposedStatus is a constant
                // empty string.
                sbSQL.Append("SELECT V.LoginID [UserID], V.LoginStatus [CurrentStatus], V.Description [CurrentStatusDescription], '' As [ProposedStatus] ");
                sbSQL.Append(", (Case When V.LoginStatus = 'D' then V.Reason ELSE '' END)  As Reason   ");
                sbSQL.Append(", GroupID [GroupID]");
                sbSQL.Append(", '' As ProposedStatusDescription, '' As [MakerProposedStatus] FROM vu_LOGIN_STATUS V WITH(NOLOCK)");
                sbSQL.Append(" WHERE 1 = 1 ");
            }
            return sbSQL;
        }

        /// <summary>
        /// Returns the status rows of one group, sorted by login ID; any failure is rethrown.
        /// </summary>
        internal DataTable DB_Get_LoginStatus_By_Group(string GroupID)
        {
            StringBuilder sbSQL;
            DataTable dt = null;
            try
            {
                sbSQL = GetUserLoginStatusMaintenanceSQL();
                // The group ID is embedded as a quoted literal through Core_String.QuotedString
                // rather than passed as a parameter.
                sbSQL.Append(" AND GroupID = " + Core_String.QuotedString(GroupID));
                sbSQL.Append(" ORDER BY LoginID ");
                dt = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(sbSQL.ToString());



            }
            catch (Exception ex)
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// Returns the status row of one login ID; the filter is on the view's LoginID, so an
        /// unknown ID gives an empty table rather than an error.
        /// </summary>
        internal DataTable DB_Get_LoginStatus_By_User(string UserID)
        {

            StringBuilder sbSQL;
            DataTable dt = null;
            try
            {
                sbSQL = GetUserLoginStatusMaintenanceSQL();
                sbSQL.Append(" AND LoginID = " + Core_String.QuotedString(UserID));
                sbSQL.Append(" ORDER BY LoginID ");
                dt = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(sbSQL.ToString());



            }
            catch (Exception ex)
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// Inserts one new status code and description from an Added row, using the caller's
        /// accessor and transaction, and reports success through the StatusMaster_Log result.
        /// </summary>
        private bool AddStatus(DataRow dR, string AuditActionBy, int AuditUserHomeEntityID, DateTime UserSessionStartedAt, string CurrentHostName, string CurrentHostIPAddress, string CurrentHostOSName, string ApplicationMode, string ApplicationStartupPath, IFINIQDBAccess oDBAccessor)
        {
            bool Function_Response = default;
            StringBuilder sbSQL = null;
            try
            {
                sbSQL = new StringBuilder();
                sbSQL.Append("INSERT INTO StatusMaster ");
                sbSQL.Append("(Status_Code, Status_Description) ");
                sbSQL.Append("VALUES ");
                sbSQL.Append("(");
                sbSQL.Append(Core_String.QuotedString(DB_Com_Methods.Get_Record_Value(dR, "Code")));
                sbSQL.Append(",");
                sbSQL.Append(Core_String.QuotedString(DB_Com_Methods.Get_Record_Value(dR, "Description")));
                sbSQL.Append(")");
                // The log entry is written first with type I, which sets its sequence to 1 and
                // writes only a new-values row, since no earlier StatusMaster row exists to copy.
                var rpcAudit = DB_InsertUpdate_StatusMaster_AuditTrail(DB_Com_Methods.Get_Record_Value(dR, "Code"), DB_Com_Methods.Get_Record_Value(dR, "Description"), AuditActionBy, AuditUserHomeEntityID, CurrentHostIPAddress, "I", oDBAccessor);
                // The insert result only decides whether the general insert audit is written; it
                // does not affect the return value.
                Function_Response = oDBAccessor.ExecuteSQL(sbSQL.ToString());
                if (Function_Response == true)
                {
                    PELRORIO_Audit_Manager.DB_AddInsertAudit(DBN.CommonDBName, "StatusMaster", DB_Com_Methods.Get_Record_Value(dR, "Status_Code"), CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, AuditActionBy, AuditUserHomeEntityID, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, sbSQL.ToString(), "", oDBAccessor);
                }

                // The return value comes from the log write, so a missing StatusMaster_Log table
                // makes this false and causes the batch in DB_Update_Status_Master to roll back.
                return rpcAudit == Database_Transaction_Response.Db_Successful;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                sbSQL = null;
            }
        }

        /// <summary>
        /// Changes one user's L_STATUS, with an optional reason, dormant reset and Login_Misc
        /// timestamps, then writes the login audit trail and the general update audit, and returns
        /// Db_Successful or DB_Unsuccessful.
        /// </summary>
        private Database_Transaction_Response DB_Update_Login_Status(string LoginID, string OldLoginStatus, string NewLoginStatus, string LoginStatusReason, string AuditActionBy, string CurrentHostName, string CurrentHostIPAddress, string CurrentHostOSName, int AuditActionHomeEntityID, string ApplicationMode, string ApplicationStartupPath, DateTime UserSessionStartedAt, IFINIQDBAccess oDBAccessor = null)
        {
            bool blnStartTransaction = default;
            bool? oldActiveValue = default, newActiveValue = default;
            Database_Transaction_Response response;
            StringBuilder sbSQL = null;
            string userDrmStatusReason = string.Empty;
            try
            {
                // With no accessor given, this method owns a new transaction and must end it
                // itself; a passed accessor leaves commit and rollback to the caller.
                if (oDBAccessor is null)
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    blnStartTransaction = true;
                    oDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                }
                else
                {
                    blnStartTransaction = false;
                }

                var listParams = new System.Collections.Generic.List<IDbDataParameter>();
                // string.Compare returns a positive value only for a non-empty string, and null
                // sorts below an empty string, so a null or empty old status skips the UPDATE
                // while the audit steps below still run.
                if (string.Compare(OldLoginStatus, "") > 0) // Update Only if the Record is Existing
                {
                    sbSQL = new StringBuilder();
                    sbSQL.Append("UPDATE LOGIN WITH(ROWLOCK) SET L_STATUS = @NewLoginStatus");
                    listParams.Add(oDBAccessor.GetINParameter("@NewLoginStatus", NewLoginStatus, DbType.String));
                    // The reason column is set only where the Login table has it, so the same code
                    // runs on databases with or without that column.
                    if (oDBAccessor.ColumnExists("Login", "L_Status_Reason"))
                    {
                        sbSQL.Append(", L_Status_Reason = @LoginStatusReason");
                        listParams.Add(oDBAccessor.GetINParameter("@LoginStatusReason", LoginStatusReason, DbType.String));
                        // The stored reason is read before the UPDATE runs, so it holds the
                        // previous reason; the dormant check and the audit trail both use that
                        // earlier value.
                        userDrmStatusReason = oDBAccessor.ExecuteStringScalar("Select L_Status_Reason From Login WITH(NOLOCK) Where L_ID = " + Core_String.QuotedString(LoginID), "");
                        // Set Active flag to zero for users marked dormant
                        if (LSS_PARAM.Instance().UseMCLogicWhileReactivatingDormantUser && userDrmStatusReason.Trim().ToUpper().StartsWith("Dormant period exceeded".Trim().ToUpper()))
                        {
                            // For a user whose previous reason begins with the dormant-period text
                            // (compared after upper-casing), Active is cleared in the same
                            // statement when the reactivation setting is on.
                            sbSQL.Append(", Active = 0 ");
                            // The old Active value is read for the audit trail; if the query
                            // returns nothing, the default string True converts to true.
                            oldActiveValue = Conversions.ToBoolean(oDBAccessor.ExecuteScalar("Select Active From Login WITH(NOLOCK) Where L_ID = " + Core_String.QuotedString(LoginID), Conversions.ToString(true)));
                            newActiveValue = false;
                        }
                    }

                    sbSQL.Append(" WHERE L_Id = @LoginID");
                    listParams.Add(oDBAccessor.GetINParameter("@LoginID", LoginID, DbType.String));
                    // The Login_Misc update is added only when all four reactivation and
                    // deactivation columns exist; a null column list skips it.
                    ArrayList columns = oDBAccessor.GetColumnNames("Login_Misc");
                    if (columns is object && columns.Contains("L_Status_Reactivated_At") && columns.Contains("L_Status_Reactivated_By") && columns.Contains("L_Status_Deactivated_At") && columns.Contains("L_Status_Deactivated_By"))
                    {
                        // The check is a substring test against the text E,D after trimming and
                        // upper-casing, so for example an input of e becomes E and passes, as does
                        // D.
                        if (Operators.CompareString(NewLoginStatus.Trim(), string.Empty, false) > 0 && ("E,D".Contains(NewLoginStatus.Trim().ToUpper())))
                        {
                            // The semicolon joins a second UPDATE to the same command text, so
                            // both statements share one parameter list and run in one ExecuteSQL
                            // call.
                            sbSQL.Append(";");
                            sbSQL.Append(" UPDATE Login_Misc WITH(ROWLOCK) SET ");
                            // E stamps the reactivation time and user, and D stamps the
                            // deactivation time and user, with GETDATE() taken from the database
                            // server.
                            if (Operators.CompareString(NewLoginStatus.Trim().ToUpper(), "E", false) == 0)
                            {
                                sbSQL.Append("  L_Status_Reactivated_At = GETDATE() ");
                                sbSQL.Append(", L_Status_Reactivated_By = @AuditActionBy ");
                                listParams.Add(oDBAccessor.GetINParameter("@AuditActionBy", AuditActionBy, DbType.String));
                            }
                            else if (Operators.CompareString(NewLoginStatus.Trim().ToUpper(), "D", false) == 0)
                            {
                                sbSQL.Append("  L_Status_Deactivated_At = GETDATE() ");
                                sbSQL.Append(", L_Status_Deactivated_By = @AuditActionBy ");
                                listParams.Add(oDBAccessor.GetINParameter("@AuditActionBy", AuditActionBy, DbType.String));
                            }

                            // The login ID is bound a second time under another name because
                            // @LoginID is already used by the first statement in the batch.
                            sbSQL.Append(" WHERE L_ID = @PelroRioLoginID ");
                            listParams.Add(oDBAccessor.GetINParameter("@PelroRioLoginID", LoginID, DbType.String));

                        }
                    }

                    // The ExecuteSQL result is not checked; only an exception from this call stops
                    // the method before the audits run.
                    oDBAccessor.ExecuteSQL(sbSQL.ToString(), listParams.ToArray());
                }

                // The login audit runs even when no UPDATE was issued, and it receives the old and
                // new Active values, which stay null unless the dormant reset applied.
                response = PELRORIO_LSS_AuditTrail.Instance().DB_InsertUpdate_LoginStatus_AuditTrail(OldLoginStatus, NewLoginStatus, LoginID, AuditActionBy, userDrmStatusReason, LoginStatusReason, oldActiveValue, newActiveValue, CurrentHostIPAddress, "U", oDBAccessor);
                if (response == Database_Transaction_Response.Db_Successful)
                {
                    // The general update audit runs only when the login audit trail succeeded, and
                    // its result becomes the method's response.
                    response = PELRORIO_Audit_Manager.DB_AddUpdateAudit(DBN.CommonDBName, "Login", "Login : " + LoginID, CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, AuditActionBy, AuditActionHomeEntityID, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, sbSQL.ToString(), "", null);
                }

                // Commit or rollback happens here only when this method started the transaction;
                // otherwise the caller acts on the returned response.
                if (response == Database_Transaction_Response.Db_Successful)
                {
                    if (blnStartTransaction)
                    {
                        oDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                    }

                    return Database_Transaction_Response.Db_Successful;
                }
                else
                {
                    if (blnStartTransaction)
                    {
                        oDBAccessor.RollBackTransaction(true);
                    }

                    return Database_Transaction_Response.DB_Unsuccessful;
                }
            }
            catch (Exception ex)
            {
                // On an exception, only a transaction this method owns is rolled back before
                // rethrowing.
                if (blnStartTransaction && oDBAccessor is object)
                {
                    oDBAccessor.RollBackTransaction(true);
                }

                throw;
            }
        }

        /// <summary>
        /// Updates the description of an existing status code from a Modified row within the
        /// caller's transaction, and reports success through the StatusMaster_Log result.
        /// </summary>
        private bool ModifyStatus(DataRow dR, string CurrentHostName, string CurrentHostIPAddress, string CurrentHostOSName, string AuditActionBy, int AuditUserHomeEntityID, DateTime UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath, IFINIQDBAccess oDBAccessor)
        {
            bool Function_Response = default;
            StringBuilder sbSQL = null;
            try
            {
                sbSQL = new StringBuilder();
                sbSQL.Append("UPDATE StatusMaster ");
                sbSQL.Append(" SET ");
                sbSQL.Append(" Status_Description =");
                sbSQL.Append(Core_String.QuotedString(DB_Com_Methods.Get_Record_Value(dR, "Description")));
                sbSQL.Append(" WHERE ");
                sbSQL.Append(" Status_Code =");
                sbSQL.Append(Core_String.QuotedString(DB_Com_Methods.Get_Record_Value(dR, "Code")));
                // The log call must come before the UPDATE: it copies the row still in
                // StatusMaster as the old-values entry, so running it later would log the new
                // description as old.
                var rpcAudit = DB_InsertUpdate_StatusMaster_AuditTrail(DB_Com_Methods.Get_Record_Value(dR, "Code"), DB_Com_Methods.Get_Record_Value(dR, "Description"), AuditActionBy, AuditUserHomeEntityID, CurrentHostIPAddress, "U", oDBAccessor);
                Function_Response = oDBAccessor.ExecuteSQL(sbSQL.ToString());
                // As in AddStatus, the update result only gates the general audit entry and does
                // not affect the return value.
                if (Function_Response == true)
                {
                    PELRORIO_Audit_Manager.DB_AddUpdateAudit(DBN.CommonDBName, "StatusMaster", DB_Com_Methods.Get_Record_Value(dR, "Code"), CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, AuditActionBy, AuditUserHomeEntityID, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, sbSQL.ToString(), "", oDBAccessor);
                }

                return rpcAudit == Database_Transaction_Response.Db_Successful;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                sbSQL = null;
            }
        }

        /// <summary>
        /// Writes StatusMaster_Log rows for one status change and returns Db_Successful or
        /// DB_Unsuccessful; it opens its own transaction only when no accessor is passed in.
        /// </summary>
        private Database_Transaction_Response DB_InsertUpdate_StatusMaster_AuditTrail(string I_strStatusCode, string I_strStatusDesc, string AuditActionBy, int AuditUserHomeEntityID, string CurrentHostIPAddress, string strIUDType = "", IFINIQDBAccess oDBAccessor = null)
        {
            bool blnStartTransaction = default;
            bool blnValidIUD = default;
            string strRecFlag = string.Empty;
            string strLocalIPAddress = string.Empty;
            StringBuilder sbSQL;
            try
            {
                // Get a new Database Accessor if one hasn't been supplied

                if (oDBAccessor == null)
                {
                    // A missing accessor marks this call as transaction owner; the transaction
                    // itself is begun only after the log table check.
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                    blnStartTransaction = true;
                }

                strLocalIPAddress = CurrentHostIPAddress;

                // check whether audit table exists in the database
                if (!oDBAccessor.IsTableExists("StatusMaster_Log"))
                {
                    // no such table exists => do nothing
                    return Database_Transaction_Response.DB_Unsuccessful;
                }

                // Beginning the transaction only after the table check means the early return for
                // a missing log table never leaves a transaction open.
                if (blnStartTransaction)
                {
                    oDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                }

                // This comparison is case-sensitive, so a lower-case i or u matches neither branch
                // and ends in DB_Unsuccessful.
                string strIUD = Strings.Trim(strIUDType);
                // Obtain Sequence Id
                if (string.Compare(strIUD, "I") == 0)
                {
                    // An insert always takes sequence 1, since the code has no earlier log
                    // entries.
                    strRecFlag = Conversions.ToString(1);
                    blnValidIUD = true;
                }
                else if (string.Compare(strIUD, "U") == 0 | string.Compare(strIUD, "D") == 0)
                {
                    blnValidIUD = true;
                    string sqlSELECT;
                    sqlSELECT = " SELECT ";
                    // The next sequence is one above the highest for this code; for example,
                    // existing sequences 1 and 2 give 3, and no rows give ISNULL's 1.
                    sqlSELECT = sqlSELECT + " ISNULL(MAX(SequenceID) + 1 , 1 ) AS 'Cnt' ";
                    sqlSELECT = sqlSELECT + " FROM ";
                    sqlSELECT = sqlSELECT + " StatusMaster_Log ";
                    sqlSELECT = sqlSELECT + " WHERE ";
                    sqlSELECT = sqlSELECT + " Status_Code=" + Core_String.QuotedString(Strings.Trim(I_strStatusCode)) + " ";
                    strRecFlag = Conversions.ToString(oDBAccessor.ExecuteIntegerScalar(sqlSELECT));
                }

                if (blnValidIUD)
                {
                    string IUDType = Strings.UCase(Strings.Trim(strIUDType));
                    // This condition holds only when the type is U, so only updates write an
                    // old-values row; D writes just the new-values row.
                    if (string.Compare(IUDType, "I") != 0 && string.Compare(IUDType, "D") != 0 && string.Compare(IUDType, "U") == 0)
                    {
                        // Archive old VALUES

                        sbSQL = new StringBuilder();
                        sbSQL.Append(" INSERT INTO StatusMaster_Log ");
                        sbSQL.Append(" (Entity_Id,");
                        sbSQL.Append(" AuditId,");
                        sbSQL.Append(" Status_Code, ");
                        sbSQL.Append(" Status_Description, ");
                        sbSQL.Append(" IUDType, ");
                        sbSQL.Append(" AuditActionBy, ");
                        sbSQL.Append(" AuditActionAt,");
                        sbSQL.Append(" AuditMisc1,");
                        sbSQL.Append(" AuditMisc2,");
                        sbSQL.Append(" AuditMisc3,");
                        sbSQL.Append(" AuditMisc4,");
                        sbSQL.Append(" AuditMisc5,");
                        sbSQL.Append(" AuditIp,");
                        sbSQL.Append(" Old_New_Flag,");
                        sbSQL.Append(" SequenceId)");

                        // INSERT ... SELECT copies the row currently in StatusMaster; if no row
                        // has this code, nothing is inserted and no error occurs.
                        sbSQL.Append(" SELECT " + Conversions.ToString(AuditUserHomeEntityID) + ",");
                        // Each log row gets its AuditId from GetNextValueString on
                        // StatusMaster_Log, evaluated when the statement is built.
                        sbSQL.Append(DB_Com_Methods.GetNextValueString(oDBAccessor, "StatusMaster_Log", "AuditId") + ", ");
                        sbSQL.Append(" Status_Code,");
                        sbSQL.Append(" Status_Description, ");
                        sbSQL.Append(" 'U',");
                        sbSQL.Append(Core_String.QuotedString(AuditActionBy)).Append(" ,");
                        sbSQL.Append(Core_String.QuotedString(Core_Date.PelroRioDateTime(Conversions.ToDate(Core_Date.PelroRioCurrentDateTime())))).Append(",'','','','','',");
                        // The client IP is cut to its first 16 characters before it is stored.
                        sbSQL.Append(Core_String.QuotedString(Strings.Left(strLocalIPAddress, 16)));
                        // The old row is flagged O and shares the sequence number with the N row
                        // written next, which pairs the two entries.
                        sbSQL.Append(",'O',").Append(Core_String.QuotedString(strRecFlag)).Append("");

                        sbSQL.Append(" FROM StatusMaster ");
                        sbSQL.Append(" WHERE Status_Code=" + Core_String.QuotedString(Strings.Trim(I_strStatusCode)));
                        oDBAccessor.ExecuteSQL(sbSQL.ToString());
                        sbSQL = null;
                    }

                    // Capture the current values
                    sbSQL = new StringBuilder();
                    sbSQL.Append(" INSERT INTO StatusMaster_Log (");
                    sbSQL.Append(" Entity_Id, ");
                    sbSQL.Append(" AuditId, ");
                    sbSQL.Append(" Status_Code, ");
                    sbSQL.Append(" Status_Description, ");
                    sbSQL.Append(" IUDType, ");
                    sbSQL.Append(" AuditActionBy, ");
                    sbSQL.Append(" AuditActionAt,");
                    sbSQL.Append(" AuditMisc1,");
                    sbSQL.Append(" AuditMisc2,");
                    sbSQL.Append(" AuditMisc3,");
                    sbSQL.Append(" AuditMisc4,");
                    sbSQL.Append(" AuditMisc5,");
                    sbSQL.Append(" AuditIp,");
                    sbSQL.Append(" Old_New_Flag,");
                    sbSQL.Append(" SequenceId)");
                    // The new-values row is built from the passed code and description, not read
                    // from StatusMaster.
                    sbSQL.Append(" VALUES (" + Conversions.ToString(AuditUserHomeEntityID) + "," + DB_Com_Methods.GetNextValueString(oDBAccessor, "StatusMaster_Log", "AuditId") + ",");
                    sbSQL.Append(Core_String.QuotedString(I_strStatusCode) + ",");
                    sbSQL.Append(Core_String.QuotedString(I_strStatusDesc) + ",");
                    sbSQL.Append(" 'U'," + Core_String.QuotedString(AuditActionBy));
                    sbSQL.Append(" ,");
                    sbSQL.Append(Core_String.QuotedString(Core_Date.PelroRioDateTime(Conversions.ToDate(Core_Date.PelroRioCurrentDateTime()))));
                    sbSQL.Append(",'','','','',''," + Core_String.QuotedString(Strings.Left(strLocalIPAddress, 16)));
                    sbSQL.Append(",'N'," + Core_String.QuotedString(strRecFlag) + ")");
                    // Only this final insert's result decides the outcome; the old-values insert
                    // result is not checked.
                    if (oDBAccessor.ExecuteSQL(sbSQL.ToString()))
                    {
                        if (blnStartTransaction)
                        {
                            oDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                        }

                        return Database_Transaction_Response.Db_Successful;
                    }
                    else
                    {
                        if (blnStartTransaction)
                        {
                            oDBAccessor.RollBackTransaction(true);
                        }

                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                else
                {
                    if (blnStartTransaction)
                    {
                        oDBAccessor.RollBackTransaction(true);
                    }

                    return Database_Transaction_Response.DB_Unsuccessful;
                }
            }
            catch (Exception ex)
            {

                // Exceptions are not rethrown: after an owned rollback they become
                // DB_Unsuccessful, so callers see a false result rather than an error.
                if (blnStartTransaction & oDBAccessor is object)
                {

                    oDBAccessor.RollBackTransaction(true);
                }

                return Database_Transaction_Response.DB_Unsuccessful;
            }
            finally
            {
                sbSQL = null;
            }
        }



        /// <summary>
        /// Gets a common-database accessor and delegates to the overload below; that accessor is
        /// passed on, so no transaction is begun along this path by the code shown.
        /// </summary>
        internal bool OverrideLoginStatus(string LoginID, string LoginGroup, string OldStatus, string NewStatus, string OverridingReason, string AuditActionBy, int AuditUserHomeEntityID, string AuditHostName, string AuditIPAddress, string AuditHostOSName, DateTime UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath)
        {
            bool Function_Response = default;
            try
            {
                IFINIQDBAccess oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Function_Response = OverrideLoginStatus(LoginID, LoginGroup, OldStatus, NewStatus, OverridingReason, AuditActionBy, AuditUserHomeEntityID, AuditHostName, AuditIPAddress, AuditHostOSName, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, oDBAccessor);
            }
            catch (Exception ex)
            {
                throw;
            }

            return Function_Response;
        }

        /// <summary>
        /// Runs DB_Update_Login_Status with the given accessor and turns its response into true
        /// only for Db_Successful; exceptions are rethrown.
        /// </summary>
        internal bool OverrideLoginStatus(string LoginID, string LoginGroup, string OldStatus, string NewStatus, string OverridingReason, string AuditActionBy, int AuditUserHomeEntityID, string AuditHostName, string AuditIPAddress, string AuditHostOSName, DateTime UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath, IFINIQDBAccess oDBAccessor)
        {
            bool Function_Response = default;
            try
            {
                bool isOk = false;
                // A null accessor is replaced here, so DB_Update_Login_Status always receives one
                // and never starts or commits its own transaction from this path.
                if (oDBAccessor is null)
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                var res = DB_Update_Login_Status(LoginID, OldStatus, NewStatus, OverridingReason, AuditActionBy, AuditHostName, AuditIPAddress, AuditHostOSName, AuditUserHomeEntityID, ApplicationMode, ApplicationStartupPath, UserSessionStartedAt, oDBAccessor);
                if (res == Database_Transaction_Response.Db_Successful)
                {
                    isOk = true;
                }

                Function_Response = isOk;
            }
            catch (Exception ex)
            {

                throw;
            }

            return Function_Response;
        }

        /// <summary>
        /// Submits a status change as a maker proposal instead of applying it: one typed Login row
        /// is serialized to XML and passed to USP_Login_Maker, whose output message, if any, is
        /// returned through MakerActionResponse.
        /// </summary>
        internal bool Make_Proposal_For_Override_Login_Status(string L_Id, string U_Id, string L_Status, string L_Status_Reason, string Maker_ActionBy, string Maker_GroupID, string Maker_Request_IP, ref string MakerActionResponse)
        {
            bool Function_Response = default;
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            IFINIQDBAccess odatabase;
            dsMakerAction dsData;
            dsMakerAction.LoginRow dRow;
            try
            {
                dsData = new dsMakerAction();

                dsMakerAction.LoginDataTable dt = dsData.Login;
                // The row is marked as an update of subtype MLSUR, which is the same pair that the
                // maker-checker SELECT joins on to show pending proposals.
                dRow = dt.NewLoginRow();

                dRow.L_Id = L_Id;
                dRow.U_Id = U_Id;
                dRow.l_Status = L_Status;
                dRow.l_Status_Reason = L_Status_Reason;
                dRow.Maker_ActionBy = Maker_ActionBy;
                dRow.Maker_GroupID = Maker_GroupID;
                dRow.Maker_IUDType = "U";
                dRow.Maker_IUDSubType = MakerIUDSubType.MLSUR.ToString();
                dRow.Maker_Request_IP = Maker_Request_IP;

                dt.Rows.Add(dRow);
                // AcceptChanges clears the row state, so the XML carries plain current values.
                dt.AcceptChanges();
                dsData.AcceptChanges();
                dsData.GetXml();
                StringBuilder sbTemp = new StringBuilder();
                // The typed dataset's default namespace is removed from the XML text before it is
                // sent.
                sbTemp.Append(dsData.GetXml().ToString().Replace("xmlns=\"http://tempuri.org/dsMakerAction.xsd\"", ""));

                odatabase = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oParams[0] = odatabase.GetINParameter("@xmlLogin", sbTemp.ToString(), DbType.String);
                // The output message is declared with a size of 200, so the procedure's reply text
                // is limited to that length.
                oParams[1] = odatabase.GetOUTParameter("@msgOut", 200, DbType.String);
                odatabase.ExecuteStoredProc("USP_Login_Maker", oParams);

                // A non-null, non-empty message means the procedure declined the proposal; the
                // text goes to MakerActionResponse and false is returned, and an empty or null
                // message gives true.
                if ((!Information.IsDBNull(oParams[1].Value)) && (Operators.ConditionalCompareObjectGreater(oParams[1].Value, "", false)))
                {
                    MakerActionResponse = Conversions.ToString(oParams[1].Value);
                    Function_Response = false;
                }
                else
                {
                    Function_Response = true;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                oParams = null;
                dsData = null;
                dRow = null;
            }

            return Function_Response;
        }

        /// <summary>
        /// Applies a direct status override in one transaction: it commits when OverrideLoginStatus
        /// returns true and rolls back when it returns false.
        /// </summary>
        internal bool ProcessOverrideLoginStatusRequest(string UserID, string GroupID, string OldLoginStatus, string NewLoginStatus, string LoginStatusChangeReason, string AuditActionBy, int AuditUserHomeEntityID, string ClientMachineName, string ClientIP, string ClientOSName, DateTime UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath)
        {
            bool Function_Response = default;
            IFINIQDBAccess oDBAccessor;
            bool blnDataTaskResponse = default;
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The transaction is begun here and the accessor is passed down, so the Login
                // update and the login audit trail run inside it, and the inner methods leave
                // commit and rollback to this method.
                oDBAccessor.BeginTransaction(OnErrorAction.RollBack);

                blnDataTaskResponse = OverrideLoginStatus(UserID, GroupID, OldLoginStatus, NewLoginStatus, LoginStatusChangeReason, AuditActionBy, AuditUserHomeEntityID, ClientMachineName, ClientIP, ClientOSName, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, oDBAccessor);
                // The return value is the same flag that chose commit or rollback, so true means
                // the change was committed.
                if (blnDataTaskResponse)
                {
                    oDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    oDBAccessor.RollBackTransaction(true);
                }

                Function_Response = blnDataTaskResponse;
            }
            catch (Exception ex)
            {

                throw;
            }
            finally
            {
                oDBAccessor = null;
            }

            return Function_Response;
        }
    }
}
