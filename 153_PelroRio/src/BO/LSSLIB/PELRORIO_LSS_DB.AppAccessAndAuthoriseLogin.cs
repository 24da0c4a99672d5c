/*
 * Writes audit and deletion records for logins and application access, and authorises a pending
 * user login as one database transaction. Each helper takes an optional IFINIQDBAccess. When none
 * is given, the helper opens its own accessor on the common database. Only
 * DB_Delete_AppAccess_Record and DB_IU_Application_Access_AuditTrail then also own a transaction.
 * When an accessor is passed in, the helpers run inside the caller's transaction and leave commit
 * and rollback to it. Authorise_User_Login opens one accessor and transaction, passes it to every
 * step, and commits once at the end. Any exception it sees rolls back everything together.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.DirectoryServices;
using System.Text;
using PelroRio.DataContracts.LSS;
using PelroRio.SVCLib.Core.DB;
using static PelroRio.NDLib.Core.Com.Core_Date;
using static PelroRio.NDLib.Core.Com.Core_String;
using Microsoft.Win32;
using static PelroRio.SVCLib.Core.DB.DB_Com_Methods;

namespace PelroRio.BO.LSSLIB
{
    internal partial class PELRORIO_LSS_DB
    {
        /// <summary>
        /// Inserts one auditDelete row describing a deletion, then writes a login-statistics line.
        /// It returns Db_Successful or Db_Error as an int, depending on whether the insert
        /// executed. When it creates its own accessor it does not start a transaction, so the
        /// insert is not wrapped in one by this method. Only the SQLSERVER case of the switch
        /// builds a statement.
        /// </summary>
        int DB_AddLoginDeleteAudit(string Objects, string Key, string strDate, string strTime, string DeletedLoginEntityID, string SessionUserID, int SessionUserHomeEntityID, DateTime UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath, string CurrentHostName, string CurrentHostIPAddress, string CurrentHostOSName, string SQLStatement = "", string SQLStatement2 = "", PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDBAcess = null)
        {
            int functionReturnValue;
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // A caller inside a transaction passes its own accessor so the audit row commits
                // or rolls back with the deletion it describes.
                if (oDBAcess == null)
                { oDBAcess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName); }

                // The statement text is split over two audit columns of 200 characters each, with
                // Strings.Mid counting from 1. For example, a 450-character statement keeps
                // characters 1–200 in SQLStatement and moves characters 201–450 (250 characters)
                // to SQLStatement2. The next check then cuts that to 200 characters, so characters
                // 401–450 are not stored.
                if (Strings.Len(SQLStatement) > 200)
                {
                    SQLStatement2 = gFixSQLString(Strings.Mid(SQLStatement, 201, Strings.Len(SQLStatement) - 200));
                    SQLStatement = gFixSQLString(Strings.Left(SQLStatement, 200));
                }
                else
                { SQLStatement = gFixSQLString(SQLStatement); }

                // This also caps a SQLStatement2 supplied by the caller directly, for the case
                // where SQLStatement was short enough not to be split.
                if (Strings.Len(SQLStatement2) > 200)
                { SQLStatement2 = gFixSQLString(Strings.Left(SQLStatement2, 200)); }
                else
                { SQLStatement2 = gFixSQLString(SQLStatement2); }

                // If auditDelete.ID is an identity column the server generates it. Otherwise the
                // ID column is listed and its value is fetched explicitly below.
                var bAutoIncrement = oDBAcess.IsIdentitySet("AuditDelete", "ID");

                // The entity column is written only when multi-entity mode is on and the table
                // actually has AD_EntityID. Either condition alone leaves it out.
                bool bMultiEntitySupport = PelroRio.SVCLib.Core.LSS.PelroRio_LoginHandler.IsMultiEntityEnabled() && oDBAcess.ColumnExists("auditDelete", "AD_EntityID");

                var strDBType = Strings.UCase(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DBType);

                // A null DBType is mapped to an empty string so the switch matches no case rather
                // than throwing.
                switch (strDBType ?? "")
                {
                    case @"SQLSERVER":

                        // The same bAutoIncrement test decides both whether ID is in the column
                        // list and whether a value is appended for it. This keeps the column and
                        // value counts equal.
                        if (!bAutoIncrement)
                        {
                            strSQL.Append(" INSERT INTO auditDelete (");
                            strSQL.Append(" ID, ");
                        }
                        else
                        { strSQL.Append(" INSERT INTO auditDelete ("); }

                        strSQL.Append(" DBUser ");
                        strSQL.Append(" , DBType");
                        strSQL.Append(" , APUser");
                        strSQL.Append(" , APMode");
                        strSQL.Append(" , APPath");

                        // SSTime is listed only under the same IsDate test used for its value
                        // further down, so the two lists stay aligned.
                        if (Information.IsDate(UserSessionStartedAt))
                        { strSQL.Append(" , SSTime"); }

                        strSQL.Append(" , SSIP");
                        strSQL.Append(" , SSOS");
                        strSQL.Append(" , ID1");
                        strSQL.Append(" , ID2");
                        strSQL.Append(" , ID3");
                        strSQL.Append(" , ObjectName");
                        strSQL.Append(" , KeyValue");
                        strSQL.Append(" , SQLStatement");
                        strSQL.Append(" , SQLStatement2");
                        strSQL.Append(" , CreatedAt");

                        // Column and value for AD_EntityID are both gated on bMultiEntitySupport,
                        // checked once here and once in the VALUES part.
                        if (bMultiEntitySupport)
                        {
                            strSQL.Append(", AD_EntityID");
                        }

                        strSQL.Append(" ) VALUES (");

                        if (!bAutoIncrement)
                        {
                            // Conversion.Val turns the next-value string into a number. A
                            // non-numeric string yields 0.
                            strSQL.Append(Conversion.Val(GetNextValueString(oDBAcess, "auditdelete", "ID"))).Append(", ");
                        }

                        // SYSTEM_USER is evaluated by SQL Server itself, so DBUser records the
                        // database login that executed the insert, not the application user.
                        strSQL.Append("SYSTEM_USER");
                        strSQL.Append(" , " + QS(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DBType));
                        strSQL.Append(" , " + QS(SessionUserID));
                        strSQL.Append(" , " + QS(ApplicationMode));
                        strSQL.Append(" , " + QS(ApplicationStartupPath));

                        if (Information.IsDate(UserSessionStartedAt))
                        { strSQL.Append(" , " + QS(PelroRioDateTime(UserSessionStartedAt))); }

                        strSQL.Append(" , " + QS(CurrentHostIPAddress));
                        strSQL.Append(" , " + QS(CurrentHostOSName));
                        // ID1 and ID3 receive empty strings and ID2 receives the host name,
                        // matching the column order ID1, ID2, ID3 listed above.
                        strSQL.Append(" , " + QS(string.Empty));
                        strSQL.Append(" , " + QS(CurrentHostName));
                        strSQL.Append(" , " + QS(string.Empty));
                        strSQL.Append(" , " + QS(Objects));
                        strSQL.Append(" , " + QS(Key));
                        // The statement parts are quoted by hand with gFixSQLString instead of QS,
                        // applied to values that were already passed through gFixSQLString above.
                        strSQL.Append(" , '" + gFixSQLString(SQLStatement) + "'");
                        strSQL.Append(" , '" + gFixSQLString(SQLStatement2) + "'");
                        strSQL.Append(" , " + QS(PelroRioCurrentDateTime()));

                        if (bMultiEntitySupport)
                        {
                            // A parameter chooses which entity the audit row belongs to: the
                            // deleted login's entity or the session user's home entity.
                            // Conversion.Val on an empty or non-numeric DeletedLoginEntityID gives
                            // 0.
                            if (LSS_PARAM.Instance().CaptureEntityIDOfDeletedLoginInAuditDelete)
                            {
                                strSQL.Append(",").Append(Conversion.Val(DeletedLoginEntityID));
                            }
                            else
                            {
                                strSQL.Append(", ").Append(SessionUserHomeEntityID);
                            }
                        }

                        strSQL.Append(" )");
                        break;
                }

                // ExecuteSQL's boolean result is mapped onto the shared
                // Database_Transaction_Response codes, cast to int for the return type.
                if (oDBAcess.ExecuteSQL(strSQL.ToString()))
                {
                    functionReturnValue = (int)Database_Transaction_Response.Db_Successful;
                }
                else
                {
                    functionReturnValue = (int)Database_Transaction_Response.Db_Error;
                }

                // Statistics are written after the insert whether it succeeded or not. They are
                // skipped only when an exception is thrown.
                modLSSCommon.WriteLoginStatistics("Login User - '" + SessionUserID + "', " + Objects + " - Key " + Key + " Date & Time - " + PelroRioCurrentDateTime() + ", Host - " + CurrentHostName + ", IP Address - " + CurrentHostIPAddress, SessionUserID, true);
            }
            catch (Exception ex)
            {
                {
                    // The exception is recorded in the Visual Basic project error state and then
                    // rethrown unchanged to the caller.
                    ProjectData.SetProjectError(ex);
                    throw;
                }
            }
            finally
            {
                strSQL = null;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Deletes ApplicationAccess rows chosen by which of group, login and application IDs are
        /// non-blank, and audits the deletion twice: as a revoke trail of the removed rows and as
        /// an auditDelete entry. It returns true when there was nothing to delete. Only four
        /// combinations of IDs select rows. Any other combination, such as a group ID alone or all
        /// three IDs, builds no query and also returns true.
        /// </summary>
        internal bool DB_Delete_AppAccess_Record(string CurrentHostName, string CurrentHostOSName, string CurrentHostIPAddress, DateTime UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath, string AuditActionBy, int AuditUserHomeEntityID, string I_GroupId = "", string I_LoginId = "", string I_ApplicationId = "", PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDBAccess = null)
        {
            bool functionReturnValue;

            bool bCreatedTransaction = false;

            DataTable oTable = null;

            string ActionType = string.Empty;
            string SQLStatement = string.Empty;

            try
            {
                // Owning the accessor also means owning the transaction. Rollback and commit below
                // happen only when bCreatedTransaction is set.
                if (Information.IsNothing(oDBAccess))
                {
                    oDBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                    bCreatedTransaction = true;
                }

                string strSQL = string.Empty;

                // Group and application without login is action type UA. The four branches test
                // blank versus non-blank after trimming, so an ID of spaces counts as blank.
                if (Strings.Len(Strings.Trim(I_GroupId)) > 0 & Strings.Len(Strings.Trim(I_LoginId)) == 0 & Strings.Len(Strings.Trim(I_ApplicationId)) > 0)
                {
                    ActionType = "UA";
                    // The SELECT is run first so the rows about to be removed are available for
                    // the revoke audit trail after the DELETE has run.
                    strSQL = @"SELECT * FROM ApplicationAccess WITH(NOLOCK) WHERE U_Id = " + QS(I_GroupId) + " AND App_Id = " + QS(I_ApplicationId);
                    SQLStatement = @"DELETE FROM ApplicationAccess WITH(ROWLOCK) WHERE U_Id = " + QS(I_GroupId) + " AND App_Id = " + QS(I_ApplicationId);
                }
                else if (Strings.Len(Strings.Trim(I_GroupId)) == 0 & Strings.Len(Strings.Trim(I_LoginId)) > 0 & Strings.Len(Strings.Trim(I_ApplicationId)) > 0)
                {
                    ActionType = "LA";
                    strSQL = @"SELECT * FROM ApplicationAccess WITH(NOLOCK) WHERE  L_Id = " + QS(I_LoginId) + " AND App_Id = " + QS(I_ApplicationId);
                    SQLStatement = @"DELETE FROM ApplicationAccess WITH(ROWLOCK) WHERE L_Id = " + QS(I_LoginId) + " AND App_Id = " + QS(I_ApplicationId);
                }
                else if (Strings.Len(Strings.Trim(I_GroupId)) == 0 & Strings.Len(Strings.Trim(I_LoginId)) == 0 & Strings.Len(Strings.Trim(I_ApplicationId)) > 0)
                {
                    ActionType = "A";
                    strSQL = @"SELECT * FROM ApplicationAccess WITH(NOLOCK) WHERE  App_Id = " + QS(I_ApplicationId);
                    SQLStatement = @"DELETE FROM ApplicationAccess WITH(ROWLOCK) WHERE App_Id = " + QS(I_ApplicationId);
                }
                else if (Strings.Len(Strings.Trim(I_GroupId)) == 0 & Strings.Len(Strings.Trim(I_LoginId)) > 0 & Strings.Len(Strings.Trim(I_ApplicationId)) == 0)
                {
                    ActionType = "L";
                    strSQL = @"SELECT * FROM ApplicationAccess WITH(NOLOCK) WHERE L_Id = " + QS(I_LoginId);
                    SQLStatement = @"DELETE FROM ApplicationAccess WITH(ROWLOCK) WHERE L_Id = " + QS(I_LoginId);
                }

                // Any non-empty string compares greater than "", so this runs the SELECT only when
                // one of the four branches matched.
                if (string.Compare(strSQL, "") > 0)
                { oTable = oDBAccess.GetDataTable(strSQL); }

                // No matching rows means no delete, no audit, and a true result. In that case no
                // transaction is ever started.
                if (!Information.IsNothing(oTable) && oTable.Rows.Count > 0)
                {
                    if (bCreatedTransaction)
                    {
                        oDBAccess.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack);
                    }

                    if (oDBAccess.ExecuteSQL(SQLStatement))
                    {
                        // The rows read before the delete are passed by reference with the action
                        // type. The DELETE must stay after the SELECT, or this trail would receive
                        // an empty table.
                        PelroRio.SVCLib.Core.DB.Database_Transaction_Response bAuditStatus = DB_IU_Revoke_Application_AuditTrail(ref oTable, ActionType, CurrentHostIPAddress, AuditActionBy, AuditUserHomeEntityID, oDBAccess);

                        // The key written to auditDelete depends on the case. UA records the group
                        // ID, LA and A record the application ID, and L records the login ID.
                        if (Strings.Len(Strings.Trim(I_GroupId)) > 0 & Strings.Len(Strings.Trim(I_LoginId)) == 0 & Strings.Len(Strings.Trim(I_ApplicationId)) > 0)
                        {
                            PELRORIO_Audit_Manager.DB_AddDeleteAudit("ApplicationAccess", I_GroupId, PelroRioCurrentDate(), PelroRioCurrentTime(), CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, Conversions.ToString(UserSessionStartedAt), ApplicationMode, ApplicationStartupPath, AuditActionBy, AuditUserHomeEntityID, SQLStatement, "", oDBAccess);
                        }
                        else if (Strings.Len(Strings.Trim(I_GroupId)) == 0 & Strings.Len(Strings.Trim(I_LoginId)) > 0 & Strings.Len(Strings.Trim(I_ApplicationId)) > 0)
                        {
                            PELRORIO_Audit_Manager.DB_AddDeleteAudit("ApplicationAccess", I_ApplicationId, PelroRioCurrentDate(), PelroRioCurrentTime(), CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, Conversions.ToString(UserSessionStartedAt), ApplicationMode, ApplicationStartupPath, AuditActionBy, AuditUserHomeEntityID, SQLStatement, "", oDBAccess);
                        }
                        else if (Strings.Len(Strings.Trim(I_GroupId)) == 0 & Strings.Len(Strings.Trim(I_LoginId)) == 0 & Strings.Len(Strings.Trim(I_ApplicationId)) > 0)
                        {
                            PELRORIO_Audit_Manager.DB_AddDeleteAudit("ApplicationAccess", I_ApplicationId, PelroRioCurrentDate(), PelroRioCurrentTime(), CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, Conversions.ToString(UserSessionStartedAt), ApplicationMode, ApplicationStartupPath, AuditActionBy, AuditUserHomeEntityID, SQLStatement, "", oDBAccess);
                        }
                        else if (Strings.Len(Strings.Trim(I_GroupId)) == 0 & Strings.Len(Strings.Trim(I_LoginId)) > 0 & Strings.Len(Strings.Trim(I_ApplicationId)) == 0)
                        {
                            PELRORIO_Audit_Manager.DB_AddDeleteAudit("ApplicationAccess", I_LoginId, PelroRioCurrentDate(), PelroRioCurrentTime(), CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, Conversions.ToString(UserSessionStartedAt), ApplicationMode, ApplicationStartupPath, AuditActionBy, AuditUserHomeEntityID, SQLStatement, "", oDBAccess);
                        }

                        // The result depends only on the revoke audit status. The
                        // DB_AddDeleteAudit calls above do not affect commit or rollback here.
                        if (bAuditStatus == Database_Transaction_Response.Db_Successful)
                        {
                            if (bCreatedTransaction)
                            {
                                oDBAccess.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
                            }

                            functionReturnValue = true;
                        }
                        else
                        {
                            if (bCreatedTransaction)
                            {
                                oDBAccess.RollBackTransaction(true);
                            }

                            functionReturnValue = false;
                        }
                    }
                    else
                    {
                        // A failed DELETE leaves the caller's transaction untouched when the
                        // accessor was supplied, and this method just returns false.
                        if (bCreatedTransaction)
                        {
                            oDBAccess.RollBackTransaction(true);
                        }

                        functionReturnValue = false;
                    }
                }
                else
                { functionReturnValue = true; }
            }
            catch (Exception ex)
            {
                {
                    // Only a transaction this method started is rolled back. Otherwise the
                    // exception is rethrown for the caller to roll back its own.
                    ProjectData.SetProjectError(ex);
                    if (bCreatedTransaction && !Information.IsNothing(oDBAccess))
                    {
                        oDBAccess.RollBackTransaction(true);
                    }

                    throw;
                }
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Appends a row to ApplicationAccess_Log for an application-access change and returns a
        /// Database_Transaction_Response code as an int. If that log table does not exist, it
        /// reports success without writing anything.
        /// </summary>
        private int DB_IU_Application_Access_AuditTrail(string LoggedInUserID, int LoggedInHomeEntityID, string strIUDType, string I_strUserId, string I_strLoginId, string I_strAppId, string CurrentHostIPAddress, PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDBAccess = null)
        {
            int functionReturnValue = default;

            string strIp = string.Empty;

            bool bCreatedTransaction = false;
            bool blnInsert = false;

            string strCnt = "";

            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                    bCreatedTransaction = true;
                }

                strIp = CurrentHostIPAddress;

                // Checked before any transaction begins, so the early return leaves nothing open.
                if (!oDBAccess.IsTableExists("ApplicationAccess_Log"))
                {
                    functionReturnValue = (int)Database_Transaction_Response.Db_Successful;
                    return functionReturnValue;
                }

                if (bCreatedTransaction)
                {
                    oDBAccess.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack);
                }

                // The comparison is case-sensitive after trimming. Only "I" sets sequence 1 and
                // enables the insert below.
                if (string.Compare(Strings.Trim(strIUDType), "I", false) == 0)
                {
                    strCnt = Conversions.ToString(1);

                    blnInsert = true;
                }
                else if (string.Compare(Strings.Trim(strIUDType), "U", false) == 0)
                {
                    string strSql = "";
                    strSql = "SELECT (ISNULL(MAX(SequenceId),0) + 1) AS 'Cnt' FROM ApplicationAccess_Log WITH(NOLOCK) ";
                    strSql = strSql + " WHERE U_Id = " + QS(I_strUserId);
                    strCnt = oDBAccess.ExecuteStringScalar(strSql, "");
                }

                if (blnInsert)
                {
                    string strF;

                    if (string.Compare(Strings.Trim(strIUDType), "I", false) == 0)
                    {
                        strF = "N";
                    }
                    else if (string.Compare(Strings.Trim(strIUDType), "U", false) == 0)
                    {
                        strF = "O";
                    }
                    else
                    {
                        strF = "";
                    }

                    StringBuilder strSql = new StringBuilder();

                    strSql.Append("INSERT INTO ApplicationAccess_Log");
                    strSql.Append(" (");
                    strSql.Append("Entity_Id,");
                    strSql.Append("AuditId,");
                    strSql.Append("U_Id,");
                    strSql.Append("L_Id,");
                    strSql.Append("App_Id,");
                    strSql.Append("Application_Access");
                    strSql.Append(",IUDType,");
                    strSql.Append("AuditActionBy,");
                    strSql.Append("AuditActionAt,");
                    strSql.Append("AuditMisc1,");
                    strSql.Append("AuditMisc2,");
                    strSql.Append("AuditMisc3,");
                    strSql.Append("AuditMisc4,");
                    strSql.Append("AuditMisc5,");
                    strSql.Append("AuditIp,");
                    strSql.Append("Old_New_Flag,");
                    strSql.Append("SequenceId");

                    // The maker-checker parameter is read both here and for the VALUES part, so
                    // New_Application_Access and its value 1 are added together or not at all.
                    if (LSS_PARAM.Instance().UseMakerCheckerInApplicationAccess)
                    {
                        strSql.Append(",").Append("New_Application_Access ");
                    }
                    strSql.Append(" )");
                    strSql.Append("VALUES (");
                    // The VALUES order mirrors the column list. That order is entity, next
                    // AuditId, U_Id, L_Id, App_Id, a constant 1 for Application_Access, IUDType,
                    // action by, action time, five empty misc fields, IP, flag, and sequence.
                    strSql.Append(LoggedInHomeEntityID).Append(",");
                    strSql.Append(GetNextValueString(oDBAccess, "ApplicationAccess_Log", "AuditId"));
                    strSql.Append(",").Append(QS(I_strUserId)).Append(",");
                    strSql.Append(QS(I_strLoginId)).Append(",");
                    strSql.Append(QS(I_strAppId)).Append(",1,");
                    strSql.Append(QS(Strings.Trim(strIUDType))).Append(",");
                    strSql.Append(QS(LoggedInUserID)).Append(",");
                    // The audit time comes from the database server's clock, not the calling
                    // host's.
                    strSql.Append(QS(PelroRioDateTime(oDBAccess.GetServerDateTime()))).Append(",'','','','','',");

                    // Only the first 16 characters of the IP are stored. A 39-character value
                    // keeps its first 16.
                    strSql.Append(QS(Strings.Left(strIp, 16)));

                    strSql.Append(",");
                    strSql.Append(QS(strF)).Append(",");
                    strSql.Append(QS(strCnt));
                    if (LSS_PARAM.Instance().UseMakerCheckerInApplicationAccess)
                    {
                        strSql.Append(",").Append("1");
                    }
                    strSql.Append(")");

                    if (oDBAccess.ExecuteSQL(strSql.ToString()))
                    {
                        functionReturnValue = (int)Database_Transaction_Response.Db_Successful;

                        if (bCreatedTransaction)
                        {
                            oDBAccess.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
                        }
                    }
                    else
                    {
                        if (bCreatedTransaction)
                        {
                            oDBAccess.RollBackTransaction(true);
                        }

                        functionReturnValue = (int)Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
            }
            catch (Exception ex)
            {
                {
                    // Unlike the other methods here, an exception is not rethrown. It rolls back
                    // an owned transaction, clears the project error, and returns DB_Unsuccessful.
                    ProjectData.SetProjectError(ex);
                    {
                        if (bCreatedTransaction && !Information.IsNothing(oDBAccess))
                        {
                            oDBAccess.RollBackTransaction(true);
                        }

                        functionReturnValue = (int)Database_Transaction_Response.DB_Unsuccessful;

                        ProjectData.ClearProjectError();
                    }
                }

            }

            return functionReturnValue;
        }

        /// <summary>
        /// Authorises a pending user and login on a single transaction. The steps are a licence
        /// check, user transfer, login transfer or update, RM mapping, deleting the pending login,
        /// and clearing the login's ApplicationAccess rows. A licence stop or failed user transfer
        /// returns Db_Error, and any exception rolls everything back and is rethrown.
        /// </summary>
        internal Database_Transaction_Response Authorise_User_Login(ref PelroRioGroupInfoDTO I_UserInfo, ref PELRORIO_Login_Info I_LoginInfo,
                                                                    string AuditIPAddress, string SessionUserID, int SessionUserHomeEntityID, DateTime UserSessionStartedAt, string ApplicationMode, 
                                                                    string ApplicationStartupPath, string CurrentHostName, string CurrentHostOSName, ref string LicenseAlertMessage, ref string AuthorisationResponseMessage)
        {
            Database_Transaction_Response functionReturnValue;

            PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDBAccess = null;
            PelroRio.SVCLib.Core.Cryptography.PELRORIO_ENCRYPT_DECRYPT oENCDEC;

            try
            {
                // The named-user licence check applies only when the login is being made active.
                // LicenseAlertMessage is returned by reference either way. Only the combination of
                // NUS_Stop and exceeded active sessions stops authorisation, and that happens
                // before any transaction exists.
                if (I_LoginInfo.p_Active)
                {
                    PelroRio_NUS NUS_STATUS;
                    bool bActiveSessionsExceeded = false;

                    LicenseAlertMessage = string.Empty;

                    NUS_STATUS = new PelroRio_Security(SessionUserHomeEntityID).Named_Users_Check_Warning(PelroRio_NUS.NUS_Stop, ref bActiveSessionsExceeded, ref LicenseAlertMessage);
                    if (((NUS_STATUS == PelroRio_NUS.NUS_Stop) && bActiveSessionsExceeded))
                    {
                        functionReturnValue = Database_Transaction_Response.Db_Error;
                        return functionReturnValue;
                    }
                }

                // This accessor and its transaction are passed to every step below.
                // DB_Delete_AppAccess_Record, for example, then neither begins nor commits its
                // own.
                oDBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                oDBAccess.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack);

                // A user still flagged N (new) is transferred only when the login is active.
                // Response values other than the three handled fall through without rollback.
                if (string.Compare(I_UserInfo.TableFlag, "N", false) == 0 & I_LoginInfo.p_Active == true)
                {
                    switch (DB_Transfer_User(ref I_UserInfo, CurrentHostName, AuditIPAddress, CurrentHostOSName, SessionUserID, SessionUserHomeEntityID, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, "CHKR_AUT_NEWUSR_CREATE_REQ", oDBAccess))
                    {
                        case Database_Transaction_Response.Db_Successful:
                            {
                                // These copies are all passed by value except refstr. Any change
                                // DB_Delete_Group makes to the response message does not reach
                                // AuthorisationResponseMessage here, and its result is not
                                // checked.
                                string tmpDummyClasse = "NewUser";
                                var tmpDummyRef = I_UserInfo;
                                {
                                    string AuditIPAddress_challenger = AuditIPAddress;
                                    string SessionUserID_challenger = SessionUserID;
                                    int SessionUserHomeEntityID_challenger = SessionUserHomeEntityID;
                                    string CurrentHostName_challenger = CurrentHostName;
                                    string CurrentHostOSName_challenger = CurrentHostOSName;
                                    DateTime UserSessionStartedAt_challenger = UserSessionStartedAt;
                                    string ApplicationMode_challenger = ApplicationMode;
                                    string ApplicationStartupPath_challenger = ApplicationStartupPath;
                                    string AuthorisationResponseMessage_challenger = AuthorisationResponseMessage;
                                    string refstr = "CHKR_AUT_NEWUSR_CREATE_REQ";
                                    DB_Delete_Group(tmpDummyClasse, tmpDummyRef, AuditIPAddress_challenger, SessionUserID_challenger, SessionUserHomeEntityID_challenger, CurrentHostName_challenger, CurrentHostOSName_challenger, UserSessionStartedAt_challenger, ApplicationMode_challenger, ApplicationStartupPath_challenger, AuthorisationResponseMessage_challenger, ref refstr, oDBAccess);
                                }
                                break;
                            }

                        case Database_Transaction_Response.DB_Unsuccessful:
                        case Database_Transaction_Response.Db_Error:
                            {
                                // Rolling back here undoes the partial transfer, and returning
                                // skips the commit at the end.
                                oDBAccess.RollBackTransaction(true);
                                functionReturnValue = Database_Transaction_Response.Db_Error;

                                return functionReturnValue;
                            }
                    }
                }

                // Status B or empty means the login is pending creation and is transferred. Any
                // other non-empty status goes to the update branch. An inactive login with status
                // B or empty gets neither.
                if (string.Compare(I_LoginInfo.p_L_Status, "B", false) == 0 | string.Compare(I_LoginInfo.p_L_Status, "", false) == 0)
                {
                    if (I_LoginInfo.p_Active == true)
                    {
                        // Get the password from UnAuthorised Table, and transfer it into Auth Table
                        I_LoginInfo.p_Password = LSSCommonDB.DB_Get_Password("NewLogin", I_LoginInfo.p_L_Id);

                        oENCDEC = new PelroRio.SVCLib.Core.Cryptography.PELRORIO_ENCRYPT_DECRYPT();
                        // Both dates are stored encrypted. The expiry is the current date plus
                        // LSS_PARAM ExpiryDays, so 30 gives a date 30 days after today, and 0
                        // makes expiry equal the change date.
                        I_LoginInfo.p_L_Password_ChangeDate = oENCDEC.Encrypt(PelroRioCurrentDate());
                        I_LoginInfo.p_L_Password_ExpiryDate = oENCDEC.Encrypt(PelroRioDate(Conversions.ToDate(DateAndTime.DateAdd(DateInterval.Day, LSS_PARAM.Instance().ExpiryDays, Conversions.ToDate(PelroRioCurrentDate())))));
                        oENCDEC = null;
                        
                        // optTransfer moves the login into the authorised table. The pending
                        // NewLogin record is deleted only afterwards, within the same transaction.
                        DB_TransferUpdate_Login(SessionUserID, SessionUserHomeEntityID, UserSessionStartedAt, I_LoginInfo, InsertUpdateOptions.optTransfer, AuditIPAddress, CurrentHostName, CurrentHostOSName, ApplicationMode, ApplicationStartupPath, oDBAccess);

                        // Auto Create RM Mapping for login after chekcer authorise
                        if (I_LoginInfo.p_AutoCreateRM && LSS_PARAM.Instance().get_AUTOSET_LOGINRMMAPPING((int)I_LoginInfo.p_EnityID))
                        {
                            DB_CreateRM_For_Login(I_LoginInfo.p_L_Id, (int)I_LoginInfo.p_EnityID, AuditIPAddress, oDBAccess);
                        }

                        DB_Delete_Login("NewLogin", I_LoginInfo, "T", AuditIPAddress, SessionUserID, SessionUserHomeEntityID, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, CurrentHostName, CurrentHostOSName, "CHKR_AUT_NEWUSR_CREATE_REQ", ref AuthorisationResponseMessage, oDBAccess);
                    }
                }
                else if (string.Compare(I_LoginInfo.p_L_Status, "B", false) != 0)
                {
                    DB_TransferUpdate_Login(SessionUserID, SessionUserHomeEntityID, UserSessionStartedAt, I_LoginInfo, InsertUpdateOptions.optUpdate, AuditIPAddress, CurrentHostName, CurrentHostOSName, ApplicationMode, ApplicationStartupPath, oDBAccess);
                }

                // Passing only the login ID selects the login-only case L. This removes and audits
                // every ApplicationAccess row for the login, and an empty result still counts as
                // success.
                DB_Delete_AppAccess_Record(CurrentHostName, CurrentHostOSName, AuditIPAddress, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, SessionUserID, SessionUserHomeEntityID, "", I_LoginInfo.p_L_Id, "", oDBAccess);

                // The single commit makes every earlier step durable together. The transfer,
                // update and deletion helpers above report their results without a check here.
                oDBAccess.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);

                functionReturnValue = Database_Transaction_Response.Db_Successful;
            }
            catch (Exception ex)
            {
                {
                    // Any failure rolls back the whole authorisation, including the user transfer,
                    // before the exception is rethrown.
                    ProjectData.SetProjectError(ex);
                    if (!Information.IsNothing(oDBAccess))
                    {
                        oDBAccess.RollBackTransaction(true);
                    }

                    throw;
                }

            }
            finally
            {
                oENCDEC = null;
            }

            return functionReturnValue;
        }
    }
}
