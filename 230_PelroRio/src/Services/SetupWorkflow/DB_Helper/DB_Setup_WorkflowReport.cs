/*
 * Reads workflow setup metadata from SQL Server for report screens. Each listing method returns
 * one page of a metadata table, most of them joined to Workflow_Type_Master and related tables,
 * and each has a getSetUpReport_RowsCount method that returns the row total a caller needs to size
 * its pager. Further methods fill lookups for entity names, queues and login ids, and one runs a
 * stored procedure for workflow action timestamps. Each method uses an accessor from
 * PELRORIO_DB_FACTORY for DBN.CommonDBName. Builders, accessors and parameter arrays sit in
 * instance fields shared by all methods, so calls on one instance must not overlap.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.Text;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    /// <summary>
    /// This Class contains methods for Setup WorkFlow Report - Workflow side nav
    /// </summary>
    internal class DB_Setup_WorkflowReport
    {
        /// <summary>
        /// Builder used only by getDB_WEM_EntityNames, which clears it again in its finally block.
        /// </summary>
        StringBuilder SQL = null;

        /// <summary>
        /// Query builder shared by the int-paged listing methods and the WTM, QM, WB, WUM and QUG
        /// count methods. Each of them replaces it with a new StringBuilder before appending, so
        /// text from an earlier call never carries over; the count methods leave it set after they
        /// return.
        /// </summary>
        StringBuilder strSQl = null;
        /// <summary>
        /// Accessor used by the int-paged listings, the long overload of getSetup_WBMDtails and
        /// getDB_WEM_EntityNames; each fetches it first and sets it back to null in finally.
        /// </summary>
        IFINIQDBAccess oConn = null;
        /// <summary>
        /// Builder for the long-paged listing methods, the AT, WBM, FAC, QBM, QBA, WEM, CUG and BUG
        /// count methods, and the queue and login lookups.
        /// </summary>
        StringBuilder string_SQL_Query = null;
        /// <summary>
        /// Accessor shared by the count methods, the long-paged listings and the three lookups at
        /// the end. The count methods never clear it, and Get_DB_Rpt_Workflow_Actions_TimeStamp,
        /// Get_DB_Queue_ID_Name_Combo and Get_DB_LoginIds only create one when it is null, so those
        /// three may run on an accessor left here by an earlier count call.
        /// </summary>
        IFINIQDBAccess objConnectionDBAccess = null;
        /// <summary>
        /// Parameter array for the long-paged listings and the stored procedure call. The int-paged
        /// listings declare a local array with the same name, which hides this field inside them.
        /// </summary>
        IDbDataParameter[] param = null;

        /// <summary>
        /// This Method used to give Metadata results for WTM.
        /// </summary>
        /// <param name="pagenumber"></param>
        /// <param name="rowsperpage"></param>
        /// <returns></returns>
        internal DataTable getSetup_WTMDetails(int pagenumber, int rowsperpage)
        {
            // Returns one page of Workflow_Type_Master rows ordered by code then title;
            // getSetUpReport_RowsCountWTM gives the total for the same table. pagenumber counts
            // from 1.
            try
            {
                // The accessor is chosen by DBN.CommonDBName, whereas the table prefix below comes
                // from PELRORIO_DBN.Instance().CommonDBName, a separate source.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Local array of two; it hides the param field, so this method never touches the
                // shared parameter array.
                IDbDataParameter[] param = new IDbDataParameter[2];

                // A new builder per call means no text from an earlier query is reused, even
                // though the field is shared.
                strSQl = new StringBuilder();
                // replace turns every underscore in the title into a space, so a stored title such
                // as Trade_Entry comes back as Trade Entry, still under the column name WTM_Title
                // that callers read.
                strSQl.Append("SELECT WTM_ID,WTM_Code,replace(WTM_Title,'_',' ') WTM_Title,WTM_ActiveYN,WTM_ShowOnDashBoardYN,WTM_Page_Link,WF_Column_Specifier,WTM_Apply_Date_Filter,WTM_Display_seqence,WTM_Super_type,WTM_Created_By,WTM_Created_At,WTM_LastModified_By,WTM_LastModified_At");
                // WITH (NOLOCK) reads without taking shared locks, so a page can include rows from
                // transactions not yet committed. The total from the count query, run as a
                // separate call, can differ from what the pages show if the table changes between
                // the two calls.
                strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ");
                // SQL Server only allows OFFSET/FETCH after an ORDER BY, so this clause must stay
                // ahead of the paging lines; it also fixes which rows land on which page. It has
                // no leading space because the FROM text ends with one.
                strSQl.Append("ORDER BY WTM_Code,WTM_Title");
                // Rows skipped are (pagenumber - 1) * rowsperpage: with pagenumber 3 and
                // rowsperpage 20 the query skips 40 rows, and page 1 skips none. Page 0 or less
                // gives a negative offset, which SQL Server rejects, and that error reaches the
                // caller as a FaultException.
                strSQl.Append(" OFFSET ((@pagenumber - 1)*@rowsperpage) ROWS");
                // The fetch count is written into the text from the int rowsperpage, so it is
                // always plain digits; the @rowsperpage parameter feeds only the OFFSET.
                // Continuing the example, rows 41 to 60 come back. A rowsperpage of 0 or less
                // makes SQL Server reject the FETCH clause.
                strSQl.Append(" FETCH NEXT " + rowsperpage + " ROWS ONLY");

                // Both values go to GetINParameter as strings tagged DbType.Int64; the names must
                // match the @pagenumber and @rowsperpage placeholders in the text.
                param[0] = oConn.GetINParameter("@pagenumber",pagenumber.ToString(), DbType.Int64);
                param[1] = oConn.GetINParameter("@rowsperpage", rowsperpage.ToString(), DbType.Int64);
                return oConn.GetDataTable(strSQl.ToString(),param);
            }
            catch (Exception Ex)
            {
                // GetBaseException follows InnerException down to the innermost exception, and
                // only its message travels in the FaultException sent to the WCF client; the
                // original exception object and its stack trace are not passed on.
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                // The shared accessor and builder are cleared whether the query returned or threw,
                // so the next method cannot pick up this call's objects.
                oConn = null;
                strSQl = null;
            }
        }
        /// <summary>
        /// This Method used to give How many ROws  exists in metadata for 'WTM'.
        /// </summary>
        /// <returns></returns>
        internal long getSetUpReport_RowsCountWTM()
        {
            try
            {
                // The finally block of this method is empty, so objConnectionDBAccess and strSQl
                // keep this call's values afterwards, and a following lookup call reuses that
                // accessor.
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQl = new StringBuilder();
                // COUNT of a column skips NULLs, so only rows with a non-null WTM_Title are
                // counted.
                strSQl.Append("SELECT COUNT(WTM_Title)");
                strSQl.Append(" FROM ").Append("..Workflow_Type_Master  WITH (NOLOCK)");
                // With a total of 45 and 20 rows per page, pages 1 and 2 of getSetup_WTMDetails
                // are full and page 3 returns the last 5 rows.
                return objConnectionDBAccess.ExecuteIntegerScalar(strSQl.ToString());
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
            }
        }


        /// <summary>
        /// This Method used to give Queue Master Metadata
        /// </summary>
        /// <param name="pagenum"></param>
        /// <param name="rowsperpage"></param>
        /// <returns></returns>
        internal DataTable getSetup_QMDetails(int pagenum, int rowsperpage)
        {
            try
            {
                // Returns one page of QueueMaster rows with their workflow title, ordered by title
                // then queue name. QueueMaster is joined twice more, as QMSU and QMFU, to turn
                // Qm_Success_Queue and Qm_Fail_Queue ids into queue names.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[2];

                strSQl = new StringBuilder();
                // The select list is split over four Append calls, and each piece ends with 'QM.'
                // so that the first column name of the next piece completes the qualified name;
                // editing one piece without the other breaks the statement.
                strSQl.Append("SELECT replace(WTM_Title,'_',' ') WTM_Title,QM.QM_ID,QM.QM_Code,QM.QM_Name,QM.QM_Date,QM.QM_Char,QM.QM_Boolean,QM.QM_Int,QM.QM_Text,QM.QM_Priority,QM.QM_Default_Queue_Type,QM.QM_Exceptional_Queue_Type,QM.Scheme_Alias_Code,QM.Qm_Product_Id,QM.Qm_GL_Account_No,QMSU.QM_Name As Qm_Success_Queue,QMFU.QM_Name As Qm_Fail_Queue,QM.Qm_PendingYN,QM.Qm_AutoProcessYN,QM.QM_ProcessQuery,QM.");
                strSQl.Append("QM_Queue_Status,QM.QM_Success_Link_Label,QM.QM_Failure_Link_Label,QM.QM_Permission,QM.QM_PosX,QM.QM_PosY,QM.QM_PrePosX,QM.QM_PrePosY,QM.QM_Workflow_Type_ID,QM.QM_Screen_Caption,QM.QM_Read_Only_YN,QM.QM_Back_Button_Caption,QM.QM_Next_Button_Caption,QM.QM_Back_Query,QM.QM_Back_Success_Queue,QM.QM_Back_Fail_queue,QM.");
                strSQl.Append("QM_process_Button_Enabled_YN,QM.QM_Back_Button_Enabled_YN,QM.QM_Template_ID,QM.QM_Template_Code,QM.QM_SPDatabase_Name,QM.QM_Select_Multiple_Tokens,QM.QM_Accept_Document_Changes,QM.QM_Auto_Docgen_YN,QM.QM_DisplayOnDashboard,QM.QM_Visible_Tabs_Id,QM.QM_Visible_Tabs_Name,QM.QM_Field_Groups,QM.");
                strSQl.Append("QM_Display_YN,QM.QM_Timeout_Min,QM.QM_Updated_By,QM.QM_Updated_At");

                strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster QM WITH (NOLOCK) ");
                // Inner join: a queue whose QM_Workflow_Type_ID matches no Workflow_Type_Master
                // row is left out of the page.
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ON  WTM_ID = QM_Workflow_Type_ID  ");

                // Left outer joins keep a queue even when its success or fail id has no match, and
                // the Qm_Success_Queue or Qm_Fail_Queue output is then NULL. These output columns
                // hold queue names from QMSU and QMFU, not the stored ids.
                strSQl.Append(" left outer JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster QMSU WITH (NOLOCK) ON  QM.Qm_Success_Queue = QMSU.QM_ID  ");
                strSQl.Append(" left outer JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster QMFU WITH (NOLOCK) ON  QM.Qm_Fail_Queue = QMFU.QM_ID  ");

                // Ordering by title then queue name keeps the queues of one workflow together
                // across page boundaries.
                strSQl.Append("ORDER By WTM_Title, QM_Name");

                // Same arithmetic as getSetup_WTMDetails, with @pagenum as the page placeholder:
                // pagenum 2 and rowsperpage 50 skip 50 rows and return rows 51 to 100.
                strSQl.Append(" OFFSET ((@pagenum - 1)*@rowsperpage) ROWS");
                strSQl.Append(" FETCH NEXT " + rowsperpage + " ROWS ONLY");

                param[0] = oConn.GetINParameter("@pagenum", pagenum.ToString(), DbType.Int64);
                param[1] = oConn.GetINParameter("@rowsperpage", rowsperpage.ToString(), DbType.Int64);
                return oConn.GetDataTable(strSQl.ToString(), param);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }
        /// <summary>
        /// This Method used to give How many ROws  exists in metadata for 'QM'.
        /// </summary>
        /// <returns></returns>
        internal long getSetUpReport_RowsCountQM()
        {
            try
            {
                // Joins Workflow_Type_Master and the two QueueMaster aliases on the same keys as
                // getSetup_QMDetails; the left joins keep queues that have no success or fail
                // queue.
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQl = new StringBuilder();
                strSQl.Append("SELECT COUNT(WTM_Title)");
                strSQl.Append(" FROM ").Append("..QueueMaster QM WITH (NOLOCK)");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ON  WTM_ID = QM_Workflow_Type_ID  ");

                strSQl.Append(" left outer JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster QMSU WITH (NOLOCK) ON  QM.Qm_Success_Queue = QMSU.QM_ID  ");
                strSQl.Append(" left outer JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster QMFU WITH (NOLOCK) ON  QM.Qm_Fail_Queue = QMFU.QM_ID  ");
                return objConnectionDBAccess.ExecuteIntegerScalar(strSQl.ToString());
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
            }
        }

        /// <summary>
        /// This Method used to give Workflow Buttons Metadata.
        /// </summary>
        /// <param name="pageno"></param>
        /// <param name="rowsperpage"></param>
        /// <returns></returns>
        internal DataTable getSetup_WBDetails(int pageno, int rowsperpage)
        {
            try
            {
                // Returns one page of Workflow_Buttons with the workflow title, ordered by title,
                // caption and stored procedure name.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[2];

                strSQl = new StringBuilder();
                // WB_Process_Success_Queue_ID and WB_Process_Fail_Queue_ID in the result hold
                // queue names from the QMSU and QMFU joins, not the ids stored on the button, so
                // code reading these columns gets text.
                strSQl.Append("SELECT  replace(WTM_Title,'_',' ') WTM_Title,WB_ID,WB_Caption,WB_Process_SP_Name,QMSU.QM_Name As WB_Process_Success_Queue_ID,QMFU.QM_Name As WB_Process_Fail_Queue_ID,WB_Active_YN,WB_Workflow_Type_ID,WB_Workflow_Type_Code,WB_Display_Priority,WB_Enable_YN,WB_Color_YN,WB_Visible_YN, ");
                strSQl.Append(" WB_execution_object_type,WB_execution_object_subtype,WB_execution_object_type_Sec,WB_execution_object_subtype_Sec,WB_Subtype,WB_Remark1,WB_Remark2,WB_Remark3,WB_Remark4,WB_Remark5,WB_Misc1,WB_Misc2,WB_Misc3,WB_Misc4,WB_Misc5,WB_Display_PopUp_YN,");
                strSQl.Append("WB_PopUpMessage,WB_Condition,WB_EditUCPColumns,WB_UDFCondition,WB_UDFConditionRemark,WB_Created_At,WB_Created_By,WB_Modified_At,WB_Modified_By");

                strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WITH (NOLOCK) ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ON  WTM_ID = WB_Workflow_Type_ID  ");

                // Left joins keep buttons with no matching success or fail queue; the matching
                // name column is then NULL.
                strSQl.Append(" left outer JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster QMSU WITH (NOLOCK) ON QMSU.QM_ID = WB_Process_Success_Queue_ID ");
                strSQl.Append(" left outer JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster QMFU WITH (NOLOCK) ON QMFU.QM_ID = WB_Process_Fail_Queue_ID ");

                strSQl.Append("ORDER By WTM_Title, WB_Caption,WB_Process_SP_Name");

                // Skips (pageno - 1) * rowsperpage rows: pageno 4 with rowsperpage 10 skips 30 and
                // returns rows 31 to 40.
                strSQl.Append(" OFFSET ((@pageno - 1)*@rowsperpage) ROWS");
                strSQl.Append(" FETCH NEXT " + rowsperpage + " ROWS ONLY");
                param[0] = oConn.GetINParameter("@pageno", pageno.ToString(), DbType.Int64);
                param[1] = oConn.GetINParameter("@rowsperpage", rowsperpage.ToString(), DbType.Int64);
                return oConn.GetDataTable(strSQl.ToString(),param);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }
        /// <summary>
        /// This Method used to give How many ROws  exists in metadata for 'Workflow Buttons'.
        /// </summary>
        /// <returns></returns>
        internal long getSetUpReport_RowsCountWB()
        {
            try
            {
                // Same FROM clause and joins as getSetup_WBDetails, including the database prefix,
                // so the total lines up with its pages at the moment of the query.
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQl = new StringBuilder();
                strSQl.Append("SELECT COUNT(WTM_Title)");
                strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons WITH (NOLOCK) ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ON  WTM_ID = WB_Workflow_Type_ID  ");


                strSQl.Append(" left outer JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster QMSU WITH (NOLOCK) ON QMSU.QM_ID = WB_Process_Success_Queue_ID ");
                strSQl.Append(" left outer JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster QMFU WITH (NOLOCK) ON QMFU.QM_ID = WB_Process_Fail_Queue_ID ");

                return objConnectionDBAccess.ExecuteIntegerScalar(strSQl.ToString());
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
            }
        }
        /// <summary>
        /// This Method Used to give Bolotter metadata resullt.
        /// </summary>
        /// <returns></returns>
        internal DataTable getSetup_WBMDtails(int pageno, int rowsperpage)
        {
            try
            {
                // The int overload runs when the caller passes int arguments; the long overload
                // further down runs for long arguments. That one orders by title and subtype only,
                // while this one also sorts by WBM_Target_Database.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[2];

                strSQl = new StringBuilder();
                // Blotter metadata rows carry their workflow title with underscores shown as
                // spaces, as most of the other listings do.
                strSQl.Append("SELECT replace(WTM_Title,'_',' ') WTM_Title, WBM_Id,WBM_WTM_Id,WBM_Workflow_SubType,WBM_Target_Database,WBM_Target_Value,WBM_Blotter_Header,WBM_Column_Data_Type,WBM_Format_Type,WBM_Sequence,WBM_UseForFilter,");
                strSQl.Append("WBM_Common_Data_Field,WBM_Active_YN,WBM_Misc1,WBM_Misc2,WBM_Misc3,WBM_Misc4,WBM_Misc5,WBM_Size,WBM_Created_By,WBM_Created_At,WBM_Updated_By,WBM_Updated_At");

                strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Blotter_Metadata WITH (NOLOCK) ");
                // Inner join on WBM_WTM_Id, so metadata whose workflow id has no
                // Workflow_Type_Master row is not listed.
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ON  WTM_ID = WBM_WTM_Id  ");


                strSQl.Append(" ORDER By WTM_Title, WBM_Workflow_SubType,WBM_Target_Database ");
                strSQl.Append(" OFFSET ((@pageno-1)*@rowsperpage) ROWS ");
                strSQl.Append(" FETCH NEXT " + rowsperpage + " ROWS ONLY ");
                param[0] = oConn.GetINParameter(" @pageno ", pageno.ToString(), DbType.Int64);
                param[1] = oConn.GetINParameter(" @rowsperpage ", rowsperpage.ToString(), DbType.Int64);
                return oConn.GetDataTable(strSQl.ToString(), param);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }
        /// <summary>
        /// This Method used to give Workflow User Group Metadata.
        /// </summary>
        /// <param name="pageno"></param>
        /// <param name="rowsperpage"></param>
        /// <returns></returns>
        internal DataTable getSetup_WUMDetails(int pageno, int rowsperpage)
        {
            try
            {
                // Returns one page of Workflow_Usergroup_Map rows with the workflow title and a
                // user name. The stored Usergrp value is matched to Users.U_Id, and US.Name comes
                // back under the column name Usergrp, so callers see the name where the map holds
                // the id.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[2];

                strSQl = new StringBuilder();
                strSQl.Append("SELECT WTM_Title, ID, WorkflowID, WorkflowCode, US.Name As Usergrp,UserID, CreatedBy,CreatedAt");
                strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Usergroup_Map WITH (NOLOCK) ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ON  WTM_ID = WorkflowID  ");
                // Inner join: a mapping whose Usergrp has no Users row is left out of the page.
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Users US WITH (NOLOCK) ON  US.U_Id = Usergrp  ");

                strSQl.Append("ORDER BY WTM_Title, WorkflowID");
                // Skips (pageno - 1) * rowsperpage rows; page 1 always starts at the first mapping
                // in title order.
                strSQl.Append(" OFFSET ((@pageno - 1)*@rowsperpage) ROWS");
                strSQl.Append(" FETCH NEXT " + rowsperpage + " ROWS ONLY");

                param[0] = oConn.GetINParameter("@pageno", pageno.ToString(), DbType.Int64);
                param[1] = oConn.GetINParameter("@rowsperpage", rowsperpage.ToString(), DbType.Int64);
                return oConn.GetDataTable(strSQl.ToString(), param);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }
        /// <summary>
        /// This Method used to give total rows count of Metadata for Workflow User Group
        /// </summary>
        /// <returns></returns>
        internal long getSetUpReport_RowsCountWUM()
        {
            try
            {
                // Uses the same three tables and joins as getSetup_WUMDetails, including Users, so
                // mappings without a user row are left out of both the total and the pages.
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQl = new StringBuilder();
                strSQl.Append("SELECT COUNT(WTM_Title)");
                strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Usergroup_Map WITH (NOLOCK) ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ON  WTM_ID = WorkflowID  ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Users US WITH (NOLOCK) ON  US.U_Id = Usergrp  ");

                return objConnectionDBAccess.ExecuteIntegerScalar(strSQl.ToString());
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
            }
        }
        /// <summary>
        /// This Method used to give Metadata Resullt for Workflow User Group.
        /// </summary>
        /// <param name="pageno"></param>
        /// <param name="rowsperpage"></param>
        /// <returns></returns>
        internal DataTable getSetup_QUGDetails(int pageno, int rowsperpage)
        {
            try
            {
                // Returns one page of Queue_User_Group rows with queue name and workflow title.
                // The workflow is reached through the queue: Queue_User_Group to QueueMaster by
                // queue id, then QueueMaster to Workflow_Type_Master by its workflow type, so a
                // row with no matching queue or workflow is dropped.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[2];

                strSQl = new StringBuilder();
                strSQl.Append(" SELECT  WTM_Title, QM_Name, QUG_ID, QUG_Queue_ID,QUG_Group_ID,QUG_Created_At,QUG_Created_By ");
                strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_User_Group WITH (NOLOCK) ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster QM WITH (NOLOCK) ON QM_ID = QUG_Queue_ID ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ON QM_Workflow_Type_ID = WTM_ID ");

                // Rows are ordered by workflow title then queue name, so the groups of one queue
                // stay together.
                strSQl.Append(" ORDER BY WTM_Title , QM_Name ");

                strSQl.Append(" OFFSET ((@pageno - 1)*@rowsperpage) ROWS ");
                strSQl.Append(" FETCH NEXT " + rowsperpage + " ROWS ONLY ");
                param[0] = oConn.GetINParameter("@pageno", pageno.ToString(), DbType.Int64);
                param[1] = oConn.GetINParameter("@rowsperpage", rowsperpage.ToString(), DbType.Int64);
                return oConn.GetDataTable(strSQl.ToString(), param);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }
        /// <summary>
        /// This Method used to give How many ROws  exists in metadata for 'Queue USer Group'.
        /// </summary>
        /// <returns></returns>
        internal long getSetUpReport_RowsCountQUG()
        {
            try
            {
                // Counts title values over the same two inner joins that getSetup_QUGDetails uses.
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQl = new StringBuilder();
                strSQl.Append("SELECT COUNT(WTM_Title)");
                strSQl.Append(" FROM ").Append("..Queue_User_Group  WITH (NOLOCK)");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster QM WITH (NOLOCK) ON QM_ID = QUG_Queue_ID ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ON QM_Workflow_Type_ID = WTM_ID ");

                return objConnectionDBAccess.ExecuteIntegerScalar(strSQl.ToString());
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
            }
        }
        /// <summary>
        /// This Methos used to give Metadata results for Access Type.
        /// </summary>
        /// <param name="pagenumber"></param>
        /// <param name="rowsperpage"></param>
        /// <returns></returns>
        internal DataTable getSetup_ATDetails(int pagenumber, int rowsperpage)
        {
            try
            {
                // Returns one page of Access_type rows ordered by AT_LongName; there is no join,
                // so every row of the table can appear.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[2];

                strSQl = new StringBuilder();
                strSQl.Append("SELECT AT_id,AT_Code,AT_LongName,AT_misc1,AT_misc2,AT_misc3,AT_misc4,AT_CreatedBy,AT_CretedAt");
                strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Access_type WITH (NOLOCK) ");
                strSQl.Append("ORDER BY AT_LongName");
                // pagenumber 2 with rowsperpage 15 skips 15 rows and returns rows 16 to 30.
                strSQl.Append(" OFFSET ((@pagenumber - 1)*@rowsperpage) ROWS");
                strSQl.Append(" FETCH NEXT " + rowsperpage + " ROWS ONLY");
                param[0] = oConn.GetINParameter("@pagenumber",pagenumber.ToString(), DbType.Int64);
                param[1] = oConn.GetINParameter("@rowsperpage",rowsperpage.ToString(), DbType.Int64);

                return oConn.GetDataTable(strSQl.ToString(),param);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }
        /// <summary>
        /// This Method used to give How many ROws  exists in metadata for 'Access Type'.
        /// </summary>
        /// <returns></returns>
        internal long getSetUpReport_RowsCountAT()
        {
            try
            {
                // Counts non-null AT_Code values in Access_type with no join.
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string_SQL_Query = new StringBuilder();
                string_SQL_Query.Append("SELECT COUNT(AT_Code)");
                string_SQL_Query.Append(" FROM ").Append("..Access_type  WITH (NOLOCK)");
                return objConnectionDBAccess.ExecuteIntegerScalar(string_SQL_Query.ToString());
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
            }
        }
        /// <summary>
        /// This Method used to give results for First Access Control.
        /// </summary>
        /// <param name="pagenumber"></param>
        /// <param name="rowsperpage"></param>
        /// <returns></returns>
        internal DataTable getSetup_FACDetails(int pagenumber, int rowsperpage)
        {
            try
            {
                // Returns one page of First_Access_Control rows with the workflow title and the
                // access type code and long name. Both joins are inner, so a row needs a matching
                // Workflow_Type_Master row and a matching Access_type row to appear.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[2];
                strSQl = new StringBuilder();
                strSQl.Append("SELECT WTM_Title ,AT_Code,AT_LongName,FAC_ID,FAC_WTM_id,FAC_Login_Group,FAC_Access_Type_ID,FAC_Misc1,FAC_Misc2,FAC_Misc3,FAC_Misc4,FAC_Misc1_int,FAC_Misc2_int,FAC_Misc3_int,FAC_Misc4_int,FAC_View,FAC_Created_AT,FAC_Created_By");
                strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..First_Access_Control WITH (NOLOCK) ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ON FAC_WTM_id = WTM_ID ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Access_type WITH (NOLOCK) ON AT_id  = FAC_Access_Type_ID ");

                // Only WTM_Title orders the rows before paging.
                strSQl.Append("ORDER BY WTM_Title");
                strSQl.Append(" OFFSET ((@pagenumber - 1)*@rowsperpage) ROWS");
                strSQl.Append(" FETCH NEXT " + rowsperpage + " ROWS ONLY");
                param[0] = oConn.GetINParameter("@pagenumber",pagenumber.ToString(), DbType.Int64);
                param[1] = oConn.GetINParameter("@rowsperpage",rowsperpage.ToString(), DbType.Int64);
                return oConn.GetDataTable(strSQl.ToString(),param);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }
        }
        /// <summary>
        /// This Method used to give results for Bolotter Metadata
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="rowsPerPage"></param>
        /// <returns></returns>
        internal DataTable getSetup_WBMDtails(long pageNumber, long rowsPerPage)
        {
            try
            {
                // Here the page size travels as @RowspPage and feeds both OFFSET and FETCH NEXT,
                // so no value is written into the SQL text. SqlParameter infers BigInt from the
                // long values.
                param = new IDbDataParameter[2];
                param[0] = new SqlParameter("@PageNumber", pageNumber);
                param[1] = new SqlParameter("@RowspPage", rowsPerPage);

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQl = new StringBuilder();
                strSQl.Append("SELECT replace(WTM_Title,'_',' ') WTM_Title, WBM_Id,WBM_WTM_Id,WBM_Workflow_SubType,WBM_Target_Database,WBM_Target_Value,WBM_Blotter_Header,WBM_Column_Data_Type,WBM_Format_Type,WBM_Sequence,WBM_UseForFilter,");
                strSQl.Append("WBM_Common_Data_Field,WBM_Active_YN,WBM_Misc1,WBM_Misc2,WBM_Misc3,WBM_Misc4,WBM_Misc5,WBM_Size,WBM_Created_By,WBM_Created_At,WBM_Updated_By,WBM_Updated_At");

                // Same tables and inner join as the int overload, so the same set of rows is
                // eligible.
                strSQl.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Blotter_Metadata WITH (NOLOCK) ");
                strSQl.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) ON  WTM_ID = WBM_WTM_Id  ");

                strSQl.Append("ORDER By WTM_Title, WBM_Workflow_SubType");
                // With pageNumber 2 and rowsPerPage 25 the query skips 25 rows and returns rows 26
                // to 50.
                strSQl.Append(" OFFSET ((@PageNumber-1)*@RowspPage) ROWS");
                strSQl.Append(" FETCH NEXT @RowspPage ROWS ONLY");
                return oConn.GetDataTable(strSQl.ToString(), param);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                // param is cleared as well, because this overload fills the shared field while the
                // int overload uses a local array.
                oConn = null;
                strSQl = null;
                param = null;
            }
        }
        /// <summary>
        /// This Method used to give:How many ROws  exists in metadata for 'WBM'.
        /// </summary>
        /// <returns></returns>
        internal long getSetUpReport_RowsCountWBM()
        {
            try
            {
                // Counts title values over the Workflow_Type_Master join that both
                // getSetup_WBMDtails overloads use, so either overload can take its total from
                // here.
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string_SQL_Query = new StringBuilder();
                string_SQL_Query.Append("SELECT COUNT(WTM_Title)");
                string_SQL_Query.Append(" FROM ").Append("..Workflow_Blotter_Metadata  WITH (NOLOCK)");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_Type_Master WITH (NOLOCK) ON  WTM_ID = WBM_WTM_Id");
                return objConnectionDBAccess.ExecuteIntegerScalar(string_SQL_Query.ToString());
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
            }
        }
        /// <summary>
        /// This Method used to give How many ROws  exists in metadata for 'FAC'.
        /// </summary>
        /// <returns></returns>
        internal long getSetUpReport_RowsCountFAC()
        {
            try
            {
                // Joins Workflow_Type_Master and Access_type on the same keys as
                // getSetup_FACDetails.
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string_SQL_Query = new StringBuilder();
                string_SQL_Query.Append("SELECT COUNT(WTM_Title)");
                string_SQL_Query.Append(" FROM ").Append("..First_Access_Control  WITH (NOLOCK)");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_Type_Master WITH (NOLOCK) ON  FAC_WTM_id = WTM_Id");
                string_SQL_Query.Append(" JOIN ").Append("..Access_type WITH (NOLOCK) ON AT_id  = FAC_Access_Type_ID ");

                return objConnectionDBAccess.ExecuteIntegerScalar(string_SQL_Query.ToString());
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
            }
        }
        /// <summary>
        /// This Method Used to give results For Queue Bolotter Metadata
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="rowsPerPage"></param>
        /// <returns></returns>
        internal DataTable getSetUpReport_QBMDeatils(long pageNumber, long rowsPerPage)
        {
            try
            {
                // Returns one page of Queue_Button_Mapping rows, each with the workflow title,
                // queue name and button caption from three inner joins; a mapping missing any of
                // the three is not listed.
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string_SQL_Query = new StringBuilder();
                param = new IDbDataParameter[2]; param[0] = new SqlParameter("@PageNumber", pageNumber);
                param[1] = new SqlParameter("@RowspPage", rowsPerPage);
                // The two subqueries look up a success and a fail queue name for each row and
                // return them under the id column names; an id with no matching queue gives NULL
                // rather than dropping the row.
                string_SQL_Query.Append("select replace(WTM_Title,'_',' ') WTM_Title, QM_Name,WB_Caption, qbm.QBM_ID,QBM_Enabled_YN,(SELECT QM_Name FROM QueueMaster WHERE QM_ID=QBM_Success_Queue_ID) as QBM_Success_Queue_ID,(SELECT QM_Name FROM QueueMaster WHERE QM_ID=QBM_Fail_Queue_ID) AS QBM_Fail_Queue_ID, QBM_SP,QBM_Text1,QBM_Text2,QBM_Text3,QBM_Created_At,QBM_Created_By,QBM_Modified_At,QBM_Modified_By,QBM_Updated_At,QBM_Updated_By");
                string_SQL_Query.Append(" FROM ").Append("..Queue_Button_Mapping qbm with(NOLOCK)");
                string_SQL_Query.Append(" JOIN ").Append("..QueueMaster qm with(NOLOCK) on QBM_QM_ID = QM_ID");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_Buttons with(NOLOCK) on QBM_WB_ID = WB_ID");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_Type_Master with(NOLOCK) on WTM_ID = QM_Workflow_Type_ID");

                // Ordering by title, queue and caption keeps the buttons of each queue together
                // across pages.
                string_SQL_Query.Append(" ORDER by WTM_Title, QM_Name, WB_Caption");
                string_SQL_Query.Append(" OFFSET ((@PageNumber-1)*@RowspPage) ROWS");
                string_SQL_Query.Append(" FETCH NEXT @RowspPage ROWS ONLY");
                return objConnectionDBAccess.GetDataTable(string_SQL_Query.ToString(), param);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                // All three shared fields are cleared, so a later lookup such as Get_DB_LoginIds
                // creates a fresh accessor.
                string_SQL_Query = null;
                objConnectionDBAccess = null;
                param = null;
            }
        }
        /// <summary>
        /// This Method used to give How many ROws  exists in metadata for 'QBM'.
        /// </summary>
        /// <returns></returns>
        internal long getSetUpReport_RowsCountQBM()
        {
            try
            {
                // Joins QueueMaster, Workflow_Buttons and Workflow_Type_Master on the same keys as
                // getSetUpReport_QBMDeatils.
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string_SQL_Query = new StringBuilder();
                string_SQL_Query.Append("SELECT COUNT(WTM_Title)");
                string_SQL_Query.Append(" FROM ").Append("..Queue_Button_Mapping  WITH (NOLOCK)");
                string_SQL_Query.Append(" JOIN ").Append("..QueueMaster with(NOLOCK) on QBM_QM_ID = QM_ID");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_Buttons with(NOLOCK) on QBM_WB_ID = WB_ID");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_Type_Master with(NOLOCK) on WTM_ID = QM_Workflow_Type_ID");

                return objConnectionDBAccess.ExecuteIntegerScalar(string_SQL_Query.ToString());
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
            }
        }
        /// <summary>
        /// This Method used to give results for Queue Background Actions
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="rowsPerPage"></param>
        /// <returns></returns>
        internal DataTable getSetUpReport_QBADetails(long pageNumber, long rowsPerPage)
        {
            try
            {
                // Returns one page of Queue_Background_Actions rows with the workflow title, queue
                // name and button caption, ordered by those three; every join is inner.
                param = new IDbDataParameter[2]; param[0] = new SqlParameter("@PageNumber", pageNumber);
                param[1] = new SqlParameter("@RowspPage", rowsPerPage);
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string_SQL_Query = new StringBuilder();
                string_SQL_Query.Append("SELECT replace(WTM_Title,'_',' ') WTM_Title,QM_Name,WB_Caption,QBA_ID,QBA_Execution_constraint,QBA_Execution_Priority,QBA_Created_at,QBA_Created_by");
                string_SQL_Query.Append(" FROM ").Append("..Queue_Background_Actions qba WITH (NOLOCK)");
                string_SQL_Query.Append(" JOIN ").Append("..QueueMaster WITH(NOLOCK) ON QBA_QM_ID=QM_ID");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_Buttons WITH(NOLOCK) ON QBA_WB_ID = WB_ID");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_Type_Master with(NOLOCK) ON WTM_ID = QM_Workflow_Type_ID");
                string_SQL_Query.Append(" ORDER BY WTM_Title,QM_Name,WB_Caption");
                string_SQL_Query.Append(" OFFSET ((@PageNumber-1)*@RowspPage) ROWS");
                // pageNumber 3 with rowsPerPage 10 skips 20 rows and fetches rows 21 to 30.
                string_SQL_Query.Append(" FETCH NEXT @RowspPage ROWS ONLY");
                return objConnectionDBAccess.GetDataTable(string_SQL_Query.ToString(), param);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                string_SQL_Query = null;
                objConnectionDBAccess = null;
                param = null;
            }
        }
        /// <summary>
        /// This Method used to give How many ROws  exists in metadata for 'QBA'.
        /// </summary>
        /// <returns></returns>
        internal long getSetUpReport_RowsCountQBA()
        {
            try
            {
                // Counts QBA_ID over the QueueMaster and Workflow_Buttons joins.
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string_SQL_Query = new StringBuilder();
                string_SQL_Query.Append("SELECT count(QBA_ID)");
                string_SQL_Query.Append(" FROM ").Append("..Queue_Background_Actions qba WITH (NOLOCK)");
                string_SQL_Query.Append(" JOIN ").Append("..QueueMaster WITH(NOLOCK) ON QBA_QM_ID=QM_ID");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_Buttons WITH(NOLOCK) ON QBA_WB_ID = WB_ID");
                return objConnectionDBAccess.ExecuteIntegerScalar(string_SQL_Query.ToString());

            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
            }
        }

        /// <summary>
        /// This Method used to give results for WordFlow Entity Mapping
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="rowsPerPage"></param>
        /// <returns></returns>
        internal DataTable getSetUpReport_WEMDetails(long pageNumber, long rowsPerPage)
        {
            try
            {
                // Returns one page of Workflow_Entity_Mapping rows with the workflow title and
                // entity name, ordered by title then entity; both joins are inner.
                param = new IDbDataParameter[2]; param[0] = new SqlParameter("@PageNumber", pageNumber);
                param[1] = new SqlParameter("@RowspPage", rowsPerPage);
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string_SQL_Query = new StringBuilder();
                // WTM_Title is returned as stored here, without the underscore replacement that
                // most other listings apply.
                string_SQL_Query.Append("SELECT WEM_ID, WTM_Title, entity_name, WEM_Display_Priority,Created_At,Created_By,Updated_At,Updated_By");
                string_SQL_Query.Append(" FROM ").Append("..Workflow_Entity_Mapping WEM WITH (NOLOCK)");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_Type_Master WITH(NOLOCK) ON WEM_WTM_ID = WTM_ID");
                string_SQL_Query.Append(" JOIN ").Append("..Entity_Master WITH(NOLOCK) ON WEM_Entity_ID= entity_id");
                string_SQL_Query.Append(" ORDER BY WTM_Title,entity_name");
                string_SQL_Query.Append(" OFFSET ((@PageNumber-1)*@RowspPage) ROWS");
                string_SQL_Query.Append(" FETCH NEXT @RowspPage ROWS ONLY");
                return objConnectionDBAccess.GetDataTable(string_SQL_Query.ToString(), param);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                string_SQL_Query = null;
                objConnectionDBAccess = null;
                param = null;
            }
        }
        /// <summary>
        /// This Method used to give How many ROws  exists in metadata for 'WEM'.
        /// </summary>
        /// <returns></returns>
        internal long getSetUpReport_RowsCountWEM()
        {
            try
            {
                // Counts WEM_ID over the same Workflow_Type_Master and Entity_Master joins as
                // getSetUpReport_WEMDetails.
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string_SQL_Query = new StringBuilder();
                string_SQL_Query.Append("SELECT COUNT(WEM_ID)");
                string_SQL_Query.Append(" FROM ").Append("..Workflow_Entity_Mapping  WITH (NOLOCK)");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_Type_Master WITH(NOLOCK) ON WEM_WTM_ID = WTM_ID ");
                string_SQL_Query.Append(" JOIN ").Append("..Entity_Master WITH(NOLOCK) ON WEM_Entity_ID= entity_id ");

                return objConnectionDBAccess.ExecuteIntegerScalar(string_SQL_Query.ToString());
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
            }
        }
        /// <summary>
        /// This Method used to give Metadata Result for Colum User group
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="rowsPerPage"></param>
        /// <returns></returns>
        internal DataTable getSetUpReport_CUGDetails(long pageNumber, long rowsPerPage)
        {
            try
            {
                // Returns one page of Column_User_Group rows with the blotter header of the column
                // they refer to. Column_User_Group links to Workflow_blotter_metadata by column
                // id, the workflow of that row links to Workflow_Usergroup_Map, which supplies
                // Usergrp, and rows are ordered by Usergrp then header.
                param = new IDbDataParameter[2]; param[0] = new SqlParameter("@PageNumber", pageNumber);
                param[1] = new SqlParameter("@RowspPage", rowsPerPage);
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string_SQL_Query = new StringBuilder();
                string_SQL_Query.Append("SELECT CUG_ID, Usergrp,WBM_Blotter_Header,CUG_Created_At,CUG_Created_By");
                string_SQL_Query.Append(" FROM ").Append("..Column_User_Group CUG WITH (NOLOCK)");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_blotter_metadata WBM WITH (NOLOCK) ON CUG.CUG_Column_ID = WBM.WBM_Id");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_Usergroup_Map WUG WITH (NOLOCK) ON WUG.WorkflowID = WBM.WBM_WTM_Id");
                string_SQL_Query.Append(" ORDER BY Usergrp,WBM_Blotter_Header");
                string_SQL_Query.Append(" OFFSET ((@PageNumber-1)*@RowspPage) ROWS");
                string_SQL_Query.Append(" FETCH NEXT @RowspPage ROWS ONLY");
                return objConnectionDBAccess.GetDataTable(string_SQL_Query.ToString(), param);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                string_SQL_Query = null;
                objConnectionDBAccess = null;
                param = null;
            }
        }
        /// <summary>
        /// This Method used to give How many ROws  exists in metadata for 'CUG'.
        /// </summary>
        /// <returns></returns>
        internal long getSetUpReport_RowsCountCUG()
        {
            try
            {
                // Counts CUG_ID over the same two joins as getSetUpReport_CUGDetails.
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string_SQL_Query = new StringBuilder();
                string_SQL_Query.Append("SELECT COUNT(CUG_ID)");
                string_SQL_Query.Append(" FROM ").Append("..Column_User_Group CUG WITH (NOLOCK)");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_blotter_metadata WBM WITH (NOLOCK) ON CUG.CUG_Column_ID = WBM.WBM_Id");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_Usergroup_Map WUG WITH (NOLOCK) ON WUG.WorkflowID = WBM.WBM_WTM_Id");

                return objConnectionDBAccess.ExecuteIntegerScalar(string_SQL_Query.ToString());
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
            }
        }
        /// <summary>
        /// This Method used to give results for Button User Group
        /// </summary>
        /// <param name="pageNumber"></param>
        /// <param name="rowsPerPage"></param>
        /// <returns></returns>
        internal DataTable getSetUpReport_BUGDetails(long pageNumber, long rowsPerPage)
        {
            try
            {
                // Returns one page of Workflow_Button_User_Group_Map rows with the workflow title,
                // button caption and the group's name from Users; BUG_Group_ID in the result holds
                // usr.Name, not the stored id.
                param = new IDbDataParameter[2]; param[0] = new SqlParameter("@PageNumber", pageNumber);
                param[1] = new SqlParameter("@RowspPage", rowsPerPage);
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string_SQL_Query = new StringBuilder();
                string_SQL_Query.Append("SELECT replace(WTM_Title,'_',' ') WTM_Title,BUG_ID,WB_Workflow_Type_Code, WB_Caption, usr.Name AS BUG_Group_ID,BUG_Created_At,BUG_Created_By,BUG_Misc1,BUG_Misc2,BUG_Misc3,BUG_Misc4_Int,BUG_Misc5_Int");
                string_SQL_Query.Append(" FROM ").Append("..Workflow_Button_User_Group_Map WITH (NOLOCK) ");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_Buttons WB WITH (NOLOCK) ON WB.WB_ID = BUG_Button_ID");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_Type_Master WITH (NOLOCK) ON WTM_ID = WB.WB_Workflow_Type_ID");
                // Users is read without the NOLOCK hint the other tables in this query carry, so
                // it is read under the connection's normal isolation level.
                string_SQL_Query.Append(" JOIN ").Append("..Users usr ON usr.U_Id= BUG_Group_ID");
                string_SQL_Query.Append(" ORDER BY WTM_Title, WB_Caption,BUG_Group_ID");
                string_SQL_Query.Append(" OFFSET ((@PageNumber-1)*@RowspPage) ROWS");
                // The fetch count is the same @RowspPage value that sizes the OFFSET, so every
                // page except the last holds exactly rowsPerPage rows.
                string_SQL_Query.Append(" FETCH NEXT @RowspPage ROWS ONLY");
                return objConnectionDBAccess.GetDataTable(string_SQL_Query.ToString(), param);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                string_SQL_Query = null;
                objConnectionDBAccess = null;
                param = null;
            }
        }
        /// <summary>
        /// This Method used to give How many ROws  exists in metadata for 'BUG'.
        /// </summary>
        /// <returns></returns>
        internal long getSetUpReport_RowsCountBUG()
        {
            try
            {
                // Counts BUG_ID over the Workflow_Buttons join.
                objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string_SQL_Query = new StringBuilder();
                string_SQL_Query.Append("SELECT COUNT(BUG_ID)");
                string_SQL_Query.Append(" FROM ").Append("..Workflow_Button_User_Group_Map  WITH (NOLOCK)");
                string_SQL_Query.Append(" JOIN ").Append("..Workflow_Buttons WITH (NOLOCK) ON WB_ID = BUG_Button_ID");

                return objConnectionDBAccess.ExecuteIntegerScalar(string_SQL_Query.ToString());
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
            }
        }
        /// <summary>
        /// This Method used to give EntityNames values.
        /// </summary>
        /// <returns></returns>
        internal DataTable getDB_WEM_EntityNames()
        {
            DataTable dt = null;
            // Returns every distinct entity id and name pair from Entity_Master, sorted by name,
            // with no paging; DISTINCT drops repeated pairs.
            try
            {
                //Declare and Initialize the StringBuilder
                SQL = new StringBuilder();
                //Command Description
                SQL.AppendLine("SELECT DISTINCT entity_id, entity_name");
                // AppendLine after FROM ends that line, so the database prefix starts the next
                // one; in this method line breaks separate the clauses where the other methods use
                // spaces.
                SQL.AppendLine("FROM").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Entity_Master").Append(" WITH  (NOLOCK)");
                SQL.AppendLine("ORDER BY entity_name ASC");
                //Create DataAccess object with Common accessor
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // dt is assigned only on success; on failure the catch rethrows, so the return
                // below is reached only with the filled table.
                dt = oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception Ex)
            {
                // This method rethrows the caught exception itself rather than wrapping it in a
                // FaultException, so the caller receives the original exception type.
                throw Ex;
            }
            finally
            {
                SQL = null;
                oConn = null;
                param = null;
            }
            return dt;
        }
        /// <summary>
        /// This Method use to given Workflow Status
        /// </summary>
        /// <param name="DealNo"></param>
        /// <param name="LoginID"></param>
        /// <param name="FromDateTime"></param>
        /// <param name="ToDateTime"></param>
        /// <param name="QueueID"></param>
        /// <param name="AllQueuesYN"></param>
        /// <param name="AllLoginsYN"></param>
        /// <returns></returns>
        internal DataTable Get_DB_Rpt_Workflow_Actions_TimeStamp(string DealNo, string LoginID, string FromDateTime, string ToDateTime, string QueueID, string AllQueuesYN, string AllLoginsYN)
        {
            try
            {
                // Seven parameters, in the order built below, are sent to
                // USP_Get_Data_Rpt_Workflow_Actions_TimeStamp. All are strings, including the date
                // range and the YN flags, so SqlParameter infers NVarChar and the procedure
                // receives text.
                param = new IDbDataParameter[7];
                DataTable dt = new DataTable();
                // An accessor already held in the field is reused; otherwise one is made for
                // DBN.CommonDBName. Because the finally block clears the field, a new one is made on
                // almost every call.
                if (objConnectionDBAccess == null)
                {
                    objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Each name here must match a parameter name of the stored procedure.
                param[0] = new SqlParameter("@DealNo", DealNo);
                param[1] = new SqlParameter("@LoginID", LoginID);
                param[2] = new SqlParameter("@FromDateTime", FromDateTime);
                param[3] = new SqlParameter("@ToDateTime", ToDateTime);
                param[4] = new SqlParameter("@QueueID", QueueID);
                param[5] = new SqlParameter("@AllQueuesYN", AllQueuesYN);
                param[6] = new SqlParameter("@AllLoginsYN", AllLoginsYN);
                // GetDataTableFromStProc runs the procedure by name with this array and returns
                // its result as a table.
                return objConnectionDBAccess.GetDataTableFromStProc("USP_Get_Data_Rpt_Workflow_Actions_TimeStamp", param);

            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                // The accessor is cleared, but param keeps this call's array until another method
                // replaces or clears it.
                objConnectionDBAccess = null;
            }
        }
        /// <summary>
        /// This Method used to give Queue ID and Queue Names.
        /// </summary>
        /// <returns></returns>
        internal DataTable Get_DB_Queue_ID_Name_Combo()
        {           
            try
            {
                // Returns QM_ID and QM_Name for every QueueMaster row, sorted by name, with no
                // paging.
                DataTable dt = new DataTable();
                string_SQL_Query = new StringBuilder();
                // A new accessor is made for DBN.CommonDBName only when the field is null, so an
                // accessor left in the field by another method on this instance is used instead.
                // The table name is still built from CommonDBName.
                if (objConnectionDBAccess == null)
                {
                    objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                string_SQL_Query.Append(" SELECT QM_ID,QM_Name");
                string_SQL_Query.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster WITH (NOLOCK) ");
                string_SQL_Query.Append(" ORDER BY QM_Name ASC");
                dt = objConnectionDBAccess.GetDataTable(string_SQL_Query.ToString());
                return dt;

            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                // Clearing the accessor means the next call to this method creates a fresh one,
                // unless a count method runs in between and leaves its own accessor in the field.
                objConnectionDBAccess = null;
                string_SQL_Query = null;
            }
        }
        /// <summary>
        /// This Method used to give Login ID values 
        /// </summary>
        /// <returns></returns>
        internal DataTable Get_DB_LoginIds()
        {
            try
            {
                // Returns the L_id values from Login under the column name LoginId, sorted
                // ascending.
                DataTable dt = new DataTable();
                string_SQL_Query = new StringBuilder();
                if (objConnectionDBAccess == null)
                {
                    objConnectionDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                string_SQL_Query.Append(" SELECT L_id AS LoginId ");
                string_SQL_Query.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login WITH (NOLOCK) ");
                // Rows whose U_Id contains adm, aut or reg anywhere are left out; whether the
                // match ignores case depends on the column collation. A NULL U_Id makes each NOT
                // LIKE test unknown, so those rows are left out too.
                string_SQL_Query.Append(" WHERE U_Id not like '%adm%' and U_Id not like '%aut%' and U_Id not like '%reg%' ");
                string_SQL_Query.Append(" ORDER BY L_Id ASC ");
                dt = objConnectionDBAccess.GetDataTable(string_SQL_Query.ToString());
                return dt;
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                // Both shared fields are reset, so the next lookup builds its own query and,
                // unless a count method runs first, its own accessor.
                objConnectionDBAccess = null;
                string_SQL_Query = null;
            }
        }
    }
}
