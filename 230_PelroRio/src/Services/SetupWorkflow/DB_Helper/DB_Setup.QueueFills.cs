/*
 * Reads and writes queue-setup data in the common database: it checks the queue-button-mapping
 * columns, saves button mappings and passes each saved row to an audit procedure, deletes queues,
 * and returns lookup data for queues, schemes, products and GL accounts. Every method builds its
 * SQL text in the shared SQL field and creates the shared oConn accessor only when it is null. In
 * finally it sets both fields to null, so the next call on this instance starts with a new
 * accessor and builder. Exceptions are rethrown with `throw;`. The lookup methods return null
 * instead of an empty table when nothing matches, so callers must test for null.
 */
using System;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel.Channels;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.Setup.Workflow;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    partial class DB_Setup
    {
        #region Fill Data

        /// <summary>
        /// Returns true when the common database's column catalog holds exactly six matching names
        /// for the queue_button_mapping object. The query runs before any other work and keeps no
        /// state, because finally clears oConn and SQL.
        /// </summary>
        internal bool GET_Count()
        {
            try
            {

                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


              
                SQL.AppendLine("  SELECT COUNT(*)");
                // Queries the common database's sys.syscolumns catalog, so the result depends on
                // the columns defined there and not on any rows in the table.
                SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + ".sys.syscolumns ").Append(DB_Com_Methods.WNLC());
                // Seven names are listed: the table's own name and six QBM_ columns. The id filter
                // limits the count to columns of the object that OBJECT_ID('queue_button_mapping')
                // resolves to.
                SQL.AppendLine("  WHERE id = OBJECT_ID('queue_button_mapping') AND NAME IN ('queue_button_mapping', ");
                SQL.AppendLine("  'QBM_Success_Queue_ID' ,'QBM_Fail_Queue_ID'");
                SQL.AppendLine(",'QBM_SP','QBM_Text1'");
                SQL.AppendLine(",'QBM_Text2','QBM_Text3' )");
                int count = oConn.ExecuteIntegerScalar(SQL.ToString());

                // Only an exact count of 6 passes. For example, if all six QBM_ columns exist and
                // no column is named queue_button_mapping, the count is 6 and the method returns
                // true. If one column is missing, the count is 5 and it returns false.
                if (count == 6)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                #region Catching Exception

                throw;

                #endregion
            }
            finally
            {
                // Clearing the shared fields forces the next method on this instance to fetch a
                // new accessor through the factory.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Updates one Queue_Button_Mapping row for each ButtonDetail, matched by QBMQM_Id and
        /// WBID. After each successful update it looks up that row's QBM_ID, passes it to
        /// USP_AuditWorkflowTables and calls CommitTransaction. A final commit or rollback follows
        /// the loop, and the method returns its outcome as a bool. Login is passed to the audit
        /// procedure as the acting user.
        /// </summary>
        internal bool SaveButtonDetails(ButtonDetail[] SaveButtonMasterData, bool flag_sqfq, string Login)
        {
            try
            {
                SQL = new StringBuilder();
                // Starts as false, so an empty input array skips the loop, takes the rollback
                // branch and returns false.
                bool blnSucessfulYN = false;
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                StringBuilder blddbu = new StringBuilder();
                #region Audit Log
                // One eight-slot array is reused for every row. Each slot is overwritten before
                // each audit call, so no row keeps parameters from an earlier row.
                IDbDataParameter[] AuditparameterList = new IDbDataParameter[8];
                RemoteEndpointMessageProperty endpoint = null;
                // Reads the caller's remote endpoint from the current WCF operation context, so
                // this method must run inside a service operation, where OperationContext.Current
                // is set.
                endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.
                            IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                #endregion
                for (int intRowCount = 0; intRowCount <= SaveButtonMasterData.Length - 1; intRowCount++)
                {

                    SQL.AppendLine(" UPDATE Queue_Button_Mapping ").Append(DB_Com_Methods.WRLC());
                    SQL.AppendLine(" SET ");
                    SQL.AppendLine("       QBM_Enabled_YN= '" + Core_String.gFixSQLString(SaveButtonMasterData[intRowCount].QBMEnabledYN) + "' ");
                    // When flag_sqfq is false, only QBM_Enabled_YN and the modified stamp are
                    // written. When it is true, the success and fail queue IDs, QBM_SP and the
                    // three text columns are also overwritten.
                    if (flag_sqfq)
                    {
                        SQL.AppendLine(",QBM_Success_Queue_ID='" + Core_String.gFixSQLString(SaveButtonMasterData[intRowCount].QBM_Success_Queue_ID.ToString()) + "'");
                        SQL.AppendLine(",QBM_Fail_Queue_ID='" + Core_String.gFixSQLString(SaveButtonMasterData[intRowCount].QBM_Fail_Queue_ID.ToString()) + "'");
                        SQL.AppendLine(",QBM_SP= '" + Core_String.gFixSQLString(SaveButtonMasterData[intRowCount].QBM_SP) + "' ");
                        SQL.AppendLine(",QBM_Text1= '" + Core_String.gFixSQLString(SaveButtonMasterData[intRowCount].QBM_Text1) + "' ");
                        SQL.AppendLine(",QBM_Text2= '" + Core_String.gFixSQLString(SaveButtonMasterData[intRowCount].QBM_Text2) + "' ");
                        SQL.AppendLine(",QBM_Text3= '" + Core_String.gFixSQLString(SaveButtonMasterData[intRowCount].QBM_Text3) + "' ");
                    }

                    // The modification time comes from the database server's GETDATE(), not from
                    // the service's clock.
                    SQL.AppendLine("      ,QBM_Modified_At= GETDATE() ");
                    SQL.AppendLine("      ,QBM_Modified_By= '" + Core_String.gFixSQLString(SaveButtonMasterData[intRowCount].QBM_Modified_By) + "' ");
                    SQL.AppendLine(" WHERE ");
                    // Each ID is converted to a string and its single quotes are doubled before
                    // being placed inside a quoted literal. Both the queue-master ID and the WB ID
                    // must match for a row to be updated.
                    SQL.AppendLine("    QBM_QM_ID = '" + Convert.ToString((object)SaveButtonMasterData[intRowCount].QBMQM_Id).Replace("'", "''") + "'");
                    SQL.AppendLine("    AND QBM_WB_ID= '" + Core_String.gFixSQLString(SaveButtonMasterData[intRowCount].WBID.ToString()) + "'");
                    if (oConn.ExecuteSQL(SQL.ToString()))
                    {

                        // blddbu is reused across iterations, so it is cleared before each lookup
                        // query is built.
                        blddbu.Clear();
                        // Finds the QBM_ID of the row that was just updated, using the same QM and
                        // WB IDs as the UPDATE. TOP 1 makes sure only one value is read, even if
                        // several rows match.
                        blddbu.Append("SELECT TOP 1 QBM_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName);
                        blddbu.Append("..Queue_Button_Mapping WITH (NOLOCK) WHERE QBM_QM_ID =' ");
                        blddbu.Append(Convert.ToString((object)SaveButtonMasterData[intRowCount].QBMQM_Id).Replace("'", "''"));
                        blddbu.Append("' AND QBM_WB_ID = '").Append(Core_String.gFixSQLString(SaveButtonMasterData[intRowCount].WBID.ToString())).Append("' ORDER BY QBM_QM_ID DESC");

                        AuditparameterList[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                        AuditparameterList[1] = new SqlParameter("@tableName", "Queue_Button_Mapping");
                        AuditparameterList[2] = new SqlParameter("@tableUniColumnName", "QBM_ID");
                        // The scalar result is turned into a string and sent as the changed row's
                        // key value.
                        AuditparameterList[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(blddbu.ToString(), "").ToString());
                        AuditparameterList[4] = new SqlParameter("@IUD_Type", "U");
                        AuditparameterList[5] = new SqlParameter("@old_new_flag", "N");
                        AuditparameterList[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                        // endpoint.Address is the client address that WCF saw for this request. It
                        // is recorded alongside the login.
                        AuditparameterList[7] = new SqlParameter("@audit_ip", endpoint.Address);
                        oConn.ExecuteStoredProc("USP_AuditWorkflowTables", AuditparameterList);
                        #region /*Begin Transaction */
                        // A commit happens after each row's update and audit call, before the next
                        // row is processed.
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);

                        blnSucessfulYN = true;

                        #endregion
                    }
                    else
                    {
                        // A failed update skips the audit lookup and the commit for that row.
                        blnSucessfulYN = false;
                    }
                }
                // blnSucessfulYN is assigned on every pass, so this decision follows the last
                // row's result. For example, with results success, failure, success, the flag ends
                // as true and the commit branch runs.
                if (blnSucessfulYN)
                {
                    #region /*Commit Transaction */
                    oConn.CommitTransaction(OnErrorAction.Commit, true);
                    #endregion
                    return true;
                }
                else
                {
                    #region /*RollBack Transaction */
                    // Reached for an empty input or when the last row's update fails.
                    oConn.RollBackTransaction(true);
                    #endregion
                    return false;
                }
            }
            catch (Exception)
            {
                #region Catching Exception
                throw;
                #endregion
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Builds one DELETE on QueueMaster for each input row into a single batch. If at least one
        /// row was supplied, it calls the audit procedure and then runs the batch. It returns true
        /// whenever the input is non-empty, and false without running any SQL when the input is
        /// empty.
        /// </summary>
        internal bool DB_DeleteQueue(AddQueueInput[] I_FillStruAddQueue, string Login)
        {
            try
            {
                #region Audit Log
                IDbDataParameter[] AuditparameterList = new IDbDataParameter[8];
                RemoteEndpointMessageProperty endpoint = null;
                endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.
                            IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                #endregion
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Each pass appends one DELETE statement. With three inputs, the batch holds three
                // DELETEs that run in one ExecuteSQL call.
                for (int intRowCount = 0; intRowCount <= I_FillStruAddQueue.Length - 1; intRowCount++)
                {
                    SQL.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  ").Append(DB_Com_Methods.WRLC());
                    // strQId is converted to text and its single quotes are doubled, so the ID is
                    // compared as a quoted string literal.
                    SQL.AppendLine(" Where QM_Id = '" + Convert.ToString((object)I_FillStruAddQueue[intRowCount].strQId).Replace("'", "''") + "' ");
                }
                // Count() is the LINQ extension. On an array it equals Length, so this branch is
                // skipped when no rows were passed.
                if (I_FillStruAddQueue.Count() > 0)
                {

                    AuditparameterList[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                    AuditparameterList[1] = new SqlParameter("@tableName", "QueueMaster");
                    AuditparameterList[2] = new SqlParameter("@tableUniColumnName", "QM_ID");
                    // Only the first row's queue ID is passed to the audit procedure, even when
                    // the batch deletes several queues.
                    AuditparameterList[3] = new SqlParameter("@tableUniColumnValueChanged", I_FillStruAddQueue[0].strQId);
                    AuditparameterList[4] = new SqlParameter("@IUD_Type", "D");
                    AuditparameterList[5] = new SqlParameter("@old_new_flag", "O");
                    AuditparameterList[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                    AuditparameterList[7] = new SqlParameter("@audit_ip", endpoint.Address);
                    // The audit call runs before the DELETE batch, while the queue rows still
                    // exist.
                    oConn.ExecuteStoredProc("USP_AuditWorkflowTables", AuditparameterList);

                    // The bool returned by ExecuteSQL is not checked. The method returns true
                    // whenever this statement does not throw.
                    oConn.ExecuteSQL(SQL.ToString());

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {

                #region Catching Exception
                throw;
                #endregion
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the QueueMaster rows of one workflow type, joined to Workflow_Type_Master for
        /// WTM_Code and sorted by queue name. If I_QueueNm is not empty, only the queue with that
        /// exact name is returned. intProdCode and intProdName do not appear in the query. The
        /// method returns null when no row matches.
        /// </summary>
        internal DataTable DB_Fill_ExistingQueue(string intProdCode, string intProdName, string intWFTypeID,string I_QueueNm="")
        {
            DataTable dt = null;
           
            try
            {
                IDbDataParameter[] AuditparameterList = new IDbDataParameter[8];
                RemoteEndpointMessageProperty endpoint = null;
                endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.
                            IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("");

                // The aliases ID, Code and Name rename the first three columns, so consumers must
                // read them by these aliases and not by their QM_ names.
                SQL.AppendLine(" SELECT QM.QM_Id AS [ID], QM.QM_Code AS [Code], QM.QM_Name AS [Name], ");
                SQL.AppendLine(" QM_ProcessQuery, Qm_GL_Account_No,Qm_success_queue,qm_fail_queue,qm_pendingYN,Qm_AutoProcessYN,QM_Queue_Status,");
                SQL.AppendLine(" QM_Success_Link_Label,QM_Failure_Link_Label");
                SQL.AppendLine(",QM_Permission, QM_Updated_By,QM_Updated_At");
                SQL.AppendLine(",QM_Screen_Caption,QM_Read_Only_YN,QM_Workflow_Type_ID");
                SQL.AppendLine(",WTM.WTM_Code");
                SQL.AppendLine(",QM_Next_Button_Caption,QM_BACK_Button_Caption ");
                SQL.AppendLine(",QM_Back_Query,QM_Back_Success_Queue,QM_Back_Fail_Queue ");
                SQL.AppendLine(",QM_Process_Button_Enabled_YN, QM_Back_Button_Enabled_YN ");
                SQL.AppendLine(" ,QM_SPDataBase_Name ");
                // QM_Int and QM_Text come back as Queue_Colour and Queue_Forecolor, the same
                // columns that the checker methods fill from the colour codes. QM_TimeOut_Min
                // comes back as Time_Min.
                SQL.AppendLine(" ,QM_Select_Multiple_Tokens, QM_Accept_Document_Changes, QM_Auto_Docgen_YN,QM_Priority, QM_Default_Queue_Type, QM_TimeOut_Min as [Time_Min], QM_Int as Queue_Colour,QM_Text as Queue_Forecolor,QM_DisplayOnDashboard,QM_Exceptional_Queue_Type ");
                SQL.AppendLine(" ,QM_StopPushNotification ");
                // The two tables are listed with a comma, and the join condition is placed in the
                // WHERE clause below.
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster QM ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("     ," + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master WTM  ").Append(DB_Com_Methods.WNLC());
                // The constant 1=1 lets every following filter begin with AND, whether or not the
                // optional name filter is added.
                SQL.AppendLine("WHERE 1=1");
                SQL.AppendLine("         AND QM.QM_Workflow_Type_ID = WTM.WTM_ID ");
                // A null workflow type ID becomes an empty string, which is compared as the
                // literal ''.
                SQL.AppendLine("  And QM_Workflow_Type_ID='" + (intWFTypeID ?? "").Replace("'", "''") + "' ");
                // The optional parameter's default "" and null both skip the name filter, so all
                // queues of the type are returned.
                if (!string .IsNullOrEmpty(I_QueueNm))
                {
                    SQL.AppendLine("  And QM_Name='" + I_QueueNm.Replace("'", "''") + "' "); 
                }
                SQL.AppendLine("  ORDER BY QM_Name ASC");
                dt = oConn.GetDataTable(SQL.ToString());
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                #region Catching Exception

                throw;

                #endregion
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the name and code of the active schemes for one entity, sorted by Scheme_Alias,
        /// optionally limited to one scheme name. It returns null when no scheme matches.
        /// </summary>
        internal DataTable DB_Fill_ProductCode(long EntityID, string I_SchemeNM="")
        {
            DataTable dt = null;

            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" Select Scheme_Name, Scheme_Code  from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes  ").Append(DB_Com_Methods.WNLC());

                // EntityID is a long and is added as a bare number, so it needs no quoting.
                SQL.AppendLine(" Where Scheme_Entity_ID=" + EntityID + " And Active_YN='Y'");

                // Only string.Empty skips this filter. A null name passes the check and then
                // becomes '' through the ?? operator, so it filters on an empty Scheme_Name.
                if (I_SchemeNM != string.Empty)
                {
                    SQL.AppendLine(" AND Scheme_Name='" + (I_SchemeNM ?? "").Replace("'", "''") + "' ");
                }
                // Rows are sorted by Scheme_Alias, although that column is not returned.
                SQL.AppendLine(" Order by Scheme_Alias ");

                dt = oConn.GetDataTable(SQL.ToString());
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                #region Catching Exception

                throw;

                #endregion
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Finds a product ID by product name and a scheme code by scheme name using two separate
        /// queries. It returns both joined with a comma, or null if either lookup finds nothing.
        /// </summary>
        internal string DB_Fill_ProductID_Scheme_ID(string strProdName, string strSchemeName)
        {
            DataTable dt = null;
            DataTable dt1 = null;
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("");
                SQL.AppendLine(" Select Product_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Product_Name='" + (strProdName ?? "").Replace("'", "''") + "' ");
                dt = oConn.GetDataTable(SQL.ToString());
                StringBuilder blduat = new StringBuilder("");
                SQL.AppendLine("");
                // The scheme query is built in its own builder, blduat, so it does not contain the
                // product query already held in SQL.
                blduat.AppendLine(" Select Scheme_code from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes  ").Append(DB_Com_Methods.WNLC());
                blduat.AppendLine(" Where Scheme_Name='" + (strSchemeName ?? "").Replace("'", "''") + "' ");
                dt1 = oConn.GetDataTable(blduat.ToString());

                // Both tables must have at least one row. If only the product or only the scheme
                // is found, the method returns null.
                if (dt.Rows.Count > 0 && dt1.Rows.Count > 0)
                {
                   // Only the first row of each table is used. For example, a Product_Id of 12 and
                   // a Scheme_Code of 7 give "12,7". The "Product_ID" lookup finds the Product_Id
                   // column because DataTable column-name lookup ignores case when no exact match
                   // exists.
                   return dt.Rows[0]["Product_ID"] + "," + dt1.Rows[0]["Scheme_Code"];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                #region Catching Exception

                throw;

                #endregion
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Maps a queue ID to its QueueMaster name and returns null when the ID matches no queue.
        /// The name comes from the first matching row.
        /// </summary>
        internal string DB_Fill_SuccessQueue_Name(string strSuccessQueue)
        {
            DataTable dt = null;

            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                SQL.AppendLine(" Select Qm_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Queuemaster   ").Append(DB_Com_Methods.WNLC());
                // A null ID becomes '' and is compared as a quoted string literal.
                SQL.AppendLine(" Where QM_Id='" + (strSuccessQueue ?? "").Replace("'", "''") + "' ");
                dt = oConn.GetDataTable(SQL.ToString());

                if (dt.Rows.Count > 0)
                {
                    // The parameter variable is reused to hold the result. "Qm_name" finds the
                    // Qm_Name column because DataTable column lookup falls back to a
                    // case-insensitive match.
                    strSuccessQueue = dt.Rows[0]["Qm_name"].ToString();
                    return strSuccessQueue;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                #region Catching Exception

                throw;

                #endregion
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Runs the same ID-to-name lookup as DB_Fill_SuccessQueue_Name against QueueMaster, for a
        /// fail-queue ID. It returns the first matching name or null.
        /// </summary>
        internal string DB_Fill_FailQueueName(string strfailQueue)
        {
            DataTable dt = null;

            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                SQL.AppendLine("");
                // The table name is written in upper case here. SQL Server table names are matched
                // by the database collation, so this names the same table as Queuemaster above.
                SQL.AppendLine(" Select Qm_name from " + PELRORIO_DBN.Instance().CommonDBName + "..QUEUEMASTER  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where QM_Id='" + (strfailQueue ?? "").Replace("'", "''") + "' ");
                dt = oConn.GetDataTable(SQL.ToString());

                if (dt.Rows.Count > 0)
                {
                    strfailQueue = dt.Rows[0]["Qm_name"].ToString();
                    return strfailQueue;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                #region Catching Exception

                throw;

                #endregion
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Fills the GL account drop-down
        /// </summary>
        /// <param name="intProdCode"></param>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        internal DataTable DB_Fill_GLAccountNo(int intProdCode, long EntityID)
        {
            // Returns the ID and account number of the active GL accounts whose AM_Misc5 equals
            // the product code for the given entity. It returns null when there are none.
            DataTable dt = null;
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT AM_ID, AM_Account_No FROM " + PELRORIO_DBN.Instance().CommonDBName + "..GL_Account_Master ").Append(DB_Com_Methods.WNLC());
                // Both numbers are added as unquoted numeric literals, so AM_Misc5 and
                // AM_Entity_Id are compared as numbers.
                SQL.AppendLine(" WHERE AM_Misc5 = " + intProdCode.ToString() + " AND AM_Active_YN = 'Y' AND AM_Entity_Id = " + EntityID.ToString() + " ");
                dt = oConn.GetDataTable(SQL.ToString());

                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                #region Catching Exception

                throw;

                #endregion
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion




    }
}
