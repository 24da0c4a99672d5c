/*
 * Maintains workflow-type records and their user-group mappings in the common database by building
 * T-SQL text and running it through a shared accessor. Workflow types can be changed directly in
 * Workflow_Type_Master or staged as rows in Workflow_Type_Master_Checker, which are later read and
 * flagged as verified, rejected or deleted. Each method creates the class-level oConn accessor
 * when it is null and always sets oConn and SQL back to null in its finally block. So any method
 * that calls another one here must rebuild SQL, and re-create oConn, after that call returns.
 * Changes to Workflow_Type_Master and Workflow_Usergroup_Map are recorded through
 * USP_AuditWorkflowTables with the caller's remote address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Channels;


using PelroRio.SVCLib;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.DataContracts.Setup;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib;
using PelroRio.DataContracts.Setup.Workflow;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    internal partial class DB_Setup
    {

        /// <summary>
        /// Overwrites one Workflow_Type_Master row from the first array element only and returns
        /// the ExecuteSQL result. The change is bracketed by two audit calls: one flagged "O"
        /// before the UPDATE and one flagged "N" after it succeeds. Any further elements in the
        /// array are ignored.
        /// </summary>
        internal bool DB_UPDATE_WFType_Data(WFTypeMaster[] wftypemaster, String Login)
        {
            // Eight slots, one per USP_AuditWorkflowTables parameter. The same array is filled
            // again for the second audit call, and every slot is overwritten.
            IDbDataParameter[] sqlParams = new IDbDataParameter[8];

            // The caller's endpoint is read from the current WCF operation context, so this method
            // must run inside a service operation. Its Address becomes @audit_ip in both audit
            // calls.
            RemoteEndpointMessageProperty remoteInfo = null;
            remoteInfo = (RemoteEndpointMessageProperty)OperationContext.Current.
             IncomingMessageProperties[RemoteEndpointMessageProperty.Name];



            try
            {
                SQL = new StringBuilder();

                // oConn is shared by every method in the class and is nulled in each finally
                // block, so in practice it is usually rebuilt here.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

             
                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" SET ");
                // Every user-supplied value passes through Core_String.gFixSQLString before being
                // placed inside quotes. The title uses an N'' literal so it is stored as Unicode
                // text.
                SQL.AppendLine("     WTM_Code= '" + Core_String.gFixSQLString(wftypemaster[0].WTM_Code) + "' ");
                SQL.AppendLine("    ,WTM_Title = N'" + Core_String.gFixSQLString(wftypemaster[0].WTM_NAME) + "'");

                SQL.AppendLine("    ,WTM_LastModified_At=Getdate() ");
                SQL.AppendLine("    ,WTM_Super_type='" + Core_String.gFixSQLString(wftypemaster[0].superType) + "'");
                SQL.AppendLine("    ,WTM_LastModified_By= '" + Core_String.gFixSQLString(Login) + "'");
                // The active flag is always set to 'Y' here, whatever the input carries.
                // DB_UPDATE_VeriFyWTMTypeMaster writes the caller's WTM_ActiveYN afterwards.
                SQL.AppendLine("    ,WTM_ActiveYN='Y'");
                SQL.AppendLine("    ,WTM_ShowOnDashBoardYN='" + Core_String.gFixSQLString(Convert.ToString(wftypemaster[0].ShowOnDashBoard)) + "'");
                SQL.AppendLine("    ,WTM_ShowButtonsOnWFYN='" + Core_String.gFixSQLString(wftypemaster[0].ShowButtonsOnWorkflow) + "'");
                SQL.AppendLine("    ,WTM_Display_seqence='" + Core_String.gFixSQLString(wftypemaster[0].WTM_Display_seqence.ToString()) + "'");
                SQL.AppendLine("  , WTM_Page_Link='" + Core_String.gFixSQLString(wftypemaster[0].WTM_Page_Link) + "'");
                SQL.AppendLine("  , WF_Column_Specifier='" + Core_String.gFixSQLString(wftypemaster[0].WF_Column_Specifier) + "'");
                SQL.AppendLine("   ,WTM_Apply_Date_Filter ='" + Core_String.gFixSQLString(wftypemaster[0].WTM_Apply_Date_Filter) + "' ");
                SQL.AppendLine("  ,WTM_SourceSP ='" + Core_String.gFixSQLString(wftypemaster[0].WTM_SourceSP) + "' ");
                SQL.AppendLine("  ,WTM_StopPushNotification ='" + Core_String.gFixSQLString(Convert.ToString(wftypemaster[0].WTM_StopPushNotification)) + "' ");
                // The key is compared as quoted text. For example, WTM_ID 42 produces WHERE WTM_ID
                // in('42').
                SQL.AppendLine(" WHERE  WTM_ID in('" + Core_String.gFixSQLString(wftypemaster[0].WTM_ID.ToString()) + "') ");

                
                {
                    // This first audit call, flagged "O", runs before the UPDATE executes, so it
                    // is made while the row still holds its previous values.
                    sqlParams[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                    sqlParams[1] = new SqlParameter("@tableName", "Workflow_Type_Master");
                    sqlParams[2] = new SqlParameter("@tableUniColumnName", "WTM_ID");
                    sqlParams[3] = new SqlParameter("@tableUniColumnValueChanged", wftypemaster[0].WTM_ID.ToString());
                    sqlParams[4] = new SqlParameter("@IUD_Type", "U");
                    sqlParams[5] = new SqlParameter("@old_new_flag", "O");
                    sqlParams[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                    sqlParams[7] = new SqlParameter("@audit_ip", remoteInfo.Address);
                    oConn.ExecuteStoredProc("USP_AuditWorkflowTables", sqlParams);
                }

                // The "N" audit row is written only when ExecuteSQL reports success. On failure
                // the method returns false, leaving only the "O" audit row.
                if ((oConn.ExecuteSQL(SQL.ToString())))
                {
                    sqlParams[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                    sqlParams[1] = new SqlParameter("@tableName", "Workflow_Type_Master");
                    sqlParams[2] = new SqlParameter("@tableUniColumnName", "WTM_ID");
                    sqlParams[3] = new SqlParameter("@tableUniColumnValueChanged", wftypemaster[0].WTM_ID.ToString());
                    sqlParams[4] = new SqlParameter("@IUD_Type", "U");
                    sqlParams[5] = new SqlParameter("@old_new_flag", "N");
                    sqlParams[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                    sqlParams[7] = new SqlParameter("@audit_ip", remoteInfo.Address);
                    oConn.ExecuteStoredProc("USP_AuditWorkflowTables", sqlParams);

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
                // Nulling the shared fields means that a caller such as
                // DB_UPDATE_VeriFyWTMTypeMaster gets oConn and SQL back as null after this
                // returns.
                oConn = null;
                SQL = null;

            }
        }

        /// <summary>
        /// Stages an edit of a workflow type by inserting a pending row into
        /// Workflow_Type_Master_Checker, instead of changing the master table. Only the first array
        /// element is used. Unlike DB_UPDATE_WFType_Data, it keeps the caller's WTM_ActiveYN rather
        /// than forcing 'Y'.
        /// </summary>
        internal bool DB_UPDATE_WFType_Data_Checker(WFTypeMaster[] wftypemaster, String Login)
        {

            IDbDataParameter[] sqlParams = new IDbDataParameter[8];

            RemoteEndpointMessageProperty remoteInfo = null;
            remoteInfo = (RemoteEndpointMessageProperty)OperationContext.Current.
             IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

            bool columnExist = false;
            try
            {
                SQL = new StringBuilder();
                remoteInfo = (RemoteEndpointMessageProperty)OperationContext.Current.
                    IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                  
                // Checks whether the WTM_Partner_Workflows column exists on
                // dbo.Workflow_Type_Master. The result decides whether that column is written into
                // the checker row.
                SQL.AppendLine("SELECT 1 FROM sys.columns WHERE Name = 'WTM_Partner_Workflows' AND Object_ID = Object_ID('dbo.Workflow_Type_Master')");
                
                // The query returns 1 when the column is present, and columnExist then becomes
                // true. Any other result leaves it false, and the partner value is not written.
                if (oConn.ExecuteScalar(SQL.ToString(), "").ToString() == "1")
                    columnExist = true;

            
                SQL = new StringBuilder();
                // The column list and the VALUES list below are built in the same order. Any
                // column added or removed must change both lists at the same position.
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
                // The optional column sits between WTM_Display_seqence and WTM_Page_Link. Its
                // value is added under the same columnExist test, so the two lists stay aligned.
                if (columnExist)
                    SQL.AppendLine("   ,WTM_Partner_Workflows ");
                SQL.AppendLine("  , WTM_Page_Link");
                SQL.AppendLine("  , WF_Column_Specifier");
                SQL.AppendLine("   ,WTM_Apply_Date_Filter ");
                SQL.AppendLine("   ,WTM_SourceSP ");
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
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(Convert.ToString(wftypemaster[0].ShowOnDashBoard)) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].ShowButtonsOnWorkflow) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WTM_Display_seqence.ToString()) + "'");
                if (columnExist)
                    SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WTM_Partner_Workflows) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WTM_Page_Link) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WF_Column_Specifier) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WTM_Apply_Date_Filter) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WTM_SourceSP) + "'");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(wftypemaster[0].WTM_ID.ToString()) + "' ");
                // The row is marked unverified ('N'), with empty verified/rejected/deleted-by
                // values, action 'Update' and the requester set to Login.
                // DB_UPDATE_WFTypeChecker_Data later changes these flags.
                SQL.AppendLine(",  'N' ");
                SQL.AppendLine(" ,''");
                SQL.AppendLine(" ,''");
                SQL.AppendLine(" ,''");
                SQL.AppendLine(", 'Update' ");
                SQL.AppendLine(" ,'" + Core_String.gFixSQLString(Login) + "'");
                SQL.AppendLine(" ) ");

                // Returns the insert's ExecuteSQL result. No audit call is made for checker rows.
                if ((oConn.ExecuteSQL(SQL.ToString())))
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
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;

            }
        }

        /// <summary>
        /// Marks one checker row, identified by checkerId, as verified, rejected or deleted. It
        /// stamps the time with Getdate() and records Login as the user who acted.
        /// </summary>
        internal bool DB_UPDATE_WFTypeChecker_Data(string flagName, int checkerId, String Login)
        {

            IDbDataParameter[] sqlParams = new IDbDataParameter[8];

            RemoteEndpointMessageProperty remoteInfo = null;
            remoteInfo = (RemoteEndpointMessageProperty)OperationContext.Current.
             IncomingMessageProperties[RemoteEndpointMessageProperty.Name];



            try
            {
                SQL = new StringBuilder();

                remoteInfo = (RemoteEndpointMessageProperty)OperationContext.Current.
                    IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
             
                
                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master_Checker").Append(DB_Com_Methods.WRLC());

                // The three tests are separate ifs using exact, case-sensitive string comparison,
                // so at most one of "Verify", "Reject" or "Delete" adds the SET clause.
                if (flagName.Equals("Verify"))
                {
                    SQL.AppendLine(" SET WTM_VerifiedYN='Y' ");
                    SQL.AppendLine("     ,WTM_Verified_At=Getdate() ");
                    SQL.AppendLine("     ,WTM_Verified_By= '" + Core_String.gFixSQLString(Login) + "'");
                }

                if (flagName.Equals("Reject"))
                {
                    SQL.AppendLine(" SET WTM_RejectedYN='Y'");
                    SQL.AppendLine("     ,WTM_Rejected_At=Getdate() ");
                    SQL.AppendLine("     ,WTM_Rejected_By= '" + Core_String.gFixSQLString(Login) + "'");
                }

                if (flagName.Equals("Delete"))
                {
                    SQL.AppendLine(" SET WTM_DeletedYN='Y'");
                    SQL.AppendLine("     ,WTM_Deleted_At=Getdate() ");
                    SQL.AppendLine("     ,WTM_Deleted_By= '" + Core_String.gFixSQLString(Login) + "'");
                }

                // checkerId is an int, so it is appended unquoted. For example, 17 gives WHERE
                // WTM_Checker_ID = 17.
                SQL.AppendLine(" WHERE  WTM_Checker_ID  = " + checkerId.ToString());

                if ((oConn.ExecuteSQL(SQL.ToString())))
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
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;

            }
        }

        /// <summary>
        /// Applies a batch of workflow types one element at a time. Elements whose WTM_ID text is
        /// "0" go to DB_SAVE_WFType_Data, and all others are updated through DB_UPDATE_WFType_Data
        /// and then given their own active flag. The returned value comes from the last element
        /// processed only.
        /// </summary>
        internal bool DB_UPDATE_VeriFyWTMTypeMaster(WFTypeMaster[] wftypemaster, String Login)
        {

            IDbDataParameter[] sqlParams = new IDbDataParameter[8];
            RemoteEndpointMessageProperty remoteInfo = null;
            remoteInfo = (RemoteEndpointMessageProperty)OperationContext.Current.
             IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

            bool result = false;

            try
            {

                // result is overwritten on every pass. For example, with three elements where the
                // first fails and the last two succeed, the method returns true.
                for (int i = 0; i <= (wftypemaster.Length) - 1; i++)
                {
                    if (wftypemaster[i].WTM_ID.ToString() != null)
                    {
                        // WTM_ID rendered as "0" is treated as a record that does not exist yet,
                        // so it is saved as new rather than updated.
                        if (wftypemaster[i].WTM_ID.ToString().Equals("0"))
                        {
                            result = DB_SAVE_WFType_Data(new WFTypeMaster[] { wftypemaster[i] }, Login);
                        }
                    }
                    if (wftypemaster[i].WTM_ID.ToString() != null)
                    {
                        if (!wftypemaster[i].WTM_ID.ToString().Equals("0"))
                        {
                            // Each element is wrapped in a one-element array because
                            // DB_UPDATE_WFType_Data reads only index 0.
                            result = DB_UPDATE_WFType_Data(new WFTypeMaster[] { wftypemaster[i] }, Login);
                            if (result)
                            {
                                // DB_UPDATE_WFType_Data nulls the shared SQL in its finally block,
                                // so a new builder is required here before appending.
                                SQL = new StringBuilder();
                                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master").Append(DB_Com_Methods.WRLC());
                                SQL.AppendLine(" SET ");

                                SQL.AppendLine("   WTM_ActiveYN ='" + Core_String.gFixSQLString(wftypemaster[i].WTM_ActiveYN) + "'");
                                SQL.AppendLine(" Where WTM_ID = '" + Core_String.gFixSQLString(wftypemaster[i].WTM_ID.ToString()) + "'");

                                // oConn is also null again after the nested call, so it is
                                // re-created before this second statement runs.
                                if (oConn == null)
                                {
                                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                                }
                                if ((oConn.ExecuteSQL(SQL.ToString())))
                                {
                                    result = true;

                                }
                                else
                                {
                                    result = false;

                                }
                            }
                        }
                    }
                }

                // When the array is empty, the loop never runs and false is returned.
                return result;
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
        /// Reads the staged workflow-type columns for one checker row. It returns the DataTable
        /// when at least one row matches and null otherwise, so callers must test for null rather
        /// than for an empty table.
        /// </summary>
        internal DataTable Get_WFTypeChecker_Data(int checkerId, String Login)
        {

            DataTable dt = null;

            RemoteEndpointMessageProperty remoteInfo = null;
            remoteInfo = (RemoteEndpointMessageProperty)OperationContext.Current.
             IncomingMessageProperties[RemoteEndpointMessageProperty.Name];



            try
            {
                SQL = new StringBuilder();
                remoteInfo = (RemoteEndpointMessageProperty)OperationContext.Current.
                    IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                SQL.AppendLine(" Select WTM_ID, WTM_Code ");
                SQL.AppendLine(",WTM_Title");
                SQL.AppendLine(",WTM_ActiveYN");
                SQL.AppendLine(",WTM_Super_type");
                SQL.AppendLine(",WTM_ShowOnDashBoardYN");
                SQL.AppendLine(",WTM_ShowButtonsOnWFYN");
                SQL.AppendLine(",WTM_Display_seqence");
                SQL.AppendLine(",WTM_Page_Link");
                SQL.AppendLine(",WF_Column_Specifier");
                SQL.AppendLine(",WTM_Apply_Date_Filter");
                SQL.AppendLine(",WTM_SourceSP");
                SQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master_Checker").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" WHERE  WTM_Checker_ID  = " + checkerId.ToString());
                dt = oConn.GetDataTable(SQL.ToString());
                // An empty result is turned into null here, not returned as a zero-row table.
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
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;

            }
        }

        /// <summary>
        /// Lists the allowed workflow super types from Common_Data, sorted by value. It returns
        /// null when none are defined.
        /// </summary>
        internal DataTable GETWorkflowSuperType()
        {

            DataTable dt = null;

            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.Append(" SELECT Data_Value ");
                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data").Append(DB_Com_Methods.WNLC());
                // Only rows whose Data_Type is exactly 'Workflow_Super_Type' are returned. The
                // table holds other lookup types as well.
                SQL.Append(" WHERE Data_Type = 'Workflow_Super_Type' ");
                SQL.Append(" Order by Data_Value ASC ");
              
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
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;

            }
        }

        /// <summary>
        /// Replaces the user-group mapping for a workflow. It first removes each listed group's
        /// existing row through CheckForUser, then inserts one row per group when MappingFlag is
        /// true. It returns false when the array is empty, MappingFlag is false or WorkflowID is
        /// null, and returns the batch insert's result otherwise.
        /// </summary>
        internal bool Update_Workflow_Usergroup_Map(string WorkflowID, Usergrp[] user, string WorkflowCode, bool MappingFlag, String Login)
        {
            try
            {

                IDbDataParameter[] sqlParams = new IDbDataParameter[8];


                RemoteEndpointMessageProperty remoteInfo = null;
                remoteInfo = (RemoteEndpointMessageProperty)OperationContext.Current.
                 IncomingMessageProperties[RemoteEndpointMessageProperty.Name];


                int CheckLength = user.Length;
                // The delete pass runs before any of the checks below, so existing mappings for
                // the listed groups are removed even when MappingFlag is false.
                for (int j = 0; j <= (user.Length) - 1; j++)
                {
                    this.CheckForUser(WorkflowID, WorkflowCode, user[j].Users.ToString(), Login);

                }
                // CheckForUser nulls SQL and oConn in its finally block, so both are rebuilt after
                // the loop.
                SQL = new StringBuilder();

                if (CheckLength != 0)
                {
                    if (MappingFlag)
                    {
                        if (oConn == null)
                        {
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        }


                        if (WorkflowID != null)
                        {

                            for (int k = 0; k <= (user.Length) - 1; k++)
                            {

                                // All inserts are joined into one batch, separated by semicolons,
                                // and sent in a single ExecuteSQL call.
                                SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Usergroup_Map").Append(DB_Com_Methods.WRLC());
                                SQL.AppendLine("( WorkflowID, Usergrp, WorkflowCode) values (");
                                SQL.AppendLine("'" + Core_String.gFixSQLString(WorkflowID) + "','" + Core_String.gFixSQLString(user[k].Users.ToString()) + "','" + Core_String.gFixSQLString(WorkflowCode) + "') ; ");


                            }

                            if (oConn.ExecuteSQL(SQL.ToString()))
                            {

                                SQL.Remove(0, SQL.Length);
                                // After the batch, the highest ID for this WorkflowID and
                                // WorkflowCode is looked up. Only that one row is audited. For
                                // example, if three groups receive IDs 101, 102 and 103, only 103
                                // gets an "I" audit entry.
                                SQL.Append("SELECT TOP 1 ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Usergroup_Map WITH (NOLOCK) WHERE WorkflowID = '" + Core_String.gFixSQLString(WorkflowID) + "'").
                                            Append("and WorkflowCode = '" + Core_String.gFixSQLString(WorkflowCode) + "'").Append(" ORDER BY ID DESC ");
                                sqlParams[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                                sqlParams[1] = new SqlParameter("@tableName", "Workflow_Usergroup_Map");
                                sqlParams[2] = new SqlParameter("@tableUniColumnName", "ID");
                                // The scalar lookup result is converted to text to serve as
                                // @tableUniColumnValueChanged.
                                sqlParams[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(SQL.ToString(), "").ToString());
                                sqlParams[4] = new SqlParameter("@IUD_Type", "I");
                                sqlParams[5] = new SqlParameter("@old_new_flag", "N");
                                sqlParams[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                                sqlParams[7] = new SqlParameter("@audit_ip", remoteInfo.Address);
                                oConn.ExecuteStoredProc("USP_AuditWorkflowTables", sqlParams);

                                return true;

                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                // Reached when the user array is empty, MappingFlag is false or WorkflowID is
                // null.
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;

            }

        }


        /// <summary>
        /// Deletes the mapping between one workflow ID and one user group, writing a "D"/"O" audit
        /// entry first. It returns true whenever WorkflowID is non-empty, regardless of the
        /// DELETE's outcome, and false without touching the database when it is the empty string.
        /// </summary>
        internal bool CheckForUser(string WorkflowID, string WorkflowCode, string UserGroup, String Login)
        {
            try
            {

                IDbDataParameter[] sqlParams = new IDbDataParameter[8];

                RemoteEndpointMessageProperty remoteInfo = null;
                remoteInfo = (RemoteEndpointMessageProperty)OperationContext.Current.
                 IncomingMessageProperties[RemoteEndpointMessageProperty.Name];



                SQL = new StringBuilder();
                sqldel = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The DELETE text is only built here. It is executed later, after the audit call.
                SQL.Append(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Usergroup_Map " + DB_Com_Methods.WRLC());
                SQL.AppendLine(" Where WorkflowID = '" + Core_String.gFixSQLString(WorkflowID) + "'");
                SQL.AppendLine(" And Usergrp = '" + Core_String.gFixSQLString(UserGroup) + "'");
                // A null WorkflowID is not equal to "", so only the empty string skips the work.
                if (WorkflowID != "")
                {
                    sqldel.Clear();
                    // sqldel holds the lookup separately from the pending DELETE in SQL, so the
                    // two statements do not mix. It picks the highest matching ID.
                    sqldel.Append("SELECT TOP 1 ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Usergroup_Map WITH (NOLOCK) WHERE WorkflowID = '" + Core_String.gFixSQLString(WorkflowID) + "'").
                                Append("and Usergrp = '" + Core_String.gFixSQLString(UserGroup) + "'").Append(" ORDER BY ID DESC ");
                    sqlParams[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                    sqlParams[1] = new SqlParameter("@tableName", "Workflow_Usergroup_Map");
                    sqlParams[2] = new SqlParameter("@tableUniColumnName", "ID");
                    sqlParams[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(sqldel.ToString(), "").ToString());
                    sqlParams[4] = new SqlParameter("@IUD_Type", "D");
                    sqlParams[5] = new SqlParameter("@old_new_flag", "O");
                    sqlParams[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                    sqlParams[7] = new SqlParameter("@audit_ip", remoteInfo.Address);
                    // The lookup and audit run before the DELETE, so the row being removed can
                    // still be found and its ID recorded.
                    oConn.ExecuteStoredProc("USP_AuditWorkflowTables", sqlParams);
                    oConn.ExecuteSQL(SQL.ToString());
                    // The DELETE's ExecuteSQL result is not checked, so true here only means the
                    // statements were issued.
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
        /// Get all user groups mapped to a workflow
        /// </summary>
        internal DataTable DB_GetALLUsers(string WorkflowCode)
        {

            // Looks up by WorkflowCode, not WorkflowID. The group column is aliased as Users,
            // sorted descending, and null is returned when no mapping exists.
            DataTable dt = null;

            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.Append(" SELECT Usergrp as Users");
                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Usergroup_Map").Append(DB_Com_Methods.WNLC());

                SQL.Append(" WHERE WorkflowCode = '" + Core_String.gFixSQLString(WorkflowCode) + "'");
                SQL.Append(" Order by Users DESC");

                dt = oConn.GetDataTable(SQL.ToString());
                // As elsewhere in this class, an empty result becomes null rather than a zero-row
                // table.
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
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;

            }
        }
        #region "Audit trail for SP"

        /// <summary>
        /// Removes every user-group mapping for a workflow ID. It writes one audit entry before the
        /// DELETE runs, and returns true when WorkflowID is non-empty and false for the empty
        /// string.
        /// </summary>
        internal bool deleteWfUserGroupMap(string WorkflowID, String Login)
        {
            try
            {

                IDbDataParameter[] sqlParams = new IDbDataParameter[8];


                RemoteEndpointMessageProperty remoteInfo = null;
                remoteInfo = (RemoteEndpointMessageProperty)OperationContext.Current.
                 IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                SQL = new StringBuilder();
                sqldel = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Unlike CheckForUser, no Usergrp filter is used here, so all groups for the
                // workflow are deleted in one statement.
                SQL.Append(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Usergroup_Map " + DB_Com_Methods.WRLC());
                SQL.AppendLine(" Where WorkflowID = '" + Core_String.gFixSQLString(WorkflowID) + "'");

                if (WorkflowID != "")
                {
                    sqldel.Clear();
                    // Only the highest ID for the workflow is fetched and audited. For example,
                    // deleting rows 5, 6 and 9 produces a single "D" audit entry for 9.
                    sqldel.Append("SELECT TOP 1 ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Usergroup_Map WITH (NOLOCK) WHERE WorkflowID = '" + Core_String.gFixSQLString(WorkflowID) + "'").Append(" ORDER BY ID DESC ");
                    sqlParams[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                    sqlParams[1] = new SqlParameter("@tableName", "Workflow_Usergroup_Map");
                    sqlParams[2] = new SqlParameter("@tableUniColumnName", "ID");
                    sqlParams[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(sqldel.ToString(), "").ToString());
                    sqlParams[4] = new SqlParameter("@IUD_Type", "D");
                    sqlParams[5] = new SqlParameter("@old_new_flag", "O");
                    sqlParams[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                    sqlParams[7] = new SqlParameter("@audit_ip", remoteInfo.Address);
                    // The audit runs before the DELETE so that the ID lookup above still finds a
                    // row to record.
                    oConn.ExecuteStoredProc("USP_AuditWorkflowTables", sqlParams);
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
