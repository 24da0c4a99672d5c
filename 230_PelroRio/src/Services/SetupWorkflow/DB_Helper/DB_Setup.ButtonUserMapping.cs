/*
 * Stores and reads workflow button setup in the common database: it queues button rows for
 * deletion into a checker table, lists lookup values, and deletes or rebuilds the mapping of
 * buttons to user groups. Each method builds its SQL text in the shared SQL field and lazily
 * creates the shared accessor oConn. Each then runs the SQL through ExecuteSQL, GetDataTable or
 * ExecuteScalar, and clears both fields in its finally block. Methods that delete or insert
 * mappings first read the caller's address from the current WCF OperationContext and pass it, with
 * the affected id, to USP_AuditWorkflowTables. Because every finally block nulls oConn, a method
 * that calls another of these methods must re-create the accessor before it goes on.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.Text;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Data.SqlClient;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    partial class DB_Setup
    {
        /// <summary>
        /// Writes one Workflow_Buttons_Checker row per button, with WB_Action set to 'DELETE' and
        /// Login used as both creator and requester. Statements run one at a time, and the method
        /// returns false at the first one that fails. This method itself never commits or rolls
        /// back, so rows already written for earlier buttons stay written. An empty array runs
        /// nothing and returns true, and a null array throws at Length.
        /// </summary>
        internal bool DB_DeleteButtons_Checker(DataContracts.Setup.Workflow.ButtonMaster[] buttonmaster, string WFId, string Login)
        {
            // The catch only rethrows, so any exception reaches the caller, while finally still
            // clears oConn and SQL.
            try
            {
                SQL = new StringBuilder();
                // Every finally block in this class sets oConn to null, so this check normally
                // creates a new accessor per call. An accessor set by a caller beforehand is
                // reused.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Runs from 0 to Length - 1 inclusive, covering every element once.
                for (int i = 0; i <= buttonmaster.Length - 1; i++)
                {
                    // The database name followed by ".." makes a three-part name on the default
                    // schema, so the table is always read in CommonDBName, whatever database the
                    // accessor's connection is on.
                    SQL.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons_Checker ").Append(DB_Com_Methods.WRLC());
                    // The values below are positional: 37 columns here and 37 values in VALUES, in
                    // the same order. A column added to one list must be added at the same
                    // position in the other.
                    SQL.AppendLine("     (");
                    SQL.AppendLine(" WB_ID, ");
                    SQL.AppendLine("      WB_Caption,  ");
                    SQL.AppendLine("      WB_Process_SP_Name, ");
                    SQL.AppendLine("      WB_Process_Success_Queue_ID, ");
                    SQL.AppendLine("      WB_Process_Fail_Queue_ID, ");
                    SQL.AppendLine("      WB_Display_Priority, ");
                    SQL.AppendLine("      WB_Active_YN,");
                    SQL.AppendLine("      WB_Created_At, ");
                    SQL.AppendLine("      WB_Created_By, ");
                    SQL.AppendLine("      WB_WorkFlow_Type_ID, ");
                    SQL.AppendLine("      WB_Workflow_Type_Code,");
                    SQL.AppendLine("      WB_Enable_YN,");
                    SQL.AppendLine("      WB_Color_YN, ");
                    SQL.AppendLine("      WB_Visible_YN");
                    // These two columns receive ExecutionObjectSubtype and ExecutionObjecType, in
                    // that order, further down.
                    SQL.AppendLine("     ,WB_execution_object_subtype, WB_execution_object_type ");
                    // The secondary pair is filled from SecondaryExecutionCode and then
                    // SecondaryExecutionType.
                    SQL.AppendLine("     ,WB_execution_object_subtype_sec, WB_execution_object_type_sec ");
                    SQL.AppendLine("     ,WB_SubType, WB_Remark1, WB_Remark2, WB_Remark3 ");
                    SQL.AppendLine("     ,WB_Display_PopUp_YN, WB_PopUpMessage, WB_Misc2 ");
                    // WB_Action is filled with the constant 'DELETE', and WB_Requested_By with
                    // Login again.
                    SQL.AppendLine("      ,WB_Verified_YN,WB_Action,WB_Deleted_YN,WB_Requested_By ");
                    SQL.AppendLine("     ,WB_UDFCondition, WB_UDFConditionRemark, WB_Condition, WB_EditUCPColumns ");
                    SQL.AppendLine("     ,WB_Misc1, WB_Misc3, WB_Misc4, WB_Misc5 ");
                    SQL.AppendLine("      ) ");
                    SQL.AppendLine(" VALUES(");
                    SQL.AppendLine("       '" + Core_String.gFixSQLString(buttonmaster[i].WFBID) + "'");
                    SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[i].WBCaption) + "'");
                    SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[i].WBProcess_SP_Name) + "'");
                    SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[i].WBProcess_Success_Queue_ID) + "'");
                    SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[i].WBProcess_Fail_Queue_ID) + "'");
                    SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[i].WBDisplay_Priority) + "'");
                    SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[i].WBActive_YN) + "'");
                    // The server's clock sets WB_Created_At, not the caller's.
                    SQL.AppendLine("       ,Getdate() ");
                    SQL.AppendLine("       ,'" + Core_String.gFixSQLString(Login) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WBWorkFlowTypeID) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WBWorkFlowTypeCode) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WFBEnableYN) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WFBColor) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WFBVisibleYN) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].ExecutionObjectSubtype) + "','" + Core_String.gFixSQLString(buttonmaster[i].ExecutionObjecType) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].SecondaryExecutionCode) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].SecondaryExecutionType) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].SubType) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].Remark1) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].Remark2) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].Remark3) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WFBDisPopUpYN) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WFBDisPopUpMsg) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_Misc2) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_Verified_YN) + "' ");
                    SQL.AppendLine("      ,'DELETE' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_Deleted_YN) + "' ");
                    SQL.AppendLine("       ,'" + Core_String.gFixSQLString(Login) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_UDFCondition) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_UDFConditionRemark) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_Condition) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_EditUCPColumns) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_Misc1) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_Misc3) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_Misc4) + "' ");
                    SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_Misc5) + "' ");
                    SQL.AppendLine("       ) ");
                    // A fresh builder after each success keeps the next statement from resending
                    // the previous INSERT, which would duplicate the row.
                    if (oConn.ExecuteSQL(SQL.ToString()))
                        SQL = new StringBuilder();
                    else
                        return false;
                }
                return true;
            }
            catch (Exception) { throw; }
            finally
            {
                // Clearing the shared fields makes the next call on this object start with a new
                // accessor and builder.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the WFB_EXECUTION_TYPE values from Common_Data in ascending order, or null when
        /// there are none, so callers must test for null rather than for an empty table.
        /// </summary>
        internal DataTable DB_FillExecutionObjType()
        {
            DataTable dt = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Select Data_Value from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Data_Type ='WFB_EXECUTION_TYPE' ");
                SQL.AppendLine(" Order by Data_Value ASC ");
                dt = oConn.GetDataTable(SQL.ToString());
                if (dt.Rows.Count > 0)
                    return dt;
                else
                    return null;
            }
            catch (Exception) { throw; }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Deletes every Workflow_Buttons row of the workflow type, and every Queue_Button_Mapping
        /// row whose queue belongs to that type, in one batch. Only one audit record is written
        /// beforehand. A WorkflowId of 0 or below returns false and sends nothing to the database.
        /// </summary>
        internal bool DB_DeleteAllButtonsAndQueueMapping(Int64 WorkflowId, string Login)
        {
            IDbDataParameter[] parm;
            RemoteEndpointMessageProperty context = null;
            try
            {
                SQL = new StringBuilder();
                // Eight slots, one per parameter passed to USP_AuditWorkflowTables below.
                parm = new IDbDataParameter[8];
                StringBuilder stbSQl = new StringBuilder();
                // Needs a current WCF operation. Outside one, OperationContext.Current is null,
                // and the exception is rethrown to the caller.
                context = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.Append("DELETE ");
                SQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons").Append(DB_Com_Methods.WRLC());
                // WorkflowId is an Int64, so it is appended as a bare number without quotes.
                SQL.Append("WHERE WB_Workflow_Type_ID = ").Append(WorkflowId);
                // The semicolon separates the two DELETE statements sent as one batch.
                SQL.Append(";");
                SQL.Append("DELETE ");
                SQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Button_Mapping ").Append(DB_Com_Methods.WRLC());
                // Mapping rows are found through QueueMaster, because Queue_Button_Mapping holds
                // only the queue id, not the workflow type.
                SQL.Append("WHERE QBM_QM_ID IN (SELECT QM_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster").Append(DB_Com_Methods.WNLC()).Append(" WHERE QM_Workflow_Type_ID = ").Append(WorkflowId).Append(") ");
                if (WorkflowId > 0)
                {
                    stbSQl.Clear();
                    // TOP 1 with ORDER BY QBM_ID DESC takes the highest mapping id. For example,
                    // with mappings 10, 11 and 15, only 15 is audited.
                    stbSQl.Append("SELECT TOP 1 QBM_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName);
                    stbSQl.Append("..Queue_Button_Mapping WITH (NOLOCK) WHERE QBM_QM_ID IN (SELECT QM_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster WITH (NOLOCK) WHERE QM_Workflow_Type_ID = ");
                    stbSQl.Append(WorkflowId);
                    stbSQl.Append(") ORDER BY QBM_ID DESC");
                    parm[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                    parm[1] = new SqlParameter("@tableName", "Queue_Button_Mapping");
                    parm[2] = new SqlParameter("@tableUniColumnName", "QBM_ID");
                    parm[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(stbSQl.ToString(), "").ToString());
                    parm[4] = new SqlParameter("@IUD_Type", "D");
                    parm[5] = new SqlParameter("@old_new_flag", "N");
                    parm[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                    parm[7] = new SqlParameter("@audit_ip", context.Address);
                    // The audit runs before the delete batch, so the looked-up mapping row still
                    // exists when its id is read.
                    oConn.ExecuteStoredProc("USP_AuditWorkflowTables", parm);

                    // The batch's success decides the result. An audit failure throws before it
                    // runs.
                    if (oConn.ExecuteSQL(SQL.ToString()))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception) { throw; }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the group mappings of one button, highest group id first, or null when the
        /// button has none.
        /// </summary>
        internal DataTable DB_GetAllUsersBUG(string BtnID)
        {
            DataTable dt = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.Append(" Select BUG_Button_ID,BUG_Group_ID From " + PELRORIO_DBN.Instance().CommonDBName);
                SQL.AppendLine("..Workflow_Button_User_Group_Map").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("Where BUG_Button_ID = '" + Core_String.gFixSQLString(BtnID) + "'");
                SQL.AppendLine(" Order by BUG_Group_ID DESC");

                dt = oConn.GetDataTable(SQL.ToString());
                if (dt.Rows.Count > 0)
                    return dt;
                else
                    return null;
            }
            catch (Exception) { throw; }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Deletes every group mapping of one button after writing a single audit record. An empty
        /// ButtonID returns false, and no statement is run.
        /// </summary>
        internal bool DB_CheckMapping(string ButtonID, string Login)
        {
            IDbDataParameter[] parm;
            RemoteEndpointMessageProperty context = null;
            // This line is outside the try. If it throws, finally does not run and oConn and SQL
            // keep whatever they held.
            context = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            try
            {
                SQL = new StringBuilder();
                // strSQl is not declared in this method, and finally leaves it alone.
                strSQl = new StringBuilder();
                parm = new IDbDataParameter[8];
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (ButtonID != "")
                {
                    // The ORDER BY column equals the filter value, so it does not choose among
                    // rows. With several groups mapped, TOP 1 returns any one of their BUG_IDs.
                    strSQl.Append("SELECT TOP 1 BUG_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Button_User_Group_Map WITH (NOLOCK) WHERE BUG_Button_ID = '").Append(Core_String.gFixSQLString(ButtonID)).Append("' ORDER BY BUG_Button_ID DESC");
                    parm[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                    parm[1] = new SqlParameter("@tableName", "Workflow_Button_User_Group_Map");
                    parm[2] = new SqlParameter("@tableUniColumnName", "BUG_ID");
                    parm[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(strSQl.ToString(), "").ToString());
                    parm[4] = new SqlParameter("@IUD_Type", "D");
                    parm[5] = new SqlParameter("@old_new_flag", "N");
                    parm[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                    parm[7] = new SqlParameter("@audit_ip", context.Address);
                    oConn.ExecuteStoredProc("USP_AuditWorkflowTables", parm);
                }

                // The DELETE is built even for an empty ButtonID, but it is run only inside the
                // check below.
                SQL.Append(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Button_User_Group_Map ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" Where BUG_Button_ID = '" + Core_String.gFixSQLString(ButtonID) + "'");
                if (ButtonID != "")
                {
                    if (oConn.ExecuteSQL(SQL.ToString()))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception) { throw; }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Deletes the mapping of one button to one group and audits it. An empty ButtonID returns
        /// false and runs nothing. DB_InsertButtonUsersMap calls this for each group, so re-mapping
        /// a pair replaces its row instead of adding a second one.
        /// </summary>
        internal bool DB_CheckIndividualMapping(string ButtonID, string GroupID, string Login)
        {
            IDbDataParameter[] parm;
            StringBuilder stbSQl;
            RemoteEndpointMessageProperty context = null;
            try
            {
                SQL = new StringBuilder();
                parm = new IDbDataParameter[8];
                stbSQl = new StringBuilder();
                context = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.Append(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Button_User_Group_Map ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" Where BUG_Button_ID = '" + Core_String.gFixSQLString(ButtonID) + "'");
                SQL.AppendLine(" And BUG_Group_ID = '" + Core_String.gFixSQLString(GroupID) + "'");
                if (ButtonID != "")
                {
                    stbSQl.Clear();
                    stbSQl.Append("SELECT TOP 1 BUG_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName);
                    stbSQl.Append("..Workflow_Button_User_Group_Map WITH (NOLOCK) WHERE BUG_Button_ID='");
                    stbSQl.Append(Core_String.gFixSQLString(ButtonID));
                    stbSQl.Append("' AND BUG_Group_ID='");
                    stbSQl.Append(Core_String.gFixSQLString(GroupID));
                    // Ascending order audits the lowest id. If the pair has rows 7 and 9, 7 is
                    // recorded, and both are deleted.
                    stbSQl.Append("' ORDER BY BUG_ID");
                    parm[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                    parm[1] = new SqlParameter("@tableName", "Workflow_Button_User_Group_Map");
                    parm[2] = new SqlParameter("@tableUniColumnName", "BUG_ID");
                    parm[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(stbSQl.ToString(), "").ToString());
                    parm[4] = new SqlParameter("@IUD_Type", "D");
                    parm[5] = new SqlParameter("@old_new_flag", "N");
                    parm[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                    parm[7] = new SqlParameter("@audit_ip", context.Address);
                    // The audit runs before the DELETE, while the row it names still exists.
                    oConn.ExecuteStoredProc("USP_AuditWorkflowTables", parm);

                    if (oConn.ExecuteSQL(SQL.ToString()))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception) { throw; }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Removes each listed group's existing mapping to the button. Then, only when MappingFlag
        /// is true, it inserts a new mapping for each group and audits it as an insert. With
        /// MappingFlag false, the listed groups are left unmapped and the method returns true.
        /// </summary>
        internal bool DB_InsertButtonUsersMap(string CreatedBy, DataContracts.Setup.Workflow.UserGrpID[] usergrpID, string ButtonID, bool MappingFlag)
        {
            DataTable dt = null;
            IDbDataParameter[] parm;
            RemoteEndpointMessageProperty context = null;
            StringBuilder stbSQl;
            try
            {
                SQL = new StringBuilder();
                stbSQl = new StringBuilder();
                parm = new IDbDataParameter[8];
                context = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The later loops read a Group_ID column from this table, so the conversion must
                // yield one.
                dt = usergrpID.ToDataTable<DataContracts.Setup.Workflow.UserGrpID>();
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        // The result of each delete is ignored, so a group that had no mapping
                        // does not stop the inserts.
                        DB_CheckIndividualMapping(ButtonID, dt.Rows[i]["Group_ID"].ToString(), CreatedBy);
                    }
                }
                // DB_CheckIndividualMapping nulls oConn and SQL in its finally block, so both must
                // be rebuilt here. Without the check below, the insert would be run on a null
                // accessor.
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (dt.Rows.Count > 0)
                {
                    if (MappingFlag)
                    {
                        for (int i = 0; i <= dt.Rows.Count - 1; i++)
                        {
                            SQL = new StringBuilder();
                            SQL.Append(" Insert into " + PELRORIO_DBN.Instance().CommonDBName);
                            SQL.AppendLine("..Workflow_Button_User_Group_Map").Append(DB_Com_Methods.WRLC());
                            SQL.AppendLine("(BUG_Button_ID, BUG_Group_ID, BUG_Created_By, BUG_Created_At)");
                            SQL.AppendLine(" Values( '" + Core_String.gFixSQLString(ButtonID) + "','" + Core_String.gFixSQLString(dt.Rows[i]["Group_ID"].ToString()) + "','" + Core_String.gFixSQLString(CreatedBy) + "',");
                            SQL.Append("GETDATE()").Append(")");
                            // A failed insert returns false at once. Groups inserted earlier in
                            // the loop stay inserted.
                            if (oConn.ExecuteSQL(SQL.ToString()))
                            {
                                stbSQl.Clear();
                                stbSQl.Append("SELECT TOP 1 BUG_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName);
                                stbSQl.Append("..Workflow_Button_User_Group_Map WITH (NOLOCK) WHERE BUG_Button_ID='");
                                stbSQl.Append(Core_String.gFixSQLString(ButtonID));
                                stbSQl.Append("' AND BUG_Group_ID='");
                                stbSQl.Append(Core_String.gFixSQLString(dt.Rows[i]["Group_ID"].ToString()));
                                // The pair was deleted just before the insert, so this lookup
                                // normally finds the row just added.
                                stbSQl.Append("' ORDER BY BUG_ID");
                                parm[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                                parm[1] = new SqlParameter("@tableName", "Workflow_Button_User_Group_Map");
                                parm[2] = new SqlParameter("@tableUniColumnName", "BUG_ID");
                                parm[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(stbSQl.ToString(), "").ToString());
                                parm[4] = new SqlParameter("@IUD_Type", "I");
                                parm[5] = new SqlParameter("@old_new_flag", "N");
                                parm[6] = new SqlParameter("@actionby", CreatedBy);
                                parm[7] = new SqlParameter("@audit_ip", context.Address);
                                oConn.ExecuteStoredProc("USP_AuditWorkflowTables", parm);
                            }
                            else
                                return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception) { throw; }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Deletes all group mappings of one button after auditing the lowest BUG_ID among them. An
        /// empty ButtonID returns false and runs nothing.
        /// </summary>
        internal bool DB_DeleteButtonUsersMap(string CreatedBy, string ButtonID)
        {
            IDbDataParameter[] parm;
            StringBuilder stbSQl;
            RemoteEndpointMessageProperty context = null;
            try
            {
                SQL = new StringBuilder();
                parm = new IDbDataParameter[8];
                stbSQl = new StringBuilder();
                context = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.Append(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Button_User_Group_Map ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" Where BUG_Button_ID = '" + Core_String.gFixSQLString(ButtonID) + "'");
                if (ButtonID != "")
                {
                    stbSQl.Clear();
                    stbSQl.Append("SELECT TOP 1 BUG_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName);
                    stbSQl.Append("..Workflow_Button_User_Group_Map WITH (NOLOCK) WHERE BUG_Button_ID='");
                    stbSQl.Append(Core_String.gFixSQLString(ButtonID));
                    stbSQl.Append("' ORDER BY BUG_ID");
                    parm[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                    parm[1] = new SqlParameter("@tableName", "Workflow_Button_User_Group_Map");
                    parm[2] = new SqlParameter("@tableUniColumnName", "BUG_ID");
                    parm[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(stbSQl.ToString(), "").ToString());
                    parm[4] = new SqlParameter("@IUD_Type", "D");
                    parm[5] = new SqlParameter("@old_new_flag", "N");
                    parm[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(CreatedBy));
                    parm[7] = new SqlParameter("@audit_ip", context.Address);
                    oConn.ExecuteStoredProc("USP_AuditWorkflowTables", parm);

                    // The DELETE runs only after the audit procedure has returned.
                    if (oConn.ExecuteSQL(SQL.ToString()))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception) { throw; }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// True when sysobjects in the common database has an object whose id is
        /// OBJECT_ID('Workflow_button_User_Group_Map'). OBJECT_ID resolves a one-part name in the
        /// connection's current database, so the result relies on that being the common database.
        /// </summary>
        internal bool Check_ButtonUserGroup()
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("");
                SQL.AppendLine("SELECT Name From " + PELRORIO_DBN.Instance().CommonDBName + ".sys.sysobjects").Append(DB_Com_Methods.WNLC()).Append(" WHERE id = OBJECT_ID('Workflow_button_User_Group_Map') ");

                if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception) { throw; }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the active fields marked 'Tab' in UCIF_Misc1, with UCIF_Field_Name as Id and
        /// UCIF_Display_Name as Name, or null when there are none.
        /// </summary>
        internal DataTable GetTabDetails()
        {
            DataTable d1 = null;
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.Append("SELECT UCIF_Field_Name as Id ");
                SQL.AppendLine(" ,UCIF_Display_Name as Name ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master").Append(DB_Com_Methods.WNLC());
                // WHERE 1 = 1 lets each filter that follows start with AND.
                SQL.AppendLine(" WHERE 1 = 1");
                SQL.AppendLine(" AND UCIF_Misc1 = 'Tab'");
                SQL.AppendLine(" AND UCIF_Active_YN = 'Y'");
                // ORDER BY 2 sorts by the second selected column, the display name aliased as
                // Name.
                SQL.AppendLine(" Order by 2 Asc ");

                d1 = oConn.GetDataTable(SQL.ToString());
                if (d1.Rows.Count > 0)
                    return d1;
                else
                    return null;
            }
            catch (Exception) { throw; }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

    }
}
