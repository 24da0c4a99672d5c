/*
 * Builds SQL text against the common database for queue setup and runs it. It reads the queues
 * that a set of queues may move to, sets a queue's back and text colour codes, and lists
 * maker-checker queue changes. It also inserts a new-queue request into the checker table. Every
 * method builds its statement in the shared SQL builder and runs it through the shared oConn
 * accessor, which is created from the factory only when the field is null. The three methods with
 * a finally block set both fields to null when they end, even on an exception. The two colour
 * updates leave oConn in place for the next call. Both read methods return null rather than an
 * empty table when no row matches.
 */
using System;
using System.Text;
using System.Data;
using System.Linq;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.ServiceModel;

namespace  PelroRio.Services.SetupWorkflow.DB_Helper
{
    internal partial class DB_Setup
    {
        /// <summary>
        /// Reads the allowed-move rows for a comma-separated list of queue IDs, where each ID may
        /// be quoted. Each row carries the target queue's name, ID and workflow type code, and rows
        /// are sorted by source queue. Returns null when nothing matches.
        /// </summary>
        internal DataTable GET_AllowedQueueDetailsForExport(string Int_QueueID)
        {
            DataTable dt = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Splits on commas, then trims spaces, then single quotes, then spaces again, so "
                // ' 15 ' " becomes "15". Pieces that long.TryParse rejects are dropped. The
                // trimmed text is kept, not the parsed number. For example, "12, '15', abc,7"
                // becomes "12,15,7". A null argument is treated as an empty string, which leaves
                // the list empty.
                string queueIdList = string.Join(",", (Int_QueueID ?? string.Empty).Split(',')
                    .Select(id => id.Trim().Trim('\'').Trim())
                    .Where(id => { long parsed; return long.TryParse(id, out parsed); }));

                SQL.AppendLine(" SELECT QCS_ID,  ");
                SQL.AppendLine("        QCS_Allowed_Queue_ID,  ");
                SQL.AppendLine("        QCS_Queue_ID,  ");
                SQL.AppendLine("        QM.QM_Name, QM.QM_ID ");
                SQL.AppendLine("       ,WTM.WTM_Code as WorkflowTypeTitle  ");
                // The tables are listed with commas and joined by the conditions in the WHERE
                // clause, so these are inner joins. A Queue_Change_Status row is dropped when its
                // allowed queue has no QueueMaster row, or when that queue has no
                // Workflow_Type_Master row.
                SQL.AppendLine("  FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Change_Status QCS  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("       ,  " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster QM  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("       , " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master WTM  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("  WHERE 1 = 1 ");
                // The join is on the allowed queue, not the source queue, so QM_Name and QM_ID
                // describe the queue that QCS_Queue_ID may move to.
                SQL.AppendLine("        AND QCS.QCS_Allowed_Queue_ID = QM.QM_ID  ");
                SQL.AppendLine("        AND WTM.WTM_ID = QM.QM_Workflow_Type_ID   ");
                // This line goes into the query as an SQL line comment, so rows of every workflow
                // type are returned. AppendLine's line break ends the comment, which keeps the
                // next AND condition active.
                SQL.AppendLine("     -- AND QM.QM_Workflow_Type_ID = '1' ");
                // Only digit-like entries survive the filter, so the IN list holds bare numbers
                // without quotes.
                SQL.AppendLine("        AND QCS_Queue_ID in (" + queueIdList + ") ");
                SQL.AppendLine("  Order by QCS_Queue_ID    ");
                

                // Rows.Count is read straight after this call, so the code expects GetDataTable to
                // return a table rather than null.
                dt = oConn.GetDataTable(SQL.ToString());

                // An empty result becomes null, so callers must test for null instead of checking
                // the row count.
                if (dt.Rows.Count > 0)
                    return dt;
                else
                    return null;
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the exception with its original stack, and the finally
                // block still runs.
                throw;
            }
            finally
            {
                // Both shared fields are cleared whether the query succeeded or threw. The next
                // method that runs on this instance then builds a new accessor through the
                // factory.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// This method updates the back colour of a queue
        /// </summary>
        /// <param name="QueueID"></param>
        /// <param name="QueueColourCode"></param>
        /// <returns>Success/Failure</returns>
        internal bool DB_Update_Queue_Colour(long QueueID, long QueueColourCode)
        {
            
            try
            {

                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster ").Append(DB_Com_Methods.WRLC());
                // The back colour code is stored as a number in QueueMaster's QM_Int column. This
                // writes the live table directly, not QueueMaster_Checker, so the change does not
                // pass through the checker flow.
                SQL.AppendLine("SET QM_Int = " + QueueColourCode.ToString());
                SQL.AppendLine( "WHERE QM_ID = " + QueueID.ToString());

                // Returns whatever ExecuteSQL reports. With no finally block, SQL and oConn stay
                // set after the call, and the next method reuses this accessor because its null
                // check fails.
                return oConn.ExecuteSQL(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// This method updates the text colour of a queue
        /// </summary>
        /// <param name="QueueID"></param>
        /// <param name="QueueForeColourCode"></param>
        /// <returns>Success/Failure</returns>
        internal bool DB_Update_Queue_ForeColour(long QueueID, long QueueForeColourCode)
        {


            try
            {

                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster ").Append(DB_Com_Methods.WRLC());
                // The text colour goes into QueueMaster's QM_Text column. Like the back colour, it
                // is written straight to the live table with no checker row.
                SQL.AppendLine("SET QM_Text = " + QueueForeColourCode.ToString());
                SQL.AppendLine("WHERE QM_ID = " + QueueID.ToString());

                // As with the back colour update, the accessor is not cleared here, so a later
                // call on this instance reuses it.
                return oConn.ExecuteSQL(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// This method returns the queue changes of a workflow type from the checker table
        /// </summary>
        /// <param name="intWFTypeID"></param>
        /// <param name="mode"></param>
        /// <param name="I_QueueNm"></param>
        /// <returns>Queue rows, or null when none are found</returns>
        internal DataTable DB_Fill_ExistingQueue_Checker(string intProdCode, string intProdName, string intWFTypeID, string mode,string I_QueueNm="")
        {
            DataTable dt = null;
            try
            {   
                IDbDataParameter[] paramCol = new IDbDataParameter[8];
                // OperationContext.Current is null outside a WCF operation, and the indexer access
                // would then throw. This method must therefore run inside a service call.
                RemoteEndpointMessageProperty clientEndpoint = OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("");
                SQL.AppendLine(" SELECT    ");
                SQL.AppendLine(" QM.QM_Id AS [ID], ");
                SQL.AppendLine(" QM.QM_Code AS [Code], ");
                // This is the pattern for the text columns that follow. When the checker row's
                // QM_Action is 'Update', the live QueueMaster value (O) is compared with the
                // requested value (QM). If the live value is null, the requested value is shown.
                // If the two are equal after trimming, the live value is shown. Otherwise the
                // column shows "old -> new". For example, a live value of 'Inbox' with a request
                // of 'Inbox Review' gives 'Inbox -> Inbox Review'. Any other action shows the
                // requested value alone.
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.QM_Name, 'NullVal') when 'NullVal' Then QM.QM_Name ELSE CASE WHEN LTRIM(RTRIM(O.QM_Name)) =  LTRIM(RTRIM(QM.QM_Name)) THEN O.QM_Name  ELSE O.QM_Name + ' -> ' + QM.QM_Name  END END ELSE QM.QM_Name   END Name , ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE when O.QM_ProcessQuery is null or O.QM_ProcessQuery = ''  Then QM.QM_ProcessQuery ELSE CASE WHEN LTRIM(RTRIM(O.QM_ProcessQuery)) =  LTRIM(RTRIM(QM.QM_ProcessQuery)) THEN O.QM_ProcessQuery ELSE O.QM_ProcessQuery + ' -> ' + QM.QM_ProcessQuery END END ELSE QM.QM_ProcessQuery  END QM_ProcessQuery, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.Qm_GL_Account_No, 'NullVal') when 'NullVal' Then QM.Qm_GL_Account_No ELSE CASE WHEN LTRIM(RTRIM(O.Qm_GL_Account_No)) =  LTRIM(RTRIM(QM.Qm_GL_Account_No)) THEN O.Qm_GL_Account_No ELSE O.Qm_GL_Account_No + ' -> ' + QM.Qm_GL_Account_No END End ELSE QM.Qm_GL_Account_No  END Qm_GL_Account_No, ");
                // This is the pattern for the numeric columns. ISNULL(...,0) means a live value of
                // 0 counts as absent, so the requested value is shown. Both values are converted
                // to nvarchar(10) so the column is text and can hold ' -> '. For example, a live
                // value of 5 with a request of 9 gives '5 -> 9'.
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN  CASE ISNULL(O.Qm_success_queue, 0) when 0 Then Convert(nvarchar(10),QM.Qm_success_queue)  ElSE CASE WHEN Convert(nvarchar(10),O.Qm_success_queue) =  Convert(nvarchar(10),QM.Qm_success_queue) THEN Convert(nvarchar(10),O.Qm_success_queue) ELSE Convert(nvarchar(10),O.Qm_success_queue) + ' -> ' + Convert(nvarchar(10),QM.Qm_success_queue) END END ELSE Convert(nvarchar(10),QM.Qm_success_queue)  END Qm_success_queue, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE ISNULL(O.qm_fail_queue, 0) when 0 Then Convert(nvarchar(10),QM.qm_fail_queue) ELSE CASE WHEN Convert(nvarchar(10),O.qm_fail_queue) =  Convert(nvarchar(10),QM.qm_fail_queue) THEN Convert(nvarchar(10),O.qm_fail_queue) ELSE Convert(nvarchar(10),O.qm_fail_queue) + ' -> ' + Convert(nvarchar(10),QM.qm_fail_queue) END END ELSE Convert(nvarchar(10),QM.qm_fail_queue)  END qm_fail_queue, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.qm_pendingYN, 'NullVal') when 'NullVal' Then QM.qm_pendingYN ELSE  CASE WHEN LTRIM(RTRIM(O.qm_pendingYN)) =  LTRIM(RTRIM(QM.qm_pendingYN)) THEN O.qm_pendingYN ELSE O.qm_pendingYN + ' -> ' + QM.qm_pendingYN END END ELSE QM.qm_pendingYN  END qm_pendingYN, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.Qm_AutoProcessYN, 'NullVal') when 'NullVal' Then QM.Qm_AutoProcessYN ELSE  CASE WHEN LTRIM(RTRIM(O.Qm_AutoProcessYN)) =  LTRIM(RTRIM(QM.Qm_AutoProcessYN)) THEN O.Qm_AutoProcessYN ELSE O.Qm_AutoProcessYN + ' -> ' + QM.Qm_AutoProcessYN END End ELSE QM.Qm_AutoProcessYN  END Qm_AutoProcessYN, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.QM_Queue_Status, 'NullVal') when 'NullVal' Then QM.QM_Queue_Status ELSE CASE WHEN LTRIM(RTRIM(O.QM_Queue_Status)) =  LTRIM(RTRIM(QM.QM_Queue_Status)) THEN O.QM_Queue_Status ELSE O.QM_Queue_Status + ' -> ' + QM.QM_Queue_Status END END ELSE QM.QM_Queue_Status  END QM_Queue_Status, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.QM_Success_Link_Label, 'NullVal') when 'NullVal' Then QM.QM_Success_Link_Label ELSE CASE WHEN LTRIM(RTRIM(O.QM_Success_Link_Label)) =  LTRIM(RTRIM(QM.QM_Success_Link_Label)) THEN O.QM_Success_Link_Label ELSE O.QM_Success_Link_Label + ' -> ' + QM.QM_Success_Link_Label END END ELSE QM.QM_Success_Link_Label  END QM_Success_Link_Label, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.QM_Failure_Link_Label, 'NullVal') when 'NullVal' Then QM.QM_Failure_Link_Label ELSE CASE WHEN LTRIM(RTRIM(O.QM_Failure_Link_Label)) =  LTRIM(RTRIM(QM.QM_Failure_Link_Label)) THEN O.QM_Failure_Link_Label ELSE O.QM_Failure_Link_Label + ' -> ' + QM.QM_Failure_Link_Label END END ELSE QM.QM_Failure_Link_Label  END QM_Failure_Link_Label, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.QM_Permission, 'NullVal') when 'NullVal' Then QM.QM_Permission ELSE CASE WHEN LTRIM(RTRIM(O.QM_Permission)) =  LTRIM(RTRIM(QM.QM_Permission)) THEN O.QM_Permission ELSE O.QM_Permission + ' -> ' + QM.QM_Permission END END ELSE QM.QM_Permission  END QM_Permission, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN  CASE  ISNULL(O.QM_Updated_By, 'NullVal') when 'NullVal' Then QM.QM_Updated_By ELSE CASE WHEN LTRIM(RTRIM(O.QM_Updated_By)) =  LTRIM(RTRIM(QM.QM_Updated_By)) THEN O.QM_Updated_By ELSE O.QM_Updated_By + ' -> ' + QM.QM_Updated_By END END ELSE QM.QM_Updated_By  END QM_Updated_By, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.QM_Updated_At, 'NullVal') when 'NullVal' Then QM.QM_Updated_At ELSE CASE WHEN LTRIM(RTRIM(O.QM_Updated_At)) =  LTRIM(RTRIM(QM.QM_Updated_At)) THEN O.QM_Updated_At ELSE O.QM_Updated_At + ' -> ' + QM.QM_Updated_At END END ELSE QM.QM_Updated_At  END QM_Updated_At, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.QM_Screen_Caption, 'NullVal') when 'NullVal' Then QM.QM_Screen_Caption ELSE CASE WHEN LTRIM(RTRIM(O.QM_Screen_Caption)) =  LTRIM(RTRIM(QM.QM_Screen_Caption)) THEN O.QM_Screen_Caption ELSE O.QM_Screen_Caption + ' -> ' + QM.QM_Screen_Caption END END ELSE QM.QM_Screen_Caption  END QM_Screen_Caption, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.QM_Read_Only_YN, 'NullVal') when 'NullVal' Then QM.QM_Read_Only_YN ELSE CASE WHEN LTRIM(RTRIM(O.QM_Read_Only_YN)) =  LTRIM(RTRIM(QM.QM_Read_Only_YN)) THEN O.QM_Read_Only_YN ELSE O.QM_Read_Only_YN + ' -> ' + QM.QM_Read_Only_YN END END  ELSE QM.QM_Read_Only_YN  END QM_Read_Only_YN, ");
                // This column is compared through LTRIM/RTRIM and, like the other numeric
                // columns, converted to nvarchar(10) before it is joined with ' -> '.
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.QM_Workflow_Type_ID, 0) when 0 Then Convert(nvarchar(10),QM.QM_Workflow_Type_ID) ELSE CASE WHEN LTRIM(RTRIM(O.QM_Workflow_Type_ID)) =  LTRIM(RTRIM(QM.QM_Workflow_Type_ID)) THEN Convert(nvarchar(10),O.QM_Workflow_Type_ID) ELSE Convert(nvarchar(10),O.QM_Workflow_Type_ID) + ' -> ' + Convert(nvarchar(10),QM.QM_Workflow_Type_ID) END END ELSE Convert(nvarchar(10),QM.QM_Workflow_Type_ID)  END QM_Workflow_Type_ID, ");
                // The workflow type code comes straight from the WTM join and is not compared.
                SQL.AppendLine(" WTM.WTM_Code, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.QM_Next_Button_Caption, 'NullVal') when 'NullVal' Then QM.QM_Next_Button_Caption ELSE CASE WHEN LTRIM(RTRIM(O.QM_Next_Button_Caption)) =  LTRIM(RTRIM(QM.QM_Next_Button_Caption)) THEN O.QM_Next_Button_Caption ELSE O.QM_Next_Button_Caption + ' -> ' + QM.QM_Next_Button_Caption END END ELSE QM.QM_Next_Button_Caption  END QM_Next_Button_Caption, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.QM_BACK_Button_Caption, 'NullVal') when 'NullVal' Then QM.QM_BACK_Button_Caption ELSE CASE WHEN LTRIM(RTRIM(O.QM_BACK_Button_Caption)) =  LTRIM(RTRIM(QM.QM_BACK_Button_Caption)) THEN O.QM_BACK_Button_Caption ELSE O.QM_BACK_Button_Caption + ' -> ' + QM.QM_BACK_Button_Caption END END ELSE QM.QM_BACK_Button_Caption  END QM_BACK_Button_Caption, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.QM_Back_Query, 'NullVal') when 'NullVal' Then QM.QM_Back_Query ELSE CASE WHEN LTRIM(RTRIM(O.QM_Back_Query)) =  LTRIM(RTRIM(QM.QM_Back_Query)) THEN O.QM_Back_Query ELSE O.QM_Back_Query + ' -> ' + QM.QM_Back_Query END END  ELSE QM.QM_Back_Query  END QM_Back_Query, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.QM_Back_Success_Queue, 0) when 0 Then Convert(nvarchar(10),QM.QM_Back_Success_Queue) ELSE CASE WHEN Convert(nvarchar(10),O.QM_Back_Success_Queue) =  Convert(nvarchar(10),QM.QM_Back_Success_Queue) THEN Convert(nvarchar(10),O.QM_Back_Success_Queue) ELSE Convert(nvarchar(10),O.QM_Back_Success_Queue) + ' -> ' + Convert(nvarchar(10),QM.QM_Back_Success_Queue) END END ELSE Convert(nvarchar(10),QM.QM_Back_Success_Queue)  END QM_Back_Success_Queue, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.QM_Back_Fail_Queue, 0) when 0 Then Convert(nvarchar(10),QM.QM_Back_Fail_Queue) ELSE CASE WHEN Convert(nvarchar(10),O.QM_Back_Fail_Queue) =  Convert(nvarchar(10),QM.QM_Back_Fail_Queue) THEN Convert(nvarchar(10),O.QM_Back_Fail_Queue) ELSE Convert(nvarchar(10),O.QM_Back_Fail_Queue) + ' -> ' + Convert(nvarchar(10),QM.QM_Back_Fail_Queue) END END ELSE Convert(nvarchar(10),QM.QM_Back_Fail_Queue)  END QM_Back_Fail_Queue, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN  CASE  ISNULL(O.QM_Process_Button_Enabled_YN, 'NullVal') when 'NullVal' Then QM.QM_Process_Button_Enabled_YN ELSE CASE WHEN LTRIM(RTRIM(O.QM_Process_Button_Enabled_YN)) =  LTRIM(RTRIM(QM.QM_Process_Button_Enabled_YN)) THEN O.QM_Process_Button_Enabled_YN ELSE O.QM_Process_Button_Enabled_YN + ' -> ' + QM.QM_Process_Button_Enabled_YN END End ELSE QM.QM_Process_Button_Enabled_YN  END QM_Process_Button_Enabled_YN, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE  ISNULL(O.QM_Back_Button_Enabled_YN, 'NullVal') when 'NullVal' Then QM.QM_Back_Button_Enabled_YN ELSE CASE WHEN LTRIM(RTRIM(O.QM_Back_Button_Enabled_YN)) =  LTRIM(RTRIM(QM.QM_Back_Button_Enabled_YN)) THEN O.QM_Back_Button_Enabled_YN ELSE O.QM_Back_Button_Enabled_YN + ' -> ' + QM.QM_Back_Button_Enabled_YN END END ELSE QM.QM_Back_Button_Enabled_YN  END QM_Back_Button_Enabled_YN, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE ISNULL(O.QM_SPDataBase_Name, 'NullVal') when 'NullVal' Then QM.QM_SPDataBase_Name ELSE CASE WHEN LTRIM(RTRIM(O.QM_SPDataBase_Name)) =  LTRIM(RTRIM(QM.QM_SPDataBase_Name)) THEN O.QM_SPDataBase_Name ELSE O.QM_SPDataBase_Name + ' -> ' + QM.QM_SPDataBase_Name END END ELSE QM.QM_SPDataBase_Name  END QM_SPDataBase_Name, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE ISNULL(O.QM_Select_Multiple_Tokens, 'NullVal') when 'NullVal' Then QM.QM_Select_Multiple_Tokens ELSE CASE WHEN LTRIM(RTRIM(O.QM_Select_Multiple_Tokens)) =  LTRIM(RTRIM(QM.QM_Select_Multiple_Tokens)) THEN O.QM_Select_Multiple_Tokens ELSE O.QM_Select_Multiple_Tokens + ' -> ' + QM.QM_Select_Multiple_Tokens END END ELSE QM.QM_Select_Multiple_Tokens  END QM_Select_Multiple_Tokens, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE ISNULL(O.QM_Accept_Document_Changes, 'NullVal') when 'NullVal' Then QM.QM_Accept_Document_Changes ELSE CASE WHEN LTRIM(RTRIM(O.QM_Accept_Document_Changes)) =  LTRIM(RTRIM(QM.QM_Accept_Document_Changes)) THEN O.QM_Accept_Document_Changes ELSE O.QM_Accept_Document_Changes + ' -> ' + QM.QM_Accept_Document_Changes END END ELSE QM.QM_Accept_Document_Changes  END QM_Accept_Document_Changes, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE ISNULL(O.QM_Auto_Docgen_YN, 'NullVal') when 'NullVal' Then QM.QM_Auto_Docgen_YN ELSE CASE WHEN LTRIM(RTRIM(O.QM_Auto_Docgen_YN)) =  LTRIM(RTRIM(QM.QM_Auto_Docgen_YN)) THEN O.QM_Auto_Docgen_YN ELSE O.QM_Auto_Docgen_YN + ' -> ' + QM.QM_Auto_Docgen_YN END END ELSE QM.QM_Auto_Docgen_YN  END QM_Auto_Docgen_YN, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE ISNULL(O.QM_Priority, 0) when 0 Then Convert(nvarchar(10),QM.QM_Priority) ELSE  CASE WHEN Convert(nvarchar(10),O.QM_Priority) =  Convert(nvarchar(10),QM.QM_Priority) THEN Convert(nvarchar(10),O.QM_Priority) ELSE Convert(nvarchar(10),O.QM_Priority) + ' -> ' + Convert(nvarchar(10),QM.QM_Priority) END END ELSE Convert(nvarchar(10),QM.QM_Priority)  END QM_Priority, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE ISNULL(O.QM_Default_Queue_Type, 'NullVal') when 'NullVal' Then QM.QM_Default_Queue_Type ELSE CASE WHEN LTRIM(RTRIM(O.QM_Default_Queue_Type)) =  LTRIM(RTRIM(QM.QM_Default_Queue_Type)) THEN O.QM_Default_Queue_Type ELSE O.QM_Default_Queue_Type + ' -> ' + QM.QM_Default_Queue_Type END END ELSE QM.QM_Default_Queue_Type  END QM_Default_Queue_Type, ");
                // This column is returned under the alias Time_Min rather than its own column
                // name, so readers of the table must use that alias.
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE ISNULL(O.QM_TimeOut_Min, 0) when 0 Then Convert(nvarchar(10),QM.QM_TimeOut_Min) ELSE  CASE WHEN Convert(nvarchar(10),O.QM_TimeOut_Min) =  Convert(nvarchar(10),QM.QM_TimeOut_Min) THEN Convert(nvarchar(10),O.QM_TimeOut_Min)  ELSE Convert(nvarchar(10),O.QM_TimeOut_Min) + ' -> ' + Convert(nvarchar(10),QM.QM_TimeOut_Min)  END END ELSE Convert(nvarchar(10),QM.QM_TimeOut_Min)  END Time_Min , ");
                // Both colour columns are taken from the checker row (QM here is
                // QueueMaster_Checker) with no comparison. The colour update methods above write
                // QueueMaster instead.
                SQL.AppendLine(" QM.QM_Int as Queue_Colour, ");
                SQL.AppendLine(" QM.QM_Text as Queue_Forecolor, ");
                SQL.AppendLine(" CASE QM.QM_Action WHEN 'Update' THEN CASE ISNULL(O.QM_DisplayOnDashboard, 'NullVal') when 'NullVal' Then QM.QM_DisplayOnDashboard ELSE  CASE WHEN LTRIM(RTRIM(O.QM_DisplayOnDashboard)) =  LTRIM(RTRIM(QM.QM_DisplayOnDashboard)) THEN O.QM_DisplayOnDashboard ELSE O.QM_DisplayOnDashboard + ' -> ' + QM.QM_DisplayOnDashboard END END ELSE QM.QM_DisplayOnDashboard  END QM_DisplayOnDashboard ");
                // These verification, rejection, deletion and request columns pass through
                // unchanged, so callers can see each row's checker state and who acted on it.
                SQL.AppendLine(" , QM_VerifiedYN,");
                SQL.AppendLine("   QM_RejectedYN,");
                SQL.AppendLine("   QM_DeletedYN,");
                SQL.AppendLine("   QM_Verified_At,");
                SQL.AppendLine("   QM_Verified_By,");
                SQL.AppendLine("   QM_Rejected_At,");
                SQL.AppendLine("   QM_Rejected_By,");
                SQL.AppendLine("   QM_Deleted_At,");
                SQL.AppendLine("   QM_Deleted_By, ");
                SQL.AppendLine("   QM_Action ,");
                SQL.AppendLine("   QM_Requested_By,");
                SQL.AppendLine("   QM_Checker_ID ");
                // In this query the alias QM names the checker table and O names the live
                // QueueMaster table.
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster_Checker QM ").Append(DB_Com_Methods.WNLC());
                // The LEFT JOIN keeps checker rows that have no live queue yet, such as new-queue
                // requests. Their O columns are then NULL, and the CASE expressions fall back to
                // the requested values.
                SQL.AppendLine(" LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster O WITH(NOLOCK) ON QM.QM_ID = O.QM_ID ");
                // Workflow_Type_Master is joined by the WHERE condition below, so this is an inner
                // join. Checker rows whose workflow type has no WTM row are dropped.
                SQL.AppendLine("     ," + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master WTM  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("WHERE 1=1");
                SQL.AppendLine("         AND QM.QM_Workflow_Type_ID = WTM.WTM_ID ");
                // The workflow type is compared as a quoted string literal after passing through
                // gFixSQLString.
                SQL.AppendLine("  And QM.QM_Workflow_Type_ID='" + Core_String.gFixSQLString(intWFTypeID) + "' ");
                // When the name is null or empty, the name filter is skipped, and every queue of
                // the workflow type is returned.
                if (!string.IsNullOrEmpty(I_QueueNm))
                    SQL.AppendLine("  And QM.QM_Name='" + Core_String.gFixSQLString(I_QueueNm) + "' ");
                // The comparison is ordinal and case-sensitive. "Checker" selects requests that
                // are still pending, and "Viewer" selects requests already verified, rejected or
                // deleted. Any other value, including null, adds no status filter, so both kinds
                // are returned.
                if (mode == "Checker")
                {
                    // A NULL QM_RejectedYN is treated the same as 'N', so rows never marked for
                    // rejection still count as pending.
                    SQL.AppendLine(" AND (QM.QM_VerifiedYN = 'N' and (QM.QM_RejectedYN Is NULL Or QM.QM_RejectedYN ='N') )");
                }
                else if(mode == "Viewer")
                {
                    SQL.AppendLine(" AND (QM.QM_VerifiedYN = 'Y' Or QM.QM_RejectedYN = 'Y' Or QM.QM_DeletedYN = 'Y' ) ");
                }
                // Sorting by the checker row's requested name means an "old -> new" display value
                // does not affect the order.
                SQL.AppendLine("  ORDER BY QM.QM_Name ASC");
                dt = oConn.GetDataTable(SQL.ToString());

                // No matching rows gives null rather than an empty table.
                if (dt.Rows.Count > 0)
                    return dt;
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The shared fields are reset even when the query throws, so the next call starts
                // with a new accessor.
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Adds a pending 'Insert' request for a new queue to QueueMaster_Checker and returns the
        /// result of ExecuteSQL. The row is created unverified, so it waits for a checker action.
        /// </summary>
        internal bool DB_SaveQueueName_Checker(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, string Login,string QueueCode)
        {
            try
            {
                IDbDataParameter[] paramCol = new IDbDataParameter[8];
                // As in the fill method, this line throws when no WCF operation context is
                // present.
                RemoteEndpointMessageProperty clientEndpoint = OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The thirteen columns named here must stay in the same order as the thirteen
                // values appended below. In order, the values are name, NULL alias code, NULL
                // product ID, 'Public' permission, workflow type, code, empty QM_Id, 'N' verified
                // flag, three empty user fields, the 'Insert' action and the requesting login.
                SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster_Checker  ").Append(DB_Com_Methods.WRLC()).Append("(QM_Name,Scheme_Alias_Code,QM_Product_Id, QM_Permission");
                SQL.AppendLine(" ,QM_Workflow_Type_ID , QM_Code ");
                SQL.AppendLine(",   QM_Id");
                SQL.AppendLine(" ,  QM_VerifiedYN");
                SQL.AppendLine(" ,  QM_Verified_By");
                SQL.AppendLine(" ,  QM_Rejected_By");
                SQL.AppendLine(" ,  QM_Deleted_By");
                SQL.AppendLine(" ,  QM_Action ");
                SQL.AppendLine(" ,  QM_Requested_By  )");
                SQL.AppendLine(" Values('" + Core_String.gFixSQLString(I_StrQueueName) + "' ");
                SQL.AppendLine(" ,NULL,NULL, 'Public'");
                // The workflow type is an int, formatted with ToString and written as a quoted
                // literal. This matches the string comparison that the fill query's workflow
                // filter uses.
                SQL.AppendLine(" ,'" + intWFTypeId.ToString() + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(QueueCode) + "'");
                SQL.AppendLine(",'' ");
                // QM_VerifiedYN 'N' is half of what the fill method's "Checker" mode looks for.
                // The other half is QM_RejectedYN being NULL or 'N', and that column is not
                // supplied by this insert.
                SQL.AppendLine(",  'N' ");
                SQL.AppendLine(" ,''");
                SQL.AppendLine(" ,''");
                SQL.AppendLine(" ,''");
                // Only 'Update' rows get the "old -> new" columns in the fill query, so this
                // request lists its own values unchanged.
                SQL.AppendLine(",  'Insert' ");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(Login) + "'");
                SQL.AppendLine("  )   ");
                // Returns the ExecuteSQL result unchanged, true or false.
                if (oConn.ExecuteSQL(SQL.ToString()))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The shared builder and accessor are cleared after the insert, whether it
                // succeeded or threw.
                oConn = null;
                SQL = null;
            }
        }
    }
}
