/*
 * Reads and writes the parent-level master table, checks child workflow-code rows that point at a
 * parent, and asks the database whether named views, procedures and functions exist. Each public
 * method follows the same sequence: it gets a fresh accessor for the common database from the
 * factory, builds SQL text (or names a stored procedure), binds named parameters, runs it and
 * returns a table or a boolean. The accessor and SQL builder live in instance fields that every
 * call overwrites at the start and sets to null in its finally block, so calls on one instance
 * must not overlap. Failures are logged through the injected logger and rethrown.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Service.MPG_Master
{
    class DB_MPG_ParentLevelMaster
    {
        /// <summary>
        /// Holds the SQL text for the current call only; each method replaces it with a new builder
        /// and clears it in finally.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Obtained from the factory at the start of every method rather than in the constructor,
        /// and dropped in finally, so no accessor outlives a single call.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// The only state supplied from outside; every catch block writes to it before rethrowing.
        /// </summary>
        private Logger oLogger;

        /// <summary>
        /// Only stores the logger; no database work happens until a method is called.
        /// </summary>
        public DB_MPG_ParentLevelMaster(Logger oLogger1)
        {
            this.oLogger = oLogger1;
        }
        /// <summary>
        /// This Function Gets the Data For the provided Parent Code
        /// </summary>
        /// <param name="BPLM_Long_Name"></param>
        /// <returns>Data Table with the result.</returns>
        public DataTable DB_GetParentLevelData(string BPLM_Long_Name)
        {
            //Create factory to get Data Access
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            strSQL = new StringBuilder();
            IDbDataParameter[] parms = new IDbDataParameter[1];
            DataTable dt = new DataTable();
            try
            {
                // The table name is prefixed with the common database name and "..", so the query
                // uses that database's default schema. NOLOCK lets the read run without waiting on
                // row locks held by writers.
                strSQL.Append("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Blotter_Parent_Level_Master WITH(NOLOCK) ");
                // A substring match: a search of "Equity" matches a long name such as "Global
                // Equity Desk".
                strSQL.Append("where BPLM_Long_Name like  '%' + @BPLM_Long_Name + '%'");//#6193
                strSQL.Append("order by BPLM_long_name ASC");

                // A null search term becomes an empty string, so the pattern becomes '%%' and
                // every row is returned, sorted by long name.
                parms[0] = oConn.GetINParameter("@BPLM_Long_Name", BPLM_Long_Name ?? string.Empty, DbType.String);

                dt = oConn.GetDataTable(strSQL.ToString(), parms);
                int cnt = dt.Rows.Count;
                return dt;
            }
            catch (Exception e)
            {
                // The inner exception (or the exception itself when there is none) is logged, then
                // a new exception carrying only the outer message is thrown. Callers do not receive
                // the original exception type or its stack trace.
                oLogger.LogErrorMessage("Error in function 'DB_GetParentLevelData' " + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// This Function Updates the Update Parent Level Master
        /// </summary>
        /// <param name="objUpdate"></param>
        /// <returns>Boolean value, whether the result was successfully Updated or Not.</returns>
        public bool DB_UpdateParentLevelMaster(DC_MPGParentLevelMaster objUpdate)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            DataTable dtResult = new DataTable();
            IDbDataParameter[] parms = new IDbDataParameter[6];

            try
            {
                // ROWLOCK asks SQL Server to lock individual rows for this update.
                strSQL.Append("update ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Blotter_Parent_Level_Master WITH(ROWLOCK)");
                strSQL.AppendLine("set BPLM_Code = @BPLM_Code,");
                strSQL.AppendLine("BPLM_Long_Name = @BPLM_Long_Name,");
                strSQL.AppendLine("BPLM_Primary_Exec_Code = @BPLM_Primary_Exec_Code,");
                strSQL.AppendLine("BPLM_ViewName = @BPLM_ViewName,");
                strSQL.AppendLine("BPLM_Active_YN = @BPLM_Active_YN");
                // Every listed column, including the code itself, is overwritten on the row whose
                // id matches; any row with a different id is untouched.
                strSQL.AppendLine("where BPLM_Id = @BPLM_Id");

                parms[0] = oConn.GetINParameter("@BPLM_Code", objUpdate.BPLM_Code, DbType.String);
                parms[1] = oConn.GetINParameter("@BPLM_Long_Name", objUpdate.BPLM_Long_Name, DbType.String);
                parms[2] = oConn.GetINParameter("@BPLM_Primary_Exec_Code", objUpdate.BPLM_Primary_Exec_Code, DbType.String);
                parms[3] = oConn.GetINParameter("@BPLM_ViewName", objUpdate.BPLM_ViewName, DbType.String);
                // The numeric id is converted to text and bound with DbType.String.
                parms[4] = oConn.GetINParameter("@BPLM_Id", objUpdate.BPLM_Id.ToString(), DbType.String);
                parms[5] = oConn.GetINParameter("@BPLM_Active_YN", objUpdate.BPLM_Active_YN, DbType.String);

                // The accessor's boolean result is passed back to the caller unchanged.
                return oConn.ExecuteSQL(strSQL.ToString(), parms);
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_UpdateParentLevelMaster' " + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// This Function Inserts the Parent Level Master
        /// </summary>
        /// <param name="objUpdate"></param>
        /// <returns>Boolean value, whether the result was successfully Inserted or Not.</returns>
        public bool DB_InsertParentLevelMaster(DC_MPGParentLevelMaster objUpdate)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            try
            {
                IDbDataParameter[] parms = new IDbDataParameter[6];
                strSQL.Append("insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Blotter_Parent_Level_Master WITH(ROWLOCK)");
                // BPLM_Id is not in the column list, so its value is not supplied by this method.
                strSQL.AppendLine("(BPLM_Code,BPLM_Long_Name,BPLM_Primary_Exec_Code,BPLM_Created_At,BPLM_Created_By,BPLM_ViewName,BPLM_Active_YN)");
                strSQL.AppendLine("values");
                // The creation time comes from the database server's clock through GETDATE(), not
                // from the caller or the object.
                strSQL.AppendLine("(@BPLM_Code,@BPLM_Long_Name,@BPLM_Primary_Exec_Code,GETDATE(),@BPLM_Created_By,@BPLM_ViewName,@BPLM_Active_YN)");

                // The array order differs from the column order in the SQL text; each parameter is
                // tied to its placeholder by its name.
                parms[0] = oConn.GetINParameter("@BPLM_Code", objUpdate.BPLM_Code, DbType.String);
                parms[1] = oConn.GetINParameter("@BPLM_Long_Name", objUpdate.BPLM_Long_Name, DbType.String);
                parms[2] = oConn.GetINParameter("@BPLM_Primary_Exec_Code", objUpdate.BPLM_Primary_Exec_Code, DbType.String);
                parms[3] = oConn.GetINParameter("@BPLM_Created_By", objUpdate.BPLM_Created_By, DbType.String);
                parms[4] = oConn.GetINParameter("@BPLM_ViewName", objUpdate.BPLM_ViewName, DbType.String);
                parms[5] = oConn.GetINParameter("@BPLM_Active_YN", objUpdate.BPLM_Active_YN, DbType.String);

                return oConn.ExecuteSQL(strSQL.ToString(), parms);
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_InsertParentLevelMaster' " + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// This Function Deletes the Parent Level Master.
        /// </summary>
        /// <param name="BPLM_id"></param>
        /// <returns>Boolean value, whether the result was successfully Deleted or Not.</returns>
        public bool DB_DeleteParentLevelMaster(int BPLM_id)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            IDbDataParameter[] parms = new IDbDataParameter[1];
            try
            {
                strSQL.Append(" DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Blotter_Parent_Level_Master WITH(ROWLOCK) ");
                // The IN list holds a single parameter, so exactly one id is matched per call.
                strSQL.Append(" where BPLM_Id in ( @BPLM_id )");

                // The id is passed as text but declared as Int64.
                parms[0] = oConn.GetINParameter("@BPLM_id", BPLM_id.ToString(), DbType.Int64);

                return oConn.ExecuteSQL(strSQL.ToString(), parms);
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_DeleteParentLevelMaster' " + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// This Function Checks If Children Exists.
        /// </summary>
        /// <param name="BCM_Parent_level_id"></param>
        /// <returns>Boolean value, whether any children were found or Not.</returns>
        public bool DB_CheckIfChildrenExists(int BCM_Parent_level_id)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            IDbDataParameter[] parms = new IDbDataParameter[1];
            DataTable dt = new DataTable();
            try
            {
                // Child rows are workflow-code master rows whose parent-level id equals the given
                // id; all columns are fetched although only the row count is used.
                strSQL.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Blotter_Workflow_Code_Master WITH(NOLOCK) ");
                strSQL.Append("WHERE BCM_Parent_level_id in (@BCM_Parent_level_id)");

                parms[0] = oConn.GetINParameter("@BCM_Parent_level_id", BCM_Parent_level_id.ToString(), DbType.String);

                dt = oConn.GetDataTable(strSQL.ToString(), parms);
                // A null table from the accessor is treated the same as an empty one: no children.
                if (dt != null)
                {
                    // Zero rows gives false; one or more rows gives true.
                    if (dt.Rows.Count > 0) { return true; } else { return false; }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_CheckIfChildrenExists' " + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Reads the active flag of the child workflow-code row or rows for the given parent id.
        /// </summary>
        public bool DB_CheckIfChildrenActiveN(int BCM_Parent_level_id)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            IDbDataParameter[] parms = new IDbDataParameter[1];
            try
            {
                strSQL.Append("SELECT BCM_ActiveYN FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Blotter_Workflow_Code_Master WITH(NOLOCK) ");
                strSQL.Append("WHERE BCM_Parent_level_id = @BCM_Parent_level_id");

                parms[0] = oConn.GetINParameter("@BCM_Parent_level_id", BCM_Parent_level_id.ToString(), DbType.String);

                // The scalar result is converted to text before the comparison, so whatever single
                // value the accessor returns decides the outcome.
                string value = oConn.ExecuteScalar(strSQL.ToString(), parms, "").ToString();
                // Only the exact string "Y" returns true; "N", lowercase "y" or an empty string
                // all return false.
                if (value == "Y")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_CheckIfChildrenActiveN' " + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// This Function Activates or Deactivates Parent Level Master.
        /// </summary>
        /// <param name="activate"></param>
        /// <returns>Boolean value, whether the result was successfully Updated or Not.</returns>
        public bool DB_ActivateDeactivateParent(DC_MPGActiveYN[] activate)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            // Two parameter slots are reserved per item. A null array throws here, before the try
            // block, so that failure is not logged. An empty array gives zero slots and no
            // statements.
            IDbDataParameter[] parms = new IDbDataParameter[activate.Length * 2];
            // Shared counter for parameter names and array positions; it advances by two per item,
            // so name suffixes are the even numbers 0, 2, 4 and so on.
            int cntr = 0;
            try
            {
                for (int i = 0; i < activate.Length; i++)
                {
                    // One UPDATE is appended per item, and all of them accumulate in the same
                    // builder for a single batch.
                    strSQL.Append("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Blotter_Parent_Level_Master WITH(ROWLOCK) ");
                    // The suffix makes each placeholder unique within the batch; for three items
                    // the names are @BPLM_Active_YN0, @BPLM_Active_YN2 and @BPLM_Active_YN4.
                    strSQL.Append("set BPLM_Active_YN = @BPLM_Active_YN").Append(cntr).AppendLine("");
                    strSQL.Append("WHERE BPLM_Id = @BPLM_Id").Append(cntr).AppendLine("");
                    // A blank line separates consecutive UPDATE statements in the batch text.
                    strSQL.AppendLine();

                    // Slot cntr holds the flag and slot cntr+1 holds the id. With three items this
                    // fills positions 0 to 5, which matches the array length of 3 * 2.
                    parms[cntr] = oConn.GetINParameter("@BPLM_Active_YN" + cntr.ToString(), activate[i].BPLM_Active_YN, DbType.String);
                    parms[cntr + 1] = oConn.GetINParameter("@BPLM_Id" + cntr.ToString(), activate[i].BPLM_Id.ToString(), DbType.Int64);
                    cntr = cntr + 2;
                }
                // The whole batch runs in one ExecuteSQL call, and its boolean is returned
                // unchanged.
                if (oConn.ExecuteSQL(strSQL.ToString(), parms))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ActivateDeactivateParent' " + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// This Function Checks If the Duplicate Code Exist.
        /// </summary>
        /// <param name="code"></param>
        /// <returns>Boolean value, whether the code already exists or Not.</returns>
        public bool DB_CheckDuplicate(string code)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            IDbDataParameter[] parms = new IDbDataParameter[1];
            DataTable dtResult = new DataTable();
            try
            {
                // The parameter is created before the SQL text; the order does not matter because
                // binding happens only when GetDataTable runs.
                parms[0] = oConn.GetINParameter("@code", code, DbType.String);

                // An equality match on the code, not a LIKE, so "AB" does not match "ABC".
                strSQL.AppendLine("SELECT BPLM_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Parent_Level_Master WITH(NOLOCK) WHERE BPLM_Code = @code ");
                dtResult = oConn.GetDataTable(strSQL.ToString(), parms);

                // Any matching row means the code is already taken and the method returns true.
                if (dtResult.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_CheckDuplicate' " + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// This Function Checks If Any Views Exists.
        /// </summary>
        /// <param name="View"></param>
        /// <returns>Boolean value, whether the view exists or Not.</returns>
        public bool DB_Check_View_Exists(string View)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            IDbDataParameter[] parms = new IDbDataParameter[1];
            DataTable dt = new DataTable();
            bool found = false;
            try
            {
                parms[0] = oConn.GetINParameter("@ViewName", View, DbType.String);
                // The stored procedure is expected to return a column named Result; only the first
                // row is examined.
                dt = oConn.GetDataTableFromStProc("USP_Is_View_Exists", parms);
                if (dt.Rows.Count > 0)
                {
                    // ToUpper makes the comparison case-insensitive, so "y" and "Y" both count as
                    // found.
                    if (dt.Rows[0]["Result"].ToString().ToUpper() == "Y")
                    {
                        found = true;
                    }
                    else
                    {
                        found = false;
                    }
                }
                // An empty result leaves found at its initial false.
                return found;
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Check_View_Exists' " + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        public bool DB_Check_SP_Exists(string SP)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            IDbDataParameter[] parms = new IDbDataParameter[1];
            DataTable dt = new DataTable();
            bool found = false;
            try
            {
                parms[0] = oConn.GetINParameter("@SPName", SP, DbType.String);
                // Only the Result column of the first returned row decides the outcome; with no
                // rows the method returns false.
                dt = oConn.GetDataTableFromStProc("USP_Is_SP_Exists", parms);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["Result"].ToString().ToUpper() == "Y")
                    {
                        found = true;
                    }
                    else
                    {
                        found = false;
                    }
                }
                return found;
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Check_SP_Exists' " + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        public bool DB_Check_Function_Exists(string strFunction)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            IDbDataParameter[] parms = new IDbDataParameter[1];
            DataTable dt = new DataTable();
            bool found = false;
            try
            {
                parms[0] = oConn.GetINParameter("@FunctionName", strFunction, DbType.String);
                dt = oConn.GetDataTableFromStProc("USP_Is_Function_Exists", parms);
                if (dt.Rows.Count > 0)
                {
                    // A Result of "Y" in any letter case sets found; any other value, or no rows
                    // at all, returns false.
                    if (dt.Rows[0]["Result"].ToString().ToUpper() == "Y")
                    {
                        found = true;
                    }
                    else
                    {
                        found = false;
                    }
                }
                return found;
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Check_Function_Exists' " + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns parent-level rows joined to their child workflow-code rows, filtered by the
        /// child's long name.
        /// </summary>
        public DataTable DB_GetMPGDataForExp(string BCM_Long_Name)
        {
            //Create factory to get Data Access

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);//> using blotter

            strSQL = new StringBuilder();

            IDbDataParameter[] parms = new IDbDataParameter[1];
            DataTable dt = new DataTable();
            try
            {
                // Each result row holds all parent columns plus the child's long name. A parent
                // with three matching children appears three times, once per child.
                strSQL.Append("select BPLM.*, BWCM.BCM_long_name from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Blotter_Parent_Level_Master BPLM WITH(NOLOCK) ");
                strSQL.Append(" Join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..blotter_workflow_Code_Master BWCM WITH (NOLOCK)");
                // An inner join, so parents with no child rows are never returned.
                strSQL.Append(" on BWCM.BCM_Parent_level_id = BPLM.BPLM_Id ");
                // A substring match on the child's long name, not the parent's.
                strSQL.Append(" where BWCM.BCM_Long_Name like  '%' + @BCM_Long_Name + '%'");
                strSQL.Append(" order by BWCM.BCM_long_name ASC");

                // As in the parent search, a null term becomes an empty string, which matches
                // every joined row.
                parms[0] = oConn.GetINParameter("@BCM_Long_Name", BCM_Long_Name ?? string.Empty, DbType.String);

                dt = oConn.GetDataTable(strSQL.ToString(), parms);
                int cnt = dt.Rows.Count;
                return dt;
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetMPGDataForExp' " + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

    }
}
