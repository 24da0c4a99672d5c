/*
 * Adds a user row to the Users table from a PelroRioGroupInfoDTO and records it in audit tables;
 * it also writes before-and-after log rows for a change to a user. SQL text is assembled in a
 * StringBuilder. Which optional columns it includes depends on LSS_PARAM settings, on whether
 * multi-entity mode is on, and on the columns GetGroupTableColumns reports. Each writing method
 * begins, commits or rolls back a transaction only when it created the accessor itself; a caller
 * that passes oDBAccess owns the transaction. GetSequenceIDForUsersAuditTrail supplies the
 * per-user SequenceId that DB_Update_Users_AuditTrail stamps on both its old ("O") and new ("N")
 * log rows.
 */
using PelroRio.DataContracts.LSS;
using System;
using System.Linq;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core;
using System.Net.Mail;
using PelroRio.SVCLib.INTMap;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices;
using System.Linq.Expressions;
using System.Collections.Generic;
using Microsoft.VisualBasic.FileIO;
using System.ServiceModel;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.BO.LSSLIB
{
    partial class PELRORIO_LSS_DB
    {
        /// <summary>
        /// Inserts a new user with status E and returns ALREADY_EXISTS, Db_Successful or Db_Error.
        /// The insert, the Users audit trail row and the general insert audit all run on one
        /// accessor. So when this method opened the transaction, either all three commit or none
        /// do. I_UserInfo is passed by ref and leaves with p_U_Status set to E after a successful
        /// insert. Exceptions are rethrown after rolling back a transaction this method began.
        /// </summary>
        private PelroRio.SVCLib.Core.DB.Database_Transaction_Response DB_Transfer_User(ref PelroRio.DataContracts.LSS.PelroRioGroupInfoDTO I_UserInfo, string CurrentHostName, string CurrentHostIPAddress, string CurrentHostOSName, string LoggedInUserID, int LoggedInUserHomeEntityID, System.DateTime UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath, string ActionRemarks, PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDBAccess = null)
        {
            // True only when this method created the accessor and began the transaction; it gates
            // every commit and rollback below.
            bool bolTrnStarted = default;
            string strRetVal = string.Empty;

            System.Text.StringBuilder sbQry = new System.Text.StringBuilder();

            try
            {
                // The existence check runs before any accessor is created here, so it receives
                // oDBAccess exactly as the caller passed it, possibly null. A match returns before
                // any SQL is built or any transaction begins.
                if (LSSCommonDB.GroupExists(I_UserInfo.p_U_Id, GroupTables.User, oDBAccess))
                {
                    return Database_Transaction_Response.ALREADY_EXISTS;
                }

                // Both branches build the same insert. The multi-entity one also writes
                // Users_Entity_Id from p_EntityID; the other leaves that column out entirely.
                if (PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    sbQry.Append("INSERT INTO Users ");
                    sbQry.Append(" (");
                    sbQry.Append(" U_Id,");
                    sbQry.Append(" U_Status,");
                    sbQry.Append(" [Name],");
                    sbQry.Append(" [Group],");
                    sbQry.Append(" Address,");
                    sbQry.Append(" Mobile,");
                    sbQry.Append(" Phone,");
                    sbQry.Append(" Fax,");
                    sbQry.Append(" Email,");
                    sbQry.Append(" Role,");
                    sbQry.Append(" Users_Entity_Id");
                    // Each optional column added here must be matched by a value added under the
                    // same condition below, in the same order, or the INSERT's column count and
                    // value count will differ.
                    if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                    {
                        sbQry.Append(",Group_Admin");
                        sbQry.Append(",GRoup_Aut");
                    }
                    // Mobile access is decided by the logged-in user's home entity, not by
                    // p_EntityID of the user being added.
                    if (LSS_PARAM.Instance().get_EnableMobileDeviceAccess(LoggedInUserHomeEntityID))
                    {
                        sbQry.Append(", AllowMobileDeviceAccessYN");
                    }
                    sbQry.Append(" )");
                    sbQry.Append(" VALUES(");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_U_Id)).Append(", ");
                    // Status is a literal E rather than a DTO value; the same value is copied back
                    // into I_UserInfo once the insert succeeds.
                    sbQry.Append(" '").Append("E").Append("', ");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_Name)).Append(", ");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_Group)).Append(", ");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_Address)).Append(", ");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_Mobile)).Append(", ");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_Phone)).Append(", ");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_Fax)).Append(", ");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_Email)).Append(", ");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_Role)).Append(", ");
                    // The entity id is appended as it stands, without QS, and is the last
                    // mandatory value, so every optional value that follows starts with a comma.
                    sbQry.Append(" ").Append(I_UserInfo.p_EntityID);
                    if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                    {
                        sbQry.Append(" ,").Append(QS(I_UserInfo.p_Group_Admin));
                        sbQry.Append(" ,").Append(QS(I_UserInfo.p_Group_Aut));
                    }
                    if (LSS_PARAM.Instance().get_EnableMobileDeviceAccess(LoggedInUserHomeEntityID))
                    {
                        sbQry.Append(" ,").Append(QS(I_UserInfo.AllowMobileDeviceAccessYN));
                    }
                    sbQry.Append(") ");
                }
                else
                {
                    sbQry.Append(" INSERT INTO Users ");
                    sbQry.Append(" (");
                    sbQry.Append(" U_Id,");
                    sbQry.Append(" U_Status,");
                    sbQry.Append(" [Name],");
                    sbQry.Append(" [Group],");
                    sbQry.Append(" Address,");
                    sbQry.Append(" Mobile,");
                    sbQry.Append(" Phone, ");
                    sbQry.Append(" Fax,");
                    sbQry.Append(" Email, ");
                    // Role is the last fixed column in this mode because Users_Entity_Id is not
                    // written here.
                    sbQry.Append(" Role");
                    if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                    {
                        sbQry.Append(",Group_Admin");
                        sbQry.Append(",GRoup_Aut");
                    }
                    if (LSS_PARAM.Instance().get_EnableMobileDeviceAccess(LoggedInUserHomeEntityID))
                    {
                        sbQry.Append(", AllowMobileDeviceAccessYN");
                    }
                    sbQry.Append(") ");
                    sbQry.Append(" VALUES(");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_U_Id)).Append(", ");
                    sbQry.Append(" '").Append("E").Append("', ");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_Name)).Append(", ");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_Group)).Append(", ");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_Address)).Append(", ");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_Mobile)).Append(", ");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_Phone)).Append(", ");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_Fax)).Append(", ");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_Email)).Append(", ");
                    sbQry.Append(" ").Append(QS(I_UserInfo.p_Role));
                    if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                    {
                        sbQry.Append(" ,").Append(QS(I_UserInfo.p_Group_Admin));
                        sbQry.Append(" ,").Append(QS(I_UserInfo.p_Group_Aut));
                    }

                    if (LSS_PARAM.Instance().get_EnableMobileDeviceAccess(LoggedInUserHomeEntityID))
                    {
                        sbQry.Append(" ,").Append(QS(I_UserInfo.AllowMobileDeviceAccessYN));
                    }
                    sbQry.Append(") ");
                }

                // Only an accessor created here gets a transaction. With a caller-supplied
                // accessor, the statements below join whatever transaction the caller holds, and
                // nothing in this method commits or rolls it back.
                if (oDBAccess == null)
                {
                    oDBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                    bolTrnStarted = true;
                }

                // A false result, as opposed to an exception, ends in Db_Error after rolling back
                // an owned transaction.
                if (oDBAccess.ExecuteSQL(sbQry.ToString()))
                {
                    // Set before the audit call so the audit trail records the status that was
                    // just stored.
                    I_UserInfo.p_U_Status = "E";
                    // The audit trail write uses the same accessor, so it belongs to the same
                    // transaction as the insert.
                    if (DB_InsertUpdate_Users_AuditTrail(LoggedInUserID, "Users", "I", ref I_UserInfo, CurrentHostIPAddress, ActionRemarks, oDBAccess))
                    {
                        // The general audit entry is filed under Group, keyed by the user id, with
                        // the exact insert text as its record. Its return value is not checked, so
                        // only an exception from it prevents the commit.
                        PELRORIO_Audit_Manager.DB_AddInsertAudit(DBN.CommonDBName, "Group", I_UserInfo.p_U_Id, CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, LoggedInUserID, LoggedInUserHomeEntityID, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, sbQry.ToString(), "", oDBAccess);

                        if (bolTrnStarted)
                        {
                            oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                        }

                        return Database_Transaction_Response.Db_Successful;
                    }
                    else
                    {
                        // A failed audit trail write undoes the already executed user insert when
                        // the transaction is owned. With a caller's accessor, the insert stays in
                        // place for the caller to resolve.
                        if (bolTrnStarted)
                        {
                            oDBAccess.RollBackTransaction(true);
                        }

                        return Database_Transaction_Response.Db_Error;
                    }
                }
                else
                {
                    if (bolTrnStarted)
                    {
                        oDBAccess.RollBackTransaction(true);
                    }

                    return Database_Transaction_Response.Db_Error;
                }
            }
            catch (Exception ex)
            {
                // Rolls back only a transaction this method began. bolTrnStarted is set only after
                // BeginTransaction returns, so a failure inside BeginTransaction skips the
                // rollback. The bare throw rethrows the original exception with its stack intact.
                if (bolTrnStarted && !(oDBAccess == null))
                {
                    oDBAccess.RollBackTransaction(true);
                }
                throw;
            }
        }

        /// <summary>
        /// Returns, as a string, one more than the highest SequenceID already logged for the given
        /// id in Users_Log or NewUser_Log. For example, with existing sequences 1, 2 and 3 for a
        /// user it returns 4. With no rows, ISNULL turns the empty MAX into 0 and it returns 1. It
        /// begins no transaction of its own and takes a fresh accessor only when none is passed.
        /// </summary>
        private string GetSequenceIDForUsersAuditTrail(string TableName, string GroupID, PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDBAccess)
        {
            string retVal = string.Empty;
            System.Text.StringBuilder sbQuery;

            try
            {
                // No transaction is begun on an accessor created here; the read simply runs on it.
                if (oDBAccess == null)
                {
                    oDBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                sbQuery = new System.Text.StringBuilder();
                // Table names are compared after trimming and with exact case, so " Users "
                // matches but "users" does not. Any other name leaves the query text empty.
                if (Strings.Trim(TableName) == "Users")
                {
                    // WITH(NOLOCK) reads without taking shared locks. The id goes through QS
                    // before being joined into the query text.
                    sbQuery.Append("SELECT (ISNULL(MAX(SequenceID),0) + 1) AS 'Cnt' FROM Users_Log WITH(NOLOCK) WHERE U_Id =  " + QS(GroupID));
                }
                else if (Strings.Trim(TableName) == "NewUser")
                {
                    sbQuery.Append("SELECT (ISNULL(MAX(SequenceID),0) + 1) AS 'Cnt' FROM NewUser_Log WITH(NOLOCK) WHERE NU_Id =  " + QS(GroupID));
                }

                try
                {
                    retVal = oDBAccess.ExecuteStringScalar(sbQuery.ToString(), "");
                }
                catch (Exception ex)
                {
                    // Any exception from the scalar read is swallowed, and the sequence falls back
                    // to 1, the same value a user with no log rows gets.
                    retVal = "1";
                }
                return retVal;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                sbQuery = null;
            }
        }

        /// <summary>
        /// Writes two log rows for one change to a user: first the original values flagged O, then
        /// the new values flagged N. Both rows carry the same SequenceId and IUDType so they can be
        /// paired. I_strTableName picks Users_Log or NewUser_Log. Returns true when both rows are
        /// written or when the named table does not exist; any failure is signalled by throwing
        /// rather than by returning false.
        /// </summary>
        private bool DB_Update_Users_AuditTrail(string LoggedInUserID, string I_strTableName, string strIUDType, PelroRio.DataContracts.LSS.PelroRioGroupInfoDTO I_udtUsersInfo, PelroRio.DataContracts.LSS.PelroRioGroupInfoDTO I_udtOriginalUsersInfo, string CurrentHostIPAddress, PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDBAccess)
        {
            string Old_New_Flag = string.Empty;
            bool bolTrnStarted = false;
            string strRetVal = string.Empty;

            string ActionSeqNo = string.Empty;

            System.Text.StringBuilder sbQry;

            try
            {
                // Ownership is decided here, but the transaction is begun only after the table
                // check below. That way the early return for a missing table never leaves an owned
                // transaction open.
                if (oDBAccess == null)
                {
                    bolTrnStarted = true;
                    oDBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Column names are read once here and decide, for both rows, whether
                // U_LogonHoursBitmap and AllowMobileDeviceAccessYN are written, so the old and new
                // rows are built from the same column set.
                var GroupTableColumns = GetGroupTableColumns(oDBAccess);
                // The first row written is the before-image, flagged O; the flag is switched to N
                // only after that row succeeds.
                Old_New_Flag = "O";

                // The check uses the plain table name (Users or NewUser), not the _Log table that
                // is written. A missing table is treated as nothing to audit and reported as
                // success.
                if (!oDBAccess.IsTableExists(I_strTableName))
                {
                    return true;
                }

                if (bolTrnStarted)
                {
                    oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                }

                // Fetched once, inside the owned transaction if there is one, and reused by both
                // rows. It is keyed on the new DTO's p_U_Id, while each row writes the id from its
                // own DTO.
                ActionSeqNo = GetSequenceIDForUsersAuditTrail(I_strTableName, I_udtUsersInfo.p_U_Id, oDBAccess);

                sbQry = new System.Text.StringBuilder();
                // Only Users_Log rows may carry U_LogonHoursBitmap; the NewUser_Log branch has no
                // such column.
                if (Strings.Trim(I_strTableName) == "Users")
                {
                    sbQry.Append(" INSERT INTO Users_Log");
                    sbQry.Append("  (");
                    sbQry.Append(" AuditId,");
                    sbQry.Append(" U_Id,");
                    sbQry.Append(" U_Status,");
                    sbQry.Append(" [Name],");
                    sbQry.Append(" [Group],");
                    sbQry.Append(" Address,");
                    sbQry.Append(" Mobile,");
                    sbQry.Append(" Phone,");
                    sbQry.Append(" Fax,");
                    sbQry.Append(" Email,");
                    sbQry.Append(" Role, ");
                    sbQry.Append(" Users_Entity_Id,");
                    sbQry.Append(" IUDType,");
                    sbQry.Append(" AuditActionBy,");
                    sbQry.Append(" AuditActionAt,");
                    sbQry.Append(" AuditMisc1,");
                    sbQry.Append(" AuditMisc2,");
                    sbQry.Append(" AuditMisc3,");
                    sbQry.Append(" AuditMisc4,");
                    sbQry.Append(" AuditMisc5,");
                    sbQry.Append(" AuditIp,");
                    sbQry.Append(" Old_New_Flag,");
                    sbQry.Append(" SequenceId");
                    // Optional columns are gated two ways: logon hours and mobile access by
                    // whether GetGroupTableColumns lists them, and group administration by the
                    // LSS_PARAM setting. Each gate is repeated for the values in the same order.
                    if (GroupTableColumns.Contains("U_LogonHoursBitmap"))
                    {
                        sbQry.Append(", U_LogonHoursBitmap");
                    }
                    if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                    {
                        sbQry.Append(", Group_Admin");
                        sbQry.Append(", Group_Aut");
                    }
                    if (GroupTableColumns.Contains("AllowMobileDeviceAccessYN"))
                    {
                        sbQry.Append(", AllowMobileDeviceAccessYN");
                    }
                    sbQry.Append(" )");
                    sbQry.Append(" VALUES (");
                    // Each log row gets its own AuditId from GetNextValueString on the same
                    // accessor, while the pair shares one SequenceId.
                    sbQry.Append(DB_Com_Methods.GetNextValueString(oDBAccess, "Users_Log", "AuditId")).Append(",");
                    // This first row takes every business value from the original DTO.
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_U_Id)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_U_Status)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_Name)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_Group)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_Address)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_Mobile)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_Phone)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_Fax)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_Email)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_Role)).Append(",");
                    sbQry.Append(" ").Append(I_udtOriginalUsersInfo.p_EntityID).Append(",");
                    sbQry.Append(" ").Append(QS(Strings.Trim(strIUDType))).Append(",");
                    sbQry.Append(" ").Append(QS(LoggedInUserID)).Append(",");
                    // The timestamp comes from the database server's clock and is read separately
                    // for each row. So the O and N rows can differ by the time elapsed between the
                    // two reads.
                    sbQry.Append(" ").Append(QS(Core_Date.PelroRioDateTime(oDBAccess.GetServerDateTime()))).Append(",");
                    // The five AuditMisc columns are written as empty strings in both rows of both
                    // tables.
                    sbQry.Append(" '' ").Append(",");
                    sbQry.Append(" '' ").Append(",");
                    sbQry.Append(" '' ").Append(",");
                    sbQry.Append(" '' ").Append(",");
                    sbQry.Append(" '' ").Append(",");
                    sbQry.Append(" ").Append(QS(Strings.Left(CurrentHostIPAddress, 16))).Append(",");
                    sbQry.Append(" ").Append(QS(Old_New_Flag)).Append(",");
                    sbQry.Append(" ").Append(QS(ActionSeqNo));
                    if (GroupTableColumns.Contains("U_LogonHoursBitmap"))
                    {
                        sbQry.Append(",").Append(QS(I_udtOriginalUsersInfo.p_LogonHoursBitmap));
                    }
                    if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                    {
                        sbQry.Append(" ,").Append(QS(I_udtOriginalUsersInfo.p_Group_Admin));
                        sbQry.Append(" ,").Append(QS(I_udtOriginalUsersInfo.p_Group_Aut));
                    }
                    if (GroupTableColumns.Contains("AllowMobileDeviceAccessYN"))
                    {
                        sbQry.Append(" ,").Append(QS(I_udtOriginalUsersInfo.AllowMobileDeviceAccessYN));
                    }
                    sbQry.Append(" )");
                }
                else if (Strings.Trim(I_strTableName) == "NewUser")
                {
                    // NewUser_Log uses NU_Id, NU_Status and NU_Entity_Id in place of the U_ names,
                    // but takes its values from the same DTO properties as Users_Log.
                    sbQry.Append(" INSERT INTO NewUser_Log ");
                    sbQry.Append(" (");
                    sbQry.Append(" AuditId,");
                    sbQry.Append(" NU_Id,");
                    sbQry.Append(" NU_Status,");
                    sbQry.Append(" [Name],");
                    sbQry.Append(" [Group],");
                    sbQry.Append(" Address,");
                    sbQry.Append(" Mobile,");
                    sbQry.Append(" Phone,");
                    sbQry.Append(" Fax,");
                    sbQry.Append(" Email, ");
                    sbQry.Append(" Role, ");
                    sbQry.Append(" NU_Entity_Id, ");
                    sbQry.Append(" IUDType,");
                    sbQry.Append("  AuditActionBy,");
                    sbQry.Append(" AuditActionAt,");
                    sbQry.Append(" AuditMisc1,");
                    sbQry.Append(" AuditMisc2,");
                    sbQry.Append(" AuditMisc3,");
                    sbQry.Append(" AuditMisc4,");
                    sbQry.Append(" AuditMisc5,");
                    sbQry.Append(" AuditIp,");
                    sbQry.Append(" Old_New_Flag,");
                    sbQry.Append(" SequenceId ");
                    if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                    {
                        sbQry.Append(", Group_Admin");
                        sbQry.Append(", Group_Aut");
                    }
                    if (GroupTableColumns.Contains("AllowMobileDeviceAccessYN"))
                    {
                        sbQry.Append(", AllowMobileDeviceAccessYN");
                    }
                    sbQry.Append(" )");
                    sbQry.Append(" VALUES (");
                    sbQry.Append(DB_Com_Methods.GetNextValueString(oDBAccess, "NewUser_Log", "AuditId")).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_U_Id)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_U_Status)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_Name)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_Group)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_Address)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_Mobile)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_Phone)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_Fax)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_Email)).Append(",");
                    sbQry.Append(" ").Append(QS(I_udtOriginalUsersInfo.p_Role)).Append(",");
                    sbQry.Append(" ").Append(I_udtOriginalUsersInfo.p_EntityID).Append(",");
                    sbQry.Append(" ").Append(QS(Strings.Trim(strIUDType))).Append(",");
                    sbQry.Append(" ").Append(QS(LoggedInUserID)).Append(",");
                    sbQry.Append(" ").Append(QS(Core_Date.PelroRioDateTime(oDBAccess.GetServerDateTime()))).Append(",");
                    sbQry.Append(" '' ").Append(",");
                    sbQry.Append(" '' ").Append(",");
                    sbQry.Append(" '' ").Append(",");
                    sbQry.Append(" '' ").Append(",");
                    sbQry.Append(" '' ").Append(",");
                    sbQry.Append(" ").Append(QS(Strings.Left(CurrentHostIPAddress, 16))).Append(",");
                    sbQry.Append(" ").Append(QS(Old_New_Flag)).Append(",");
                    sbQry.Append(" ").Append(QS(ActionSeqNo));
                    if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                    {
                        sbQry.Append(" ,").Append(QS(I_udtOriginalUsersInfo.p_Group_Admin));
                        sbQry.Append(" ,").Append(QS(I_udtOriginalUsersInfo.p_Group_Aut));
                    }
                    if (GroupTableColumns.Contains("AllowMobileDeviceAccessYN"))
                    {
                        sbQry.Append(" ,").Append(QS(I_udtOriginalUsersInfo.AllowMobileDeviceAccessYN));
                    }
                    sbQry.Append(")");
                }

                // The N row is built only after the O row succeeds. If ExecuteSQL returns false,
                // the exception below leads to the rollback path instead.
                if (oDBAccess.ExecuteSQL(sbQry.ToString()))
                {
                    Old_New_Flag = "N";
                    // Empties the builder so the N statement replaces the O one rather than being
                    // appended after it.
                    sbQry = sbQry.Remove(0, sbQry.ToString().Length);
                    if (Strings.Trim(I_strTableName) == "Users")
                    {
                        sbQry.Append(" INSERT INTO Users_Log ");
                        sbQry.Append(" (");
                        sbQry.Append(" AuditId,");
                        sbQry.Append(" U_Id,");
                        sbQry.Append(" U_Status,");
                        sbQry.Append(" [Name],");
                        sbQry.Append(" [Group],");
                        sbQry.Append(" Address,");
                        sbQry.Append(" Mobile,Phone,");
                        sbQry.Append(" Fax, ");
                        sbQry.Append(" Email, Role, ");
                        sbQry.Append(" Users_Entity_Id,");
                        sbQry.Append("  IUDType,");
                        sbQry.Append(" AuditActionBy,");
                        sbQry.Append(" AuditActionAt,");
                        sbQry.Append(" AuditMisc1,");
                        sbQry.Append(" AuditMisc2,");
                        sbQry.Append(" AuditMisc3,");
                        sbQry.Append(" AuditMisc4,");
                        sbQry.Append(" AuditMisc5,");
                        sbQry.Append(" AuditIp,");
                        sbQry.Append(" Old_New_Flag,");
                        sbQry.Append(" SequenceId");
                        if (GroupTableColumns.Contains("U_LogonHoursBitmap"))
                        {
                            sbQry.Append(", U_LogonHoursBitmap");
                        }
                        if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                        {
                            sbQry.Append(", Group_Admin");
                            sbQry.Append(", Group_Aut");
                        }
                        if (GroupTableColumns.Contains("AllowMobileDeviceAccessYN"))
                        {
                            sbQry.Append(", AllowMobileDeviceAccessYN");
                        }
                        sbQry.Append(" )");
                        sbQry.Append(" VALUES (");
                        sbQry.Append(DB_Com_Methods.GetNextValueString(oDBAccess, "Users_Log", "AuditId")).Append(",");
                        // The second row takes every business value from the new DTO and repeats
                        // the O row's IUDType, acting user, IP and SequenceId.
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_U_Id)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_U_Status)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_Name)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_Group)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_Address)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_Mobile)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_Phone)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_Fax)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_Email)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_Role)).Append(",");
                        sbQry.Append(" ").Append(I_udtUsersInfo.p_EntityID).Append(", ");
                        sbQry.Append(" ").Append(QS(Strings.Trim(strIUDType))).Append(",");
                        sbQry.Append(" ").Append(QS(LoggedInUserID)).Append(",");
                        sbQry.Append(" ").Append(QS(Core_Date.PelroRioDateTime(oDBAccess.GetServerDateTime()))).Append(",");
                        sbQry.Append(" '' ").Append(",");
                        sbQry.Append(" '' ").Append(",");
                        sbQry.Append(" '' ").Append(",");
                        sbQry.Append(" '' ").Append(",");
                        sbQry.Append(" '' ").Append(",");
                        sbQry.Append(" ").Append(QS(Strings.Left(CurrentHostIPAddress, 16))).Append(",");
                        sbQry.Append(" ").Append(QS(Old_New_Flag)).Append(",");
                        sbQry.Append(" ").Append(QS(ActionSeqNo));
                        if (GroupTableColumns.Contains("U_LogonHoursBitmap"))
                        {
                            sbQry.Append(",").Append(QS(I_udtUsersInfo.p_LogonHoursBitmap));
                        }
                        if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                        {
                            sbQry.Append(" ,").Append(QS(I_udtUsersInfo.p_Group_Admin));
                            sbQry.Append(" ,").Append(QS(I_udtUsersInfo.p_Group_Aut));
                        }
                        if (GroupTableColumns.Contains("AllowMobileDeviceAccessYN"))
                        {
                            sbQry.Append(" ,").Append(QS(I_udtUsersInfo.AllowMobileDeviceAccessYN));
                        }
                        sbQry.Append(" )");
                    }
                    else if (Strings.Trim(I_strTableName) == "NewUser")
                    {
                        sbQry.Append(" INSERT INTO NewUser_Log ");
                        sbQry.Append(" (");
                        sbQry.Append(" AuditId,");
                        sbQry.Append(" NU_Id,");
                        sbQry.Append(" NU_Status,");
                        sbQry.Append(" [Name],");
                        sbQry.Append(" [Group],");
                        sbQry.Append(" Address,");
                        sbQry.Append(" Mobile,Phone,");
                        sbQry.Append(" Fax,");
                        sbQry.Append(" Email,");
                        sbQry.Append(" Role,");
                        sbQry.Append(" NU_Entity_Id,");
                        sbQry.Append(" IUDType,");
                        sbQry.Append(" AuditActionBy,");
                        sbQry.Append(" AuditActionAt,");
                        sbQry.Append(" AuditMisc1,");
                        sbQry.Append(" AuditMisc2,");
                        sbQry.Append(" AuditMisc3,");
                        sbQry.Append(" AuditMisc4,");
                        sbQry.Append(" AuditMisc5,");
                        sbQry.Append(" AuditIp,");
                        sbQry.Append(" Old_New_Flag,");
                        sbQry.Append(" SequenceId");
                        if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                        {
                            sbQry.Append(", Group_Admin");
                            sbQry.Append(", Group_Aut");
                        }
                        if (GroupTableColumns.Contains("AllowMobileDeviceAccessYN"))
                        {
                            sbQry.Append(", AllowMobileDeviceAccessYN");
                        }
                        sbQry.Append(" )");
                        sbQry.Append(" VALUES (");
                        sbQry.Append(DB_Com_Methods.GetNextValueString(oDBAccess, "NewUser_Log", "AuditId")).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_U_Id)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_U_Status)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_Name)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_Group)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_Address)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_Mobile)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_Phone)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_Fax)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_Email)).Append(",");
                        sbQry.Append(" ").Append(QS(I_udtUsersInfo.p_Role)).Append(",");
                        sbQry.Append(" ").Append(I_udtUsersInfo.p_EntityID).Append(", ");
                        sbQry.Append(" ").Append(QS(Strings.Trim(strIUDType))).Append(",");
                        sbQry.Append(" ").Append(QS(LoggedInUserID)).Append(",");
                        sbQry.Append(" ").Append(QS(Core_Date.PelroRioDateTime(oDBAccess.GetServerDateTime()))).Append(",");
                        sbQry.Append(" '' ").Append(",");
                        sbQry.Append(" '' ").Append(",");
                        sbQry.Append(" '' ").Append(",");
                        sbQry.Append(" '' ").Append(",");
                        sbQry.Append(" '' ").Append(",");
                        sbQry.Append(" ").Append(QS(Strings.Left(CurrentHostIPAddress, 16))).Append(",");
                        sbQry.Append(" ").Append(QS(Old_New_Flag)).Append(",");
                        sbQry.Append(" ").Append(QS(ActionSeqNo));
                        if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                        {
                            sbQry.Append(" ,").Append(QS(I_udtUsersInfo.p_Group_Admin));
                            sbQry.Append(" ,").Append(QS(I_udtUsersInfo.p_Group_Aut));
                        }
                        if (GroupTableColumns.Contains("AllowMobileDeviceAccessYN"))
                        {
                            sbQry.Append(" ,").Append(QS(I_udtUsersInfo.AllowMobileDeviceAccessYN));
                        }
                        sbQry.Append(")");
                    }
                }
                else
                {
                    // Thrown rather than returning false, so the catch below rolls back an owned
                    // transaction and the caller sees an exception.
                    throw new Exception("Error occurred in DB_InsertUpdate_Users_AuditTrail()!");
                }

                // Executes the N row. A false result here also becomes an exception, so true is
                // returned only after both rows are written.
                if (oDBAccess.ExecuteSQL(sbQry.ToString()))
                {
                    if (bolTrnStarted)
                    {
                        // Commits only a transaction this method began; with a caller's accessor,
                        // both rows stay pending in the caller's transaction.
                        oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    return true;
                }
                else
                {
                    throw new Exception("Error occurred in DB_InsertUpdate_Users_AuditTrail()!");
                }
            }
            catch (Exception ex)
            {
                // Information.IsNothing serves as the null test here. An accessor supplied by the
                // caller is never rolled back by this method; the exception is rethrown for the
                // caller to handle.
                if (bolTrnStarted && !Information.IsNothing(oDBAccess))
                {
                    oDBAccess.RollBackTransaction(true);
                }
                throw;
            }
            finally
            {
                sbQry = null;
            }
        }
    }
}
