/*
 * Reads one workflow's queues from QueueMaster as graph nodes, its queue-to-queue and
 * button-driven transitions as links, a token's queue movement history, the workflow title and
 * per-login graph settings, and writes back a node's dragged X and Y position. Each method gets a
 * fresh accessor from PELRORIO_DB_FACTORY, builds SQL or names a stored procedure, and returns a
 * DataTable or string. GetWorkflowNodes also gives coordinates to nodes that have none before
 * returning them. The update takes a row laid out like a GetWorkflowNodes result. The history call
 * shapes its first result set by the type names in a third result set before serializing it to
 * XML.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System.IO;

namespace PelroRio.Services.WorkflowGraph.Class.DB_Class
{
    /// <summary>
    /// The fields objCon, strSQL and dt are reassigned at the start of most methods, and objCon and
    /// strSQL are set to null in each finally block. The only lasting state is the logger.
    /// </summary>
    public class DB_WorkflowGraph
    {
        #region Local Vars..
        /// <summary>
        /// Accessor reused within one call. Because every finally block clears it, the null check
        /// in DB_Get_QueueMovementHistory always ends up creating a new one.
        /// </summary>
        IFINIQDBAccess objCon;
        DataTable dt;
        StringBuilder strSQL;
        Logger oLogger;
        #endregion

        #region Public Function
        /// <summary>
        /// The logger is required: every catch block that logs calls it without a null check.
        /// </summary>
        public DB_WorkflowGraph(Logger oLogger1)
        {
            oLogger = oLogger1;
        }
        
        /// <summary>
        /// Method to get Process Nodes
        /// </summary>
        /// <param name="WorkFlowTypeId"></param>
        /// <returns></returns>
        internal DataTable GetWorkflowNodes(string WorkFlowTypeId,bool getAllNodes)
        {
            try
            {
                dt = new DataTable("dt");
                IDbDataParameter[] objSqlParam = new IDbDataParameter[2];
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                // Column order matters. PosX and PosY sit at indexes 5 and 6, which the layout
                // code below reads by position, and DB_Update_WorkFlowGraph_Coordinates reads the
                // same positions from the incoming array.
                strSQL.AppendLine(" SELECT QM_ID, QM_Name, QM_Success_Queue, Qm_Fail_Queue, QM_Queue_Status,QM_PosX,QM_PosY,QM_DisplayOnDashboard,Qm_AutoProcessYN,QM_Exceptional_Queue_Type ");
                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster ").AppendLine(DB_Com_Methods.WNLC());
                // Workflow type id is sent as a parameter and is not spliced into the SQL text.
                strSQL.Append(" WHERE QM_Workflow_Type_ID = @WorkFlowTypeId ");
                if (!getAllNodes)
                {
                    // ISNULL makes a NULL dashboard flag count as 'Y', so only queues explicitly
                    // marked 'N' are hidden when getAllNodes is false.
                    strSQL.Append(" AND ISNULL(QM_DisplayOnDashboard, 'Y') <> 'N' ");
                }

                // The id arrives as a string but is bound as Int32, so non-numeric input fails
                // when the parameter is converted or executed.
                objSqlParam[0] = objCon.GetINParameter("@WorkFlowTypeId", WorkFlowTypeId, DbType.Int32);

                dt = objCon.GetDataTable(strSQL.ToString(), objSqlParam);

                //To fix the issue where the X and Y coordinates are not set the nodes in the dataTable are rearranged in a circular format
                int count = 0;
                // Holds the indexes of unplaced rows so the random branch below can write back to
                // exactly those rows.
                List<int> rowsWithBothCoordinatesZero = new List<int>();
                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {
                    // A row counts as unplaced when both coordinates are NULL or both are 0. A row
                    // with only one NULL treats that NULL as 0 and passes the other value to
                    // Convert.ToInt16, which throws on values beyond the Int16 range.
                    if (dt.Rows[i][5] == System.DBNull.Value && dt.Rows[i][6] == System.DBNull.Value)
                    {
                        count = count + 1;
                        rowsWithBothCoordinatesZero.Add(i);
                    }
                    else if ((dt.Rows[i][5] == System.DBNull.Value || Convert.ToInt16(dt.Rows[i][5]) == 0) && (dt.Rows[i][6] == System.DBNull.Value || Convert.ToInt16(dt.Rows[i][6]) == 0))
                    {
                        count = count + 1;
                        rowsWithBothCoordinatesZero.Add(i); 
                    }
                }
                int[] RowsIndexZero = rowsWithBothCoordinatesZero.ToArray();

                // Layout constants. The circle is centred at (900,450) with radius 400, and the
                // random spread is based on the same centre.
                int centerX = 900;
                int centerY = 450;
                int n = dt.Rows.Count;
                int R = 400;
                //priority condition; if all the x & y coordinates in a workflow = 0; then arrange them in circle, else randomly arrange nodes for the ones with coordinates as 0
                if (count == dt.Rows.Count)
                {
                    float angle = 360f;
                    // The angle starts at 360 and drops by 360/n each step. For n=4 that gives
                    // 360, 270, 180 and 90 degrees, placing the nodes at (1300,450), (900,50),
                    // (500,450) and (900,850).
                    float temp = 360f / n;
                    for (int i = 0; i <= rowsWithBothCoordinatesZero.Count - 1; i++)
                    {
                        double new_x = R * (Math.Cos(((angle) * Math.PI) / 180)) + centerX;
                        double new_y = R * (Math.Sin(((angle) * Math.PI) / 180)) + centerY;

                        // Writing to row i is correct here because in this branch every row is in
                        // the list, so list position and row index are the same.
                        dt.Rows[i][5] = new_x;
                        dt.Rows[i][6] = new_y;

                        angle = angle - temp;
                    }
                    // AcceptChanges marks the generated coordinates as unchanged, so the table
                    // reports no pending edits.
                    dt.AcceptChanges();
                }
                else
                {
                    // Random.Next excludes its upper bound, so X falls in 300..1499 and Y in
                    // 50..849. Placed nodes keep their stored positions.
                    Random r1 = new Random();
                    for (int i = 0; i <= RowsIndexZero.Length - 1; i++)
                    {
                        double new_x = r1.Next(centerX - R - 200, centerX + R + 200);
                        double new_y = r1.Next(centerY - R, centerY + R);
                        dt.Rows[RowsIndexZero[i]][5] = new_x;
                        dt.Rows[RowsIndexZero[i]][6] = new_y;
                    }
                    dt.AcceptChanges();
                }

                return dt;
            }
            catch (Exception exp)
            {
                // Logs the inner exception when there is one, otherwise the exception itself. The
                // caller receives a new Exception that carries only the message, not the original
                // type or stack.
                oLogger.LogErrorMessage("Error in function 'GetWorkflowNodes' " + (exp.InnerException ?? exp).ToString());
                throw new Exception(exp.Message);
            }
            finally
            {
                // Clears the shared fields whether or not the query succeeded.
                objCon = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Method to get Process Links
        /// </summary>
        /// <param name="WorkFlowTypeId"></param>
        /// <returns></returns>
        internal DataTable GetWorkflowLinks(string WorkFlowTypeId, bool getAllNodes)
        {
            try
            {
                dt = new DataTable("dt");

                IDbDataParameter[] objSqlParam = new IDbDataParameter[2];
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                // First half of the UNION: each queue with a non-zero success or fail queue
                // becomes an automatic link, tagged Button_name 'Auto' and Order_sym 'A'.
                strSQL.AppendLine("SELECT QM_ID");
                strSQL.AppendLine("    ,QM_Name");
                strSQL.AppendLine("    ,QM_Success_Queue");
                strSQL.AppendLine("    ,Qm_Fail_Queue");
                strSQL.AppendLine("    ,QM_Queue_Status");
                strSQL.AppendLine("    ,QM_PosX");
                strSQL.AppendLine("    ,QM_PosY");
                strSQL.AppendLine("    ,'Auto' AS Button_name");
                strSQL.AppendLine("    ,'A' AS Order_sym");


                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("WHERE QM_Workflow_Type_ID = @WorkFlowTypeId ");

                strSQL.AppendLine("    AND (");
                strSQL.AppendLine("        QM_Success_Queue <> 0");
                strSQL.AppendLine("        OR Qm_Fail_Queue <> 0");
                strSQL.AppendLine("        )");
                if (!getAllNodes)
                {
                    strSQL.Append(" AND ISNULL(QM_DisplayOnDashboard, 'Y') <> 'N' ");
                }
                strSQL.AppendLine("");

                // UNION, not UNION ALL, so duplicate rows from the two halves collapse into one.
                strSQL.AppendLine("UNION");

                strSQL.AppendLine("");
                strSQL.AppendLine("SELECT QM_ID");
                strSQL.AppendLine("    ,QM_Name");
                // A button mapping's own success queue is used unless it is NULL, 0 or empty. In
                // that case the button's process-level queue is used. The fail queue below follows
                // the same rule.
                strSQL.AppendLine("    ,CASE ");
                strSQL.AppendLine("        WHEN QBM_Success_Queue_ID IS NULL");
                strSQL.AppendLine("            THEN WB_Process_Success_Queue_ID");
                strSQL.AppendLine("        WHEN QBM_Success_Queue_ID = 0");
                strSQL.AppendLine("            THEN WB_Process_Success_Queue_ID");
                strSQL.AppendLine("        WHEN LEN(QBM_Success_Queue_ID) = 0");
                strSQL.AppendLine("            THEN WB_Process_Success_Queue_ID");
                strSQL.AppendLine("        ELSE QBM_Success_Queue_ID");
                strSQL.AppendLine("        END AS QM_Success_Queue");
                strSQL.AppendLine("    ,CASE ");
                strSQL.AppendLine("        WHEN QBM_Fail_Queue_ID IS NULL");
                strSQL.AppendLine("            THEN WB_Process_Fail_Queue_ID");
                strSQL.AppendLine("        WHEN QBM_Fail_Queue_ID = 0");
                strSQL.AppendLine("            THEN WB_Process_Fail_Queue_ID");
                strSQL.AppendLine("        WHEN len(QBM_Fail_Queue_ID) = 0");
                strSQL.AppendLine("            THEN WB_Process_Fail_Queue_ID");
                strSQL.AppendLine("        ELSE QBM_Fail_Queue_ID");
                strSQL.AppendLine("        END AS Qm_Fail_Queue");
                strSQL.AppendLine("    ,QM_Queue_Status");
                strSQL.AppendLine("    ,QM_PosX");
                strSQL.AppendLine("    ,QM_PosY");
                // Button-driven links carry the button caption and Order_sym 'B', so ordering by
                // Order_sym puts automatic links before button links for the same queue.
                strSQL.AppendLine("    ,WB_Caption AS Button_name");
                strSQL.AppendLine("    ,'B' AS Order_sym");

                strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Button_Mapping ").AppendLine(DB_Com_Methods.WNLC()).Append(" ON QM_ID = QBM_QM_ID");
                strSQL.AppendLine(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons ").AppendLine(DB_Com_Methods.WNLC()).Append(" ON QBM_WB_ID = WB_ID");

                strSQL.AppendLine(" WHERE QM_Workflow_Type_ID = @WorkFlowTypeId ");
                // Only enabled mappings whose button routes somewhere (a non-zero success or fail
                // process queue) are included.
                strSQL.AppendLine("    AND QBM_Enabled_YN = 'Y'");
                strSQL.AppendLine("    AND (");
                strSQL.AppendLine("        WB_Process_Success_Queue_ID <> 0");
                strSQL.AppendLine("        OR WB_Process_Fail_Queue_ID <> 0");
                strSQL.AppendLine("        )");
                if (!getAllNodes)
                {
                    strSQL.Append(" AND ISNULL(QM_DisplayOnDashboard, 'Y') <> 'N' ");
                }
                
                // This ORDER BY sorts the combined UNION result, not just the second SELECT.
                strSQL.AppendLine("ORDER BY QM_ID");
                strSQL.AppendLine("    ,QM_Name");

                objSqlParam[0] = objCon.GetINParameter("@WorkFlowTypeId", WorkFlowTypeId, DbType.Int32);
                dt = objCon.GetDataTable(strSQL.ToString(),objSqlParam);
                
                return dt;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'GetWorkflowLinks' " + (exp.InnerException ?? exp).ToString());
                throw new Exception(exp.Message);
            }
            finally
            {
                objCon = null;
                strSQL = null;
            }
        }

        internal DataTable GetWorkflowNodes_QMovement(string TokenId, bool getAllNodes)
        {
            try
            {
                IDbDataParameter[] objSqlParam = new IDbDataParameter[2];
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                dt = new DataTable("dt");
                // One row per status record for the token, giving the queue it was in and who
                // processed it and when.
                strSQL.AppendLine("select QS_ID as queue_no,TS_Processed_by,TS_Processed_At from " + PELRORIO_DBN.Instance().CommonDBName + "..TokenStatus " + DB_Com_Methods.WNLC());

                strSQL.AppendLine(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster ").AppendLine(DB_Com_Methods.WNLC()).Append(" ON QM_ID=QS_ID");

                if (!getAllNodes)
                {
                    // This condition is appended straight after the JOIN's ON clause, so it
                    // becomes part of the join. For an inner join, this drops hidden queues just
                    // as a WHERE filter would.
                    strSQL.Append(" AND ISNULL(QM_DisplayOnDashboard, 'Y') <> 'N' ");
                }

                strSQL.AppendLine(" where(ts_tid = @TokenId)");
                // Ordering by TS_ID keeps the rows in the order the token moved through the
                // queues.
                strSQL.AppendLine("order by TS_ID");

                objSqlParam[0] = objCon.GetINParameter("@TokenId", TokenId, DbType.Int32);
                dt = objCon.GetDataTable(strSQL.ToString(), objSqlParam);

                //add a new column to hold worked by users display and usernames
                DataColumn newColumn = new DataColumn("strTS_Processed_ByAt");
                // The added column is untyped, so it holds the built display string.
                dt.Columns.Add(newColumn);

                //update the name tobe displayed for row[last update before send] with add. details like date and time worked and formating them
                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {
                    // Builds "user (date time) " with a 12-hour clock and '~' between hours,
                    // minutes and seconds. A NULL TS_Processed_At becomes an empty string, and the
                    // date conversion then throws into the catch block.
                    dt.Rows[i]["strTS_Processed_ByAt"] = dt.Rows[i]["TS_Processed_By"]?.ToString() + " (" + Convert.ToDateTime(dt.Rows[i]["TS_Processed_At"].ToString()).ToString("dd-MMM-yyyy hh~mm~ss tt")+") ";
                }
                dt.AcceptChanges();
                return dt;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'GetWorkflowNodes_QMovement' " + (exp.InnerException ?? exp).ToString());
                throw new Exception(exp.Message);
            }
            finally
            {

                objCon = null;
                strSQL = null;

            }
        }

        /// <summary>
        /// Method to get Workflow Title 
        /// </summary>
        /// <param name="WTM_ID">Workflow_ID </param>
        /// <returns>Workflow Title</returns>
        public string DB_GetWorkflowTitle(string WTM_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dt;
                IDbDataParameter[] objSqlParams = new IDbDataParameter[1];
                // The local dt declared above hides the field, so this method leaves the shared
                // table untouched.
                strSQL.AppendLine(" select WTM_Title from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master ").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine("WHERE  WTM_ID=@WTM_ID ");

                   /********************parameters******************/
                objSqlParams[0] = objCon.GetINParameter("@WTM_ID", WTM_ID, DbType.String);
                dt = objCon.GetDataTable(strSQL.ToString(),objSqlParams);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Returns the first column of the first row. When no workflow matches, an
                    // empty string is returned instead of null.
                    return dt.Rows[0][0].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetWorkflowTitle' " + (exp.InnerException ?? exp).ToString());
                throw new Exception(exp.Message);
            }
            finally
            {
                objCon = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Method to Update Workflow_Data X and Y coordinates
        /// </summary>
        /// <param name="strWorkFlowData">Workflow Data</param>
        /// <returns>Success or failure </returns>
        public string DB_Update_WorkFlowGraph_Coordinates(string[] strWorkFlowData)
        {
            // The transaction begins before the try, so an error while opening it is not caught or
            // logged here.
            objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            objCon.BeginTransaction(OnErrorAction.RollBack);
            string strReturnData = "";
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster WITH(ROWLOCK) Set");
                // Expects the array in GetWorkflowNodes column order: index 0 is QM_ID, 5 is X and
                // 6 is Y. A shorter array throws IndexOutOfRangeException inside the try, which
                // rolls back. Values are quoted and escaped by SqlQuote rather than parameterised.
                strSQL.AppendLine("QM_PosX = '" + SqlQuote(strWorkFlowData[5]) + "',");
                strSQL.AppendLine("QM_PosY = '" + SqlQuote(strWorkFlowData[6]) + "' ");
                strSQL.AppendLine("WHERE QM_ID = '" + SqlQuote(strWorkFlowData[0]) + "'");

                // A false return from ExecuteSQL rolls back and yields "Unsuccessful" without
                // throwing. Only an exception reaches the catch.
                if (objCon.ExecuteSQL(strSQL.ToString()))
                {
                    objCon.CommitTransaction(OnErrorAction.RollBack, true);
                    strReturnData = "Successful";
                }
                else
                {
                    objCon.RollBackTransaction(true);
                    strReturnData = "Unsuccessful";
                }
                return strReturnData;
            }
            catch (Exception exp)
            {
                // Rolls back before logging, so no partial update survives a thrown error.
                objCon.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_GetWorkflowTitle' " + (exp.InnerException ?? exp).ToString());
                throw new Exception(exp.Message);
            }
            finally
            {
                objCon = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Escapes single quotes of a value placed inside a quoted SQL literal
        /// </summary>
        /// <param name="value">Value to escape</param>
        /// <returns>Escaped value</returns>
        private static string SqlQuote(string value)
        {
            // Doubles each single quote, so O'Brien becomes O''Brien inside the literal. A null
            // input stays null, and concatenating it gives an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Method to GetQueueMovementHistory
        /// </summary>
        /// <param name="TokenId">Token ID</param>
        /// <param name="LoginId">Workflow Login ID </param>
        /// <returns>Return QueueMovement History</returns>
        public string DB_Get_QueueMovementHistory(string TokenId, string LoginId)
        {
            IDataParameter[] objSqlParams;
            DataSet objDS = new DataSet();
            IDbCommand objCmd = new SqlCommand();
            string strDataTable = "";
            string strDataType = "";
            StringWriter objSWDataTable = new StringWriter();
            StringWriter objSWDataType = new StringWriter();

            try
            {
                if (objCon == null)
                {
                    objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                objSqlParams = new IDataParameter[2];
                // Parameters are passed by name to UCP_GetQueueMovementHistory.
                objSqlParams[0] = new SqlParameter("@tokenId", TokenId);
                objSqlParams[1] = new SqlParameter("@loginId", LoginId);

                string strStoredProc = "UCP_GetQueueMovementHistory";
                // The command's connection comes from a second accessor, separate from objCon.
                objCmd.Connection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).FINIQDBConnection();
                objCmd.CommandText = strStoredProc;
                objCmd.CommandType = CommandType.StoredProcedure;
                // The first result set is filled as "Table". Later result sets get the DataSet's
                // default names, "Table1" and "Table2", which the code below relies on.
                objCon.FillDataSet(objDS, objCmd, objSqlParams, "Table");

                if (objDS != null && objDS.Tables.Count > 0)
                {
                    DataTable dt = new DataTable();
                    // Table holds the data and Table2 holds the type names for its columns. Table1
                    // is passed through as is.
                    dt = StartDataFormatting(objDS.Tables["Table"], objDS.Tables["Table2"]);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        dt.TableName = "Table";
                        // The original "Table" is replaced only when formatting produced rows.
                        // Otherwise the raw table is serialized.
                        objDS.Tables.Remove("Table");
                        if (!objDS.Tables.Contains(dt.TableName))
                        {
                            objDS.Tables.Add(dt);
                        }
                    }

                    // Output is the XML of Table and the XML of Table1, each with its schema,
                    // joined by "~". When the DataSet has no tables, an empty string is returned.
                    objDS.Tables["Table"].WriteXml(objSWDataTable, XmlWriteMode.WriteSchema);
                    strDataTable = objSWDataTable.ToString();
                    // If the procedure returns fewer than two result sets, Tables["Table1"] is
                    // null and this call throws into the catch.
                    objDS.Tables["Table1"].WriteXml(objSWDataType, XmlWriteMode.WriteSchema);
                    strDataType = objSWDataType.ToString();
                    strDataTable = strDataTable + "~" + strDataType;

                }

                return strDataTable;
            }

            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetWorkflowTitle' " + (exp.InnerException ?? exp).ToString());
                throw new Exception(exp.Message);
            }
            finally
            {
                objCon = null;
                objCmd = null;
                objSWDataTable = null;
                objSWDataType = null;
            }

        }

        /// <summary>
        /// Function to determine the DataType of a value based on datatype passed in and create a DataTable
        /// </summary>
        /// <param name="dataDt">Input data to be formatted</param>
        /// <param name="dataTypeDt">Data type of input data </param>
        /// <returns></returns>
        private DataTable StartDataFormatting(DataTable dataDt, DataTable dataTypeDt)
        {
            try
            {
                DataTable dataTable = new DataTable();
                oLogger.WriteMethodBeginDebugSymbol();

                // Formatting happens only when both tables have rows. Otherwise an empty table
                // with no columns is returned, and the caller keeps the raw table.
                if (dataDt != null && dataDt.Rows.Count > 0 && dataTypeDt != null && dataTypeDt.Rows.Count > 0)
                {
                    foreach (DataColumn col in dataDt.Columns)
                    {
                        // Columns are added by name only, so every column is a string column and
                        // holds the formatted text.
                        dataTable.Columns.Add(col.ColumnName);
                    }
                    // Data and type tables must have the same column count, because column j of
                    // the data is matched to column j of the type table. If the counts differ, the
                    // result has columns but no rows.
                    if (dataDt.Rows.Count > 0 && dataDt.Columns.Count == dataTypeDt.Columns.Count)
                    {

                        for (int i = 0; i < dataDt.Rows.Count; i++)
                        {
                            dataTable.Rows.Add();
                            for (int j = 0; j < dataTypeDt.Columns.Count; j++)
                            {

                                // Empty values become DBNull rather than being passed through the
                                // type check.
                                if (dataDt.Rows[i][j] == null || dataDt.Rows[i][j].ToString() == "")
                                {
                                    dataTable.Rows[i][j] = DBNull.Value;
                                }
                                else
                                {
                                    string dataFormat = string.Empty;
                                    // The type name is taken from the type table's column caption,
                                    // which defaults to the column name, and is upper-cased so the
                                    // switch below is case-insensitive.
                                    string strDataType = dataTypeDt.Columns[j].Caption.ToUpper();
                                    dataFormat = checkDataType(strDataType, dataDt.Rows[i][j].ToString());
                                    dataTable.Rows[i][j] = dataFormat;
                                }
                            }
                        }
                    }
                }
                return dataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Function to check the DataType of a value based on datatype  
        /// </summary>
        /// <param name="strDataType">DataType </param>
        /// <param name="strVal">Value based on which DataType would be decided </param>
        /// <returns>Value of a column</returns>
        private string checkDataType(string strDataType, string strVal)
        {
            string strRetVal = string.Empty;
            try
            {
                // Each numeric or date case re-parses the text and returns it in a fixed format. A
                // FormatException returns the raw text instead.
                switch (strDataType)
                {
                    case "INTEGER":
                        Int32 intVal = 0;
                        if (!string.IsNullOrEmpty(strVal))
                        {
                            try
                            {
                                // Only FormatException is caught here. For "9999999999"
                                // Convert.ToInt32 throws OverflowException, which falls through to
                                // the outer catch, so an empty string is returned.
                                intVal = Convert.ToInt32(strVal);
                                strRetVal = intVal.ToString();
                            }
                            catch (FormatException fex)
                            {
                                strRetVal = strVal;
                            }
                        }
                        break;
                    case "FLOAT":
                        float fVal = 0;
                        if (!string.IsNullOrEmpty(strVal))
                        {
                            try
                            {
                                fVal = Convert.ToSingle(strVal);
                                // Two decimal places, so "3.14159" becomes "3.14". DOUBLE below
                                // keeps four decimals and gives "3.1416".
                                strRetVal = string.Format("{0:0.00}", fVal);
                            }
                            catch (FormatException fex)
                            {
                                strRetVal = strVal;
                            }
                        }
                        break;
                    case "LONG":
                        long lVal = 0;
                        if (!string.IsNullOrEmpty(strVal))
                        {
                            try
                            {
                                lVal = Int64.Parse(strVal);
                                strRetVal = lVal.ToString();
                            }
                            catch (FormatException fex)
                            {
                                strRetVal = strVal;
                            }
                        }
                        break;
                    case "BIGINT":
                        long bintVal = 0;
                        if (!string.IsNullOrEmpty(strVal))
                        {
                            try
                            {
                                bintVal = Convert.ToInt64(strVal);
                                strRetVal = bintVal.ToString();
                            }
                            catch (FormatException fex)
                            {
                                strRetVal = strVal;
                            }
                        }
                        break;
                    case "DOUBLE":
                        double dVal = 0;
                        if (!string.IsNullOrEmpty(strVal))
                        {
                            try
                            {
                                dVal = Convert.ToDouble(strVal);
                                strRetVal = string.Format("{0:0.0000}", dVal);
                            }
                            catch (FormatException fex)
                            {
                                strRetVal = strVal;
                            }
                        }
                        break;
                    case "DATETIME":
                        try
                        {
                            if (!string.IsNullOrEmpty(strVal))
                            {
                                // 24-hour format, unlike the 12-hour display string built in
                                // GetWorkflowNodes_QMovement.
                                strRetVal = Convert.ToDateTime(strVal).ToString("dd-MMM-yyyy HH:mm:ss");
                            }
                        }
                        catch (FormatException dtex)
                        {
                            strRetVal = strVal;
                        }
                        break;
                    // Unknown type names return the text unchanged.
                    default:
                        try
                        {
                            if (!string.IsNullOrEmpty(strVal))
                            {
                                strRetVal = strVal;
                            }
                        }
                        catch (FormatException fex)
                        {
                            strRetVal = strVal;
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }

            // Returns an empty string when the value is empty or when an exception other than
            // FormatException occurred.
            return strRetVal;
        }

        /// <summary>
        /// Method to get Workflow graph custom settings
        /// </summary>
        /// <param name="Login_Id">Login ID </param>
        /// <returns>Workflow graph custom settings</returns>
        public DataTable DB_getWorkflowCustomSettings(string Login_Id)
        {
            StringBuilder strSQL = null;
            IDbDataParameter[] objSqlParams = null;
            objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                DataTable dtResult = new DataTable();
                strSQL = new StringBuilder();
                objSqlParams = new IDbDataParameter[2];
                if (objCon == null)
                {
                    objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                //To check if the graph setting columns are available in the database. 
                strSQL.AppendLine("SELECT count(name) FROM sys.columns WHERE Name IN ('WCS_GP_ZoomScale','WCS_GP_ConnectorColor','WCS_GP_TraveledColor') AND Object_ID = Object_ID('dbo.workflow_custom_settings')");
                // The stored procedure runs only when all three columns exist (a count of "3").
                if(objCon.ExecuteScalar(strSQL.ToString(), "").ToString() == "3")
                { 
                    objSqlParams[0] = new SqlParameter("@loginId", Login_Id);
                    return objCon.GetDataTableFromStProc("USP_WF_GetCustomSettingDataForWFGraph", objSqlParams);
                }
                else
                {
                    // Callers must handle null, which means the database lacks the graph-setting
                    // columns. An empty table is not used for this.
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objCon = null;
            }
        }

        /// <summary>
        /// Method to get all Workflow paths
        /// </summary>
        /// <param name="WorkflowID">Workflow ID </param>
        /// <param name="ShowAllNodes">Show all nodes flag </param>
        /// <returns>Workflow paths</returns>
        public DataTable DB_GetAllWorkflowPaths(int WorkflowID,string ShowAllNodes)
        {
            DataTable dtResult = new DataTable();
            IFINIQDBAccess objCon = null;
            try
            {
                // A local accessor hides the field, so this method neither uses nor clears the
                // shared objCon.
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                //use this version of overridden method to sync params using names
                List<IDbDataParameter> _params = new List<IDbDataParameter>();
                // The integer id is sent as a string parameter. Both parameters are matched to the
                // procedure by name.
                _params.Add(objCon.GetINParameter("@WorkflowID", WorkflowID.ToString(), DbType.String));
                _params.Add(objCon.GetINParameter("@ShowAllNodes", ShowAllNodes, DbType.String));
                return objCon.GetDataTableFromStProc("USP_WF_GetAllPaths", _params.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
