/*
 * Reads and writes workflow type rows in Workflow_Type_Master and in its request table
 * Workflow_Type_Master_Checker. Each statement is built as text in the shared SQL field and run
 * through the shared oConn accessor, which is created when none is held; both fields are cleared
 * in every method's finally block. Three methods first look in sys.columns for
 * WTM_Partner_Workflows and use that column only when it exists. The listing query joins each
 * checker request to its live row so that an update request shows old and new values together.
 * Writes to the live table are logged through USP_AuditWorkflowTables, with the caller's IP taken
 * from the current WCF request.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using System.ServiceModel.Channels;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    partial class DB_Setup
    {

        #region "WorkflowType"  
        /// <summary>
        /// To select WorkFlowType Details     
        /// </summary>
        /// <returns>Datatable</returns>
        internal System.Data.DataTable GET_WorkFlowTypeDetails_Checker(string WTMSearch, String Mode)
        {

            // A null dt is never returned as such. Only a table with rows or an explicit null
            // leaves this method.
            System.Data.DataTable dt = null;
            // This stays false unless the sys.columns check finds WTM_Partner_Workflows, so by
            // default the column is left out of the select list.
            bool Pw_columnExists  = false;
            try
            {
                // SQL and oConn are fields shared by every method of this partial class. Each
                // method assigns them at its start and relies on its finally block to clear them.
                SQL = new StringBuilder();

                // Create DB object
                if (oConn == null)
                {
                    // An accessor is created here only when none is held. The finally block sets
                    // oConn to null, so the next call gets a new one from the factory.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Object_ID resolves dbo.Workflow_Type_Master in the connection's current
                // database. A result of 1 means the column exists there.
                SQL.AppendLine("SELECT 1 FROM sys.columns WHERE Name = 'WTM_Partner_Workflows' AND Object_ID = Object_ID('dbo.Workflow_Type_Master')");

                if (oConn.ExecuteScalar(SQL.ToString(), "").ToString() == "1")
                {
                    Pw_columnExists = true;
                }
                // A new builder replaces the column check text, so the listing query starts empty.
                SQL = new StringBuilder();

                SQL.AppendLine(" Select C.WTM_ID, C.WTM_Action , ");
                // For an 'Update' request, differing values show as old then new. If the live code
                // is 'PO1' and the request code is 'PO2', the column reads 'PO1 -> PO2'. If the
                // values match after trimming, only the old value shows. Any other action shows
                // the checker value alone.
                SQL.AppendLine(" CASE C.WTM_Action WHEN 'Update' THEN CASE WHEN  LTRIM(RTRIM(O.WTM_Code)) =  LTRIM(RTRIM(C.WTM_Code)) THEN O.WTM_Code ELSE O.WTM_Code + ' -> ' + C.WTM_Code END ");
                SQL.AppendLine(" ELSE C.WTM_Code END WTM_Code ");

                SQL.AppendLine(" ,CASE C.WTM_Action WHEN 'Update' THEN CASE WHEN  LTRIM(RTRIM(O.WTM_Title)) =  LTRIM(RTRIM(C.WTM_Title)) THEN O.WTM_Title ELSE O.WTM_Title + ' -> ' + C.WTM_Title END ");
                SQL.AppendLine(" ELSE C.WTM_Title  END WTM_Title ");

                SQL.AppendLine(" ,CASE C.WTM_Action WHEN 'Update' THEN CASE WHEN  LTRIM(RTRIM(O.WTM_ActiveYN)) =  LTRIM(RTRIM(C.WTM_ActiveYN)) THEN O.WTM_ActiveYN ELSE O.WTM_ActiveYN + ' -> ' + C.WTM_ActiveYN END ");
                SQL.AppendLine(" ELSE C.WTM_ActiveYN  END WTM_ActiveYN ");

                SQL.AppendLine(",C.WTM_Created_At");
                SQL.AppendLine(",C.WTM_Created_By");
                SQL.AppendLine(",C.WTM_LastModified_At");
                SQL.AppendLine(",C.WTM_LastModified_By");

                SQL.AppendLine(" ,CASE C.WTM_Action WHEN 'Update' THEN CASE WHEN  LTRIM(RTRIM(O.WTM_Super_type)) =  LTRIM(RTRIM(C.WTM_Super_type)) THEN O.WTM_Super_type ELSE O.WTM_Super_type + ' -> ' + C.WTM_Super_type END ");
                SQL.AppendLine(" ELSE C.WTM_Super_type  END WTM_Super_type ");


                SQL.AppendLine(" ,CASE C.WTM_Action WHEN 'Update' THEN CASE WHEN LTRIM(RTRIM(O.WTM_ShowOnDashBoardYN)) = LTRIM(RTRIM(C.WTM_ShowOnDashBoardYN)) THEN O.WTM_ShowOnDashBoardYN ELSE O.WTM_ShowOnDashBoardYN + ' -> ' + C.WTM_ShowOnDashBoardYN END ");
                SQL.AppendLine(" ELSE C.WTM_ShowOnDashBoardYN  END WTM_ShowOnDashBoardYN ");

                SQL.AppendLine(" ,CASE C.WTM_Action WHEN 'Update' THEN CASE WHEN LTRIM(RTRIM(O.WTM_ShowButtonsOnWFYN)) = LTRIM(RTRIM(C.WTM_ShowButtonsOnWFYN)) THEN O.WTM_ShowButtonsOnWFYN ELSE O.WTM_ShowButtonsOnWFYN + ' -> ' + C.WTM_ShowButtonsOnWFYN END ");
                SQL.AppendLine(" ELSE C.WTM_ShowButtonsOnWFYN  END WTM_ShowButtonsOnWFYN ");

                // The display sequence is converted to nvarchar(10) so it can be compared as text
                // and joined with the ' -> ' arrow.
                SQL.AppendLine(" ,CASE C.WTM_Action WHEN 'Update' THEN CASE WHEN Convert(nvarchar(10),O.WTM_Display_seqence) = Convert(nvarchar(10),C.WTM_Display_seqence) THEN Convert(nvarchar(10),O.WTM_Display_seqence) ELSE Convert(nvarchar(10),O.WTM_Display_seqence) + ' -> ' + Convert(nvarchar(10),C.WTM_Display_seqence) END ");
                SQL.AppendLine(" ELSE Convert(nvarchar(10),C.WTM_Display_seqence)  END WTM_Display_seqence ");

                // When the live page link is NULL or empty, the request value is shown alone. This
                // avoids a result such as ' -> x' or a NULL from concatenating with NULL.
                SQL.AppendLine(" ,CASE C.WTM_Action WHEN 'Update' THEN CASE when O.WTM_Page_Link is null or O.WTM_Page_Link = ''  Then C.WTM_Page_Link ELSE CASE WHEN LTRIM(RTRIM(O.WTM_Page_Link)) = LTRIM(RTRIM(C.WTM_Page_Link)) THEN O.WTM_Page_Link ELSE O.WTM_Page_Link + ' -> ' + C.WTM_Page_Link END END");
                SQL.AppendLine(" ELSE C.WTM_Page_Link  END WTM_Page_Link ");

                SQL.AppendLine(" ,CASE C.WTM_Action WHEN 'Update' THEN CASE when O.WF_Column_Specifier is null or O.WF_Column_Specifier = ''  Then C.WF_Column_Specifier ELSE  CASE WHEN LTRIM(RTRIM(O.WF_Column_Specifier)) = LTRIM(RTRIM(C.WF_Column_Specifier)) THEN O.WF_Column_Specifier ELSE O.WF_Column_Specifier + ' -> ' + C.WF_Column_Specifier END END");
                SQL.AppendLine(" ELSE C.WF_Column_Specifier  END WF_Column_Specifier ");




                SQL.AppendLine(" ,CASE C.WTM_Action WHEN 'Update' THEN CASE WHEN LTRIM(RTRIM(O.WTM_Apply_Date_Filter)) = LTRIM(RTRIM(C.WTM_Apply_Date_Filter)) THEN O.WTM_Apply_Date_Filter ELSE O.WTM_Apply_Date_Filter + ' -> ' + C.WTM_Apply_Date_Filter END ");
                SQL.AppendLine(" ELSE C.WTM_Apply_Date_Filter  END WTM_Apply_Date_Filter ");

                SQL.AppendLine(" ,CASE C.WTM_Action WHEN 'Update' THEN CASE when O.WTM_SourceSP is null or O.WTM_SourceSP = ''  Then C.WTM_SourceSP ELSE  CASE WHEN LTRIM(RTRIM(O.WTM_SourceSP)) = LTRIM(RTRIM(C.WTM_SourceSP)) THEN O.WTM_SourceSP ELSE O.WTM_SourceSP + ' -> ' + C.WTM_SourceSP END END");
                SQL.AppendLine(" ELSE C.WTM_SourceSP  END WTM_SourceSP ");


                // The partner workflows value comes from the live row (O), not from the request.
                // It is only added when the column exists, so the result has one more column in
                // that case.
                if (Pw_columnExists)
                {
                    SQL.AppendLine(",O.WTM_Partner_Workflows");
                }



                SQL.AppendLine(" ,  C.WTM_VerifiedYN,");
                SQL.AppendLine("  C.WTM_RejectedYN,");
                SQL.AppendLine("   C.WTM_DeletedYN,");

                SQL.AppendLine("  C.WTM_Verified_At,");
                SQL.AppendLine("   C.WTM_Verified_By,");
                SQL.AppendLine("   C.WTM_Rejected_At,");
                SQL.AppendLine("   C.WTM_Rejected_By,");
                SQL.AppendLine("   C.WTM_Deleted_At,");
                SQL.AppendLine("  C.WTM_Deleted_By, ");


                SQL.AppendLine("  C.WTM_Requested_By, ");

                SQL.AppendLine("  C.WTM_Checker_ID ");
                // The request table is qualified with the common database name and followed by the
                // text from DB_Com_Methods.WNLC().
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master_Checker C ").Append(DB_Com_Methods.WNLC());
                // LEFT JOIN keeps requests that have no matching live row. The live table has no
                // database prefix, so it is resolved in the connection's current database.
                SQL.AppendLine(" LEFT JOIN Workflow_Type_Master O WITH(NOLOCK) ON C.WTM_ID = O.WTM_ID ");

                // A non-empty search matches code or title containing the text. For 'Checker' or
                // 'Viewer' mode, the status filter is then added with AND.
                if (WTMSearch != string.Empty)
                {
                    SQL.AppendLine(" where 1=1    ");
                    SQL.AppendLine(" AND (C.WTM_Code Like '%" + Core_String.gFixSQLString(WTMSearch) + "%' or C.WTM_Title Like '%" + Core_String.gFixSQLString(WTMSearch) + "%') ");
                    // In Checker mode, a row with WTM_VerifiedYN 'N' and WTM_RejectedYN NULL still
                    // counts as pending.
                    if (Mode == "Checker")
                    {
                        SQL.AppendLine(" AND (C.WTM_VerifiedYN = 'N' and (C.WTM_RejectedYN = 'N' or C.WTM_RejectedYN Is NULL)) ");
                    }
                    else if (Mode == "Viewer")
                    {
                        // The three OR conditions are wrapped in parentheses here so they stay
                        // grouped after the search condition.
                        SQL.AppendLine(" AND (C.WTM_VerifiedYN = 'Y' Or C.WTM_RejectedYN = 'Y' Or C.WTM_DeletedYN = 'Y' ) ");
                    }
                }
                else if (Mode == "Checker")
                {
                    // With no search text, Checker mode lists requests that are not verified and
                    // not rejected. Any mode other than Checker or Viewer adds no WHERE clause, so
                    // every request is returned.
                    SQL.AppendLine(" where C.WTM_VerifiedYN = 'N' and (C.WTM_RejectedYN = 'N' or C.WTM_RejectedYN Is NULL) ");
                }
                else if (Mode == "Viewer")
                {
                    // Viewer mode lists requests that have been decided: any that are verified,
                    // rejected or deleted.
                    SQL.AppendLine(" where C.WTM_VerifiedYN = 'Y' Or C.WTM_RejectedYN = 'Y' Or C.WTM_DeletedYN = 'Y' ");
                }

                // Rows come back sorted by the request title.
                SQL.AppendLine(" ORDER BY C.WTM_Title");


                // Put data into datatable 
                dt = oConn.GetDataTable(SQL.ToString());

                // Return call 
                if (dt.Rows.Count > 0)
                {
                    // Callers get the table only when it has at least one row.
                    return dt;
                }
                else
                {
                    // An empty result becomes null, so callers must check for null rather than for
                    // zero rows.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // A bare throw rethrows with the original stack trace. The finally block still
                // runs first.
                throw;
            }
            finally
            {
                // Clear objects
                oConn = null;
                SQL = null;
            }
        }//End Function

        /// <summary>
        /// To insert Details
        /// </summary>
        /// <param name="wftypemaster">Data</param>
        /// <param name="Login">User</param>
        /// <returns>Boolean</returns>
        internal bool DB_SAVE_WFType_Data(WFTypeMaster[] wftypemaster, string Login)
        {
            // Holds exactly the eight parameters that USP_AuditWorkflowTables is given below.
            IDbDataParameter[] oSqlParameter = new IDbDataParameter[8];
            RemoteEndpointMessageProperty endpointProperty = null;
            // The remote endpoint comes from the current WCF OperationContext. Outside a WCF call,
            // OperationContext.Current is null and this line throws.
            endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            bool Pw_columnExists = false;
           
            try
            {
                // Variable
                SQL = new StringBuilder();

                //Get remote Ip address for current transacation 
                endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                // Create DB object
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // This is the same column check as in the listing query. It decides whether
                // WTM_Partner_Workflows appears in both the column list and the VALUES list.
                SQL.AppendLine("SELECT 1 FROM sys.columns WHERE Name = 'WTM_Partner_Workflows' AND Object_ID = Object_ID('dbo.Workflow_Type_Master')");

                if (oConn.ExecuteScalar(SQL.ToString(), "").ToString() == "1")
                {
                    Pw_columnExists = true;
                }
                // Frame query
                SQL = new StringBuilder();
                // The column list and the VALUES list must stay in the same order. With the
                // partner column there are 15 columns and 15 values; without it there are 14 of
                // each.
                SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine("    (WTM_Code,  ");               
                SQL.AppendLine("   WTM_Title,");
                SQL.AppendLine("   WTM_ActiveYN,");
                SQL.AppendLine("   WTM_Created_At,");
                SQL.AppendLine("   WTM_Super_type,");
                SQL.AppendLine("   WTM_Created_By,");
                SQL.AppendLine("   WTM_ShowOnDashBoardYN,");
                SQL.AppendLine("   WTM_ShowButtonsOnWFYN,");
                SQL.AppendLine("   WTM_Display_seqence ");
                // The partner column name is added here at the same position as its value is added
                // below, so the two lists stay aligned.
                if (Pw_columnExists)
                {
                    SQL.AppendLine("   ,WTM_Partner_Workflows ");
                }
                SQL.AppendLine("  , WTM_Page_Link");
                SQL.AppendLine("  , WF_Column_Specifier");
                SQL.AppendLine("   ,WTM_Apply_Date_Filter ");
                SQL.AppendLine("   ,WTM_SourceSP ");
                SQL.AppendLine("   ,WTM_StopPushNotification ");
                SQL.AppendLine(" ) ");
                SQL.AppendLine(" VALUES(  ");                
                // Only the first element of the array is inserted; any later elements are ignored.
                // An empty array throws IndexOutOfRangeException here.
                SQL.AppendLine(" '" + Core_String.gFixSQLString(wftypemaster[0].WTM_Code) + "'");
                // WTM_NAME is written into WTM_Title. The N prefix makes the literal Unicode so
                // non-Latin titles are kept.
                SQL.AppendLine(" ,N'" + Core_String.gFixSQLString(wftypemaster[0].WTM_NAME) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WTM_ActiveYN) + "'");
                SQL.AppendLine(" ,GETDATE()");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].superType) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(Login) + "'");
                // The value is turned into a string first so it can pass through gFixSQLString and
                // be quoted.
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(Convert.ToString((object)wftypemaster[0].ShowOnDashBoard)) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].ShowButtonsOnWorkflow) + "'");
                SQL.AppendLine(" ,'" + wftypemaster[0].WTM_Display_seqence.ToString() + "'");
                if (Pw_columnExists)
                {
                    SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WTM_Partner_Workflows) + "'");
                }
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WTM_Page_Link) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WF_Column_Specifier) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WTM_Apply_Date_Filter) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WTM_SourceSP) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WTM_StopPushNotification) + "'");
                SQL.AppendLine(" ) ");

                // The audit only runs when ExecuteSQL reports success for the insert.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    // The builder is emptied and reused for the ID lookup.
                    SQL.Remove(0, SQL.Length);
                    // A code can occur on more than one row, since the duplicate check only looks
                    // at active rows. ORDER BY WTM_ID DESC picks the highest ID, so with IDs 4 and
                    // 9 under code 'PO' the lookup returns 9.
                    SQL.Append("SELECT TOP 1 WTM_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master WITH (NOLOCK) WHERE WTM_Code = '").Append(Core_String.gFixSQLString(wftypemaster[0].WTM_Code)).Append("' ORDER BY WTM_ID DESC ");


                    //Audit workflow type table
                    oSqlParameter[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                    oSqlParameter[1] = new SqlParameter("@tableName", "Workflow_Type_Master");
                    oSqlParameter[2] = new SqlParameter("@tableUniColumnName", "WTM_ID");
                    // The new row's ID is fetched inline and passed to the audit as a string.
                    oSqlParameter[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(SQL.ToString(), "").ToString());
                    // 'I' marks an insert, and old_new_flag 'N' goes with the new values.
                    // DB_Activate_WFType sends 'O' before its update and 'N' after it.
                    oSqlParameter[4] = new SqlParameter("@IUD_Type", "I");
                    oSqlParameter[5] = new SqlParameter("@old_new_flag", "N");
                    oSqlParameter[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                    // The audit IP is the address of the WCF caller read at the start of the
                    // method.
                    oSqlParameter[7] = new SqlParameter("@audit_ip", endpointProperty.Address);
                    oConn.ExecuteStoredProc("USP_AuditWorkflowTables", oSqlParameter);

                    // True is returned once the audit procedure call returns; its result is not
                    // checked.
                    return true;
                }
                else
                {
                    // False means the insert reported failure, and no audit row was requested.
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // Clear objects
                oConn = null;
                SQL = null;
            }
        }//End Function     
        /// <summary>
        /// Writes a new workflow type as a pending 'Insert' request into
        /// Workflow_Type_Master_Checker instead of the live table, and makes no audit call. The
        /// request carries an empty WTM_Id and WTM_VerifiedYN 'N'. If WTM_RejectedYN ends up 'N' or
        /// NULL, the row matches the Checker filter of GET_WorkFlowTypeDetails_Checker. Because its
        /// action is 'Insert', that query shows its values without old-to-new arrows.
        /// </summary>
        internal bool DB_SAVE_WFType_Data_Checker(WFTypeMaster[] wftypemaster, string Login)
        {
            IDbDataParameter[] oSqlParameter = new IDbDataParameter[8];
            RemoteEndpointMessageProperty endpointProperty = null;
            endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            bool Pw_columnExists = false;

            try
            {
                // Variable
                SQL = new StringBuilder();

                //Get remote Ip address for current transacation 
                endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                // Create DB object
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("SELECT 1 FROM sys.columns WHERE Name = 'WTM_Partner_Workflows' AND Object_ID = Object_ID('dbo.Workflow_Type_Master')");

                if (oConn.ExecuteScalar(SQL.ToString(), "").ToString() == "1")
                {
                    Pw_columnExists = true;
                }
                // Frame query
                SQL = new StringBuilder();
                // Unlike the live insert, this list has no WTM_StopPushNotification. It adds seven
                // request columns, giving 21 columns with the partner column and 20 without, and
                // the same counts of values.
                SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master_Checker").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine("    (WTM_Code,  ");
                SQL.AppendLine("   WTM_Title,");
                SQL.AppendLine("   WTM_ActiveYN,");
                SQL.AppendLine("   WTM_Created_At,");
                SQL.AppendLine("   WTM_Super_type,");
                SQL.AppendLine("   WTM_Created_By,");
                SQL.AppendLine("   WTM_ShowOnDashBoardYN,");
                SQL.AppendLine("   WTM_ShowButtonsOnWFYN,");
                SQL.AppendLine("   WTM_Display_seqence ");
                if (Pw_columnExists)
                {
                    SQL.AppendLine("   ,WTM_Partner_Workflows ");
                }
                SQL.AppendLine("  , WTM_Page_Link");
                SQL.AppendLine("  , WF_Column_Specifier");
                SQL.AppendLine("   ,WTM_Apply_Date_Filter ");
                SQL.AppendLine("   ,WTM_SourceSP ");

                // These seven columns must match, in order, the seven literals appended after
                // WTM_SourceSP.
                SQL.AppendLine(",   WTM_Id");
                SQL.AppendLine(" ,  WTM_VerifiedYN");
                SQL.AppendLine(" ,  WTM_Verified_By");
                SQL.AppendLine(" ,  WTM_Rejected_By");
                SQL.AppendLine(" ,  WTM_Deleted_By");
                SQL.AppendLine(" ,  WTM_Action ");
                SQL.AppendLine(" ,  WTM_Requested_By ");
              
                SQL.AppendLine(" ) ");
                SQL.AppendLine(" VALUES(  ");
                SQL.AppendLine(" '" + Core_String.gFixSQLString(wftypemaster[0].WTM_Code) + "'");
                SQL.AppendLine(" ,N'" + Core_String.gFixSQLString(wftypemaster[0].WTM_NAME) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WTM_ActiveYN) + "'");
                SQL.AppendLine(" ,GETDATE()");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].superType) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(Login) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(Convert.ToString((object)wftypemaster[0].ShowOnDashBoard)) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].ShowButtonsOnWorkflow) + "'");
                SQL.AppendLine(" ,'" + wftypemaster[0].WTM_Display_seqence.ToString() + "'");
                if (Pw_columnExists)
                {
                    SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WTM_Partner_Workflows) + "'");
                }
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WTM_Page_Link) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WF_Column_Specifier) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WTM_Apply_Date_Filter) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WTM_SourceSP) + "'");
                // WTM_Id is written as an empty string because an insert request has no live row
                // yet.
                SQL.AppendLine(",'' ");
                // The request starts unverified, with no verifier, rejecter or deleter names.
                SQL.AppendLine(",  'N' ");
                SQL.AppendLine(" ,''");
                SQL.AppendLine(" ,''");
                SQL.AppendLine(" ,''");
                // 'Insert' is the action value that the listing query treats as a new row rather
                // than an 'Update'.
                SQL.AppendLine(",  'Insert' ");
                // The login is stored both as creator and as requester of this request.
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(Login) + "'");
                SQL.AppendLine("  )   ");

                // True or false comes straight from ExecuteSQL; no audit is written for request
                // rows.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {                  
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // Clear objects
                oConn = null;
                SQL = null;
            }
        }//End Function    
        /// <summary>
        /// To check whether the Workflow Type Code already exist or not
        /// </summary>
        /// <param name="strCode">Code</param>
        /// <returns>True or false</returns>
        internal bool DB_Check_CODEDuplicate(string strCode)
        {
            try
            {
                SQL = new StringBuilder();

                // Create DB object
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Query formation
                SQL.AppendLine("  SELECT  WTM_Code ");
                // The code is checked against the live table only, not against pending requests.
                SQL.AppendLine("  FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master").Append(DB_Com_Methods.WNLC());
                // This is an exact match on the code, so a code that differs only in its text is
                // not treated as a duplicate.
                SQL.AppendLine("  WHERE  WTM_Code = '" + Core_String.gFixSQLString(strCode) + "' ");
                // Only active rows count. A code held only by a row with WTM_ActiveYN 'N' returns
                // false and can be reused.
                SQL.AppendLine("     AND WTM_ActiveYN='Y' ");

                // Execute query and return call
                if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                {
                    // True means an active row with this code already exists.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // Clear objects
                oConn = null;
                SQL = null;
            }
        }//End Function
        /// <summary>
        /// Despite the suffix, this queries the live Workflow_Type_Master table and not the checker
        /// table. Like the code check, it only counts active rows.
        /// </summary>
        internal bool DB_Check_NameDuplicate_Checker(string strName)
        {
            try
            {
                SQL = new StringBuilder();

                // Create DB object
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Query formation
                SQL.AppendLine("  SELECT  WTM_Title ");
                SQL.AppendLine("  FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master").Append(DB_Com_Methods.WNLC());
                // The N prefix keeps the comparison Unicode, matching the N literal used when
                // titles are inserted.
                SQL.AppendLine("  WHERE  WTM_Title = N'" + Core_String.gFixSQLString(strName) + "' ");
                SQL.AppendLine("     AND WTM_ActiveYN='Y' ");

                // Execute query and return call
                if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                {
                    // True means an active row already has this exact title.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // Clear objects
                oConn = null;
                SQL = null;
            }
        }//End Function
        #endregion

        /// <summary>
        /// To Activate or Deactivate WFType
        /// </summary>
        /// <param name="WTMSelectedTypeID">WTM_ID</param>
        /// <param name="ActiveYN">Y Or N</param>
        /// <returns>True-> if the update was done successfully</returns>
        internal bool DB_Activate_WFType(string WTMSelectedTypeID, string ActiveYN, string SuperType, string Login)
        {
            // The same eight-slot array is filled twice: once for the audit before the update and
            // once for the audit after it.
            IDbDataParameter[] oSqlParameter = new IDbDataParameter[8];
            RemoteEndpointMessageProperty endpointProperty = null;
            endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            try
            {
                // Variable
                SQL = new StringBuilder();

                 //Get remote Ip address for current transacation 
                endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                // Create DB object
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Every character except digits and commas is removed. '12, 15' becomes '12,15',
                // and a null input becomes an empty string before filtering.
                string safeTypeIDs = Regex.Replace(WTMSelectedTypeID ?? string.Empty, "[^0-9,]", string.Empty);

                // Frame query
                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master").Append(DB_Com_Methods.WRLC());
                // ActiveYN and SuperType are written to every listed row, along with the
                // modification time and user.
                SQL.AppendLine(" SET WTM_ActiveYN='" + Core_String.gFixSQLString(ActiveYN) + "'");
                SQL.AppendLine("     ,WTM_LastModified_At=Getdate() ");
                SQL.AppendLine("     ,WTM_Super_type='" + Core_String.gFixSQLString(SuperType) + "'");
                SQL.AppendLine("     ,WTM_LastModified_By= '" + Core_String.gFixSQLString(Login) + "'");
                // The IN list lets one call change several rows. '12,15' updates WTM_ID 12 and 15
                // together.
                SQL.AppendLine(" WHERE  WTM_ID in(" + safeTypeIDs + ") ");
                

                //Audit workflow type table
                oSqlParameter[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                oSqlParameter[1] = new SqlParameter("@tableName", "Workflow_Type_Master");
                oSqlParameter[2] = new SqlParameter("@tableUniColumnName", "WTM_ID");
                // The ID list goes to the audit as one string, for example '12,15'.
                oSqlParameter[3] = new SqlParameter("@tableUniColumnValueChanged", WTMSelectedTypeID);
                oSqlParameter[4] = new SqlParameter("@IUD_Type", "U");
                oSqlParameter[5] = new SqlParameter("@old_new_flag", "O");
                oSqlParameter[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                oSqlParameter[7] = new SqlParameter("@audit_ip", endpointProperty.Address);
                oConn.ExecuteStoredProc("USP_AuditWorkflowTables", oSqlParameter);

                // The update runs only after the 'O' audit call has returned.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    // Each slot is overwritten with a new parameter for the second audit call.
                    // Only old_new_flag changes, to 'N'.
                    oSqlParameter[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                    oSqlParameter[1] = new SqlParameter("@tableName", "Workflow_Type_Master");
                    oSqlParameter[2] = new SqlParameter("@tableUniColumnName", "WTM_ID");
                    oSqlParameter[3] = new SqlParameter("@tableUniColumnValueChanged", WTMSelectedTypeID);
                    oSqlParameter[4] = new SqlParameter("@IUD_Type", "U");
                    oSqlParameter[5] = new SqlParameter("@old_new_flag", "N");
                    oSqlParameter[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                    oSqlParameter[7] = new SqlParameter("@audit_ip", endpointProperty.Address);
                    oConn.ExecuteStoredProc("USP_AuditWorkflowTables", oSqlParameter);

                    // True follows the 'N' audit call; the procedure's result is not checked.
                    return true;
                }
                else
                {
                    // On failure, only the 'O' audit call has been made for this change.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown unchanged after the finally block clears the shared
                // fields.
                throw;
            }
            finally
            {
                // Clear objects
                oConn = null;
                // Clearing SQL and oConn here means the next method call builds its own statement
                // and accessor.
                SQL = null;
            }
        }//End Function
    }
}
