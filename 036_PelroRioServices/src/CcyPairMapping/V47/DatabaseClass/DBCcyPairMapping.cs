/*
 * Data access for currency-pair groups and their mapping to entities and deal types: it reads and
 * writes the group master and group mapping tables, and reads the entity master and common-data
 * tables, all in the common database. Most methods get a fresh accessor from the factory, build a
 * SQL string with the database name inlined, bind values as string parameters, and return a
 * DataTable, a bool or an int. Group saves look for a clashing code or name first and report a
 * clash through a ref flag. Group deletes and the active-mapping check take a comma-separated id
 * list. Mapping edits come as separate calls (next id, duplicate check, insert or update, clearing
 * the default flag), and nothing in this class ties them together, so their order is up to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.CcyPairMapping.V47.DatabaseClass
{
    /// <summary>
    /// Holds no connection of its own between calls; the logger passed to the constructor is the
    /// only state every method relies on.
    /// </summary>
    class DBCcyPairMapping
    {
        /// <summary>
        /// Most methods declare a local with this same name, which hides the field inside them.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Read only by DB_Get_TransactionType, which fills it when null and nulls it again in its
        /// finally block; every other method uses its own local accessor.
        /// </summary>
        private IFINIQDBAccess oDBAccessor;
        /// <summary>
        /// Every catch block except the one in DB_Get_TransactionType writes the full exception
        /// text here before returning or rethrowing, so this must be non-null before any query
        /// runs.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Assigned only by CheckGroupMapping; the other parameterised methods build a local list
        /// of the same name instead.
        /// </summary>
        private List<IDbDataParameter> oParams;
        
        #region Constructor Methods

        /// <summary>
        /// CCyPairMapping Constructor.
        /// </summary>
        /// <param name="logger"></param>
        public DBCcyPairMapping(Logger logger)
        {
            // No null check is done here, so a null logger only fails later, inside a catch block,
            // and that would hide the original database error behind a NullReferenceException.
            oLogger = logger;
        }

        /// <summary>
        /// Database FillEntity Method
        /// </summary>
        internal DataTable DBFillEntity()
        {
            // Each call takes its own accessor and builder; the finally block only drops these
            // references and calls nothing on the accessor.
            StringBuilder strSQL = null;
            IFINIQDBAccess oDBAccessor = null;
            

            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("  SELECT Entity_Id ");
                strSQL.AppendLine(",Entity_Code ");
                strSQL.AppendLine(",Entity_Name ");
                // The `db..table` form qualifies the table with the configured database name and
                // the default schema. NOLOCK lets the read skip shared locks, so it may see rows
                // that are not yet committed.
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WITH (NOLOCK) ");
                // Entities whose alias is one of the three listed values are left out of the
                // result.
                strSQL.AppendLine(" WHERE Entity_Alias Not In ('Adm','Aut','Reg') ");
                strSQL.AppendLine(" ORDER BY entity_name");
                return oDBAccessor.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                // The original exception is not attached as InnerException; its stack trace
                // survives only as text inside the new message.
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error in DBFillEntity : " + ex.ToString());
                throw new Exception("Error in DBFillEntity : " + ex.ToString());

            }
            finally
            {
                if (strSQL != null)
                {
                    strSQL = null;
                }
                if (oDBAccessor != null)
                {
                    oDBAccessor = null;
                }
            }
        }

        /// <summary>
        /// Database GetTransactionType Method
        /// </summary>
        public DataTable DB_Get_TransactionType()
        {
            // Unlike the other readers, this method never throws and never logs. Both an empty
            // result and any exception come back as null, so callers have to check for null.
            String strSQL = null;
            try
            {
                // This named table is replaced by the table the accessor returns, so the name
                // "TransactionType" is not carried onto the result.
                DataTable dTable = new DataTable("TransactionType");
                // The field is reset to null in finally, so this branch runs on every call and a
                // new accessor is fetched each time.
                if (oDBAccessor == null)
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = "SELECT DISTINCT  data_value as Value ";
                // The filter is a literal in the SQL text, so no parameters are bound. DISTINCT
                // with the alias Value gives one column with each transaction-type value listed
                // once, in ascending order.
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (NOLOCK) WHERE Data_Type='FX_TransactionType' Order By data_value ASC";
                dTable = oDBAccessor.GetDataTable(strSQL);
                // If the query finds nothing, the caller gets null rather than an empty table.
                if (dTable.Rows.Count != 0)
                    return dTable;
                else
                    return null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                oDBAccessor = null;
                strSQL = null;
            }
        }
        #endregion

        #region Database Method to Get, Add/Update/Delete Group details

        /// <summary>
        /// Get the details of the Group
        /// </summary>
        /// <returns>Datatable containing the details of the Group</returns>
        internal DataTable Get_CcyGroupDetails()
        {

            StringBuilder strSQL = null;
            IFINIQDBAccess oDBAccessor = null;


            try
            {
            
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                // Returns every group with its audit columns; the update columns may be null for
                // groups that were never edited.
                strSQL.AppendLine("SELECT FCPG_Group_Id,FCPG_Group_Code,FCPG_Group_Name,FCPG_Created_By,FCPG_Created_At,FCPG_Updated_By,FCPG_Updated_At");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_CCy_Pair_Group_Master WITH(NOLOCK)");
                // Ordered by code. DBGetGroupName orders the same table by name instead.
                strSQL.AppendLine("ORDER BY FCPG_Group_Code");

                return oDBAccessor.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error in Get_CcyGroupDetails : " + ex.ToString());
                throw new Exception("Error in Get_CcyGroupDetails : " + ex.ToString());

            }
            finally
            {
                if (strSQL != null)
                {
                    strSQL = null;
                }
                if (oDBAccessor != null)
                {
                    oDBAccessor = null;
                }
            }
        }


        /// <summary>
        /// Method to Save Group Details
        /// </summary>
        /// <param name="GroupCode">Group Code</param>
        /// <param name="GroupName">Group Name</param>
        /// <param name="User">User</param>
        /// <param name="blnAdd">Is Add condition</param>
        /// <param name="blnExists">Current Status</param>
        /// <returns>Bool</returns>
        internal bool Save_CcyGroupDetails(String GroupCode, string GroupName,string User, ref Boolean blnAdd, ref Boolean blnExists)
        {
            StringBuilder strSQL = null;
            IFINIQDBAccess oDBAccessor = null;
            List<IDbDataParameter> oParams = null;
            
           
            try
            {
                
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                oParams = new List<IDbDataParameter>();
                // This first parameter set is used only by the add-mode existence check below. It
                // binds @GroupCode and @GroupName, and the SQL does not reference @User.
                oParams.Add(oDBAccessor.GetINParameter("@GroupCode", GroupCode.ToString(), DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@GroupName", GroupName.ToString(), DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@User", GroupName.ToString(), DbType.String));
                // Add mode rejects the request when any row already has the same code or the same
                // name. For example, adding code "G1" when a group "G1" exists sets blnExists to
                // true and returns false without writing.
                if (blnAdd)
                {
                    strSQL.AppendLine("SELECT FCPG_Group_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_CCy_Pair_Group_Master WITH(NOLOCK)");
                    strSQL.AppendLine("WHERE FCPG_Group_Code IN (@GroupCode) OR FCPG_Group_Name = @GroupName ");
                    // The IN list holds a single parameter, so it matches exactly one code, the
                    // same as an equality test.
                    if (oDBAccessor.GetDataTable(strSQL.ToString(), oParams.ToArray()).Rows.Count > 0)
                    {
                        blnExists = true;
                        return false;
                    }
                }
                else
                {
                    // Edit mode looks only for a different group that already uses the new name.
                    // The group being edited may keep its own name.
                    strSQL.AppendLine("SELECT FCPG_Group_Code,FCPG_Group_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_CCy_Pair_Group_Master WITH (NOLOCK)");
                    strSQL.AppendLine("WHERE FCPG_Group_Code NOT IN (@GroupCode) and FCPG_Group_Name =@GroupName");
                }
                // The SQL still held in strSQL runs here with freshly built parameters. In add
                // mode it is the same code-or-name check again; in edit mode it is the name-clash
                // check just built.
                oParams = new List<IDbDataParameter>();
                oParams.Add(oDBAccessor.GetINParameter("@GroupCode", GroupCode.ToString(), DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@GroupName", GroupName.ToString(), DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@User", User.ToString(), DbType.String));
                if (oDBAccessor.GetDataTable(strSQL.ToString(), oParams.ToArray()).Rows.Count > 0)
                {
                    blnExists = true;
                    return false;
                }
                // The check query is dropped, and a new builder and parameter list are prepared
                // for the write, because the parameter objects above have already been handed to
                // the accessor.
                strSQL = null;
                strSQL = new StringBuilder();
                oParams = new List<IDbDataParameter>();
                oParams.Add(oDBAccessor.GetINParameter("@GroupCode", GroupCode.ToString(), DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@GroupName", GroupName.ToString(), DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@User", User.ToString(), DbType.String));
                // blnAdd is only read, never changed, even though it is passed by ref.
                if (blnAdd)
                {
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..FX_CCy_Pair_Group_Master (");
                    strSQL.AppendLine("FCPG_Group_Code,FCPG_Group_Name,FCPG_Created_By,FCPG_Created_At)");
                    strSQL.AppendLine("VALUES (");
                    strSQL.AppendLine("@GroupCode,");
                    strSQL.AppendLine("@GroupName,");
                    strSQL.AppendLine("@User,");
                    // The creation time comes from the database server clock through getdate(),
                    // not from the application.
                    strSQL.AppendLine("getdate())");
                }
                else
                {
                    strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..FX_CCy_Pair_Group_Master WITH(ROWLOCK)");
                    strSQL.AppendLine("SET FCPG_Group_Name=@GroupName");
                    strSQL.AppendLine(", FCPG_Updated_At=getdate() , FCPG_Updated_By=@User");
                    // Edit mode matches on the code, so a group's code cannot be changed through
                    // this path; only the name and the update audit columns are written.
                    strSQL.AppendLine("WHERE FCPG_Group_Code=@GroupCode");
                }
                // blnExists is cleared only on success. When ExecuteSQL returns false, the method
                // returns false and blnExists keeps the value the caller passed in.
                if (oDBAccessor.ExecuteSQL(strSQL.ToString(), oParams.ToArray()))
                {
                    blnExists = false;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error in Save_CcyGroupDetails : " + ex.ToString());
                // Errors are logged and then rethrown, so a failed save reaches the caller as an
                // exception and not as a false return value.
                throw new Exception("Error in Save_CcyGroupDetails : " + ex.ToString());

            }
            finally
            {
                if (strSQL != null)
                {
                    strSQL = null;
                }
                if (oDBAccessor != null)
                {
                    oDBAccessor = null;
                }
                if (oParams != null)
                {
                    oParams = null;
                }
            }
        }

        /// <summary>
        /// Method to Delete Group Details
        /// </summary>
        /// <param name="sGroupId">List of Group Id</param>
        /// <returns>Bool</returns>
        internal bool Delete_CcyGroupDetails(string sGroupId)
        {
            StringBuilder strSQL = null;
            IFINIQDBAccess oDBAccessor = null;
            List<IDbDataParameter> oParams = null;

          
            try
            {
                // sGroupId is a comma-separated list of numeric ids, for example "3,7,12". It is
                // bound as one string parameter, and the database function Split turns it into the
                // rows matched by IN.
                oParams = new List<IDbDataParameter>();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_CCy_Pair_Group_Master ");
                // Rows in FX_CCy_Pair_Group_Mapping that refer to these groups are not touched by
                // this statement. CheckGroupMapping reports which of the listed groups still have
                // active mappings.
                strSQL.AppendLine("WHERE FCPG_Group_Id IN (select data from Split(@sGroupId, ','))");
                oParams.Add(oDBAccessor.GetINParameter("@sGroupId", sGroupId, DbType.String));
                if (oDBAccessor.ExecuteSQL(strSQL.ToString(), oParams.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Unlike most methods here, a failure is logged and returned as false instead of
                // being rethrown, so callers see the same result for a database error and for an
                // execute that reports failure.
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error in Delete_CcyGroupDetails : " + ex.ToString());
                return false;

            }
            finally
            {
                if (strSQL != null)
                {
                    strSQL = null;
                }
                if (oDBAccessor != null)
                {
                    oDBAccessor = null;
                }
                if (oParams != null)
                {
                    oParams = null;
                }
            }
        }

        /// <summary>
        /// Method to Check whether group is mapped
        /// </summary>
        /// <param name="GroupId">List of Group Id</param>
        /// <returns>Datatable</returns>
        internal DataTable CheckGroupMapping(string GroupId)
        {
            StringBuilder strSQL = null;
            IFINIQDBAccess oDBAccessor = null;

            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The list is stored in the class field, not in a local, and the finally block
                // below nulls that field again.
                oParams = new List<IDbDataParameter>();
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT FXCPM_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_CCy_Pair_Group_Mapping WITH(NOLOCK)");
                // Uses the same comma-separated id format and Split expansion as
                // Delete_CcyGroupDetails, so the same id string can be passed to both.
                strSQL.AppendLine("WHERE FXCPM_FCPG_Group_Id IN (select data from Split(@GroupId, ','))");
                // Only active mappings count. A group whose mappings are all marked 'N' returns no
                // rows here.
                strSQL.AppendLine("AND FXCPM_ActiveYN='Y'");
                oParams.Add(oDBAccessor.GetINParameter("@GroupId", GroupId, DbType.String));
                // The result has one row per active mapping, so a non-empty table means at least
                // one listed group is still in use.
                return oDBAccessor.GetDataTable(strSQL.ToString(), oParams.ToArray());
            }
            catch (Exception ex)
            {
                // The logged and rethrown message carries the text "Get_CcyGroupDetails", so log
                // searches for this method's failures must use that text.
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error in Get_CcyGroupDetails : " + ex.ToString());
                throw new Exception("Error in Get_CcyGroupDetails : " + ex.ToString());

            }
            finally
            {
                if (strSQL != null)
                {
                    strSQL = null;
                }
                if (oDBAccessor != null)
                {
                    oDBAccessor = null;
                }
                if (oParams != null)
                {
                    oParams = null;
                }
            }
        }


        #endregion

        #region CCYPair Transaction-Type mapping Service
        /// <summary>
        /// DBGetTranTypeMappingData - returns data from database 
        /// </summary>
        /// <param name="entityID"></param>
        /// <param name="dealType"></param>
        /// <returns></returns>
        internal DataTable DBGetTranTypeMappingData(string entityID, string dealType)
        {
            StringBuilder strSQL = null;
            IFINIQDBAccess oDBAccessor = null;
            List<IDbDataParameter> oParams = null;
            try
            {
                // Returns every mapping of one entity and deal type, active or not, joined to its
                // group so the group name can be shown.
                oParams = new List<IDbDataParameter>();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT ");
                strSQL.AppendLine(" FM.FCPG_Group_Name");
                strSQL.AppendLine(" ,FX.FXCPM_ActiveYN");
                strSQL.AppendLine(" ,FX.FXCPM_DefaultYN");
                strSQL.AppendLine(" ,FXCPM_CreatedBy");
                strSQL.AppendLine(" ,FXCPM_CreatedAt");
                strSQL.AppendLine(" ,FXCPM_UpdatedBy");
                strSQL.AppendLine(" ,FXCPM_UpdatedAt");
                strSQL.AppendLine(" ,FXCPM_Id");
                strSQL.AppendLine(" ,FXCPM_FCPG_Group_Id");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_CCy_Pair_Group_Mapping FX WITH(NOLOCK) ");
                // With an inner join, a mapping whose group id has no master row is left out of
                // the result.
                strSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..FX_CCy_Pair_Group_Master FM WITH(NOLOCK) ON FX.FXCPM_FCPG_Group_Id = FM.FCPG_Group_Id");
                // Both filters are bound as strings, so the entity id arrives as text and is
                // compared by the database against the column.
                strSQL.AppendLine(" where FX.FXCPM_Entity_ID =@entityID and FX.FXCPM_Deal_Type =@dealType");
                strSQL.AppendLine(" ORDER BY FM.FCPG_Group_Name ");
                oParams.Add(oDBAccessor.GetINParameter("@entityID", entityID, DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@dealType", dealType, DbType.String));


                return oDBAccessor.GetDataTable(strSQL.ToString(), oParams.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error in DBGetTranTypeMappingData : " + ex.ToString());
                throw new Exception("Error in DBGetTranTypeMappingData : " + ex.ToString());
            }
            finally
            {
                if (strSQL != null)
                {
                    strSQL = null;
                }
                if (oDBAccessor != null)
                {
                    oDBAccessor = null;
                }
                if (oParams != null)
                {
                    oParams = null;
                }

            }

        }
        /// <summary>
        /// DBGetGroupName - Returns data
        /// </summary>
        /// <returns></returns>
        internal DataTable DBGetGroupName()
        {
            StringBuilder strSQL = null;
            IFINIQDBAccess oDBAccessor = null;
            
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                // Returns id and name pairs sorted by name, in the shape a pick list needs.
                strSQL.AppendLine("SELECT FCPG_Group_Id");
                strSQL.AppendLine(" ,FCPG_Group_Name");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_CCy_Pair_Group_Master WITH(NOLOCK) ");
                strSQL.AppendLine(" ORDER BY FCPG_Group_Name ASC");
                return oDBAccessor.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error in DBGetGroupName : " + ex.ToString());
                throw new Exception("Error in DBGetGroupName : " + ex.ToString());
            }
            finally
            {
                if (strSQL != null)
                {
                    strSQL = null;
                }
                if (oDBAccessor != null)
                {
                    oDBAccessor = null;
                }
            }
        }
        /// <summary>
        /// DBGetMaxFXCPM_Id - Returns max value of fxcpm id
        /// </summary>
        /// <returns></returns>
        internal int DBGetMaxFXCPM_Id()
        {
            StringBuilder strSQL = null;
            IFINIQDBAccess oDBAccessor = null;

            // Works out the next mapping id as the current maximum plus one, or 1 when the table
            // is empty. For example, with ids 5, 9 and 41 present it returns 42.
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                DataTable dt = new DataTable("MAX");
                strSQL.AppendLine(" SELECT FXCPM_Id ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_CCy_Pair_Group_Mapping WITH(NOLOCK) ");
                // This first query fetches every id only to see whether any rows exist. That keeps
                // MAX over an empty table, which yields a single NULL row, away from
                // Convert.ToInt32.
                if (oDBAccessor.GetDataTable(strSQL.ToString()).Rows.Count > 0)
                {
                    strSQL = new StringBuilder();
                    dt = new DataTable("MAX");
                    strSQL.AppendLine(" SELECT max(FXCPM_Id) ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_CCy_Pair_Group_Mapping WITH(NOLOCK)  ");

                    // The value is only a prediction. Another writer can take the same id between
                    // this read and the insert, and the insert in DBInsert_CCYPair_Tran_Mapping
                    // does not pass an id.
                    return (Convert.ToInt32(oDBAccessor.GetDataTable(strSQL.ToString()).Rows[0][0]) + 1);
                }
                else
                {
                    // An empty table starts numbering at 1.
                    return 1;
                }

            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error in DBGetMaxFXCPM_Id : " + ex.ToString());
                throw new Exception("Error in DBGetMaxFXCPM_Id : " + ex.ToString());
            }
            finally
            {
                if (strSQL != null)
                {
                    strSQL = null;
                }
                if (oDBAccessor != null)
                {
                    oDBAccessor = null;
                }

            }
        }
        /// <summary>
        /// DBUpdateDefaultYNFlag - Updates default YN flag
        /// </summary>
        /// <param name="FXCPM_Deal_Type"></param>
        /// <param name="FXCPM_Entity_ID"></param>
        /// <param name="FXCPM_Id"></param>
        /// <returns></returns>
        internal bool DBUpdateDefaultYNFlag(string FXCPM_Deal_Type,string FXCPM_Entity_ID,string FXCPM_Id)
        {
            // Sets DefaultYN to 'N' on every other mapping with the same deal type and entity, and
            // leaves the row with the given id unchanged. For example, with rows 4, 7 and 9 for
            // one entity and deal type, passing id 7 clears the flag on 4 and 9 only.
            StringBuilder strSQL = null;
            IFINIQDBAccess oDBAccessor = null;
            List<IDbDataParameter> oParams = null;

            try
            {
                oParams = new List<IDbDataParameter>();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine(" UPDATE  " + PELRORIO_DBN.Instance().CommonDBName + "..FX_CCy_Pair_Group_Mapping WITH(ROWLOCK) ");
                strSQL.AppendLine(" SET FXCPM_DefaultYN = 'N'  ");
                strSQL.AppendLine(" WHERE FXCPM_Deal_Type = @FXCPM_Deal_Type ");
                strSQL.AppendLine(" AND FXCPM_Entity_ID = @FXCPM_Entity_ID");
                // The IN list holds one parameter, so this excludes exactly one id.
                strSQL.AppendLine(" AND FXCPM_Id NOT IN (@FXCPM_Id)");
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_Deal_Type", FXCPM_Deal_Type, DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_Entity_ID", FXCPM_Entity_ID, DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_Id", FXCPM_Id, DbType.String));
                // The single UPDATE runs in its own transaction, which is committed only when
                // ExecuteSQL reports success and rolled back otherwise.
                oDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                if (oDBAccessor.ExecuteSQL(strSQL.ToString(), oParams.ToArray()))
                {
                    oDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oDBAccessor.RollBackTransaction(true);
                    return false;
                }


            }
            catch (Exception ex)
            {
                // The accessor is non-null whenever the failure happened after the factory call,
                // so a rollback is attempted. A failure before BeginTransaction still reaches
                // RollBackTransaction.
                if (oDBAccessor != null)
                {
                    oDBAccessor.RollBackTransaction(true);
                }
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error in DBUpdateDefaultYNFlag : " + ex.ToString());
                throw new Exception("Error in DBUpdateDefaultYNFlag : " + ex.ToString());
            }
            finally
            {
                if (strSQL != null)
                {
                    strSQL = null;
                }
                if (oDBAccessor != null)
                {
                    oDBAccessor = null;
                }
                if (oParams != null)
                {
                    oParams = null;
                }

            }
        }
        /// <summary>
        /// DBCheckDuplicateRecord_Transaction_Mapping - Returns duplicate record
        /// </summary>
        /// <param name="entityID"></param>
        /// <param name="dealType"></param>
        /// <param name="FXCPM_FCPG_Group_ID"></param>
        /// <param name="FXCPM_Id"></param>
        /// <returns></returns>
        internal bool DBCheckDuplicateRecord_Transaction_Mapping(string entityID, string dealType, string FXCPM_FCPG_Group_ID, string FXCPM_Id)
        {

            // Returns true when a different mapping row already links this entity and deal type to
            // the same group. The row with FXCPM_Id is excluded, so an edit is not counted as a
            // duplicate of itself.
            StringBuilder strSQL = null;
            IFINIQDBAccess oDBAccessor = null;
            List<IDbDataParameter> oParams = null;
            try
            {
                oParams = new List<IDbDataParameter>();
                // This placeholder table is replaced by the query result before it is read.
                DataTable dt = new DataTable("DuplicateRecord");
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("  SELECT * ");
                strSQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_CCy_Pair_Group_Mapping WITH (NOLOCK)");
                strSQL.AppendLine("  WHERE FXCPM_Entity_ID = @entityID");
                strSQL.AppendLine("  AND FXCPM_Deal_Type =@dealType");
                strSQL.AppendLine("  AND FXCPM_FCPG_Group_ID = @FXCPM_FCPG_Group_ID");
                strSQL.AppendLine("  AND FXCPM_Id NOT IN (@FXCPM_Id) ");
                oParams.Add(oDBAccessor.GetINParameter("@entityID", entityID, DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@dealType", dealType, DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_FCPG_Group_ID", FXCPM_FCPG_Group_ID, DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_Id", FXCPM_Id, DbType.String));
                dt = oDBAccessor.GetDataTable(strSQL.ToString(), oParams.ToArray());
                // The null check means that an accessor returning null is treated as "no
                // duplicate".
                if (dt != null && dt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error in DBCheckDuplicateRecord_Transaction_Mapping : " + ex.ToString());
                throw new Exception("Error in DBCheckDuplicateRecord_Transaction_Mapping : " + ex.ToString());
            }
            finally
            {
                if (strSQL != null)
                {
                    strSQL = null;
                }
                if (oDBAccessor != null)
                {
                    oDBAccessor = null;
                }

                if (oParams != null)
                {
                    oParams = null;
                }
            }

        }
        /// <summary>
        /// DBInsert_CCYPair_Tran_Mapping - Insert action in ccypair-Tran mapping
        /// </summary>
        /// <param name="FXCPM_Entity_ID"></param>
        /// <param name="FXCPM_Deal_Type"></param>
        /// <param name="FXCPM_FCPG_Group_ID"></param>
        /// <param name="FXCPM_ActiveYN"></param>
        /// <param name="FXCPM_DefaultYN"></param>
        /// <param name="FXCPM_CreatedAt"></param>
        /// <param name="User"></param>
        /// <returns></returns>
        internal bool DBInsert_CCYPair_Tran_Mapping(int FXCPM_Entity_ID, string FXCPM_Deal_Type,int FXCPM_FCPG_Group_ID, string FXCPM_ActiveYN, string FXCPM_DefaultYN, string FXCPM_CreatedAt,string User)
        {
            // Inserts one mapping row. Its id is not supplied in the statement, so any id obtained
            // from DBGetMaxFXCPM_Id is not written by this call.
            StringBuilder strSQL = null;
            IFINIQDBAccess oDBAccessor = null;
            List<IDbDataParameter> oParams = null;
            try
            {

                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams = new List<IDbDataParameter>();
                strSQL = new StringBuilder();
                
                strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..FX_CCy_Pair_Group_Mapping ( ");
                strSQL.AppendLine("FXCPM_Entity_ID ");
                strSQL.AppendLine(",FXCPM_Deal_Type ");
                strSQL.AppendLine(",FXCPM_FCPG_Group_Id ");
                strSQL.AppendLine(",FXCPM_ActiveYN ");
                strSQL.AppendLine(",FXCPM_DefaultYN ");
                strSQL.AppendLine(",FXCPM_CreatedAt ");
                strSQL.AppendLine(",FXCPM_CreatedBy ");
                strSQL.AppendLine(") ");
                strSQL.AppendLine("VALUES ( ");
                strSQL.AppendLine("@FXCPM_Entity_ID, ");
                strSQL.AppendLine("@FXCPM_Deal_Type,");
                strSQL.AppendLine(" @FXCPM_FCPG_Group_ID ,");
                strSQL.AppendLine("@FXCPM_ActiveYN ,");
                strSQL.AppendLine("@FXCPM_DefaultYN ,");
                // The creation time is taken from the server with getdate(); the FXCPM_CreatedAt
                // value bound below is not referenced by the statement.
                strSQL.AppendLine("getdate() ,");
                strSQL.AppendLine("@User");
                strSQL.AppendLine(") ");
                // Integer ids are sent as strings, and the database converts them for the
                // comparison or insert.
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_Entity_ID", FXCPM_Entity_ID.ToString(), DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_Deal_Type", FXCPM_Deal_Type, DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_FCPG_Group_ID", FXCPM_FCPG_Group_ID.ToString(), DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_ActiveYN", FXCPM_ActiveYN, DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_DefaultYN", FXCPM_DefaultYN, DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_CreatedAt", FXCPM_CreatedAt, DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@User", User, DbType.String));


                // Unlike the update methods, this runs without an explicit transaction and returns
                // ExecuteSQL's result directly.
                return oDBAccessor.ExecuteSQL(strSQL.ToString(),oParams.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error in DBInsert_CCYPair_Tran_Mapping : " + ex.ToString());
                throw new Exception("Error in DBInsert_CCYPair_Tran_Mapping : " + ex.ToString());
            }
            finally
            {
                if (strSQL != null)
                {
                    strSQL = null;
                }
                if (oDBAccessor != null)
                {
                    oDBAccessor = null;
                }
                if (oParams != null)
                {
                    oParams = null;
                }
            }

        }
        /// <summary>
        /// DBUpdate_CCYPair_Tran_Mapping - Updates the ccypair-tran mapping table
        /// </summary>
        /// <param name="FXCPM_Id"></param>
        /// <param name="FXCPM_Deal_Type"></param>
        /// <param name="FXCPM_FCPG_Group_ID"></param>
        /// <param name="FXCPM_ActiveYN"></param>
        /// <param name="FXCPM_DefaultYN"></param>
        /// <param name="FXCPM_UpdatedAt"></param>
        /// <param name="FXCPM_UpdatedBy"></param>
        /// <param name="FXCPM_Entity_ID"></param>
        /// <returns></returns>
        internal bool DBUpdate_CCYPair_Tran_Mapping(int FXCPM_Id, string FXCPM_Deal_Type, int FXCPM_FCPG_Group_ID, string FXCPM_ActiveYN, string FXCPM_DefaultYN, string FXCPM_UpdatedAt, string FXCPM_UpdatedBy,string FXCPM_Entity_ID)
        {
            // Rewrites the deal type, group, flags and update audit columns of one mapping row.
            // The WHERE clause also requires the entity to match, so a row belonging to a
            // different entity is left as it is.
            StringBuilder strSQL = null;
            IFINIQDBAccess oDBAccessor = null;
            List<IDbDataParameter> oParams = null;
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams = new List<IDbDataParameter>();
                strSQL = new StringBuilder();
                strSQL.AppendLine("  UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..FX_CCy_Pair_Group_Mapping WITH(ROWLOCK)");
                strSQL.AppendLine(" SET FXCPM_Deal_Type = @FXCPM_Deal_Type");
                strSQL.AppendLine(" ,FXCPM_FCPG_Group_ID =@FXCPM_FCPG_Group_ID");
                strSQL.AppendLine(" ,FXCPM_ActiveYN = @FXCPM_ActiveYN");
                strSQL.AppendLine(" ,FXCPM_DefaultYN =@FXCPM_DefaultYN");
                // The update time comes from the server clock; the FXCPM_UpdatedAt value bound
                // below is not referenced in the SQL.
                strSQL.AppendLine(" ,FXCPM_UpdatedAt = getdate()");
                strSQL.AppendLine(" ,FXCPM_UpdatedBy = @FXCPM_UpdatedBy");
                strSQL.AppendLine(" WHERE FXCPM_Id = @FXCPM_Id");
                strSQL.AppendLine(" and FXCPM_Entity_ID =@FXCPM_Entity_ID");
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_Id", FXCPM_Id.ToString(), DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_Deal_Type", FXCPM_Deal_Type, DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_FCPG_Group_ID", FXCPM_FCPG_Group_ID.ToString(), DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_ActiveYN", FXCPM_ActiveYN, DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_DefaultYN", FXCPM_DefaultYN, DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_UpdatedAt", FXCPM_UpdatedAt, DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_UpdatedBy", FXCPM_UpdatedBy, DbType.String));
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_Entity_ID", FXCPM_Entity_ID, DbType.String));
                // As in DBUpdateDefaultYNFlag, the single statement is committed only when
                // ExecuteSQL returns true, and is otherwise rolled back.
                oDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                if (oDBAccessor.ExecuteSQL(strSQL.ToString(), oParams.ToArray()))
                {
                    oDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oDBAccessor.RollBackTransaction(true);
                    return false;
                }


            }
            catch (Exception ex)
            {
                // A rollback is attempted on any exception after the accessor exists, and the
                // error is then logged and rethrown.
                if (oDBAccessor != null)
                {
                    oDBAccessor.RollBackTransaction(true);
                }
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error in DBUpdate_CCYPair_Tran_Mapping : " + ex.ToString());
                throw new Exception("Error in DBUpdate_CCYPair_Tran_Mapping : " + ex.ToString());
            }
            finally
            {
                if (strSQL != null)
                {
                    strSQL = null;
                }
                if (oDBAccessor != null)
                {
                    oDBAccessor = null;
                }
                if (oParams != null)
                {
                    oParams = null;
                }
            }
        }
        /// <summary>
        /// DBDeleteRecord_Transaction_Mapping - Deletes ccypair-Tran mapping primarily for delete action
        /// </summary>
        /// <param name="FXCPM_Id"></param>
        /// <returns></returns>
        internal bool DBDeleteRecord_Transaction_Mapping(int FXCPM_Id)
        {
            // Removes one mapping row by id, with no transaction and no entity check, and returns
            // ExecuteSQL's result directly.
            StringBuilder strSQL = null;
            IFINIQDBAccess oDBAccessor = null;
            List<IDbDataParameter> oParams = null;
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams = new List<IDbDataParameter>();
                strSQL = new StringBuilder();
                strSQL.AppendLine(" DELETE ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_CCy_Pair_Group_Mapping ");
                strSQL.AppendLine(" WHERE FXCPM_Id = @FXCPM_Id");
                oParams.Add(oDBAccessor.GetINParameter("@FXCPM_Id", FXCPM_Id.ToString(), DbType.String));
                return oDBAccessor.ExecuteSQL(strSQL.ToString(), oParams.ToArray());
            }
            catch (Exception ex)
            {
                // The log and exception text use the shorter name "DBDeleteRecord", which differs
                // from this method's name.
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error in DBDeleteRecord : " + ex.ToString());
                throw new Exception("Error in DBDeleteRecord : " + ex.ToString());
            }
            finally
            {
                if (strSQL != null)
                {
                    strSQL = null;
                }
                if (oDBAccessor != null)
                {
                    oDBAccessor = null;
                }
                if (oParams != null)
                {
                    oParams = null;
                }
            }
        }
        #endregion
    }
}
