/*
 * Saves a set of workflow button definitions to the common database's Workflow_Buttons table and
 * maps each saved button onto the workflow's queues in Queue_Button_Mapping. DB_SaveButtonDetails
 * walks the incoming array, inserting a row when the button id is empty or "0" and updating the
 * row otherwise. Every insert or update it makes is followed by a call to USP_AuditWorkflowTables
 * that carries the caller's login and the remote IP of the current WCF request. The method shares
 * the partial class's oConn and SQL fields, creating the connection when it is missing and setting
 * both to null when it finishes. All work is committed once at the end, and only if every
 * statement succeeded.
 */
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    internal partial class DB_Setup
    {
        /// <summary>
        /// Returns true after all buttons and their queue mappings are written and committed. It
        /// returns false as soon as a button insert, a button update or a new-button mapping insert
        /// reports failure, and in that case the commit is not reached. The queues come from
        /// DB_FillQueue(WFId), while each inserted button row takes its workflow type from its own
        /// WBWorkFlowTypeID. Must run inside a WCF operation, because the audit IP is read from
        /// OperationContext.Current.
        /// </summary>
        internal bool DB_SaveButtonDetails(PelroRio.DataContracts.Setup.Workflow.ButtonMaster[] buttonmaster, string WFId, string Login)
        {
            // Queue rows for WFId; each row's "ID" column becomes QBM_QM_ID in the mapping
            // inserts.
            DataTable oDT_Queues = null;
            // Id of a newly inserted button, read back from the table's identity and written as
            // QBM_QM_ID's partner QBM_WB_ID in that button's mappings.
            long _WBID = 0;
            StringBuilder strbSQLCMD_WBID, sbQuery, sb_Temp;
            // True when the incoming WFBID is the literal "0", which marks a button that has not
            // been saved yet.
            bool IsNew = false;

            // The caller's remote endpoint; its Address is sent as @audit_ip on every audit call.
            RemoteEndpointMessageProperty endpoint;

            try
            {
                // OperationContext.Current is only set on a thread that is serving a WCF request,
                // so calling this method from anywhere else fails at this line.
                endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];


                strbSQLCMD_WBID = new StringBuilder();
                sbQuery = new StringBuilder();
                sb_Temp = new StringBuilder();
                SQL = new StringBuilder();
                // oConn is a field shared by the partial class, so it is only created here when a
                // previous call has not already left one in place.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // DB_FillQueue runs between the two connection checks, so oConn is checked again
                // below before the loop first uses it.
                oDT_Queues = DB_FillQueue(WFId);

                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Buttons are handled one at a time in array order. Each one ends either with its
                // own statements executed and audited, or with the method returning false.
                for (int i = 0; i <= buttonmaster.Length - 1; i++)
                {
                    SQL.Clear();
                    // Only the exact string "0" counts as new here; the test on the next line also
                    // treats a null or empty id as new.
                    IsNew = buttonmaster[i].WFBID == "0";

                    // Insert path for new buttons; any other id value falls through to the UPDATE
                    // that keys on WB_ID.
                    if (string.IsNullOrEmpty(buttonmaster[i].WFBID.ToString()) | IsNew)
                    {
                        // Column list for the new row. Every value below is written in the same
                        // order as these columns, so a column added here needs a value at the same
                        // position.
                        SQL.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine("     (");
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
                        SQL.AppendLine("     ,WB_execution_object_subtype, WB_execution_object_type ");
                        SQL.AppendLine("     ,WB_execution_object_subtype_sec, WB_execution_object_type_sec ");
                        SQL.AppendLine("     ,WB_SubType, WB_Remark1, WB_Remark2, WB_Remark3 ");
                        SQL.AppendLine("     ,WB_Display_PopUp_YN, WB_PopUpMessage, WB_Misc2 ");
                        SQL.AppendLine("     ,WB_UDFCondition, WB_UDFConditionRemark, WB_Condition, WB_EditUCPColumns ");
                        SQL.AppendLine("     ,WB_Misc1, WB_Misc3, WB_Misc4, WB_Misc5 ");
                        // WB_Code is only written when the column exists in Workflow_Buttons. The
                        // same check guards the matching value below, which keeps the column list
                        // and the value list the same length.
                        if (oConn.ColumnExists("Workflow_Buttons", "WB_Code"))
                            SQL.AppendLine("     ,WB_Code ");
                        SQL.AppendLine("      ) ");
                        SQL.AppendLine(" VALUES(");
                        // Only the caption is sent as an N'' Unicode literal. Every other value is
                        // quoted as a plain string after passing through
                        // Core_String.gFixSQLString.
                        SQL.AppendLine("       N'" + Core_String.gFixSQLString(buttonmaster[i].WBCaption) + "'");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[i].WBProcess_SP_Name) + "'");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[i].WBProcess_Success_Queue_ID) + "'");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[i].WBProcess_Fail_Queue_ID) + "'");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[i].WBDisplay_Priority) + "'");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[i].WBActive_YN) + "'");
                        // The creation time comes from the database server clock, not the service
                        // host, and the creator is the Login argument.
                        SQL.AppendLine("       ,Getdate() ");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(Login) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WBWorkFlowTypeID) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WBWorkFlowTypeCode) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WFBEnableYN) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WFBColor) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WFBVisibleYN) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].ExecutionObjectSubtype) + "'," + "'" + Core_String.gFixSQLString(buttonmaster[i].ExecutionObjecType) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].SecondaryExecutionCode) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].SecondaryExecutionType) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].SubType) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].Remark1) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].Remark2) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].Remark3) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WFBDisPopUpYN) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WFBDisPopUpMsg) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_Misc2) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_UDFCondition) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_UDFConditionRemark) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_Condition) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_EditUCPColumns) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_Misc1) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_Misc3) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_Misc4) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_Misc5) + "' ");
                        // Same existence check as in the column list. If only one of the two
                        // checks were kept, the INSERT would have one more column than values or
                        // the other way round.
                        if (oConn.ColumnExists("Workflow_Buttons", "WB_Code"))
                            SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[i].WB_Code) + "' ");
                        SQL.AppendLine("       ) ");
                        // A failed insert returns false at once, so later buttons are never
                        // processed and the commit at the end is skipped.
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            // SQL is emptied so it can be reused for the lookup of the id of the
                            // row just inserted.
                            SQL.Remove(0, SQL.Length);
                            IDbDataParameter[] IDCPS = new IDbDataParameter[8];

                            // Finds the new row by caption and workflow type id and takes the
                            // highest WB_ID. For example, if type 5 already has an "Approve"
                            // button with id 40 and this insert created id 57, then 57 is the id
                            // that gets audited.
                            SQL.Append("SELECT TOP 1 WB_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WITH (NOLOCK) WHERE WB_Caption = '").Append(Core_String.gFixSQLString(buttonmaster[i].WBCaption)).Append("'and WB_WorkFlow_Type_ID = '").Append(Core_String.gFixSQLString(buttonmaster[i].WBWorkFlowTypeID)).Append("' ORDER BY WB_ID DESC ");

                            IDCPS[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                            IDCPS[1] = new SqlParameter("@tableName", "Workflow_Buttons");
                            IDCPS[2] = new SqlParameter("@tableUniColumnName", "WB_ID");
                            // The key value is whatever the lookup above returns, turned into a
                            // string before it is passed to the audit procedure.
                            IDCPS[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(SQL.ToString(), "").ToString());
                            IDCPS[4] = new SqlParameter("@IUD_Type", "I");
                            IDCPS[5] = new SqlParameter("@old_new_flag", "N");
                            IDCPS[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                            IDCPS[7] = new SqlParameter("@audit_ip", endpoint.Address);
                            // Audits the inserted button as an "I" (insert) with old_new_flag "N".
                            oConn.ExecuteStoredProc("USP_AuditWorkflowTables", IDCPS);


                            // With no queue table the button is saved without any queue mappings
                            // and the loop moves on to the next button.
                            if (oDT_Queues == null)
                                continue;

                            // A queue table with zero rows also leaves the new button without
                            // mappings.
                            if (oDT_Queues.Rows.Count > 0)
                            {
                                StringBuilder sb_Final = new StringBuilder();

                                IDbDataParameter[] IDCPSQ = new IDbDataParameter[8];
                                // Reads the current identity value of Workflow_Buttons and treats
                                // it as the id of the button just inserted.
                                sbQuery.Append(" Select case when(Select ident_current('Workflow_Buttons'))=1 then 1 else (select ident_current('Workflow_Buttons')) End ");

                                // The scalar result is converted to a long. This id is then used
                                // as QBM_WB_ID for every queue of the workflow.
                                _WBID = Convert.ToInt64(oConn.ExecuteScalar(sbQuery.ToString(), "0"));

                                // One mapping row is inserted for each queue, pairing the queue's
                                // ID with the new button id.
                                for (int j = 0; j <= oDT_Queues.Rows.Count - 1; j++)
                                {
                                    strbSQLCMD_WBID = new StringBuilder();

                                    strbSQLCMD_WBID.AppendLine(" INSERT INTO  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Button_Mapping ").Append(DB_Com_Methods.WRLC());
                                    strbSQLCMD_WBID.AppendLine("     (");
                                    strbSQLCMD_WBID.AppendLine("      QBM_QM_ID,  ");
                                    strbSQLCMD_WBID.AppendLine("      QBM_WB_ID, ");
                                    strbSQLCMD_WBID.AppendLine("      QBM_Enabled_YN, ");
                                    strbSQLCMD_WBID.AppendLine("      QBM_Created_At, ");
                                    strbSQLCMD_WBID.AppendLine("      QBM_Created_By ");
                                    strbSQLCMD_WBID.AppendLine("      ) ");
                                    strbSQLCMD_WBID.AppendLine(" VALUES(");
                                    // Queue id taken from the "ID" column of the queue table.
                                    strbSQLCMD_WBID.AppendLine("       '" + Core_String.gFixSQLString(oDT_Queues.Rows[j]["ID"].ToString()) + "'");
                                    strbSQLCMD_WBID.AppendLine("       ,'" + Core_String.gFixSQLString(Convert.ToString(_WBID)) + "'");

                                    // Whether a new mapping starts enabled is decided by the
                                    // WF_QBM_Default setting: 'Y' when it is true and 'N'
                                    // otherwise. The same rule is applied in the update path.
                                    if (isConfigTrueOrFalse("WF_QBM_Default", 0))
                                        strbSQLCMD_WBID.AppendLine(" ,'Y'");

                                    else
                                        strbSQLCMD_WBID.AppendLine(" ,'N'");


                                    strbSQLCMD_WBID.AppendLine("       ,GETDATE()");
                                    strbSQLCMD_WBID.AppendLine("       ,'" + Core_String.gFixSQLString(Login) + "'");
                                    strbSQLCMD_WBID.AppendLine("       ) ");
                                    // Each successful mapping insert is audited on its own. A
                                    // failed one makes the whole method return false, even though
                                    // the button row has already been inserted.
                                    if (oConn.ExecuteSQL(strbSQLCMD_WBID.ToString()))
                                    {
                                        sb_Final.Clear();

                                        // Reads back the id of the mapping just written, using the
                                        // queue id and button id pair, so it can be passed to the
                                        // audit call.
                                        sb_Final.Append("SELECT TOP 1 QBM_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName);
                                        sb_Final.Append("..Queue_Button_Mapping WITH (NOLOCK) WHERE QBM_QM_ID =' ");
                                        sb_Final.Append(Core_String.gFixSQLString(oDT_Queues.Rows[j]["ID"].ToString()));
                                        sb_Final.Append("' AND QBM_WB_ID = '").Append(Core_String.gFixSQLString(Convert.ToString(_WBID)));
                                        sb_Final.Append("' ORDER BY QBM_QM_ID DESC");

                                        IDCPSQ[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                                        IDCPSQ[1] = new SqlParameter("@tableName", "Queue_Button_Mapping");
                                        IDCPSQ[2] = new SqlParameter("@tableUniColumnName", "QBM_ID");
                                        // The mapping's QBM_ID value is audited as an insert into
                                        // Queue_Button_Mapping.
                                        IDCPSQ[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(sb_Final.ToString(), "").ToString());
                                        IDCPSQ[4] = new SqlParameter("@IUD_Type", "I");
                                        IDCPSQ[5] = new SqlParameter("@old_new_flag", "N");
                                        IDCPSQ[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                                        IDCPSQ[7] = new SqlParameter("@audit_ip", endpoint.Address);

                                        // Audits the new mapping with the same I/N flags used for
                                        // the button row.
                                        oConn.ExecuteStoredProc("USP_AuditWorkflowTables", IDCPSQ);
                                    }
                                    else
                                        return false;
                                }

                                // The new button's mappings are complete, so the loop moves on to
                                // the next button.
                                continue;
                            }
                        }
                        else
                            return false;
                    }
                    else
                    {
                        // A fresh builder is created for the update path, so nothing left over
                        // from an earlier button's statements is carried into it.
                        SQL = new StringBuilder();
                        // Update path: every editable column is overwritten with the incoming
                        // values, including empty ones. WB_Created_* is left as it was, and
                        // WB_Modified_At and WB_Modified_By are set instead.
                        SQL.AppendLine(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine(" SET ");
                        SQL.AppendLine("       WB_Caption= N'" + Core_String.gFixSQLString(buttonmaster[i].WBCaption) + "'  ");
                        SQL.AppendLine("      ,WB_Process_SP_Name= '" + Core_String.gFixSQLString(buttonmaster[i].WBProcess_SP_Name) + "' ");
                        SQL.AppendLine("      ,WB_Process_Success_Queue_ID= '" + Core_String.gFixSQLString(buttonmaster[i].WBProcess_Success_Queue_ID) + "' ");
                        SQL.AppendLine("      ,WB_Process_Fail_Queue_ID= '" + Core_String.gFixSQLString(buttonmaster[i].WBProcess_Fail_Queue_ID) + "' ");
                        SQL.AppendLine("      ,WB_Display_Priority= '" + Core_String.gFixSQLString(buttonmaster[i].WBDisplay_Priority) + "' ");
                        SQL.AppendLine("      ,WB_Active_YN= '" + Core_String.gFixSQLString(buttonmaster[i].WBActive_YN) + "'");
                        // The modification time comes from the database server clock, and the
                        // modifier is the Login argument.
                        SQL.AppendLine("      ,WB_Modified_At= GETDATE() ");
                        SQL.AppendLine("      ,WB_Modified_By= '" + Core_String.gFixSQLString(Login) + "' ");
                        SQL.AppendLine("      ,WB_WorkFlow_Type_ID= '" + Core_String.gFixSQLString(buttonmaster[i].WBWorkFlowTypeID) + "' ");
                        SQL.AppendLine("      ,WB_Workflow_Type_Code= '" + Core_String.gFixSQLString(buttonmaster[i].WBWorkFlowTypeCode) + "' ");
                        SQL.AppendLine("      ,WB_Enable_YN = '" + Core_String.gFixSQLString(buttonmaster[i].WFBEnableYN) + "' ");
                        SQL.AppendLine("      ,WB_Color_YN = '" + Core_String.gFixSQLString(buttonmaster[i].WFBColor) + "' ");
                        SQL.AppendLine("      ,WB_Visible_YN = '" + Core_String.gFixSQLString(buttonmaster[i].WFBVisibleYN) + "' ");
                        SQL.AppendLine("      ,WB_execution_object_subtype= '" + Core_String.gFixSQLString(buttonmaster[i].ExecutionObjectSubtype) + "' ");
                        SQL.AppendLine("      ,WB_execution_object_type= '" + Core_String.gFixSQLString(buttonmaster[i].ExecutionObjecType) + "' ");
                        SQL.AppendLine("      ,WB_execution_object_subtype_sec= '" + Core_String.gFixSQLString(buttonmaster[i].SecondaryExecutionCode) + "' ");
                        SQL.AppendLine("      ,WB_execution_object_type_sec= '" + Core_String.gFixSQLString(buttonmaster[i].SecondaryExecutionType) + "' ");
                        SQL.AppendLine("      ,WB_SubType='" + Core_String.gFixSQLString(buttonmaster[i].SubType) + "' ");
                        SQL.AppendLine("      ,WB_Remark1='" + Core_String.gFixSQLString(buttonmaster[i].Remark1) + "' ");
                        SQL.AppendLine("      ,WB_Remark2='" + Core_String.gFixSQLString(buttonmaster[i].Remark2) + "' ");
                        SQL.AppendLine("      ,WB_REmark3='" + Core_String.gFixSQLString(buttonmaster[i].Remark3) + "' ");
                        SQL.AppendLine("      ,WB_Display_PopUp_YN='" + Core_String.gFixSQLString(buttonmaster[i].WFBDisPopUpYN) + "' ");
                        SQL.AppendLine("      ,WB_PopUpMessage='" + Core_String.gFixSQLString(buttonmaster[i].WFBDisPopUpMsg) + "' ");
                        SQL.AppendLine("      ,WB_Misc2='" + Core_String.gFixSQLString(buttonmaster[i].WB_Misc2) + "' ");
                        SQL.AppendLine("      ,WB_UDFCondition='" + Core_String.gFixSQLString(buttonmaster[i].WB_UDFCondition) + "' ");
                        SQL.AppendLine("      ,WB_UDFConditionRemark='" + Core_String.gFixSQLString(buttonmaster[i].WB_UDFConditionRemark) + "' ");
                        SQL.AppendLine("      ,WB_Condition='" + Core_String.gFixSQLString(buttonmaster[i].WB_Condition) + "' ");
                        SQL.AppendLine("      ,WB_EditUCPColumns='" + Core_String.gFixSQLString(buttonmaster[i].WB_EditUCPColumns) + "' ");
                        SQL.AppendLine("      ,WB_Misc1='" + Core_String.gFixSQLString(buttonmaster[i].WB_Misc1) + "' ");
                        SQL.AppendLine("      ,WB_Misc3='" + Core_String.gFixSQLString(buttonmaster[i].WB_Misc3) + "' ");
                        SQL.AppendLine("      ,WB_Misc4='" + Core_String.gFixSQLString(buttonmaster[i].WB_Misc4) + "' ");
                        SQL.AppendLine("      ,WB_Misc5='" + Core_String.gFixSQLString(buttonmaster[i].WB_Misc5) + "' ");
                        // WB_Code is only included when the column exists, so the same code works
                        // against a table with or without that column.
                        if (oConn.ColumnExists("Workflow_Buttons", "WB_Code"))
                            SQL.AppendLine("      ,WB_Code='" + Core_String.gFixSQLString(buttonmaster[i].WB_Code) + "' ");


                        SQL.AppendLine(" WHERE ");
                        // The row to update is chosen by the incoming WFBID alone.
                        SQL.AppendLine(" WB_ID = '" + Core_String.gFixSQLString(buttonmaster[i].WFBID.ToString()) + "'");

                        // As in the insert path, a failed update returns false and skips the final
                        // commit.
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            SQL.Remove(0, SQL.Length);

                            IDbDataParameter[] IDUPS = new IDbDataParameter[8];


                            IDUPS[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                            IDUPS[1] = new SqlParameter("@tableName", "workflow_buttons");
                            IDUPS[2] = new SqlParameter("@tableUniColumnName", "WB_ID");
                            // The key being audited is the incoming WFBID, because the id of an
                            // updated row is already known and needs no lookup.
                            IDUPS[3] = new SqlParameter("@tableUniColumnValueChanged", buttonmaster[i].WFBID);
                            // Update audit entries use "U" together with old_new_flag "O", where
                            // inserts use "I" with "N".
                            IDUPS[4] = new SqlParameter("@IUD_Type", "U");
                            IDUPS[5] = new SqlParameter("@old_new_flag", "O");
                            IDUPS[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                            IDUPS[7] = new SqlParameter("@audit_ip", endpoint.Address);

                            oConn.ExecuteStoredProc("USP_AuditWorkflowTables", IDUPS);
                        }
                        else
                            return false;

                        // Updated buttons also only have their queue mappings checked when queues
                        // were loaded for WFId.
                        if (oDT_Queues == null)
                            continue;


                        // For an existing button, only mappings that are missing get added;
                        // mappings that already exist are never changed or removed here.
                        if (oDT_Queues.Rows.Count > 0)
                        {
                            StringBuilder sb_Final = new StringBuilder();

                            IDbDataParameter[] IDCPSQ = new IDbDataParameter[8];
                            sbQuery.Append(" Select case when(Select ident_current('Workflow_Buttons'))=1 then 1 else (select ident_current('Workflow_Buttons')) End ");

                            _WBID = Convert.ToInt64(oConn.ExecuteScalar(sbQuery.ToString(), "0"));

                            // Each queue row is checked against the button's existing mappings
                            // before any insert.
                            for (int j = 0; j <= oDT_Queues.Rows.Count - 1; j++)
                            {
                                // The count query is rebuilt for every queue. It counts mappings
                                // for this button and this queue, limited to buttons that belong
                                // to the WFId workflow type.
                                sb_Temp.Clear();
                                sb_Temp.Append("SELECT COUNT(*) as [Count] ");
                                sb_Temp.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_Button_Mapping ").Append(DB_Com_Methods.WNLC());
                                sb_Temp.Append("WHERE QBM_WB_ID IN ( SELECT WB_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons").Append(DB_Com_Methods.WNLC());
                                sb_Temp.Append(" WHERE WB_Workflow_Type_ID = '" ).Append(Core_String.gFixSQLString(WFId) ).Append("') ");
                                sb_Temp.Append(" AND QBM_WB_ID = '"    ).Append( Core_String.gFixSQLString(buttonmaster[i].WFBID.ToString())).Append("'");
                                sb_Temp.Append(" AND QBM_QM_ID = '"    ).Append( Core_String.gFixSQLString(oDT_Queues.Rows[j]["ID"].ToString())).Append("'");

                                // Only a count of zero leads to an insert. For example, if queue
                                // 12 already has a mapping to button 40, that queue is skipped and
                                // the next row is checked.
                                if (Convert.ToInt64(oConn.GetDataTable(sb_Temp.ToString()).Rows[0]["Count"]) == 0)
                                {
                                    // Same column list as the new-button mapping insert, but here
                                    // the button id is the incoming WFBID rather than the identity
                                    // value read back from the table.
                                    strbSQLCMD_WBID = new StringBuilder();
                                    strbSQLCMD_WBID.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".. Queue_Button_Mapping ").Append(DB_Com_Methods.WRLC());
                                    strbSQLCMD_WBID.AppendLine("     (");
                                    strbSQLCMD_WBID.AppendLine("      QBM_QM_ID,  ");
                                    strbSQLCMD_WBID.AppendLine("      QBM_WB_ID, ");
                                    strbSQLCMD_WBID.AppendLine("      QBM_Enabled_YN, ");
                                    strbSQLCMD_WBID.AppendLine("      QBM_Created_At, ");
                                    strbSQLCMD_WBID.AppendLine("      QBM_Created_By ");
                                    strbSQLCMD_WBID.AppendLine("      ) ");
                                    strbSQLCMD_WBID.AppendLine(" VALUES(");
                                    strbSQLCMD_WBID.AppendLine("       '" + Core_String.gFixSQLString(oDT_Queues.Rows[j]["ID"].ToString()) + "'");
                                    // The existing button's id from the request is used as
                                    // QBM_WB_ID.
                                    strbSQLCMD_WBID.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[i].WFBID.ToString()) + "'");

                                    // Applies the same WF_QBM_Default rule for the enabled flag as
                                    // the new-button path.
                                    if (isConfigTrueOrFalse("WF_QBM_Default", 0))
                                        strbSQLCMD_WBID.AppendLine(" ,'Y'");
                                    else
                                        strbSQLCMD_WBID.AppendLine(" ,'N'");

                                    strbSQLCMD_WBID.AppendLine("       ,GETDATE()");
                                    strbSQLCMD_WBID.AppendLine("       ,'" + Core_String.gFixSQLString(Login) + "')");

                                    // Here a failed mapping insert is not checked: no audit is
                                    // written and the loop moves on to the next queue without
                                    // returning false.
                                    if (oConn.ExecuteSQL(strbSQLCMD_WBID.ToString()))
                                    {
                                        sb_Final.Clear();

                                        // Reads back the new mapping's QBM_ID by queue and button
                                        // id so it can be audited as an insert.
                                        sb_Final.Append("SELECT TOP 1 QBM_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName);
                                        sb_Final.Append("..Queue_Button_Mapping WITH (NOLOCK) WHERE QBM_QM_ID =' ");
                                        sb_Final.Append(Core_String.gFixSQLString(oDT_Queues.Rows[j]["ID"].ToString()));
                                        sb_Final.Append("' AND QBM_WB_ID = '").Append(Core_String.gFixSQLString(buttonmaster[i].WFBID.ToString()));
                                        sb_Final.Append("' ORDER BY QBM_QM_ID DESC");

                                        IDCPSQ[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                                        IDCPSQ[1] = new SqlParameter("@tableName", "Queue_Button_Mapping");
                                        IDCPSQ[2] = new SqlParameter("@tableUniColumnName", "QBM_ID");
                                        // The read-back value is turned into a string before it is
                                        // passed as the audited key.
                                        IDCPSQ[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(sb_Final.ToString(), "").ToString());
                                        IDCPSQ[4] = new SqlParameter("@IUD_Type", "I");
                                        IDCPSQ[5] = new SqlParameter("@old_new_flag", "N");
                                        IDCPSQ[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                                        IDCPSQ[7] = new SqlParameter("@audit_ip", endpoint.Address);

                                        oConn.ExecuteStoredProc("USP_AuditWorkflowTables", IDCPSQ);
                                    }
                                }
                                sb_Temp.Remove(0, sb_Temp.Length);
                            }
                        }
                    }
                }

                // Reached only once every button has been saved and every mapping insert that is
                // checked has succeeded. The arguments choose rollback as the action if committing
                // fails.
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                return true;
            }
            catch (Exception)
            {
                // Exceptions are rethrown unchanged to the caller, and the finally block below
                // still runs.
                throw;
            }
            finally
            {
                // Both shared fields are cleared on every exit, whether success, false or an
                // exception, so the next call builds a new connection through the factory.
                oConn = null;
                SQL = null;
            }
        }
    }
}
