/*
 * Runs the database queries behind the user-audit, application-access, group-admin and user-ID
 * reports, returning each result as a DataTable. Each public method gets an accessor for the
 * common database from the factory and fills parameters. It then calls a stored procedure or runs
 * a SQL string built at run time from role, entity and search-column choices. When one entity is
 * selected, EntityFilterString turns it into an entity scope using role and entity configuration,
 * helped by QuoteCSV and GetQuotedCSVListOfAllEntityIds. Several methods assign the shared oConn
 * field and set it back to null in their finally blocks, while others declare a local accessor of
 * the same name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.LSSReportUserAudit.DBProvider
{
    /// <summary>
    /// Report data access for the LSS user-audit service; holds no state beyond the shared accessor
    /// field and the entity-list string below.
    /// </summary>
    class DBLSSReportUserAudit
    {
        /// <summary>
        /// Accessor assigned at the start of DBGetGroupAdminReportData, DBGetUserIdReport,
        /// DBGetApplicationAccessViewData, DB_GetApplicationAccessViewData, DB_GetUserIdReport,
        /// DB_GetGroupAdminReport and DB_GetUserAuditReportData, and reset to null in each one's
        /// finally block; methods that declare a local oConn use that local instead.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Quoted comma-separated list of entity ids returned by EntityFilterString when a
        /// system-level role is configured for ALL; it starts as null and is filled from
        /// GetQuotedCSVListOfAllEntityIds.
        /// </summary>
        private string QuotedCSVListOfAllEntityIds;

        /// <summary>
        /// Returns user audit-trail rows from usp_Get_UserId_AuditTrail for an entity scope, a user
        /// filter, a date range and two maker-checker setting strings, all passed straight through
        /// as procedure parameters.
        /// </summary>
        public DataTable DB_GetUserAuditData(string FlagView, string strFilterData,
            int HomeEntityID, string sRole, string LoginId, string MappedEntityCSVList,
            string SelectedEntity, DateTime FromDate, DateTime ToDate, string strUseMakerCheckerForOverridingLoginStatus,
            string strUseMakerCheckerForUserDeletion)
        {
            IDbDataParameter[] dbParams = new IDbDataParameter[8];
            object objLock = new object();
            IFINIQDBAccess oConn = null;
            DataTable dtAuditdata = null;
            string strEntity = "";
            try
            {
                dtAuditdata = new DataTable("GetUserAuditData");
                if (oConn == null)
                {
                    // The accessor is always created here, because the local was set to null just
                    // above; it points at the common database.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // A value without a comma, including an empty string, goes through
                // EntityFilterString, which resolves it by role and configuration (an empty value
                // becomes the home entity id). A comma-separated value such as "3,7" is sent to
                // the procedure unchanged.
                if (!SelectedEntity.Contains(","))
                {
                    strEntity = EntityFilterString(LoginId, sRole, HomeEntityID, MappedEntityCSVList, SelectedEntity);
                }
                else
                {
                    strEntity = SelectedEntity;
                }

                lock (objLock)
                {
                    // Parameters are filled by position; the procedure receives @EntityID,
                    // @UserId, the two dates and both maker-checker strings.
                    dbParams[0] = oConn.GetINParameter("@EntityID", strEntity, DbType.String);
                    dbParams[1] = oConn.GetINParameter("@UserId", strFilterData, DbType.String);
                    // The DateTime is turned into text with the current culture's format and
                    // declared as DbType.DateTime, so the accessor or provider must parse that
                    // text back into a date.
                    dbParams[2] = oConn.GetINParameter("@FromDate", FromDate.ToString(), DbType.DateTime);
                    dbParams[3] = oConn.GetINParameter("@ToDate", ToDate.ToString(), DbType.DateTime);
                    dbParams[4] = oConn.GetINParameter("@strUseMakerCheckerForOverridingLoginStatus", strUseMakerCheckerForOverridingLoginStatus, DbType.String);
                    dbParams[5] = oConn.GetINParameter("@strUseMakerCheckerForUserDeletion", strUseMakerCheckerForUserDeletion, DbType.String);

                    // The table comes straight from the procedure; the dtAuditdata table created
                    // above is not what gets returned.
                    return oConn.GetDataTableFromStProc("usp_Get_UserId_AuditTrail", dbParams);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on both the normal return and the rethrow path, dropping the local
                // reference to the accessor.
                oConn = null;
            }
        }
        /// <summary>
        /// Get Data for Application Access View
        /// </summary>
        /// <param name="FlagView"></param>
        /// <param name="strFilterData"></param>
        /// <param name="SelectedEntityID"></param>
        /// <param name="sRole"></param>
        /// <param name="LoginId"></param>
        /// <param name="InlineOrSP"></param>
        /// <returns></returns>
        public DataTable DB_GetApplicationAccessAudit(string FlagView, string strFilterData,
            string SelectedEntityID, string sRole, string LoginId, string InlineOrSP)
        {
            // Five procedure parameters are needed for the stored-procedure path: the entity plus
            // one slot for each filter column.
            IDbDataParameter[] dbParams = new IDbDataParameter[5];
            object objLock = new object();
            IFINIQDBAccess oConn = null;
            DataTable dtAuditdata = null;           
            try
            {
                dtAuditdata = new DataTable("GetApplicationAccessAudit");
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // "NO" in any case and with surrounding spaces selects the inline SQL path. Any
                // other value falls through to usp_Get_AppAccess_AuditTrail below. Both paths
                // return null rather than an empty table when no rows match.
                if (InlineOrSP.Trim().ToUpper() == "NO")
                {
                    string strQry = string.Empty;
                    List<IDbDataParameter> lstParams = new List<IDbDataParameter>();

                    // Inline query that joins ApplicationAccess_Log to Registeration on App_ID.
                    // STATUS is a constant empty column, so the result has the same shape as other
                    // report tables.
                    strQry = " SELECT AA.AuditID AS [AuditID] ";
                    strQry += " ,AA.U_ID AS [GroupID] ";
                    strQry += " ,AA.L_ID AS [LoginID] ";
                    strQry += " ,R.App_Misc1 AS [TabName] ";
                    strQry += " ,R.App_Name AS [ApplicationName] ";
                    strQry += " ,AA.App_ID AS [ApplicationID]";
                    strQry += " ,R.App_Path AS [ApplicationPath] ";
                    strQry += " ,AA.IUDType AS [Action] ";
                    strQry += ",'' AS [STATUS]";
                    strQry += " ,AA.Old_New_Flag AS [Old_New_Flag] ";
                    strQry += " FROM ApplicationAccess_Log AA WITH (NOLOCK)";
                    strQry += " ,Registeration R WITH (NOLOCK)";
                    strQry += " WHERE AA.App_ID = R.App_ID ";
                    // Opens the U_ID IN ( subquery; each branch below appends a subquery text that
                    // ends with the closing parenthesis.
                    strQry += " AND U_ID IN ( ";
                    if (SelectedEntityID != "0")
                    {
                        // A specific entity id or list: every comma item becomes its own numbered
                        // parameter. For example, "5,'8'" yields "@EntityID0,@EntityID1" with
                        // values 5 and 8, because lstParams is still empty at this point.
                        strQry += @"SELECT l.u_Id FROM LOGIN L WITH(NOLOCK) WHERE L.Login_entity_id IN (" + GetEntityParameterList(oConn, SelectedEntityID, lstParams) + ") ) ";
                    }
                    else
                    {
                        // SelectedEntityID "0" means no entity was picked, so the caller's role
                        // (trimmed and upper-cased) decides which entities the report covers.
                        switch (sRole.Trim().ToUpper())
                        {
                            case "SYSADM":
                                {
                                    // System administrators see the entities whose names are in
                                    // the fixed list of system, supervisor and entity admin and
                                    // authoriser groups.
                                    strQry += @"  SELECT entity_id FROM Entity_Master WITH(NOLOCK) WHERE entity_name IN ('SysAdm','SysAut','SysReg','EntAdm','EntAut','SupAdm','SupAut') ) ";
                                    break;
                                }
                            case "SUPADM":
                                {
                                    // Supervisor administrators see the entities mapped to their
                                    // own login with member type SELA, bound through @LoginID.
                                    strQry += @"  SELECT Entity_Id FROM Entity_Member_Map  WITH(NOLOCK)  WHERE Member_Type = 'SELA' AND Member_Id = @LoginID) ";
                                    lstParams.Add(oConn.GetINParameter("@LoginID", LoginId, DbType.String));
                                    break;
                                }
                            case "ENTADM":
                                {
                                    // Entity administrators go through the same numbered-parameter
                                    // builder with SelectedEntityID, which is "0" in this branch,
                                    // so a single @EntityID0 parameter holding "0" is bound.
                                    strQry += @"SELECT l.u_Id FROM LOGIN L WITH(NOLOCK) WHERE L.Login_entity_id IN (" + GetEntityParameterList(oConn, SelectedEntityID, lstParams) + ") )"; 
                                    break;
                                }
                        }
                    }    
                    // The view name picks which column gets a LIKE filter, and the search text is
                    // wrapped in % on both sides. For example, "Tab Name" with "Cash" matches any
                    // App_Misc1 containing Cash. Any other view name adds no filter. @Data is
                    // added after the entity parameters, so their numbering is not affected.
                    if(FlagView == "Application Name")
                    {
                        strQry += " AND R.App_Name LIKE @Data ";
                        lstParams.Add(oConn.GetINParameter("@Data", "%" + strFilterData + "%", DbType.String));
                    }
                    else if (FlagView == "Group ID")
                    {
                        strQry += " AND AA.U_ID LIKE @Data ";
                        lstParams.Add(oConn.GetINParameter("@Data", "%" + strFilterData + "%", DbType.String));
                    }
                    else if (FlagView == "Application ID")
                    {
                        strQry += " AND AA.App_ID LIKE @Data ";
                        lstParams.Add(oConn.GetINParameter("@Data", "%" + strFilterData + "%", DbType.String));
                    }
                    else if (FlagView == "Tab Name")
                    {
                        strQry += " AND R.App_Misc1 LIKE @Data ";
                        lstParams.Add(oConn.GetINParameter("@Data", "%" + strFilterData + "%", DbType.String));
                    }
                    // The list becomes the parameter array in the order the parameters were added;
                    // the SQL text refers to them by name.
                    dtAuditdata = oConn.GetDataTable(strQry, lstParams.ToArray());
                    if (dtAuditdata.Rows.Count > 0)
                    {
                        return dtAuditdata;
                    }
                    else
                    {
                        return null;
                    }
                }
                // Stored-procedure path: @EntityID carries SelectedEntityID as given. Exactly one
                // of the four filter parameters receives strFilterData, chosen by FlagView, and
                // the rest are empty strings.
                lock (objLock)
                {
                    dbParams[0] = oConn.GetINParameter("@EntityID", SelectedEntityID, DbType.String);
                    if (FlagView == "Application Name")
                    {
                        dbParams[1] = oConn.GetINParameter("@GroupID", "", DbType.String);
                        dbParams[2] = oConn.GetINParameter("@AppName", strFilterData, DbType.String);
                        dbParams[3] = oConn.GetINParameter("@AppID", "", DbType.String);
                        dbParams[4] = oConn.GetINParameter("@TabName", "", DbType.String);
                    }
                    else if (FlagView == "Group ID")
                    {
                        dbParams[1] = oConn.GetINParameter("@GroupID", strFilterData, DbType.String);
                        dbParams[2] = oConn.GetINParameter("@AppName", "", DbType.String);
                        dbParams[3] = oConn.GetINParameter("@AppID", "", DbType.String);
                        dbParams[4] = oConn.GetINParameter("@TabName", "", DbType.String);
                    }
                    else if (FlagView == "Application ID")
                    {
                        dbParams[1] = oConn.GetINParameter("@GroupID", "", DbType.String);
                        dbParams[2] = oConn.GetINParameter("@AppName", "", DbType.String);
                        dbParams[3] = oConn.GetINParameter("@AppID", strFilterData, DbType.String);
                        dbParams[4] = oConn.GetINParameter("@TabName", "", DbType.String);
                    }
                    else if (FlagView == "Tab Name")
                    {
                        dbParams[1] = oConn.GetINParameter("@GroupID", "", DbType.String);
                        dbParams[2] = oConn.GetINParameter("@AppName", "", DbType.String);
                        dbParams[3] = oConn.GetINParameter("@AppID", "", DbType.String);
                        dbParams[4] = oConn.GetINParameter("@TabName", strFilterData, DbType.String);
                    }
                    else
                    {
                        // An unrecognised view, for example "ALL", sends every filter as an empty
                        // string.
                        dbParams[1] = oConn.GetINParameter("@GroupID", "", DbType.String);
                        dbParams[2] = oConn.GetINParameter("@AppName", "", DbType.String);
                        dbParams[3] = oConn.GetINParameter("@AppID", "", DbType.String);
                        dbParams[4] = oConn.GetINParameter("@TabName", "", DbType.String);
                    }
                    // As on the inline path, an empty result is reported to the caller as null.
                    dtAuditdata = oConn.GetDataTableFromStProc("usp_Get_AppAccess_AuditTrail", dbParams);
                    if (dtAuditdata.Rows.Count > 0)
                    {
                        return dtAuditdata;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Builds a parameter list for a CSV list of entity ids
        /// </summary>
        private string GetEntityParameterList(IFINIQDBAccess oConnection, string CSVEntities, List<IDbDataParameter> lstParams)
        {
            // Produces a comma-separated list of parameter names for an IN clause and appends the
            // matching parameters to lstParams. Each name's suffix comes from lstParams.Count at
            // the time it is added, so names stay unique even when the list already holds
            // parameters. For example, with two parameters already present, "3, 4" yields
            // "@EntityID2,@EntityID3".
            StringBuilder sbNames = new StringBuilder();
            foreach (string s in CSVEntities.Split(','))
            {
                string strName = "@EntityID" + lstParams.Count;
                // Each item is trimmed of spaces and then of single quotes, so an already quoted
                // list such as "'12','15'" binds the plain values 12 and 15. An empty input still
                // yields one parameter holding an empty string.
                lstParams.Add(oConnection.GetINParameter(strName, s.Trim().Trim('\''), DbType.String));
                if (sbNames.Length > 0)
                {
                    sbNames.Append(",");
                }
                sbNames.Append(strName);
            }
            return sbNames.ToString();
        }

        /// <summary>
        /// Get Group Admin report sheet data
        /// </summary>
        /// <param name="LoginId"></param>
        /// <param name="LoginUserRole"></param>
        /// <param name="HomeEntityID"></param>
        /// <param name="MappedEntityCSVList"></param>
        /// <param name="SelectedEntity"></param>
        /// <param name="fromdate"></param>
        /// <param name="todate"></param>
        /// <returns></returns>
        public DataTable DBGetGroupAdminReportData(string LoginId, string LoginUserRole, int HomeEntityID, string MappedEntityCSVList, string SelectedEntity, DateTime fromdate,
            DateTime todate)
        {
            // Assigns the shared field before the try block, so a factory failure propagates
            // without reaching the rollback in the catch block.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dtLoginHistory = new DataTable();
            IDbDataParameter[] dbParams = new IDbDataParameter[6];
            string strEntity = "";
            try
            {
                // The array is cut to five slots to match the five parameters filled below for
                // Usp_group_admin_report.
                Array.Resize(ref dbParams, 5);
                // The entity scope is resolved the same way as in DB_GetUserAuditData: a single id
                // goes through EntityFilterString, and a comma list is passed unchanged.
                if (!SelectedEntity.Contains(","))
                {
                    strEntity = EntityFilterString(LoginId, LoginUserRole, HomeEntityID, MappedEntityCSVList, SelectedEntity);
                }
                else
                {
                    strEntity = SelectedEntity;
                }
                dbParams[0] = oConn.GetINParameter("@LoginId", LoginId, DbType.String);
                dbParams[1] = oConn.GetINParameter("@LoginUserRole", LoginUserRole, DbType.String);
                dbParams[2] = oConn.GetINParameter("@LoginEntityID", strEntity, DbType.String);
                // Dates are sent as current-culture text declared as DbType.DateTime, as in the
                // audit-data method.
                dbParams[3] = oConn.GetINParameter("@Startdate", fromdate.ToString(), DbType.DateTime);
                dbParams[4] = oConn.GetINParameter("@Enddate", todate.ToString(), DbType.DateTime);                                
                dtLoginHistory = oConn.GetDataTableFromStProc("Usp_group_admin_report", dbParams);
            }
            catch (Exception ex)
            {
                // On any failure the accessor is asked to roll back its transaction before the
                // exception is rethrown.
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                oConn = null;
            }
            // On success this is the procedure's table; the empty table created above is returned
            // only if the procedure call is never reached.
            return dtLoginHistory;
        }


        /// <summary>
        /// get userid report based on the entityid
        /// </summary>
        /// <param name="FlagActive"></param>
        /// <param name="SelectedEntityID"></param>
        /// <param name="HomeEntityName"></param>
        /// <param name="LoginID"></param>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        public DataTable DBGetUserIdReport(string FlagActive, string SelectedEntityID, string HomeEntityName, string LoginID, string EntityID)
        {
            string strEntitys = string.Empty;
            IDbDataParameter[] dbParams = new IDbDataParameter[5];

            try
            {
                // Every argument is passed to usp_LSSReport_UserIDList as text without checks.
                // Note that the EntityID argument is bound as @HomeEntityID, while
                // SelectedEntityID is bound as @EntityID.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams[0] = oConn.GetINParameter("@FlagActive", FlagActive, DbType.String);
                dbParams[1] = oConn.GetINParameter("@EntityID", SelectedEntityID, DbType.String);
                dbParams[2] = oConn.GetINParameter("@HomeEntityName", HomeEntityName, DbType.String);
                dbParams[3] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                dbParams[4] = oConn.GetINParameter("@HomeEntityID", EntityID, DbType.String);    
                return oConn.GetDataTableFromStProc("usp_LSSReport_UserIDList", dbParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Builds an inline query that lists application access rows created in a date range. The
        /// query is a UNION of two selects over ApplicationAccess and Registeration: the first
        /// matches rows by login id (L_ID) and the second by group id (U_ID). The UNION is wrapped
        /// as AAM with DISTINCT, optionally filtered by one column, and ordered by GroupID.
        /// Parameter slots are fixed: 0 entity, 1 login, 2 search text, 3 and 4 dates. Slots that
        /// no branch fills stay null.
        /// </summary>
        public DataTable DBGetApplicationAccessViewData(string FlagView, string strFilterData, 
            string SelectedEntityID, string sRole, string LoginId, string fromdate, string todate, string CSVSelectedEntities)
        {
            string strQry = string.Empty;
            IDbDataParameter[] dbParams = new IDbDataParameter[5];


            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                strQry = " SELECT DISTINCT * FROM (  ";

                // TabName falls back to the menu header caption when App_Misc1 is null or empty.
                // CreatedBy below prefers AuthorisedBy and uses Createdby only when AuthorisedBy
                // is null or empty.
                strQry += " SELECT AA.U_ID As [GroupID],AA.L_Id as [LoginID],CASE COALESCE(R.App_Misc1, '') WHEN '' then R.App_MenuHeader_Caption else R.App_Misc1 end as [TabName], R.App_Name As [ApplicationName],AA.App_ID As [ApplicationID],CONVERT(nvarchar (1024), R.App_Path )  As [ApplicationPath] ";
                strQry += " ,AA.Createdat as [Createdate], CASE COALESCE(AuthorisedBy, '') WHEN '' then Createdby else AuthorisedBy end as [CreatedBy] ";
                // Table names are prefixed with the common database name from PELRORIO_DBN, so the
                // query does not depend on the accessor's default database.
                strQry += " FROM " + PELRORIO_DBN.Instance().CommonDBName + " ..ApplicationAccess AA WITH(NOLOCK),  " + PELRORIO_DBN.Instance().CommonDBName + "..Registeration R  WITH(NOLOCK) ";
                strQry += " WHERE ";
                strQry += " AA.App_ID = R.App_ID ";

                // Any value other than "0" (after trimming) is treated as a single entity id,
                // compared with = rather than IN.
                if (SelectedEntityID.Trim() != "0")
                {
                    strQry += " And AA.L_ID IN ( SELECT L.L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L  WITH (NOLOCK) WHERE L.Login_entity_id = @SelectedEntityID ) ";
                    dbParams[0] = oConn.GetINParameter("@SelectedEntityID", SelectedEntityID, DbType.String);
                }
                else
                {
                    switch (sRole.Trim().ToUpper())
                    {
                        case "SYSADM":
                            // System administrators: logins whose entity is one of the fixed
                            // system and admin group entities.
                            strQry += " And AA.L_ID IN (SELECT L.L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L  WITH (NOLOCK)  WHERE L.Login_entity_id IN (SELECT entity_id FROM Entity_Master WHERE entity_name IN ('SysAdm','SysAut','SysReg','EntAdm','EntAut','SupAdm','SupAut'))) ";
                            break;
                        case "SUPADM":
                            // Supervisor administrators: logins in entities mapped to their own
                            // login with member type SELA. The login is bound in slot 1.
                            strQry += " And AA.L_ID IN (SELECT L.L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L  WITH (NOLOCK) WHERE L.Login_entity_id IN (SELECT Entity_Id FROM Entity_Member_Map  WITH(NOLOCK)  WHERE Member_Type = 'SELA' AND Member_Id = @LoginID)) ";
                            dbParams[1] = oConn.GetINParameter("@LoginId", LoginId, DbType.String);
                            break;
                        case "ENTADM":
                            strQry += " And AA.L_ID IN (SELECT L.L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L  WITH (NOLOCK) WHERE L.Login_entity_id IN (@SelectedEntityID) ) ";
                            dbParams[0] = oConn.GetINParameter("@SelectedEntityID", CSVSelectedEntities, DbType.String);
                            break;
                    }
                }
                // Style 106 turns each datetime into "dd mon yyyy" text and back into a DATETIME
                // at midnight, so BETWEEN compares whole days. A row created late on the ToDate
                // day still matches.
                strQry += " AND convert(DATETIME, convert(NVARCHAR(11), AA.Createdat, 106)) BETWEEN convert(DATETIME, convert(NVARCHAR(11), @FromDate, 106)) AND convert(DATETIME, convert(NVARCHAR(11), @ToDate, 106))";
                #region unionclause to query

                // The second half repeats the same column list but matches AA.U_ID against the
                // group ids of logins in scope. UNION merges both halves, and the outer DISTINCT
                // collapses any duplicates that remain.
                strQry += " UNION ";
                strQry += " SELECT ";

                strQry += " AA.U_ID As [GroupID],AA.L_Id as [LoginID],CASE COALESCE(R.App_Misc1, '') WHEN '' then R.App_MenuHeader_Caption else R.App_Misc1 end as [TabName], R.App_Name As [ApplicationName],AA.App_ID As [ApplicationID],CONVERT(nvarchar (1024), R.App_Path )  As [ApplicationPath] ";
                strQry += " ,AA.Createdat as [Createdate], CASE COALESCE(AuthorisedBy, '') WHEN '' then Createdby else AuthorisedBy end as [CreatedBy] ";
                strQry += " FROM " + PELRORIO_DBN.Instance().CommonDBName + " ..ApplicationAccess AA WITH(NOLOCK),  " + PELRORIO_DBN.Instance().CommonDBName + "..Registeration R  WITH(NOLOCK) ";
                strQry += " WHERE ";
                strQry += " AA.App_ID = R.App_ID ";

                if (SelectedEntityID.Trim() != "0")
                {
                    strQry += " And AA.U_ID IN ( SELECT L.U_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L  WITH (NOLOCK) WHERE L.Login_entity_id = @SelectedEntityID ) ";
                    // Writes slot 0 again with the same name and value as in the first half, so
                    // the shared @SelectedEntityID parameter serves both halves.
                    dbParams[0] = oConn.GetINParameter("@SelectedEntityID", SelectedEntityID, DbType.String);
                }
                else
                {
                    switch (sRole.Trim().ToUpper())
                    {
                        case "SYSADM":
                            strQry += " And AA.U_ID IN (SELECT L.U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L  WITH (NOLOCK)  WHERE L.Login_entity_id IN (SELECT entity_id FROM Entity_Master WHERE entity_name IN ('SysAdm','SysAut','SysReg','EntAdm','EntAut','SupAdm','SupAut'))) ";
                            break;
                        case "SUPADM":
                            strQry += " And AA.U_ID IN (SELECT L.U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L  WITH (NOLOCK) WHERE L.Login_entity_id IN (SELECT Entity_Id FROM Entity_Member_Map  WITH(NOLOCK)  WHERE Member_Type = 'SELA' AND Member_Id = @LoginID)) ";
                            // Slot 1 is written again with the same login for the second half's
                            // @LoginID reference.
                            dbParams[1] = oConn.GetINParameter("@LoginId", LoginId, DbType.String);
                            break;
                        case "ENTADM":
                            strQry += " And AA.U_ID IN (SELECT L.U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L  WITH (NOLOCK) WHERE L.Login_entity_id IN (@SelectedEntityID) ) ";
                            dbParams[0] = oConn.GetINParameter("@SelectedEntityID", CSVSelectedEntities, DbType.String);
                            break;
                    }
                }
                // The same whole-day date window is applied to the group-id half.
                strQry += " AND convert(DATETIME, convert(NVARCHAR(11), AA.Createdat, 106)) BETWEEN convert(DATETIME, convert(NVARCHAR(11), @FromDate, 106)) AND convert(DATETIME, convert(NVARCHAR(11), @ToDate, 106))";
                #endregion
                // WHERE 1 = 1 lets each optional filter below start with AND.
                strQry += " ) AS AAM  WHERE 1 = 1 ";

                // "ALL" skips the column filter. Any other view binds @Data as %text%, even when
                // the name matches none of the five columns and no LIKE clause is added.
                if (FlagView.Trim() != "ALL")
                {
                    if (FlagView.Trim() == "Application ID")
                    {
                        strQry += " AND AAM.ApplicationID LIKE @Data ";
                    }
                    else if (FlagView.Trim() == "Application Name")
                    {
                        strQry += " AND AAM.ApplicationName LIKE @Data ";
                    }
                    else if (FlagView.Trim() == "Tab Name")
                    {
                        strQry += " AND (AAM.TabName LIKE @Data ) ";
                    }
                    else if (FlagView.Trim() == "Group ID")
                    {
                        strQry += " AND AAM.GroupID LIKE @Data ";
                    }
                    else if (FlagView.Trim() == "Login ID")
                    {
                        strQry += " AND AAM.LoginID LIKE @Data ";
                    }

                    dbParams[2] = oConn.GetINParameter("@Data", "%" + strFilterData + "%", DbType.String);
                }
                // Dates are sent as strings, and the SQL CONVERT calls above turn them into
                // DATETIME on the server.
                dbParams[3] = oConn.GetINParameter("@fromDate", fromdate, DbType.String);
                dbParams[4] = oConn.GetINParameter("@ToDate", todate, DbType.String);
                // Ordering is applied to the outer AAM result after the UNION and the filter.
                strQry += "  ORDER BY AAM.[GroupID] ASC ";
                // Runs the finished text with the fixed five-slot array; slots that no branch
                // filled are still null.
                return oConn.GetDataTable(strQry, dbParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// get application access data based on the entityid
        /// </summary>
        /// <param name="FlagView"></param>
        /// <param name="strFilterData"></param>
        /// <param name="SelectedEntityID"></param>
        /// <param name="sRole"></param>
        /// <param name="LoginId"></param>
        /// <param name="HomeEntityID"></param>
        /// <returns></returns>
        public DataTable DB_GetApplicationAccessViewData(string FlagView, string strFilterData,
            int SelectedEntityID, string sRole, string LoginId, int HomeEntityID)
        {
            // Builds a query for application access rows with their entity name. ApplicationAccess
            // is joined to Registeration, then to Login on either login id or group id, then to
            // Entity_master. Scope is one WHERE group in the form ( login-entity test ) OR ( group
            // belongs to a user in the same entities ). strParam carries either a parameter name
            // or a subquery text, and the same value is used in both halves of that OR. The outer
            // appViewData select applies DISTINCT, an optional LIKE filter and ordering by
            // GroupID.
            StringBuilder strQry = new StringBuilder();
            string strParam = string.Empty;
            IDbDataParameter[] dbParams = new IDbDataParameter[3];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strQry.Append("SELECT DISTINCT * FROM ( ");
                strQry.Append(" SELECT EM.entity_name As [Entity_Name], ");
                strQry.Append(" AA.U_ID As [GroupID],L.U_Id  AS [Group_Name],");
                strQry.Append("CASE COALESCE(R.App_Misc1, '') WHEN '' then R.App_MenuHeader_Caption else R.App_Misc1 end as [TabName], ");
                strQry.Append(" R.App_Name As [ApplicationName],AA.App_ID As [ApplicationID],CONVERT(nvarchar (1024), R.App_Path )  As [ApplicationPath],");
                strQry.Append(" AA.Createdat as [Createdate], ");
                strQry.Append("CASE COALESCE(AuthorisedBy, '') WHEN '' then AA.Createdby else AuthorisedBy end as [CreatedBy] ");
                strQry.Append(" FROM ApplicationAccess AA WITH(NOLOCK) INNER JOIN Registeration R WITH(NOLOCK) ON [AA].[App_ID] = [R].[App_ID] ");
                // Joining on L_Id OR U_Id lets a row match both a login and a group entry, so the
                // outer DISTINCT is needed to drop the repeated rows.
                strQry.Append(" INNER JOIN Login L WITH (NOLOCK) ON [AA].[L_Id] = [L].[L_Id]  OR [AA].[U_Id] = [L].[U_Id] ");

                strQry.Append(" INNER JOIN Entity_master EM WITH (NOLOCK) ON [L].[Login_entity_id] = [EM].[entity_id] ");
                strQry.Append(" WHERE (");

                if (SelectedEntityID != 0)
                {
                    // The entity id is converted to text but declared as DbType.Int32, with the
                    // text form given to the accessor.
                    dbParams[0] = oConn.GetINParameter("@SelectedEntityID", SelectedEntityID.ToString(), DbType.Int32);
                    strParam = "@SelectedEntityID";
                    strQry.Append(" L.Login_entity_id = @SelectedEntityID  ");

                }
                else
                {
                    switch (sRole.Trim().ToUpper())
                    {
                        case "SYSADM":
                            // strParam holds the subquery text itself, so the Users branch below
                            // repeats the same entity list inside its IN clause.
                            strParam = "SELECT entity_id FROM Entity_Master WITH (NOLOCK) WHERE entity_name IN ('SysAdm','SysAut','SysReg','SupAdm','SupAut','EntAdm','EntAut')";
                            strQry.Append(" AA.L_ID IN (SELECT L.L_Id FROM Login L  WITH (NOLOCK)  WHERE L.Login_entity_id IN ( ").Append(strParam).Append(" )) ");
                            break;
                        case "SUPADM":
                            // The subquery refers to @LoginID, which is bound in slot 0 with the
                            // login id.
                            strParam = "SELECT Entity_Id FROM Entity_Member_Map  WITH(NOLOCK)  WHERE Member_Type = 'SELA' AND Member_Id = @LoginID";
                            strQry.Append(" AA.L_ID IN (SELECT L.L_Id FROM Login L WITH (NOLOCK) WHERE L.Login_entity_id IN ( ").Append(strParam).Append(" )) ");                            
                            dbParams[0] = oConn.GetINParameter("@LoginId", LoginId, DbType.String);
                            break;

                        case "ENTADM":
                            // Entity administrators are scoped to their home entity, bound through
                            // the same @SelectedEntityID name used in the explicit-entity branch.
                            strParam = "@SelectedEntityID";
                            strQry.Append(" L.Login_entity_id = @SelectedEntityID  ");
                            dbParams[0] = oConn.GetINParameter("@SelectedEntityID", HomeEntityID.ToString(), DbType.Int32);
                            break;
                    }

                }
                strQry.Append(" ) ");
                strQry.Append(" OR( ");
                strQry.Append(" AA.U_ID IN ( SELECT U.U_ID FROM Users U WITH (NOLOCK) ");
                // strParam is inserted as raw text: either the parameter name or the subquery
                // chosen above. For example, for ENTADM this becomes IN (@SelectedEntityID).
                strQry.Append(" WHERE U.Users_Entity_Id IN (").Append(strParam).Append(") )");

                strQry.Append(" ) ");
                // Only rows flagged with Application_Access = 1 are listed.
                strQry.Append(" AND [AA].[Application_Access] = 1 ");
                strQry.Append(" ) appViewData");

                // View names are compared without regard to case here. A view such as "Login ID"
                // adds no WHERE clause but still binds @SearchData.
                if (!FlagView.ToUpper().Trim().Equals("ALL"))
                {
                    switch (FlagView.Trim().ToUpper())
                    {
                        case ("APPLICATION ID"):
                            strQry.Append(" WHERE appViewData.ApplicationID LIKE @SearchData ");
                            break;
                        case ("APPLICATION NAME"):
                            strQry.Append(" WHERE appViewData.ApplicationName LIKE @SearchData ");
                            break;
                        case ("TAB NAME"):
                            strQry.Append(" WHERE appViewData.TabName LIKE @SearchData ");
                            break;
                        case ("GROUP ID"):
                            strQry.Append(" WHERE appViewData.GroupID LIKE @SearchData ");
                            break;
                    }
                    dbParams[1] = oConn.GetINParameter("@SearchData", "%" + strFilterData + "%", DbType.String);
                }
                strQry.Append("  ORDER BY appViewData.[GroupID] ASC ");
                // Slot 2 of the three-slot array is never filled, so it stays null when the array
                // is passed.
                return oConn.GetDataTable(strQry.ToString(), dbParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// get the data from DB, for Userid report
        /// </summary>
        /// <param name="FlagActive"></param>
        /// <param name="SelectedEntityID"></param>
        /// <param name="HomeEntityID"></param>
        /// <param name="LoginID"></param>
        /// <param name="Role"></param>
        /// <param name="GrouporUserName"></param>
        /// <param name="FlagUserOrGroup"></param>
        /// <returns></returns>
        public DataTable DB_GetUserIdReport(bool FlagActive, int SelectedEntityID, int HomeEntityID, string LoginID, string Role, string GrouporUserName, string FlagUserOrGroup)
        {
            // Builds the user-ID report query. The report lists logins with their group, host,
            // group description, last login time, creation time and status, filtered by active
            // flag, entity scope and an optional login or group search.
            StringBuilder strQry = new StringBuilder();
            IDbDataParameter[] dbParams = new IDbDataParameter[5];
            string strEntitys = string.Empty;
            try
            {
                IFINIQDBAccess oConnCommon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Counts the tables named Login_Segment_Group_Map visible through the
                // common-database connection. A nonzero count adds the segment-group column and
                // its join below.
                strQry.Append(" SELECT count(*) as Exist from INFORMATION_SCHEMA.TABLES where table_name = 'Login_Segment_Group_Map' ");
                int Exist = int.Parse(oConnCommon.GetDataTable(strQry.ToString()).Rows[0][0].ToString());
                // The builder is emptied and reused for the main query.
                strQry.Clear();

                strQry.Append(" SELECT distinct L.L_ID AS [LoginID] , L.U_ID AS [GroupID], L.host  AS [LoginName], U.[Group] AS [LoginGroupDescription] ,");
                strQry.Append(" LD.Login_time AS [LastLoginDate], LM.Created_At AS [CreatedAt], L.L_Status as [Status] ");
                if (Exist != 0)
                {
                    // FOR XML PATH('') concatenates every distinct segment group of the same login
                    // as ",A,B". STUFF then removes the first character, giving "A,B". The table
                    // is read from the definition database.
                    strQry.AppendLine(" , STUFF((SELECT distinct ',' + LSG1.Customer_Segment_Group from " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Segment_Group_Map LSG1 " + DB_Com_Methods.WNLC());
                    strQry.AppendLine(" WHERE LSG.LSG_LoginID = LSG1.LSG_LoginID  FOR XML PATH(''), TYPE).value('.', 'NVARCHAR(MAX)'),1,1,'')  Customer_Segment_group ");
                }
                strQry.AppendLine(" FROM users U WITH(NOLOCK) , ");
                strQry.AppendLine(" login L  WITH(NOLOCK)  left join ");
                strQry.AppendLine(" loginDetails LD WITH(NOLOCK) ON L.L_ID = LD.Login_ID AND L.U_ID = LD.User_Name ");
                strQry.AppendLine(" LEFT OUTER JOIN LOGIN_MISC  LM WITH (NOLOCK) ON L.L_ID = LM.L_ID ");
                if (Exist != 0)
                {
                    // This join supplies the LSG alias that the correlated segment-group subquery
                    // above refers to, so it must be added whenever that column is added.
                    strQry.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Segment_Group_Map LSG WITH (NOLOCK) ON LSG.LSG_LoginID = L.L_ID  ");
                }
                // Users and login are joined by the comma form plus these conditions, so a login
                // appears only when its group exists as a user in the same entity.
                strQry.AppendLine(" WHERE L.U_ID = U.U_ID AND L.Login_entity_id = U.Users_entity_id AND ");
                // @FlagActive is bound after the entity and search filters, in slot 2, from the
                // bool's "True" or "False" text as DbType.Boolean.
                strQry.AppendLine(" L.Active =  @FlagActive  ");

                // A nonzero entity id restricts the report to that one entity through @EntityID.
                if (SelectedEntityID != 0)
                {
                    strEntitys = " @EntityID ";
                    dbParams[0] = oConn.GetINParameter("@EntityID", SelectedEntityID.ToString(), DbType.String);
                }
                else
                {
                    switch (Role.Trim().ToUpper())
                    {
                        case "SYSADM":
                            // System administrators cover the fixed list of system and admin group
                            // entities. This text goes into the IN clause as a subquery.
                            strEntitys = " SELECT entity_id FROM Entity_Master WITH(NOLOCK) WHERE entity_name IN ('SysAdm','SysAut','SysReg','SupAdm','SupAut', 'EntAdm', 'EntAut') ";
                            break;
                        case "SUPADM":
                            strEntitys = " SELECT Entity_Id FROM Entity_Member_Map  WITH(NOLOCK)  WHERE Member_Type = 'SELA' AND Member_Id = @LoginID ";
                            dbParams[0] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                            break;

                        case "ENTADM":
                            // Entity administrators are limited to their home entity, bound as
                            // @HomeEntityID.
                            strEntitys = " @HomeEntityID ";
                            dbParams[0] = oConn.GetINParameter("@HomeEntityID", HomeEntityID.ToString(), DbType.String);
                            break;
                    }

                }
                // strEntitys is inserted as raw text: either a parameter name or a subquery.
                strQry.AppendLine(" AND L.Login_entity_id IN ( " + strEntitys + " )");

                // "User" filters on login id and "Group" filters on group id, each using %text%.
                // "ALL" and any other value add no filter.
                if (FlagUserOrGroup.Trim() != "ALL")
                {
                    if (FlagUserOrGroup.Trim() == "User")
                    {
                        strQry.AppendLine(" AND L.L_Id Like @GrouporUserName ");
                        dbParams[1] = oConn.GetINParameter("@GrouporUserName ", "%" + GrouporUserName + "%", DbType.String);
                    }
                    else if (FlagUserOrGroup.Trim() == "Group")
                    {
                        strQry.AppendLine(" AND L.U_ID Like @GrouporUserName ");
                        dbParams[1] = oConn.GetINParameter("@GrouporUserName ", "%" + GrouporUserName + "%", DbType.String);
                    }
                }

                // Rows are sorted by login and then by the most recent login time first.
                strQry.AppendLine(" ORDER BY L.L_ID,Login_time desc ");
                dbParams[2] = oConn.GetINParameter("@FlagActive", FlagActive.ToString(), DbType.Boolean);
                return oConn.GetDataTable(strQry.ToString(), dbParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                dbParams = null;
                strQry = null;
            }
        }

        /// <summary>
        /// Get Data for Application Access Audit
        /// </summary>
        /// <param name="xmlParam"></param>
        /// <returns></returns>
        public DataTable DB_GetApplicationAccessAuditReport(string xmlParam)
        {
            // Sends the XML parameter string as @xmlParams, with a 500-character output parameter
            // @O_errOut, to usp_Get_ApplicationAccess_AuditData. Only the procedure's result table
            // is returned.
            IDbDataParameter[] dbParams = new IDbDataParameter[5];
            object objLock = new object();
            IFINIQDBAccess oConn = null;
            DataTable dtAuditdata = null;

            try
            {
                dtAuditdata = new DataTable("GetApplicationAccessAudit");
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                lock (objLock)
                {
                    dbParams[0] = oConn.GetINParameter("@xmlParams", xmlParam, DbType.String);
                    dbParams[1] = oConn.GetOUTParameter("@O_errOut", 500, DbType.String);

                    return oConn.GetDataTableFromStProc("usp_Get_ApplicationAccess_AuditData", dbParams);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Get Data for User AUdit
        /// </summary>
        /// <param name="xmlParam"></param>
        /// <returns></returns>
        public DataTable DB_GetUserAuditTrail(string xmlParam)
        {
            // Same call pattern as the application-access audit method, but against
            // usp_GetUserAuditTrail: XML input plus a 500-character @O_errOut output, returning
            // the procedure's table.
            IDbDataParameter[] dbParams = new IDbDataParameter[5];
            object objLock = new object();
            IFINIQDBAccess oConn = null;
            DataTable dtAuditdata = null;

            try
            {
                dtAuditdata = new DataTable("GetUserAuditTrail");
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                lock (objLock)
                {
                    dbParams[0] = oConn.GetINParameter("@xmlParams", xmlParam, DbType.String);
                    dbParams[1] = oConn.GetOUTParameter("@O_errOut", 500, DbType.String);

                    return oConn.GetDataTableFromStProc("usp_GetUserAuditTrail", dbParams);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Get Group Admin report sheet data
        /// </summary>
        /// <param name="xmlParam"></param>
        /// <returns></returns>
        public DataTable DB_GetGroupAdminReport(string xmlParam)
        {
            // Group admin report driven by an XML parameter string. It uses the shared oConn
            // field, unlike the two methods above, and that field is reset to null in finally.
            DataTable dtLoginHistory = new DataTable();
            IDbDataParameter[] dbParams = new IDbDataParameter[2];

            object objLock = new object();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                lock (objLock)
                {

                    dbParams[0] = oConn.GetINParameter("@xmlParams", xmlParam, DbType.String);
                    dbParams[1] = oConn.GetOUTParameter("@O_errOut", 500, DbType.String);
                    // The procedure's table replaces the empty table created above; that empty
                    // table is returned only if the call is never reached.
                    dtLoginHistory = oConn.GetDataTableFromStProc("usp_Get_GroupAdminReport", dbParams);
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oConn = null;
            }
            return dtLoginHistory;

        }

        public DataTable DB_GetUserAuditReportData(string csvEntityIds, string strFromDate, string strToDate)
        {
            DataTable dtAuditData = new DataTable();
            IDbDataParameter[] dbParams = new IDbDataParameter[4];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams[0] = oConn.GetINParameter("@FromDate", strFromDate, DbType.String);
                dbParams[1] = oConn.GetINParameter("@ToDate", strToDate, DbType.String);
                dbParams[2] = oConn.GetINParameter("@Entity_Ids", csvEntityIds, DbType.String);
                dbParams[3] = oConn.GetINParameter("@ReportMode", "", DbType.String);
                dtAuditData = oConn.GetDataTableFromStProc("USP_UserAuditReport", dbParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
            return dtAuditData;
        }

        /// <summary>
        /// To Filter Entity using CSV list 
        /// </summary>
        /// <returns></returns>
        internal string EntityFilterString(string UserID, string Role, int HomeEntityID, string MappedEntityCSVList, string CSVSelectedEntities = "")
        {
            // Resolves the entities a report may cover. An empty selection becomes the home entity
            // id. A multi-item list is returned as given. Otherwise the role and entity
            // configuration decide, and the fallback is the quoted selection.
            try
            {
                //if entity list is empty, then user is requesting for HomeEntity Level Data
                if (CSVSelectedEntities == "")
                {
                    CSVSelectedEntities = HomeEntityID.ToString();
                }
                else
                {
                    //user is not requesting for any specific entity level data, but all
                    if (CSVSelectedEntities.Split(',').Length > 1)
                    {
                        // A list with more than one item is returned as is, without quoting.
                        // Callers in this class pass only comma-free values, so this branch is not
                        // reached from them.
                        return CSVSelectedEntities;
                    }
                }

                // Role is upper-cased but not trimmed. A value such as " SysAdm" with a leading
                // space matches no case and falls to the final QuoteCSV.
                switch (Role.ToUpper())
                {
                    case "SYSADM":
                    case "SYSAUT":
                    case "SYSREG":
                        {
                            // System roles read the system-level access setting with entity 0 and
                            // default "". HOME_ENTITY limits them to the home entity and ALL to
                            // every active entity. Any other value breaks out to the fallback.
                            string CSVSysIDs = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSS_LSSRPT_ACCESS_TYPE_SYSTEM_LEVEL", 0, "").Trim().ToUpper();
                            switch (CSVSysIDs)
                            {
                                case "HOME_ENTITY":
                                    {
                                        return QuoteCSV(HomeEntityID.ToString());
                                    }
                                case "ALL":
                                    {
                                        // The field is refilled from
                                        // GetQuotedCSVListOfAllEntityIds whenever it is not an
                                        // empty string, which includes its initial null.
                                        if (QuotedCSVListOfAllEntityIds != "")
                                        {
                                            QuotedCSVListOfAllEntityIds = GetQuotedCSVListOfAllEntityIds();
                                        }
                                        return QuotedCSVListOfAllEntityIds;
                                    }
                            }
                        }
                        break;
                    case "ENTADM":
                    case "ENTAUT":
                        {
                            // Entity administrators and authorisers get only their home entity,
                            // whatever single entity they selected.
                            return QuoteCSV(HomeEntityID.ToString());
                        }
                    case "APPLICATION":
                        {
                            // Application users read the application-level setting for their home
                            // entity. HOME_ENTITY gives the home entity, MAPPED_ENTITY gives the
                            // caller's mapped list, and any other value breaks out to the
                            // fallback.
                            string CSVAppIDs = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSS_LSSRPT_ACCESS_TYPE_APPLICATION_LEVEL", Convert.ToInt64(HomeEntityID), "").Trim().ToUpper();
                            switch (CSVAppIDs)
                            {
                                case "HOME_ENTITY":
                                    {
                                        return QuoteCSV(HomeEntityID.ToString());
                                    }
                                case "MAPPED_ENTITY":
                                    {
                                        return QuoteCSV(MappedEntityCSVList);
                                    }
                            }
                        }
                        break;
                }

                // Fallback for unlisted roles and unmatched settings: the selected entity, or the
                // home entity when the selection was empty. For example, SUPADM with an empty
                // selection and home entity 4 yields QuoteCSV("4").
                return QuoteCSV(CSVSelectedEntities);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Splits on commas and wraps each item with Core_String.QuotedString, joining the results
        /// with commas. Items are not trimmed, so "3, 7" keeps the space in front of 7. An empty
        /// input yields one quoted empty item.
        /// </summary>
        internal string QuoteCSV(string CSVList)
        {
            StringBuilder sbCSV = null;
            const string DELIM = ",";
            string strDelim = "";

            try
            {
                string[] sArray = CSVList.Split(',');

                sbCSV = new StringBuilder();

                foreach (string s in sArray)
                {
                    // strDelim is empty for the first item and a comma afterwards, so the result
                    // has no leading or trailing comma.
                    sbCSV.Append(strDelim).Append(Core_String.QuotedString(s));
                    strDelim = DELIM;
                }

                return sbCSV.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists the distinct ids of active entities that have member mappings of type 'L', ordered
        /// by entity name, and returns them quoted and comma-joined. The query names
        /// PELRORIO_Common directly rather than using the configured database name.
        /// </summary>
        internal string GetQuotedCSVListOfAllEntityIds()
        {
            const string DELIM = ",";
            string strDelim = "";

            DataTable oDT;
            StringBuilder sbCSV = null;
            IFINIQDBAccess oConnection = null;

            try
            {
                sbCSV = new StringBuilder();

                string sQry;
                sQry = " ";
                sQry += "SELECT DISTINCT EMM.Entity_ID,EM.Entity_Name";
                sQry += " FROM  PELRORIO_Common..Entity_Member_Map EMM,  PELRORIO_Common..Entity_Master EM";
                sQry += " WHERE EMM.Member_Type = 'L' AND EM.Entity_Id = EMM.Entity_Id AND EM.ActiveYN='Y' AND 1=1 ORDER BY EM.Entity_Name";

                oConnection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oDT = oConnection.GetDataTable(sQry);
                // A null table or a table with no rows leaves the builder empty, so an empty
                // string is returned.
                if (oDT != null)
                {
                    foreach (DataRow odr in oDT.Rows)
                    {
                        // Reads Entity_ID from each row through DB_Com_Methods.Get_Record_Value,
                        // then quotes it the same way QuoteCSV does.
                        sbCSV.Append(strDelim).Append(Core_String.QuotedString(DB_Com_Methods.Get_Record_Value(odr, "Entity_ID")));
                        strDelim = DELIM;
                    }
                }

                return sbCSV.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sbCSV = null;
            }
        }
    }
}
