/*
 * Deletes group and login rows from the common database, writes matching audit-trail rows, and
 * reads the application, login and export-path data used by the login and group-rights screens.
 * Most write methods take an optional IFINIQDBAccess. When none is passed, the method gets a
 * common-database accessor from PELRORIO_DB_FACTORY, owns the transaction and commits or rolls it
 * back itself. When an accessor is passed, all statements run on the caller's accessor and the
 * commit is left to the caller. The delete methods run the DELETE first and go on to cleanup and
 * audit writes only when it affects at least one row, then commit when the audit succeeds. Every
 * value placed in SQL text goes through QS, and exceptions roll back an owned transaction before
 * being rethrown.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.LSS;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.BO.LSSLIB
{
    internal partial class PELRORIO_LSS_DB
    {

        #region DELETE_METHODS

        /// <summary>
        /// Deletes one group, from Users when I_strTableName is "Users" or from NewUser when it is
        /// "NewUser", matched on I_udtUserInfo.p_U_Id. On success it also removes the group's
        /// application-access record, writes the users audit trail and a delete audit, and cleans
        /// group info, all on the same accessor. It returns true only when the DELETE affected rows
        /// and DB_InsertUpdate_Users_AuditTrail returned true. In every other case it returns false
        /// with sFailureMessage set. For any other table name no DELETE text is built.
        /// </summary>
        internal bool DB_Delete_Group(string I_strTableName, PelroRioGroupInfoDTO I_udtUserInfo,
                string AuditIP, string AuditActionBy, int AuditUserHomeEntityID, string CurrentHostName, string CurrentHostOSName,
                DateTime UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath, string ActionRemarks,
                ref string sFailureMessage, IFINIQDBAccess oDBAccess = null)
        {
            checked
            {
                bool DB_Delete_Group = false;
                bool bTransactionStarted = false;
                StringBuilder strQry;
                try
                {
                    strQry = new StringBuilder();
                    string sAuditAction = string.Empty;

                    // No accessor was supplied, so this call opens its own and owns the
                    // transaction. The flag records this so only this method commits or rolls
                    // back, and a caller's transaction is never ended here.
                    if (oDBAccess == null)
                    {
                        oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        oDBAccess.BeginTransaction();
                        bTransactionStarted = true;
                    }

                    // The comparisons are exact and case-sensitive, so "users" matches neither
                    // branch. sAuditAction becomes the action name for the delete audit: "Group"
                    // for Users and "NewGroup" for NewUser.
                    if (I_strTableName == "Users")
                    {
                        sAuditAction = "Group";

                        // The id is quoted by QS before it is concatenated. The same p_U_Id is
                        // used as U_ID in Users and as NU_ID in NewUser.
                        strQry.Append("DELETE FROM Users WITH(ROWLOCK) WHERE U_ID = " + QS(I_udtUserInfo.p_U_Id) ?? "");
                    }
                    else if (I_strTableName == "NewUser")
                    {
                        sAuditAction = "NewGroup";

                        strQry.Append("DELETE FROM NewUser WITH(ROWLOCK) WHERE NU_ID = " + QS(I_udtUserInfo.p_U_Id) ?? "");
                    }

                    int iUpdateCount = 0;
                    // Both conditions must hold. A successful statement that removes zero rows,
                    // for example an id that is not present, is reported as "Group deletion
                    // failed!" and is not audited.
                    if (oDBAccess.ExecuteSQL(strQry.ToString(), ref iUpdateCount) && iUpdateCount > 0)
                    {
                        // Removes the deleted group's application-access record on the same
                        // accessor, passing the session details for its own logging. Its return
                        // value is not checked here.
                        DB_Delete_AppAccess_Record(CurrentHostName, CurrentHostOSName,
                                AuditIP, UserSessionStartedAt, ApplicationMode,
                                ApplicationStartupPath, AuditActionBy, AuditUserHomeEntityID,
                                I_udtUserInfo.p_U_Id, "", "", oDBAccess);

                        // This call alone decides between commit and rollback. I_udtUserInfo is
                        // passed by ref, so the audit call can change the caller's DTO.
                        if (DB_InsertUpdate_Users_AuditTrail(AuditActionBy, I_strTableName, "D", ref I_udtUserInfo, AuditIP,
                                ActionRemarks, oDBAccess))
                        {
                            // The delete audit stores the exact DELETE text that was run, along
                            // with the current date and time from Core_Date and the session's
                            // host, IP, OS and startup path.
                            PELRORIO_Audit_Manager.DB_AddDeleteAudit(sAuditAction, I_udtUserInfo.p_U_Id,
                                    Core_Date.PelroRioCurrentDate(),
                                    Core_Date.PelroRioCurrentTime(),
                                    CurrentHostName, AuditIP, CurrentHostOSName, Conversions.ToString(UserSessionStartedAt),
                                    ApplicationMode, ApplicationStartupPath, AuditActionBy, AuditUserHomeEntityID,
                                    strQry.ToString(), "", oDBAccess);

                            // Group cleanup runs after both audits and before the commit, so it is
                            // undone along with them if an owned transaction later rolls back.
                            DB_Clean_Group_Info(I_udtUserInfo.p_U_Id, CurrentHostName, AuditIP, CurrentHostOSName, AuditActionBy, oDBAccess);

                            // Clearing the flag after the commit stops the catch block from
                            // rolling back work that is already committed if a later line throws.
                            if (bTransactionStarted)
                            {
                                oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                                bTransactionStarted = false;
                            }
                            DB_Delete_Group = true;
                        }
                        else
                        {
                            // The DELETE succeeded but the audit did not, so an owned transaction
                            // is rolled back and the row is restored. With a caller-owned
                            // transaction the rollback is left to the caller.
                            sFailureMessage = "Group deletion rolled back as audit failed!";
                            if (bTransactionStarted)
                            {
                                oDBAccess.RollBackTransaction();
                                bTransactionStarted = false;
                            }
                        }
                    }
                    else
                    {
                        sFailureMessage = "Group deletion failed!";
                        if (bTransactionStarted)
                        {
                            oDBAccess.RollBackTransaction();
                            bTransactionStarted = false;
                        }
                    }
                }
                catch (Exception exp)
                {
                    // Records the error in the Visual Basic runtime's project error state before
                    // it is handled.
                    ProjectData.SetProjectError(exp);
                    Exception ex = exp;
                    // sFailureMessage is a ref parameter, so the caller's variable holds the
                    // exception message even though the exception is rethrown below.
                    sFailureMessage = ex.Message;
                    if (bTransactionStarted && !Information.IsNothing(oDBAccess))
                    {
                        oDBAccess.RollBackTransaction();
                        bTransactionStarted = false;
                    }
                    // A bare throw rethrows the original exception with its stack trace.
                    throw;
                }
                finally
                {
                    strQry = null;
                }
                return DB_Delete_Group;
            }
        }

        /// <summary>
        /// Writes one insert-type audit row into Entity_member_map_Log for an entity member
        /// mapping. It does this only when the log table exists and I_IUDType is exactly "I". It
        /// returns true when the end of the block is reached, false when the INSERT reports
        /// failure, and rethrows any exception. The do/while(false) wrapper runs the body once and
        /// lets break jump past the commit and the success flag.
        /// </summary>
        protected bool DB_Entiy_MemberMap_IU_AuditTrail(string LoggedInUserID, string I_strEMMId, string I_strLoginId,
                string I_IUDType, IFINIQDBAccess oDBAccess, string I_EntityId, string MemberType,
                string CurrentHostIPAddress)
        {
            bool Func = default;
            bool bTransactionStarted = false;
            try
            {
                do
                {
                    string strOldNewFlag = string.Empty;
                    string insertQ = string.Empty;
                    string ipAddress;
                    ipAddress = CurrentHostIPAddress;
                    // With no accessor passed in, the method owns the transaction. The transaction
                    // is begun only after the log table is confirmed below.
                    if (oDBAccess == null)
                    {
                        oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        bTransactionStarted = true;
                    }
                    if (oDBAccess.IsTableExists("Entity_Member_Map_Log"))
                    {
                        // The transaction is started only once there is a log table to write to.
                        if (bTransactionStarted)
                        {
                            oDBAccess.BeginTransaction();
                        }
                        var strSQL = new StringBuilder();
                        strSQL.Append("SELECT ( ISNULL(MAX(Sequence_ID),0) + 1 ) AS 'Cnt' FROM Entity_Member_Map_Log WITH(NOLOCK) WHERE " + "Entity_MemberMap_Id = " + QS(Strings.Trim(I_strEMMId)));
                        oDBAccess.ExecuteStringScalar(strSQL.ToString(), "");
                        insertQ = "";
                        // The column list names 21 columns. The VALUES clause built below supplies
                        // 21 values in the same order, so the two must be changed together.
                        var insertQPart1 = "INSERT INTO Entity_member_map_Log (Audit_Id,Entity_MemberMap_Id,EMM_Entity_Id,Member_Id,Member_Type,Misc1,Misc2,Misc3,Misc4,Misc5,IUDType,Audit_Action_By,Audit_Action_At,Audit_Misc1,Audit_Misc2,Audit_Misc3,Audit_Misc4,Audit_Misc5,Audit_Ip,Old_New_Flag,Sequence_Id";
                        insertQPart1 += ")";
                        // Operators.CompareString with false compares binary and case-sensitive,
                        // so only an upper-case "I" builds an INSERT.
                        if (Operators.CompareString(I_IUDType, "I", false) == 0)
                        {
                            strOldNewFlag = "1";
                            // Audit_Id comes from DB_Com_Methods.GetNextValueString, and
                            // Audit_Action_At uses the database server's time formatted by
                            // Core_Date.PelroRioDateTime. Misc1 to Misc5 are filled with empty
                            // strings and IUDType with 'I'.
                            insertQ = insertQPart1 +
                                    " VALUES (" + DB_Com_Methods.GetNextValueString(oDBAccess, "Entity_member_map_Log", "Audit_Id") + "," + QS(I_strEMMId) + "," + QS(I_EntityId) + "," + QS(I_strLoginId) + "," + QS(MemberType) + ",'','','','','','I'," + QS(LoggedInUserID) + "," + QS(Core_Date.PelroRioDateTime(oDBAccess.GetServerDateTime())) ?? "";

                            // Fills Audit_Misc1 to Audit_Misc5 with empty strings. Audit_Ip gets
                            // the first 16 characters of the IP (Strings.Left returns a shorter
                            // string unchanged), followed by 'N' and the flag value "1" for the
                            // last two columns.
                            insertQ = insertQ + ",'','','','',''," + QS(Strings.Left(ipAddress, 16)) + ",'N'," + QS(strOldNewFlag) ?? "";

                            insertQ = insertQ + ")";
                        }
                        // On failure, break leaves Func false and skips the commit.
                        if (!oDBAccess.ExecuteSQL(insertQ))
                        {
                            break;
                        }
                    }
                    // This commits only a transaction this method opened.
                    if (bTransactionStarted)
                    {
                        oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                        bTransactionStarted = false;
                    }
                    Func = true;
                }
                // Do While
                while (false);
            }
            catch (Exception exp)
            {
                ProjectData.SetProjectError(exp);
                Exception ex = exp;
                Func = false;
                // Rolls back only an owned transaction, then rethrows so the caller sees the
                // original exception.
                if (bTransactionStarted)
                {
                    if (!Information.IsNothing(oDBAccess))
                    {
                        oDBAccess.RollBackTransaction();
                    }
                    bTransactionStarted = false;
                }
                throw;
            }
            return Func;
        }

        #endregion DELETE_METHODS



        #region Common Methods...

        /// <summary>
        /// Deletes one login row from the table named by I_strTableName, matched on L_Id. When
        /// I_strAction is blank, it also deletes the login's Login_Misc and LoginDetails rows. It
        /// then writes the login audit trail and a delete audit on the same accessor. It returns
        /// Db_Successful after the audit succeeds and DB_Unsuccessful when the audit fails. When
        /// the DELETE fails or removes no rows, it returns the enum's default value.
        /// ResponseMessage carries a text for every outcome.
        /// </summary>
        internal PelroRio.SVCLib.Core.DB.Database_Transaction_Response DB_Delete_Login(string I_strTableName, PELRORIO_Login_Info I_udtLoginInfo,
                    string I_strAction,
                    string CurrentHostIPAddress,
                    string SessionUserID,
                    int SessionUserHomeEntityID,
                    DateTime UserSessionStartedAt,
                    string ApplicationMode,
                    string ApplicationStartupPath,
                    string CurrentHostName,
                    string CurrentHostOSName,
                    string ActionRemarks,
                    ref string ResponseMessage,
                    IFINIQDBAccess oDBAccess = null)
        {
            checked
            {
                PelroRio.SVCLib.Core.DB.Database_Transaction_Response DB_Delete_Login = default;
                bool bTransactionStarted = false;
                int iUpdateCount = 0;
                StringBuilder strQry;
                try
                {
                    // With no accessor supplied, the method opens one on the common database and
                    // owns the transaction, beginning it at once.
                    if (Information.IsNothing(oDBAccess))
                    {
                        oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        bTransactionStarted = true;
                        oDBAccess.BeginTransaction();
                    }
                    strQry = new StringBuilder();
                    // The table name is placed in the SQL as given, so the caller chooses which
                    // login table is targeted. Only the id is quoted through QS.
                    strQry.Append("DELETE FROM " + I_strTableName + " WITH(ROWLOCK) WHERE L_Id = " + QS(I_udtLoginInfo.p_L_Id) ?? "");
                    if (oDBAccess.ExecuteSQL(strQry.ToString(), ref iUpdateCount))
                    {
                        // Zero affected rows means nothing matched the id. The owned transaction
                        // is rolled back, the message says the user id may not exist, and the
                        // return value stays at its default.
                        if (iUpdateCount > 0)
                        {
                            // Strings.Trim turns null into an empty string, so a null, empty or
                            // all-space action counts as blank. Only a blank action removes the
                            // related Login_Misc and LoginDetails rows.
                            if (Operators.CompareString(Strings.Trim(I_strAction), "", false) == 0)
                            {
                                // The existence checks let the same code run on databases that
                                // lack these optional tables.
                                if (oDBAccess.IsTableExists("Login_Misc"))
                                {
                                    oDBAccess.ExecuteSQL("DELETE FROM Login_Misc WITH(ROWLOCK) WHERE L_ID = " + QS(I_udtLoginInfo.p_L_Id) + "");
                                }
                                if (oDBAccess.IsTableExists("LoginDetails"))
                                {
                                    oDBAccess.ExecuteSQL("DELETE FROM LoginDetails WITH(ROWLOCK) WHERE Login_ID = " + QS(I_udtLoginInfo.p_L_Id) + "");
                                }
                            }
                            // The delete is kept only if the singleton audit-trail writer reports
                            // Db_Successful. I_udtLoginInfo is passed by ref, so the writer can
                            // modify it.
                            if (PELRORIO_LSS_AuditTrail.Instance()
                                    .DB_InsertUpdate_Login_AuditTrail
                                    (
                                        I_strTableName, "D",
                                        ref I_udtLoginInfo,
                                        SessionUserID,
                                        CurrentHostIPAddress,
                                        ActionRemarks,
                                        oDBAccess) == Database_Transaction_Response.Db_Successful)
                            {
                                string AuditAction = string.Empty;
                                // The comparison uses ToUpper, so "NewLogin", "NEWLOGIN" and
                                // "newlogin" all give "NewUser". Every other table name gives
                                // "User".
                                if (Operators.CompareString(I_strTableName.ToUpper(), "NEWLOGIN", false) == 0)
                                {
                                    AuditAction = "NewUser";
                                }
                                else
                                {
                                    AuditAction = "User";
                                }

                                // The delete audit records the entity id converted to a string,
                                // the session details and the DELETE text that was run.
                                DB_AddLoginDeleteAudit(AuditAction, I_udtLoginInfo.p_L_Id,
                                        Core_Date.PelroRioCurrentDate(),
                                        Core_Date.PelroRioCurrentTime(),
                                        Conversions.ToString(I_udtLoginInfo.p_EnityID), SessionUserID, SessionUserHomeEntityID,
                                        UserSessionStartedAt, ApplicationMode, ApplicationStartupPath,
                                        CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, strQry.ToString(), "", oDBAccess);

                                // The commit happens before the success message is set, and only
                                // for a transaction this method opened.
                                if (bTransactionStarted)
                                {
                                    oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                                    bTransactionStarted = false;
                                }
                                ResponseMessage = "User id [" + I_udtLoginInfo.p_L_Id + "] deleted successfully from the system.";
                                DB_Delete_Login = Database_Transaction_Response.Db_Successful;
                            }
                            else
                            {
                                // The audit failed, so an owned transaction is rolled back and the
                                // login row is restored.
                                if (bTransactionStarted)
                                {
                                    oDBAccess.RollBackTransaction();
                                    bTransactionStarted = false;
                                }
                                ResponseMessage = "User id [" + I_udtLoginInfo.p_L_Id + "] deletion failed.";
                                DB_Delete_Login = Database_Transaction_Response.DB_Unsuccessful;
                            }
                        }
                        else
                        {
                            if (bTransactionStarted)
                            {
                                oDBAccess.RollBackTransaction();
                                bTransactionStarted = false;
                            }
                            ResponseMessage = "No users deleted. This could be due to the user id [" + I_udtLoginInfo.p_L_Id + "] does not exists!";
                        }
                    }
                    else
                    {
                        // ExecuteSQL reported failure for the DELETE itself. The return value
                        // stays at its default.
                        if (bTransactionStarted)
                        {
                            oDBAccess.RollBackTransaction();
                            bTransactionStarted = false;
                        }
                        ResponseMessage = "Deletion failed.";
                    }
                }
                catch (Exception exp)
                {
                    ProjectData.SetProjectError(exp);
                    Exception ex = exp;
                    if (bTransactionStarted && !Information.IsNothing(oDBAccess))
                    {
                        oDBAccess.RollBackTransaction();
                        bTransactionStarted = false;
                    }
                    // GetBaseException gives the innermost exception, so the caller's
                    // ResponseMessage carries the root cause's message rather than a wrapper's.
                    ResponseMessage = ex.GetBaseException().Message;
                    throw;
                }
                finally
                {
                    strQry = null;
                }
                return DB_Delete_Login;
            }
        }

        /// <summary>
        /// Looks up the EXPORTTOEXCELPATH configuration value for one entity by joining
        /// Entity_Config to Config_Settings on Setting_Id. It uses its own common-database accessor
        /// with no transaction and returns the string from ExecuteStringScalar.
        /// </summary>
        internal string DB_Read_ExportToExcelPath(long I_EntityId)
        {
            string sPropertyValue = string.Empty;
            StringBuilder strQry;
            IFINIQDBAccess objDbAccessor;
            try
            {
                strQry = new StringBuilder();
                objDbAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strQry.Append(" Select Config_Value From Entity_Config EC WITH(NOLOCK),Config_Settings CS  WITH(NOLOCK) Where ");

                // The entity id is a long, so it is appended as a bare number without quotes.
                // UPPER makes the setting-name match case-insensitive.
                strQry.Append(" EC.Entity_Id = ").Append(I_EntityId).Append(" AND UPPER(Setting_Name) = 'EXPORTTOEXCELPATH' ");
                strQry.Append(" AND EC.Setting_Id = CS.Setting_Id");
                sPropertyValue = objDbAccessor.ExecuteStringScalar((strQry.ToString()), "");

            }
            catch (Exception exp)
            {
                ProjectData.SetProjectError(exp);
                Exception ex = exp;
                throw;
            }
            return sPropertyValue;
        }

        /// <summary>
        /// Quotes a value through Core_String.QuotedString. Every string value placed into SQL text
        /// in this class goes through this helper.
        /// </summary>
        protected string QS(string sTxt)
        {
            return Core_String.QuotedString(sTxt);
        }

        #endregion Common Methods...


        #region Login Page...

        // DB_Get_Application
        internal DataTable DB_Get_Application(string LoggedInUserID, string LoggedInUserRole, int LoggedInUserHomeEntityID, string strEntId = "")
        {
            // Returns the registered applications from Registeration as a DataTable. When
            // multi-entity mode is on and the home entity's application-access setting starts with
            // Y, the list is limited to applications active for the relevant entity in
            // Entity_Application_Access. Otherwise every registered application is returned. In
            // both branches, the optional Allow_App_Access column, when present, restricts the
            // rows to 1.
            var strQry = new StringBuilder();
            string sUseEntityApplicationAccess = "";
            DataTable DB_Get_Application;
            IFINIQDBAccess objCmd = null;
            try
            {
                objCmd = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The table's column names are read once. Each optional column (App_Misc1,
                // App_DnetVersion, App_MenuHeader_Caption) is selected when present and replaced
                // by an empty string when absent, so the result has the same column names on every
                // schema.
                var objColumns = objCmd.GetColumnNames("Registeration");
                {
                    strQry = new StringBuilder();
                    if (PelroRio_LoginHandler.IsMultiEntityEnabled())
                    {
                        // The per-entity setting is read only when multi-entity mode is on.
                        // Otherwise it stays empty, and the condition below fails.
                        sUseEntityApplicationAccess = Conversions.ToString(LSS_PARAM.Instance().get_UseEntity_Application_Access(LoggedInUserHomeEntityID));
                    }
                    else
                    {
                        sUseEntityApplicationAccess = "";
                    }
                    // Only the first character after trimming and upper-casing is compared. For
                    // example " yes" becomes "YES", whose first letter "Y" matches, while "N" or
                    // an empty value falls through to the unfiltered query.
                    if (PelroRio_LoginHandler.IsMultiEntityEnabled() && Operators.CompareString(Strings.Left(Strings.UCase(Strings.Trim((sUseEntityApplicationAccess))), 1), "Y", false) == 0)
                    {
                        strQry.Append(" ");
                        strQry.Append(" Select App_Id AS [ApplicationID],App_Name AS [ApplicationName],");
                        strQry.Append(" App_Path as [ApplicationPath],Registeration_Date AS [RegistrationDate], ");
                        // [Access] is an empty placeholder column.
                        strQry.Append(" '' AS [Access] ");
                        if (objColumns.Contains("App_Misc1"))
                        {
                            strQry.Append(" ,App_Misc1 AS AppMisc1 ");
                        }
                        else
                        {
                            strQry.Append(" ,'' AS AppMisc1 ");
                        }

                        if (objColumns.Contains("App_DnetVersion"))
                        {
                            strQry.Append(" ,App_DnetVersion AS AppDnetVersion ");
                        }
                        else
                        {
                            strQry.Append(" ,'' AS AppDnetVersion ");
                        }


                        if (objColumns.Contains("App_MenuHeader_Caption"))
                        {
                            strQry.Append(" ,App_MenuHeader_Caption AS ApplicationMenuHeaderCaption ");
                        }
                        else
                        {
                            strQry.Append(" ,'' AS ApplicationMenuHeaderCaption ");
                        }
                        strQry.Append(" FROM Registeration ").Append(DB_Com_Methods.WNLC());
                        // The subquery is qualified with the common database name and "..", so it
                        // reads Entity_Application_Access from that database whichever database
                        // the accessor points at.
                        strQry.Append(" WHERE App_Id IN (").Append("SELECT EAA_App_Id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Application_Access ").Append(DB_Com_Methods.WNLC());
                        {
                            strQry.Append(" WHERE ");
                            // For the roles SupAdm and SupAut, the entity must be one the user is
                            // mapped to with Member_Type 'SELA', and it must also equal strEntId.
                            if (modLSSCommon.CheckExistsInCSV("SupAdm,SupAut", LoggedInUserRole))
                            {
                                strQry.Append(" EAA_Entity_ID IN ( SELECT Entity_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map ").Append(DB_Com_Methods.WNLC()).Append(" WHERE Member_Type='SELA' AND Member_ID=").Append(QS(LoggedInUserID)).Append(")");
                                // Conversion.Val turns strEntId into a number. The default ""
                                // gives 0, and "12abc" gives 12. The closing parenthesis ends the
                                // IN subquery opened above.
                                strQry.Append(" AND UPPER(EAA_Active_YN)='Y' AND EAA_Entity_ID = ").Append(Conversion.Val(strEntId)).Append(" ) ");
                            }
                            else
                            {
                                // Every other role sees only applications active for its home
                                // entity. The entity id is quoted as a string here.
                                strQry.Append(" EAA_Entity_Id = ").Append(QS(LoggedInUserHomeEntityID.ToString())).Append(" ");
                                strQry.Append(" AND UPPER(EAA_Active_YN)='Y' ) ");
                            }

                            // The Allow_App_Access filter is added only when that column exists in
                            // Registeration in the common database.
                            if(objCmd.ColumnExists(PELRORIO_DBN.Instance().CommonDBName,"Registeration","Allow_App_Access"))
                            {
                                strQry.Append(" And Allow_App_Access = 1 ");
                            }

                            strQry.Append(" ORDER BY App_Id");
                        }
                    }
                    else
                    {
                        // In this branch there is no entity filter. "WHERE 1=1" lets the optional
                        // Allow_App_Access condition be appended with "And".
                        strQry.Append(" ");
                        strQry.Append(" Select App_Id AS [ApplicationID],App_Name AS [ApplicationName],");
                        strQry.Append(" App_Path as [ApplicationPath],Registeration_Date AS [RegistrationDate], ");
                        strQry.Append(" '' AS [Access] ");
                        if (objColumns.Contains("App_Misc1"))
                        {
                            strQry.Append(" ,App_Misc1 AS AppMisc1 ");
                        }
                        else
                        {
                            strQry.Append(" ,'' AS AppMisc1 ");
                        }
                        if (objColumns.Contains("App_DnetVersion"))
                        {
                            strQry.Append(" ,App_DnetVersion AS AppDnetVersion ");
                        }
                        else
                        {
                            strQry.Append(" ,'' AS AppDnetVersion ");
                        }
                        if (objColumns.Contains("App_MenuHeader_Caption"))
                        {
                            strQry.Append(" ,App_MenuHeader_Caption AS ApplicationMenuHeaderCaption ");
                        }
                        else
                        {
                            strQry.Append(" ,'' AS ApplicationMenuHeaderCaption ");
                        }
                        strQry.Append(" FROM registeration ").Append(DB_Com_Methods.WNLC());
                        strQry.Append(" WHERE 1=1 ");

                        if (objCmd.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "Allow_App_Access"))
                        {
                            strQry.Append(" And Allow_App_Access = 1 ");
                        }
                        strQry.Append(" ORDER BY app_id");
                    }
                }
                // The query text is finished only here, after all branches have appended their
                // parts.
                DB_Get_Application = objCmd.GetDataTable(strQry.ToString());
            }
            catch (Exception exp)
            {
                ProjectData.SetProjectError(exp);
                Exception ex = exp;
                throw;
            }
            return DB_Get_Application;
        }
        #endregion Login Page...

        #region Edit Group Application Rights...

        /// <summary>
        /// Returns the active logins with their host and the columns built by
        /// ExternalID_SQL_For_Login, ordered by l_id. A blank or all-space I_U_Id returns every
        /// active login. Any other value restricts the result to logins whose u_id equals the
        /// trimmed id.
        /// </summary>
        internal DataTable DB_Get_Authorized_Logins_By_GroupID(string I_U_Id = "")
        {
            var strQry = new StringBuilder();
            DataTable DB_Get_Authorized_Logins_By_GroupID = null;
            try
            {
                // The caption SQL is spliced into the select list after host, so it must be valid
                // column text.
                string sCaption = ExternalID_SQL_For_Login();
                if (Operators.CompareString(Strings.Trim((I_U_Id)), "", false) == 0)
                {
                    strQry.Append(" ");
                    strQry.Append(" select l_id, host, ");
                    strQry.Append(sCaption);
                    strQry.Append("  from login WITH(NOLOCK) where active=1 order by l_id ");
                }
                else
                {
                    strQry.Append(" ");
                    strQry.Append(" select l_id, host, ");
                    strQry.Append(sCaption);
                    strQry.Append(" from login WITH(NOLOCK) where active=1 and ");
                    // The id is trimmed before quoting, so " G1 " matches u_id "G1".
                    strQry.Append(" u_id=" + QS(Strings.Trim((I_U_Id))) + " order by l_id ");
                }

                DB_Get_Authorized_Logins_By_GroupID = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(strQry.ToString());
            }
            catch (Exception exp)
            {
                ProjectData.SetProjectError(exp);
                Exception ex = exp;
                throw;
            }
            finally
            {
                strQry = null;
            }
            return DB_Get_Authorized_Logins_By_GroupID;
        }

        #endregion Edit Group Application Rights...


        #region Login Page

        /// <summary>
        /// Writes one row into ApplicationAccess_Log on the caller's accessor and returns
        /// Db_Successful or DB_Unsuccessful. When the log table does not exist, nothing is written
        /// and Db_Successful is returned. Exceptions are not rethrown: they become DB_Unsuccessful
        /// and the project error is cleared.
        /// </summary>
        private Database_Transaction_Response DB_Insert_Audit_Trail(string AuditActionBy, int I_Entity_Id, string I_U_Id, string I_L_Id, string I_App_Name,
                string I_IUD_Type, string I_Old_New_Flag, int I_intSequence_Id, string CurrentHostIPAddress, IFINIQDBAccess oDBAccess)
        {
            checked
            {
                Database_Transaction_Response DB_Insert_Audit_Trail;
                string strClientIPAddress = string.Empty;
                StringBuilder strQry;
                try
                {
                    if (!oDBAccess.IsTableExists("ApplicationAccess_Log"))
                    {
                        DB_Insert_Audit_Trail = Database_Transaction_Response.Db_Successful;
                    }
                    else
                    {
                        strClientIPAddress = "";
                        // strClientIPAddress receives the current date and time formatted with a
                        // 12-hour clock and an AM/PM designator. This value fills the
                        // AuditActionAt column below.
                        strClientIPAddress = Strings.Format((object)Conversions.ToDate(Core_Date.PelroRioCurrentDateTime()), "yyyy-MM-dd hh:mm:ss tt");
                        strQry = new StringBuilder();
                        strQry.Append(" ");
                        strQry.Append(" insert into ");
                        strQry.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationAccess_Log (AuditId,U_Id,L_Id,App_Id,Application_Access,Entity_Id,IUDType, ");
                        strQry.Append(" Old_New_Flag, AuditActionBy, AuditActionAt, SequenceId, AuditIp) Values ( ");
                        // AuditId comes from DB_Com_Methods.GetNextValueString.
                        strQry.Append(DB_Com_Methods.GetNextValueString(oDBAccess, "applicationaccess_log ", "AuditId")).Append(",");
                        strQry.Append(" " + QS(Strings.Trim((I_U_Id))) + ", ");
                        strQry.Append(" " + QS(Strings.Trim((I_L_Id))) + ", ");
                        // The value passed as I_App_Name fills the App_Id column.
                        strQry.Append(" " + QS(Strings.Trim((I_App_Name))) + ", ");
                        // The comparison is case-sensitive. Application_Access is 0 only for the
                        // flag "O" and 1 for any other flag.
                        if (Operators.CompareString(I_Old_New_Flag, "O", false) == 0)
                        {
                            strQry.Append(" 0, ");
                        }
                        else
                        {
                            strQry.Append(" 1, ");
                        }

                        strQry.Append(I_Entity_Id).Append(", ");
                        strQry.Append(" " + QS(Strings.Trim((I_IUD_Type))) + ",");
                        strQry.Append(" " + QS(Strings.Trim((I_Old_New_Flag))) + ",");
                        strQry.Append(" " + QS(Strings.Trim((AuditActionBy))) + ",");
                        strQry.Append(" " + QS(strClientIPAddress) + ",");
                        strQry.Append(Conversions.ToString((I_intSequence_Id)) + ", ");
                        // The values follow the column order: IUDType, Old_New_Flag,
                        // AuditActionBy, the formatted time for AuditActionAt, SequenceId, and
                        // then the IP cut to its first 20 characters for AuditIp.
                        strQry.Append(" " + QS(Strings.Left(CurrentHostIPAddress, 20)) + ") ");
                        if (oDBAccess.ExecuteSQL(strQry.ToString()))
                        {
                            DB_Insert_Audit_Trail = Database_Transaction_Response.Db_Successful;
                        }
                        else
                        {
                            DB_Insert_Audit_Trail = Database_Transaction_Response.DB_Unsuccessful;
                        }
                    }
                    // The value is returned from inside the try block. The finally block still
                    // runs before the method returns.
                    return DB_Insert_Audit_Trail;
                }
                catch (Exception exp)
                {
                    ProjectData.SetProjectError(exp);
                    Exception ex = exp;
                    DB_Insert_Audit_Trail = Database_Transaction_Response.DB_Unsuccessful;
                    // The error is cleared, and the method reports failure only through its return
                    // value.
                    ProjectData.ClearProjectError();
                }
                finally
                {
                    strQry = null;
                }
                return DB_Insert_Audit_Trail;
            }
        }

        /// <summary>
        /// Writes one delete audit row into ApplicationAccess_Log for each row of I_dtData, using
        /// the row's U_Id, L_Id and App_Id with Application_Access 1, IUDType 'D' and Old_New_Flag
        /// "O". When the log table is missing, it returns Db_Successful before any transaction
        /// begins. With a null or empty table, the result stays at its default value. Each row
        /// needs U_Id, L_Id, App_Id, CreatedBy and CreatedAt, plus New_Application_Access when
        /// maker-checker is on.
        /// </summary>
        private Database_Transaction_Response DB_IU_Revoke_Application_AuditTrail(ref DataTable I_dtData, string I_strDeleteCondtion, string CurrentHostIPAddress, 
            string LoggedInUserID, int LoggedInUserHomeEntityID,IFINIQDBAccess oDBAccess = null)
        {
            Database_Transaction_Response DB_IU_Revoke_Application_AuditTrail = default;
            string strClientIPAddress = string.Empty;
            bool bTransactionStarted = false;
            StringBuilder strQry;
            try
            {
                // With no accessor passed in, this method owns the transaction. It is begun only
                // after the log table is found.
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    bTransactionStarted = true;
                }

                strClientIPAddress = CurrentHostIPAddress;

                string strSequenceNo = string.Empty;
                if (!oDBAccess.IsTableExists("ApplicationAccess_Log"))
                {
                    DB_IU_Revoke_Application_AuditTrail = Database_Transaction_Response.Db_Successful;
                    return DB_IU_Revoke_Application_AuditTrail;
                }
                if (bTransactionStarted)
                {
                    oDBAccess.BeginTransaction();
                }
                if (I_dtData != null && I_dtData.Rows.Count > 0)
                {
                    int DBRow = 0;
                    int loopTo = checked(I_dtData.Rows.Count - 1);
                    for (DBRow = 0; DBRow <= loopTo; DBRow = checked(DBRow + 1))
                    {
                        // Computes the next SequenceId for the row's L_Id as the highest existing
                        // value plus one. For example, an existing maximum of 3 gives 4, and a
                        // login with no log rows gives ISNULL(0) + 1 = 1.
                        string SelectQ = "SELECT (ISNULL(MAX(SequenceId),0) + 1) AS 'Cnt' FROM ApplicationAccess_Log WITH(NOLOCK) ";
                        SelectQ = SelectQ + " WHERE L_Id = " + QS(Conversions.ToString(I_dtData.Rows[DBRow]["L_Id"])) ?? "";
                        strSequenceNo = Conversions.ToString(oDBAccess.ExecuteScalar(SelectQ, ""));
                        string strOldNewFlag = "O";
                        strQry = new StringBuilder();
                        strQry.Append(" INSERT INTO ApplicationAccess_Log ");
                        strQry.Append("(");
                        strQry.Append(" Entity_Id,");
                        strQry.Append(" AuditId,");
                        strQry.Append(" U_Id,");
                        strQry.Append(" L_Id,");
                        strQry.Append(" App_Id,");
                        strQry.Append(" Application_Access,");
                        strQry.Append(" IUDType,");
                        strQry.Append(" AuditActionBy,");
                        strQry.Append(" AuditActionAt,");
                        strQry.Append(" AuditMisc1,");
                        strQry.Append(" AuditMisc2,");
                        strQry.Append(" AuditMisc3,");
                        strQry.Append(" AuditMisc4,");
                        strQry.Append(" AuditMisc5,");
                        strQry.Append(" AuditIp,");
                        strQry.Append(" Old_New_Flag,");
                        strQry.Append(" SequenceId");
                        // The maker-checker flag adds New_Application_Access to the column list.
                        // The same flag is checked again for the values, so the two lists stay the
                        // same length.
                        if (LSS_PARAM.Instance().UseMakerCheckerInApplicationAccess)
                        {
                            strQry.Append(",New_Application_Access");
                        }
                        strQry.Append(",CreatedBy");
                        strQry.Append(",CreatedAt");
                        strQry.Append(")");
                        strQry.Append(" VALUES (");
                        // Entity_Id is the logged-in user's home entity, not a value from the data
                        // row.
                        strQry.Append(LoggedInUserHomeEntityID);
                        strQry.Append(",");
                        string audId = DB_Com_Methods.GetNextValueString(oDBAccess, "ApplicationAccess_Log", "AuditId");
                        strQry.Append(audId);
                        strQry.Append(" ,");
                        strQry.Append(QS(Conversions.ToString(I_dtData.Rows[DBRow]["U_Id"])));
                        strQry.Append(",");
                        strQry.Append(QS(Conversions.ToString(I_dtData.Rows[DBRow]["L_Id"])));
                        strQry.Append(",");
                        strQry.Append(QS(Conversions.ToString(I_dtData.Rows[DBRow]["App_Id"])));
                        strQry.Append(",1,");
                        strQry.Append("'D',");
                        strQry.Append(QS(LoggedInUserID));
                        strQry.Append(",");
                        // AuditActionAt uses the database server's time formatted by
                        // Core_Date.PelroRioDateTime.
                        strQry.Append(QS(Core_Date.PelroRioDateTime(oDBAccess.GetServerDateTime())));
                        // The five empty strings fill AuditMisc1 to AuditMisc5. The IP is cut to
                        // its first 16 characters for AuditIp.
                        strQry.Append(",'','','','','','").Append(Strings.Left(strClientIPAddress, 16));
                        // SequenceId is written as the quoted scalar result computed above.
                        strQry.Append("',").Append(QS(strOldNewFlag)).Append(",").Append(QS(strSequenceNo));
                        if (LSS_PARAM.Instance().UseMakerCheckerInApplicationAccess)
                        {
                            strQry.Append(",").Append(QS(DB_Com_Methods.Get_Record_Value(I_dtData.Rows[DBRow], "New_Application_Access")));
                        }
                        strQry.Append(",").Append(QS(DB_Com_Methods.Get_Record_Value(I_dtData.Rows[DBRow], "CreatedBy")));
                        // CreatedAt is sent as a date parameter and not as text. Its value is the
                        // row's CreatedAt converted with Conversions.ToDate.
                        strQry.Append(",@CreatedAt");
                        strQry.Append(")");
                        List<IDbDataParameter> oParams = new List<IDbDataParameter>();
                        oParams.Add(oDBAccess.GetDateParameter("@CreatedAt", Conversions.ToDate(I_dtData.Rows[DBRow].GetRecordValue("CreatedAt"))));
                        if (!oDBAccess.ExecuteSQL(strQry.ToString(), oParams.ToArray()))
                        {
                            if (bTransactionStarted)
                            {
                                oDBAccess.RollBackTransaction();
                            }
                            DB_IU_Revoke_Application_AuditTrail = Database_Transaction_Response.DB_Unsuccessful;
                        }
                    }
                    // The commit covers all rows written in the loop, and only for a transaction
                    // this method opened.
                    if (bTransactionStarted)
                    {
                        oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                        bTransactionStarted = false;
                    }
                    DB_IU_Revoke_Application_AuditTrail = Database_Transaction_Response.Db_Successful;
                }
            }
            catch (Exception exp)
            {
                ProjectData.SetProjectError(exp);
                Exception ex = exp;
                DB_IU_Revoke_Application_AuditTrail = Database_Transaction_Response.DB_Unsuccessful;
                // Rolls back only an owned transaction that is still open, then rethrows the
                // original exception.
                if (bTransactionStarted && !Information.IsNothing(oDBAccess))
                {
                    oDBAccess.RollBackTransaction();
                    bTransactionStarted = false;
                }
                throw;
            }
            finally
            {
                strQry = null;
            }
            return DB_IU_Revoke_Application_AuditTrail;
        }

        #endregion
    }
}
