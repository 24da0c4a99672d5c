/*
 * Reads workflow, queue and permission data from the common database for the setup workflow
 * service. Each method gets an accessor from the factory, then either builds SQL text or calls a
 * stored procedure, and returns a DataSet, a DataTable or a row count. The methods share the
 * instance fields oConn and strSQl. Every method sets oConn back to null in its finally block, so
 * this code carries no accessor from one call to the next. Some methods create an accessor only
 * when oConn is null, and reuse one that is already assigned. Errors reach callers either as a
 * FaultException holding only the innermost exception's message, or as the exception rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    internal partial class DB_Setup
    {
        /// <summary>
        /// Builds a lookup list for one audit log table, chosen by an exact, case-sensitive match
        /// of both tableName and idHeaderColumn against fixed pairs. The result has one table with
        /// a display label, column1, and the raw id. If no pair matches, no branch runs and the
        /// method returns null rather than an empty DataSet.
        /// </summary>
        internal DataSet get_uniqueID_DB_Log_Tables(string tableName, string idHeaderColumn)
        {
            // Both stay null unless a branch matches; the final return relies on this to signal an
            // unrecognised table.
            DataTable DT = null;
            DataSet resultDS = null;
            try
            {
                // A null tableName or idHeaderColumn throws here inside the try. It reaches the
                // caller as a FaultException, not a NullReferenceException.
                if ((tableName.Equals("Workflow_Type_Master_Log")) && idHeaderColumn.Equals("WTM_ID"))
                {
                    DT = new DataTable();
                    resultDS = new DataSet();
                    // The accessor is opened with DBN.CommonDBName. The FROM clause is qualified
                    // with PELRORIO_DBN.Instance().CommonDBName, so both must name the same
                    // database for the query to read the expected table.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    // Label is the title, two spaces and the id in braces; for example, title
                    // Payments with WTM_ID 7 gives "Payments  {7}". Under SQL Server's default
                    // null concatenation, a null title makes the whole label null.
                    strSQl.Append("SELECT distinct WTM_Title + '  {' +convert(nvarchar(255), WTM_ID ) + '}' as column1 , WTM_ID FROM ");
                    // tableName is appended as is; only the fixed names tested in the conditions
                    // above reach this point.
                    strSQl.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName).Append("  WITH (NOLOCK)");
                    DT = oConn.GetDataTable(strSQl.ToString());
                    resultDS.Tables.Add(DT);
                }
                else if ((tableName.Equals("QueueMaster_Log")) && idHeaderColumn.Equals("QM_ID"))
                {
                    DT = new DataTable();
                    resultDS = new DataSet();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    // Prefixes the workflow title in braces so that queues of different workflows
                    // stay distinct; for example "{Payments} Review  {12}".
                    strSQl.Append("SELECT distinct   '{' + convert(NVARCHAR(255), WTM_Title) + '} ' + QM_Name  + '  {' +convert(nvarchar(255), QM_ID ) + '}' as column1 , QM_ID FROM ");
                    strSQl.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName).Append("  WITH (NOLOCK)");
                    // The joined log table has no database prefix, so it resolves against the
                    // accessor's current database.
                    strSQl.Append(" JOIN Workflow_Type_Master_Log WITH (NOLOCK) ON WTM_ID = QM_Workflow_Type_ID ");
                    strSQl.Append(" ORDER BY 1 ASC ");
                    DT = oConn.GetDataTable(strSQl.ToString());
                    resultDS.Tables.Add(DT);
                }
                else if ((tableName.Equals("Workflow_Buttons_Log")) && idHeaderColumn.Equals("WB_ID"))
                {
                    DT = new DataTable();
                    resultDS = new DataSet();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    // Same three-part label as the queue branch, but with the button caption in
                    // the middle and WB_ID at the end.
                    strSQl.Append("SELECT  distinct '{' + convert(NVARCHAR(255), WTM_Title) + '} ' + WB_Caption + '  {' +convert(nvarchar(255), WB_ID ) + '}' as column1 , WB_ID FROM ");
                    strSQl.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName).Append("  WITH (NOLOCK)");
                    strSQl.Append(" JOIN Workflow_Type_Master_Log WITH (NOLOCK) ON WTM_ID = WB_Workflow_Type_ID ");
                    strSQl.Append(" ORDER BY 1 ASC ");
                    DT = oConn.GetDataTable(strSQl.ToString());
                    resultDS.Tables.Add(DT);
                }
                else if ((tableName.Equals("Workflow_Blotter_Metadata_Log")) && idHeaderColumn.Equals("WBM_ID"))
                {
                    DT = new DataTable();
                    resultDS = new DataSet();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    // CONVERT to NVARCHAR without a length uses SQL Server's default of 30
                    // characters. This label starts with a space before the first brace, unlike
                    // the other branches.
                    strSQl.Append("SELECT  DISTINCT  ' {' + WTM_Title + '} ' + WBM_Blotter_Header + ' {' + convert(NVARCHAR, WBM_Id) + '}'  as column1,WBM_ID FROM ");
                    strSQl.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName).Append("  WITH (NOLOCK) ");
                    // No ORDER BY here, so row order is whatever the server returns.
                    strSQl.Append(" JOIN Workflow_Type_Master_Log ON WTM_ID = WBM_WTM_Id;");
                    DT = oConn.GetDataTable(strSQl.ToString());
                    resultDS.Tables.Add(DT);
                }

                else if ((tableName.Equals("Workflow_Entity_Mapping_Log")) && idHeaderColumn.Equals("WEM_ID")) 
                {
                    DT = new DataTable();
                    resultDS = new DataSet();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    strSQl = new StringBuilder();
                    // Only the workflow title and WEM_ID make up this label; nothing from the
                    // mapping row itself appears.
                    strSQl.Append("SELECT  DISTINCT  WTM_Title  + '  {' +convert(nvarchar(255), WEM_ID ) + '}'  as column1, WEM_ID FROM ");
                    strSQl.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName).Append("  WITH (NOLOCK) ");
                    strSQl.Append(" JOIN Workflow_Type_Master_Log ON WTM_ID = WEM_WTM_ID;");
                    DT = oConn.GetDataTable(strSQl.ToString());
                    resultDS.Tables.Add(DT);
                }

                else if ((tableName.Equals("Queue_Background_Actions_Log")) && idHeaderColumn.Equals("QBA_ID")) 
                {
                    DT = new DataTable();
                    resultDS = new DataSet();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    // Background actions are labelled through their queue, which needs two joins:
                    // action to queue by QBA_QM_ID, then queue to workflow.
                    strSQl.Append("SELECT  DISTINCT  '{' + convert(NVARCHAR(255), WTM_Title) + '} ' +  QM_Name  + '  {' +convert(nvarchar(255), QBA_ID ) + '}'  as column1,QBA_ID FROM ");
                    strSQl.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName).Append("  WITH (NOLOCK) ");
                    // This join carries no NOLOCK hint, while the workflow join below does.
                    strSQl.Append(" JOIN QueueMaster_Log ON QM_ID = QBA_QM_ID");
                    strSQl.Append(" JOIN Workflow_Type_Master_Log WITH (NOLOCK) ON WTM_ID = QM_Workflow_Type_ID ");
                    strSQl.Append(" ORDER BY 1 ASC ");
                    DT = oConn.GetDataTable(strSQl.ToString());
                    resultDS.Tables.Add(DT);
                }
                else if ((tableName.Equals("Queue_Button_Mapping_Log")) && idHeaderColumn.Equals("QBM_ID")) 
                {
                    DT = new DataTable();
                    resultDS = new DataSet();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    strSQl.Append("SELECT  DISTINCT '{' + convert(NVARCHAR(255), WTM_Title) + '} ' +   QM_Name  + '  {' +convert(nvarchar(255), QBM_ID ) + '}'  as column1,QBM_ID FROM ");
                    strSQl.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName).Append("  WITH (NOLOCK) ");
                    strSQl.Append(" JOIN QueueMaster_Log ON QM_ID = QBM_QM_ID");
                    strSQl.Append(" JOIN Workflow_Type_Master_Log WITH (NOLOCK) ON WTM_ID = QM_Workflow_Type_ID ");
                    strSQl.Append(" ORDER BY 1 ASC ");
                    DT = oConn.GetDataTable(strSQl.ToString());
                    resultDS.Tables.Add(DT);
                }

                else if ((tableName.Equals("Workflow_Usergroup_Map_Log")) && idHeaderColumn.Equals("ID")) 
                {
                    DT = new DataTable();
                    resultDS = new DataSet();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    strSQl = new StringBuilder();
                    // Uses WTM_Code rather than the title, and puts the id and Usergrp together
                    // inside the braces; for example "WF01  {3  5}".
                    strSQl.Append("SELECT  DISTINCT  WTM_Code  + '  {' +convert(nvarchar(255), ID ) +'  '+Usergrp+ '}'  as column1,ID FROM ");
                    strSQl.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName).Append("  WITH (NOLOCK) ");
                    strSQl.Append(" JOIN Workflow_Type_Master_Log ON WTM_ID = WorkflowID;");
                    DT = oConn.GetDataTable(strSQl.ToString());
                    resultDS.Tables.Add(DT);
                }
                else if ((tableName.Equals("Queue_User_Group_Log")) && idHeaderColumn.Equals("QUG_ID")) {

                    DT = new DataTable();
                    resultDS = new DataSet();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    strSQl = new StringBuilder();
                    // The label ends with the id and the group id inside the braces, so each
                    // queue-to-group row gets its own entry.
                    strSQl.Append("SELECT  DISTINCT   '{' + convert(NVARCHAR(255), WTM_Title) + '} ' + QM_Name  + '  {' +convert(nvarchar(255), QUG_ID ) +'  '+ QUG_Group_ID + '}'  as column1,QUG_ID FROM ");
                    strSQl.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName).Append("  WITH (NOLOCK) ");
                    strSQl.Append(" JOIN QueueMaster_Log ON QM_ID = QUG_Queue_ID");
                    strSQl.Append(" JOIN Workflow_Type_Master_Log WITH (NOLOCK) ON WTM_ID = QM_Workflow_Type_ID ");
                    strSQl.Append(" ORDER BY 1 ASC ");
                    DT = oConn.GetDataTable(strSQl.ToString());
                    resultDS.Tables.Add(DT);
                }

                else if ((tableName.Equals("Workflow_Button_User_Group_Map_Log")) && idHeaderColumn.Equals("BUG_ID")) 
                {
                    DT = new DataTable();
                    resultDS = new DataSet();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    strSQl = new StringBuilder();
                    // Button-to-group rows reach the workflow through the button log table, so the
                    // label shows the workflow title, the button caption, BUG_ID and the group id.
                    strSQl.Append("SELECT  DISTINCT  '{' + convert(NVARCHAR(255), WTM_Title) + '} ' +  WB_Caption  + '  {' +convert(nvarchar(255), BUG_ID )+ '  ' +BUG_Group_ID + '}'  as column1,BUG_ID FROM ");
                    strSQl.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName).Append("  WITH (NOLOCK) ");
                    // The table name here is lower-case; whether it matches Workflow_Buttons_Log
                    // depends on the database collation.
                    strSQl.Append(" JOIN workflow_buttons_Log ON WB_ID = BUG_Button_ID");
                    strSQl.Append(" JOIN Workflow_Type_Master_Log WITH (NOLOCK) ON WTM_ID = WB_Workflow_Type_ID ");
                    strSQl.Append(" ORDER BY 1 ASC ");
                    DT = oConn.GetDataTable(strSQl.ToString());
                    resultDS.Tables.Add(DT);
                }

                else if ((tableName.Equals("First_Access_Control_Log")) && idHeaderColumn.Equals("FAC_ID")) 
                {

                    DT = new DataTable();
                    resultDS = new DataSet();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    strSQl = new StringBuilder();
                    // Labelled by workflow code and FAC_ID, joined on FAC_WTM_id.
                    strSQl.Append("SELECT  DISTINCT  WTM_Code  + '  {' +convert(nvarchar(255), FAC_ID )+  '}'  as column1,FAC_ID FROM ");
                    strSQl.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName).Append("  WITH (NOLOCK) ");
                    strSQl.Append(" JOIN Workflow_Type_Master_Log ON WTM_ID = FAC_WTM_id;");
                    DT = oConn.GetDataTable(strSQl.ToString());
                    resultDS.Tables.Add(DT);
                }
                else if ((tableName.Equals("Access_Type_Log")) && idHeaderColumn.Equals("AT_id")) 
                {

                    DT = new DataTable();
                    resultDS = new DataSet();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    strSQl = new StringBuilder();
                    // The only branch with no join; the label comes from AT_Code on the access
                    // type log row itself.
                    strSQl.Append("SELECT  DISTINCT  AT_Code  + '  {' +convert(nvarchar(255), AT_id )+  '}'  as column1,AT_id FROM ");
                    strSQl.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName).Append("  WITH (NOLOCK) ");
                    DT = oConn.GetDataTable(strSQl.ToString());
                    resultDS.Tables.Add(DT);

                }
                else if ((tableName.Equals("Column_User_Group_Log")) && idHeaderColumn.Equals("CUG_ID"))
                {
                    DT = new DataTable();
                    resultDS = new DataSet();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    strSQl = new StringBuilder();
                    // Column rows are labelled through the blotter metadata they refer to:
                    // CUG_Column_ID matches WBM_Id, which in turn leads to the workflow.
                    strSQl.Append(" SELECT DISTINCT '{' + convert(NVARCHAR(255), WTM_Title) + '} ' + convert(NVARCHAR(255), WBM_Blotter_Header) + '  {' + convert(NVARCHAR(255), CUG_ID) + '}' AS column1,CUG_ID FROM  ");
                    strSQl.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName).Append("  WITH (NOLOCK) ");
                    strSQl.Append(" JOIN Workflow_Blotter_Metadata_Log WITH (NOLOCK) ON WBM_Id = CUG_Column_ID ");
                    strSQl.Append(" JOIN Workflow_Type_Master_Log WITH (NOLOCK) ON WTM_ID = WBM_WTM_Id ");
                    strSQl.Append(" ORDER BY 1 ASC ");
                    DT = oConn.GetDataTable(strSQl.ToString());
                    resultDS.Tables.Add(DT);
                }
                else if ((tableName.Equals("Template_Workflow_Map_Log")) && idHeaderColumn.Equals("WT_ID"))
                {
					DT = new DataTable();
                    resultDS = new DataSet();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
					strSQl = new StringBuilder();
                    // The label has the workflow title and WT_ID each in their own braces; for
                    // example "{Payments} {4}".
                    strSQl.Append("SELECT  DISTINCT '{' + convert(NVARCHAR(255), WTM_Title) + '} ' + '{' + convert(nvarchar(255), WT_ID ) + '}'  as column1,WT_ID  FROM ");
                    strSQl.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName).Append("  WITH (NOLOCK) ");
                    strSQl.Append(" JOIN Workflow_Type_Master_Log WITH (NOLOCK) ON WTM_ID = WT_Workflow_Type_ID ");
                    strSQl.Append(" ORDER BY 1 ASC ");
                    DT = oConn.GetDataTable(strSQl.ToString());
                    resultDS.Tables.Add(DT);
                }
               
            }
            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception, so the client sees only the
                // root cause's message text.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Clears the shared fields whether the query succeeded or not, so the next call
                // builds a fresh accessor and builder.
                oConn = null;
                strSQl = null;
            }
            // Null when no table/column pair matched; otherwise a DataSet holding one table.
            return resultDS;
        }

        /// <summary>
        /// Returns every distinct WEM_ID in the entity mapping log as a single column in ascending
        /// order.
        /// </summary>
        internal DataTable get_DB_WEM_Log_Details_ID()
        {

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQl = new StringBuilder();
                strSQl.Append("SELECT  distinct(WEM_ID) ");
                strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_ENtity_Mapping_Log WITH(NOLOCK)");
                strSQl.Append(" ORDER BY WEM_ID ASC");

                // The return value is computed before the finally block clears oConn and strSQl.
                return oConn.GetDataTable(strSQl.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }

        }
        /// <summary>
        /// Returns queue statistics from the stored procedure
        /// USP_WF_GetWorkflowQueueStatisticsData, passing all six filters as string parameters. If
        /// that procedure does not exist, it returns an empty DataTable rather than null.
        /// </summary>
        internal DataTable get_DB_WorkflowQueueStatistics(string fromDate, string toDate, string userGroup, string entityID, string searchText, string refSearchText)
        {
            DataTable resultDS = null;
            
            try
            {
                resultDS = new DataTable();

                StringBuilder strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Check for SP existence
                DataTable dtCheckExistence = oConn.GetDataTable(@"SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[USP_WF_GetWorkflowQueueStatisticsData]') AND type IN (N'P',N'PC')");
                // When no row comes back, the call is skipped and the empty table created above is
                // returned.
                if (dtCheckExistence.Rows.Count > 0)
                {
                    IDbDataParameter[] oParams = new IDbDataParameter[6];
                    oParams[0] = new SqlParameter("@fromDate", fromDate);
                    oParams[1] = new SqlParameter("@toDate", toDate);
                    // The userGroup argument is bound to the parameter named @loginId.
                    oParams[2] = new SqlParameter("@loginId", userGroup);
                    oParams[3] = new SqlParameter("@entityId", entityID);
                    oParams[4] = new SqlParameter("@searchText", searchText);
                    oParams[5] = new SqlParameter("@refSearchText", refSearchText);
                    resultDS = oConn.GetDataTableFromStProc("USP_WF_GetWorkflowQueueStatisticsData", oParams);
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
            // The finally block clears only oConn here; strSQl is not touched by this method.
            return resultDS;

        }

        /// <summary>
        /// Counts the Workflow_Usergroup_Map rows that link the user groups of the given login to
        /// the workflow. The result is 0 when none match.
        /// </summary>
        internal long get_DB_WorkflowQueueStatistics_WFPermissions(string loginID, int workflowID)
        {
            StringBuilder strSQL = null;
            long resultvalue = 0;
            try
            {
                strSQL = new StringBuilder();

                // Reuses an accessor already held in oConn; the finally block below still clears
                // it after this call.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL.Append("SELECT COUNT(*) ");
                // The hint text from DB_Com_Methods.WNLC() follows each table name.
                strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..Workflow_Usergroup_Map ").Append(DB_Com_Methods.WNLC());
                strSQL.Append(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + @"..Login ").Append(DB_Com_Methods.WNLC()).Append(" ON Usergrp = U_Id ");
                // A null loginID becomes an empty string, and each single quote is doubled so that
                // the value stays inside its literal; for example O'Neil becomes O''Neil.
                // workflowID is written as a quoted number.
                strSQL.Append(" WHERE L_Id = '" + (loginID ?? string.Empty).Replace("'", "''") + "' AND WorkflowID = '" + workflowID.ToString() + "'");

                // The scalar is read as an integer and widened to long.
                resultvalue = oConn.ExecuteIntegerScalar(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
            return resultvalue;
        }

        /// <summary>
        /// Counts the Queue_User_Group rows that link the login's user groups to the given queue.
        /// Only loginID and queueID appear in the query.
        /// </summary>
        internal long get_DB_WorkflowQueueStatistics_Queue_Permissions(string loginID, int queueID, int workflowID)
        {
            StringBuilder strSQL = null;
            long resultvalue = 0;
            try
            {
                strSQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.Append("SELECT COUNT(*) ");
                strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..Queue_User_Group ").Append(DB_Com_Methods.WNLC());
                strSQL.Append(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + @"..Login ").Append(DB_Com_Methods.WNLC()).Append(" ON QUG_Group_ID = U_Id ");
                // The loginID is quoted the same way as in the workflow permission check: null
                // becomes empty, and single quotes are doubled.
                strSQL.Append(" WHERE L_Id = '" + (loginID ?? string.Empty).Replace("'", "''") + "' AND QUG_Queue_ID = '" + queueID.ToString() + "'");

                resultvalue = oConn.ExecuteIntegerScalar(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }

            return resultvalue;
        }

        /// <summary>
        /// Finds, per workflow and queue, how many token instances have a deal number containing
        /// refNo. Queues whose Qm_AutoProcessYN is 'Y' are skipped. The workflow title is decorated
        /// with a count over the whole workflow.
        /// </summary>
        internal DataTable DB_GetSearchedRef(string refNo)
        {
            StringBuilder strBuilder;
            try
            {
                strBuilder = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The second column replaces WTM_Title with title plus count, e.g. "Payments(12)".
                // ORDER BY 2 sorts on this decorated value.
                strBuilder.Append(" SELECT WTM_ID, ");
                strBuilder.Append(" WTM_Title + ");
                strBuilder.Append(" '(' + convert(NVARCHAR , ");
                strBuilder.Append(" ( ");
                    // The correlated subquery counts token instances in all non-auto queues of the
                    // workflow, with no deal number filter. So the number in the title can exceed
                    // the sum of the per-queue counts below.
                    strBuilder.Append(" SELECT count(QI_ID_Current) AS [Count] ");
                    strBuilder.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(@"..QueueMaster ").Append(DB_Com_Methods.WNLC());
                    strBuilder.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(@"..TokenInstance ").Append(DB_Com_Methods.WNLC()).Append(" ON QM_ID = QI_ID_Current ");
                    strBuilder.Append(" WHERE Qm_AutoProcessYN <> 'Y' ");
                    strBuilder.Append(" AND QM_Workflow_type_ID = WTM_ID ");
                strBuilder.Append(" ) ");
                strBuilder.Append(" ) ");
                strBuilder.Append(" + ')' ");
                strBuilder.Append(" as WTM_Title, ");
                strBuilder.Append(" QM_ID, ");
                strBuilder.Append(" QM_Name, ");
                // COUNT of QI_ID_Current counts only non-null values, so a queue row with no token
                // contributes zero.
                strBuilder.Append(" count(QI_ID_Current) AS [Count], ");
                // Fixed text columns, the same on every row.
                strBuilder.Append(" 'View Queue Chart' AS [QueueChart], ");
                strBuilder.Append(" 'View Workflow Graph' AS [WorkflowGraph] ");
                strBuilder.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(@"..Workflow_Type_Master ").Append(DB_Com_Methods.WNLC());
                strBuilder.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(@"..QueueMaster ").Append(DB_Com_Methods.WNLC()).Append(" ON QM_Workflow_Type_ID = WTM_ID ");
                strBuilder.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(@"..TokenInstance ").Append(DB_Com_Methods.WNLC()).Append(" ON QM_ID = QI_ID_Current ");
                // These WHERE conditions test columns from both joined tables, so only workflows
                // with a matching queue and token row appear in the result.
                strBuilder.Append(" WHERE Qm_AutoProcessYN <> 'Y' ");
                // A null refNo becomes empty, which gives '%%' and matches every non-null deal
                // number. A % or _ typed in refNo acts as a LIKE wildcard, because only quotes are
                // escaped.
                strBuilder.Append("  and TI_DealNo like '%").Append((refNo ?? string.Empty).Replace("'", "''")).Append("%'");
                strBuilder.Append(" GROUP BY WTM_ID, ");
                strBuilder.Append(" WTM_Title, ");
                strBuilder.Append(" QM_ID, ");
                strBuilder.Append(" QM_Name ");
                // Sorts by the decorated title (column 2), then by QM_Name (column 4).
                strBuilder.Append(" ORDER BY 2,4");
                
                return oConn.GetDataTable(strBuilder.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strBuilder = null;
                oConn = null;
                
            }
        }

        /// <summary>
        /// Reads the rows of Common_Data stored under the WF_NavigatorFromDateOffset type, with
        /// Data_Value and Misc1, ordered by Misc1.
        /// </summary>
        internal DataTable getFromDateOffset()
        {
            DataTable resultDT = null;
            StringBuilder strSQL;

            try
            {
                strSQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL.Append(" SELECT Data_Value,Misc1 ");
                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(@"..Common_Data").Append(DB_Com_Methods.WNLC());
                // The Data_Type key is a fixed literal; only rows under this type are read.
                strSQL.Append(" WHERE Data_Type = 'WF_NavigatorFromDateOffset' ");
                strSQL.Append(" Order by Misc1 ");

                resultDT = oConn.GetDataTable(strSQL.ToString());

                // An empty result is turned into null, so callers must check for null rather than
                // for zero rows.
                if (resultDT.Rows.Count > 0)
                {
                    return resultDT;
                }
                else
                {
                    // The finally block still runs after this return and clears oConn and strSQl.
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the output of USP_GetWorkflowSequenceMaster for one workflow id.
        /// </summary>
        public DataTable DB_getWorkflowSequenceMasterData(long workflowid)
        {
            try
            {
                DataTable resultDT = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParams = new IDbDataParameter[1];
                // The long id is passed as a typed parameter, not as text.
                oParams[0] = new SqlParameter("@workflowId", workflowid);

                return oConn.GetDataTableFromStProc("USP_GetWorkflowSequenceMaster", oParams);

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
        /// Returns every row of the workflow sequence master table, with id, rank, key and level,
        /// ordered by selection level.
        /// </summary>
        public DataTable DB_getWorkflowSequenceMasterData_ALL()
        {
            DataTable resultDT = null;
            StringBuilder strSQL = null;

            try
            {
                //Assigns Default Values
                resultDT = new DataTable();
                
                //DB Connection
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                
                // AppendLine puts each part on its own line, so the pieces need no spaces between
                // them.
                strSQL.AppendLine("SELECT WSM_Id, WSM_Selection_rank, WSM_Selection_key, WSM_Selection_level FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + @"..Workflow_Sequenece_Master WITH(NOLOCK)");
                strSQL.AppendLine("Order by WSM_Selection_level ");

                // Replaces the empty table created above. If the query throws, the exception is
                // rethrown, so that empty table is never returned.
                resultDT = oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                //Dispose variables
                oConn = null;
            }

            return resultDT;
        }
    }
}
