/*
 * Writes audit-trail rows for user records into the Users_Log or NewUser_Log table by building a
 * literal INSERT statement and running it through an IFINIQDBAccess accessor. The trimmed table
 * name picks the log table, and the insert, delete or update code picks how many rows are written.
 * An insert writes one row flagged N and a delete writes one row flagged O. An update writes an O
 * row and then an N row, and both carry the same SequenceId. Optional columns are added only when
 * the column list read from the database, or the LSS_PARAM setting, calls for them; when the
 * caller passes no accessor, the method opens one itself and owns the transaction around the
 * writes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.LSS;
using System.Net.Sockets;
using System.Data.SqlClient;
using PelroRio.SVCLib.INTMap;
using Microsoft.VisualBasic;


namespace PelroRio.BO.LSSLIB
{
    partial class PELRORIO_LSS_DB
    {
        /// <summary>
        /// Returns true once the audit row or rows are written, and also returns true without
        /// writing anything when the accessor reports that I_strTableName does not exist. It never
        /// returns false, because every failure is raised as an exception. LoggedInUserID goes into
        /// AuditActionBy and CurrentHostIPAddress into AuditIp. ActionRemarks is written only for a
        /// NewUser delete. I_udtUsersInfo is passed by ref but is not reassigned here.
        /// </summary>
        private bool DB_InsertUpdate_Users_AuditTrail(String LoggedInUserID, String I_strTableName, String strIUDType, ref PelroRio.DataContracts.LSS.PelroRioGroupInfoDTO I_udtUsersInfo, String CurrentHostIPAddress, String ActionRemarks, PelroRio.SVCLib.Core.DB.IFINIQDBAccess oDBAccess)
       	{
            // Only ever set to true, just before the successful return; the failure paths throw
            // instead of leaving it false.
            bool bReturn = false;
            // Copy of CurrentHostIPAddress; each branch writes at most its first 16 characters
            // into AuditIp.
            string DB_HOST_IP_ADDRESS = String.Empty;
            // True only when this call created the accessor itself. It gates BeginTransaction,
            // CommitTransaction and RollBackTransaction, so a caller's accessor has no transaction
            // begun, committed or rolled back here.
            bool IsOBJECTNull_LOCAL = false;
            // Written to Old_New_Flag: N for the row after a change, O for the row before it. An
            // update sets it to O for its first row and N for its second.
            string strOldNewFlag = string.Empty;
            // One value per call, shared by every row this call writes, so the two rows of an
            // update carry the same SequenceId.
            string strSequenceId = String.Empty;
            // Holds the statement being built; the shared ExecuteSQL call after the switch runs
            // whatever text it holds when the switch ends.
            System.Text.StringBuilder sbSQL;

            // Everything from accessor creation onward sits inside the try, so every exit path,
            // including the early true return, passes through the finally block.
            try
            {
                sbSQL = new System.Text.StringBuilder();

                // With no accessor supplied, one is made through the factory for the common
                // database, and the flag records that this call owns it.
                if (oDBAccess == null)
                {
                    IsOBJECTNull_LOCAL = true;
                    oDBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Column names read through the accessor. A plain List.Contains test against them
                // later decides whether U_LogonHoursBitmap and AllowMobileDeviceAccessYN are
                // written, so the match is exact and case-sensitive. The same list governs the
                // optional columns of both Users_Log and NewUser_Log.
                List<string> usersTableColumns = GetGroupTableColumns(oDBAccess);

                DB_HOST_IP_ADDRESS = CurrentHostIPAddress;
                // A missing table ends the call with true before any transaction is begun or any
                // row is written. This check uses I_strTableName as passed, while the branch tests
                // below trim it first, so " Users " is looked up untrimmed here but would still
                // match the Users branch below.
                if (oDBAccess.IsTableExists(I_strTableName) == false)
                    return true;

                // The transaction begins only after the existence check, so the early return above
                // leaves nothing open. The sequence lookup and every INSERT below then run inside
                // it.
                if (IsOBJECTNull_LOCAL)
                    oDBAccess.BeginTransaction();

                // Fetched once, before any SQL is built, and keyed by the table name and the
                // user's U_Id.
                strSequenceId = GetSequenceIDForUsersAuditTrail(I_strTableName, I_udtUsersInfo.p_U_Id, oDBAccess);

                // The switch starts with an empty builder. The delete and update cases each create
                // yet another one, so no text carries over between cases.
                sbSQL = new StringBuilder();

                {
                    // withBlock is a second reference to the same DTO as I_udtUsersInfo; the later
                    // null assignment shows it is a reference type. Reading through either name
                    // gives the same values.
                    var withBlock = I_udtUsersInfo;

                    // UCase makes the code case-insensitive, so "u" selects the update case, but
                    // it does not trim, so " U" matches nothing. A code other than I, D or U
                    // matches no case, and a table name other than Users or NewUser matches no
                    // branch inside a case. Either way sbSQL stays empty, and that empty text is
                    // still handed to ExecuteSQL after the switch.
                    switch (Strings.UCase(strIUDType))
                    {
                            //ADD CASE
                        case "I":
                            // An inserted record has only a new state, so its single row is
                            // flagged N.
                            strOldNewFlag = "N";
                            // The trimmed name picks the target log table. The == comparison is
                            // ordinal and case-sensitive, so "users" matches neither branch.
                            if (Strings.Trim(I_strTableName) == "Users")
                            {
                                // Column list for the Users_Log row. Every name appended here must
                                // have a value appended at the same position in the VALUES list
                                // below, and that includes the optional columns, which are tested
                                // the same way in both lists.
                                sbSQL.Append(" INSERT INTO Users_Log ");
                                sbSQL.Append(" (");
                                sbSQL.Append(" AuditId,");
                                sbSQL.Append(" U_Id,");
                                sbSQL.Append(" U_Status,");
                                sbSQL.Append(" [Name],");
                                sbSQL.Append(" [Group],");
                                sbSQL.Append(" Address,");
                                sbSQL.Append(" Mobile,");
                                sbSQL.Append(" Phone,");
                                sbSQL.Append(" Fax,");
                                sbSQL.Append(" Email, ");
                                sbSQL.Append(" Role, ");
                                sbSQL.Append(" Users_Entity_Id, ");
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
                                sbSQL.Append(" SequenceId");

                                // Group_Admin and Group_Aut are included only when group-level
                                // administration is switched on. The setting is read again for the
                                // values list, so both reads must agree for the column and value
                                // counts to match.
                                if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                                {
                                    sbSQL.Append(", Group_Admin ");
                                    sbSQL.Append(", Group_Aut ");
                                }

                                // Added only when the column list read earlier contains this exact
                                // name. The insert case adds no U_LogonHoursBitmap column, unlike
                                // the delete and update cases.
                                if (usersTableColumns.Contains("AllowMobileDeviceAccessYN"))
                                {
                                    sbSQL.Append(", AllowMobileDeviceAccessYN");
                                }

                                sbSQL.Append(" )");
                                sbSQL.Append(" VALUES (");
                                // The next AuditId is placed into the statement as the text
                                // GetNextValueString returns, with nothing added around it, as the
                                // first value.
                                sbSQL.Append(DB_Com_Methods.GetNextValueString(oDBAccess, "Users_Log", "AuditId")).Append(",");
                                sbSQL.Append(" " + QS(withBlock.p_U_Id) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_U_Status) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Name) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Group) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Address) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Mobile) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Phone) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Fax) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Email) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Role) + ",");
                                // The entity id is appended without going through QS, so its text
                                // form goes straight into the statement; an EntityID of 12 yields
                                // 12 in the Users_Entity_Id position.
                                sbSQL.Append(withBlock.p_EntityID + ",");
                                sbSQL.Append(" " + QS(Strings.Trim(strIUDType)) + ",");
                                // AuditActionBy records the user passed in as LoggedInUserID.
                                sbSQL.Append(" " + QS(LoggedInUserID) + ",");
                                // AuditActionAt comes from the database server's clock, not the
                                // local machine's. It is read through a new accessor for the
                                // common database rather than through oDBAccess, and formatted by
                                // Core_Date.PelroRioDateTime.
                                sbSQL.Append(" " + QS(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime())) + ", ");
                                // The five AuditMisc columns are filled with empty strings in this
                                // row.
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + " , ");
                                sbSQL.Append(" " + QS(Strings.Left(DB_HOST_IP_ADDRESS, 16)) + ",");
                                sbSQL.Append(" " + QS(strOldNewFlag) + ",");
                                // Last fixed value; the optional values that follow must keep the
                                // same order as the optional columns above.
                                sbSQL.Append(" " + QS(strSequenceId));

                                // Same setting as the column test above, so these two values land
                                // under Group_Admin and Group_Aut.
                                if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                                {
                                    sbSQL.Append(", " + QS(Strings.Trim(withBlock.p_Group_Admin)));
                                    sbSQL.Append(", " + QS(Strings.Trim(withBlock.p_Group_Aut)));
                                }

                                // Same column test as above; the value comes from the DTO's
                                // AllowMobileDeviceAccessYN.
                                if (usersTableColumns.Contains("AllowMobileDeviceAccessYN"))
                                {
                                    sbSQL.Append(" ," + QS(withBlock.AllowMobileDeviceAccessYN));
                                }

                                // Closes the VALUES list. The statement is run by the shared
                                // ExecuteSQL call after the switch.
                                sbSQL.Append(")");

                            }
                            else if (Strings.Trim(I_strTableName) == "NewUser")
                            {
                                // NewUser_Log names its columns NU_Id, NU_Status and NU_Entity_Id,
                                // but takes their values from the same p_U_Id, p_U_Status and
                                // p_EntityID fields used for Users_Log. No NewUser_Log row in this
                                // method writes U_LogonHoursBitmap.
                                sbSQL.Append(" INSERT INTO NewUser_Log ");
                                sbSQL.Append(" (");
                                sbSQL.Append(" AuditId,");
                                sbSQL.Append(" NU_Id,");
                                sbSQL.Append(" NU_Status,");
                                sbSQL.Append(" [Name],");
                                sbSQL.Append(" [Group],");
                                sbSQL.Append(" Address,");
                                sbSQL.Append(" Mobile,");
                                sbSQL.Append(" Phone,");
                                sbSQL.Append(" Fax,");
                                sbSQL.Append(" Email ,");
                                sbSQL.Append(" Role,");
                                sbSQL.Append(" NU_Entity_Id,");
                                sbSQL.Append(" IUDType,");
                                sbSQL.Append(" AuditActionBy,");
                                sbSQL.Append(" AuditActionAt,");
                                sbSQL.Append(" AuditMisc1,");
                                sbSQL.Append(" AuditMisc2,");
                                sbSQL.Append(" AuditMisc3,");
                                sbSQL.Append(" AuditMisc4,");
                                sbSQL.Append(" AuditMisc5,");
                                sbSQL.Append(" AuditIp,");
                                sbSQL.Append(" Old_New_Flag,");
                                sbSQL.Append(" SequenceId");

                                // The optional column tests here use the same column list and
                                // setting as the Users branch, even though the row goes to
                                // NewUser_Log.
                                if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                                {
                                    sbSQL.Append(", Group_Admin ");
                                    sbSQL.Append(", Group_Aut ");
                                }

                                if (usersTableColumns.Contains("AllowMobileDeviceAccessYN"))
                                {
                                    sbSQL.Append(", AllowMobileDeviceAccessYN");
                                }

                                sbSQL.Append(" )");
                                sbSQL.Append(" VALUES (");
                                // The next AuditId is requested for NewUser_Log, so this table's
                                // ids are drawn separately from Users_Log's.
                                sbSQL.Append(DB_Com_Methods.GetNextValueString(oDBAccess, "NewUser_Log", "AuditId")).Append(",");
                                sbSQL.Append(" " + QS(withBlock.p_U_Id) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_U_Status) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Name) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Group) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Address) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Mobile) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Phone) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Fax) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Email) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Role) + ",");
                                sbSQL.Append(" " + withBlock.p_EntityID + ", ");
                                sbSQL.Append(" " + QS(Strings.Trim(strIUDType)) + ",");
                                sbSQL.Append(" " + QS(LoggedInUserID) + ", ");
                                // Server time again, read through a new common-database accessor
                                // as in the Users row.
                                sbSQL.Append(" " + QS(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime())) + ", ");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" " + QS(Strings.Left(DB_HOST_IP_ADDRESS, 16)) + ", ");
                                sbSQL.Append(" " + QS(strOldNewFlag) + ",");
                                sbSQL.Append(" " + QS(strSequenceId));

                                if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                                {
                                    sbSQL.Append(", " + QS(Strings.Trim(withBlock.p_Group_Admin)));
                                    sbSQL.Append(", " + QS(Strings.Trim(withBlock.p_Group_Aut)));
                                }

                                if (usersTableColumns.Contains("AllowMobileDeviceAccessYN"))
                                {
                                    sbSQL.Append(" ," + QS(withBlock.AllowMobileDeviceAccessYN));
                                }

                                sbSQL.Append(")");
                            }


                            // The insert case ends with a single statement in sbSQL, which is
                            // executed after the switch.
                            break;

                        //DELETE CASE
                        case "D":

                            // A deleted record has only an old state, so its single row is flagged
                            // O.
                            strOldNewFlag = "O";
                            // Fresh builder, replacing the empty one created before the switch.
                            sbSQL = new StringBuilder();
                            if (Strings.Trim(I_strTableName) == "Users")
                            {
                                // Users_Log row for a delete. Unlike the insert case, it includes
                                // U_LogonHoursBitmap when the column list has it.
                                sbSQL.Append(" INSERT INTO Users_Log");
                                sbSQL.Append("  (");
                                sbSQL.Append(" AuditId,");
                                sbSQL.Append(" U_Id,");
                                sbSQL.Append(" U_Status,");
                                sbSQL.Append(" [Name],");
                                sbSQL.Append(" [Group],");
                                sbSQL.Append(" Address,");
                                sbSQL.Append(" Mobile,");
                                sbSQL.Append(" Phone,");
                                sbSQL.Append(" Fax,");
                                sbSQL.Append(" Email,");
                                sbSQL.Append(" Role, ");
                                sbSQL.Append(" Users_Entity_Id,");
                                sbSQL.Append(" IUDType,");
                                sbSQL.Append(" AuditActionBy,");
                                sbSQL.Append(" AuditActionAt,");
                                sbSQL.Append(" AuditMisc1,");
                                sbSQL.Append(" AuditMisc2,");
                                sbSQL.Append(" AuditMisc3,");
                                sbSQL.Append(" AuditMisc4,");
                                sbSQL.Append(" AuditMisc5,");
                                sbSQL.Append(" AuditIp,");
                                sbSQL.Append(" Old_New_Flag,");
                                sbSQL.Append(" SequenceId");

                                // The optional columns follow a fixed order: U_LogonHoursBitmap,
                                // then Group_Admin and Group_Aut, then AllowMobileDeviceAccessYN.
                                // The values block below repeats that order.
                                if (usersTableColumns.Contains("U_LogonHoursBitmap"))
                                {
                                    sbSQL.Append(", U_LogonHoursBitmap");
                                }

                                if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                                {
                                    sbSQL.Append(", Group_Admin ");
                                    sbSQL.Append(", Group_Aut ");
                                }

                                if (usersTableColumns.Contains("AllowMobileDeviceAccessYN"))
                                {
                                    sbSQL.Append(", AllowMobileDeviceAccessYN");
                                }

                                sbSQL.Append(" )");
                                sbSQL.Append(" VALUES (");
                                sbSQL.Append(DB_Com_Methods.GetNextValueString(oDBAccess, "Users_Log", "AuditId")).Append(",");
                                sbSQL.Append(" " + QS(withBlock.p_U_Id) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_U_Status) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Name) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Group) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Address) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Mobile) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Phone) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Fax) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Email) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Role) + ",");
                                sbSQL.Append(" " + withBlock.p_EntityID + " ");
                                sbSQL.Append(" ," + QS(Strings.Trim(strIUDType)) + ",");
                                sbSQL.Append(" " + QS(LoggedInUserID) + ",");
                                // This timestamp is placed between single quotes directly, where
                                // the other rows pass it through QS.
                                sbSQL.Append(" '" + PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime()) + "', ");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" " + QS(Strings.Left(DB_HOST_IP_ADDRESS, 16)) + ",");
                                sbSQL.Append(" " + QS(strOldNewFlag) + ",");
                                sbSQL.Append(" " + QS(strSequenceId));

                                // Value for U_LogonHoursBitmap, taken from the DTO's
                                // p_LogonHoursBitmap.
                                if (usersTableColumns.Contains("U_LogonHoursBitmap"))
                                {
                                    sbSQL.Append("," + QS(withBlock.p_LogonHoursBitmap));
                                }

                                if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                                {
                                    sbSQL.Append(", " + QS(Strings.Trim(withBlock.p_Group_Admin)));
                                    sbSQL.Append(", " + QS(Strings.Trim(withBlock.p_Group_Aut)));
                                }

                                if (usersTableColumns.Contains("AllowMobileDeviceAccessYN"))
                                {
                                    sbSQL.Append(" ," + QS(withBlock.AllowMobileDeviceAccessYN));
                                }

                                // Closes the delete row for Users_Log; it runs through the shared
                                // ExecuteSQL after the switch.
                                sbSQL.Append(" )");
                            }
                            else if (Strings.Trim(I_strTableName) == "NewUser")
                            {
                                // NewUser_Log row for a delete. It is the one row in this method
                                // whose AuditMisc1 carries ActionRemarks.
                                sbSQL.Append(" INSERT INTO NewUser_Log ");
                                sbSQL.Append(" (");
                                sbSQL.Append(" AuditId,");
                                sbSQL.Append(" NU_Id,");
                                sbSQL.Append(" NU_Status,");
                                sbSQL.Append(" [Name],");
                                sbSQL.Append(" [Group],");
                                sbSQL.Append(" Address,");
                                sbSQL.Append(" Mobile,Phone,");
                                sbSQL.Append(" Fax ,");
                                sbSQL.Append(" Email,");
                                sbSQL.Append(" Role,");
                                sbSQL.Append(" NU_Entity_Id,");
                                sbSQL.Append(" IUDType,");
                                sbSQL.Append(" AuditActionBy,");
                                sbSQL.Append(" AuditActionAt,");
                                sbSQL.Append(" AuditMisc1,");
                                sbSQL.Append(" AuditMisc2,");
                                sbSQL.Append(" AuditMisc3,");
                                sbSQL.Append(" AuditMisc4,");
                                sbSQL.Append(" AuditMisc5,");
                                sbSQL.Append(" AuditIp,");
                                sbSQL.Append(" Old_New_Flag,");
                                sbSQL.Append(" SequenceId");

                                if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                                {
                                    sbSQL.Append(", Group_Admin ");
                                    sbSQL.Append(", Group_Aut ");
                                }

                                if (usersTableColumns.Contains("AllowMobileDeviceAccessYN"))
                                {
                                    sbSQL.Append(", AllowMobileDeviceAccessYN");
                                }

                                sbSQL.Append(" )");
                                sbSQL.Append(" VALUES (");
                                sbSQL.Append(DB_Com_Methods.GetNextValueString(oDBAccess, "NewUser_Log", "AuditId")).Append(",");
                                sbSQL.Append(" " + QS(withBlock.p_U_Id) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_U_Status) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Name) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Group) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Address) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Mobile) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Phone) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Fax) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Email) + ",");
                                sbSQL.Append(" " + QS(withBlock.p_Role) + ",");
                                sbSQL.Append(" " + withBlock.p_EntityID + ", ");
                                sbSQL.Append(" " + QS(Strings.Trim(strIUDType)) + ",");
                                sbSQL.Append(" " + QS(LoggedInUserID) + ", ");
                                sbSQL.Append(" " + QS(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime())) + ",");
                                // ActionRemarks fills AuditMisc1 here, the only place the
                                // parameter is used; the other four AuditMisc columns stay empty.
                                sbSQL.Append(" " + QS(ActionRemarks) + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" " + QS(Strings.Left(DB_HOST_IP_ADDRESS, 16)) + ",");
                                sbSQL.Append(" " + QS(strOldNewFlag) + ",");
                                sbSQL.Append(" " + QS(strSequenceId));

                                if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                                {
                                    sbSQL.Append(", " + QS(Strings.Trim(withBlock.p_Group_Admin)));
                                    sbSQL.Append(", " + QS(Strings.Trim(withBlock.p_Group_Aut)));
                                }

                                if (usersTableColumns.Contains("AllowMobileDeviceAccessYN"))
                                {
                                    sbSQL.Append(" ," + QS(withBlock.AllowMobileDeviceAccessYN));
                                }

                                sbSQL.Append(")");
                            }
                            break;

                        // An update is logged as a pair. An O row is executed at once inside this
                        // case, then an N row is built and left for the shared ExecuteSQL after
                        // the switch. Both rows take every field from the same DTO, so they differ
                        // only in Old_New_Flag and in whatever the AuditId and server-time lookups
                        // return for each.
                        case "U":

                            //Before Update
                            strOldNewFlag = "O";

                            // New builder for the first row of the pair.
                            sbSQL = new StringBuilder();
                            if (Strings.Trim(I_strTableName) == "Users")
                            {
                                // Users_Log O row. Its fixed values read I_udtUsersInfo directly,
                                // while the optional group and mobile values read withBlock, which
                                // is the same object.
                                sbSQL.Append(" INSERT INTO Users_Log");
                                sbSQL.Append("  (");
                                sbSQL.Append(" AuditId,");
                                sbSQL.Append(" U_Id,");
                                sbSQL.Append(" U_Status,");
                                sbSQL.Append(" [Name],");
                                sbSQL.Append(" [Group],");
                                sbSQL.Append(" Address,");
                                sbSQL.Append(" Mobile,");
                                sbSQL.Append(" Phone,");
                                sbSQL.Append(" Fax,");
                                sbSQL.Append(" Email,");
                                sbSQL.Append(" Role, ");
                                sbSQL.Append(" Users_Entity_Id,");
                                sbSQL.Append(" IUDType,");
                                sbSQL.Append(" AuditActionBy,");
                                sbSQL.Append(" AuditActionAt,");
                                sbSQL.Append(" AuditMisc1,");
                                sbSQL.Append(" AuditMisc2,");
                                sbSQL.Append(" AuditMisc3,");
                                sbSQL.Append(" AuditMisc4,");
                                sbSQL.Append(" AuditMisc5,");
                                sbSQL.Append(" AuditIp,");
                                sbSQL.Append(" Old_New_Flag,");
                                sbSQL.Append(" SequenceId");
                                
                                if (usersTableColumns.Contains("U_LogonHoursBitmap"))
                                {
                                    sbSQL.Append(", U_LogonHoursBitmap");
                                }                                

                                if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                                {
                                    sbSQL.Append(", Group_Admin ");
                                    sbSQL.Append(", Group_Aut ");
                                }

                                if (usersTableColumns.Contains("AllowMobileDeviceAccessYN"))
                                {
                                    sbSQL.Append(", AllowMobileDeviceAccessYN");
                                }

                                sbSQL.Append(" )");
                                sbSQL.Append(" VALUES (");
                                sbSQL.Append(DB_Com_Methods.GetNextValueString(oDBAccess, "Users_Log", "AuditId")).Append(",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_U_Id) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_U_Status) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_Name) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_Group) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_Address) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_Mobile) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_Phone) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_Fax) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_Email) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_Role) + ",");
                                sbSQL.Append(" " + I_udtUsersInfo.p_EntityID + ",");
                                sbSQL.Append(" " + QS(Strings.Trim(strIUDType)) + ",");
                                sbSQL.Append(" " + QS(LoggedInUserID) + ",");
                                sbSQL.Append(" " + QS(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime())) + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" " + QS(Strings.Left(DB_HOST_IP_ADDRESS, 16)) + ",");
                                sbSQL.Append(" " + QS(strOldNewFlag) + ",");
                                sbSQL.Append(" " + QS(strSequenceId));

                                // Bitmap value for the O row, matching the U_LogonHoursBitmap
                                // column added above.
                                if (usersTableColumns.Contains("U_LogonHoursBitmap"))
                                {
                                    sbSQL.Append(","+ QS(I_udtUsersInfo.p_LogonHoursBitmap));
                                }

                                if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                                {
                                    sbSQL.Append(", " + QS(Strings.Trim(withBlock.p_Group_Admin)));
                                    sbSQL.Append(", " + QS(Strings.Trim(withBlock.p_Group_Aut)));
                                }

                                if (usersTableColumns.Contains("AllowMobileDeviceAccessYN"))
                                {
                                    sbSQL.Append(" ," + QS(withBlock.AllowMobileDeviceAccessYN));
                                }

                                sbSQL.Append(" )");
                            }
                            else if (Strings.Trim(I_strTableName) == "NewUser")
                            {
                                // NewUser_Log O row; like the other NewUser rows, it has no
                                // U_LogonHoursBitmap column.
                                sbSQL.Append(" INSERT INTO NewUser_Log ");
                                sbSQL.Append(" (");
                                sbSQL.Append(" AuditId,");
                                sbSQL.Append(" NU_Id,");
                                sbSQL.Append(" NU_Status,");
                                sbSQL.Append(" [Name],");
                                sbSQL.Append(" [Group],");
                                sbSQL.Append(" Address,");
                                sbSQL.Append(" Mobile,");
                                sbSQL.Append(" Phone,");
                                sbSQL.Append(" Fax,");
                                sbSQL.Append(" Email, ");
                                sbSQL.Append(" Role, ");
                                sbSQL.Append(" NU_Entity_Id, ");
                                sbSQL.Append(" IUDType,");
                                sbSQL.Append("  AuditActionBy,");
                                sbSQL.Append(" AuditActionAt,");
                                sbSQL.Append(" AuditMisc1,");
                                sbSQL.Append(" AuditMisc2,");
                                sbSQL.Append(" AuditMisc3,");
                                sbSQL.Append(" AuditMisc4,");
                                sbSQL.Append(" AuditMisc5,");
                                sbSQL.Append(" AuditIp,");
                                sbSQL.Append(" Old_New_Flag,");
                                sbSQL.Append(" SequenceId");

                                if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                                {
                                    sbSQL.Append(", Group_Admin ");
                                    sbSQL.Append(", Group_Aut ");
                                }

                                if (usersTableColumns.Contains("AllowMobileDeviceAccessYN"))
                                {
                                    sbSQL.Append(", AllowMobileDeviceAccessYN");
                                }

                                sbSQL.Append(" )");
                                sbSQL.Append(" VALUES (");
                                sbSQL.Append(DB_Com_Methods.GetNextValueString(oDBAccess, "NewUser_Log", "AuditId")).Append(",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_U_Id) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_U_Status) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_Name) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_Group) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_Address) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_Mobile) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_Phone) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_Fax) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_Email) + ",");
                                sbSQL.Append(" " + QS(I_udtUsersInfo.p_Role) + ",");
                                sbSQL.Append(" " + I_udtUsersInfo.p_EntityID + ",");
                                sbSQL.Append(" " + QS(Strings.Trim(strIUDType)) + ",");
                                sbSQL.Append(" " + QS(LoggedInUserID) + ",");
                                sbSQL.Append(" " + QS(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime())) + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" '' " + ",");
                                sbSQL.Append(" " + QS(Strings.Left(DB_HOST_IP_ADDRESS, 16)) + ",");
                                sbSQL.Append(" " + QS(strOldNewFlag) + ",");
                                sbSQL.Append(" " + QS(strSequenceId));
                                
                                if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                                {
                                    sbSQL.Append(", " + QS(Strings.Trim(withBlock.p_Group_Admin)));
                                    sbSQL.Append(", " + QS(Strings.Trim(withBlock.p_Group_Aut)));
                                }

                                if (usersTableColumns.Contains("AllowMobileDeviceAccessYN"))
                                {
                                    sbSQL.Append(" ," + QS(withBlock.AllowMobileDeviceAccessYN));
                                }

                                sbSQL.Append(")");
                            }

                            // The O row is run right away, and a false result throws. After a
                            // failed O row no N row is attempted, and when this call owns the
                            // transaction the catch rolls it back.
                            if (oDBAccess.ExecuteSQL(sbSQL.ToString()))
                            {
                                // The second row of the pair is flagged N.
                                strOldNewFlag = "N";
                                // Empties the builder so the N row is not appended to the text of
                                // the O statement that has already run.
                                sbSQL = sbSQL.Remove(0, sbSQL.ToString().Length);
                                if (Strings.Trim(I_strTableName) == "Users")
                                {
                                    // Users_Log N row with the same column layout and optional
                                    // columns as the O row.
                                    sbSQL.Append(" INSERT INTO Users_Log ");
                                    sbSQL.Append(" (");
                                    sbSQL.Append(" AuditId,");
                                    sbSQL.Append(" U_Id,");
                                    sbSQL.Append(" U_Status,");
                                    sbSQL.Append(" [Name],");
                                    sbSQL.Append(" [Group],");
                                    sbSQL.Append(" Address,");
                                    sbSQL.Append(" Mobile,Phone,");
                                    sbSQL.Append(" Fax, ");
                                    sbSQL.Append(" Email, Role, ");
                                    sbSQL.Append(" Users_Entity_Id,");
                                    sbSQL.Append("  IUDType,");
                                    sbSQL.Append(" AuditActionBy,");
                                    sbSQL.Append(" AuditActionAt,");
                                    sbSQL.Append(" AuditMisc1,");
                                    sbSQL.Append(" AuditMisc2,");
                                    sbSQL.Append(" AuditMisc3,");
                                    sbSQL.Append(" AuditMisc4,");
                                    sbSQL.Append(" AuditMisc5,");
                                    sbSQL.Append(" AuditIp,");
                                    sbSQL.Append(" Old_New_Flag,");
                                    sbSQL.Append(" SequenceId");

                                    if (usersTableColumns.Contains("U_LogonHoursBitmap"))
                                    {
                                        sbSQL.Append(", U_LogonHoursBitmap");
                                    }

                                    if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                                    {
                                        sbSQL.Append(", Group_Admin ");
                                        sbSQL.Append(", Group_Aut ");
                                    }

                                    if (usersTableColumns.Contains("AllowMobileDeviceAccessYN"))
                                    {
                                        sbSQL.Append(", AllowMobileDeviceAccessYN");
                                    }

                                    sbSQL.Append(" )");
                                    sbSQL.Append(" VALUES (");
                                    // A second AuditId lookup, made after the O row has already
                                    // been inserted.
                                    sbSQL.Append(DB_Com_Methods.GetNextValueString(oDBAccess, "Users_Log", "AuditId")).Append(",");
                                    sbSQL.Append(" " + QS(withBlock.p_U_Id) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_U_Status) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_Name) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_Group) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_Address) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_Mobile) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_Phone) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_Fax) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_Email) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_Role) + ",");
                                    sbSQL.Append(" " + withBlock.p_EntityID + ", ");
                                    sbSQL.Append(" " + QS(Strings.Trim(strIUDType)) + ",");
                                    sbSQL.Append(" " + QS(LoggedInUserID) + ",");
                                    // The server time is read again, so the N row's AuditActionAt
                                    // can be later than the O row's.
                                    sbSQL.Append(" " + QS(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetServerDateTime())) + ",");
                                    sbSQL.Append(" '' " + ",");
                                    sbSQL.Append(" '' " + ",");
                                    sbSQL.Append(" '' " + ",");
                                    sbSQL.Append(" '' " + ",");
                                    sbSQL.Append(" '' " + ",");
                                    sbSQL.Append(" " + QS(Strings.Left(DB_HOST_IP_ADDRESS, 16)) + ",");
                                    sbSQL.Append(" " + QS(strOldNewFlag) + ",");
                                    sbSQL.Append(" " + QS(strSequenceId));

                                    if (usersTableColumns.Contains("U_LogonHoursBitmap"))
                                    {
                                        // The N row's bitmap reads I_udtUsersInfo, the same object
                                        // as withBlock.
                                        sbSQL.Append("," + QS(I_udtUsersInfo.p_LogonHoursBitmap));
                                    }

                                    if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                                    {
                                        sbSQL.Append(", " + QS(Strings.Trim(withBlock.p_Group_Admin)));
                                        sbSQL.Append(", " + QS(Strings.Trim(withBlock.p_Group_Aut)));
                                    }

                                    if (usersTableColumns.Contains("AllowMobileDeviceAccessYN"))
                                    {
                                        sbSQL.Append(" ," + QS(withBlock.AllowMobileDeviceAccessYN));
                                    }

                                    sbSQL.Append(" )");

                                }
                                else if (Strings.Trim(I_strTableName) == "NewUser")
                                {
                                    // NewUser_Log N row, built with the same layout as the
                                    // NewUser_Log O row.
                                    sbSQL.Append(" INSERT INTO NewUser_Log ");
                                    sbSQL.Append(" (");
                                    sbSQL.Append(" AuditId,");
                                    sbSQL.Append(" NU_Id,");
                                    sbSQL.Append(" NU_Status,");
                                    sbSQL.Append(" [Name],");
                                    sbSQL.Append(" [Group],");
                                    sbSQL.Append(" Address,");
                                    sbSQL.Append(" Mobile,Phone,");
                                    sbSQL.Append(" Fax,");
                                    sbSQL.Append(" Email,");
                                    sbSQL.Append(" Role,");
                                    sbSQL.Append(" NU_Entity_Id,");
                                    sbSQL.Append(" IUDType,");
                                    sbSQL.Append(" AuditActionBy,");
                                    sbSQL.Append(" AuditActionAt,");
                                    sbSQL.Append(" AuditMisc1,");
                                    sbSQL.Append(" AuditMisc2,");
                                    sbSQL.Append(" AuditMisc3,");
                                    sbSQL.Append(" AuditMisc4,");
                                    sbSQL.Append(" AuditMisc5,");
                                    sbSQL.Append(" AuditIp,");
                                    sbSQL.Append(" Old_New_Flag,");
                                    sbSQL.Append(" SequenceId");

                                    if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                                    {
                                        sbSQL.Append(", Group_Admin ");
                                        sbSQL.Append(", Group_Aut ");
                                    }

                                    if (usersTableColumns.Contains("AllowMobileDeviceAccessYN"))
                                    {
                                        sbSQL.Append(", AllowMobileDeviceAccessYN");
                                    }

                                    sbSQL.Append(" )");
                                    sbSQL.Append(" VALUES (");
                                    sbSQL.Append(DB_Com_Methods.GetNextValueString(oDBAccess, "NewUser_Log", "AuditId")).Append(",");
                                    sbSQL.Append(" " + QS(withBlock.p_U_Id) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_U_Status) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_Name) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_Group) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_Address) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_Mobile) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_Phone) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_Fax) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_Email) + ",");
                                    sbSQL.Append(" " + QS(withBlock.p_Role) + ",");
                                    sbSQL.Append(" " + withBlock.p_EntityID + ", ");
                                    sbSQL.Append(" " + QS(Strings.Trim(strIUDType)) + ",");
                                    sbSQL.Append(" " + QS(LoggedInUserID) + ",");
                                    // This timestamp is read through oDBAccess itself, unlike the
                                    // other rows, which read the server time through a new
                                    // common-database accessor.
                                    sbSQL.Append(" " + QS(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(oDBAccess.GetServerDateTime())) + ",");
                                    sbSQL.Append(" '' " + ",");
                                    sbSQL.Append(" '' " + ",");
                                    sbSQL.Append(" '' " + ",");
                                    sbSQL.Append(" '' " + ",");
                                    sbSQL.Append(" '' " + ",");
                                    sbSQL.Append(" " + QS(Strings.Left(DB_HOST_IP_ADDRESS, 16)) + ",");
                                    sbSQL.Append(" " + QS(strOldNewFlag) + ",");
                                    sbSQL.Append(" " + QS(strSequenceId));

                                    if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                                    {
                                        sbSQL.Append(", " + QS(Strings.Trim(withBlock.p_Group_Admin)));
                                        sbSQL.Append(", " + QS(Strings.Trim(withBlock.p_Group_Aut)));
                                    }

                                    if (usersTableColumns.Contains("AllowMobileDeviceAccessYN"))
                                    {
                                        sbSQL.Append(" ," + QS(withBlock.AllowMobileDeviceAccessYN));
                                    }

                                    sbSQL.Append(")");
                                }
                            }
                            else
                                throw new Exception("Error occurred in DB_InsertUpdate_Users_AuditTrail()!");

                            // Leaves the N row in sbSQL for the shared ExecuteSQL below.
                            break;
                    }

                    // Clears only the local alias; I_udtUsersInfo and the caller's variable still
                    // refer to the DTO.
                    withBlock = null;

                }


                // Runs the single row of an insert or delete, or the N row of an update. A false
                // result is turned into an exception, so failure is never reported through the
                // return value.
                if (oDBAccess.ExecuteSQL(sbSQL.ToString()))
                {
                    // Commits only a transaction this call began. With a caller-supplied accessor,
                    // the rows stay in whatever transaction the caller controls.
                    if (IsOBJECTNull_LOCAL)
                        oDBAccess.CommitTransaction();

                    bReturn = true;
                    return bReturn;
                }
                else
                    throw new Exception("Error occurred in DB_InsertUpdate_Users_AuditTrail()!");

            }
            catch (Exception)
            {

                // Rolls back only when this call created the accessor; a caller-supplied
                // accessor's transaction is left to the caller.
                if (IsOBJECTNull_LOCAL && oDBAccess != null)
                    oDBAccess.RollBackTransaction();
                // A bare throw rethrows the same exception with its original stack trace, so
                // callers see the underlying error or the generic message thrown above.
                throw;
            }
            finally
            {
                // Drops the builder reference on every exit path, including the early true return
                // and a rethrown exception.
                sbSQL = null;
            }
        }
    }
}
