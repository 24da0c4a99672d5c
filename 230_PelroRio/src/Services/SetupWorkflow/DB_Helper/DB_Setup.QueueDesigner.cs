/*
 * Reads and writes workflow queue setup in the common database: queue rows in QueueMaster, their
 * button mappings, workflow codes, and the users attached to a queue. Each method creates a
 * database accessor in the shared oConn field if none is set, builds its statement in the shared
 * SQL builder, and sets both to null in its finally block, so every call starts over with a new
 * accessor. The two writing methods also call the USP_AuditWorkflowTables procedure with eight
 * parameters, one of them the caller's address from the current WCF message. Most lookups return
 * null instead of an empty table when nothing matches.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    internal partial class DB_Setup
    {
        #region To Insert Queue Details
        /// <summary>
        /// Updates existing queue rows from the input array, audits the change and commits,
        /// returning true when an update and its audit go through. Each item is first checked
        /// against both its QM_Id and the given workflow type; the first item that fails this check
        /// ends the loop with false. The first item that reaches the update branch returns from the
        /// method, so later items in the array are not visited. strSchemeID and intProdid are not
        /// read in the update branch. Any exception rolls back and returns false instead of
        /// propagating.
        /// </summary>
        internal bool DB_Insert_Queue(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, string Login)
        {
            DataTable DT_ChkDataExist = new DataTable();
            bool BLN_STATUS = false;
            try
            {
                // Audit parameters by position: 0 database, 1 table, 2 key column, 3 changed key
                // value (set per item before the audit call), 4 IUD type, 5 old/new flag, 6 user,
                // 7 client address.
                IDbDataParameter[] Params = { new SqlParameter("@DBName", "") ,
                new SqlParameter("@tableName", ""),
                new SqlParameter("@tableUniColumnName", ""),
                new SqlParameter("@tableUniColumnValueChanged", ""),
                new SqlParameter("@IUD_Type", ""),
                new SqlParameter("@old_new_flag", ""),
                new SqlParameter("@actionby", ""),
                new SqlParameter("@audit_ip", "")};

                Params[0].Value = PELRORIO_DBN.Instance().CommonDBName;
                Params[1].Value = "QueueMaster";
                Params[2].Value = "QM_ID";
                Params[4].Value = "U";
                Params[5].Value = "O";
                Params[6].Value = Core_String.gFixSQLString(Login);

                RemoteEndpointMessageProperty endpointProperty = null;
                // The client address comes from the incoming WCF message, so this needs a current
                // OperationContext; outside a service operation, this lookup throws and control
                // goes to the catch block.
                endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                Params[7].Value = endpointProperty.Address;

                SQL = new StringBuilder();               

                // Reuses an accessor that is already set. Because finally sets oConn to null, the
                // next call on this instance creates a new one.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Walks the input items in order. An empty array never enters the loop and falls
                // through to return false.
                for (int intCnt = 0; intCnt <= I_FillStruAddQueue.Length - 1; intCnt++)
                {
                    // First existence check: counts rows that have this item's QM_Id and also
                    // belong to intWFTypeID. The workflow type id is written as a quoted literal.
                    SQL.AppendLine(" SELECT Count(*) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" WHERE ");
                    SQL.AppendLine("   QM_Id = '" + SqlText(I_FillStruAddQueue[intCnt].strQId) + "'");
                    SQL.AppendLine("  AND QM_workflow_Type_ID = '" + intWFTypeID.ToString() + "'");
                    // A count of zero means the id does not exist under this workflow type. The
                    // flag is set to false and the loop stops.
                    if (oConn.ExecuteIntegerScalar(SQL.ToString()) == 0)
                    {
                        BLN_STATUS = false;
                        break;
                    }

                    SQL = new StringBuilder();
                    // Second count uses QM_Id alone, without the workflow type filter. A positive
                    // count selects the UPDATE branch.
                    SQL.AppendLine("Select Count(*) from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine("where QM_Id = '" + SqlText(I_FillStruAddQueue[intCnt].strQId) + "'");
                    if (oConn.ExecuteIntegerScalar(SQL.ToString()) > 0)
                    {
                        // Rewrites every designer column of the row from the item. QM_Name and
                        // Qm_GL_Account_No both take strQName, Scheme_Alias_Code is reset to NULL,
                        // and the workflow type is set again to intWFTypeID. The name is written
                        // as an N'' literal so that Unicode text is kept.
                        SQL = new StringBuilder();
                        SQL.AppendLine(" UPDATE");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine(" SET QM_Name = N'" + Core_String.gFixSQLString(I_FillStruAddQueue[intCnt].strQName) + "'");
                        SQL.AppendLine(", QM_Default_Queue_Type = '" + Core_String.gFixSQLString(I_FillStruAddQueue[intCnt].QM_Default_Queue_Type) + "'");
                        SQL.AppendLine(", Scheme_Alias_Code = NULL");
                        SQL.AppendLine(", QM_ProcessQuery = '" + SqlText(I_FillStruAddQueue[intCnt].strProcessQuery) + "'");
                        SQL.AppendLine(", Qm_GL_Account_No = '" + Core_String.gFixSQLString(I_FillStruAddQueue[intCnt].strQName) + "'");
                        SQL.AppendLine(", Qm_success_queue = '" + SqlText(I_FillStruAddQueue[intCnt].strSuccessQueue) + "'");
                        SQL.AppendLine(", qm_fail_queue = '" + SqlText(I_FillStruAddQueue[intCnt].strFailQueue) + "'");
                        SQL.AppendLine(", qm_pendingYN = '" + SqlText(I_FillStruAddQueue[intCnt].strPendingYN) + "'");
                        SQL.AppendLine(", Qm_AutoProcessYN = '" + SqlText(I_FillStruAddQueue[intCnt].strActiveProcessYN) + "'");
                        SQL.AppendLine(", QM_Queue_Status = '" + SqlText(I_FillStruAddQueue[intCnt].strQueueStatus) + "'");
                        SQL.AppendLine(", QM_Success_Link_Label = '" + SqlText(I_FillStruAddQueue[intCnt].strSuccessLinkLabelName) + "'");
                        SQL.AppendLine(", QM_Failure_Link_Label = '" + SqlText(I_FillStruAddQueue[intCnt].strFailLinkLabelName) + "'");
                        SQL.AppendLine(", QM_Permission = '" + SqlText(I_FillStruAddQueue[intCnt].strPermission) + "'");
                        SQL.AppendLine(", QM_Updated_By = '" + SqlText(Login) + "'");
                        SQL.AppendLine(", QM_Updated_At = getdate()");
                        SQL.AppendLine(", QM_workflow_Type_ID = '" + intWFTypeID.ToString() + "'");
                        SQL.AppendLine(", QM_Screen_Caption  = '" + SqlText(I_FillStruAddQueue[intCnt].strScreen_Caption) + "'");
                        SQL.AppendLine(", QM_Read_Only_YN  = '" + SqlText(I_FillStruAddQueue[intCnt].strReadOnlyAccess) + "'");
                        SQL.AppendLine(", QM_Next_Button_Caption  = '" + SqlText(I_FillStruAddQueue[intCnt].strNextButtonCaption) + "'");
                        SQL.AppendLine(", QM_Back_Button_Caption  = '" + SqlText(I_FillStruAddQueue[intCnt].strBackButtonCaption) + "'");
                        SQL.AppendLine(", QM_Back_Query  = '" + SqlText(I_FillStruAddQueue[intCnt].strBackSPName) + "'");
                        SQL.AppendLine(", QM_Back_Success_Queue  = '" + SqlText(I_FillStruAddQueue[intCnt].strBackSuccessQ) + "'");
                        SQL.AppendLine(", QM_Back_Fail_Queue  = '" + SqlText(I_FillStruAddQueue[intCnt].strBackFailQ) + "'");
                        SQL.AppendLine(", QM_Process_Button_Enabled_YN  = '" + SqlText(I_FillStruAddQueue[intCnt].ProcessButtonEnable) + "'");
                        SQL.AppendLine(", QM_Back_Button_Enabled_YN  = '" + SqlText(I_FillStruAddQueue[intCnt].BackButtonEnable) + "'");
                        SQL.AppendLine(", QM_SPDataBase_Name  = '" + SqlText(I_FillStruAddQueue[intCnt].SPDataBaseName) + "'");
                        SQL.AppendLine(", QM_Select_Multiple_Tokens  = '" + SqlText(I_FillStruAddQueue[intCnt].QM_Select_Multiple_Tokens) + "'");
                        SQL.AppendLine(", QM_Accept_Document_Changes  = '" + SqlText(I_FillStruAddQueue[intCnt].QM_Accept_Document_Changes) + "'");
                        SQL.AppendLine(", QM_Auto_Docgen_YN  = '" + SqlText(I_FillStruAddQueue[intCnt].QM_Auto_Docgen_YN) + "'");
                        // Time_Min is turned into text and stored as a quoted literal, like every
                        // other column here.
                        SQL.AppendLine(", QM_TimeOut_Min  = '" + SqlText(I_FillStruAddQueue[intCnt].Time_Min.ToString()) + "'");
                        SQL.AppendLine(", QM_Priority  = '" + SqlText(I_FillStruAddQueue[intCnt].QM_Priority) + "'");
                        SQL.AppendLine(", QM_DisplayOnDashboard  = '" + SqlText(I_FillStruAddQueue[intCnt].QM_DisplayOnDashboard) + "'");
                        SQL.AppendLine(", QM_Exceptional_Queue_Type  = '" + SqlText(I_FillStruAddQueue[intCnt].QM_Exceptional_Queue_Type) + "'");
                        SQL.AppendLine(", QM_StopPushNotification  = '" + SqlText(I_FillStruAddQueue[intCnt].QM_StopPushNotification) + "'");
                        // The row is matched by QM_Id only, so the update applies whatever the
                        // row's current workflow type is.
                        SQL.AppendLine(" WHERE QM_Id = '" + SqlText(I_FillStruAddQueue[intCnt].strQId) + "'");

                        // First run of the UPDATE text. Its result goes into the flag, but the
                        // branch below decides the return value.
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            BLN_STATUS = true;
                        }
                        else
                        {
                            BLN_STATUS = false;
                        }

                        // Runs the same UPDATE text again. This second result alone decides
                        // between audit plus commit and rollback.
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            // The builder is emptied once the update has succeeded; the audit call
                            // below passes only the key value through Params[3].
                            SQL.Remove(0, SQL.Length);

                            //*******************************Log Details*********************************//

                            Params[3].Value = I_FillStruAddQueue[intCnt].strQId;
                            // Records the update for this queue id through the audit procedure
                            // before committing, so the audit row is part of the same commit.
                            oConn.ExecuteStoredProc("USP_AuditWorkflowTables", Params);

                            //******************************Audit End************************************//

                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            // Returns right after the first item that is updated and committed.
                            return true;
                        }
                        else
                        {
                            // A failed second update rolls back and returns false. No audit row is
                            // written in this case.
                            oConn.RollBackTransaction(true);
                            return false;
                        }
                    }

                    SQL = new StringBuilder();
                    SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster ").Append(DB_Com_Methods.WRLC()).Append("(");

                    BLN_STATUS = oConn.IsIdentitySet("QueueMaster", "QM_Id");
                    if (BLN_STATUS == false)
                    {
                        I_FillStruAddQueue[intCnt].strQId = DB_Com_Methods.GetNextValue(oConn, "QueueMaster", "QM_Id").ToString();
                        SQL.AppendLine(" QM_Id, ");
                    }

                    SQL.AppendLine(" QM_Code,QM_Name,Scheme_Alias_Code,Qm_Product_id,QM_ProcessQuery,Qm_GL_Account_No,Qm_success_queue,qm_fail_queue ");
                    SQL.AppendLine(" ,qm_pendingYN,Qm_AutoProcessYN,QM_Queue_Status,QM_Success_Link_Lable,QM_Failure_Link_Lable,QM_Permission");
                    SQL.AppendLine("  ,QM_Next_Button_Caption,QM_Back_Button_Caption  ");
                    SQL.AppendLine("  ,QM_Back_Query,QM_Back_Success_Queue,QM_Back_Fail_Queue  ");
                    SQL.AppendLine("  ,QM_Process_Button_Enabled_YN,QM_Back_Button_Enabled_YN  ");
                    SQL.AppendLine("  ,QM_SPDataBase_Name ");
                    SQL.AppendLine(" ,QM_Select_Multiple_Tokens ");
                    SQL.AppendLine(" ,QM_Accept_Document_Changes ");
                    SQL.AppendLine(" ,QM_Auto_Docgen_YN, QM_Default_Queue_Type ,QM_DisplayOnDashboard,QM_Exceptional_Queue_Type,QM_StopPushNotification ");
                    SQL.AppendLine(" ) Values");
                    SQL.AppendLine(" (");
                    SQL.AppendLine(" '" + SqlText(I_FillStruAddQueue[intCnt].strQCode) + "'");
                    SQL.AppendLine(", N'" + Core_String.gFixSQLString(I_FillStruAddQueue[intCnt].strQName) + "'");
                    SQL.AppendLine(", NULL");
                    SQL.AppendLine(", NULL");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].strProcessQuery) + "'");
                    SQL.AppendLine(", N'" + Core_String.gFixSQLString(I_FillStruAddQueue[intCnt].strQName) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].strSuccessQueue) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].strFailQueue) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].strPendingYN) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].strActiveProcessYN) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].strQueueStatus) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].strSuccessLinkLabelName) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].strFailLinkLabelName) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].strPermission) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].strNextButtonCaption) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].strBackButtonCaption) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].strBackSPName) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].strBackSuccessQ) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].strBackFailQ) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].ProcessButtonEnable) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].BackButtonEnable) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].SPDataBaseName) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].QM_Select_Multiple_Tokens) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].QM_Accept_Document_Changes) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].QM_Auto_Docgen_YN) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].QM_Default_Queue_Type) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].QM_DisplayOnDashboard) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].QM_Exceptional_Queue_Type) + "'");
                    SQL.AppendLine(", '" + SqlText(I_FillStruAddQueue[intCnt].QM_StopPushNotification) + "'");
                    SQL.AppendLine(")");

                    if (oConn.ExecuteSQL(SQL.ToString()))
                    {
                        BLN_STATUS = true;
                    }
                    else
                    {
                        BLN_STATUS = false;
                    }
                }
                // The loop has not returned here, because the array was empty or the existence
                // check broke out, so the flag is false at this point.
                if (BLN_STATUS)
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
                // Unlike the other methods in this class, this one swallows the exception: it
                // rolls back and reports false.
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                // Clears the shared accessor and builder so that the next call on this instance
                // creates its own.
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region To Fill Combo Queue Designer
        /// <summary>
        /// Returns ID/Name rows of queues for one workflow type, sorted by name, and can narrow the
        /// result to one queue name. Values come in as SQL parameters, and a null argument becomes
        /// an empty string. I_StrAliasCode and I_StrProductcode are not used in the query. Returns
        /// null when no row matches.
        /// </summary>
        internal DataTable DB_FillQueueDesigner(string I_StrAliasCode, string I_StrProductcode, string I_StrWFType_Id, string I_QmSuccessQueue = "", string I_QmFailQueue = "",string i_BkQueueName="")
        {
            DataTable DT_FillQueueDesigner = new DataTable();

            try
            {
                SQL = new StringBuilder();

                // Each argument becomes a named parameter, so these values are not written into
                // the SQL text. A null value is sent as an empty string.
                IDbDataParameter[] ParamList = { new SqlParameter("@WFTypeId", (object)I_StrWFType_Id ?? string.Empty),
                new SqlParameter("@SuccessQueue", (object)I_QmSuccessQueue ?? string.Empty),
                new SqlParameter("@FailQueue", (object)I_QmFailQueue ?? string.Empty),
                new SqlParameter("@BkQueueName", (object)i_BkQueueName ?? string.Empty)};

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // ID and Name are aliases of QM_ID and QM_Name, and callers read the columns under
                // these names.
                SQL.AppendLine("Select QM_ID as ID,QM_Name As Name from " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("WHERE  ");
                SQL.AppendLine("  QM_Workflow_Type_ID = @WFTypeId");
                // Only one name filter is chosen from this chain, in order of priority: success
                // queue, then fail queue, then back queue. For example, success "A" with back "C"
                // filters on "A" only.
                if (!string.IsNullOrEmpty(I_QmSuccessQueue))
                    SQL.AppendLine(" AND QM_Name= @SuccessQueue");
                else if (!string.IsNullOrEmpty(I_QmFailQueue))
                    SQL.AppendLine(" AND QM_Name= @FailQueue");
                else if (!string.IsNullOrEmpty(i_BkQueueName))
                    SQL.AppendLine(" AND QM_Name= @BkQueueName");
                if (!string.IsNullOrEmpty(I_QmFailQueue))
                    SQL.AppendLine(" AND QM_Name= @FailQueue");
                SQL.AppendLine(" ORDER BY QM_Name ASC ");

                // Runs the statement with the parameter list built above.
                DT_FillQueueDesigner = oConn.GetDataTable(SQL.ToString(), ParamList);

                // An empty result returns null instead of an empty table, so callers must check
                // for null.
                if (DT_FillQueueDesigner.Rows.Count > 0)
                {
                    return DT_FillQueueDesigner;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, so a database error reaches the caller.
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region To Get Workflow Code
        /// <summary>
        /// Looks up the WTM_Code of one workflow type by its id using a parameterized query.
        /// Returns the code of the first row as text, or null when no row has that id.
        /// </summary>
        internal string GetWorkflowCode(int workflowId)
        {
            DataTable dt = null;
            // The id is passed as @workflowId instead of being written into the SQL text.
            IDbDataParameter[] ParamList = { new SqlParameter("@workflowId", workflowId) };
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                
                // Reads with NOLOCK, so the read can see uncommitted rows.
                SQL.AppendLine(" select WTM_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_type_master with (NOLOCK) where WTM_ID = @workflowId ");
                dt = oConn.GetDataTable(SQL.ToString(), ParamList);
                if (dt.Rows.Count > 0)
                {
                    // If more than one row matched, only the first is used.
                    return dt.Rows[0]["WTM_Code"].ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Besides the shared fields, the local table is also set to null, since finally
                // runs on every path.
                oConn = null;
                SQL = null;
                dt = null;
            }
        }
        #endregion

        #region To Validate Queue Code
        /// <summary>
        /// Reports whether any QueueMaster row already uses the given queue code, across all
        /// workflow types. An empty code returns false without a query. Returns true when the count
        /// is positive.
        /// </summary>
        internal bool DB_Check_Duplicate_QCode(string QCode)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Only the empty string is short-circuited here; any other value, including one
                // made only of spaces, is queried.
                if (QCode != string.Empty)
                {
                    SQL.AppendLine("  SELECT Count(*) from  " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  ").Append(DB_Com_Methods.WNLC());
                    // The code is written into the WHERE clause as a quoted literal after passing
                    // through SqlText.
                    SQL.AppendLine("  WHERE  QM_Code ='" + SqlText(QCode) + "'");
                    if (oConn.ExecuteIntegerScalar(SQL.ToString()) > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region To Validate WorkFlow Button Code
        /// <summary>
        /// Reports whether any Workflow_Buttons row already uses the given button code. It follows
        /// the same pattern as the queue code check: an empty code returns false, and a positive
        /// count returns true.
        /// </summary>
        internal bool DB_Check_Duplicate_WBCode(string WBCode)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                if (WBCode != string.Empty)
                {
                    SQL.AppendLine("  SELECT Count(*) from  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons  ").Append(DB_Com_Methods.WNLC());
                    // Matches on WB_Code alone, across every workflow type.
                    SQL.AppendLine("  WHERE  WB_Code ='" + SqlText(WBCode) + "'");
                    if (oConn.ExecuteIntegerScalar(SQL.ToString()) > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region To Insert Only Queue Name
        //Insert Only Queue
        internal bool DB_SaveQueueName(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, string Login, string QueueCode)
        {
            // This builder holds the Queue_Button_Mapping insert, not an audit statement.
            StringBuilder SQLAuditTrail = new StringBuilder();
            string QM_ID;
            try
            {
                // Same eight positional audit parameters as in DB_Insert_Queue; here the key value
                // is the id of the new row, read back after the insert.
                IDbDataParameter[] Params = { new SqlParameter("@DBName", "") ,
                new SqlParameter("@tableName", ""),
                new SqlParameter("@tableUniColumnName", ""),
                new SqlParameter("@tableUniColumnValueChanged", ""),
                new SqlParameter("@IUD_Type", ""),
                new SqlParameter("@old_new_flag", ""),
                new SqlParameter("@actionby", ""),
                new SqlParameter("@audit_ip", "")};

                Params[0].Value = PELRORIO_DBN.Instance().CommonDBName;
                Params[1].Value = "QueueMaster";
                Params[2].Value = "QM_ID";
                Params[4].Value = "I";
                Params[5].Value = "N";
                Params[6].Value = Core_String.gFixSQLString(Login);

                RemoteEndpointMessageProperty endpointProperty = null;
                endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                Params[7].Value = endpointProperty.Address;

                SQL = new StringBuilder();
                

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Inserts a minimal queue row: name, NULL alias and product, permission 'Public',
                // workflow type and code. The other columns are left to the table's defaults.
                SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  ").Append(DB_Com_Methods.WRLC()).Append("(QM_Name,Scheme_Alias_Code,QM_Product_Id, QM_Permission");

                SQL.AppendLine(" ,QM_Workflow_Type_ID , QM_Code)");

                SQL.AppendLine(" Values( N'" + Core_String.gFixSQLString(I_StrQueueName) + "' ");
                SQL.AppendLine(" ,NULL,NULL, 'Public'");
                SQL.AppendLine(" ,'" + intWFTypeId.ToString() + "'");
                SQL.AppendLine(" ,'" + SqlText(QueueCode) + "')");

               

                // Nothing below runs unless the insert succeeds. A failed insert returns false
                // with no audit and no button mappings.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    SQL.Remove(0, SQL.Length);

                    // Reads back the new row's id as the highest QM_ID with this name under this
                    // workflow type. If the name already exists under that type, the newest row is
                    // chosen.
                    SQL.Append("SELECT TOP 1 QM_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster WITH (NOLOCK) WHERE QM_Workflow_Type_ID = '").Append(intWFTypeId).Append("'and QM_Name = '").Append(Core_String.gFixSQLString(I_StrQueueName)).Append("' ORDER BY QM_ID DESC ");

                    //*******************************Log Details*********************************//

                    Params[3].Value = oConn.ExecuteScalar(SQL.ToString(), "").ToString();
                    // Audits the insert against the id just read back.
                    oConn.ExecuteStoredProc("USP_AuditWorkflowTables", Params);

                    //******************************Audit End************************************//
                    QM_ID = oConn.ExecuteScalar(SQL.ToString(), "").ToString();

                    SQLAuditTrail = new StringBuilder();
                    // Builds an INSERT…SELECT that gives the new queue one mapping row per button
                    // of its workflow type. For example, a workflow type with 3 buttons produces 3
                    // mapping rows.
                    SQLAuditTrail.AppendLine(" INSERT INTO  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Button_Mapping ").Append(DB_Com_Methods.WRLC());
                    SQLAuditTrail.AppendLine("     (");
                    SQLAuditTrail.AppendLine("      QBM_QM_ID,  ");
                    SQLAuditTrail.AppendLine("      QBM_WB_ID, ");
                    SQLAuditTrail.AppendLine("      QBM_Enabled_YN, ");
                    SQLAuditTrail.AppendLine("      QBM_Created_At, ");
                    SQLAuditTrail.AppendLine("      QBM_Created_By ");
                    SQLAuditTrail.AppendLine("      ) ");
                    SQLAuditTrail.AppendLine("      Select  '" + SqlText(QM_ID) + "'");
                    SQLAuditTrail.AppendLine(" , WB_ID ");
                    // The enabled flag of every new mapping is Y or N according to the
                    // WF_QBM_Default config setting.
                    if(isConfigTrueOrFalse("WF_QBM_Default", 0))
                    SQLAuditTrail.AppendLine(" ,'Y'");                    
                    else
                    SQLAuditTrail.AppendLine(" ,'N'");
                    SQLAuditTrail.AppendLine("       ,GETDATE()");
                    SQLAuditTrail.AppendLine("       ,'" + Core_String.gFixSQLString(Login) + "'");
                    // Workflow_Buttons has no database prefix here, so it is resolved in the
                    // accessor's current database. The workflow type id is written without quotes.
                    SQLAuditTrail.AppendLine(" FROM Workflow_Buttons WITH (NOLOCK) WHERE WB_Workflow_Type_ID = " + intWFTypeId );
                    // The result of the mapping insert is not checked; the method returns true
                    // once the queue row was inserted.
                    oConn.ExecuteSQL(SQLAuditTrail.ToString());
                    return true;
                }
                else
                {
                    return false;
                }


            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region To Fill Queue User Group Details
        // Get User & Group
        internal DataTable GET_QueueUserGroupDetails(string I_strUserName, int Int_QueueID, bool Export = false)
        {
            DataTable DT_UserGroup = null;
            try
            {
                SQL = new StringBuilder();

                // A null user name is sent as an empty parameter. The filter below is still added
                // for null, because null differs from string.Empty, and '%' + '' + '%' then
                // matches every non-null name.
                IDbDataParameter[] ParamList = { new SqlParameter("@UserName", (object)I_strUserName ?? string.Empty) };

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("");
                SQL.AppendLine(" SELECT QUG_ID, QUG_Group_ID, QUG_Queue_ID, USR.Name as NAME,QUG_Group_ID as U_Id  ");
                SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_User_Group QUG  ").Append(DB_Com_Methods.WNLC()).Append("," + PELRORIO_DBN.Instance().CommonDBName + "..USERS USR  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE U_Status='E'");
                SQL.AppendLine("     AND QUG.QUG_Group_ID=USR.U_Id ");
                // The queue id is written as a quoted literal, for example '5'.
                SQL.AppendLine("     AND QUG_Queue_ID ='" + Int_QueueID + "'");
                if (I_strUserName != string.Empty)
                {
                    // Substring match on the user name: "ann" matches any name that contains it.
                    SQL.AppendLine("  AND NAME like ('%' + @UserName + '%')");
                }

                // Export returns only the users already attached, with no ORDER BY; without
                // Export, the second part lists the enabled users who are not attached.
                if (!Export)
                {
                    SQL.AppendLine(" UNION ALL");
                    // Empty strings stand in for the three QUG columns so that this part lines up
                    // column by column with the first SELECT in the UNION ALL.
                    SQL.AppendLine("     SELECT '' as QUG_ID,'' as QUG_Group_ID,'' as QUG_Queue_ID,Name,U_Id");
                    SQL.AppendLine("     FROM " + PELRORIO_DBN.Instance().CommonDBName + "..USERS  ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine("     WHERE U_Status='E'");
                    // The subquery gathers the ids of enabled users already attached to this
                    // queue, so the outer query keeps only users outside that set.
                    SQL.AppendLine("         AND U_Id not in(select QUG_Group_ID as U_Id  from " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_User_Group QUG  ").Append(DB_Com_Methods.WNLC()).Append("," + PELRORIO_DBN.Instance().CommonDBName + "..USERS USR  ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine("                         WHERE U_Status='E'");
                    SQL.AppendLine("         AND QUG.QUG_Group_ID=USR.U_Id");
                    SQL.AppendLine(" AND  QUG_Queue_ID ='" + Int_QueueID + "')");
                    if (I_strUserName != string.Empty)
                    {
                        // Appended after the subquery's closing parenthesis, so this filter
                        // applies to the outer list of unattached users.
                        SQL.AppendLine("  AND NAME like ('%' + @UserName + '%')");
                    }
                    // This ORDER BY applies to the whole UNION ALL result, not just the second
                    // part.
                    SQL.AppendLine(" ORDER BY QUG_Queue_ID DESC,QUG_Group_ID ASC,U_Id ");
                }
                DT_UserGroup = oConn.GetDataTable(SQL.ToString(), ParamList);
                if (DT_UserGroup.Rows.Count > 0)
                {
                    return DT_UserGroup;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception)
            {
                // Rethrows unchanged; the finally block still clears the shared fields.
                throw;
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
