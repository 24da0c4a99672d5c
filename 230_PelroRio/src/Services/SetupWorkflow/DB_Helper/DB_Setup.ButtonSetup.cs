/*
 * Reads and deletes workflow-button setup data in the common database through the partial class's
 * shared `oConn` accessor and `SQL` builder. `DB_Fill_ButtonMstDeails_Checker` lists pending or
 * decided maker-checker rows and shows each edited field as "old -> new". `DB_GetUserGroup` looks
 * up users by part of a name. `DB_DeleteButtons` writes one audit call per requested id and then
 * removes the buttons and their queue mappings. Each method creates the accessor only when `oConn`
 * is null and builds its query into a new `StringBuilder`. In `finally`, each method sets both
 * fields back to null, so every call starts from a freshly created accessor.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Channels;
using PelroRio.NDLib.Core.Com;
using System.Collections.Generic;



namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    internal partial class DB_Setup
    {
        #region Button Setup

        /// <summary>
        /// Returns the checker-table rows of one workflow type for review, or null when nothing
        /// matches, so callers must test for null rather than for an empty table. `Mode` decides
        /// which rows are included.
        /// </summary>
        internal DataTable DB_Fill_ButtonMstDeails_Checker(long WorkflowId, string Mode)
        {
            DataTable dt = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // `@WorkflowId` is the only parameter; the database name and all other query text
                // are built into the string.
                IDbDataParameter[] arSP = new IDbDataParameter[1];
                arSP[0] = new SqlParameter("@WorkflowId", WorkflowId);

                // Mode is upper-cased before comparison, so "checker", "Checker" and "CHECKER" all
                // match; a null Mode throws at this point.
                if (Mode.ToUpper() == "CHECKER" || Mode.ToUpper() == "VIEWER")
                {
                    SQL.AppendLine("  SELECT C.WB_Checker_id,C.WB_ID,C.WB_Action ");
                    // Every compared column follows this pattern. For an 'Update' action, an
                    // unchanged value is shown once and a changed one as old then new, so a
                    // caption edited from Save to Submit reads "Save -> Submit". For any other
                    // action only the checker row's value is shown.
                    SQL.AppendLine("  , CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_Caption = C.WB_Caption THEN O.WB_Caption ELSE O.WB_Caption + ' -> ' + C.WB_Caption END ");
                    SQL.AppendLine("   ELSE C.WB_Caption END WB_Caption ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_Process_SP_Name = C.WB_Process_SP_Name THEN O.WB_Process_SP_Name ELSE O.WB_Process_SP_Name + ' -> ' + C.WB_Process_SP_Name  END ");
                    // The `WTM_Title` output column is computed from `WB_Process_SP_Name` exactly
                    // like the `WB_Process_SP_Name` column below, so both columns carry the same
                    // text.
                    SQL.AppendLine("   ELSE C.WB_Process_SP_Name END WTM_Title ");
                    SQL.AppendLine("  ,CASE WB_Action  WHEN 'Update' THEN CASE WHEN O.WB_Process_SP_Name = C.WB_Process_SP_Name THEN O.WB_Process_SP_Name ELSE O.WB_Process_SP_Name + ' -> ' + C.WB_Process_SP_Name ");
                    SQL.AppendLine("   END ELSE C.WB_Process_SP_Name END WB_Process_SP_Name ");
                    // Queue ids are converted to trimmed NVARCHAR(50) so they can be compared as
                    // text and joined with ' -> '. An id changed from 12 to 15 gives "12 -> 15".
                    SQL.AppendLine("  ,CASE WB_Action  WHEN 'Update'  THEN CASE WHEN LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WB_Process_Success_Queue_ID))) = LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WB_Process_Success_Queue_ID)))  THEN LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WB_Process_Success_Queue_ID))) ");
                    SQL.AppendLine("   ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WB_Process_Success_Queue_ID))) +' -> ' + LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WB_Process_Success_Queue_ID)))  END ");
                    SQL.AppendLine("   ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WB_Process_Success_Queue_ID)))  END WB_Process_Success_Queue_ID ");
                    SQL.AppendLine("   ,CASE WB_Action  WHEN 'Update' ");
                    // `Old` and `New` are `QueueMaster` rows joined on the live and the checker
                    // success-queue id. This column therefore shows queue names beside the raw ids
                    // above.
                    SQL.AppendLine("   THEN CASE WHEN LTRIM(RTRIM(CONVERT(NVARCHAR(50),Old.QM_Name))) = LTRIM(RTRIM(CONVERT(NVARCHAR(50), New.QM_Name))) ");
                    SQL.AppendLine("   THEN LTRIM(RTRIM(CONVERT(NVARCHAR(50),Old.QM_Name))) ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50),Old.QM_Name))) +' -> ' + LTRIM(RTRIM(CONVERT(NVARCHAR(50), New.QM_Name)))  END ");
                    SQL.AppendLine("   ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50), New.QM_Name)))END QM_Name_Success ");
                    SQL.AppendLine("   , CASE WB_Action WHEN 'Update' THEN CASE WHEN LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WB_Process_Fail_Queue_ID))) = LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WB_Process_Fail_Queue_ID))) ");
                    SQL.AppendLine("   THEN LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WB_Process_Fail_Queue_ID)))  ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WB_Process_Fail_Queue_ID))) +' -> ' + LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WB_Process_Fail_Queue_ID)))  END ");
                    SQL.AppendLine("   ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WB_Process_Fail_Queue_ID))) END WB_Process_Fail_Queue_ID ");
                    SQL.AppendLine("   ,CASE WB_Action  WHEN 'Update' ");
                    // `M` is joined on the live fail-queue id and `N` on the checker fail-queue
                    // id. The old/new order of the success-queue column above is kept here.
                    SQL.AppendLine("   THEN CASE WHEN LTRIM(RTRIM(CONVERT(NVARCHAR(50),M.QM_Name))) = LTRIM(RTRIM(CONVERT(NVARCHAR(50), N.QM_Name))) ");
                    SQL.AppendLine("   THEN LTRIM(RTRIM(CONVERT(NVARCHAR(50),M.QM_Name))) ");
                    SQL.AppendLine("   ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50),M.QM_Name))) +' -> ' + LTRIM(RTRIM(CONVERT(NVARCHAR(50), N.QM_Name)))  END ");
                    SQL.AppendLine("   ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50), N.QM_Name)))  END QM_Name_Fail ");
                    SQL.AppendLine("   , CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_Active_YN = C.WB_Active_YN THEN O.WB_Active_YN ELSE O.WB_Active_YN + ' -> ' + C.WB_Active_YN END ");
                    SQL.AppendLine("     ELSE C.WB_Active_YN END WB_Active_YN ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WB_Display_Priority))) = LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WB_Display_Priority))) ");
                    SQL.AppendLine("   THEN LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WB_Display_Priority))) ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WB_Display_Priority))) +' -> ' + LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WB_Display_Priority))) END ");
                    SQL.AppendLine("   ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WB_Display_Priority))) END WB_Display_Priority ");
                    SQL.AppendLine("   , CASE WB_Action WHEN 'Update' THEN CASE WHEN LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WB_WorkFlow_Type_ID))) = LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WB_WorkFlow_Type_ID))) ");
                    SQL.AppendLine("   THEN LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WB_WorkFlow_Type_ID))) ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WB_WorkFlow_Type_ID))) +' -> ' + LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WB_WorkFlow_Type_ID))) END ");
                    SQL.AppendLine("   ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WB_WorkFlow_Type_ID))) END WB_WorkFlow_Type_ID ");
                    SQL.AppendLine("   , CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_Workflow_Type_Code = C.WB_Workflow_Type_Code THEN O.WB_Workflow_Type_Code ELSE O.WB_Workflow_Type_Code + ' -> ' + C.WB_Workflow_Type_Code END ");
                    SQL.AppendLine("     ELSE C.WB_Workflow_Type_Code END WB_Workflow_Type_Code ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_Enable_YN = C.WB_Enable_YN THEN O.WB_Enable_YN ELSE O.WB_Enable_YN + ' -> ' + C.WB_Enable_YN END ");
                    SQL.AppendLine("   ELSE C.WB_Enable_YN END WB_Enable_YN ");
                    // `WB_Color_YN` is taken straight from the checker row with no old/new
                    // comparison.
                    SQL.AppendLine("   ,C.WB_Color_YN ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_Visible_YN = C.WB_Visible_YN THEN O.WB_Visible_YN ELSE O.WB_Visible_YN + ' -> ' + C.WB_Visible_YN END ");
                    SQL.AppendLine("   ELSE C.WB_Visible_YN END WB_Visible_YN ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_execution_object_subtype = C.WB_execution_object_subtype THEN O.WB_execution_object_subtype ELSE O.WB_execution_object_subtype + ' -> ' + C.WB_execution_object_subtype ");
                    SQL.AppendLine("   END ELSE C.WB_execution_object_subtype END WB_execution_object_subtype ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_execution_object_type = C.WB_execution_object_type THEN O.WB_execution_object_type ELSE O.WB_execution_object_type + ' -> ' + C.WB_execution_object_type END ");
                    SQL.AppendLine("   ELSE C.WB_execution_object_type END WB_execution_object_type ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_execution_object_subtype_Sec = C.WB_execution_object_subtype_Sec THEN O.WB_execution_object_subtype_Sec ");
                    SQL.AppendLine("   ELSE O.WB_execution_object_subtype_Sec + ' -> ' + C.WB_execution_object_subtype_Sec END ELSE C.WB_execution_object_subtype_Sec END WB_execution_object_subtype_Sec ");
                    SQL.AppendLine("  ,CASE WB_Action  WHEN 'Update'  THEN CASE  WHEN O.WB_execution_object_type_Sec = C.WB_execution_object_type_Sec  THEN O.WB_execution_object_type_Sec ");
                    SQL.AppendLine("   ELSE O.WB_execution_object_type_Sec + ' -> ' + C.WB_execution_object_type_Sec  END ELSE C.WB_execution_object_type_Sec ");
                    SQL.AppendLine("  END WB_execution_object_type_Sec ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_SubType = C.WB_SubType THEN O.WB_SubType ELSE O.WB_SubType + ' -> ' + C.WB_SubType END ");
                    SQL.AppendLine("   ELSE C.WB_SubType END WB_SubType ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_Remark1 = C.WB_Remark1 THEN O.WB_Remark1 ELSE O.WB_Remark1 + ' -> ' + C.WB_Remark1 END ");
                    SQL.AppendLine("   ELSE C.WB_Remark1 END WB_Remark1 ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_Remark2 = C.WB_Remark2 THEN O.WB_Remark2 ELSE O.WB_Remark2 + ' -> ' + C.WB_Remark2 END ");
                    SQL.AppendLine("   ELSE C.WB_Remark2 END WB_Remark2 ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_Remark3 = C.WB_Remark3 THEN O.WB_Remark3 ELSE O.WB_Remark3 + ' -> ' + C.WB_Remark3 END ");
                    SQL.AppendLine("   ELSE C.WB_Remark3 END WB_Remark3 ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_Display_PopUp_YN = C.WB_Display_PopUp_YN THEN O.WB_Display_PopUp_YN ELSE O.WB_Display_PopUp_YN + ' -> ' + C.WB_Display_PopUp_YN END ");
                    SQL.AppendLine("   ELSE C.WB_Display_PopUp_YN END WB_Display_PopUp_YN ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_PopUpMessage = C.WB_PopUpMessage THEN O.WB_PopUpMessage ELSE O.WB_PopUpMessage + ' -> ' + C.WB_PopUpMessage ");
                    SQL.AppendLine("   END ELSE C.WB_PopUpMessage END WB_PopUpMessage ");
                    // `WB_Misc2` and the verify, reject, delete and requester columns below come
                    // only from the checker row, because they describe the review itself rather
                    // than the button.
                    SQL.AppendLine("   ,C.WB_Misc2 ");
                    SQL.AppendLine("   ,C.WB_Verified_YN,C.WB_Verified_At,C.WB_Verified_By,C.WB_Rejected_YN,C.WB_Rejected_At,C.WB_Rejected_By ");
                    SQL.AppendLine("   ,C.WB_Deleted_YN,C.WB_Deleted_At,C.WB_Deleted_By,C.WB_Requested_By ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_UDFCondition = C.WB_UDFCondition THEN O.WB_UDFCondition ELSE O.WB_UDFCondition + ' -> ' + C.WB_UDFCondition END ");
                    SQL.AppendLine("   ELSE C.WB_UDFCondition END WB_UDFCondition ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_UDFConditionRemark = C.WB_UDFConditionRemark THEN O.WB_UDFConditionRemark ELSE O.WB_UDFConditionRemark + ' -> ' + C.WB_UDFConditionRemark END ");
                    SQL.AppendLine("   ELSE C.WB_UDFConditionRemark END WB_UDFConditionRemark ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_Condition = C.WB_Condition THEN O.WB_Condition ELSE O.WB_Condition + ' -> ' + C.WB_Condition END ");
                    SQL.AppendLine("   ELSE C.WB_Condition END WB_Condition ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_EditUCPColumns = C.WB_EditUCPColumns THEN O.WB_EditUCPColumns ELSE O.WB_EditUCPColumns + ' -> ' + C.WB_EditUCPColumns END ");
                    SQL.AppendLine("   ELSE C.WB_EditUCPColumns END WB_EditUCPColumns ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_Misc1 = C.WB_Misc1 THEN O.WB_Misc1 ELSE O.WB_Misc1 + ' -> ' + C.WB_Misc1 END ");
                    SQL.AppendLine("   ELSE C.WB_Misc1 END WB_Misc1 ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_Misc3 = C.WB_Misc3 THEN O.WB_Misc3 ELSE O.WB_Misc3 + ' -> ' + C.WB_Misc3 END ");
                    SQL.AppendLine("   ELSE C.WB_Misc3 END WB_Misc3 ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_Misc4 = C.WB_Misc4 THEN O.WB_Misc4 ELSE O.WB_Misc4 + ' -> ' + C.WB_Misc4 END ");
                    SQL.AppendLine("   ELSE C.WB_Misc4 END WB_Misc4 ");
                    SQL.AppendLine("  ,CASE WB_Action WHEN 'Update' THEN CASE WHEN O.WB_Misc5 = C.WB_Misc5 THEN O.WB_Misc5 ELSE O.WB_Misc5 + ' -> ' + C.WB_Misc5 END ");
                    SQL.AppendLine("   ELSE C.WB_Misc5 END WB_Misc5 ");

                    // `WB_Code` is selected only when the checker table has that column. The query
                    // therefore runs on schemas without it, and callers get a result table whose
                    // column set depends on the database.
                    if (oConn.ColumnExists("Workflow_Buttons_Checker", "WB_Code"))
                    {
                        SQL.AppendLine("     ,C.WB_Code ");
                    }

                    // The checker table is the driving table. With LEFT JOINs, checker rows whose
                    // `WB_ID` has no live button still appear, with every `O`, `Old` and `M`
                    // column null.
                    SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons_Checker C ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons O ").Append(DB_Com_Methods.WNLC()).Append(" ON C.WB_ID = O.WB_ID ");
                    SQL.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".. QueueMaster New ").Append(DB_Com_Methods.WNLC()).Append(" ON New.QM_ID = C.WB_Process_Success_Queue_ID ");
                    SQL.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster Old ").Append(DB_Com_Methods.WNLC()).Append(" ON Old.QM_ID = O.WB_Process_Success_Queue_ID ");
                    SQL.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster N ").Append(DB_Com_Methods.WNLC()).Append(" ON N.QM_ID = C.WB_Process_Fail_Queue_ID ");
                    SQL.AppendLine("  LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster M ").Append(DB_Com_Methods.WNLC()).Append(" ON M.QM_ID = O.WB_Process_Fail_Queue_ID ");
                    // Rows are limited to the requested workflow type through the parameter rather
                    // than by splicing the id into the text.
                    SQL.AppendLine("  WHERE C.WB_Workflow_Type_Id= @WorkflowId ");

                    // The viewer sees rows already decided, either verified or rejected. The
                    // checker sees rows still pending: not verified and with no reject flag set at
                    // all.
                    if (Mode.ToUpper() == "VIEWER")
                    {
                        SQL.AppendLine(" AND ( C.WB_Verified_YN='Y' OR C.WB_Rejected_YN='Y' )  ");
                    }
                    else
                    {
                        SQL.AppendLine(" AND ( C.WB_Verified_YN='N' AND C.WB_Rejected_YN IS NULL)  ");
                    }
                    // The qualified `C.WB_Caption` sorts by the stored checker caption, not by the
                    // computed "old -> new" text.
                    SQL.AppendLine(" Order by C.WB_Caption ");
                }
                dt = oConn.GetDataTable(SQL.ToString(), arSP);
                // An empty result is turned into null, matching `DB_GetUserGroup`.
                if (dt.Rows.Count > 0)
                    return dt;
                else
                    return null;
                
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged; the `finally` block still clears the shared
                // fields.
                throw;
            }
            finally
            {
                // Clearing `oConn` makes the next method in this class create a new accessor from
                // the factory instead of reusing this one.
                oConn = null;
                
                SQL = null;
            }
        }

        #endregion

        #region  Helper

        #region GetUserGroup
        /// <summary>
        /// Returns `U_Id` and `Name` of the users whose name contains the given text, ordered by
        /// id, or null when no user matches.
        /// </summary>
        internal DataTable DB_GetUserGroup(string UserName)
        {
            DataTable dt = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                var arSP = new IDbDataParameter[1];
                // The text is wrapped in % for a contains-match with LIKE, so "ann" finds
                // "Joanne". An empty or null `UserName` becomes "%%", which matches every non-null
                // name.
                arSP[0] = new SqlParameter("@UserName", $"%{UserName}%");

                // `Append` leaves no line break here. The following `AppendLine(" FROM ")` still
                // separates the column list from the table through its leading space.
                SQL.Append(" Select U_Id, Name ");

                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(("..Users")).Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Name Like @UserName");
                SQL.AppendLine(" Order by U_Id");

                // The LIKE pattern goes in as a parameter, so the user text is never part of the
                // SQL string.
                dt = oConn.GetDataTable(SQL.ToString(), arSP);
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
        #endregion

        #endregion

        #region For Deletion
        /// <summary>
        /// Deletes the buttons named in a comma-separated id list, together with their
        /// `Queue_Button_Mapping` rows. An audit call is made for each listed entry before anything
        /// is removed. Returns true only when both deletes report success.
        /// </summary>
        internal bool DB_DeleteButtons(string DelID, string Login)
        {
            try
            {
                // One eight-slot parameter array is reused: every audit call below overwrites all
                // eight slots before it runs.
                IDbDataParameter[] arSP = new IDbDataParameter[8];

                RemoteEndpointMessageProperty endpoint = null;
                // The caller's address is read from the current WCF operation for the audit
                // record. This method must therefore run inside a service operation, because
                // `OperationContext.Current` is null elsewhere and the cast line would throw.
                endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];



                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Only entries that parse as a long are put into the IN list, written back in
                // their parsed form. Input "5, 7,x" gives "5,7": the surrounding space is accepted
                // by `TryParse` and "x" is dropped.
                List<string> idList = new List<string>();
                foreach (string id in DelID.Split(','))
                {
                    long idValue;
                    if (long.TryParse(id, out idValue))
                        idList.Add(idValue.ToString());
                }
                string safeDelID = string.Join(",", idList);

                SQL.AppendLine(" DELETE FROM ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" WHERE ");
                SQL.AppendLine(" WB_ID IN (" + safeDelID + ")");
                // The audit loop walks the raw split of `DelID`, not the filtered list. Each
                // entry, including ones dropped above, is sent as written. All audit calls run
                // before the DELETE, while the rows still exist.
                for (int i = 0; i < DelID.Split(',').Length; i++)
                {
                    arSP[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                    arSP[1] = new SqlParameter("@tableName", "Workflow_Buttons");
                    arSP[2] = new SqlParameter("@tableUniColumnName", "WB_ID");
                    // The changed-value parameter is the raw entry text, so " 7" is passed with
                    // its space.
                    arSP[3] = new SqlParameter("@tableUniColumnValueChanged", DelID.Split(',')[i].ToString());
                    arSP[4] = new SqlParameter("@IUD_Type", "D");
                    // Each audit row is flagged as a delete ("D") of an old ("O") image.
                    arSP[5] = new SqlParameter("@old_new_flag", "O");
                    arSP[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                    // `endpoint.Address` is the remote client address taken from the WCF message
                    // properties above.
                    arSP[7] = new SqlParameter("@audit_ip", endpoint.Address);

                    oConn.ExecuteStoredProc("USP_AuditWorkflowTables", arSP);
                }

                // Mappings are removed only after the button delete succeeds; when it fails, the
                // method returns false and the mappings stay.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    // `SQL` is not reset, so the text sent next holds the first `DELETE` followed
                    // by the mapping `DELETE`. The repeated button delete finds those rows already
                    // removed.
                    SQL.AppendLine(" DELETE FROM ");
                    SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Queue_Button_Mapping").Append(DB_Com_Methods.WRLC());
                    SQL.AppendLine(" WHERE ");
                    SQL.AppendLine(" QBM_WB_ID IN (" + safeDelID + ")");
                    // The result reflects the combined batch of both statements.
                    if (oConn.ExecuteSQL(SQL.ToString()))
                        return true;
                    else
                        return false;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {

                // Failures from the audit procedure or either delete reach the caller unchanged,
                // after `finally` clears the fields.
                throw;
            }
            finally
            {
                // As in the other methods, the accessor and builder are dropped so the next call
                // creates fresh ones.
                oConn = null;
                SQL = null;
            }
        }
        #endregion

    }

}
