/*
 * Builds and runs the SQL Server queries behind the user status report: a lookup of login status
 * descriptions, contains-match searches over group and login ids, and the report query itself. The
 * report query reads the login table and scopes it with a WHERE clause based on the selected
 * entity or the caller's role. It can add status and search filters, append NewLogin rows with
 * UNION ALL, and then orders everything by login id. Parameters go into one array with a running
 * index, which GetEntityIdParamList advances through a ref argument, while EntityFilterString,
 * QuoteCSV and GetQuotedCSVListOfAllEntityIds produce quoted id lists that are written straight
 * into the SQL text. Each of the four DB_ methods opens an accessor into the shared oConn field
 * and drops it in finally.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.UserStatusReport.DB_Provider
{
    /// <summary>
    /// Keeps per-call state in instance fields, so calls on one instance must not overlap; the
    /// service layer creates a new instance for every request.
    /// </summary>
    class DB_UserStatusReport
    {
        /// <summary>
        /// Query text for the current call; it is recreated at the start of each method that uses
        /// it and cleared in finally, so no text carries over between calls.
        /// </summary>
        StringBuilder strSQL;

        /// <summary>
        /// Accessor for the common database, set at the start of each DB_ method and nulled in
        /// finally; GetEntityIdParamList builds its parameters through this field, so it only works
        /// while a query method has set it.
        /// </summary>
        IFINIQDBAccess oConn;
          /// <summary>
          /// Holds the quoted list of all active entity ids that EntityFilterString returns for
          /// system roles when the system-level access setting is ALL; it starts null.
          /// </summary>
          string QuotedCSVListOfAllEntityIds;
       #region Get User ID Status Datas
        /// <summary>
        /// Returns one row per distinct code/description pair from StatusMaster, limited to four
        /// fixed descriptions, with columns aliased to the DCGetUserIDStatusData property names.
        /// </summary>
        internal DataTable DB_GetUserIDStatusData()
        {
            DataTable dt_Temp = new DataTable();
            strSQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.Append(" select Distinct Status_Code As StatusCode,Status_Description As StatusDescription");
                strSQL.Append(" FROM ");
                // The CommonDBName..StatusMaster form is a three-part SQL Server name using the
                // default schema; WITH(NOLOCK) reads without taking shared locks and may return
                // uncommitted rows.
                strSQL.Append(" " + PELRORIO_DBN.Instance().CommonDBName + "..StatusMaster with(NOLOCK)");
                strSQL.Append(" where Status_Description in('Brand New User','Deactivated','Existing','New') ");
                dt_Temp = oConn.GetDataTable(strSQL.ToString());
                return dt_Temp;
            }
            catch (Exception Ex)
            {
                // GetBaseException walks to the innermost exception, so the client receives the
                // root cause's message, such as the database error, rather than that of a wrapper.
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                // Runs after the return as well, so the builder and accessor field are reset
                // whether the query succeeded or threw.
                strSQL.Clear();
                oConn = null;
            }      
          }
        
        #endregion

        #region Get User Status Report Datas
        /// <summary>
        /// Builds one parameterised query in layers: the login SELECT, an entity-scope WHERE,
        /// optional status and search filters, an optional UNION ALL over NewLogin labelled Brand
        /// New, and a final ORDER BY. FlagUserOrGroup chooses between no search (ALL), a U_ID
        /// search (Group) and an L_Id search (User). FlagCheckListChecked set to Checked turns
        /// I_UserStatus into an L_Status filter. Any exception, including running past the
        /// parameter array, reaches the client as a FaultException.
        /// </summary>
        internal DataTable DB_Get_UserStatus_ReportData(string FlagUserOrGroup, string FlagCheckListChecked, 
            string strSearch, string I_EntityId, string I_UserStatus, string SelectedEntityID, string LoginId,string sRole)
        {
            DataTable dt_userReport = new DataTable();
            strSQL = new StringBuilder();        
            IDbDataParameter[] oSQLParameter;
            // Index of the next free parameter slot; every step that stores a parameter is meant
            // to advance it, otherwise the next stored parameter lands in the same slot.
            int ParamCount = 0;
            // Comma list of the @P<n> names created from I_UserStatus, used inside the L_Status IN
            // clause.
            string paraNames = "";
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Fixed capacity of 50 parameters; slots that are never filled stay null and the
                // whole array is passed to GetDataTable.
                oSQLParameter = new IDbDataParameter[50];
               

                strSQL.AppendLine(" select L_Id as [LoginID], ");
                strSQL.AppendLine(" Host as [LoginName], ");
                strSQL.AppendLine(" U_Id as [GroupID] , ");
                // Maps the stored status code for display: 'E' becomes Existing, 'D' becomes
                // De-Activated, and any other value, including NULL, becomes New.
                strSQL.AppendLine(" case when L_Status = 'E' then 'Existing' when L_Status = 'D' then 'De-Activated' else 'New' end AS [LoginStatus], ");
                strSQL.AppendLine(" case when Active = '0' then 'NO' else 'YES' end AS [Activated]  ");
                strSQL.AppendLine(" FROM ");
                strSQL.AppendLine(" " +  PELRORIO_DBN.Instance().CommonDBName + "..login with(NOLOCK)");
                // A SelectedEntityID of "0" after trimming means no single entity was chosen, and
                // the role below decides the scope; any other value limits rows to that one
                // entity. A null SelectedEntityID throws here.
                if (SelectedEntityID.Trim() != "0")
                {
                    strSQL.AppendLine("WHERE Login_Entity_Id=@SelectedEntityID");
                    oSQLParameter[ParamCount] = oConn.GetINParameter("@SelectedEntityID", SelectedEntityID, DbType.String);
                    ParamCount ++;
                }
                else
                {
                    // The role is compared case-insensitively after trimming; a role that does not
                    // match any case takes the ENTADM path.
                    switch (sRole.Trim().ToUpper())
                    {
                        case "SYSADM":
                            // With the ALL setting, EntityFilterString receives LoginId, sRole,
                            // I_EntityId as the home entity and SelectedEntityID as the mapped
                            // list, and no selected list. It then uses the home entity as the
                            // selection, reaches the SYSADM case, sees ALL again and returns the
                            // quoted list of all active entity ids, which is written into the SQL
                            // as literals. Any other setting uses a parameter per id in
                            // I_EntityId.
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSS_LSSRPT_ACCESS_TYPE_SYSTEM_LEVEL", 0, "").Trim().ToUpper() == "ALL")
                                strSQL.Append(" WHERE Login_Entity_Id IN (" + EntityFilterString(LoginId, sRole, I_EntityId, SelectedEntityID) + ")");
                            else
                                strSQL.Append(" WHERE Login_Entity_Id IN (" + GetEntityIdParamList(I_EntityId, "@SysEntityID", oSQLParameter, ref ParamCount) + ")");
                             break;
                        case "SUPADM":
                            // Supervisor scope is every entity mapped to this login in
                            // Entity_Member_Map with Member_Type 'SELA'.
                            strSQL.AppendLine(" WHERE Login_entity_id IN (SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  WITH(NOLOCK) " +
                                              " WHERE Member_Type = 'SELA' AND Member_Id = @LoginID) ");
                            oSQLParameter[ParamCount] = oConn.GetINParameter("@LoginId", LoginId, DbType.String);
                            ParamCount++;
                            break;
                        case "ENTADM":
                        default:
                            // ENTADM and every unrecognised role are limited to the ids in
                            // I_EntityId. For example, "3,7" becomes
                            // "@HomeEntityID_0,@HomeEntityID_1".
                            strSQL.AppendLine(" WHERE Login_entity_id IN (" + GetEntityIdParamList(I_EntityId, "@HomeEntityID", oSQLParameter, ref ParamCount) + ")");
                            break;
                    }    
                }

                // ALL applies no group or login text filter to the login rows.
                if (FlagUserOrGroup == "ALL")
                {
                    // Each comma-separated code in I_UserStatus becomes its own parameter. For
                    // example, with SelectedEntityID "5" (slot 0 used) and I_UserStatus "E,B",
                    // slots 1 and 2 hold "E" and "B", paraNames becomes "@P1,@P2", and because "B"
                    // is present the NewLogin rows are appended.
                    if (FlagCheckListChecked.Trim() == "Checked")
                    {
                        // Values are split on commas but not trimmed, so "E, D" yields " D" as the
                        // second code.
                        foreach (var FilStr in I_UserStatus.Split(Convert.ToChar(",")))
                        {
                            if (paraNames != "")
                                paraNames += ",";
                            paraNames += "@P" + ParamCount;
                            oSQLParameter[ParamCount] = oConn.GetINParameter("@P" + ParamCount, FilStr, DbType.String);
                            ParamCount++;
                        }
                       
                        // AND is valid here because every entity-scope branch above has already
                        // written a WHERE clause.
                        strSQL.AppendLine(" AND L_Status In (" + paraNames + ")");

                        // Any 'B' in the status list appends NewLogin rows with UNION ALL. The 'B'
                        // code is also part of the L_Status IN list applied to login rows.
                        if (I_UserStatus.IndexOf("B") >= 0)
                        {
                            //Brand New User
                            strSQL.AppendLine("   Union All ");
                            // Both halves of the UNION ALL must give the same five columns in the
                            // same order: LoginID, LoginName, GroupID, LoginStatus and Activated.
                            strSQL.AppendLine(" select L_Id as [LoginID], ");
                            strSQL.AppendLine(" Host as [LoginName], ");
                            strSQL.AppendLine("  U_Id as [GroupID] , ");
                            // NewLogin rows have no stored status, so both the status and the
                            // Activated value are fixed literals.
                            strSQL.AppendLine(" 'Brand New' as [LoginStatus], ");
                            strSQL.AppendLine(" 'NO' as Activated ");
                            strSQL.AppendLine(" FROM ");
                            strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..NewLogin with(NOLOCK)");
                            // The NewLogin half uses numbered parameter names (…1, …2, …3, …4) so
                            // they stay distinct from those already added for the login half of
                            // the same command.
                            if (SelectedEntityID.Trim() != "0")
                            {
                                strSQL.AppendLine(" WHERE NL_Entity_Id=@SelectedEntityID1 ");
                                oSQLParameter[ParamCount] = oConn.GetINParameter("@SelectedEntityID1", SelectedEntityID, DbType.String);
                                ParamCount++;
                            }
                            else
                            {
                                switch (sRole.Trim().ToUpper())
                                {
                                    // For system administrators the NewLogin half is scoped to
                                    // entities whose names are in a fixed list in Entity_Master;
                                    // unlike the login half, it does not read
                                    // LSS_LSSRPT_ACCESS_TYPE_SYSTEM_LEVEL.
                                    case "SYSADM":
                                        strSQL.AppendLine(" WHERE NL_Entity_Id IN (SELECT entity_id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WITH(NOLOCK) " +
                                                          " WHERE entity_name IN ('SysAdm','SysAut','SysReg','EntAdm','EntAut','SupAdm','SupAut')) ");
                                        break;
                                    case "SUPADM":
                                        strSQL.AppendLine(" WHERE NL_Entity_Id IN (SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  WITH(NOLOCK) " +
                                                          " WHERE Member_Type = 'SELA' AND Member_Id = @LoginID1) ");

                                        oSQLParameter[ParamCount] = oConn.GetINParameter("@LoginId1", LoginId, DbType.String);
                                        ParamCount++;
                                        break;
                                    case "ENTADM":
                                    default:
                                        // The @NLEntityID prefix keeps these names apart from the
                                        // @HomeEntityID_n and @SysEntityID_n names the login half
                                        // may already use, because each call restarts its
                                        // numbering at _0.
                                        strSQL.AppendLine(" WHERE NL_Entity_Id IN (" + GetEntityIdParamList(I_EntityId, "@NLEntityID", oSQLParameter, ref ParamCount) + ")");
                                        oSQLParameter[ParamCount] = oConn.GetINParameter("@EntityID1", I_EntityId, DbType.String);
                                        ParamCount++;
                                        break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // In ALL mode without a status list, strSearch only decides whether
                        // NewLogin rows are appended: blank or whitespace adds them, and any other
                        // text keeps only login rows. The text itself is never used as a filter in
                        // this mode.
                        if (strSearch.Trim() == "")
                        {
                            //Brand New User
                            strSQL.AppendLine("   Union All ");
                            strSQL.AppendLine(" select L_Id as [LoginID], ");
                            strSQL.AppendLine(" Host as [LoginName], ");
                            strSQL.AppendLine("  U_Id as [GroupID] , ");
                            strSQL.AppendLine(" 'Brand New' as [LoginStatus], ");
                            strSQL.AppendLine(" 'NO' as Activated ");
                            strSQL.AppendLine(" FROM ");
                            strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..NewLogin with(NOLOCK)");
                            if (SelectedEntityID.Trim() != "0")
                            {
                                strSQL.AppendLine(" WHERE NL_Entity_Id=@SelectedEntityID2");
                                oSQLParameter[ParamCount] = oConn.GetINParameter("@SelectedEntityID2", SelectedEntityID, DbType.String);
                                ParamCount += ParamCount;
                            }
                            else
                            {
                                switch (sRole.Trim().ToUpper())
                                {
                                    case "SYSADM":
                                        strSQL.AppendLine(" WHERE NL_Entity_Id IN (SELECT entity_id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WITH(NOLOCK) " +
                                                          " WHERE entity_name IN ('SysAdm','SysAut','SysReg','EntAdm','EntAut','SupAdm','SupAut')) ");
                                        break;
                                    case "SUPADM":
                                        strSQL.AppendLine(" WHERE NL_Entity_Id IN (SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  WITH(NOLOCK) " +
                                                          " WHERE Member_Type = 'SELA' AND Member_Id = @LoginID2) ");

                                        oSQLParameter[ParamCount] = oConn.GetINParameter("@LoginId2", LoginId, DbType.String);
                                        ParamCount++;
                                        break;                                    
                                    case "ENTADM":
                                    default:
                                        strSQL.AppendLine(" WHERE NL_Entity_Id IN (" + GetEntityIdParamList(I_EntityId, "@NLEntityID", oSQLParameter, ref ParamCount) + ")");
                                        oSQLParameter[ParamCount] = oConn.GetINParameter("@EntityID2", I_EntityId, DbType.String);
                                        ParamCount++;
                                        break;
                                }
                            }
                        }
                    }
                }


                // Group searches U_ID and User searches L_Id with a contains match; any other
                // value adds no filter beyond the entity scope.
                if (FlagUserOrGroup.Trim() != "ALL")
                {
                    if (FlagUserOrGroup.Trim() == "Group")
                    {
                        if (FlagCheckListChecked.Trim() == "Checked")
                        {
                            foreach (var FilStr in I_UserStatus.Split(Convert.ToChar(",")))
                            {
                                if (paraNames != "")
                                    paraNames += ",";

                                paraNames += "@P" + ParamCount;
                                oSQLParameter[ParamCount] = oConn.GetINParameter("@P" + ParamCount, FilStr, DbType.String);
                                ParamCount++;
                            }
                            // The status list and the search filter both narrow the login half of
                            // the query.
                            strSQL.AppendLine(" AND L_Status In (" + paraNames + ")");
                            strSQL.AppendLine(" AND U_ID Like @strSearch ");
                            // The search text is wrapped in % for a contains match, so "adm"
                            // becomes "%adm%". Any % or _ typed by the user still works as a LIKE
                            // wildcard.
                            oSQLParameter[ParamCount] = oConn.GetINParameter("@strSearch ", "%" + strSearch + "%", DbType.String);                          
                            ParamCount++;
                            
                            // When 'B' is in the status list, NewLogin rows are appended and
                            // filtered by the same group text as the login rows.
                            if (I_UserStatus.IndexOf("B") >= 0)
                            {
                                //Brand New User
                                strSQL.AppendLine("   Union All ");
                                strSQL.AppendLine(" select L_Id as [LoginID], ");
                                strSQL.AppendLine(" Host as [LoginName], ");
                                strSQL.AppendLine("  U_Id as [GroupID] , ");
                                strSQL.AppendLine(" 'Brand New' as [LoginStatus], ");
                                strSQL.AppendLine(" 'NO' as Activated ");
                                strSQL.AppendLine(" FROM ");
                                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..NewLogin with(NOLOCK)");
                                if (SelectedEntityID.Trim() != "0")
                                {
                                    strSQL.AppendLine(" WHERE NL_Entity_Id=@SelectedEntityID3 ");
                                    oSQLParameter[ParamCount] = oConn.GetINParameter("@SelectedEntityID3", SelectedEntityID, DbType.String);
                                    ParamCount++;
                                }
                                else
                                {
                                    switch (sRole.Trim().ToUpper())
                                    {
                                        case "SYSADM":
                                            strSQL.AppendLine(" WHERE NL_Entity_Id IN (SELECT entity_id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WITH(NOLOCK) " +
                                                              " WHERE entity_name IN ('SysAdm','SysAut','SysReg','EntAdm','EntAut','SupAdm','SupAut')) ");
                                            break;
                                        case "SUPADM":
                                            strSQL.AppendLine(" WHERE NL_Entity_Id IN (SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  WITH(NOLOCK) " +
                                                              " WHERE Member_Type = 'SELA' AND Member_Id = @LoginID3) ");

                                            oSQLParameter[ParamCount] = oConn.GetINParameter("@LoginId3", LoginId, DbType.String);
                                            ParamCount++;
                                            break;
                                        case "ENTADM":
                                        default:
                                            strSQL.AppendLine(" WHERE NL_Entity_Id IN (" + GetEntityIdParamList(I_EntityId, "@NLEntityID", oSQLParameter, ref ParamCount) + ")");
                                            oSQLParameter[ParamCount] = oConn.GetINParameter("@EntityID3", I_EntityId, DbType.String);
                                            ParamCount++;
                                            break;
                                        
                                    }
                                }
                                // References the @strSearch parameter already stored above, so one
                                // value serves both halves of the UNION ALL.
                                strSQL.AppendLine(" AND U_ID Like @strSearch ");
                            }
                        }
                        else
                        {
                            // Without a status list, login rows are filtered only by group text,
                            // and NewLogin rows are always appended and filtered by the same LIKE
                            // at the end of this branch.
                            strSQL.AppendLine(" AND U_ID Like @strSearch ");
                            oSQLParameter[ParamCount] = oConn.GetINParameter("@strSearch ", "%" + strSearch + "%", DbType.String);
                            //Brand New User
                            strSQL.AppendLine("   Union All ");
                            strSQL.AppendLine(" select L_Id as [LoginID], ");
                            strSQL.AppendLine(" Host as [LoginName], ");
                            strSQL.AppendLine("  U_Id as [GroupID] , ");
                            strSQL.AppendLine(" 'Brand New' as [LoginStatus], ");
                            strSQL.AppendLine(" 'NO' as Activated ");
                            strSQL.AppendLine(" FROM ");
                            strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..NewLogin with(NOLOCK)");
                            if (SelectedEntityID.Trim() != "0")
                            {
                                strSQL.AppendLine(" WHERE NL_Entity_Id=@SelectedEntityID2");
                                oSQLParameter[ParamCount] = oConn.GetINParameter("@SelectedEntityID2",SelectedEntityID,DbType.String);
                                ParamCount += ParamCount;
                            }
                            else
                            {
                                switch (sRole.Trim().ToUpper())
                                {
                                    case "SYSADM":
                                        strSQL.AppendLine(" WHERE NL_Entity_Id IN (SELECT entity_id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WITH(NOLOCK) " +
                                                          " WHERE entity_name IN ('SysAdm','SysAut','SysReg','EntAdm','EntAut','SupAdm','SupAut')) ");
                                        break;
                                   


                                    case "SUPADM":
                                            strSQL.AppendLine(" WHERE NL_Entity_Id IN (SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  WITH(NOLOCK) " +
                                                              " WHERE Member_Type = 'SELA' AND Member_Id = @LoginID2) ");
                                            oSQLParameter[ParamCount] = oConn.GetINParameter("@LoginId2", LoginId, DbType.String);
                                        ParamCount++;
                                        break;
                                    case "ENTADM":
                                    default:
                                        strSQL.AppendLine(" WHERE NL_Entity_Id IN (" + GetEntityIdParamList(I_EntityId, "@NLEntityID", oSQLParameter, ref ParamCount) + ")");
                                        oSQLParameter[ParamCount] = oConn.GetINParameter("@EntityID2", I_EntityId, DbType.String);
                                        ParamCount++;
                                        break;
                                }
                            }
                            strSQL.AppendLine(" AND U_ID Like @strSearch ");
                            oSQLParameter[ParamCount] = oConn.GetINParameter("@strSearch ", "%" + strSearch + "%", DbType.String);
                            ParamCount++;
                        }
                    }
                    else if(FlagUserOrGroup.Trim() == "User")
                    {
                        // Mirrors the Group branch, but matches the search text against L_Id
                        // instead of U_ID.
                        if (FlagCheckListChecked.Trim() == "Checked")
                        {                        
                                
                            foreach (var FilStr in I_UserStatus.Split(Convert.ToChar(",")))
                            {
                                if (paraNames != "")
                                    paraNames += ",";

                                paraNames += "@P" + ParamCount;
                                oSQLParameter[ParamCount] = oConn.GetINParameter("@P" + ParamCount, FilStr, DbType.String);
                                ParamCount++;
                            }
                            strSQL.AppendLine(" AND L_Status In (" + paraNames + ")");
                            // The login-id contains match is added after the status list, on the
                            // login half only.
                            strSQL.AppendLine(" AND L_Id Like @strSearch");
                            oSQLParameter[ParamCount] = oConn.GetINParameter("@strSearch ", "%" + strSearch + "%", DbType.String);
                            ParamCount++;
                            if (I_UserStatus.IndexOf("B")  >= 0)
                            {
                                //Brand New User
                                strSQL.AppendLine("   Union All ");
                                strSQL.AppendLine(" select L_Id as [LoginID], ");
                                strSQL.AppendLine(" Host as [LoginName], ");
                                strSQL.AppendLine("  U_Id as [GroupID] , ");
                                strSQL.AppendLine(" 'Brand New' as [LoginStatus], ");
                                strSQL.AppendLine(" 'NO' as Activated ");
                                strSQL.AppendLine(" FROM ");
                                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..NewLogin with(NOLOCK)");
                                if (SelectedEntityID.Trim() != "0")
                                {
                                    strSQL.AppendLine(" WHERE NL_Entity_Id=@SelectedEntityID4 ");
                                    oSQLParameter[ParamCount] = oConn.GetINParameter("@SelectedEntityID4", SelectedEntityID, DbType.String);
                                    ParamCount++;
                                }
                                else
                                {
                                    switch (sRole.Trim().ToUpper())
                                    {
                                        case "SYSADM":
                                            strSQL.AppendLine(" WHERE NL_Entity_Id IN (SELECT entity_id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WITH(NOLOCK) " +
                                                              " WHERE entity_name IN ('SysAdm','SysAut','SysReg','EntAdm','EntAut','SupAdm','SupAut')) ");
                                            break;
                                       
                                            
                                        case"SUPADM":
                                            strSQL.AppendLine(" WHERE NL_Entity_Id IN (SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  WITH(NOLOCK) " +
                                                              " WHERE Member_Type = 'SELA' AND Member_Id = @LoginID4) ");
                                            
                                            oSQLParameter[ParamCount] = oConn.GetINParameter("@LoginId4", LoginId, DbType.String);
                                            ParamCount++;
                                            break;
                                        case"ENTADM":
                                        default:
                                            strSQL.AppendLine(" WHERE NL_Entity_Id IN (" + GetEntityIdParamList(I_EntityId, "@NLEntityID", oSQLParameter, ref ParamCount) + ")");
                                            oSQLParameter[ParamCount] = oConn.GetINParameter("@EntityID4", I_EntityId, DbType.String);
                                            ParamCount++;
                                            break;
                                        
                                    }
                                }
                                // Applies the same login-id search to the NewLogin half and reuses
                                // the @strSearch parameter.
                                strSQL.AppendLine(" AND L_Id Like @strSearch");
                            }
                        }
                        else
                        {
                            // Without a status list, login rows are filtered only by the login-id
                            // text, and NewLogin rows are always appended with the same filter.
                            strSQL.AppendLine(" AND L_Id Like @strSearch");
                            oSQLParameter[ParamCount] = oConn.GetINParameter("@strSearch ", "%" + strSearch + "%", DbType.String);
                            //Brand New User
                            strSQL.AppendLine("   Union All ");
                            strSQL.AppendLine(" select L_Id as [LoginID], ");
                            strSQL.AppendLine(" Host as [LoginName], ");
                            strSQL.AppendLine("  U_Id as [GroupID] , ");
                            strSQL.AppendLine(" 'Brand New' as [LoginStatus], ");
                            strSQL.AppendLine(" 'NO' as Activated ");
                            strSQL.AppendLine(" FROM ");
                            strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..NewLogin with(NOLOCK)");
                            if (SelectedEntityID.Trim() != "0")
                            {
                                strSQL.AppendLine(" WHERE NL_Entity_Id=@SelectedEntityID2");
                                oSQLParameter[ParamCount] = oConn.GetINParameter("@SelectedEntityID2", SelectedEntityID,DbType.String);
                                ParamCount += ParamCount;
                            }
                            else
                            {
                                switch (sRole.Trim().ToUpper())
                                {
                                    case "SYSADM":
                                        strSQL.AppendLine(" WHERE NL_Entity_Id IN (SELECT entity_id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WITH(NOLOCK) " +
                                                          " WHERE entity_name IN ('SysAdm','SysAut','SysReg','EntAdm','EntAut','SupAdm','SupAut')) ");
                                        break;
                                    
                                    case "SUPADM":
                                            strSQL.AppendLine(" WHERE NL_Entity_Id IN (SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  WITH(NOLOCK) " +
                                                              " WHERE Member_Type = 'SELA' AND Member_Id = @LoginID2) ");
                                            oSQLParameter[ParamCount] = oConn.GetINParameter("@LoginId2", LoginId, DbType.String);
                                        ParamCount++;
                                        break;
                                    case "ENTADM":
                                    default:
                                        strSQL.AppendLine(" WHERE NL_Entity_Id IN (" + GetEntityIdParamList(I_EntityId, "@NLEntityID", oSQLParameter, ref ParamCount) + ")");
                                        oSQLParameter[ParamCount] = oConn.GetINParameter("@EntityID2", I_EntityId, DbType.String);
                                        ParamCount++;
                                        break;
                                }
                            }
                            strSQL.AppendLine(" AND L_Id Like @strSearch ");
                            oSQLParameter[ParamCount] = oConn.GetINParameter("@strSearch ", "%" + strSearch + "%", DbType.String);
                            ParamCount++;
                        }
                    }                
                }

                // In SQL Server an ORDER BY after UNION ALL sorts the combined result, so Brand
                // New rows are mixed in by LoginID using the first SELECT's alias.
                strSQL.AppendLine("Order By [LoginID] Asc");
                dt_userReport = oConn.GetDataTable(strSQL.ToString(), oSQLParameter);
               return dt_userReport;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                strSQL.Clear();
                oConn = null;
            }

        }

        private string GetEntityIdParamList(string EntityIdCSV, string ParamPrefix, IDbDataParameter[] oSQLParameter, ref int ParamCount)
        {
            string ParamList = "";
            int Index = 0;
            // A null list is treated as "", which splits into one empty element and so still gives
            // one parameter with an empty value.
            foreach (string EntityId in (EntityIdCSV ?? "").Split(','))
            {
                if (ParamList != "")
                    ParamList += ",";
                ParamList += ParamPrefix + "_" + Index;
                oSQLParameter[ParamCount] = oConn.GetINParameter(ParamPrefix + "_" + Index, EntityId.Trim(), DbType.String);
                ParamCount++;
                Index++;
            }
            return ParamList;
        }

        /// <summary>
        /// Contains-match search over Login.U_Id, returned under the alias UId. There is no
        /// DISTINCT, so each group appears once for every login that belongs to it, and an empty
        /// GroupName ("%%") matches every non-null U_Id.
        /// </summary>
        internal DataTable DB_GetGroup(string GroupName)
        {
            DataTable dtable = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oSqlParam = new IDbDataParameter[1];
                oSqlParam[0] = oConn.GetINParameter("@GroupName", "%" + GroupName + "%", DbType.String);
                dtable = oConn.GetDataTable("Select U_Id As UId from " + PELRORIO_DBN.Instance().CommonDBName + "..Login WITH(NOLOCK) where U_Id Like @GroupName", oSqlParam);
                return dtable;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }          
        }
        /// <summary>
        /// Contains-match search over Login.L_Id, returned under the alias LId; an empty UserName
        /// matches every non-null login id.
        /// </summary>
        internal DataTable DB_GetUserNames(string UserName)
        {
            DataTable Userable = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oSqlParam = new IDbDataParameter[1];
                oSqlParam[0] = oConn.GetINParameter("@UserName", "%" + UserName + "%", DbType.String);
                Userable = oConn.GetDataTable("Select L_Id AS LId from " + PELRORIO_DBN.Instance().CommonDBName + "..Login WITH(NOLOCK) where L_Id Like @UserName", oSqlParam);
                return Userable;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Produces the comma-separated entity id list for an IN clause. If no selection is passed,
        /// the home entity is used as the selection. A selection of more than one id is returned as
        /// given, without QuoteCSV and without checking the role. A single id goes through the role
        /// switch, which may replace it with the home entity, all entities or the mapped list.
        /// </summary>
        internal string EntityFilterString(string UserID, string Role, string HomeEntityID, string MappedEntityCSVList, string CSVSelectedEntities = "")
        {
            try
            {
                if (CSVSelectedEntities == "") //  CSVSelectedEntities is not passed from WCF call
                {
                    CSVSelectedEntities = HomeEntityID.ToString();
                }
                else
                {
                    String[] AllSelectedEntities = CSVSelectedEntities.Split(',');
                    if (AllSelectedEntities.Length > 1)
                    {
                        // "Select All" entity is selected in dropdown list
                        return CSVSelectedEntities;
                    }
                }

                // Role is upper-cased but not trimmed, so a role with surrounding spaces falls to
                // the default case.
                switch (Role.ToUpper())
                {
                    case "SYSADM":
                    case "SYSAUT":
                    case "SYSREG":
                        // System roles read the system-level access setting with entity 0:
                        // HOME_ENTITY returns the home entity, ALL returns every active entity,
                        // and any other value returns the selection.
                        String SYSADM_CONFIG_VALUE = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSS_LSSRPT_ACCESS_TYPE_SYSTEM_LEVEL", 0, "").Trim().ToUpper();
                        if (SYSADM_CONFIG_VALUE == "HOME_ENTITY")
                        {
                            return QuoteCSV(HomeEntityID);
                        }
                        else if (SYSADM_CONFIG_VALUE == "ALL")
                        {
                            // The list is loaded unless the field already holds an empty string;
                            // because the field starts null, the first ALL request on an instance
                            // always runs the query.
                            if (QuotedCSVListOfAllEntityIds != "")
                            {
                                QuotedCSVListOfAllEntityIds = GetQuotedCSVListOfAllEntityIds();
                            }
                            return QuotedCSVListOfAllEntityIds;
                        }
                        return QuoteCSV(CSVSelectedEntities);
                    case "ENTADM":
                    case "ENTAUT":
                        return QuoteCSV(HomeEntityID);
                    case "APPLICATION":
                        // The application-level setting is looked up per home entity, which must
                        // parse as a 64-bit integer, otherwise Convert.ToInt64 throws a
                        // FormatException.
                        String WUSER_CONFIG_VALUE = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSS_LSSRPT_ACCESS_TYPE_APPLICATION_LEVEL", Convert.ToInt64(HomeEntityID), "").Trim().ToUpper();
                        if (WUSER_CONFIG_VALUE == "HOME_ENTITY")
                        {
                            return QuoteCSV(HomeEntityID);
                        }
                        else if (WUSER_CONFIG_VALUE == "MAPPED_ENTITY")
                        {
                            // MAPPED_ENTITY returns the caller's mapped entity list instead of the
                            // home entity or the selection.
                            return QuoteCSV(MappedEntityCSVList);
                        }
                        return QuoteCSV(CSVSelectedEntities);
                    // Any other role gets its single selected id quoted, for example
                    // QuoteCSV("12").
                    default:
                        return QuoteCSV(CSVSelectedEntities);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
         /// <summary>
         /// Splits on commas, passes each piece untrimmed to Core_String.QuotedString and joins the
         /// results with commas. An empty string gives one quoted empty element, and a null list
         /// throws.
         /// </summary>
         internal string QuoteCSV(String CSVList)
        {
             StringBuilder QuotedCSVList = null;
            String commaStr = "";
            try
            {
                String[] EntityId = CSVList.Split(',');
                QuotedCSVList = new StringBuilder();
                foreach (String eID in EntityId)
                {
                    QuotedCSVList.Append(commaStr).Append(PelroRio.NDLib.Core.Com.Core_String.QuotedString(eID));
                    commaStr = ",";
                }
                return QuotedCSVList.ToString();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
         /// <summary>
         /// Returns the quoted, comma-separated ids of every active entity that has a member of
         /// type 'L', in entity-name order, or an empty string when there are no rows. It uses its
         /// own accessor rather than oConn, so it does not disturb a query method's connection.
         /// </summary>
         internal String GetQuotedCSVListOfAllEntityIds()
         {
             String commaStr = "";
             StringBuilder QuotedCSVList = null;
             try
             {
                 QuotedCSVList = new StringBuilder();
                 // This local strSQL hides the field, so a report query being built in the field
                 // is left untouched.
                 String strSQL = " ";
                 // Entity_Name is selected as well because SQL Server requires ORDER BY columns to
                 // appear in the select list of a SELECT DISTINCT.
                 strSQL += "SELECT DISTINCT EMM.Entity_ID,EM.Entity_Name";
                 // The database name PELRORIO_Common is written directly here instead of coming
                 // from PELRORIO_DBN.
                 strSQL += " FROM  PELRORIO_Common..Entity_Member_Map EMM,  PELRORIO_Common..Entity_Master EM";
                 strSQL += " WHERE EMM.Member_Type = 'L' AND EM.Entity_Id = EMM.Entity_Id AND EM.ActiveYN='Y' AND 1=1 ORDER BY EM.Entity_Name";
                 DataTable dt_Entities = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(strSQL);
                 // A null table results in an empty string rather than an exception.
                 if (dt_Entities != null)
                 {
                     foreach (DataRow Row in dt_Entities.Rows)
                     {
                         QuotedCSVList.Append(commaStr).Append(PelroRio.NDLib.Core.Com.Core_String.QuotedString(DB_Com_Methods.Get_Record_Value(Row, "Entity_ID")));
                         commaStr = ",";
                     }
                 }
                 return QuotedCSVList.ToString();
             }
             catch (Exception Ex)
             {
                 throw Ex;
             }
             finally
             {
                 QuotedCSVList = null;
             }
         }

        #endregion
        
    }

}
