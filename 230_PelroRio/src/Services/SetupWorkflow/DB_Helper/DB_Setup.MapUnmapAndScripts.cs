/*
 * Reads and writes workflow setup data in the common database through an accessor kept in the
 * shared oConn field. Every method builds SQL Server parameters or SQL text and then runs either a
 * stored procedure or an ad hoc query built with the CommonDBName prefix. Some methods create the
 * accessor only when oConn is null, and others always replace it. Many clear oConn in finally, but
 * the template, mapped-workflow, icon and map/unmap methods leave it set, so the next
 * lazily-creating method reuses that accessor. GetWorkflowDataScript opens its own SqlConnection
 * and returns the messages the procedure prints.
 */
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Text;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    internal partial class DB_Setup
    {
        internal bool DB_InsertUpdateWorkflowSequenceSettings(string column_name, int display_Priority,
            int wtm_Id, string selection_Key, string selection_Level, string use_as_filter)
        {
            StringBuilder SQL;
            IDbDataParameter[] oParam;
            int existence = 0;
            try
            {
                SQL = new StringBuilder();
                // The accessor is reused when an earlier call left oConn set. Otherwise a new one
                // is created for the common database.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // INFORMATION_SCHEMA.PARAMETERS has one row per parameter of the named procedure,
                // so COUNT(*) is its parameter count. If the procedure does not exist, the count
                // is 0.
                SQL.Append("SELECT COUNT(*) ")
                .Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".INFORMATION_SCHEMA.PARAMETERS WITH (NOLOCK) ")
                .Append("WHERE 1 = 1 ")
                .Append("\tAND SPECIFIC_SCHEMA = 'dbo' ")
                .Append("\tAND SPECIFIC_NAME = 'USP_InsertUpdateWorkflowSequenceSettings' ");

                // int.Parse throws a FormatException if the scalar comes back as text that is not
                // a number, and that exception is rethrown by the catch.
                existence = int.Parse(oConn.ExecuteStringScalar(SQL.ToString(), existence.ToString()));

                // Only an exact count of 6 adds @UseAsFilterYN. For example, a count of 6 sends
                // six parameters, while a count of 5 sends five and use_as_filter is dropped. Any
                // other count, 0 or 7 for instance, also sends five.
                if (existence == 6)
                {
                    oParam = new IDbDataParameter[]{
                    new SqlParameter("@WBM_Column_Name",column_name),
                    new SqlParameter("@Display_Priority",display_Priority),
                    new SqlParameter("@WTM_Id",wtm_Id),
                    new SqlParameter("@Selection_Key",selection_Key),
                    new SqlParameter("@Selection_Level",selection_Level),
                    new SqlParameter("@UseAsFilterYN",use_as_filter)};
                }
                else
                {
                    oParam = new IDbDataParameter[]{
                    new SqlParameter("@WBM_Column_Name",column_name),
                    new SqlParameter("@Display_Priority",display_Priority),
                    new SqlParameter("@WTM_Id",wtm_Id),
                    new SqlParameter("@Selection_Key",selection_Key),
                    new SqlParameter("@Selection_Level",selection_Level)};
                }

                // The result is whatever the accessor reports for the procedure call. A false
                // result is returned as false and is not turned into an exception.
                if (oConn.ExecuteStoredProc("USP_InsertUpdateWorkflowSequenceSettings", oParam))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the shared accessor means the next lazily-creating method builds a
                // fresh one.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Each element of the array is sent in turn. A null array throws NullReferenceException
        /// after the parameter-count query has already run, and an empty one saves nothing.
        /// </summary>
        internal bool DB_InsertUpdateWorkflowSequenceSettings_MultiEdit(Workflow_Sequence_Master_MultiEdit[] Workflow_Sequence_Master_MultiEdit)
        {
            StringBuilder SQL;
            IDbDataParameter[] oParam;
            int existence = 0;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.Append("SELECT COUNT(*) ")
                .Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".INFORMATION_SCHEMA.PARAMETERS WITH (NOLOCK) ")
                .Append("WHERE 1 = 1 ")
                .Append("\tAND SPECIFIC_SCHEMA = 'dbo' ")
                .Append("\tAND SPECIFIC_NAME = 'USP_InsertUpdateWorkflowSequenceSettings' ");

                // The parameter count is read once and applies to every element of the array.
                existence = int.Parse(oConn.ExecuteStringScalar(SQL.ToString(), existence.ToString()));

                for (int i = 0; i < Workflow_Sequence_Master_MultiEdit.Length; i++)
                {
                    if (existence == 6)
                    {
                        oParam = new IDbDataParameter[]{
                        new SqlParameter("@WBM_Column_Name",Workflow_Sequence_Master_MultiEdit[i].column_name),
                        new SqlParameter("@Display_Priority",Workflow_Sequence_Master_MultiEdit[i].display_Priority),
                        new SqlParameter("@WTM_Id",Workflow_Sequence_Master_MultiEdit[i].wtm_Id),
                        new SqlParameter("@Selection_Key",Workflow_Sequence_Master_MultiEdit[i].selection_Key),
                        new SqlParameter("@Selection_Level",Workflow_Sequence_Master_MultiEdit[i].selection_Level),
                        new SqlParameter("@UseAsFilterYN",Workflow_Sequence_Master_MultiEdit[i].use_as_filter)};
                    }
                    else
                    {
                        oParam = new IDbDataParameter[]{
                        new SqlParameter("@WBM_Column_Name",Workflow_Sequence_Master_MultiEdit[i].column_name),
                        new SqlParameter("@Display_Priority",Workflow_Sequence_Master_MultiEdit[i].display_Priority),
                        new SqlParameter("@WTM_Id",Workflow_Sequence_Master_MultiEdit[i].wtm_Id),
                        new SqlParameter("@Selection_Key",Workflow_Sequence_Master_MultiEdit[i].selection_Key),
                        new SqlParameter("@Selection_Level",Workflow_Sequence_Master_MultiEdit[i].selection_Level)};
                    }

                    // The loop stops at the first element the accessor reports as failed. The
                    // elements before it have already been sent and are not undone here.
                    if (!oConn.ExecuteStoredProc("USP_InsertUpdateWorkflowSequenceSettings", oParam))
                        return false;
                }
                // This is reached when every element was sent successfully, and also for an empty
                // array.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the active blotter columns of a workflow together with an effective display
        /// priority for the given selection level. Columns that have any row in Column_User_Group
        /// are left out.
        /// </summary>
        public DataTable DB_getWorkflowBlotterMetaData_WSS(string workflowID, string Selection_level)
        {
            StringBuilder _sql;
            DataTable dt = null;
            try
            {
                _sql = new StringBuilder();
                _sql.Append("SELECT WBM_Target_Value,WBM_Blotter_Header,WBM_Column_Data_type,WBM_Size as SIZE,WBM_Sequence, ");
                // A saved priority overrides the column's default order. For example, a column
                // with WBM_Sequence 4 and a saved priority of 2 yields 2, while the same column
                // with no saved row yields 4.
                _sql.Append("( CASE WHEN WSS.WSS_Display_Priority IS NOT NULL THEN WSS.WSS_Display_Priority ELSE WBM.WBM_Sequence END) AS WSS_Display_Priority ");
                _sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Blotter_Metadata WBM WITH(NOLOCK) ");
                _sql.Append(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Sequenece_Setting WSS WITH(NOLOCK) ON WBM.WBM_Id = WSS.WSS_WBM_Col_Id ");
                // Only the saved setting of the requested level is joined. The subquery is
                // compared with =, so it must yield at most one WSM_Id or SQL Server raises an error.
                _sql.Append(" AND WSS.WSS_WSM_ID = ")
                    .Append(" (Select WSM_Id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Sequenece_Master WHERE WSM_Selection_level = ")
                    .Append("@selectionLevel").Append(" AND WSM_WTM_ID = @workflowID )");
                // Together with the CUG_Column_ID IS NULL filter below, this left join keeps only
                // columns with no user-group row. Deleting a column's rows through
                // DB_DeleteColumnUserGroup therefore brings that column back into this result.
                _sql.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Column_User_Group WITH(NOLOCK) ON WBM_Id = CUG_Column_ID ");
                _sql.Append(" WHERE ");
                _sql.Append(" WBM_Active_YN = 'Y' ");
                _sql.Append(" AND CUG_Column_ID IS NULL");
                _sql.Append(" AND WBM_WTM_Id=@workflowID");

                // Null arguments are sent as empty strings. Such a string matches only rows whose
                // stored value is an empty string.
                IDbDataParameter[] oParam = {
                                        new SqlParameter("@workflowID",workflowID ?? string.Empty),
                                        new SqlParameter("@selectionLevel",Selection_level ?? string.Empty)
                                            };

                // A new accessor is always created here, replacing any accessor already held in
                // oConn.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dt = oConn.GetDataTable(_sql.ToString(), oParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _sql = null;
                oConn = null;
            }
            return dt;
        }


        /// <summary>
        /// Looks up U_Id in the Login table for the given L_Id and returns it as a string. It
        /// returns an empty string when no row matches, and a null login is searched as an empty
        /// string.
        /// </summary>
        internal string DB_GetUserId(string LoginID)
        {
            StringBuilder SQL;

            DataTable dt = null;
            try
            {
                SQL = new StringBuilder();
                SQL.Append(" select U_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".. Login where L_Id = @LoginID");
                IDbDataParameter[] oParam = {
                                        new SqlParameter("@LoginID",LoginID ?? string.Empty)
                                            };
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dt = oConn.GetDataTable(SQL.ToString(), oParam);
                // Only the first column of the first row is used. If several logins match, only
                // the first row returned counts.
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0][0].ToString();
                }
                else
                    return "";
            }
            catch (Exception e)
            {
                // A bare throw keeps the original stack trace.
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }

        }
        /// <summary>
        /// Fetches blotter column metadata from USP_GetBlotterColumnMetadataWSS for a workflow,
        /// selection level and selection key.
        /// </summary>
        internal DataTable getWorkflowBlotterMetaData(string workflowId,string selectionlevel,string selectionkey)
        {
    
            DataTable dt = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Unlike DB_getWorkflowBlotterMetaData_WSS, null arguments are passed through here
                // as they are and are not replaced with empty strings.
                IDbDataParameter[] oParam = {
                                        new SqlParameter("@wtmid",workflowId) ,
                                        new SqlParameter("@selectionlevel",selectionlevel),
                                        new SqlParameter("@selectionkey",selectionkey) 
                                            };
                dt = oConn.GetDataTableFromStProc("USP_GetBlotterColumnMetadataWSS", oParam);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                oConn = null;
            }
            return dt;
        }

        /// <summary>
        /// Returns the table produced by CalculateQueueDensity for the workflow, time quantum, date
        /// range and user held in qd.
        /// </summary>
        internal DataTable DB_GetQueueDensity(QueueDensityInputDC qd)
        {
            

            try
            {
                IDbDataParameter[] oParam;
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // A null qd throws NullReferenceException here, inside the try, before any
                // database call is made.
                oParam = new IDbDataParameter[] {
                    new SqlParameter("@Workflow",qd.WTM_ID),
                    new SqlParameter("@TimeQuantum",qd.TimeQuantum),
                    new SqlParameter("@From",qd.From),
                    new SqlParameter("@To",qd.To),
                    new SqlParameter("@User",qd.User),
                };
                return oConn.GetDataTableFromStProc("CalculateQueueDensity", oParam);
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
        /// Lists every template reachable from a product class through its scheme codes, sorted by
        /// template name.
        /// </summary>
        public DataTable DB_GetAllTemplates()
        {
            StringBuilder SQL = new StringBuilder();
            // The accessor is created outside the try, so a failure here is not wrapped in a
            // FaultException. This method also never clears oConn.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL.AppendLine("SELECT PC.Product_Id ");
                SQL.AppendLine(",SC.Scheme_Code ");
                SQL.AppendLine(",TM.Template_Name ");
                SQL.AppendLine(",ST_Template_ID AS Template_ID ");
                SQL.AppendLine(",TM.Template_Code ");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH (NOLOCK)");
                // Each join is an inner join, so products, schemes or templates without a match
                // are dropped. A template linked to several scheme codes appears once per scheme
                // code.
                SQL.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH (NOLOCK) ON pc.Product_Id = sc.Misc2 ");
                SQL.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST WITH (NOLOCK) ON st.ST_Scheme_Code = sc.Scheme_Code ");
                SQL.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH (NOLOCK) ON TM.Template_id = st.ST_Template_ID ");
                SQL.AppendLine("Order By Template_Name");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (System.Exception ex)
            {
                // Only the innermost exception's message travels on in the FaultException; the
                // exception type and stack trace do not.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }



        /// <summary>
        /// Returns the rows produced by USP_WFGetUserAccessLog.
        /// </summary>
        internal DataTable DB_Get_User_Access_Log()
        {
            IDbDataParameter[] oParam;
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oParam = new IDbDataParameter[5];
                return oConn.GetDataTableFromStProc("USP_WFGetUserAccessLog", oParam);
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
        /// Records one access-log entry through USP_WFUpdateUserAccessLog. It returns the
        /// accessor's result for that call.
        /// </summary>
        internal bool DB_Update_User_Access_Log(UserAccessLogDC wf_accessLog)
        {
            IDbDataParameter[] oParam;
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // UAL_ID2, UAL_ID3 and UAL_ID4 fill the template, workflow and page parameters, in
                // that order.
                oParam = new IDbDataParameter[]{
                             new SqlParameter("@templateID",wf_accessLog.UAL_ID2), 
                             new SqlParameter("@workflowID",wf_accessLog.UAL_ID3), 
                             new SqlParameter("@page",wf_accessLog.UAL_ID4) , 
                             new SqlParameter("@UserID",wf_accessLog.User_ID), 
                             new SqlParameter("@Action_At",wf_accessLog.Action_At) , 
                                             };
                return oConn.ExecuteStoredProc("USP_WFUpdateUserAccessLog", oParam);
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
        /// Lists each workflow type mapped to at least one template, with its title and code,
        /// sorted by title.
        /// </summary>
        internal DataTable DB_GetAllMappedWorkflows()
        {
            DataTable dt = null;
            try
            {
                // This uses the shared SQL builder field instead of a local one. Neither that
                // field nor oConn is cleared afterwards.
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Because of the inner join, types without a template mapping are excluded.
                // DISTINCT then applies to the whole selected row, which collapses the rows
                // repeated once per mapped template.
                SQL.Append(" SELECT DISTINCT(TWM.wt_workflow_type_id) AS WTM_ID , WTM.WTM_title, WTM.WTM_Code ");
                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".. Template_Workflow_Map TWM ");
                SQL.Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".. Workflow_Type_Master WTM ");
                SQL.Append(" ON WTM.WTM_ID=TWM.WT_Workflow_Type_ID");
                SQL.Append(" ORDER BY WTM.WTM_title ASC");
                dt = oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw;
            }
            return dt;
        }

        /// <summary>
        /// Returns the rows produced by USP_WFGetTransactionLog for one workflow id.
        /// </summary>
        internal DataTable DB_Get_WF_Transaction_Log(int workflowId)
        {
            IDbDataParameter[] oParam;
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oParam = new IDbDataParameter[]{ 
                    new SqlParameter("@workflowID",workflowId) , 
                                             };
                return oConn.GetDataTableFromStProc("USP_WFGetTransactionLog", oParam);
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
        /// Runs USP_CreateWorkflowSetupScripts_SP_FUNCTIONS for a workflow code and returns every
        /// result set it yields in a new DataSet.
        /// </summary>
        internal DataSet GetWorkflow_SPScript(string workflowCode)
        {
            IDbCommand cmd = null;
            // The parameter array is built before the try, so it exists even if creating the
            // accessor fails.
            IDbDataParameter[] oParam = new IDbDataParameter[]{
                    new SqlParameter("@workflow",workflowCode) , 
                    
                                        };
            DataSet ds = new DataSet();
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                cmd = oConn.GetDBCommand("USP_CreateWorkflowSetupScripts_SP_FUNCTIONS", oParam);
                // The command type is set explicitly so the name is run as a stored procedure
                // rather than as SQL text.
                cmd.CommandType = CommandType.StoredProcedure;
                // The fill is given "Table" as its source table name.
                oConn.FillDataSet(ds, cmd, "Table");
                return ds;

            }
            catch (Exception ex)
            {
                // When the caught exception wraps another, the inner one is thrown instead, so
                // callers see the underlying error.
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                throw ex;
            }
            finally
            {
                oConn = null;
                cmd = null;
            }
        }
        /// <summary>
        /// Runs USP_CreateWorkflowSetupScripts and returns the informational messages it emits,
        /// such as PRINT output, joined into one string. Any result sets are not read.
        /// </summary>
        internal string GetWorkflowDataScript(string workflowCode)
        {

            StringBuilder returnStr;

            try
            {
                returnStr = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // A dedicated SqlConnection is opened with the accessor's connection string
                // because InfoMessage is an event of SqlConnection itself.
                using (SqlConnection conn = new SqlConnection(oConn.FINIQDBConnection().ConnectionString))
                {
                    using (SqlCommand comm = new SqlCommand("USP_CreateWorkflowSetupScripts", conn))
                    {
                        comm.CommandType = CommandType.StoredProcedure;
                        comm.Parameters.AddWithValue("@workflow", workflowCode);
                        conn.Open();
                        // Each message is prefixed with a newline and a space. For example, two
                        // messages "A" and "B" produce "\n A\n B". The handler must be attached
                        // before ExecuteNonQuery, or the messages sent during execution are lost.
                        conn.InfoMessage += (obj, e) =>
                        {
                            returnStr.Append("\n " + e.Message);
                        };

                        // Errors above informational severity raise a SqlException instead of an
                        // InfoMessage, and the catch rethrows that exception.
                        comm.ExecuteNonQuery();
                        conn.Close();
                    }
                }
                // If the procedure emits no messages, the result is an empty string.
                return returnStr.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                returnStr = null;
                oConn = null;
            }

        }
        private void connection_InfoMessage(object sender, SqlInfoMessageEventArgs e)
        {
            string message = e.Message;
        }


        /// <summary>
        /// Deletes every Queue_User_Group row for a queue id and returns the accessor's success
        /// flag.
        /// </summary>
        internal bool DB_DeleteQueueUserGroup(string queueId)
        {
            bool flag = false;
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The fragment returned by DB_Com_Methods.WRLC() is placed between the table name
                // and the WHERE clause.
                SQL.AppendLine(" DELETE from " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_User_Group  ")
                    .Append(DB_Com_Methods.WRLC());
                // The id is inlined as a literal with its single quotes doubled. For example, ab'c
                // becomes 'ab''c'. A null id becomes '' and deletes only rows whose id is an empty
                // string.
                SQL.AppendLine(" where QUG_Queue_ID ='" + (queueId ?? string.Empty).Replace("'", "''") + "'");
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }

                return flag;
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Deletes every Column_User_Group row for a column id, built the same way as
        /// DB_DeleteQueueUserGroup. Removing these rows makes the column pass the user-group filter
        /// in DB_getWorkflowBlotterMetaData_WSS.
        /// </summary>
        internal bool DB_DeleteColumnUserGroup(string columnId)
        {
            bool flag = false;
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine(" DELETE from " + PELRORIO_DBN.Instance().CommonDBName + "..Column_User_Group  ")
                    .Append(DB_Com_Methods.WRLC());
                // The single quotes are doubled for the same reason as in the queue delete. A null
                // id also matches only an empty-string id.
                SQL.AppendLine(" where CUG_Column_ID ='" + (columnId ?? string.Empty).Replace("'", "''") + "'");
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }

                return flag;
            }
            catch (Exception e)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Callers get true when no exception occurs; any exception from the accessor or the
        /// procedure is rethrown, and the procedure's own result is not read.
        /// </summary>
        internal bool DB_MapUnmap_QueueUserGroup(string workflowId, string operation, string queueName, string userName, string loginId)
        {
            IDbDataParameter[] oParam = new IDbDataParameter[]{
                             new SqlParameter("@operation",operation), 
                             new SqlParameter("@queueName",queueName), 
                             new SqlParameter("@userName",userName) , 
                             new SqlParameter("@workflowId",workflowId) , 
                             new SqlParameter("@loginId",loginId) , 
                                             };
            try
            {
                // The map/unmap methods never clear oConn, so the accessor stays in the field for
                // later calls.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oConn.ExecuteStoredProc("USP_MapUnmapQueueUserGroup", oParam);
            }
            catch
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// Returns true when the procedure call completes. Exceptions are rethrown, so a failed
        /// mapping can be told apart from a successful one.
        /// </summary>
        internal bool DB_MapUnmap_WorkflowUserGroup(string operation, string WorkflowName, string userName, string loginId)
        {

            // Maps or unmaps a user group on a workflow, named by workflow name, through
            // USP_MapUnmapWorkflowUserGroup. The operation string is passed straight to the
            // procedure.
            IDbDataParameter[] oParam = new IDbDataParameter[]{
                             new SqlParameter("@operation",operation), 
                             new SqlParameter("@workflowName",WorkflowName), 
                             new SqlParameter("@userName",userName) , 
                             new SqlParameter("@loginId",loginId) , 
                                             };
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The boolean returned by the accessor is discarded, so only an exception signals
                // failure.
                oConn.ExecuteStoredProc("USP_MapUnmapWorkflowUserGroup", oParam);
            }
            catch
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// Returns true when the procedure call completes. Because the parameters are built inside
        /// the try, a null workflowID throws on ToString() and that exception is rethrown too.
        /// </summary>
        internal bool DB_MapUnmap_QueueButton(string operation, string queueName, string buttonName, string workflowID, string loginId)
        {
            try
            {
                IDbDataParameter[] oParam = new IDbDataParameter[]{
                             new SqlParameter("@operation",operation), 
                             new SqlParameter("@queueName",queueName), 
                             new SqlParameter("@ButtonName",buttonName),
                             new SqlParameter("@workflowID",workflowID.ToString()), 
                             new SqlParameter("@loginId",loginId) , 
                                             };
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oConn.ExecuteStoredProc("USP_MapUnmapQueueButton", oParam);
            }
            catch
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// Returns true when the procedure call completes. Exceptions from the procedure call are rethrown.
        /// </summary>
        internal bool DB_MapUnmap_ButtonUserGroup(string operation, string buttonName, string userName, string workflowId, string loginId)
        {
            // The parameters are built before the try, so an exception from creating the accessor
            // or running the procedure is the only thing rethrown.
            IDbDataParameter[] oParam = new IDbDataParameter[]{
                             new SqlParameter("@operation",operation), 
                             new SqlParameter("@buttonName",buttonName), 
                             new SqlParameter("@userName",userName),
                             new SqlParameter("@workflowId",workflowId), 
                             new SqlParameter("@loginId",loginId) , 
                                             };
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oConn.ExecuteStoredProc("USP_MapUnmapButtonUserGroup", oParam);
            }
            catch
            {
                throw;
            }
            return true;


        }

        /// <summary>
        /// Returns true when the procedure call completes. Exceptions from the procedure call are rethrown.
        /// </summary>
        internal bool DB_MapUnmap_ColumnUserGroup(string operation, string columnName, string userName, string workflowId, string loginId)
        {
            // Same shape as the button mapping, but it targets a column through
            // USP_MapUnmapColumnUserGroup.
            IDbDataParameter[] oParam = new IDbDataParameter[]{
                             new SqlParameter("@operation",operation), 
                             new SqlParameter("@columnName",columnName), 
                             new SqlParameter("@userName",userName), 
                             new SqlParameter("@workflowId",workflowId),
                             new SqlParameter("@loginId",loginId) , 
                                             };
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oConn.ExecuteStoredProc("USP_MapUnmapColumnUserGroup", oParam);
            }
            catch
            {
                throw;
            }
            return true;
        }



        /// <summary>
        /// Returns the active MAPLE_Access_Control rows marked 'WORKFLOW' whose License_Purchased
        /// equals the given workflow code.
        /// </summary>
        internal DataTable DB_GetMapleIconData(string Wtm_code)
        {
            DataTable dt = null;
            IDbDataParameter[] oParam = new IDbDataParameter[]{
                             new SqlParameter("@Wtm_code",Wtm_code) , 
                                             };
            try
            {
                SQL = new StringBuilder();
                // A new accessor always replaces oConn here, and it is left set afterwards.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.Append(" Select Product_Template_ID,License_Purchased,Products,Active_YN,Created_At,Created_By,ProductCode,Product_BG,Misc2 ");
                SQL.Append(" From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".. MAPLE_Access_Control  where Misc2='WORKFLOW' AND License_Purchased=@Wtm_code AND Active_YN='Y'");
                dt = oConn.GetDataTable(SQL.ToString(), oParam);

            }
            catch (Exception ex)
            {
                throw;
            }
            return dt;

        }

        /// <summary>
        /// Returns the table produced by USP_GetWorkflowSourceSPScript for a workflow code. Unlike
        /// GetWorkflow_SPScript, it reads a single table through the accessor.
        /// </summary>
        internal DataTable GetWorkflowSPScript(string workflowCode)
        {
            IDbDataParameter[] oParam;
            try
            {
                oParam = new IDbDataParameter[]{
                             new SqlParameter("@workflow",workflowCode) , 
                                             };
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                return oConn.GetDataTableFromStProc("USP_GetWorkflowSourceSPScript", oParam);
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
        /// Returns the table produced by USP_WF_GetWBPelriVoData for one integer id.
        /// </summary>
        internal DataTable DB_GetWBPelriVoData(int wbId)
        {
            IDbDataParameter[] oParam;
            try
            {
                oParam = new IDbDataParameter[]{
                             new SqlParameter("@WBId",wbId) , 
                                             };
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                return oConn.GetDataTableFromStProc("USP_WF_GetWBPelriVoData", oParam);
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
    }
}
