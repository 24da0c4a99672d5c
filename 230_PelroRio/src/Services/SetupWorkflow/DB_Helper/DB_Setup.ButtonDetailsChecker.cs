/*
 * Stages workflow button definitions in the Workflow_Buttons_Checker table and then either applies
 * them or marks them rejected, with lookups for checker rows, their requester and workflow types.
 * DB_SaveButtonDetails_Checker writes one row per button with WB_Action set to INSERT or UPDATE.
 * DB_VerifyButtonDetails reads that action back and passes the button to DB_SaveButtonDetails or
 * DB_DeleteButtons before stamping the row as verified. Every method works through the shared
 * oConn and SQL fields: it creates oConn from PELRORIO_DB_FACTORY when null and sets both fields
 * to null in its finally block. SQL text is built by concatenation, with each value run through
 * Core_String.gFixSQLString and wrapped in quotes.
 */
using System;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.Serialization.Json;
using PelroRio.NDLib.Core.Com;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.ServiceModel.Channels;
using PelroRio.DataContracts.Setup.Workflow;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    internal partial class DB_Setup
    {
        /// <summary>
        /// Writes one checker row per button and returns true after the commit. It returns false
        /// only when writing an already-existing button fails, and it rethrows exceptions.
        /// </summary>
        internal bool DB_SaveButtonDetails_Checker(ButtonMaster[] buttonmaster, string WFId, string Login)
        {
            try
            {
                RemoteEndpointMessageProperty EndPoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                StringBuilder sb = new StringBuilder();
                StringBuilder sb_wid = new StringBuilder();
                StringBuilder sb_paramName_IDs = new StringBuilder();
                // SQL and oConn are shared fields, so they are initialised here before
                // DB_FillQueue runs with them.
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // DB_FillQueue is called with WFId before any button row is written.
                DB_FillQueue(WFId);

                // Both shared fields are set up again after DB_FillQueue: SQL gets a fresh
                // builder, and oConn gets a new accessor if the field is null at this point.
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // An empty array skips the loop, so the method still commits and returns true
                // without writing anything.
                for (int icount = 0; icount <= buttonmaster.Length - 1; icount++)
                {
                    SQL.Clear();
                    // The WFBID value decides the kind of request. An empty value means a new
                    // button, which is written without WB_ID and with action 'INSERT'. Any other
                    // value is written with WB_ID and action 'UPDATE'.
                    if (string.IsNullOrEmpty(buttonmaster[icount].WFBID.ToString()))
                    {
                        // The target is the checker table in the common database, not the live
                        // button table. The row waits there until it is verified or rejected.
                        SQL.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons_Checker ").Append(DB_Com_Methods.WRLC());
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
                        SQL.AppendLine("      ,WB_Verified_YN,WB_Action,WB_Requested_By ");
                        SQL.AppendLine("     ,WB_UDFCondition, WB_UDFConditionRemark, WB_Condition, WB_EditUCPColumns ");
                        SQL.AppendLine("     ,WB_Misc1, WB_Misc3, WB_Misc4, WB_Misc5 ");
                        // WB_Code is added to the column list only when the column exists. The
                        // matching check on the value list must stay in step with this one, or the
                        // column and value counts will differ and the insert fails.
                        if (oConn.ColumnExists("Workflow_Buttons_Checker", "WB_Code"))
                        {
                            SQL.AppendLine("  , WB_Code");
                        }
                        SQL.AppendLine("      ) ");
                        SQL.AppendLine(" VALUES(");
                        // Values must follow the column list order exactly. Every value, including
                        // queue IDs and priority, goes in as a quoted string.
                        SQL.AppendLine("       '" + Core_String.gFixSQLString(buttonmaster[icount].WBCaption) + "'");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[icount].WBProcess_SP_Name) + "'");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[icount].WBProcess_Success_Queue_ID) + "'");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[icount].WBProcess_Fail_Queue_ID) + "'");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[icount].WBDisplay_Priority) + "'");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[icount].WBActive_YN) + "'");
                        // WB_Created_At takes the database server's clock rather than the
                        // caller's.
                        SQL.AppendLine("       ,Getdate() ");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(Login) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WBWorkFlowTypeID) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WBWorkFlowTypeCode) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WFBEnableYN) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WFBColor) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WFBVisibleYN) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].ExecutionObjectSubtype) + "','" + Core_String.gFixSQLString(buttonmaster[icount].ExecutionObjecType) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].SecondaryExecutionCode) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].SecondaryExecutionType) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].SubType) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].Remark1) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].Remark2) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].Remark3) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WFBDisPopUpYN) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WFBDisPopUpMsg) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_Misc2) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_Verified_YN) + "' ");
                        // WB_Action records 'INSERT', which DB_VerifyButtonDetails later reads to
                        // choose between saving and deleting.
                        SQL.AppendLine("      ,'INSERT' ");
                        // Login fills both WB_Created_By and WB_Requested_By, so the requester of
                        // a staged change is the user who submitted it.
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(Login) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_UDFCondition) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_UDFConditionRemark) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_Condition) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_EditUCPColumns) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_Misc1) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_Misc3) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_Misc4) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_Misc5) + "' ");
                        // This is the same column check as for the column list, so a WB_Code value
                        // is supplied exactly when its column was named.
                        if (oConn.ColumnExists("Workflow_Buttons_Checker", "WB_Code"))
                        {
                            SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_Code) + "' ");
                        }
                        SQL.AppendLine("       ) ");

                        // In this branch the loop goes on to the next button whatever ExecuteSQL
                        // returns.
                        oConn.ExecuteSQL(SQL.ToString());
                    }
                    else
                    {
                        // An existing button is also staged as a new checker row, not as an update
                        // of a previous checker row. WB_ID carries the button's WFBID so
                        // verification can target it.
                        SQL = new StringBuilder();
                        SQL.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons_Checker ").Append(DB_Com_Methods.WRLC());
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
                        SQL.AppendLine("     ,WB_execution_object_subtype, WB_execution_object_type ");
                        SQL.AppendLine("     ,WB_execution_object_subtype_sec, WB_execution_object_type_sec ");
                        SQL.AppendLine("     ,WB_SubType, WB_Remark1, WB_Remark2, WB_Remark3 ");
                        SQL.AppendLine("     ,WB_Display_PopUp_YN, WB_PopUpMessage, WB_Misc2 ");
                        SQL.AppendLine("      ,WB_Verified_YN,WB_Action,WB_Requested_By ");
                        SQL.AppendLine("     ,WB_UDFCondition, WB_UDFConditionRemark, WB_Condition, WB_EditUCPColumns ");
                        SQL.AppendLine("     ,WB_Misc1, WB_Misc3, WB_Misc4, WB_Misc5 ");
                        if (oConn.ColumnExists("Workflow_Buttons_Checker", "WB_Code"))
                        {
                            SQL.AppendLine("  , WB_Code");
                        }
                        SQL.AppendLine("      ) ");
                        SQL.AppendLine(" VALUES(");
                        // WFBID is the first value here because WB_ID is the first column in this
                        // variant's list.
                        SQL.AppendLine("       '" + Core_String.gFixSQLString(buttonmaster[icount].WFBID) + "'");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[icount].WBCaption) + "'");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[icount].WBProcess_SP_Name) + "'");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[icount].WBProcess_Success_Queue_ID) + "'");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[icount].WBProcess_Fail_Queue_ID) + "'");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[icount].WBDisplay_Priority) + "'");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(buttonmaster[icount].WBActive_YN) + "'");
                        SQL.AppendLine("       ,Getdate() ");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(Login) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WBWorkFlowTypeID) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WBWorkFlowTypeCode) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WFBEnableYN) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WFBColor) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WFBVisibleYN) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].ExecutionObjectSubtype) + "','" + Core_String.gFixSQLString(buttonmaster[icount].ExecutionObjecType) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].SecondaryExecutionCode) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].SecondaryExecutionType) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].SubType) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].Remark1) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].Remark2) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].Remark3) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WFBDisPopUpYN) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WFBDisPopUpMsg) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_Misc2) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_Verified_YN) + "' ");
                        // 'UPDATE' marks the row so that verification sends it through
                        // DB_SaveButtonDetails along with inserts.
                        SQL.AppendLine("      ,'UPDATE' ");
                        SQL.AppendLine("       ,'" + Core_String.gFixSQLString(Login) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_UDFCondition) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_UDFConditionRemark) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_Condition) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_EditUCPColumns) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_Misc1) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_Misc3) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_Misc4) + "' ");
                        SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_Misc5) + "' ");
                        if (oConn.ColumnExists("Workflow_Buttons_Checker", "WB_Code"))
                        {
                            SQL.AppendLine("      ,'" + Core_String.gFixSQLString(buttonmaster[icount].WB_Code) + "' ");
                        }
                        SQL.AppendLine("       ) ");

                        // A failed write returns false straight away, which skips the
                        // CommitTransaction call below for the whole batch.
                        if (!oConn.ExecuteSQL(SQL.ToString()))
                        {
                            return false;
                        }
                    }

                }
                // The commit runs only after every button has been written, so all rows from one
                // call are committed together.
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The fields are cleared on success, on false and on exception alike. The next
                // call on this instance therefore builds a new accessor through the factory.
                oConn = null;
                SQL = null;
            }
        }
    
        /// <summary>
        /// Fetches one checker row by its numeric id for review. It returns null instead of an
        /// empty table when no row matches, so callers must check for null.
        /// </summary>
        internal DataTable Get_WFButtonMasterChecker_Data(int checkerId, string Login)
        {
            DataTable dt = null;
            RemoteEndpointMessageProperty EndPoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            try
            {
                SQL = new StringBuilder();
                EndPoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The column set mirrors what DB_SaveButtonDetails_Checker writes, plus
                // WB_Checker_id and WB_ID. WB_Code is included only when the column exists.
                SQL.AppendLine("  SELECT WB_Checker_id,WB_ID,WB_Caption,WB_Process_SP_Name,WB_Process_Success_Queue_ID,WB_Process_Fail_Queue_ID,");
                SQL.AppendLine("  WB_Display_Priority,WB_Active_YN,WB_WorkFlow_Type_ID,WB_Created_By,WB_Created_At ");
                SQL.AppendLine("  ,WB_Enable_YN,WB_Visible_YN,WB_Color_YN,WB_execution_object_subtype ,WB_execution_object_type");
                SQL.AppendLine("  ,WB_execution_object_subtype_sec, WB_execution_object_type_sec, WB_SubType, WB_Remark1, WB_Remark2, WB_Remark3 ");
                SQL.AppendLine("  ,WB_Display_PopUp_YN, WB_PopUpMessage, WB_Misc2 ");
                SQL.AppendLine("  ,WB_UDFCondition, WB_UDFConditionRemark, WB_Condition, WB_EditUCPColumns ");
                SQL.AppendLine("     ,WB_Misc1, WB_Misc3, WB_Misc4, WB_Misc5 ");
                if (oConn.ColumnExists("Workflow_Buttons_Checker", "WB_Code"))
                {
                    SQL.AppendLine("     ,WB_Code ");
                }
                SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons_Checker  ").Append(DB_Com_Methods.WNLC());

                // checkerId is an int, so it is appended unquoted. For example, checkerId 42
                // produces "WHERE WB_Checker_id = 42".
                SQL.AppendLine("  WHERE WB_Checker_id = " + checkerId.ToString());

                dt = oConn.GetDataTable(SQL.ToString());
                // A query that returns zero rows falls through to return null.
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                return null;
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

        /// <summary>
        /// Applies staged checker rows one button at a time. Each button's WB_Checker_id locates
        /// its row, and the stored WB_Action decides what happens. It returns false on the first
        /// failed verification stamp and true once the loop finishes. It does not commit in the
        /// code shown.
        /// </summary>
        internal bool DB_VerifyButtonDetails(ButtonMaster[] buttonmaster, bool DeleteFlag, string WFId, string Login)
        {
            IDbDataParameter[] Params = new IDbDataParameter[8];
            RemoteEndpointMessageProperty EndPoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            Boolean res = false;
            try
            {
                SQL = new StringBuilder();
                // Each iteration uses a fresh SQL builder and re-checks oConn, because the save
                // and delete calls run between iterations and share these fields.
                for (int icount = 0; icount <= buttonmaster.Length - 1; icount++)
                {
                    SQL = new StringBuilder();
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }
                    // Only WB_Action is read here. The button data that gets applied comes from
                    // the passed ButtonMaster, not from the checker row.
                    SQL.AppendLine(" Select WB_Action from " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons_Checker").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" Where WB_Checker_id = '" + Core_String.gFixSQLString(Convert.ToString(buttonmaster[icount].WB_Checker_id)) + "'");
                    // Rows[0] assumes the checker id exists. When no row matches, indexing throws,
                    // and the catch rethrows that exception to the caller.
                    string WorkFlowAction = oConn.GetDataTable(SQL.ToString()).Rows[0]["WB_Action"].ToString();
                    // The comparison is case-insensitive through ToUpper, so "insert" and "Update"
                    // both match. Any action other than INSERT, UPDATE or DELETE leaves the button
                    // untouched and moves on.
                    if (WorkFlowAction.ToUpper() == "INSERT" || WorkFlowAction.ToUpper() == "UPDATE")
                    {
                       // Each button is wrapped in a one-element array so DB_SaveButtonDetails
                       // handles it alone. A false result skips the verified stamp without
                       // stopping the loop.
                       res= DB_SaveButtonDetails(new ButtonMaster[] { buttonmaster[icount] }, WFId, Login);
                        if (res)
                        {
                            // WB_Verified_YN is forced to 'Y' for applied inserts and updates,
                            // with the server time and Login as the verifier.
                            SQL = new StringBuilder();
                            SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons_Checker").Append(DB_Com_Methods.WRLC());
                            SQL.AppendLine(" SET ");
                            SQL.AppendLine("     WB_Verified_YN='Y', ");
                            SQL.AppendLine("     WB_Verified_At=Getdate(),  ");
                            SQL.AppendLine("     WB_Verified_By='" + Core_String.gFixSQLString(Login) + "'  ");
                            SQL.AppendLine(" Where WB_Checker_id = '" + Core_String.gFixSQLString(Convert.ToString(buttonmaster[icount].WB_Checker_id)) + "'");

                            // oConn is re-checked because DB_SaveButtonDetails ran in between and
                            // the field is shared. If it is null now, a new accessor is created.
                            if (oConn == null)
                            {
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            }
                            if (!oConn.ExecuteSQL(SQL.ToString()))
                            {
                                return false;
                            }
                        }
                    }
                    else if (WorkFlowAction.ToUpper() == "DELETE")
                    {
                        // res is assigned only when DeleteFlag is true. Otherwise it keeps the
                        // value left by the previous button, or false for the first one. For
                        // example, after a successful UPDATE, a DELETE row with DeleteFlag false
                        // still has res true and reaches the update below.
                        if (DeleteFlag)
                        {
                            res= DB_DeleteButtons(buttonmaster[icount].WFBID, Login);
                        }
                        // The checker row is stamped only when res is true. Otherwise the row
                        // stays pending and the loop continues.
                        if (res)
                        {
                            SQL = new StringBuilder();
                            SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons_Checker").Append(DB_Com_Methods.WRLC());
                            SQL.AppendLine(" SET ");
                            // For deletions, WB_Verified_YN comes from the button's own
                            // WB_Verified_YN rather than a fixed 'Y'.
                            SQL.AppendLine("     WB_Verified_YN='" + Core_String.gFixSQLString(buttonmaster[icount].WB_Verified_YN) + "', ");
                            SQL.AppendLine("     WB_Verified_At=Getdate(),  ");
                            SQL.AppendLine("     WB_Verified_By='" + Core_String.gFixSQLString(Login) + "',  ");
                            // The same statement records both the verification and the deletion,
                            // with one server timestamp call for each and Login for both.
                            SQL.AppendLine("     WB_Deleted_YN='Y',  ");
                            SQL.AppendLine("     WB_Deleted_At=Getdate(), ");
                            SQL.AppendLine("     WB_Deleted_By='" + Core_String.gFixSQLString(Login) + "'  ");
                            SQL.AppendLine(" Where WB_Checker_id = '" + Core_String.gFixSQLString(Convert.ToString(buttonmaster[icount].WB_Checker_id)) + "'");

                            if (oConn == null)
                            {
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            }
                            if (!oConn.ExecuteSQL(SQL.ToString()))
                            {
                                return false;
                            }
                        }
                    }
                }
                // The loop reaching its end counts as success, even if some buttons were skipped
                // because res was false.
                return true;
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

        /// <summary>
        /// Stamps a checker row as rejected by Login and returns the ExecuteSQL result. DeleteFlag
        /// and WFBID play no part in the statement.
        /// </summary>
        internal bool DB_RejectButtonDetails(string CheckerID, bool DeleteFlag, string WFBID, string Login)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Only the rejection columns change. WB_Action and the staged values remain on the
                // row.
                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons_Checker").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" SET ");
                SQL.AppendLine("     WB_Rejected_YN='Y', ");
                SQL.AppendLine("     WB_Rejected_At=Getdate(),  ");
                SQL.AppendLine("     WB_Rejected_By='" + Core_String.gFixSQLString(Login) + "'  ");
                // CheckerID is a string and is compared as a quoted literal, unlike the int-based
                // lookup in Get_WFButtonMasterChecker_Data.
                SQL.AppendLine(" Where WB_Checker_id = '" + Core_String.gFixSQLString(CheckerID) + "'");

                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    return true;
                }

                return false;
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

        /// <summary>
        /// Returns the WB_Requested_By of one checker row, which DB_SaveButtonDetails_Checker set
        /// to the submitting Login. It returns null when no row matches.
        /// </summary>
        internal DataTable DB_GetRequestedBy(string checkerid)
        {
            DataTable dt = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine(" SELECT WB_Requested_By from " + PELRORIO_DBN.Instance().CommonDBName + "..workflow_buttons_checker").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where WB_Checker_id ='" + Core_String.gFixSQLString(checkerid) + "'");

                dt = oConn.GetDataTable(SQL.ToString());
                // An empty result gives null, not an empty table.
                if (dt.Rows.Count > 0)
                    return dt;
                else
                    return null;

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

        /// <summary>
        /// Lists workflow types ordered by title, optionally filtered by a search text. It returns
        /// null when nothing matches.
        /// </summary>
        internal DataTable GET_WorkFlowTypeDetails(string WTMSearch)
        {
            DataTable dt = null;
            Boolean isColumnExists = false;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // This probe runs against dbo.Workflow_Type_Master on the accessor's own database.
                // The main query instead prefixes the table with CommonDBName.
                SQL.AppendLine("SELECT 1 FROM sys.columns WHERE Name = 'WTM_Partner_Workflows' AND Object_ID = Object_ID('dbo.Workflow_Type_Master')");
                // The column counts as present only when the scalar result's text is exactly "1".
                if (oConn.ExecuteScalar(SQL.ToString(), "").ToString() == "1")
                    isColumnExists = true;

                // A new builder drops the probe query so it is not prefixed to the select.
                SQL = new StringBuilder();
                SQL.AppendLine(" Select WTM_ID, WTM_Code ");
                SQL.AppendLine(",WTM_Title");
                SQL.AppendLine(",WTM_ActiveYN");
                SQL.AppendLine(",WTM_Created_At");
                SQL.AppendLine(",WTM_Created_By");
                SQL.AppendLine(",WTM_LastModified_At");
                SQL.AppendLine(",WTM_LastModified_By");
                SQL.AppendLine(",WTM_Super_type");
                SQL.AppendLine(",WTM_ShowOnDashBoardYN");
                SQL.AppendLine(",WTM_ShowButtonsOnWFYN");
                SQL.AppendLine(",WTM_Display_seqence");
                // Partner WFs uploaded check
                if (isColumnExists)
                    SQL.AppendLine(",WTM_Partner_Workflows");
                SQL.AppendLine(",WTM_Page_Link");
                SQL.AppendLine(",WF_Column_Specifier");
                SQL.AppendLine(",WTM_Apply_Date_Filter");
                SQL.AppendLine(",WTM_SourceSP");
                SQL.AppendLine(",WTM_StopPushNotification");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master").Append(DB_Com_Methods.WNLC());
                // Any value other than string.Empty adds the filter, including whitespace.
                // Whitespace produces LIKE patterns such as '% %'.
                if (WTMSearch != string.Empty)
                {
                    SQL.AppendLine(" where 1=1    ");
                    // AND binds tighter than OR, so this evaluates as (1=1 AND code match) OR
                    // title match, which amounts to code match OR title match. For example, "pay"
                    // returns types whose code or title contains "pay".
                    SQL.AppendLine(" AND WTM_Code Like '%" + Core_String.gFixSQLString(WTMSearch) + "%' or WTM_Title Like '%" + Core_String.gFixSQLString(WTMSearch) + "%'  ");
                }
                // ORDER BY comes after the optional WHERE, so it applies to both the filtered and
                // unfiltered lists.
                SQL.AppendLine(" ORDER BY WTM_Title");
                dt = oConn.GetDataTable(SQL.ToString());
                if (dt.Rows.Count > 0)
                    return dt;
                else
                    return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // As in the other methods, clearing the shared fields here means the next query
                // call rebuilds its accessor.
                oConn = null;
                SQL = null;
            }
        }
    }
}
