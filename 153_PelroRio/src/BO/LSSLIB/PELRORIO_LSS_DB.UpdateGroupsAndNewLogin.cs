/*
 * Saves group records and new logins to the common database. GetUpdateSQLForGroup builds an UPDATE
 * statement for a group held in either the Users or the NewUser table, picking the table by the
 * DTO's TableFlag. The two row-mapping methods turn grid DataRows into group DTOs. DB_UpdateGroups
 * loops over the added and modified groups, runs each one in its own transaction with two audit
 * writes, and gathers the IDs of duplicates and failures into one message. DB_Insert_NewLogin does
 * its login creation, Login_Misc upsert and audit writes inside one transaction that it commits or
 * rolls back at the end.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Data;
using System.Text;
using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.BO.LSSLIB
{
    internal partial class PELRORIO_LSS_DB
    {
        /// <summary>
        /// Builds one UPDATE statement for a group DTO. TableFlag "E" targets Users with U_Status
        /// and U_Id, and "N" targets NewUser with NU_Status and NU_Id. Optional columns are
        /// appended only when GroupColumnList contains them, so the statement names only columns
        /// the caller found in the table. Example: flag "N", group-level administration off, and
        /// AllowMobileDeviceAccessYN missing from the list gives "UPDATE NewUser SET NU_Status =
        /// ..., [Name] = ..., ..., Role = ... WHERE NU_Id = ...".
        /// </summary>
        private string GetUpdateSQLForGroup(DataContracts.LSS.PelroRioGroupInfoDTO GRPM, List<string> GroupColumnList)
        {
            // sAddSqlLogonHours starts empty, so the append after Role adds nothing unless the
            // Users branch sets it.
            string sPelroRio_Status = "", sFinIQID = "", sTable = "", sAddSqlLogonHours = string.Empty;
            StringBuilder sbSql = new StringBuilder();
            try
            {
                if (GRPM.TableFlag == "E")
                {
                    sTable = "Users";
                    sPelroRio_Status = "U_Status";
                    sFinIQID = "U_Id";

                    // Only the Users branch checks for the logon-hours column. The fragment
                    // carries its own leading comma because it is appended straight after the Role
                    // assignment.
                    if (GroupColumnList.Contains("U_LogonHoursBitmap"))
                    {
                        sAddSqlLogonHours = ", U_LogonHoursBitmap = " + QS(GRPM.p_LogonHoursBitmap);
                    }
                }
                else if (GRPM.TableFlag == "N")
                {
                    sTable = "NewUser";
                    sPelroRio_Status = "NU_Status";
                    sFinIQID = "NU_Id";
                    // NewUser updates never write a logon-hours bitmap.
                    sAddSqlLogonHours = "";
                }

                // The order is status, then the fixed contact columns, then the optional columns.
                // Each optional piece starts with its own comma, so no trailing separator is ever
                // left before WHERE.
                sbSql.Append(" UPDATE  ").Append(sTable);
                sbSql.Append(" SET ");
                sbSql.Append(sPelroRio_Status).Append(" = ").Append(QS(GRPM.p_U_Status));
                sbSql.Append(",");
                // Name and Group are bracketed because GROUP is a reserved word in T-SQL and must
                // be quoted as an identifier.
                sbSql.Append(" [Name] = ").Append(QS(GRPM.p_Name));
                sbSql.Append(",");
                sbSql.Append(" [Group] = ").Append(QS(GRPM.p_Group));
                sbSql.Append(",");
                sbSql.Append(" Address = ").Append(QS(GRPM.p_Address));
                sbSql.Append(",");
                sbSql.Append(" Mobile = ").Append(QS(GRPM.p_Mobile));
                sbSql.Append(",");
                sbSql.Append(" Phone = ").Append(QS(GRPM.p_Phone));
                sbSql.Append(",");
                sbSql.Append(" Fax = ").Append(QS(GRPM.p_Fax));
                sbSql.Append(",");
                sbSql.Append(" Email = ").Append(QS(GRPM.p_Email));
                sbSql.Append(",");
                sbSql.Append(" Role = ").Append(QS(GRPM.p_Role));

                sbSql.Append(sAddSqlLogonHours);

                // Group_Admin and Group_Aut are written only when the LSS_PARAM singleton enables
                // group-level administration. The row mappers below check the same switch and set
                // empty strings when it is off.
                if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                {
                    sbSql.Append(",");
                    sbSql.Append(" Group_Admin = ").Append(QS(GRPM.p_Group_Admin));
                    sbSql.Append(",");
                    sbSql.Append(" Group_Aut = ").Append(QS(GRPM.p_Group_Aut));
                }

                if (GroupColumnList.Contains("AllowMobileDeviceAccessYN"))
                {
                    sbSql.Append(", AllowMobileDeviceAccessYN = ").Append(QS(GRPM.AllowMobileDeviceAccessYN));
                }
                // The key column follows the chosen table (U_Id or NU_Id) and is compared with
                // p_U_Id.
                sbSql.Append(" WHERE ");
                sbSql.Append(sFinIQID).Append(" = ").Append(QS(GRPM.p_U_Id));
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the exception to the caller with its original stack trace.
                throw;
            }
            return sbSql.ToString();
        }
        /// <summary>
        /// Maps a grid DataRow into a group DTO for the requested DataRowVersion. It returns null
        /// when the row lacks that version; in ADO.NET an Added row has no Original version and a
        /// Deleted row has no Current version. Group Id, Role, Entity Id, Entity Name, Group,
        /// UserLoginCount and AllowMobileDeviceAccessYN are read through the overload that takes no
        /// RowVersion. All other fields are read for the version passed in.
        /// </summary>
        internal DataContracts.LSS.PelroRioGroupInfoDTO GetGroupInfoDTOFromRow(DataRow drGroupRow, DataRowVersion RowVersion)
        {

            DataContracts.LSS.PelroRioGroupInfoDTO objGroupInfo = null;

            try
            {
                if (drGroupRow.HasVersion(RowVersion) == false)
                {
                    return objGroupInfo;
                }

                objGroupInfo = new DataContracts.LSS.PelroRioGroupInfoDTO();

                objGroupInfo.p_U_Id = DB_Com_Methods.Get_Record_Value(drGroupRow, "Group Id").ToString();
                objGroupInfo.p_U_Status = DB_Com_Methods.Get_Record_Value(drGroupRow, "Status", RowVersion).ToString();
                objGroupInfo.p_Name = DB_Com_Methods.Get_Record_Value(drGroupRow, "Name", RowVersion).ToString();
                objGroupInfo.p_Group = DB_Com_Methods.Get_Record_Value(drGroupRow, "Group Name", RowVersion).ToString();
                objGroupInfo.p_Address = DB_Com_Methods.Get_Record_Value(drGroupRow, "Address", RowVersion).ToString();
                objGroupInfo.p_Mobile = DB_Com_Methods.Get_Record_Value(drGroupRow, "Mobile", RowVersion).ToString();
                objGroupInfo.p_Phone = DB_Com_Methods.Get_Record_Value(drGroupRow, "Phone", RowVersion).ToString();
                objGroupInfo.p_Fax = DB_Com_Methods.Get_Record_Value(drGroupRow, "Fax", RowVersion).ToString();
                objGroupInfo.p_Email = DB_Com_Methods.Get_Record_Value(drGroupRow, "Email", RowVersion).ToString();
                objGroupInfo.p_Role = DB_Com_Methods.Get_Record_Value(drGroupRow, "Role").ToString();

                // A non-numeric Entity Id as judged by the Visual Basic IsNumeric becomes 0. For
                // example, "" or "abc" gives 0 and "42" gives 42.
                string strEntityID = DB_Com_Methods.Get_Record_Value(drGroupRow, "Entity Id").ToString();

                if (Information.IsNumeric(strEntityID) == false)
                {
                    objGroupInfo.p_EntityID = 0;
                }
                else
                {
                    objGroupInfo.p_EntityID = System.Convert.ToInt64(strEntityID);
                }

                // LogonHours and the two group-administration values are assigned directly,
                // without the ToString call used for the other fields.
                objGroupInfo.p_LogonHoursBitmap = DB_Com_Methods.Get_Record_Value(drGroupRow, "LogonHours", RowVersion);

                if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                {
                    objGroupInfo.p_Group_Admin = DB_Com_Methods.Get_Record_Value(drGroupRow, "Group Admin", RowVersion);
                    objGroupInfo.p_Group_Aut = DB_Com_Methods.Get_Record_Value(drGroupRow, "Group Aut", RowVersion);
                }
                else
                {
                    objGroupInfo.p_Group_Admin = string.Empty;
                    objGroupInfo.p_Group_Aut = string.Empty;
                }

                objGroupInfo.p_EntityName = DB_Com_Methods.Get_Record_Value(drGroupRow, "Entity Name").ToString();

                // The grid's "Group" column supplies TableFlag. GetUpdateSQLForGroup and
                // DB_UpdateGroups read it as "E" for Users or "N" for NewUser.
                objGroupInfo.TableFlag = DB_Com_Methods.Get_Record_Value(drGroupRow, "Group").ToString();

                // UserLoginCount goes through Convert.ToInt32 on its string form. Empty or
                // non-numeric text throws FormatException, which the catch rethrows.
                objGroupInfo.UserLoginCount = System.Convert.ToInt32(DB_Com_Methods.Get_Record_Value(drGroupRow, "UserLoginCount").ToString());

                objGroupInfo.AllowMobileDeviceAccessYN = DB_Com_Methods.Get_Record_Value(drGroupRow, "AllowMobileDeviceAccessYN").ToString();
            }
            catch (Exception ex)
            {
                throw;
            }

            return objGroupInfo;
        }
        /// <summary>
        /// Reads the same column names in the same way as GetGroupInfoDTOFromRow and returns the
        /// same DTO type. It returns null when the row has no data for RowVersion.
        /// </summary>
        internal DataContracts.LSS.PelroRioGroupInfoDTO GetUserInfoDTOFromRow(DataRow drGroupRow, DataRowVersion RowVersion)
        {

            DataContracts.LSS.PelroRioGroupInfoDTO objGroupInfo = null;

            try
            {
                if (drGroupRow.HasVersion(RowVersion) == false)
                {
                    return objGroupInfo;
                }

                objGroupInfo = new DataContracts.LSS.PelroRioGroupInfoDTO();

                objGroupInfo.p_U_Id = DB_Com_Methods.Get_Record_Value(drGroupRow, "Group Id").ToString();
                objGroupInfo.p_U_Status = DB_Com_Methods.Get_Record_Value(drGroupRow, "Status", RowVersion).ToString();
                objGroupInfo.p_Name = DB_Com_Methods.Get_Record_Value(drGroupRow, "Name", RowVersion).ToString();
                objGroupInfo.p_Group = DB_Com_Methods.Get_Record_Value(drGroupRow, "Group Name", RowVersion).ToString();
                objGroupInfo.p_Address = DB_Com_Methods.Get_Record_Value(drGroupRow, "Address", RowVersion).ToString();
                objGroupInfo.p_Mobile = DB_Com_Methods.Get_Record_Value(drGroupRow, "Mobile", RowVersion).ToString();
                objGroupInfo.p_Phone = DB_Com_Methods.Get_Record_Value(drGroupRow, "Phone", RowVersion).ToString();
                objGroupInfo.p_Fax = DB_Com_Methods.Get_Record_Value(drGroupRow, "Fax", RowVersion).ToString();
                objGroupInfo.p_Email = DB_Com_Methods.Get_Record_Value(drGroupRow, "Email", RowVersion).ToString();
                objGroupInfo.p_Role = DB_Com_Methods.Get_Record_Value(drGroupRow, "Role").ToString();

                string strEntityID = DB_Com_Methods.Get_Record_Value(drGroupRow, "Entity Id").ToString();

                if (Information.IsNumeric(strEntityID) == false)
                {
                    objGroupInfo.p_EntityID = 0;
                }
                else
                {
                    objGroupInfo.p_EntityID = System.Convert.ToInt64(strEntityID);
                }

                objGroupInfo.p_LogonHoursBitmap = DB_Com_Methods.Get_Record_Value(drGroupRow, "LogonHours", RowVersion);

                if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                {
                    objGroupInfo.p_Group_Admin = DB_Com_Methods.Get_Record_Value(drGroupRow, "Group Admin", RowVersion);
                    objGroupInfo.p_Group_Aut = DB_Com_Methods.Get_Record_Value(drGroupRow, "Group Aut", RowVersion);
                }
                else
                {
                    objGroupInfo.p_Group_Admin = string.Empty;
                    objGroupInfo.p_Group_Aut = string.Empty;
                }

                objGroupInfo.p_EntityName = DB_Com_Methods.Get_Record_Value(drGroupRow, "Entity Name").ToString();

                objGroupInfo.TableFlag = DB_Com_Methods.Get_Record_Value(drGroupRow, "Group").ToString();

                objGroupInfo.UserLoginCount = System.Convert.ToInt32(DB_Com_Methods.Get_Record_Value(drGroupRow, "UserLoginCount").ToString());

                objGroupInfo.AllowMobileDeviceAccessYN = DB_Com_Methods.Get_Record_Value(drGroupRow, "AllowMobileDeviceAccessYN").ToString();
            }
            catch (Exception ex)
            {
                throw;
            }

            return objGroupInfo;
        }
        /// <summary>
        /// Applies a batch of added and modified groups. It returns false with "Nothing to update!"
        /// only when both arrays are null; empty arrays run no loop and end with the success
        /// message. Each group gets its own transaction, so a failure rolls back only that group.
        /// sMsg is ref and its incoming text is kept, so any non-empty text left in it at the end
        /// makes the method return false.
        /// </summary>
        internal bool DB_UpdateGroups(DataContracts.LSS.PelroRioGroupInfoDTO[] GroupsAdded, DataContracts.LSS.PelroRioGroupInfoDTO[] GroupsModified, string LoggedInUserID, int LoggedInUserHomeEntityID, DateTime UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath, string CurrentHostName, string CurrentHostIPAddress, string CurrentHostOSName, ref string sMsg)
        {
            if (GroupsAdded == null && GroupsModified == null)
            {
                sMsg = "Nothing to update!";
                return false;
            }

            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objFDB = null;
            string pelrorioSql = "", duplicateInsert = "";
            string strFailedModification = "";

            string strSep = "", strFaiUpdateSep = "";

            string sAction = string.Empty;
            string sTableName = "";

            List<string> GroupColumnList;

            try
            {
                // The table's column list is read once and passed to both SQL builders, so
                // optional columns are handled the same way for every group in the batch.
                GroupColumnList = GetGroupTableColumns(null);
                objFDB = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                // inserting new recored
                if (GroupsAdded != null)
                {
                    foreach (PelroRio.DataContracts.LSS.PelroRioGroupInfoDTO objGroupItem in GroupsAdded)
                    {
                        // Strings.Len returns 0 for null or empty text, so a group with no ID is
                        // skipped without being reported.
                        PelroRio.DataContracts.LSS.PelroRioGroupInfoDTO objGroupAdded = objGroupItem;
                        // pelrorioSql is cleared on each pass, so a duplicate group cannot re-run
                        // the previous group's INSERT.
                        pelrorioSql = string.Empty;
                        if (Strings.Len(objGroupAdded.p_U_Id) > 0)
                        {
                            // The existence check covers both tables (GroupTables.Both). An ID
                            // already in either table is recorded as a duplicate and is not
                            // inserted.
                            if (LSSCommonDB.GroupExists(objGroupAdded.p_U_Id, GroupTables.Both, null) == false)
                            {
                                pelrorioSql = GetInsertSQLForGroup(objGroupAdded, GroupColumnList);
                                sAction = "I";
                            }
                            else
                            {
                                // Duplicate IDs are joined with commas. The separator becomes ","
                                // after the first, so duplicates G1 and G2 give "G1,G2".
                                duplicateInsert = duplicateInsert + strSep + objGroupAdded.p_U_Id;
                                strSep = ",";
                            }

                            // SQL is executed only when the builder returned text; an empty result
                            // skips the group and records no failure.
                            if (Strings.Len(pelrorioSql) > 0)
                            {
                                // The transaction opens per group, and every path through the
                                // branch below ends it with a commit or a rollback that closes the
                                // connection.
                                objFDB.BeginTransaction();

                                if (objFDB.ExecuteSQL(pelrorioSql))
                                {

                                    // Both audit writes must succeed before the commit. Because &&
                                    // short-circuits, the insert audit is skipped when the users
                                    // audit trail fails. Added groups are audited under "NewUser"
                                    // and "NewGroup" whatever their TableFlag is.
                                    if (DB_InsertUpdate_Users_AuditTrail(LoggedInUserID, "NewUser", sAction, ref objGroupAdded, CurrentHostIPAddress, string.Empty, objFDB) == true && PELRORIO_Audit_Manager.DB_AddInsertAudit(PelroRio.SVCLib.Core.DB.DBN.CommonDBName, "NewGroup", objGroupAdded.p_U_Id, CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, LoggedInUserID, LoggedInUserHomeEntityID, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, pelrorioSql, "", objFDB) == PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful)
                                    {
                                        objFDB.CommitTransaction(CloseConnection: true);
                                    }
                                    else
                                    {
                                        // Failure IDs are joined the same way as duplicates; for
                                        // example, failures G1 then G3 give "G1,G3".
                                        strFailedModification = strFailedModification + strFaiUpdateSep + objGroupAdded.p_U_Id;
                                        strFaiUpdateSep = ",";

                                        objFDB.RollBackTransaction(true);
                                    }
                                }
                                else
                                {
                                    strFailedModification = strFailedModification + strFaiUpdateSep + objGroupAdded.p_U_Id;
                                    strFaiUpdateSep = ",";

                                    objFDB.RollBackTransaction(true);
                                }
                            }

                        }
                    }
                }


                // modifing recored
                if (GroupsModified != null)
                {
                    DataTable dtModified = null;
                    List<System.Data.IDbDataParameter> lstParams;
                    foreach (DataContracts.LSS.PelroRioGroupInfoDTO objGroupModified in GroupsModified)
                    {

                        pelrorioSql = "";

                        // dtModified is reset on each pass. A TableFlag other than "E" or "N"
                        // (after trimming) therefore leaves it null, and the group is skipped
                        // without being reported.
                        dtModified = null;

                        lstParams = new List<IDbDataParameter>();
                        // The group ID is bound as the @GroupID parameter that both SELECT
                        // statements below use.
                        lstParams.Add(objFDB.GetINParameter("@GroupID", objGroupModified.p_U_Id, DbType.String));

                        // TableFlag is trimmed before comparison. A null TableFlag throws here,
                        // and the outer catch then ends the whole batch; groups committed before
                        // that point stay committed.
                        if (objGroupModified.TableFlag.Trim() == "E")
                        {
                            sTableName = "Users";
                            dtModified = objFDB.GetDataTable("SELECT * FROM Users WITH(NOLOCK) WHERE U_ID = @GroupID", lstParams.ToArray());
                        }
                        else if (objGroupModified.TableFlag.Trim() == "N")
                        {
                            sTableName = "NewUser";
                            dtModified = objFDB.GetDataTable("SELECT * FROM NewUser WITH(NOLOCK) WHERE NU_ID = @GroupID", lstParams.ToArray());
                        }

                        // A group whose row is not found is skipped silently, with no failure
                        // recorded.
                        if (dtModified != null && dtModified.Rows.Count > 0)
                        {
                            // A snapshot of the stored values is taken before the update. It is
                            // passed to DB_Update_Users_AuditTrail as the old state next to the
                            // new DTO.
                            DataContracts.LSS.PelroRioGroupInfoDTO objGroupStatusOld = new DataContracts.LSS.PelroRioGroupInfoDTO();
                            objGroupStatusOld.p_Address = dtModified.Rows[0].GetRecordValue("Address").ToString();
                            objGroupStatusOld.p_Email = dtModified.Rows[0].GetRecordValue("Email").ToString();
                            objGroupStatusOld.p_Fax = dtModified.Rows[0].GetRecordValue("Fax").ToString();
                            objGroupStatusOld.p_Group = dtModified.Rows[0].GetRecordValue("Group").ToString();
                            objGroupStatusOld.p_Group_Admin = dtModified.Rows[0].GetRecordValue("Group_Admin").ToString();
                            objGroupStatusOld.p_Group_Aut = dtModified.Rows[0].GetRecordValue("Group_Aut").ToString();
                            objGroupStatusOld.p_LogonHoursBitmap = dtModified.Rows[0].GetRecordValue("U_LogonHoursBitmap").ToString();
                            objGroupStatusOld.p_Mobile = dtModified.Rows[0].GetRecordValue("Mobile").ToString();
                            objGroupStatusOld.p_Name = dtModified.Rows[0].GetRecordValue("Name").ToString();
                            objGroupStatusOld.p_Phone = dtModified.Rows[0].GetRecordValue("Phone").ToString();
                            objGroupStatusOld.p_Role = dtModified.Rows[0].GetRecordValue("Role").ToString();
                            // The entity, ID and status column names depend on the table:
                            // Users_Entity_Id/U_Id/U_Status for Users, and
                            // NU_Entity_Id/NU_Id/NU_Status for NewUser.
                            objGroupStatusOld.p_EntityID = System.Convert.ToInt64(dtModified.Rows[0].GetRecordValue(sTableName == "Users" ? "Users_Entity_Id" : "NU_Entity_Id"));
                            // The entity name is left blank in the old-state snapshot.
                            objGroupStatusOld.p_EntityName = "";
                            objGroupStatusOld.p_U_Id = dtModified.Rows[0].GetRecordValue(sTableName == "Users" ? "U_Id" : "NU_Id").ToString();
                            objGroupStatusOld.p_U_Status = dtModified.Rows[0].GetRecordValue(sTableName == "Users" ? "U_Status" : "NU_Status").ToString();
                            objGroupStatusOld.AllowMobileDeviceAccessYN = dtModified.Rows[0].GetRecordValue("AllowMobileDeviceAccessYN").ToString();

                            pelrorioSql = GetUpdateSQLForGroup(objGroupModified, GroupColumnList);


                            sAction = "U";
                            if (Strings.Len(pelrorioSql) > 0)
                            {

                                objFDB.BeginTransaction();

                                if (objFDB.ExecuteSQL(pelrorioSql))
                                {

                                    // The update is audited as "Group" when TableFlag trims to "E"
                                    // and as "NewGroup" otherwise. The update audit is written
                                    // only if the users audit trail succeeded.
                                    if (DB_Update_Users_AuditTrail(LoggedInUserID, sTableName, sAction, objGroupModified, objGroupStatusOld, CurrentHostIPAddress, objFDB) == true && PELRORIO_Audit_Manager.DB_AddUpdateAudit(PelroRio.SVCLib.Core.DB.DBN.CommonDBName, String.IsNullOrEmpty(objGroupModified.TableFlag.Trim()) == false && objGroupModified.TableFlag.Trim() == "E" ? "Group" : "NewGroup", objGroupModified.p_U_Id, CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, LoggedInUserID, LoggedInUserHomeEntityID, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, pelrorioSql, "", objFDB) == PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful)
                                    {

                                        objFDB.CommitTransaction(CloseConnection: true);

                                    }
                                    else
                                    {
                                        strFailedModification = strFailedModification + strFaiUpdateSep + objGroupModified.p_U_Id;
                                        strFaiUpdateSep = ",";

                                        objFDB.RollBackTransaction(true);
                                    }

                                }
                                else
                                {
                                    strFailedModification = strFailedModification + strFaiUpdateSep + objGroupModified.p_U_Id;
                                    strFaiUpdateSep = ",";

                                    objFDB.RollBackTransaction(true);
                                }
                            }
                        }
                    }
                }

                // The two lists are joined into the result message. For example, duplicate G1 and
                // failure G2 give "Following groups already exists (G1).Update failed for
                // following groups (G2 )."
                if (Strings.Len(duplicateInsert) > 0)
                {
                    sMsg = "Following groups already exists (" + duplicateInsert + ").";
                }

                if (Strings.Len(strFailedModification) > 0)
                {
                    sMsg = sMsg + "Update failed for following groups (" + strFailedModification + " ).";
                }

                // Any duplicate or failure, or text passed in through sMsg, makes the result
                // false.
                if (Strings.Len(sMsg) > 0)
                {
                    return false;
                }
                else
                {
                    sMsg = "Group(s) updated successfully!";
                    return true;
                }
            }
            catch (Exception ex)
            {
                // On an exception, any transaction still open on the accessor is rolled back.
                // Groups committed earlier in the batch are not undone.
                if (objFDB != null)
                {
                    objFDB.RollBackTransaction(true);
                }

                // The exception text replaces sMsg, and control falls through to the final return
                // false.
                sMsg = "Exception occurred while updating groups! " + ex.ToString();
            }
            finally
            {
                GroupColumnList = null;
            }

            return false;
        }
        /// <summary>
        /// Creates a login inside one transaction. It runs the named-user license warning check,
        /// calls the login-creation routine, upserts the Login_Misc row, then writes the login
        /// audit trail and the insert audit. A Db_Successful result commits; DB_Unsuccessful rolls
        /// back. Exceptions roll back and are rethrown.
        /// </summary>
        internal PelroRio.SVCLib.Core.DB.Database_Transaction_Response DB_Insert_NewLogin(string LoggedInUserID, int LoggedInUserHomeEntityID, DateTime UserSessionStartedAt, PELRORIO_Login_Info objLoginInfo, string CurrentHostName, string CurrentHostIPAddress, string CurrentHostOSName, string ApplicationMode, string ApplicationStartupPath, ref string LicenseAlertMessage)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess objFDB = null;
            StringBuilder sbSQL;
            try
            {
                objFDB = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                sbSQL = new StringBuilder();
                // The transaction is opened before the license check and the login creation, so
                // every database step below uses the same accessor.
                objFDB.BeginTransaction();
                PelroRio_Security objSecurity = new PelroRio_Security(LoggedInUserHomeEntityID);
                bool bIsNUSException = false;
                // The warning check can fill LicenseAlertMessage, which reaches the caller through
                // the ref parameter whatever the outcome.
                objSecurity.Named_Users_Check_Warning(PelroRio_NUS.NUS_Warning, ref bIsNUSException, ref LicenseAlertMessage);

                // The login-creation routine receives objFDB, the accessor that holds the open
                // transaction.
                CALL_PELRORIO_CREATE_LOGIN(objLoginInfo, objFDB);

                // Login_Misc is touched only if the table exists. Otherwise sbSQL stays empty, and
                // the insert audit gets empty SQL text.
                if (objFDB.IsTableExists("Login_Misc"))
                {
                    sbSQL = new StringBuilder();
                    DataSet dsLogin;
                    // An existing Login_Misc row for the login ID gets its Created_At and
                    // Created_By updated; otherwise a new row is inserted. Both paths use the
                    // database server's time, formatted by Core_Date.PelroRioDateTime.
                    dsLogin = objFDB.NewTempDataSet("SELECT * FROM Login_Misc WHERE L_ID=" + QS(objLoginInfo.p_L_Id), "DUMMY");
                    if (dsLogin.Tables[0].Rows.Count > 0)
                    {
                        sbSQL.Append(" Update Login_Misc WITH(ROWLOCK) Set ");
                        sbSQL.Append(" Created_At = " + QS(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(objFDB.GetServerDateTime())) + " ");
                        sbSQL.Append(" , Created_By = " + QS(LoggedInUserID) + " ");
                        sbSQL.Append(" WHERE L_ID = " + QS(objLoginInfo.p_L_Id) + "");
                    }
                    else
                    {
                        sbSQL.Append(" INSERT INTO ");
                        sbSQL.Append(" Login_Misc");
                        sbSQL.Append(" (");
                        sbSQL.Append(" L_ID").Append(",");
                        sbSQL.Append("  Created_At").Append(",");
                        sbSQL.Append("  Created_By");
                        sbSQL.Append(" )");
                        sbSQL.Append("  VALUES");
                        sbSQL.Append(" (");
                        sbSQL.Append(" " + QS(objLoginInfo.p_L_Id) + "").Append(",");
                        sbSQL.Append(" " + QS(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(objFDB.GetServerDateTime()))).Append(", ");
                        sbSQL.Append(" " + QS(LoggedInUserID) + ") ");
                    }
                    objFDB.ExecuteSQL(sbSQL.ToString());
                }

                PelroRio.SVCLib.Core.DB.Database_Transaction_Response eDBTranResponse;
                // The login audit trail is written first. The insert audit below runs only if it
                // succeeded, so eDBTranResponse holds the result of the last step that ran.
                eDBTranResponse = PELRORIO_LSS_AuditTrail.Instance().DB_InsertUpdate_Login_AuditTrail("NewLogin", "I", ref objLoginInfo, LoggedInUserID, CurrentHostIPAddress, objFDB, null);

                if (eDBTranResponse == PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful)
                {
                    eDBTranResponse = PELRORIO_Audit_Manager.DB_AddInsertAudit(PelroRio.SVCLib.Core.DB.DBN.CommonDBName, "NewUser", objLoginInfo.p_L_Id, CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, LoggedInUserID, LoggedInUserHomeEntityID, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, sbSQL.ToString(), "", objFDB);
                }

                // Db_Successful commits and DB_Unsuccessful rolls back, each closing the
                // connection. Any other response value leaves the switch and reaches the final
                // return of DB_Unsuccessful.
                switch (eDBTranResponse)
                {
                    case PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful:
                        objFDB.CommitTransaction(CloseConnection: true);
                        return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful;
                    case PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_Unsuccessful:
                        objFDB.RollBackTransaction(true);
                        return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_Unsuccessful;
                }
            }
            catch (Exception ex)
            {
                // The rollback runs only if the accessor was created, and the exception is then
                // rethrown to the caller.
                if ((objFDB != null))
                {
                    objFDB.RollBackTransaction(true);
                }
                throw;
            }
            finally
            {
                sbSQL = null;
            }
            return PelroRio.SVCLib.Core.DB.Database_Transaction_Response.DB_Unsuccessful;
        }
    }

}
