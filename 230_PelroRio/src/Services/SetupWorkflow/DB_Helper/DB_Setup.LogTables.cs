/*
 * Reads the audit rows of one record from a log table in the common database and returns them as a
 * DataSet with one DataTable. get_DB_Log_tables picks a fixed query by the exact pair of table
 * name and id column. Each fixed query returns the audit columns, the record's own columns, and
 * subqueries that turn stored ids into names from other tables. Other pairs, except those
 * involving Workflow_Entity_Mapping_Log or WEM_ID, fall to a generic SELECT * with bracket-quoted
 * names. Every query escapes the id with EscapeSqlLiteral and sorts by Audit_id descending.
 * Failures surface as FaultException, and the shared oConn and strSQl fields are cleared
 * afterwards.
 */
using System;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;


namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    partial class DB_Setup
    {
        /// <summary>
        /// Returns null when no branch matches. That happens when tableName is
        /// Workflow_Entity_Mapping_Log with a header other than WEM_ID, or when tableIdHeader is
        /// WEM_ID with any other table name. For example, ("Workflow_Entity_Mapping_Log", "ID")
        /// fails the WEM branch and also fails the fallback test, so nothing is queried. Callers
        /// must therefore handle a null DataSet.
        /// </summary>
        internal DataSet get_DB_Log_tables(string tableName, string tableIdHeader, string selectedId)
        {

            // Stays null unless a branch runs, so the null return described above comes straight
            // from this initial value.
            DataSet oDS_master = null;
            DataTable oDT = null;


            // Neither tableName nor tableIdHeader may be null. Every path calls Equals on
            // tableName first and then on tableIdHeader before any query is built. A null
            // therefore raises NullReferenceException, which the catch below turns into a
            // FaultException.
            try
            {
                // string.Equals here is ordinal and case-sensitive, and both parts of the pair
                // must match. A call with "column_user_group_log", or with the right table but a
                // header such as "cug_id", skips this branch and lands in the generic SELECT *
                // branch at the end.
                if (tableName.Equals("Column_User_Group_Log") && tableIdHeader.Equals("CUG_ID"))
                {
                    oDS_master = new DataSet();
                    oDT = new DataTable();


                    // Each branch fetches its own accessor from the factory and stores it in the
                    // instance field. The finally block clears that field, so no accessor is kept
                    // between calls.
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    strSQl.Append(" SELECT  Audit_id,Sequence_No,IUD_Type,Old_New_Audit,Audited_By,Audited_At,Audit_ip, CUG_ID, ");
                    // Each TOP 1 subquery puts a readable value beside a raw foreign key. Here the
                    // stored CUG_Column_ID is shown as the WBM_Blotter_Header of the matching
                    // Workflow_Blotter_Metadata_Log row.
                    strSQl.Append("  ( SELECT TOP 1 WBM_Blotter_Header FROM Workflow_Blotter_Metadata_Log WITH (NOLOCK) WHERE WBM_Id = CUG_Column_ID	) AS WBM_Blotter_Header, ");
                    strSQl.Append(" CUG_Group_ID,CUG_Created_At,CUG_Created_By ");
                    // The source is a three-part name with an empty schema part (database..table),
                    // so the table is read from the database named by CommonDBName. The text from
                    // DB_Com_Methods.WNLC() is concatenated directly onto tableName in this form.
                    strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName + DB_Com_Methods.WNLC()).Append(" ");
                    // The id is always sent as a quoted string literal after EscapeSqlLiteral
                    // doubles any quotes, so an id of 1'2 becomes '1''2'. A null id appends
                    // nothing and yields CUG_ID=''.
                    strSQl.Append(" WHERE CUG_ID='").Append(EscapeSqlLiteral(selectedId)).Append("'");
                    // Rows come out with the highest Audit_id first; every branch uses the same
                    // ordering.
                    strSQl.Append(" ORDER BY Audit_id DESC ");

                    // The table returned by GetDataTable becomes the only table of the new
                    // DataSet, so callers read it as Tables[0].
                    oDT = this.oConn.GetDataTable(strSQl.ToString());
                    oDS_master.Tables.Add(oDT);
                }
                else if (tableName.Equals("First_Access_Control_Log") && tableIdHeader.Equals("FAC_ID"))
                {
                    oDS_master = new DataSet();
                    oDT = new DataTable();
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    // The audit columns are qualified with the alias facl, which is given to the
                    // log table in the FROM clause. The Access_type_Log subquery uses the same
                    // alias to refer to the outer row.
                    strSQl.Append("SELECT  facl.Audit_id,facl.Sequence_No	,facl.IUD_Type	,facl.Old_New_Audit	,facl.Audited_By	,facl.Audited_At	,facl.Audit_ip	,FAC_id ");
                    // The workflow type id is replaced by its WTM_Title from
                    // Workflow_Type_Master_Log, although the output column is labelled
                    // FAC_WTM_Code.
                    strSQl.Append(" ,(SELECT TOP 1 WTM_Title FROM Workflow_Type_Master_Log WITH (NOLOCK) WHERE WTM_ID = FAC_WTM_ID) AS FAC_WTM_Code ");
                    strSQl.Append(" ,FAC_Login_Group  ");
                    strSQl.Append(" ,( SELECT TOP 1 AT_Code FROM Access_type_Log WITH (NOLOCK) WHERE AT_id = facl.FAC_ACcess_type_id	) AS FAC_Access_Type_Code ");
                    strSQl.Append(" ,FAC_Created_At	,FAC_Created_By	,FAC_Misc1	,FAC_Misc2	,FAC_Misc3	,FAC_Misc4	,	FAC_Misc2_int	,FAC_Misc3_int	,FAC_Misc4_int	,FAC_View ");
                    // In the branches with an alias, the text from WNLC() follows the alias rather
                    // than the table name.
                    strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName).Append(" facl " + DB_Com_Methods.WNLC()).Append(" ");
                    strSQl.Append(" WHERE FAC_ID='").Append(EscapeSqlLiteral(selectedId)).Append("'");
                    strSQl.Append(" ORDER BY facl.Audit_id DESC ");

                    oDT = this.oConn.GetDataTable(strSQl.ToString());
                    oDS_master.Tables.Add(oDT);
                }
                else if (tableName.Equals("Queue_Background_Actions_Log") && tableIdHeader.Equals("QBA_ID"))
                {
                    oDS_master = new DataSet();
                    oDT = new DataTable();

                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    // Two lookups follow: the button id is shown as its WB_Caption and the queue
                    // id as its QM_Name.
                    strSQl.Append(" SELECT qbal.Audit_id ,qbal.Sequence_No,qbal.IUD_Type,qbal.Old_New_Audit,qbal.Audited_By,qbal.Audited_At,qbal.Audit_ip,qbal.QBA_ID");
                    strSQl.Append(" ,( SELECT TOP 1 WB_Caption FROM workflow_buttons_Log WITH (NOLOCK) WHERE wb_id = qba_wb_id	) AS QBA_WB_Caption ");
                    strSQl.Append(" ,( SELECT TOP 1 QM_Name FROM QueueMaster_Log WITH (NOLOCK) WHERE qm_id = qba_qm_id	) AS QBA_QM_NAME ");
                    strSQl.Append(" ,qbal.QBA_Execution_constraint,qbal.QBA_Execution_Priority,qbal.QBA_Created_at,qbal.QBA_Created_by ");
                    strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName).Append(" qbal " + DB_Com_Methods.WNLC()).Append(" ");
                    strSQl.Append(" WHERE QBA_ID='").Append(EscapeSqlLiteral(selectedId)).Append("'");
                    strSQl.Append(" ORDER BY qbal.Audit_id DESC");

                    oDT = this.oConn.GetDataTable(strSQl.ToString());
                    oDS_master.Tables.Add(oDT);

                }
                else if (tableName.Equals("Queue_Button_Mapping_Log") && tableIdHeader.Equals("QBM_ID"))
                {
                    oDS_master = new DataSet();
                    oDT = new DataTable();

                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    strSQl.Append(" SELECT Audit_id,Sequence_No,IUD_Type,Old_New_Audit,Audited_By,Audited_At,Audit_ip,QBM_ID ");
                    strSQl.Append("  ,( SELECT TOP 1 QM_Name FROM QueueMaster_Log WITH (NOLOCK) WHERE qm_id = QBM_QM_ID	) AS QBM_QM_Name ");
                    strSQl.Append("  ,( SELECT TOP 1 WB_Caption FROM workflow_buttons_Log WITH (NOLOCK) WHERE wb_id = QBM_WB_ID	) AS QBM_WB_Caption ");
                    strSQl.Append(" ,QBM_Enabled_YN,QBM_Created_At, ");
                    // QBM_Success_Queue_ID and QBM_Fail_Queue_ID are returned as raw ids. This
                    // differs from the queue and button ids above, which are resolved to names.
                    strSQl.Append(" QBM_Created_By,QBM_Updated_At,QBM_Updated_By,QBM_Modified_At,QBM_Modified_By,QBM_Success_Queue_ID,QBM_Fail_Queue_ID,QBM_SP, ");
                    strSQl.Append(" QBM_Text1,QBM_Text2,QBM_Text3 ");
                    // The alias qbal is reused here for Queue_Button_Mapping_Log. None of this
                    // branch's columns are qualified with it, so it only names the table.
                    strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName).Append(" qbal " + DB_Com_Methods.WNLC()).Append(" ");
                    strSQl.Append(" WHERE QBM_ID='").Append(EscapeSqlLiteral(selectedId)).Append("'");
                    strSQl.Append(" ORDER BY Audit_id DESC ");

                    oDT = this.oConn.GetDataTable(strSQl.ToString());
                    oDS_master.Tables.Add(oDT);

                }
                else if (tableName.Equals("Queue_User_Group_Log") && tableIdHeader.Equals("QUG_ID"))
                {
                    oDS_master = new DataSet();
                    oDT = new DataTable();

                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    strSQl.Append(" SELECT Audit_id,Sequence_No,IUD_Type,Old_New_Audit,Audited_By,Audited_At,Audit_ip,QUG_ID ");
                    // The queue id is shown as QM_Name, while QUG_Group_ID is returned as stored.
                    strSQl.Append(" ,( SELECT TOP 1 QM_Name FROM QueueMaster_Log WITH (NOLOCK) WHERE qm_id = QUG_Queue_ID	) AS QUG_Queue_Name ");
                    strSQl.Append(" ,QUG_Group_ID,QUG_Created_At,QUG_Created_By ");
                    strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName + DB_Com_Methods.WNLC()).Append(" ");
                    strSQl.Append(" WHERE QUG_ID='").Append(EscapeSqlLiteral(selectedId)).Append("'");
                    strSQl.Append(" ORDER BY Audit_id DESC ");

                    oDT = this.oConn.GetDataTable(strSQl.ToString());
                    oDS_master.Tables.Add(oDT);
                }


                else if (tableName.Equals("Workflow_Blotter_Metadata_Log") && tableIdHeader.Equals("WBM_ID"))
                {
                    oDS_master = new DataSet();
                    oDT = new DataTable();

                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    strSQl.Append(" SELECT Audit_id,Sequence_No,IUD_Type,Old_New_Audit,Audited_By,Audited_At,Audit_ip, ");
                    // The workflow type id is shown as its title under the name WBM_WTM_Name, and
                    // all other metadata columns are returned unchanged.
                    strSQl.Append(" WBM_Id, ( SELECT TOP 1 WTM_Title FROM Workflow_Type_Master_Log WITH (NOLOCK) WHERE WTM_ID = WBM_WTM_Id	) AS WBM_WTM_Name, ");
                    strSQl.Append(" WBM_Workflow_SubType,WBM_Target_Database,WBM_Target_Table,WBM_Target_Value,WBM_Blotter_Header, ");
                    strSQl.Append(" WBM_Column_Data_Type,WBM_Format_Type,WBM_Sequence,WBM_UseForFilter,WBM_Common_Data_field,WBM_Active_YN, ");
                    strSQl.Append(" WBM_Misc1,WBM_Misc2,WBM_Misc3,WBM_Misc4,WBM_Misc5,WBM_Created_By,WBM_Created_At,WBM_Updated_By,WBM_Updated_At,WBM_Size ");
                    strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName + DB_Com_Methods.WNLC()).Append(" ");
                    strSQl.Append(" WHERE WBM_Id='").Append(EscapeSqlLiteral(selectedId)).Append("'");
                    strSQl.Append(" ORDER BY Audit_id DESC ");

                    oDT = this.oConn.GetDataTable(strSQl.ToString());
                    oDS_master.Tables.Add(oDT);

                }


                else if (tableName.Equals("Workflow_Button_User_Group_Map_Log") && tableIdHeader.Equals("BUG_ID"))
                {
                    oDS_master = new DataSet();
                    oDT = new DataTable();

                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    strSQl.Append(" SELECT Audit_id,Sequence_No,IUD_Type,Old_New_Audit,Audited_By,Audited_At,Audit_ip, BUG_ID, ");
                    strSQl.Append(" ( SELECT TOP 1 WB_Caption FROM workflow_buttons_Log WITH (NOLOCK) WHERE wb_id = BUG_Button_ID	) AS BUG_Button_Caption, ");
                    strSQl.Append(" BUG_Group_ID,BUG_Created_At,BUG_Created_By, ");
                    strSQl.Append(" BUG_Misc1,BUG_Misc2,BUG_Misc3,BUG_Misc4_Int,BUG_Misc5_Int ");
                    strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName + DB_Com_Methods.WNLC()).Append(" ");
                    strSQl.Append(" WHERE BUG_ID='").Append(EscapeSqlLiteral(selectedId)).Append("'");
                    strSQl.Append(" ORDER BY Audit_id DESC ");

                    oDT = this.oConn.GetDataTable(strSQl.ToString());
                    oDS_master.Tables.Add(oDT);
                }

                else if (tableName.Equals("Workflow_Buttons_Log") && tableIdHeader.Equals("WB_ID"))
                {
                    oDS_master = new DataSet();
                    oDT = new DataTable();



                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    strSQl.Append(" SELECT Audit_id,Sequence_No,IUD_Type,Old_New_Audit,Audited_By,Audited_At,Audit_ip, ");
                    strSQl.Append(" WB_ID,WB_Caption,WB_Process_SP_Name, ");
                    // The same QueueMaster_Log lookup runs twice, once for the success queue and
                    // once for the fail queue, giving two separately named columns.
                    strSQl.Append("  ( SELECT TOP 1 QM_Name FROM QueueMaster_Log WITH (NOLOCK) WHERE qm_id = WB_Process_Success_Queue_ID	) AS WB_Process_Success_Queue_Name, ");
                    strSQl.Append("  ( SELECT TOP 1 QM_Name FROM QueueMaster_Log WITH (NOLOCK) WHERE qm_id = WB_Process_Fail_Queue_ID	) AS WB_Process_Fail_Queue_Name, ");
                    strSQl.Append(" WB_Active_YN,WB_Created_At,WB_Created_By,WB_Modified_At,WB_Modified_By,WB_Workflow_Type_ID,WB_Workflow_Type_Code, ");
                    strSQl.Append(" WB_Display_Priority,WB_Enable_YN,WB_Color_YN,WB_Visible_YN,WB_execution_object_type,WB_execution_object_subtype, ");
                    strSQl.Append(" WB_execution_object_type_Sec,WB_execution_object_subtype_Sec,WB_SubType,WB_Remark1,WB_Remark2,WB_Remark3, ");
                    strSQl.Append(" WB_Remark4,WB_Remark5,WB_Misc1,WB_Misc2,WB_Misc3,WB_Misc4,WB_Misc5,WB_Display_PopUp_YN,WB_PopUpMessage,WB_Condition, ");
                    strSQl.Append(" WB_EditUCPColumns,WB_UDFCondition,WB_UDFConditionRemark ");
                    strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName + DB_Com_Methods.WNLC()).Append(" ");
                    strSQl.Append(" WHERE WB_ID='").Append(EscapeSqlLiteral(selectedId)).Append("'");
                    strSQl.Append(" ORDER BY Audit_id DESC ");

                    oDT = this.oConn.GetDataTable(strSQl.ToString());
                    oDS_master.Tables.Add(oDT);
                }

                else if (tableName.Equals("Workflow_Entity_Mapping_Log") && tableIdHeader.Equals("WEM_ID"))
                {
                    oDS_master = new DataSet();
                    oDT = new DataTable();

                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    strSQl.Append(" SELECT Audit_id,Sequence_No,IUD_Type,Old_New_Audit, Audited_By,Audited_At,Audit_ip,WEM_ID, ");
                    strSQl.Append(" ( SELECT TOP 1 WTM_Title FROM Workflow_Type_Master_Log WITH (NOLOCK) WHERE WTM_ID = WEM_WTM_ID	) AS WBM_WTM_Name, ");
                    // This lookup reads Entity_Master rather than a _Log table, so the entity code
                    // shown comes from that table.
                    strSQl.Append(" ( SELECT TOP 1 entity_code FROM Entity_Master WITH (NOLOCK) WHERE entity_id = WEM_Entity_ID	) AS WEM_Entity_Code, ");
                    strSQl.Append("  WEM_Display_Priority,Created_At,Created_By,Updated_At,Updated_By  ");
                    strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName + DB_Com_Methods.WNLC()).Append(" ");
                    strSQl.Append(" WHERE WEM_ID='").Append(EscapeSqlLiteral(selectedId)).Append("'");
                    strSQl.Append(" ORDER BY Audit_id DESC ");

                    oDT = this.oConn.GetDataTable(strSQl.ToString());
                    oDS_master.Tables.Add(oDT);
                }

                else if (tableName.Equals("Workflow_Usergroup_Map_Log") && tableIdHeader.Equals("ID"))
                {
                    oDS_master = new DataSet();
                    oDT = new DataTable();

                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    // This table's id column is named just ID, so the pair must be
                    // ("Workflow_Usergroup_Map_Log", "ID"). The workflow title is derived from
                    // WorkflowID, while WorkflowCode is returned as stored.
                    strSQl.Append(" SELECT  Audit_id,Sequence_No,IUD_Type,Old_New_Audit,Audited_By,Audited_At,Audit_ip,ID, ");
                    strSQl.Append(" ( SELECT TOP 1 WTM_Title FROM Workflow_Type_Master_Log WITH (NOLOCK) WHERE WTM_ID = WorkflowID	) AS Workflow_Title, ");
                    strSQl.Append(" Usergrp,UserID,CreatedAt,CreatedBy,WorkflowCode ");
                    strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName + DB_Com_Methods.WNLC()).Append(" ");
                    strSQl.Append(" WHERE ID='").Append(EscapeSqlLiteral(selectedId)).Append("'");
                    strSQl.Append(" ORDER BY Audit_id DESC ");

                    oDT = this.oConn.GetDataTable(strSQl.ToString());
                    oDS_master.Tables.Add(oDT);

                }


                else if (tableName.Equals("Template_Workflow_Map_Log") && tableIdHeader.Equals("WT_ID"))
                {
                    oDS_master = new DataSet();
                    oDT = new DataTable();

                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    strSQl.Append(" SELECT Audit_id,Sequence_No,IUD_Type,Old_New_Audit,Audited_By,Audited_At,Audit_ip,WT_ID, ");
                    // The template id is shown as the Template_Name from Template_Master.
                    strSQl.Append(" (SELECT Template_Name FROM Template_Master WITH (NOLOCK) WHERE Template_Id= WT_Template_ID) AS WT_Template_Name, ");
                    strSQl.Append(" WT_Workflow_Type_ID,WT_Workflow_Name,WT_Active_YN,WT_Created_At,WT_Created_By,WT_Hedging_Type ");
                    strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(tableName + DB_Com_Methods.WNLC()).Append(" ");
                    strSQl.Append(" WHERE WT_ID='").Append(EscapeSqlLiteral(selectedId)).Append("'");
                    strSQl.Append(" ORDER BY Audit_id DESC ");

                    oDT = this.oConn.GetDataTable(strSQl.ToString());
                    oDS_master.Tables.Add(oDT);
                }
                else if (!tableName.Equals("Workflow_Entity_Mapping_Log") && !tableIdHeader.Equals("WEM_ID"))
                {
                    // This is the generic fallback for every other pair except those containing
                    // Workflow_Entity_Mapping_Log or WEM_ID. For example,
                    // ("Queue_Button_Mapping_Log", "QBM_Id") differs from a named branch only in
                    // case and is handled here.
                    oDS_master = new DataSet();
                    oDT = new DataTable();

                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    strSQl = new StringBuilder();
                    // Returns every column of the table, so the columns the caller sees follow the
                    // table's own schema rather than a fixed list.
                    strSQl.Append("SELECT * ");
                    // Both names come from the caller, so they are bracket-quoted to stay single
                    // identifiers. Here the WITH (NOLOCK) hint is written inline instead of
                    // appending DB_Com_Methods.WNLC().
                    strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..").Append(QuoteSqlIdentifier(tableName) + "  WITH (NOLOCK)");
                    strSQl.Append(" WHERE ").Append(QuoteSqlIdentifier(tableIdHeader)).Append(" ='").Append(EscapeSqlLiteral(selectedId)).Append("'");
                    // The table must have an Audit_id column. Otherwise SQL Server rejects the
                    // query, and the error reaches the caller as a FaultException.
                    strSQl.Append(" ORDER BY Audit_id DESC ");

                    // Even for an id with no audit rows, the DataSet still gets a table, simply
                    // with no rows.
                    oDT = this.oConn.GetDataTable(strSQl.ToString());
                    oDS_master.Tables.Add(oDT);
                }

            }
            catch (Exception ex)
            {

                // GetBaseException walks InnerException down to the innermost exception, so the
                // fault carries the root message, such as the SQL Server error text. The original
                // exception type and stack trace are not passed on.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {

                // Runs on success and failure alike, clearing the fields set in the branches. The
                // DataSet already holds its table, so the result is unaffected.
                oConn = null;
                strSQl = null;
            }


            // Reached only when no exception was thrown. The value is the filled DataSet, or null
            // when no branch matched.
            return oDS_master;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one T-SQL string literal. For
        /// example, O'Brien becomes O''Brien. Null passes through as null.
        /// </summary>
        /// <summary>
        /// Wraps a name in brackets and doubles any closing bracket, so a]b becomes [a]]b]. This
        /// keeps the whole name a single identifier. Null passes through as null, and the caller
        /// then appends nothing.
        /// </summary>
        private static string QuoteSqlIdentifier(string name)
        {
            // In get_DB_Log_tables a null name never reaches this method. tableName.Equals and
            // tableIdHeader.Equals have already thrown before the generic branch is reached.
            return name == null ? null : "[" + name.Replace("]", "]]") + "]";
        }
    }
}
