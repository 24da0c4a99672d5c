/*
 * Reads and changes two login mapping tables, login to customer segment group and login to staff
 * indicator, following a maker and checker flow in which a maker inserts or marks rows and a
 * checker verifies, deletes or resets them. Read methods build a SELECT in the shared strSQL
 * builder, bind named parameters where needed through an accessor from PELRORIO_DB_FACTORY, and
 * return a DataTable. Write methods append one statement per input element into one batch and run
 * it inside a transaction, committing when ExecuteSQL returns true and rolling back otherwise.
 * Every method logs the exception through oLogger and rethrows it. Each method replaces strSQL at
 * its start and several set it to null in finally, so calls on one instance must not run at the
 * same time.
 */
using PelroRio.DataContracts.Static.LoginSegmentGroupMap;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Services.Static.LoginSegmentGroupMap.DB_Provider  
{
    #region CLASS DEFINITION

    /// <summary>
    /// Type Name   : DB_LoginSegmentGroupMap
    /// Purpose     : Database methods to DB_LOGIN_SEGMENT_GROUP_MAP
    /// </summary>  
    class DB_LoginSegmentGroupMap
    {
        #region MEMBER VARIABLES

        /// <summary>
        /// Builder for the statement under construction, shared by every method; each method
        /// assigns a new one before appending, so no text carries over from an earlier call.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Used only by DB_MapUnmap_StfInd, for the staff indicator lookup query read from
        /// Common_Data.
        /// </summary>
        private StringBuilder strSQL1;
        /// <summary>
        /// Used only by DB_MapUnmap_StfInd, for the query that reads the existing
        /// Login_Staff_Indicator_Map rows.
        /// </summary>
        private StringBuilder strSQL2;
        /// <summary>
        /// Receives the full exception text in every catch block of this class; it is assigned only
        /// by the constructor that takes a Logger.
        /// </summary>
        private Logger oLogger;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Keeps the logger that all catch blocks write to before rethrowing.
        /// </summary>
        public DB_LoginSegmentGroupMap(Logger _oLog)
        {
            oLogger = _oLog;
        }

        /// <summary>
        /// Creates an instance without assigning a logger.
        /// </summary>
        public DB_LoginSegmentGroupMap()
        {

        }
        #endregion

        #region DB METHODS

        /// <summary>
        /// Database method to get the segment groups mapped to a login
        /// </summary> 
        /// <param name="strLogin_ID"></param>
        /// <param name="strEntity_ID"></param>
        /// <param name="UserID"></param>
        /// <param name="strMode"></param>
        /// <returns></returns>
        internal DataTable DB_Get_MappedSegmentGroups(String strLogin_ID, String strEntity_ID, String UserID,string strMode)
        {
            // Declared outside the try so the finally block can reset them on both the return and
            // the exception path.
            IFINIQDBAccess DatAccess = null;
            IDbDataParameter[] Params = null;
            try
            {
                // The accessor is taken for the customer database, but the query names each table
                // with its database prefix from PELRORIO_DBN, so one statement reads
                // Customer_Segment and the definition database's Login_Segment_Group_Map together.
                DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                // Slots 0 to 2 are filled below in the order @EntityID, @LoginID, @UserID.
                Params = new IDbDataParameter[3];
                strSQL = new StringBuilder();

                // Returns the entity's segments whose Group_id appears among the login's rows in
                // Login_Segment_Group_Map for the same entity.
                strSQL.AppendLine("SELECT Group_id,Group_Name,Customer_Segment_Group");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE CS_Entity_ID =@EntityID ");
                strSQL.AppendLine(" AND Group_ID IN ");
                strSQL.AppendLine(" ( SELECT LSG_Group_Id FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Segment_Group_Map WITH(NOLOCK) ");
                strSQL.AppendLine("WHERE LSG_LoginId = @LoginID");
                strSQL.AppendLine(" AND LSG_Entity_ID = @EntityID   ");
                // In checker mode the subquery keeps only map rows with no verifier yet, so the
                // checker sees groups awaiting verification; ToUpper makes the match
                // case-insensitive, so "checker" and "Checker" both add the filter. Any other mode
                // returns every mapped group. A null strMode throws, and the catch logs and
                // rethrows.
                if( strMode.ToString().ToUpper() == "CHECKER")
                {
                    strSQL.AppendLine(" AND verified_by is NULL ");                   
                }
                // Closes the subquery. Rows whose Customer_Segment_Group is NULL are also dropped,
                // because NULL <> '' is not true in SQL.
                strSQL.AppendLine("  )	AND  Customer_Segment_Group  <> '' ");
                // @EntityID occurs twice in the text, once in the outer WHERE and once in the
                // subquery; the single binding supplies both occurrences.
                Params[0] = DatAccess.GetINParameter("@EntityID", strEntity_ID, DbType.String);
                Params[1] = DatAccess.GetINParameter("@LoginID", strLogin_ID, DbType.String);
                Params[2] = DatAccess.GetINParameter("@UserID", UserID, DbType.String);
                // Returns an empty table when the login has no matching map rows.
                return DatAccess.GetDataTable(strSQL.ToString(), Params);

            }
            catch (Exception _odbEx)
            {
                // The logged text holds the original stack trace; the rethrow by throw _odbEx
                // starts a new trace at this line, so the log is where the inner trace is kept.
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
                // Runs after both the return and the rethrow, leaving strSQL null for the next
                // caller of any method.
                DatAccess = null;
                Params = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Database method to get the staff indicators
        /// </summary> 
        /// <param name="strLogin_ID"></param>
        /// <param name="UserID"></param>
        /// <param name="strEntity_ID"></param>
        /// <returns></returns>
        internal DataTable DB_Get_StaffIndicators(String strLogin_ID, String UserID, String strEntity_ID)
        {
            IFINIQDBAccess DatAccess = null;
            IDbDataParameter[] Params = null;
            try
            {
                // Uses the common database accessor; the table is again named with its database
                // prefix.
                DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Params = new IDbDataParameter[3];
                strSQL = new StringBuilder();
             
                // Reads the Common_Data rows of type StaffIndicators limited to three fixed
                // Data_Value codes, ordered by Data_Value; DB_MapUnmap_StfInd runs the same query
                // to seed new map rows.
                strSQL.AppendLine(" SELECT Data_Type,Data_Value	,Misc1,CommonData_ID");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK) ");
                strSQL.AppendLine(" where Data_Type ='StaffIndicators' and Data_Value in ('M','N','S')");
                strSQL.AppendLine(" order by data_value ");
                Params[0] = DatAccess.GetINParameter("@LoginID", strLogin_ID, DbType.String);
                Params[1] = DatAccess.GetINParameter("@UserID", UserID, DbType.String);
                Params[2] = DatAccess.GetINParameter("@EntityID", strEntity_ID, DbType.String);
                return DatAccess.GetDataTable(strSQL.ToString(), Params);

            }
            catch (Exception _odbEx)
            {
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
                DatAccess = null;
                Params = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Database method to get the staff indicator mappings of a login
        /// </summary>   
        /// <returns></returns>
        internal DataTable DB_Get_LoginIDs(String strMode, string LoginID, string MapUnmap)
        {
            try
            {
                // The accessor and parameters are locals inside the try, so the finally block has
                // nothing to reset and strSQL keeps this query after the call.
                IFINIQDBAccess DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] Params = new IDbDataParameter[1];
                strSQL = new StringBuilder();

                // Returns every staff indicator map row of one login, narrowed below by strMode
                // and MapUnmap.
                strSQL.AppendLine(" SELECT LSI_Id, LSI_LoginID, LSI_Group_Id, Staff_Indicator_Value, created_by, verified_by, verified_YN");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Staff_Indicator_Map WITH(NOLOCK) ");
                strSQL.AppendLine(" where LSI_LoginID=@LoginID ");
                // Filter matrix, compared case-insensitively: CHECKER with VERIFICATION keeps rows
                // with verified_YN 'N'; CHECKER with UNMAPPING keeps verified rows with deleted_YN
                // 'N'; MAKER with MAPPED keeps verified rows. Any other pair, for example MAKER
                // with UNMAPPING, adds no filter and returns all rows of the login. A null strMode
                // or MapUnmap throws.
                if (strMode.ToUpper() == "CHECKER")
                {
                    if (MapUnmap.ToUpper()== "VERIFICATION")
                    {
                        // verified_YN 'N' is what the maker map path of DB_MapUnmap_StfInd writes,
                        // so these are the mappings waiting for a checker.
                        strSQL.AppendLine(" AND (verified_YN ='N' ) "); 
                    }
                    else if (MapUnmap.ToUpper() == "UNMAPPING")
                    {
                        // deleted_YN 'N' is what the maker path of DB_Unmap_StfInd_Request writes,
                        // so these are the pending unmap requests; rows whose deleted_YN is NULL
                        // are left out because = 'N' is not true for NULL.
                        strSQL.AppendLine(" AND (verified_YN ='Y'  AND deleted_YN ='N') "); 
                    }
                    
                }
                // A separate if rather than else-if, but because strMode cannot equal both MAKER
                // and CHECKER, at most one of the two blocks adds text.
                if (strMode.ToUpper() == "MAKER" && MapUnmap.ToUpper() == "MAPPED")
                {
                    strSQL.AppendLine(" AND verified_YN ='Y' ");
                }

                // Only @LoginID appears in the query, so one parameter is bound.
                Params[0] = DatAccess.GetINParameter("@LoginID", LoginID, DbType.String);

                return DatAccess.GetDataTable(strSQL.ToString(), Params);
            }
            catch (Exception _odbEx)
            {
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
               
            }
        }
        /// <summary>
        /// Same query as DB_Get_MappedSegmentGroups except for the checker filter, which keeps map
        /// rows with deleted_YN 'Y', the mark written by the maker unmap path of DB_MapUnmap. Here
        /// strMode is compared without ToUpper, so only the exact text "CHECKER" adds the filter;
        /// "checker" returns every mapped group.
        /// </summary>
        internal DataTable DB_Get_MappedSegmentGroups_Deletion(String strLogin_ID, String strEntity_ID, String UserID, string strMode)
        {
            IFINIQDBAccess DatAccess = null;
            IDbDataParameter[] Params = null;
            try
            {
                DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                Params = new IDbDataParameter[3];
                strSQL = new StringBuilder();

                strSQL.AppendLine("SELECT Group_id,Group_Name,Customer_Segment_Group");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE CS_Entity_ID =@EntityID ");
                strSQL.AppendLine(" AND Group_ID IN ");
                strSQL.AppendLine(" ( SELECT LSG_Group_Id FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Segment_Group_Map WITH(NOLOCK) ");
                strSQL.AppendLine("WHERE LSG_LoginId = @LoginID");
                strSQL.AppendLine(" AND LSG_Entity_ID = @EntityID   ");
                if (strMode == "CHECKER")
                {

                    // Only rows the maker has marked for removal reach the checker's deletion
                    // view.
                    strSQL.AppendLine(" AND deleted_YN = 'Y' ");

                }
                // Closes the subquery and drops segments with an empty or NULL group text.
                strSQL.AppendLine("  )	AND  Customer_Segment_Group  <> '' ");
               
                Params[0] = DatAccess.GetINParameter("@EntityID", strEntity_ID, DbType.String);
                Params[1] = DatAccess.GetINParameter("@LoginID", strLogin_ID, DbType.String);
                Params[2] = DatAccess.GetINParameter("@UserID", UserID, DbType.String);
                return DatAccess.GetDataTable(strSQL.ToString(), Params);

            }
            catch (Exception _odbEx)
            {
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
                DatAccess = null;
                Params = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Same query shape again, with a checker filter for rows not yet verified and not marked
        /// deleted; strMode is matched case-sensitively, as in the deletion variant.
        /// </summary>
        internal DataTable DB_Get_MappedSegmentGroups_Verify(String strLogin_ID, String strEntity_ID, String UserID, string strMode)
        {
            IFINIQDBAccess DatAccess = null;
            IDbDataParameter[] Params = null;
            try
            {
                DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                Params = new IDbDataParameter[3];
                strSQL = new StringBuilder();

                strSQL.AppendLine("SELECT Group_id,Group_Name,Customer_Segment_Group");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE CS_Entity_ID =@EntityID ");
                strSQL.AppendLine(" AND Group_ID IN ");
                strSQL.AppendLine(" ( SELECT LSG_Group_Id FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Segment_Group_Map WITH(NOLOCK) ");
                strSQL.AppendLine("WHERE LSG_LoginId = @LoginID");
                strSQL.AppendLine(" AND LSG_Entity_ID = @EntityID   ");
                if (strMode == "CHECKER")
                {
                    // deleted_YN IS NULL is listed explicitly because <> 'Y' alone is not true for
                    // NULL, which would hide newly inserted rows that never had the column set.
                    strSQL.AppendLine(" AND verified_by is NULL  and (deleted_YN <> 'Y' or deleted_YN is null)");                   
                }
                strSQL.AppendLine("  )	AND  Customer_Segment_Group  <> '' ");
                Params[0] = DatAccess.GetINParameter("@EntityID", strEntity_ID, DbType.String);
                Params[1] = DatAccess.GetINParameter("@LoginID", strLogin_ID, DbType.String);
                Params[2] = DatAccess.GetINParameter("@UserID", UserID, DbType.String);
                return DatAccess.GetDataTable(strSQL.ToString(), Params);

            }
            catch (Exception _odbEx)
            {
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
                // Unlike the sibling readers, strSQL is not reset here, so it keeps this query
                // text after the call.
                DatAccess = null;
                Params = null;
            }
        }

        /// <summary>
        /// Returns the entity's segments that have no map row for the login and entity in any
        /// state, pending, verified or marked deleted, so a group already requested is not offered
        /// again.
        /// </summary>
        internal DataTable DB_Get_UnMappedSegmentGroups(String strLogin_ID, String strEntity_ID, String UserID)
        {
            IFINIQDBAccess DatAccess = null;
            IDbDataParameter[] Params = null;
            try
            {
                DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                Params = new IDbDataParameter[3];
                strSQL = new StringBuilder();

                strSQL.AppendLine("SELECT Group_id,Group_Name,Customer_Segment_Group");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE CS_Entity_ID =@EntityID ");
                // If the subquery yields any NULL LSG_Group_Id, NOT IN is never true and the
                // result comes back empty.
                strSQL.AppendLine(" AND Group_ID NOT IN ");
                strSQL.AppendLine(" ( SELECT LSG_Group_Id FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Segment_Group_Map WITH(NOLOCK) ");
                strSQL.AppendLine("WHERE LSG_LoginId = @LoginID");
                strSQL.AppendLine(" AND LSG_Entity_ID = @EntityID ) ");
                // Both checks together drop segments whose group text is NULL or empty.
                strSQL.AppendLine("  AND Customer_Segment_Group IS NOT NULL ");
                strSQL.AppendLine("  	AND  Customer_Segment_Group  <> '' ");

                Params[0] = DatAccess.GetINParameter("@EntityID", strEntity_ID, DbType.String);
                Params[1] = DatAccess.GetINParameter("@LoginID", strLogin_ID, DbType.String);
                Params[2] = DatAccess.GetINParameter("@UserID", UserID, DbType.String);
                return DatAccess.GetDataTable(strSQL.ToString(), Params);

            }
            catch (Exception _odbEx)
            {
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
                DatAccess = null;
                Params = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Database method to get all customer segments
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_Get_AllSegments()
        {
            try
            {
                // No parameters, so the overload of GetDataTable that takes only the SQL text is
                // used.
                IFINIQDBAccess DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                strSQL = new StringBuilder();

                strSQL.AppendLine(" SELECT Customer_Segment_Group ");
                strSQL.AppendLine(" ,Group_Name  ");
                strSQL.AppendLine(" ,Group_ID ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment WITH(NOLOCK) ");
                // Grouping on all three selected columns collapses duplicate rows, acting as
                // DISTINCT; the result is ordered by the group text.
                strSQL.AppendLine(" GROUP BY Customer_Segment_Group ,Group_Name, Group_ID ");
                strSQL.AppendLine(" ORDER BY  Customer_Segment_group ASC ");

                return DatAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception _odbEx)
            {
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
                
            }
        }

        /// <summary>
        /// Database method to get users list
        /// </summary>
        /// <param name="UserEntityId"></param>
        /// <returns></returns>
        internal DataTable DB_Get_ALLUsersFor_Checker(long UserEntityId)
        {
            try
            {
                // Lists active logins in one entity with role APPLICATION that have checker work
                // pending in either mapping table.
                IFINIQDBAccess DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                strSQL.AppendLine("	SELECT DISTINCT L_Id AS [Users]	");
                strSQL.AppendLine("	,Host ");
                strSQL.AppendLine("	FROM "+ PELRORIO_DBN.Instance().CommonDBName + "..LOGIN L ");
                strSQL.AppendLine("	WITH (NOLOCK) ");
                strSQL.AppendLine("	, "+ PELRORIO_DBN.Instance().CommonDBName + "..Users U ");
                strSQL.AppendLine("	WITH (NOLOCK) ");
                // Derived table LSMI: segment rows with no verified_At and not marked deleted,
                // united with staff indicator rows having verified_YN 'N' and no deleted_YN.
                strSQL.AppendLine("	,( ");
                strSQL.AppendLine("	SELECT DISTINCT (LSG_LoginID) ");
                strSQL.AppendLine("	,LSG_Entity_ID ");
                strSQL.AppendLine("	FROM "+ PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Segment_Group_Map LSM ");
                strSQL.AppendLine("	WITH (NOLOCK) ");
                strSQL.AppendLine("	WHERE LSM.verified_At IS NULL ");
                strSQL.AppendLine("	AND ( ");
                strSQL.AppendLine("	LSM.deleted_YN IS NULL ");
                strSQL.AppendLine("	OR LSM.deleted_YN <> 'Y' ");
                strSQL.AppendLine("	) ");
                // In a UNION the column names come from the first SELECT, so the staff indicator
                // login ids are also reached as LSMI.LSG_LoginID in the outer WHERE; UNION also
                // removes duplicates, so a login pending in both tables appears once.
                strSQL.AppendLine("	UNION SELECT DISTINCT (LSI_LoginID)	");
                strSQL.AppendLine("	,LSI_Entity_ID ");
                strSQL.AppendLine("	FROM "+ PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Staff_Indicator_Map LSI ");
                strSQL.AppendLine("	WITH (NOLOCK) ");
                // deleted_YN IS NULL here, rather than 'N', keeps pending unmap requests out of
                // this list; those show in DB_Get_ALLUsersFor_Checker_DeletionTab.
                strSQL.AppendLine("	WHERE (LSI.verified_YN = 'N'and LSI.deleted_YN is NULL)	");
                strSQL.AppendLine("	) LSMI	");
                strSQL.AppendLine("	WHERE Active = 1 ");
                // Upper makes the role match independent of stored case and of the column
                // collation.
                strSQL.AppendLine("	AND Upper(ROLE) = 'APPLICATION'	");
                // The comma joins are filtered here: each login is linked to its user row and to
                // its pending-work row.
                strSQL.AppendLine("	AND L.U_Id = U.U_Id	");
                strSQL.AppendLine("	AND LSMI.LSG_LoginID = l.L_Id ");
                // The entity id is appended as digits, for example 12 gives "Login_Entity_Id =12";
                // a long can only produce digits and an optional minus sign.
                strSQL.AppendLine("	AND Login_Entity_Id ="+UserEntityId.ToString()+" ");
                strSQL.AppendLine("	ORDER BY L_Id	");


                return DatAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception _odbEx)
            {
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// Same login list as DB_Get_ALLUsersFor_Checker, but the pending work counted is deletion:
        /// segment rows with deleted_YN 'Y', and staff indicator rows that are verified and carry
        /// deleted_YN 'N'.
        /// </summary>
        internal DataTable DB_Get_ALLUsersFor_Checker_DeletionTab(long UserEntityId)
        {
            IFINIQDBAccess DatAccess = null;
            try
            {
                DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                strSQL.AppendLine("	SELECT DISTINCT L_Id AS [Users]	");
                strSQL.AppendLine("	,Host	");
                strSQL.AppendLine("	FROM "+ PELRORIO_DBN.Instance().CommonDBName + "..LOGIN L	WITH (NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Users U WITH (NOLOCK),");
                strSQL.AppendLine("	(SELECT DISTINCT (LSG_LoginID)	");
                strSQL.AppendLine("	,LSG_Entity_ID	");
                strSQL.AppendLine("	FROM "+ PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Segment_Group_Map LSM	WITH (NOLOCK)  ");
                // deleted_YN 'Y' is the mark written by the maker unmap path of DB_MapUnmap.
                strSQL.AppendLine("	WHERE LSM.deleted_YN = 'Y' ");
                strSQL.AppendLine("	UNION ");
                strSQL.AppendLine("	SELECT DISTINCT (LSI_LoginID) ");
                strSQL.AppendLine("	,LSI_Entity_ID ");
                strSQL.AppendLine("	FROM "+ PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Staff_Indicator_Map LSI WITH (NOLOCK)");
                // These two conditions match what the CHECKER and UNMAPPING filter of
                // DB_Get_LoginIDs shows for one login.
                strSQL.AppendLine("	WHERE LSI.deleted_YN = 'N'	");
                strSQL.AppendLine("	AND lsi.verified_YN = 'Y')LSMI	");
                strSQL.AppendLine("	WHERE Active = 1 ");
                strSQL.AppendLine("	AND Upper(ROLE) = 'APPLICATION'	");
                strSQL.AppendLine("	AND L.U_Id = U.U_Id	");
                strSQL.AppendLine("	AND LSMI.LSG_LoginID = l.L_Id	");
                // The entity id is appended as its decimal digits, as in the other user list.
                strSQL.AppendLine("	AND Login_Entity_Id =" + UserEntityId.ToString() + " ");
                strSQL.AppendLine("	ORDER BY L_Id	");
                return DatAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception _odbEx)
            {
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
                DatAccess = null;
                strSQL = null;
            }
        }



        /// <summary>
        /// Returns created_by of the segment map row matching the login, taken from the UserID
        /// argument, and the group text.
        /// </summary>
        internal string DB_Get_CreatedBy(string UserID, string LoginId, string GroupName)
        {
            IFINIQDBAccess DatAccess = null;
            try
            {
                DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQL = new StringBuilder();


                strSQL.AppendLine(" SELECT created_by ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Segment_Group_Map WITH(NOLOCK) ");
                // Both values go through SqlText, so a value such as ab'c is written as 'ab''c'
                // inside the literal.
                strSQL.AppendLine(" where LSG_LoginID = '" + SqlText(UserID) + "' And Customer_Segment_Group = '" + SqlText(GroupName) + "' ");

                return DatAccess.ExecuteStringScalar(strSQL.ToString(), "");

            }
            catch (Exception _odbEx)
            {
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
                DatAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns updated_by from the staff indicator map of the login passed as UserID.
        /// </summary>
        internal string DB_Get_SIUpdatedBy(string UserID, string LoginId)
        {
            try
            {
                IFINIQDBAccess DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQL = new StringBuilder();

                strSQL.AppendLine(" SELECT updated_by ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Staff_Indicator_Map WITH(NOLOCK) ");
                // The maker map path inserts one row per indicator for a login, and the query has
                // no ORDER BY, so the query text does not fix which row's value is returned.
                strSQL.AppendLine(" where LSI_LoginID = '" + SqlText(UserID) + "'");

                return DatAccess.ExecuteStringScalar(strSQL.ToString(), "");

            }
            catch (Exception _odbEx)
            {
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
                
                strSQL = null;
            }
        }

        /// <summary>
        /// Dispatches on Mode and strMode: MAP with MAKER inserts unverified rows, MAP with CHECKER
        /// verifies them, and any other Mode with CHECKER deletes marked rows while with MAKER it
        /// marks rows for deletion. strMode is compared in upper case.
        /// </summary>
        internal bool DB_MapUnmap(MapUnmapMode Mode, LoginSegmentGroupMapDC[] objloginSegmentGroupMap, string strMode)
        {
            IFINIQDBAccess DatAccess = null;         
            try
            {
                // The statements below name Login_Segment_Group_Map without a database prefix,
                // unlike the reads above.
                DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                if (Mode == MapUnmapMode.MAP)
                {
                    if (strMode.ToUpper().ToString() == "MAKER")
                    {
                        // One INSERT per element goes into a single batch; an empty array produces
                        // an empty batch text.
                        for (int i = 0; i <= objloginSegmentGroupMap.Length - 1; i++)
                        {
                            strSQL.AppendLine("INSERT INTO Login_Segment_Group_Map WITH(ROWLOCK)");
                            strSQL.AppendLine("( LSG_LoginID ");
                            strSQL.AppendLine(" ,LSG_Group_Id");
                            strSQL.AppendLine(" ,LSG_Entity_ID");
                            strSQL.AppendLine(",Customer_Segment_Group,created_by,created_At,verified_by,verified_At) ");
                            strSQL.AppendLine("VALUES ( ");
                            strSQL.AppendLine(" '" + SqlText(objloginSegmentGroupMap[i].LSG_LoginID) + "'");
                            // Group and entity ids are appended as bare values, without quotes and
                            // without SqlText.
                            strSQL.AppendLine(", " + objloginSegmentGroupMap[i].LSG_Group_Id);
                            strSQL.AppendLine(", " + objloginSegmentGroupMap[i].LSG_Entity_ID);
                            strSQL.AppendLine(", '" + SqlText(objloginSegmentGroupMap[i].Customer_Segment_Group) + "'");
                            strSQL.AppendLine(",'" + SqlText(objloginSegmentGroupMap[i].created_by) + "'");
                            strSQL.AppendLine(", '" + SqlText(objloginSegmentGroupMap[i].created_At) + "'");
                            // verified_by and verified_At start as NULL, which is what the checker
                            // filters in DB_Get_MappedSegmentGroups and
                            // DB_Get_MappedSegmentGroups_Verify look for.
                            strSQL.AppendLine(", NULL");
                            strSQL.AppendLine(", NULL");
                            strSQL.AppendLine(");");
                        }

                        // The transaction starts only after the whole batch is built; if
                        // ExecuteSQL returns false, the batch is rolled back and the method
                        // returns false.
                        DatAccess.BeginTransaction(OnErrorAction.RollBack);
                        if (DatAccess.ExecuteSQL(strSQL.ToString()))
                        {
                            DatAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            DatAccess.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else if (strMode.ToUpper().ToString() == "CHECKER")
                    {
                        for (int i = 0; i <= objloginSegmentGroupMap.Length - 1; i++)
                        {
                            strSQL.AppendLine("UPDATE Login_Segment_Group_Map WITH(ROWLOCK)");
                            // Records the checker and time and sets verified_YN 'Y'.
                            strSQL.AppendLine("SET verified_by = '" + SqlText(objloginSegmentGroupMap[i].verified_by) + "',verified_At = '" + SqlText(objloginSegmentGroupMap[i].verified_At) + "',verified_YN='Y' ");
                            // Matched by login and group only, so rows of that login and group in
                            // every entity are verified together.
                            strSQL.AppendLine("where LSG_LoginID = '" + SqlText(objloginSegmentGroupMap[i].LSG_LoginID) + "' AND LSG_Group_Id='" + objloginSegmentGroupMap[i].LSG_Group_Id + "' ");
                        }
                        DatAccess.BeginTransaction(OnErrorAction.RollBack);

                       
                        if (DatAccess.ExecuteSQL(strSQL.ToString()))
                        {
                            DatAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            DatAccess.RollBackTransaction(true);
                            return false;
                        }
                    }

                }
                else
                {
                    if (strMode.ToUpper().ToString() == "CHECKER")
                    {
                        for (int i = 0; i <= objloginSegmentGroupMap.Length - 1; i++)
                        {
                            // Removes the row only when it is marked deleted or has no deleted_YN;
                            // a row set to 'N' by DB_RejectUnmap is kept.
                            strSQL.AppendLine("DELETE FROM Login_Segment_Group_Map WITH(ROWLOCK) ");
                            strSQL.AppendLine("WHERE  LSG_LoginID = '" + SqlText(objloginSegmentGroupMap[i].LSG_LoginID) + "'");
                            strSQL.AppendLine("AND LSG_Group_Id = " + objloginSegmentGroupMap[i].LSG_Group_Id);
                            strSQL.AppendLine("AND LSG_Entity_ID = " + objloginSegmentGroupMap[i].LSG_Entity_ID);
                            strSQL.AppendLine("AND (deleted_YN = 'Y' or deleted_YN is null)");
                            strSQL.AppendLine(";");
                        }

                        // All deletes commit together or are rolled back together when ExecuteSQL
                        // returns false.
                        DatAccess.BeginTransaction(OnErrorAction.RollBack);
                        if (DatAccess.ExecuteSQL(strSQL.ToString()))
                        {
                            DatAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            DatAccess.RollBackTransaction(true);
                            return false;
                        }
                    
                    }
                    else if (strMode.ToUpper().ToString() == "MAKER")
                    {
                        for (int i = 0; i <= objloginSegmentGroupMap.Length - 1; i++)
                        {
                            // The maker does not delete; marking deleted_YN 'Y' places the row in
                            // the checker's deletion views until it is deleted above or reset by
                            // DB_RejectUnmap.
                            strSQL.AppendLine("UPDATE Login_Segment_Group_Map WITH(ROWLOCK)");
                            strSQL.AppendLine("SET deleted_YN='Y' ");
                            strSQL.AppendLine("where LSG_LoginID = '" + SqlText(objloginSegmentGroupMap[i].LSG_LoginID) + "' AND LSG_Group_Id='" + objloginSegmentGroupMap[i].LSG_Group_Id + "' ");

                        }

                        DatAccess.BeginTransaction(OnErrorAction.RollBack);
                        if (DatAccess.ExecuteSQL(strSQL.ToString()))
                        {
                            DatAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            DatAccess.RollBackTransaction(true);
                            return false;
                        }
                    }

                }
                 
                // Reached only when strMode is neither MAKER nor CHECKER; it returns true without
                // running any SQL.
                return true;

            }
            catch (Exception _odbEx)
            {
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
                DatAccess = null;
                strSQL = null;
            }
        }

        internal bool DB_Unmap_StfInd_Request(LoginStaffIndicatorMapDC[] objStaffIndicatorMap, string StrMode)
        {
            IFINIQDBAccess DatAccess = null;
              // Created outside the try, so this method's builder exists before the accessor is
              // requested.
              strSQL = new StringBuilder();
            bool blnresult = false;
            try
            {
                DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               


                // Trim means values such as " maker " also match here, unlike the other write
                // methods.
                if (StrMode.ToUpper().Trim() == "MAKER")
                {
                    // Each pass appends its statement to the same builder and then runs the whole
                    // text, so pass i runs statements 0 through i; with two elements the first
                    // transaction runs one UPDATE and the second runs both. blnresult keeps only
                    // the last pass's outcome.
                    for (int i = 0; i <= objStaffIndicatorMap.Length - 1; i++)
                    {
                        strSQL.AppendLine("UPDATE Login_Staff_Indicator_Map WITH(ROWLOCK)");
                        // deleted_YN 'N' marks an unmap request, picked up by DB_Get_LoginIDs with
                        // CHECKER and UNMAPPING and by DB_Get_ALLUsersFor_Checker_DeletionTab.
                        strSQL.AppendLine(" SET deleted_YN = 'N',updated_by='" + SqlText(objStaffIndicatorMap[i].updated_by) + "'");
                        strSQL.AppendLine(" where LSI_LoginID = '" + SqlText(objStaffIndicatorMap[i].LSI_LoginID) + "' AND LSI_Group_Id='" + objStaffIndicatorMap[i].LSI_Group_Id + "' ");

                    
                        DatAccess.BeginTransaction(OnErrorAction.RollBack);
                        if (DatAccess.ExecuteSQL(strSQL.ToString()))
                        {
                            DatAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            blnresult = true;

                        }
                        else
                        {
                            DatAccess.RollBackTransaction(true);
                            blnresult = false;
                        }
                    }
                 
                }
                else if (StrMode.ToUpper().Trim() == "CHECKER")
                {
                    for (int i = 0; i <= objStaffIndicatorMap.Length - 1; i++)
                    {
                        strSQL.AppendLine("UPDATE Login_Staff_Indicator_Map WITH(ROWLOCK)");
                        // The checker sets deleted_YN 'Y' and verified_YN back to 'N'.
                        strSQL.AppendLine("SET deleted_YN = 'Y',verified_YN = 'N' ");
                        strSQL.AppendLine("where LSI_LoginID = '" + SqlText(objStaffIndicatorMap[i].LSI_LoginID) + "' AND LSI_Group_Id='" + objStaffIndicatorMap[i].LSI_Group_Id + "' ");

                        DatAccess.BeginTransaction(OnErrorAction.RollBack);
                        if (DatAccess.ExecuteSQL(strSQL.ToString()))
                        {
                            DatAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            blnresult = true;
                        }
                        else
                        {
                            DatAccess.RollBackTransaction(true);
                            blnresult = false;
                        }
                    }
                }

                  // false for an empty array or a mode other than MAKER or CHECKER.
                  return blnresult;

            }
            catch (Exception _odbEx)
            {
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
                DatAccess = null;
            }
        }



        internal bool DB_MapUnmap_StfInd(MapUnmapMode Mode, LoginStaffIndicatorMapDC[] objStaffIndicatorMap, string strMode)
        {
            IFINIQDBAccess DatAccess = null;
            try
            {
                DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL1 = new StringBuilder();
                strSQL2 = new StringBuilder();
                
                // Both tables are replaced by query results below before they are read.
                DataTable dtStaffIndicators = new DataTable();
             
                System.Data.DataTable dtSI = new System.Data.DataTable();

                // Same lookup as DB_Get_StaffIndicators; each row's CommonData_ID and Data_Value
                // seed a new map row in the insert branch.
                strSQL1.AppendLine(" SELECT Data_Type,Data_Value,Misc1,CommonData_ID");
                strSQL1.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK) ");
                strSQL1.AppendLine(" where Data_Type ='StaffIndicators' and Data_Value in ('M','N','S')");
                strSQL1.AppendLine(" order by data_value ");
                // Runs before the mode branches and outside the transaction, so it executes for
                // every Mode and strMode.
                dtStaffIndicators = DatAccess.GetDataTable(strSQL1.ToString());
                if (Mode == MapUnmapMode.MAP)
                {
                    if (strMode.ToUpper().ToString() == "MAKER")
                    {
                        // Reads the map rows of every login; the filter by login is applied in
                        // memory on the next line.
                        strSQL2.AppendLine(" SELECT LSI_Id,LSI_LoginID,LSI_Group_Id,Staff_Indicator_Value,created_by,verified_by,verified_YN");
                        strSQL2.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Staff_Indicator_Map WITH(NOLOCK) ");
                        dtSI = DatAccess.GetDataTable(strSQL2.ToString());
                        // Only the first element's login is checked; an empty array throws
                        // IndexOutOfRangeException here, which is logged and rethrown. Doubling
                        // the quote also suits the DataTable filter syntax, which escapes a quote
                        // the same way.
                        if (dtSI.Select("LSI_LoginID = '" + SqlText(objStaffIndicatorMap[0].LSI_LoginID) + "'").Length > 0)
                        {
                            // The login already has rows: each requested value's row moves from
                            // NULL to verified_YN 'N', pending verification, while rows already
                            // 'N' or 'Y' stay unchanged.
                            for (int i = 0; i <= objStaffIndicatorMap.Length - 1; i++)
                            {
                                strSQL.AppendLine(" update Login_Staff_Indicator_Map with (rowlock) ");
                                strSQL.AppendLine(" set verified_YN='N', updated_by='" + SqlText(objStaffIndicatorMap[i].updated_by) + "' ");
                                strSQL.AppendLine(" where LSI_LoginID='" + SqlText(objStaffIndicatorMap[i].LSI_LoginID) + "' ");
                                strSQL.AppendLine(" and Staff_Indicator_Value='" + SqlText(objStaffIndicatorMap[i].Staff_Indicator_Value) + "' ");
                                strSQL.AppendLine(" and verified_YN is null ");
                            }
                        }
                        else
                        {

                            // The login has no rows: one row is inserted per lookup indicator
                            // rather than per element, all using the login, entity and audit
                            // fields of element 0.
                            for (int i = 0; i <= dtStaffIndicators.Rows.Count - 1; i++)
                            {
                                strSQL.AppendLine("INSERT INTO Login_Staff_Indicator_Map WITH(ROWLOCK)");
                                strSQL.AppendLine("( LSI_LoginID ");
                                strSQL.AppendLine(" ,LSI_Group_Id");
                                strSQL.AppendLine(" ,LSI_Entity_ID");
                                strSQL.AppendLine(",Staff_Indicator_Value,created_by,created_At,updated_by,verified_by,verified_At,verified_YN) ");
                                strSQL.AppendLine(" VALUES ( ");
                                strSQL.AppendLine(" '" + SqlText(objStaffIndicatorMap[0].LSI_LoginID) + "'");
                                // LSI_Group_Id takes the CommonData_ID of the lookup row.
                                strSQL.AppendLine(", " + dtStaffIndicators.Rows[i]["commonData_Id"]);
                                strSQL.AppendLine(", " + objStaffIndicatorMap[0].LSI_Entity_ID);
                                // Staff_Indicator_Value takes the lookup Data_Value, appended
                                // without SqlText.
                                strSQL.AppendLine(",'" + dtStaffIndicators.Rows[i]["Data_Value"] + "'");
                                strSQL.AppendLine(",'" + SqlText(objStaffIndicatorMap[0].created_by) + "'");
                                strSQL.AppendLine(",'" + SqlText(objStaffIndicatorMap[0].created_At) + "'");
                                strSQL.AppendLine(",'" + SqlText(objStaffIndicatorMap[0].updated_by) + "'");
                                strSQL.AppendLine(", NULL");
                                strSQL.AppendLine(", NULL");
                                // verified_YN becomes 'N' for indicators named by any element,
                                // compared after trimming both sides, and NULL for the rest; if
                                // the lookup returns three rows and the request names one value,
                                // one row starts pending and two start NULL. An element whose
                                // Staff_Indicator_Value is null throws here.
                                if (Array.FindAll(objStaffIndicatorMap, (LoginStaffIndicatorMapDC x) => x.Staff_Indicator_Value.Trim() == dtStaffIndicators.Rows[i]["Data_Value"].ToString().Trim()).Length > 0)
                                {
                                    strSQL.AppendLine(", 'N'");
                                }
                                else
                                {
                                    strSQL.AppendLine(", NULL");
                                }
                                strSQL.AppendLine(");");
                               
                            }
                        }

                        // Updates or inserts run as one batch in one transaction.
                        DatAccess.BeginTransaction(OnErrorAction.RollBack);
                        if (DatAccess.ExecuteSQL(strSQL.ToString()))
                        {
                            DatAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            DatAccess.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else if (strMode.ToUpper().ToString() == "CHECKER")
                    {
                        for (int i = 0; i <= objStaffIndicatorMap.Length - 1; i++)
                        {
                            strSQL.AppendLine("UPDATE Login_Staff_Indicator_Map WITH(ROWLOCK)");
                            // The checker verify sets verifier, time and verified_YN 'Y', matched
                            // by login and group.
                            strSQL.AppendLine("SET verified_by = '" + SqlText(objStaffIndicatorMap[i].verified_by) + "',verified_At = '" + SqlText(objStaffIndicatorMap[i].verified_At) + "',verified_YN='Y' ");
                            strSQL.AppendLine("where LSI_LoginID = '" + SqlText(objStaffIndicatorMap[i].LSI_LoginID) + "' AND LSI_Group_Id='" + objStaffIndicatorMap[i].LSI_Group_Id + "' ");
                        }
                        DatAccess.BeginTransaction(OnErrorAction.RollBack);


                        if (DatAccess.ExecuteSQL(strSQL.ToString()))
                        {
                            DatAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            DatAccess.RollBackTransaction(true);
                            return false;
                        }
                    }

                }
                else
                {
                    if (strMode.ToUpper().ToString() == "CHECKER")
                    {
                        for (int i = 0; i <= objStaffIndicatorMap.Length - 1; i++)
                        {
                            strSQL.AppendLine("UPDATE Login_Staff_Indicator_Map WITH(ROWLOCK)");
                            // This checker branch writes verified_YN 'Y' and deleted_YN 'N' and
                            // deletes no rows.
                            strSQL.AppendLine("SET verified_by = '" + SqlText(objStaffIndicatorMap[i].verified_by) + "',verified_At = '" + SqlText(objStaffIndicatorMap[i].verified_At) + "',verified_YN='Y' ");
                            strSQL.AppendLine(", deleted_YN='N' ");
                            strSQL.AppendLine("where LSI_LoginID = '" + SqlText(objStaffIndicatorMap[i].LSI_LoginID) + "' AND LSI_Group_Id='" + objStaffIndicatorMap[i].LSI_Group_Id + "' ");

                        }
                        DatAccess.BeginTransaction(OnErrorAction.RollBack);
                        if (DatAccess.ExecuteSQL(strSQL.ToString()))
                        {
                            DatAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            DatAccess.RollBackTransaction(true);
                            return false;
                        }

                    }
                    else if (strMode.ToUpper().ToString() == "MAKER")
                    {
                        for (int i = 0; i <= objStaffIndicatorMap.Length - 1; i++)
                        {
                            strSQL.AppendLine("UPDATE Login_Staff_Indicator_Map WITH(ROWLOCK)");
                            // The maker unmap marks deleted_YN 'Y' for each login and group pair.
                            strSQL.AppendLine("SET deleted_YN='Y' ");
                            strSQL.AppendLine("where LSI_LoginID = '" + SqlText(objStaffIndicatorMap[i].LSI_LoginID) + "' AND LSI_Group_Id='" + objStaffIndicatorMap[i].LSI_Group_Id + "' ");

                        }
                        DatAccess.BeginTransaction(OnErrorAction.RollBack);
                        if (DatAccess.ExecuteSQL(strSQL.ToString()))
                        {
                            DatAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            DatAccess.RollBackTransaction(true);
                            return false;
                        }
                    }

                }

                // Reached when strMode is neither MAKER nor CHECKER; only the lookup query has
                // run, and true is returned.
                return true;

            }
            catch (Exception _odbEx)
            {
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
                DatAccess = null;
                
            }
        }



        /// <summary>
        /// Rejects pending staff indicator mappings by recording the checker and resetting
        /// verified_YN to NULL.
        /// </summary>
        internal bool DB_RejectSIMapping(LoginStaffIndicatorMapDC[] objStaffIndicatorMap)
        {
            IFINIQDBAccess DatAccess = null;
            try
            {
                DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                for (int i = 0; i <= objStaffIndicatorMap.Length - 1; i++)
                {
                    strSQL.AppendLine("UPDATE Login_Staff_Indicator_Map WITH(ROWLOCK)");
                    // With verified_YN back to NULL, a later maker map request can set the row to
                    // 'N' again through DB_MapUnmap_StfInd.
                    strSQL.AppendLine("SET verified_by = '" + SqlText(objStaffIndicatorMap[i].verified_by) + "',verified_At = '" + SqlText(objStaffIndicatorMap[i].verified_At) + "',verified_YN=null ");
                    strSQL.AppendLine("where LSI_LoginID = '" + SqlText(objStaffIndicatorMap[i].LSI_LoginID) + "' AND LSI_Group_Id='" + objStaffIndicatorMap[i].LSI_Group_Id + "'  ");
                    // Matching on the value as well as login and group limits the change to the
                    // rejected indicator rows.
                    strSQL.AppendLine(" AND Staff_Indicator_Value ='" + SqlText(objStaffIndicatorMap[i].Staff_Indicator_Value) + "'");
                }


                DatAccess.BeginTransaction(OnErrorAction.RollBack);
                if (DatAccess.ExecuteSQL(strSQL.ToString()))
                {
                    DatAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    DatAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception _odbEx)
            {
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
                DatAccess = null;
                
            }
        }

        /// <summary>
        /// Rejects staff indicator unmap requests by clearing deleted_YN while leaving verified_YN
        /// as it is.
        /// </summary>
        internal bool DB_RejectSIUnMapping(LoginStaffIndicatorMapDC[] objStaffIndicatorMap)
        {
            IFINIQDBAccess DatAccess = null;
            try
            {
                DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                for (int i = 0; i <= objStaffIndicatorMap.Length - 1; i++)
                {
                    strSQL.AppendLine("UPDATE Login_Staff_Indicator_Map WITH(ROWLOCK)");
                    // With deleted_YN NULL the row no longer meets the deleted_YN 'N' filters of
                    // DB_Get_LoginIDs and DB_Get_ALLUsersFor_Checker_DeletionTab.
                    strSQL.AppendLine("SET verified_by = '" + SqlText(objStaffIndicatorMap[i].verified_by) + "',verified_At = '" + SqlText(objStaffIndicatorMap[i].verified_At) + "',deleted_YN=null ");
                    strSQL.AppendLine("where LSI_LoginID = '" + SqlText(objStaffIndicatorMap[i].LSI_LoginID) + "' AND LSI_Group_Id='" + objStaffIndicatorMap[i].LSI_Group_Id + "'  ");
                    strSQL.AppendLine(" AND Staff_Indicator_Value ='" + SqlText(objStaffIndicatorMap[i].Staff_Indicator_Value) + "'");
                }


                DatAccess.BeginTransaction(OnErrorAction.RollBack);
                if (DatAccess.ExecuteSQL(strSQL.ToString()))
                {
                    DatAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    DatAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception _odbEx)
            {
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
                DatAccess = null;
                
            }
        }

        /// <summary>
        /// Rejects segment group unmap requests: the row stays, marked not deleted and verified by
        /// the checker.
        /// </summary>
        internal bool DB_RejectUnmap(LoginSegmentGroupMapDC[] objloginSegmentGroupMap)
        {
            IFINIQDBAccess DatAccess = null;
            try
            {
                DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                for (int i = 0; i <= objloginSegmentGroupMap.Length - 1; i++)
                {
                    strSQL.AppendLine("UPDATE Login_Segment_Group_Map WITH(ROWLOCK)");
                    // deleted_YN 'N' keeps the checker delete path of DB_MapUnmap from removing
                    // this row later, since that path requires 'Y' or NULL.
                    strSQL.AppendLine("SET deleted_YN='N',verified_by = '" + SqlText(objloginSegmentGroupMap[i].verified_by) + "',verified_At = '" + SqlText(objloginSegmentGroupMap[i].verified_At) + "',verified_YN='Y' ");
                    strSQL.AppendLine("where LSG_LoginID = '" + SqlText(objloginSegmentGroupMap[i].LSG_LoginID) + "' AND LSG_Group_Id='" + objloginSegmentGroupMap[i].LSG_Group_Id + "' ");
                }


                DatAccess.BeginTransaction(OnErrorAction.RollBack);
                if (DatAccess.ExecuteSQL(strSQL.ToString()))
                {
                    DatAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    DatAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception _odbEx)
            {
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
                DatAccess = null;
                
            }
        }

        /// <summary>
        /// Rejects new segment group mappings by deleting rows that were never verified and never
        /// marked deleted.
        /// </summary>
        internal bool DB_RejectVerify(LoginSegmentGroupMapDC[] objloginSegmentGroupMap, string strMode)
        {
            IFINIQDBAccess DatAccess = null;
            try
            {
                DatAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                for (int i = 0; i <= objloginSegmentGroupMap.Length - 1; i++)
                {
                    strSQL.AppendLine("DELETE FROM Login_Segment_Group_Map WITH(ROWLOCK) ");
                    strSQL.AppendLine("WHERE  LSG_LoginID = '" + SqlText(objloginSegmentGroupMap[i].LSG_LoginID) + "'");
                    strSQL.AppendLine("AND LSG_Group_Id = " + objloginSegmentGroupMap[i].LSG_Group_Id);
                    strSQL.AppendLine("AND LSG_Entity_ID = " + objloginSegmentGroupMap[i].LSG_Entity_ID);
                    // The maker insert in DB_MapUnmap does not set verified_YN or deleted_YN, so
                    // both conditions select rows still in that state.
                    strSQL.AppendLine("AND verified_YN is null AND deleted_YN is null ");
                    strSQL.AppendLine(";");
                }

                // All deletes are committed together or rolled back together when ExecuteSQL
                // returns false.
                DatAccess.BeginTransaction(OnErrorAction.RollBack);
                if (DatAccess.ExecuteSQL(strSQL.ToString()))
                {
                    DatAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    DatAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception _odbEx)
            {
                oLogger.LogErrorMessage(_odbEx.ToString());
                throw _odbEx;
            }
            finally
            {
                DatAccess = null;
                
            }
        }

        /// <summary>
        /// Escapes a value for use inside a quoted SQL literal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Convert.ToString turns a null object into an empty string, and every single quote is
            // doubled, so ab'c becomes ab''c, ready to sit between the quotes the callers add.
            return Convert.ToString(value).Replace("'", "''");
        }
        #endregion
    }
    #endregion
}
