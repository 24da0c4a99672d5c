/*
 * Reads and changes which applications a division's user groups may reach, stored as rows in the
 * common database's ApplicationAccess table with two bit flags per group and application.
 * DB_Get_Application_MC_Division lists registered applications, optionally narrowed to one entity,
 * and filters them by how the division's users hold each application. The insert, delete and
 * update methods walk the GroupID values of the rows passed in and change one ApplicationAccess
 * row per group. Each change writes an audit record through DB_IUD_MC_ApplicationAccess_AuditTrail
 * on the same accessor. When no accessor is passed, the write methods open their own against the
 * common database and commit or roll back themselves; otherwise the caller owns the transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.LSS;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using System.Security.Cryptography;
using System.DirectoryServices;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.INTMap;
using Microsoft.VisualBasic;

using System.DirectoryServices.AccountManagement;

using System.Data.SqlTypes;

namespace PelroRio.BO.LSSLIB
{
    partial class PELRORIO_LSS_DB
    {
        /// <summary>
        /// Builds a SELECT over Registeration as text and runs it with the collected parameters.
        /// The entity filter is added first, then the access-state filter chosen by eAppAccess,
        /// then the optional Allow_App_Access filter, then the ordering. Each later piece starts
        /// with AND, so each earlier piece must leave an open WHERE clause for it to attach to.
        /// </summary>
        internal DataTable DB_Get_Application_MC_Division(string LoggedInUserID, string LoggedInUserRole, int LoggedInUserHomeEntityID, PelroRio.DataContracts.Enums.LSS.ApplicationAccessFilter eAppAccess, int DivisionID, string strEntId, string UserID)
        {
            System.Text.StringBuilder objSBuilder;
            DataTable objDT = null;
            IFINIQDBAccess objFINIQDBAccess = null;
            string strUseEntity = string.Empty;
            // Read once per call; the multi-entity branch below needs both this flag and the
            // entity's own setting.
            bool bIsMultiEntity = PelroRio.SVCLib.Core.LSS.PelroRio_LoginHandler.IsMultiEntityEnabled();
            try
            {
                // The same accessor is used for the column checks and for the final query, so the
                // optional columns are checked against the database that is read.
                objFINIQDBAccess = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                // Gets @LoggedInUserID only for the super roles and @DivisionID only when
                // eAppAccess matches a handled case; the names must match the placeholders
                // appended to the text.
                List<IDbDataParameter> lstParams = new List<IDbDataParameter>();
                string LoggedInUserRole_SubString = LoggedInUserRole;

                if (bIsMultiEntity)
                {                    
                    // Looked up by the user's home entity, not by strEntId, so the branch choice
                    // depends only on the logged-in user.
                    strUseEntity = Convert.ToString(LSS_PARAM.Instance().get_UseEntity_Application_Access(LoggedInUserHomeEntityID));
                }
                else
                {
                    strUseEntity = "";
                }
                objSBuilder = new System.Text.StringBuilder();

                // The setting is tested case-insensitively on its first letter: "yes" becomes
                // "YES" and matches, while "N" or an empty string falls to the single-entity
                // query.
                if (bIsMultiEntity && strUseEntity.ToUpper().StartsWith("Y"))
                {
                    objSBuilder.Clear();
                    objSBuilder.Append(" Select App_Id AS [ApplicationID],");
                    objSBuilder.Append(" App_Name AS [ApplicationName], App_Path as [ApplicationPath],");
                    objSBuilder.Append(" Registeration_Date AS [RegistrationDate], '' AS [Access] ");

                    // App_Misc1 and App_DnetVersion are selected only when the column exists, so
                    // callers get a DataTable whose column set depends on the database schema.
                    if (objFINIQDBAccess.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "App_Misc1"))
                    {
                        objSBuilder.Append(" ,App_Misc1 AS AppMisc1 ");
                    }
                    if (objFINIQDBAccess.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "App_DnetVersion"))
                    {
                        objSBuilder.Append(" ,App_DnetVersion AS AppDnetVersion ");
                    }

                    objSBuilder.Append(" FROM Registeration ").Append(DB_Com_Methods.WNLC());
                    // The IN subquery opened here is closed by the ")" appended in whichever role
                    // branch runs below; after that, the outer WHERE is open for the AND clauses
                    // that follow.
                    objSBuilder.Append(" WHERE App_Id IN (SELECT EAA_App_Id ");
                    objSBuilder.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Application_Access ").Append(DB_Com_Methods.WNLC());


                    // The roles SupAdm and SupAut may see every entity they are mapped to; every
                    // other role is limited to its home entity.
                    if (LoggedInUserRole_SubString == "SupAdm" | LoggedInUserRole_SubString == "SupAut")
                    {
                        // Restricts to entities linked to this user in Entity_Member_Map with
                        // Member_Type 'SELA'; the user id goes in as a parameter.
                        objSBuilder.Append(" WHERE EAA_Entity_Id IN (SELECT Entity_Id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map ").Append(DB_Com_Methods.WNLC()).Append(" WHERE Member_Type = 'SELA' AND Member_Id = @LoggedInUserID)");
                        lstParams.Add(objFINIQDBAccess.GetINParameter("@LoggedInUserID", LoggedInUserID, DbType.String));
                    }
                    else
                    {
                        // The home entity id is written into the SQL text rather than passed as a
                        // parameter.
                        objSBuilder.Append(" WHERE EAA_Entity_Id = ").Append(QS(Convert.ToString(LoggedInUserHomeEntityID))).Append("");

                    }

                    if (LoggedInUserRole_SubString == "SupAdm" | LoggedInUserRole_SubString == "SupAut")
                    {
                        objSBuilder.Append(" AND UPPER(EAA_Active_YN) = 'Y'");
                        // Also narrows the super roles to the single entity in strEntId, read with
                        // Conversion.Val: "12" gives 12, "12abc" gives 12 and "abc" gives 0. This
                        // clause closes the IN subquery.
                        objSBuilder.Append(" AND EAA_Entity_Id = ").Append(Conversion.Val(strEntId)).Append(")");
                    }
                    else
                    {
                        // Other roles only need the active-link test before the subquery is
                        // closed.
                        objSBuilder.Append(" AND UPPER(EAA_Active_YN) = 'Y')");
                    }


                }
                else
                {
                    // Without multi-entity filtering, every registered application is a candidate
                    // before the access filters run.
                    objSBuilder.Clear();
                    objSBuilder.Append(" Select App_Id AS [ApplicationID],");
                    objSBuilder.Append(" App_Name AS [ApplicationName], App_Path as [ApplicationPath],");
                    objSBuilder.Append(" Registeration_Date AS [RegistrationDate], '' AS [Access] ");
                    if (objFINIQDBAccess.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "App_Misc1"))
                    {
                        objSBuilder.Append(" ,App_Misc1 AS AppMisc1 ");
                    }
                    if (objFINIQDBAccess.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "App_DnetVersion"))
                    {
                        objSBuilder.Append(" ,App_DnetVersion AS AppDnetVersion ");
                    }

                    objSBuilder.Append(" FROM Registeration ");
                    // A no-op condition, so the AND clauses below can be appended in the same way
                    // as in the multi-entity branch.
                    objSBuilder.Append(" Where 1 = 1 ");
                }

                // Flag pairs (New_Application_Access, Application_Access) as used here: (1,1) is
                // AccessGranted, (1,0) is AccessGrantPending and (0,1) is RevokePending. Each case
                // looks only at rows whose U_Id belongs to a user mapped to division @DivisionID.
                // An eAppAccess value outside these cases adds no filter and no @DivisionID
                // parameter.
                switch (eAppAccess)
                {
                    case PelroRio.DataContracts.Enums.LSS.ApplicationAccessFilter.NewApplicationAccess:
                        // Keeps applications that have no row in any of the three flag pairs for
                        // the division's users. A row with both flags 0 does not exclude an
                        // application.
                        objSBuilder.Append(" AND App_Id NOT IN ( SELECT DISTINCT App_Id ");
                        objSBuilder.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationAccess ").Append(DB_Com_Methods.WNLC());
                        objSBuilder.Append(" WHERE ((New_Application_Access = 1  AND Application_Access = 1) ");
                        objSBuilder.Append(" OR (New_Application_Access = 1  AND Application_Access = 0) OR ");
                        objSBuilder.Append(" (New_Application_Access = 0  AND Application_Access = 1)) ");
                        // Collects the U_IDs mapped to the division through
                        // Channel_User_Division_map joined to Channel_User_Division on CUD_ID. The
                        // inner table has no database prefix.
                        objSBuilder.Append(" AND U_Id IN ( SELECT U_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Channel_User_Division_map CUDM ").Append(DB_Com_Methods.WNLC());
                        objSBuilder.Append(" INNER JOIN Channel_User_Division CUD ").Append(DB_Com_Methods.WNLC());
                        objSBuilder.Append(" ON CUDM.CUD_ID = CUD.CUD_ID ");
                        objSBuilder.Append(" AND CUD.CUD_ID = @DivisionID ) ");
                        lstParams.Add(objFINIQDBAccess.GetIntParameter("@DivisionID", DivisionID));
                        // Closes the NOT IN subquery opened at the start of this case.
                        objSBuilder.Append(")");
                        break;
                    case PelroRio.DataContracts.Enums.LSS.ApplicationAccessFilter.AccessGranted:
                        objSBuilder.Append(" AND App_Id IN ( SELECT DISTINCT App_Id ");
                        objSBuilder.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationAccess ").Append(DB_Com_Methods.WNLC());
                        objSBuilder.Append(" WHERE New_Application_Access = 1 AND Application_Access = 1 AND ");
                        objSBuilder.Append(" U_Id IN ( SELECT U_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Channel_User_Division_map CUDM ").Append(DB_Com_Methods.WNLC());
                        objSBuilder.Append(" INNER JOIN Channel_User_Division CUD ").Append(DB_Com_Methods.WNLC());
                        objSBuilder.Append(" ON CUDM.CUD_ID = CUD.CUD_ID ");
                        objSBuilder.Append(" AND CUD.CUD_ID = @DivisionID ) ");
                        lstParams.Add(objFINIQDBAccess.GetIntParameter("@DivisionID", DivisionID));
                        objSBuilder.Append(")");
                        break;
                    case PelroRio.DataContracts.Enums.LSS.ApplicationAccessFilter.AccessGrantPending:
                        objSBuilder.Append(" AND App_Id IN ( SELECT DISTINCT App_Id ");
                        objSBuilder.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationAccess ").Append(DB_Com_Methods.WNLC());
                        objSBuilder.Append(" WHERE New_Application_Access = 1 AND Application_Access = 0 AND ");
                        objSBuilder.Append(" U_Id IN ( SELECT U_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Channel_User_Division_map CUDM ").Append(DB_Com_Methods.WNLC());
                        objSBuilder.Append(" INNER JOIN Channel_User_Division CUD ").Append(DB_Com_Methods.WNLC());
                        objSBuilder.Append(" ON CUDM.CUD_ID = CUD.CUD_ID ");
                        objSBuilder.Append(" AND CUD.CUD_ID = @DivisionID ) ");
                        lstParams.Add(objFINIQDBAccess.GetIntParameter("@DivisionID", DivisionID));
                        objSBuilder.Append(")");
                        break;
                    case PelroRio.DataContracts.Enums.LSS.ApplicationAccessFilter.RevokePending:
                        objSBuilder.Append(" AND App_Id IN ( SELECT DISTINCT App_Id ");
                        objSBuilder.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationAccess ").Append(DB_Com_Methods.WNLC());
                        objSBuilder.Append(" WHERE New_Application_Access = 0 AND Application_Access = 1 ");
                        objSBuilder.Append(" AND U_Id IN ( SELECT U_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Channel_User_Division_map CUDM ").Append(DB_Com_Methods.WNLC());
                        objSBuilder.Append(" INNER JOIN Channel_User_Division CUD ").Append(DB_Com_Methods.WNLC());
                        objSBuilder.Append(" ON CUDM.CUD_ID = CUD.CUD_ID ");
                        objSBuilder.Append(" AND CUD.CUD_ID = @DivisionID ) ");
                        lstParams.Add(objFINIQDBAccess.GetIntParameter("@DivisionID", DivisionID));
                        objSBuilder.Append(")");
                        break;
                }                

                // The column is checked first, because filtering on it when it is absent would
                // make the query fail.
                if (objFINIQDBAccess.ColumnExists(PELRORIO_DBN.Instance().CommonDBName,"Registeration", "Allow_App_Access"))
                {
                    objSBuilder.Append(" And Allow_App_Access = 1 ");
                }

                objSBuilder.Append(" ORDER BY App_Id");

                // The result may be empty but is returned as the accessor gives it; null comes
                // back only if the accessor returns null.
                objDT = objFINIQDBAccess.GetDataTable(objSBuilder.ToString(), lstParams.ToArray());
            }
            catch (Exception objExcep)
            {
                // Rethrows with the original stack trace; objDT is not returned on failure.
                throw;
            }

            return objDT;
        }
        
        /// <summary>
        /// Adds a pending grant for I_strApplicationId for each group in drGroup: if the group has
        /// no row with New_Application_Access = 1, it inserts a row with the flags (1,0) and audits
        /// it as "I". Groups that already have such a row are skipped. An empty drGroup commits
        /// nothing new and returns Db_Successful. The loop stops at the first audit failure.
        /// </summary>
        private Database_Transaction_Response DB_Insert_AppAccess_MC_Division_Adm
            (string LoggedInUserID, int LoggedInUserHomeEntityID, int DivisionID, string I_strApplicationId, string CurrentHostIPAddress, DataRow[] drGroup, IFINIQDBAccess oDBAcc = null)
        {
            System.Text.StringBuilder objSB = new System.Text.StringBuilder();
            // True only when this method created the accessor; it alone decides whether this
            // method may commit or roll back.
            bool bCommitTransaction = false;

            try
            {
                // A caller-supplied accessor is used as is, and its transaction is left for the
                // caller to end.
                if (oDBAcc == null)
                {
                    bCommitTransaction = true;

                    oDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                    oDBAcc.BeginTransaction(OnErrorAction.RollBack);
                }

                //Start To Functionality.

                string sUID;

                foreach (DataRow oRow in drGroup)
                {
                    // The group id comes from the GroupID column of each passed row and is the
                    // U_Id written to ApplicationAccess.
                    sUID = DB_Com_Methods.Get_Record_Value(oRow,"GroupID");
                    //Add Group Access
                    List<IDbDataParameter> oParams = new List<IDbDataParameter>();
                    objSB.Clear();
                    // Counts existing rows for this group and application whose
                    // New_Application_Access is 1. A row with the flags (0,1) is not counted, so
                    // it does not stop the insert.
                    objSB.Append(" SELECT COUNT(*) ");
                    objSB.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationAccess WITH (NOLOCK) ");
                    objSB.Append(" WHERE 1 = 1 ");
                    objSB.Append(" AND U_Id = @GroupID ");
                    objSB.Append(" \tAND App_Id = @ApplicationID ");
                    objSB.Append(" \tAND New_Application_Access = 1 ");
                    
                    oParams.Add(oDBAcc.GetINParameter("@GroupID", sUID, DbType.String));
                    oParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));

                    // A count of 0 means the group has no row with New_Application_Access = 1 for
                    // this application, so a new row is inserted.
                    if (oDBAcc.ExecuteIntegerScalar(objSB.ToString(), oParams.ToArray()) <= 0)
                    {
                        oParams.Clear();
                        objSB.Clear();

                        objSB.Append(" ");

                        objSB.Append(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..ApplicationAccess ");
                        objSB.Append(" (U_Id,L_Id,App_Id,New_Application_Access,Application_Access,");
                        objSB.Append(" CreatedBy,CreatedAt)");
                        objSB.Append(" VALUES ( ");
                        objSB.Append(" @GroupID ");
                        // L_Id is written as an empty string.
                        objSB.Append(" ,'' ");
                        objSB.Append(" ,@ApplicationID");
                        // New_Application_Access = 1 and Application_Access = 0: the state that
                        // the AccessGrantPending filter in DB_Get_Application_MC_Division selects.
                        objSB.Append(" ,1,0");
                        objSB.Append(" ,@CreatedBy");
                        objSB.Append(" ,GetDate()");
                        objSB.Append(" )");

                        oParams.Add(oDBAcc.GetINParameter("@GroupID", sUID, DbType.String));
                        oParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));

                        oParams.Add(oDBAcc.GetINParameter("@CreatedBy", LoggedInUserID, DbType.String));

                        int iUpdatedRows = 0;

                        // iUpdatedRows receives the affected row count; 0 means nothing was
                        // inserted, and then no audit is written for this group.
                        oDBAcc.ExecuteSQL(objSB.ToString(), oParams.ToArray(), ref iUpdatedRows);

                        if (iUpdatedRows > 0)
                        {
                            //Insert Audit Trail Records
                            oParams.Clear();
                            objSB.Clear();

                            // Re-reads the row just written in the same transaction so the audit
                            // gets the stored values, including CreatedAt.
                            objSB.Append(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ApplicationAccess WITH(NOLOCK) ");
                            objSB.Append(" WHERE U_Id = @GroupID ");
                            objSB.Append(" AND App_Id = @ApplicationID ");

                            oParams.Add(oDBAcc.GetINParameter("@GroupID", sUID, DbType.String));
                            oParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));

                            DataTable oDTGroup = null;
                            oDTGroup = oDBAcc.GetDataTable(objSB.ToString(), oParams.ToArray());

                            // Rows[0] is the first row returned for the group and application.
                            // When several rows match, only that one is audited.
                            switch (DB_IUD_MC_ApplicationAccess_AuditTrail(LoggedInUserID, LoggedInUserHomeEntityID, "I", oDTGroup.Rows[0], CurrentHostIPAddress, DivisionID, oDBAcc))
                            {
                                case PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus.PS_Successful:
                                    break;

                                // The own transaction is rolled back before returning, which also
                                // undoes the rows inserted for earlier groups. With a caller's
                                // accessor, nothing is rolled back here.
                                case PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful:
                                    if (bCommitTransaction == true)
                                    {
                                        oDBAcc.RollBackTransaction(true);
                                    }
                                    return Database_Transaction_Response.DB_Unsuccessful;

                                // Any status other than the two named ones is reported as
                                // Db_Error.
                                default:
                                    if (bCommitTransaction == true)
                                    {
                                        oDBAcc.RollBackTransaction(true);
                                    }
                                    return Database_Transaction_Response.Db_Error;
                            }
                        }
                    }
                }

                // One commit after all groups, so in its own transaction every insert and audit
                // lands together or not at all.
                if (bCommitTransaction == true)
                {
                    oDBAcc.CommitTransaction(OnErrorAction.RollBack, true);
                }

                return Database_Transaction_Response.Db_Successful;
            }
            catch (Exception Ex)
            {
                // Any exception rolls back the own transaction and is then rethrown unchanged, so
                // callers see the exception and never a response code.
                if (bCommitTransaction == true && oDBAcc != null)
                {
                    oDBAcc.RollBackTransaction(true);
                }
                throw;
            }
            finally
            {
                objSB = null;
            }
        }

        /// <summary>
        /// Withdraws one application from each group in drGroup, based on the group's current row.
        /// A granted row (1,1) becomes revoke-pending (0,1) by clearing New_Application_Access. A
        /// pending grant (1,0) is deleted. Each change is audited with the row as it was read
        /// before the change. DivisionID is a string here and is converted to int only for the
        /// audit.
        /// </summary>
        private Database_Transaction_Response DB_Delete_Division_ApplicationAccess_MC
            (string LoggedInUserID, int LoggedInUserHomeEntityID, string DivisionID, string ApplicationAccessUserId, string I_strApplicationId, string CurrentHostIPAddress, DataRow[] drGroup, IFINIQDBAccess oDBAcc = null)
        {
            bool bCommitTransaction = false;
            System.Text.StringBuilder objSB = new System.Text.StringBuilder();
            // 0 means success, 1 means the audit failed and 2 means no row was found. The value
            // returned is the one set by the last group handled; -1 stays when drGroup is empty
            // and becomes Db_Error.
            int iProcessStatus = -1;

            try
            {
                // When the method opens its own accessor it also begins the transaction; a
                // caller's accessor is used without starting one.
                if (oDBAcc == null)
                {
                    bCommitTransaction = true;

                    oDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                    oDBAcc.BeginTransaction(OnErrorAction.RollBack);
                }

                //Start To Functionality.
                string sUID;
                DataTable oDT_ApplicationAccess = null;

                // Each group is handled on its own: a commit or rollback of the own transaction
                // happens inside the loop, after that group's change.
                foreach (DataRow oRow in drGroup)
                {
                    sUID = DB_Com_Methods.Get_Record_Value(oRow, "GroupID");

                    List<IDbDataParameter> oParams = new List<IDbDataParameter>();
                    objSB = new System.Text.StringBuilder();
                    objSB.Append(" ");
                    objSB.Append(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ApplicationAccess WITH(NOLOCK) ");
                    objSB.Append(" WHERE 1 = 1");
                    objSB.Append(" AND U_ID = @GroupID ");
                    objSB.Append(" AND App_Id = @ApplicationID ");

                    oParams.Add(oDBAcc.GetINParameter("@GroupID", sUID, DbType.String));
                    oParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));

                    // The row is read before any change, so the audit below records the state it
                    // had before the update or delete.
                    oDT_ApplicationAccess = oDBAcc.GetDataTable(objSB.ToString(), oParams.ToArray());

                    if (oDT_ApplicationAccess != null && oDT_ApplicationAccess.Rows.Count > 0)
                    {
                        //Perform Operation
                        string sIUDType = string.Empty;
                        // Only the first matching row decides the action and is audited.
                        DataRow oRC = oDT_ApplicationAccess.Rows[0];

                        //Prepare Deletion Queries
                        objSB.Clear();
                        oParams.Clear();

                        //Checking the Data values
                        if (oRC["New_Application_Access"] == DBNull.Value) { oRC["New_Application_Access"] = false; }
                        // Null flags are treated as false, in the in-memory row only, so
                        // Convert.ToBoolean does not fail on DBNull. The audit then sees false for
                        // them.
                        if (oRC["Application_Access"] == DBNull.Value) { oRC["Application_Access"] = false; }

                        if ((Convert.ToBoolean(oRC["New_Application_Access"]) == true) &&
                            (Convert.ToBoolean(oRC["Application_Access"]) == true))
                        {
                            // Granted (1,1): clearing New_Application_Access leaves (0,1), the
                            // state that the RevokePending filter selects. It is audited as an
                            // update.
                            sIUDType = "U";
                            objSB.Append(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..ApplicationAccess WITH(ROWLOCK) ");
                            objSB.Append(" SET New_Application_Access = 0 ");
                            objSB.Append(" WHERE 1 = 1");
                            objSB.Append(" AND U_ID = @GroupID ");
                            objSB.Append(" AND App_Id = @ApplicationID ");

                            oParams.Add(oDBAcc.GetINParameter("@GroupID", sUID, DbType.String));
                            oParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));
                        }
                        else if ((Convert.ToBoolean(oRC["New_Application_Access"]) == true) &&
                            (Convert.ToBoolean(oRC["Application_Access"]) == false))
                        {
                            // Pending grant (1,0): the request was never granted, so the row is
                            // removed outright and audited as a delete.
                            sIUDType = "D";
                            objSB.Append(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ApplicationAccess WITH(ROWLOCK) ");
                            objSB.Append(" WHERE 1 = 1 ");
                            objSB.Append(" AND U_ID = @GroupID ");
                            objSB.Append(" AND App_Id = @ApplicationID ");

                            oParams.Add(oDBAcc.GetINParameter("@GroupID", sUID, DbType.String));
                            oParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));
                        }

                        //Check To make sure if there's really anything
                        if (objSB.Length <= 0)
                        {
                            // Rows with New_Application_Access = 0, such as (0,1) or (0,0), match
                            // neither case, so no statement is built for them.
                            if (bCommitTransaction == true)
                            {
                                oDBAcc.CommitTransaction(OnErrorAction.RollBack, true);
                            }

                            iProcessStatus = 0;
                        }

                        //Attemp to execute
                        if (oDBAcc.ExecuteSQL(objSB.ToString(), oParams.ToArray()))
                        {
                            //Audit Trail Records-----------------------------------

                            PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus eProcessStatus = DB_IUD_MC_ApplicationAccess_AuditTrail(LoggedInUserID, LoggedInUserHomeEntityID, sIUDType, oDT_ApplicationAccess.Rows[0], CurrentHostIPAddress, Convert.ToInt32(DivisionID), oDBAcc);

                            // The audit gets Convert.ToInt32(DivisionID): "15" gives 15, null
                            // gives 0, and non-numeric text throws FormatException, which the
                            // catch turns into a rollback and a rethrow.
                            if (eProcessStatus == PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus.PS_Successful)
                            {
                                if (bCommitTransaction == true)
                                {
                                    oDBAcc.CommitTransaction(OnErrorAction.RollBack, true);
                                }
                                iProcessStatus = 0;
                            }
                            else
                            {
                                if (bCommitTransaction == true)
                                {
                                    oDBAcc.RollBackTransaction(true);
                                }
                                // Reported as DB_Unsuccessful unless a later group resets the
                                // status.
                                iProcessStatus = 1;
                            }
                        }
                    }
                    else
                    {
                        // No ApplicationAccess row exists for this group and application; this is
                        // reported as Db_No_Data if it is the last group handled.
                        if (bCommitTransaction == true)
                        {
                            oDBAcc.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        iProcessStatus = 2;
                    }
                }

                //Return Processing Leftovers
                switch (iProcessStatus)
                {
                    // Maps the last status set to the response: 0 gives Db_Successful, 1 gives
                    // DB_Unsuccessful and 2 gives Db_No_Data.
                    case 0:
                        return Database_Transaction_Response.Db_Successful;
                    case 1:
                        return Database_Transaction_Response.DB_Unsuccessful;
                    case 2:
                        //Missing Requested Record
                        return Database_Transaction_Response.Db_No_Data;
                }

                return Database_Transaction_Response.Db_Error;

            }
            catch (Exception Ex)
            {
                // Rolls back only a transaction this method owns, then rethrows the original
                // exception.
                if (bCommitTransaction == true && oDBAcc != null)
                {
                    oDBAcc.RollBackTransaction(true);
                }
                throw;
            }
            finally
            {
                // Clears only the local parameter copy; an accessor passed in by the caller keeps
                // its reference and its open transaction.
                oDBAcc = null;
                objSB = null;
            }
        }

        /// <summary>
        /// Applies the step named by I_IUDType to each group's row for the application. "U" either
        /// grants access or clears the pending request, depending on the role. "D" deletes the row.
        /// Every change is audited with the row read before it. Unlike the insert and delete
        /// methods, the SQL here names ApplicationAccess without a database prefix, so the table is
        /// resolved in the database the accessor is connected to.
        /// </summary>
        private Database_Transaction_Response DB_UD_AppAccess_MC_DIVISION
            (string LoggedInUserID, int LoggedInUserHomeEntityID, string LoggedInUserRole, int DivisionID, 
                string ApplicationAccessUserID, string I_strApplicationId,
                string I_IUDType, string CurrentHostIPAddress, DataRow[] drGroup, IFINIQDBAccess oDBAcc = null)
        {
            bool bCommitTansaction = false;

            System.Text.StringBuilder objSB = new System.Text.StringBuilder();
            string LoggedInUserRole_SubString = string.Empty;

            LoggedInUserRole_SubString = LoggedInUserRole;
            // Same meaning as in the delete method, except that 2 here means the statement
            // reported failure and maps to Db_Error. An empty drGroup leaves -1, which the default
            // case returns as Db_Successful.
            int iProcessStatus = -1;

            try
            {
                // With no accessor passed, one is created for the common database and this method
                // ends up committing or rolling back through it. No BeginTransaction call is made
                // here.
                if (oDBAcc == null)
                {
                    bCommitTansaction = true;

                    oDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }
                //Start To Functionality.

                string sUID ;

                foreach (DataRow oRow in drGroup)
                {
                    // The group id from each passed row is the U_Id of the ApplicationAccess row
                    // that is read and changed.
                    sUID = DB_Com_Methods.Get_Record_Value(oRow,"GroupID");
                    //Get Previous Data
                    List<IDbDataParameter> oParams = new List<IDbDataParameter>();
                    objSB = new System.Text.StringBuilder();
                    objSB.Append(" SELECT * FROM ApplicationAccess WITH(NOLOCK) ");
                    objSB.Append(" WHERE 1 = 1");
                    objSB.Append(" AND U_Id = @GroupID");
                    objSB.Append(" AND App_Id = @ApplicationID");

                    oParams.Add(oDBAcc.GetINParameter("@GroupID", sUID, DbType.String));
                    oParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));

                    DataTable oDTGroup = null;
                    // Read before the change so the audit receives the previous flag values; the
                    // audit below takes the first row of this result.
                    oDTGroup = oDBAcc.GetDataTable(objSB.ToString(), oParams.ToArray());

                    //Prepare Updation Queries
                    objSB.Clear();
                    oParams.Clear();

                    string UpdateQuery_IUDType;

                    // Trimmed and upper-cased only to choose the statement, so " u" selects "U";
                    // the audit receives I_IUDType as it was passed.
                    UpdateQuery_IUDType = I_IUDType.Trim().ToUpper();

                    switch (UpdateQuery_IUDType)
                    {
                        case "U":
                            {
                                //Update the Record Now
                                objSB.Append(" ");
                                objSB.Append(" UPDATE ApplicationAccess WITH(ROWLOCK) ");

                                // Parsed as (SysAut or SupAut or EntAut) OR (group-level
                                // administration enabled AND GrpAut). So GrpAut counts as an
                                // authorising role only when LSSImplementsGroupLevelAdministration
                                // is true.
                                if ((LoggedInUserRole_SubString == "SysAut" | LoggedInUserRole_SubString == "SupAut" | LoggedInUserRole_SubString == "EntAut") 
                                    || LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration && (LoggedInUserRole_SubString == "GrpAut"))
                                {                                    
                                    // Authorising roles confirm the grant: a pending (1,0) row
                                    // becomes granted (1,1).
                                    objSB.Append(" SET Application_Access = 1");
                                }
                                else
                                {
                                    // Other roles clear New_Application_Access instead, so a (1,0)
                                    // request becomes (0,0) and a (1,1) grant becomes (0,1).
                                    objSB.Append(" SET New_Application_Access = 0");
                                }

                                objSB.Append(" WHERE U_Id = @GroupID ");
                                objSB.Append(" AND App_Id = @ApplicationID ");

                                oParams.Add(oDBAcc.GetINParameter("@GroupID", sUID, DbType.String));
                                oParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));

                            }
                            break;

                        // Removes the group's row for the application entirely; the audit still
                        // receives the row read before the delete.
                        case "D":
                            {
                                objSB.Append(" ");
                                objSB.Append(" DELETE FROM ApplicationAccess WITH(ROWLOCK) ");

                                objSB.Append(" WHERE U_Id = @GroupID ");
                                objSB.Append(" AND App_Id = @ApplicationID ");

                                oParams.Add(oDBAcc.GetINParameter("@GroupID", sUID, DbType.String));
                                oParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));
                            }
                            break;
                    }

                    if (oDBAcc.ExecuteSQL(objSB.ToString(), oParams.ToArray()))
                    {
                        //Audit Trail Records
                        PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus eProcessStatus = DB_IUD_MC_ApplicationAccess_AuditTrail(LoggedInUserID, LoggedInUserHomeEntityID, I_IUDType, oDTGroup.Rows[0], CurrentHostIPAddress, DivisionID, oDBAcc);

                        // On a successful audit the own transaction is committed and the status is
                        // set to 0; a failed audit rolls back and sets 1.
                        if (eProcessStatus == PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus.PS_Successful)
                        {
                            if (bCommitTansaction == true)
                            {
                                oDBAcc.CommitTransaction(OnErrorAction.RollBack, true);
                            }
                            iProcessStatus = 0;
                        }
                        else
                        {
                            if (bCommitTansaction == true)
                            {
                                oDBAcc.RollBackTransaction(true);
                            }
                            iProcessStatus = 1;
                        }
                    }
                    else
                    {
                        // The statement reported failure: the own transaction is rolled back and
                        // the status set to 2, which maps to Db_Error if this is the last group.
                        if (bCommitTansaction == true)
                        {
                            oDBAcc.RollBackTransaction(true);
                        }
                        iProcessStatus = 2;
                    }
                }

                //Return Processing Leftovers
                switch (iProcessStatus)
                {
                    // Only the status of the last group reaches the response; earlier groups have
                    // already been committed or rolled back on their own.
                    case 0:
                        return Database_Transaction_Response.Db_Successful;
                    case 1:
                        return Database_Transaction_Response.DB_Unsuccessful;
                    case 2:
                        return Database_Transaction_Response.Db_Error;
                    default:
                        return Database_Transaction_Response.Db_Successful;
                }
            }
            catch (Exception Ex)
            {
                // Rolls back only when this method created the accessor, then rethrows so the
                // caller sees the original exception.
                if (bCommitTansaction == true && oDBAcc != null)
                {
                    oDBAcc.RollBackTransaction(true);
                }

                throw;
            }
            finally
            {
                objSB = null;
                // Clears only the local copy; the caller's accessor reference is not affected.
                oDBAcc = null;
            }
        }

    }
}
