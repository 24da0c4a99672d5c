/*
 * Reads and writes the template-to-workflow-type mappings in the common database, along with a
 * checker table that holds mapping requests until they are verified or rejected. The lookup
 * methods build SQL text and return DataTables; most of them return null instead of an empty
 * table. Saving replaces a template's mappings with fresh rows. The checker methods queue INSERT
 * or DELETE requests, and verification applies them to the live table. Every method uses the
 * shared oConn and SQL members, creating oConn when it is null and setting both to null in
 * finally. A method that calls another one must therefore re-create oConn afterwards. Inserts and
 * deletes on the live table are logged through USP_AuditWorkflowTables, along with the caller's IP
 * taken from the WCF operation context.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Channels;

using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
#endregion

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
   internal partial class DB_Setup
    {
        #region Update_Partner_Workflows
        /// <summary>
        /// Stores MappedWorkflowIds as one string in WTM_Partner_Workflows of the
        /// Workflow_Type_Master row whose WTM_ID is WorkflowId. Returns the result of the update,
        /// or false without writing anything when that column does not exist.
        /// </summary>
        internal bool DB_UpdatePartnerWorkflows(string WorkflowId, string MappedWorkflowIds)
        {
            // Becomes true only when the catalog check below finds the column.
            bool IsExists = false;
            try
            {
                SQL = new StringBuilder();
                
                if (oConn == null)
                {
                    // The connection is created only when the shared member is null. Every method
                    // in this class sets it back to null in finally, so a new one is usually
                    // created here.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Asks sys.columns whether the column exists, so the update below runs only
                // against a schema that has the column.
                SQL.AppendLine("SELECT 1 FROM sys.columns WHERE Name = 'WTM_Partner_Workflows' AND Object_ID = Object_ID('dbo.Workflow_Type_Master')");

                // Convert.ToString turns a null scalar into an empty string. When the column is
                // absent no row comes back, and the comparison with "1" is false.
                if (Convert.ToString(oConn.ExecuteScalar(SQL.ToString(), "")) == "1")
                {
                    IsExists = true;
                }

                // A fresh builder is needed so the update text does not carry the catalog query
                // with it.
                SQL = new StringBuilder();

                if(IsExists){
                    // The UPDATE target has the WRLC fragment from DB_Com_Methods appended right
                    // after the table name.
                    SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master ")
                       .AppendLine(DB_Com_Methods.WRLC());
                       // The whole MappedWorkflowIds value goes into the column as a single quoted
                       // literal, for example "3,8,12", after passing through gFixSQLString.
                       SQL.Append("SET WTM_Partner_Workflows = '")
                       .Append(Core_String.gFixSQLString(MappedWorkflowIds))
                       .AppendLine("'");
                       SQL.Append(" WHERE WTM_ID = '")
                       .Append(Core_String.gFixSQLString(WorkflowId))
                       .AppendLine("'");

                    // Returns whatever ExecuteSQL reports for the update.
                    return oConn.ExecuteSQL(SQL.ToString());
                }

                // Reached only when the column is missing; the database is left unchanged.
                return false;
            }
            catch(Exception)
            { throw; }
            finally
            {
                // Clearing both shared members here means the next call on this object must create
                // its own connection.
                oConn = null; SQL = null;
            }

        }
        #endregion

        #region Get_Templates
        /// <summary>
        /// Lists templates for display, with an empty TemplateName meaning all of them. Returns
        /// null instead of an empty table when nothing matches.
        /// </summary>
        internal DataTable Get_Templates(string TemplateName)
        {
            DataTable DtRecord = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The display name gets leading spaces, and " (scheme) " is added when a scheme is
                // joined. For example, template Alpha with scheme S1 gives "…Alpha (S1) ". With no
                // scheme, ' ('+NULL+') ' becomes NULL, and ISNULL turns it into '', leaving just
                // the padded name.
                SQL.AppendLine("select Template_id,('         '+Template_Name+ISNULL(' ('+SC.Scheme_Name+') ','')) AS Template_Name ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM ").Append(DB_Com_Methods.WNLC());
                // Both joins are LEFT OUTER, so templates with no scheme still appear. A template
                // linked to several schemes appears once per scheme.
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST ON TM.Template_Id=ST.ST_Template_ID ");
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC ON ST.ST_Scheme_Code=SC.Scheme_Code ");
                // Only the empty string skips the filter. A null TemplateName fails this test and
                // is added to the LIKE pattern.
                if(TemplateName!="")
                {
                    // Matches the text anywhere in the name. For example, "pay" matches
                    // "Repayment".
                    SQL.AppendLine("where template_name like '%" + Core_String.gFixSQLString(TemplateName) +"%'");
                }
                SQL.AppendLine(" Order By TM.Template_Name ");
                DtRecord = oConn.GetDataTable(SQL.ToString());

                // Callers must test for null; an empty result is never returned as a table.
                if (DtRecord.Rows.Count > 0)
                {
                    return DtRecord;
                }
                else
                {
                    return null; 
                }
            
            }
            catch (Exception)
            { throw; }
            finally
            {
                oConn = null; SQL = null;
            }

        }
        #endregion


        #region Get_WorkFlowTypes
        /// <summary>
        /// Returns active workflow types (id and title), optionally limited to one super type.
        /// Returns null when none match.
        /// </summary>
        internal DataTable Get_WorkFlowTypes(string SuperType, string Config)
        {
            DataTable DtRecord = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("select WTM_ID , WTM_Title");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master").Append(DB_Com_Methods.WNLC());
                // Only rows flagged active with 'Y' are listed.
                SQL.AppendLine("where WTM_ActiveYN='Y'");
                // The super-type filter applies only when both conditions hold. If Config is
                // anything other than "Y", all active types come back even when SuperType is
                // given.
                if(SuperType!="" && Config=="Y")
                {
                    SQL.AppendLine(" and WTM_Super_type='" + Core_String.gFixSQLString(SuperType) + "'");
                }
                // Sorts on the trimmed title, so padding spaces in stored titles do not affect the
                // order.
                SQL.AppendLine("Order by LTRIM(RTRIM(WTM_Title)) ASC ");
                DtRecord = oConn.GetDataTable(SQL.ToString());

                if (DtRecord.Rows.Count > 0)
                {
                    return DtRecord;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            { throw; }
            finally
            {
                oConn = null; SQL = null;
            }

        }
        #endregion

        #region Get_Mapped_TemplateWorkFlowTypes
        /// <summary>
        /// Returns the workflow types mapped to one template for one hedging type (objectType), or
        /// null when there are none.
        /// </summary>
        internal DataTable Get_Mapped_TemplateWorkFlowTypes(string TemplateId, string objectType)
        {
            DataTable DtRecord = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("select WT_Template_ID, WT_Workflow_Type_ID");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Workflow_Map").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("where WT_Template_ID='" + Core_String.gFixSQLString(TemplateId) + "'");
                // objectType is compared with WT_Hedging_Type. The same template can have
                // different mappings for each value.
                SQL.AppendLine(" and WT_Hedging_Type='" + Core_String.gFixSQLString(objectType) + "'");
                DtRecord = oConn.GetDataTable(SQL.ToString());

                if (DtRecord.Rows.Count > 0)
                {
                    return DtRecord;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            { throw; }
            finally
            {
                oConn = null; SQL = null;
            }

        }
        #endregion

        #region DB_Check_Template_WorkFlow_Map
        /// <summary>
        /// Looks up the WT_ID rows for one template, workflow type and hedging type. Unlike the
        /// other lookups, it returns the table even when it is empty. Callers use Rows.Count to
        /// decide whether a mapping already exists. Because of its finally block, callers find
        /// oConn null once it returns.
        /// </summary>
        internal DataTable DB_Check_Template_WorkFlow_Map(string TemplateId, string WorkflowTypeID, string objectType)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("select WT_ID");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Workflow_Map").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("where wt_template_id='" + Core_String.gFixSQLString(TemplateId) + "'");
                SQL.AppendLine("and WT_Workflow_Type_id='" + Core_String.gFixSQLString(WorkflowTypeID) + "'");
                SQL.AppendLine(" and WT_Hedging_Type='" + Core_String.gFixSQLString(objectType) + "'");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception)
            { throw; }
            finally
            {
                // Callers depend on this: after calling this method they must create oConn again
                // before any further database work.
                oConn = null;
                SQL = null;
            }

        }
        #endregion


        #region DB_Get_Common_Data

        /// <summary>
        /// Returns Common_Data rows of one Data_Type, sorted by value, or null when there are none.
        /// </summary>
        internal DataTable DB_Get_Common_Data(string DataType)
        {
            DataTable DtRecord = null;

            try
            {
                SQL = new StringBuilder();


                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("Select Data_Value, Data_Type");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Data_Type='" + Core_String.gFixSQLString(DataType) + "'");
                SQL.AppendLine(" Order by Data_Value ASC");

                DtRecord = oConn.GetDataTable(SQL.ToString());
                if (DtRecord.Rows.Count > 0)
                {
                    return DtRecord;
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
                oConn = null; SQL = null;
            }

        }
        #endregion

        #region DB_Save_Template_WorkFlow_Mapping
        /// <summary>
        /// Replaces a template's live mappings for one hedging type with the workflow types in
        /// WorkflowTypeID. It deletes the existing rows, limited to one super type when Config is
        /// "Y", and then inserts each requested type. Every deleted and inserted row is logged
        /// through USP_AuditWorkflowTables. It returns true whenever no exception is thrown,
        /// including when individual inserts report failure.
        /// </summary>
        internal bool DB_Save_Template_WorkFlow_Mapping(string TemplateId, string[] WorkflowTypeID, string SuperType, string Config, string Login, string objectType, string workflowName)
        {
            string IDs = "";

            StringBuilder AuditSQL = new StringBuilder();
            DataTable Dt; long intcount;
            IDbDataParameter[] p_auditParams; p_auditParams = new IDbDataParameter[8];

            RemoteEndpointMessageProperty clientEndpoint = null;
            // This is read before the try block, so it needs a current WCF OperationContext.
            // Without one, OperationContext.Current is null and the call throws before any SQL
            // runs.
            clientEndpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

            try
            {


                SQL = new StringBuilder();
                AuditSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Joins the ids with commas, so ["5","7"] gives "5,7".
                foreach (string strID in WorkflowTypeID)
                {
                    if (IDs == string.Empty)
                    { IDs += strID; }
                    else { IDs = IDs + "," + strID; }
                }


                SQL = new StringBuilder();
                // The DELETE is only built here. It runs later, after the rows it will remove have
                // been logged.
                SQL.AppendLine("Delete from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Template_Workflow_Map ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine("where WT_Template_ID='" + Core_String.gFixSQLString(TemplateId) + "'");
                if (!string.IsNullOrEmpty(SuperType) & Config == "Y")// only the workflows of the selected super type
                {
                    SQL.AppendLine(" and WT_Workflow_Type_ID in(select wtm_id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master ").Append(DB_Com_Methods.WNLC()).Append("  where WTM_Super_type='" + Core_String.gFixSQLString(SuperType) + "')");
                }

                // The hedging-type condition is always added, so mappings for other object types
                // are kept.
                SQL.AppendLine("and WT_Hedging_Type='" + Core_String.gFixSQLString(objectType) + "'");

                long intTemplateID = 0;
                // A non-numeric TemplateId throws a FormatException here, before anything is
                // deleted or logged.
                intTemplateID = Int64.Parse(TemplateId);

                AuditSQL = new StringBuilder();
                // For an id of 0 or below, the audit step is skipped, but the DELETE still runs.
                if (intTemplateID > 0)
                {
                    AuditSQL.Clear();
                    // This query selects the same rows as the pending DELETE, with the same
                    // template, optional super type and hedging type, so each one can be logged as
                    // deleted.
                    AuditSQL.Append("SELECT DISTINCT WT_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map WITH (NOLOCK) WHERE WT_Template_ID = '").Append(intTemplateID.ToString() + "' ");
                    if (!string.IsNullOrEmpty(SuperType) & Config == "Y")// only the workflows of the selected super type
                    {
                        AuditSQL.AppendLine(" and WT_Workflow_Type_ID in(select wtm_id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master ").Append(DB_Com_Methods.WNLC()).Append("  where WTM_Super_type='" + Core_String.gFixSQLString(SuperType) + "')");
                    }
                    AuditSQL.AppendLine("and WT_Hedging_Type='" + Core_String.gFixSQLString(objectType) + "'");
                    AuditSQL.Append("ORDER BY WT_ID DESC");

                    Dt = oConn.GetDataTable(AuditSQL.ToString());
                    if (Dt.Rows.Count > 0)
                    {
                        // Each row gets one audit call, with IUD type D, flag O and actor SYSTEM.
                        // The parameter array is overwritten in place on every pass.
                        for (int x = 0; x < Dt.Rows.Count; x++)
                        {
                            intcount = Int64.Parse(Dt.Rows[x][0].ToString());

                            p_auditParams[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                            p_auditParams[1] = new SqlParameter("@tableName", "Template_Workflow_Map");
                            p_auditParams[2] = new SqlParameter("@tableUniColumnName", "WT_ID");
                            p_auditParams[3] = new SqlParameter("@tableUniColumnValueChanged", intcount);
                            p_auditParams[4] = new SqlParameter("@IUD_Type", "D");
                            p_auditParams[5] = new SqlParameter("@old_new_flag", "O");
                            p_auditParams[6] = new SqlParameter("@actionby", "SYSTEM");
                            p_auditParams[7] = new SqlParameter("@audit_ip", clientEndpoint.Address);

                            oConn.ExecuteStoredProc("USP_AuditWorkflowTables", p_auditParams);
                        }
                    }
                }


                // The delete runs only after every matching row has been logged while it still
                // existed.
                oConn.ExecuteSQL(SQL.ToString());

                foreach (string strID in WorkflowTypeID)
                {
                    // After the delete, this finds a row only for mappings the delete did not
                    // cover, such as those of another super type. An insert is skipped in that
                    // case, so no duplicate row is added.
                    DataTable Dt2 = DB_Check_Template_WorkFlow_Map(TemplateId, strID, objectType);

                    // DB_Check_Template_WorkFlow_Map has just set oConn to null in its finally
                    // block, so the connection must be created again before the insert.
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }
                    if (Dt2.Rows.Count == 0)
                    {
                        SQL = new StringBuilder();
                        // Inserts an active ('Y') mapping row with the current server time, the
                        // login as creator, the hedging type and the workflow name.
                        SQL.AppendLine("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map ").Append(DB_Com_Methods.WRLC()).Append(" (WT_Template_id,WT_workflow_Type_id,WT_Active_YN,WT_Created_At,WT_Created_By,WT_Hedging_Type,WT_Workflow_Name)");
                        SQL.AppendLine("values(");
                        SQL.AppendLine("'" + Core_String.gFixSQLString(TemplateId) + "',");
                        SQL.AppendLine("'" + Core_String.gFixSQLString(strID) + "',");
                        SQL.AppendLine("'Y',");
                        SQL.AppendLine("GETDATE(),");
                        SQL.AppendLine("'" + Core_String.gFixSQLString(Login) + "',");
                        SQL.AppendLine("'" + Core_String.gFixSQLString(objectType) + "',");
                        SQL.AppendLine("'" + Core_String.gFixSQLString(workflowName) + "')");
                        // Only a successful insert is logged. A failed insert is passed over
                        // quietly and the loop moves on.
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            // Empties the builder used earlier for the delete audit so it can hold
                            // the lookup for the new row.
                            AuditSQL.Remove(0, AuditSQL.Length);

                            // Takes the highest WT_ID for this template, type and hedging value,
                            // which is treated as the row just inserted. It is keyed on the parsed
                            // intTemplateID rather than the raw string.
                            AuditSQL.Append("SELECT TOP 1 WT_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map WITH (NOLOCK) WHERE WT_Template_ID = '").Append(intTemplateID.ToString() + "' ");
                            AuditSQL.AppendLine(" and WT_Workflow_Type_ID='" + Core_String.gFixSQLString(strID) + "'");

                            AuditSQL.AppendLine("and WT_Hedging_Type='" + Core_String.gFixSQLString(objectType) + "'");
                            AuditSQL.Append("ORDER BY WT_ID DESC");

                            p_auditParams[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                            p_auditParams[1] = new SqlParameter("@tableName", "Template_Workflow_Map");
                            p_auditParams[2] = new SqlParameter("@tableUniColumnName", "WT_ID");
                            // ToString on the scalar result throws if no row comes back.
                            p_auditParams[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(AuditSQL.ToString(), "").ToString());
                            p_auditParams[4] = new SqlParameter("@IUD_Type", "I");
                            p_auditParams[5] = new SqlParameter("@old_new_flag", "N");
                            // Inserts are logged under the login, while the deletes above are
                            // logged as SYSTEM.
                            p_auditParams[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                            p_auditParams[7] = new SqlParameter("@audit_ip", clientEndpoint.Address);

                            oConn.ExecuteStoredProc("USP_AuditWorkflowTables", p_auditParams);

                        }
                    }

                }



                return true;
            }
            catch (Exception)
            { throw; }
            finally
            {
                oConn = null; SQL = null;
            }

        }
        #endregion


        #region DB_Delete Template Workflow Mapping


        /// <summary>
        /// Removes a template's live mappings for one hedging type, limited to the super type's
        /// workflows when Config is "Y". Every matching WT_ID is logged before the delete runs. It
        /// returns true unless an exception is thrown.
        /// </summary>
        internal bool DB_DeleteTemplateWorkflowMapping(string TemplateId, string SuperType, string Config, string objectType)
        {
            
            try
            {
                SQL = new StringBuilder();

                StringBuilder AuditSQL = new StringBuilder();
                DataTable Dt; long intcount;
                IDbDataParameter[] p_auditParams; p_auditParams = new IDbDataParameter[8];

                RemoteEndpointMessageProperty clientEndpoint = null;
                // Needs a WCF operation context in the same way as the save method; here a failure
                // is rethrown by the catch.
                clientEndpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];


                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

               
                SQL.AppendLine("Delete from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Template_Workflow_Map ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine("where WT_Template_ID='" + Core_String.gFixSQLString(TemplateId) + "'");
                if (!string.IsNullOrEmpty(SuperType) & Config == "Y")// only the workflows of the selected super type
                {
                    SQL.AppendLine(" and WT_Workflow_Type_ID in(select wtm_id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master ").Append(DB_Com_Methods.WNLC()).Append("  where WTM_Super_type='" + Core_String.gFixSQLString(SuperType) + "')");
                }

                SQL.AppendLine("and WT_Hedging_Type='" + Core_String.gFixSQLString(objectType) + "'");

                long intTemplateID = 0;
                // Throws a FormatException for a non-numeric id before anything is logged or
                // deleted.
                intTemplateID = Int64.Parse(TemplateId);

                AuditSQL = new StringBuilder();
                // Ids of 0 or below skip the audit, but the DELETE below still runs.
                if (intTemplateID > 0)
                {
                    AuditSQL.Clear();
                    // This mirrors the DELETE's WHERE clause, so the audited rows are exactly the
                    // ones about to be removed.
                    AuditSQL.Append("SELECT DISTINCT WT_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map WITH (NOLOCK) WHERE WT_Template_ID = '").Append(intTemplateID.ToString() + "' ");
                    if (!string.IsNullOrEmpty(SuperType) & Config == "Y")// only the workflows of the selected super type
                    {
                        AuditSQL.AppendLine(" and WT_Workflow_Type_ID in(select wtm_id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Type_Master ").Append(DB_Com_Methods.WNLC()).Append("  where WTM_Super_type='" + Core_String.gFixSQLString(SuperType) + "')");
                    }
                    AuditSQL.AppendLine("and WT_Hedging_Type='" + Core_String.gFixSQLString(objectType) + "'");
                    AuditSQL.Append("ORDER BY WT_ID DESC");

                    Dt = oConn.GetDataTable(AuditSQL.ToString());
                    if (Dt.Rows.Count > 0)
                    {
                        for (int x = 0; x < Dt.Rows.Count; x++)
                        {
                            intcount = Int64.Parse(Dt.Rows[x][0].ToString());

                            p_auditParams[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                            p_auditParams[1] = new SqlParameter("@tableName", "Template_Workflow_Map");
                            p_auditParams[2] = new SqlParameter("@tableUniColumnName", "WT_ID");
                            p_auditParams[3] = new SqlParameter("@tableUniColumnValueChanged", intcount);
                            p_auditParams[4] = new SqlParameter("@IUD_Type", "D");
                            p_auditParams[5] = new SqlParameter("@old_new_flag", "O");
                            p_auditParams[6] = new SqlParameter("@actionby", "SYSTEM");
                            p_auditParams[7] = new SqlParameter("@audit_ip", clientEndpoint.Address);

                            oConn.ExecuteStoredProc("USP_AuditWorkflowTables", p_auditParams);
                        }
                    }
                }

                // The ExecuteSQL result is ignored; the method reports true regardless.
                oConn.ExecuteSQL(SQL.ToString());
                return true;
            }
            catch (Exception)
            { throw; }
            finally
            { oConn = null; SQL = null; }

        }
        #endregion


        #region Get Template Workflow Details Checker
        /// <summary>
        /// Reads the checker queue. Mode "VIEWER", in any letter case, returns requests that were
        /// already verified or rejected. Any other mode returns pending requests. Returns null when
        /// no rows match.
        /// </summary>
        internal DataTable GetTemplateWorkflowDetails_Checker(string Mode)
        {
            DataTable DtRecord = null;
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
            
                SQL.AppendLine("select WT_Checker_ID,WT_Template_ID,WT_Template_Name, WT_Workflow_Type_ID,WT_Workflow_Name,WT_Hedging_Type");
                SQL.AppendLine(" ,WT_Verified_YN,WT_Verified_At,WT_Verified_By,WT_Rejected_YN,WT_Rejected_At,WT_Rejected_By");
                SQL.AppendLine(" ,WT_Deleted_YN,WT_Deleted_At,WT_Deleted_By,WT_Requested_By,WT_Action ");
                SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Workflow_Map_Checker").Append(DB_Com_Methods.WNLC());
                // A null Mode throws a NullReferenceException at ToUpper.
                if (Mode.ToUpper() == "VIEWER")
                {
                    SQL.AppendLine(" Where WT_Verified_YN='Y' OR WT_Rejected_YN='Y'  ");
                }
                else
                {
                    // Pending means not verified and with no rejection recorded. A row with
                    // WT_Rejected_YN = 'N' matches neither filter.
                    SQL.AppendLine(" Where WT_Verified_YN='N' AND WT_Rejected_YN IS NULL  ");
                }
                DtRecord = oConn.GetDataTable(SQL.ToString());

                if (DtRecord.Rows.Count > 0)
                {
                    return DtRecord;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            { throw; }
            finally
            {
                oConn = null; SQL = null;
            }
        }
        #endregion


        #region Template Workflow Mapping - CHECKER

        #region DB_SaveTemplateWorkFlowMapping_Checker
        /// <summary>
        /// Queues a mapping request in Template_Workflow_Map_Checker with WT_Verified_YN 'N', so it
        /// appears in the pending list until it is verified or rejected. ActionFlag INSERT or
        /// DELETE, in any letter case, picks the kind of request. Any other value writes nothing
        /// and still returns true.
        /// </summary>
        internal bool DB_SaveTemplateWorkFlowMapping_Checker(string WTid,string TemplateId, string TemplateName, string WorkflowTypeID, string WorkflowName, string SuperType, string Config, string Login, string objectType, string ActionFlag)
        {
            try
            {
                DataTable dt = null;
                if (ActionFlag.ToUpper() == "INSERT")
                {
                    SQL = new StringBuilder();
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }
                    // An INSERT request stores the template and workflow names with the ids, and
                    // records the login as both creator and requester.
                    SQL.AppendLine("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map_Checker ").Append(DB_Com_Methods.WRLC()).Append(" (WT_Template_id,WT_Template_Name,WT_workflow_Type_id,WT_Workflow_Name,WT_Active_YN,WT_Created_At,WT_Created_By,WT_Hedging_Type,WT_Verified_YN,WT_Action,WT_Requested_By )");
                    SQL.AppendLine("values(");
                    SQL.AppendLine("'" + Core_String.gFixSQLString(TemplateId) + "',");
                    SQL.AppendLine("'" + Core_String.gFixSQLString(TemplateName) + "',");
                    SQL.AppendLine("'" + Core_String.gFixSQLString(WorkflowTypeID) + "',");
                    SQL.AppendLine("'" + Core_String.gFixSQLString(WorkflowName) + "',");
                    SQL.AppendLine("'Y',");
                    SQL.AppendLine("GETDATE(),");
                    SQL.AppendLine("'" + Core_String.gFixSQLString(Login) + "',");
                    SQL.AppendLine("'" + Core_String.gFixSQLString(objectType) + "',");
                    SQL.AppendLine("'N',");
                    SQL.AppendLine("'INSERT',");
                    SQL.AppendLine("'" + Core_String.gFixSQLString(Login) + "')");
                    oConn.ExecuteSQL(SQL.ToString());
                }
                else if (ActionFlag.ToUpper() == "DELETE")
                {
                    StringBuilder SQL_NW = new StringBuilder();
                    // A DELETE request must point at an existing live mapping. The WTid passed in
                    // is replaced by the first matching WT_ID, and the method returns false,
                    // writing nothing, when none exists.
                    dt = DB_Check_Template_WorkFlow_Map(TemplateId, WorkflowTypeID, objectType);
                    if (dt != null && dt.Rows.Count > 0)
                        WTid = dt.Rows[0]["WT_ID"].ToString();
                    else
                        return false;
                    // The lookup above has set oConn to null, so it is created again here.
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }
                    SQL_NW.AppendLine("Insert into ");
                    SQL_NW.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map_Checker ").Append(DB_Com_Methods.WRLC());
                    SQL_NW.Append(" (WT_Template_id,WT_Template_Name,WT_workflow_Type_id,WT_Workflow_Name,WT_Active_YN,WT_Created_At,WT_Created_By,WT_Hedging_Type,WT_Verified_YN,WT_Action,WT_Requested_By,WT_Deleted_YN,WT_ID )");
                    SQL_NW.AppendLine("values(");
                    SQL_NW.AppendLine("'" + Core_String.gFixSQLString(TemplateId) + "',");
                    SQL_NW.AppendLine("'" + Core_String.gFixSQLString(TemplateName) + "',");
                    SQL_NW.AppendLine("'" + Core_String.gFixSQLString(WorkflowTypeID) + "',");
                    SQL_NW.AppendLine("'" + Core_String.gFixSQLString(WorkflowName) + "',");
                    SQL_NW.AppendLine("'Y',");
                    SQL_NW.AppendLine("GETDATE(),");
                    SQL_NW.AppendLine("'" + Core_String.gFixSQLString(Login) + "',");
                    SQL_NW.AppendLine("'" + Core_String.gFixSQLString(objectType) + "',");
                    SQL_NW.AppendLine("'N',");
                    SQL_NW.AppendLine("'DELETE',");
                    SQL_NW.AppendLine("'" + Core_String.gFixSQLString(Login) + "',");
                    // Marks the request as a delete and stores the live WT_ID it targets.
                    SQL_NW.AppendLine("'Y' , ");
                    SQL_NW.AppendLine("'" + WTid + "'");
                    SQL_NW.AppendLine(")");
                    oConn.ExecuteSQL(SQL_NW.ToString());
                }
                return true;
            }
            catch (Exception)
            { throw; }
            finally
            { oConn = null; SQL = null; }

        }
        #endregion 

        #region  DB_VerifyTemplateWorkFlowMapping
        /// <summary>
        /// Applies one checker request to the live table and marks it verified. The action is read
        /// from the stored checker row, not from the ActionFlag argument. For INSERT it adds the
        /// mapping; for DELETE it removes it and also records deletion details. The checker row is
        /// updated only when the live change reports success. Returns true unless an exception is
        /// thrown.
        /// </summary>
        internal bool DB_VerifyTemplateWorkFlowMapping(string TemplateId, string WorkflowTypeID, string SuperType, string Config, string Login, string objectType, string ActionFlag, string CheckerID,string workflowName)
        {
            string[] s = new string[1];
            try
            {              
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine(" Select WT_Action from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Workflow_Map_Checker").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where WT_Checker_id = '" + Core_String.gFixSQLString(CheckerID) + "'");
                // Rows[0] throws when no checker row has this id.
                string ActionFlag_ref= oConn.GetDataTable(SQL.ToString()).Rows[0]["WT_Action"].ToString();
                if(ActionFlag_ref.ToUpper()=="INSERT")
                {
                    s[0] =  WorkflowTypeID;
                    // This helper returns true without inserting when the mapping already exists,
                    // so the request is still marked verified in that case.
                    if (DB_InsertTemplateWorkflowMapping(TemplateId, WorkflowTypeID, Login, objectType, workflowName))
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Workflow_Map_Checker").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine(" SET ");
                        SQL.AppendLine("     WT_Verified_YN='Y', ");
                        SQL.AppendLine("     WT_Verified_At=Getdate(),  ");
                        SQL.AppendLine("     WT_Verified_By='" + Core_String.gFixSQLString(Login) + "'  ");
                        SQL.AppendLine(" Where WT_Checker_id = '" + Core_String.gFixSQLString(CheckerID) + "'");

                        // The helper clears oConn in its finally block, so it must be created
                        // again before the update.
                        if (oConn == null)
                        {
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        }
                        oConn.ExecuteSQL(SQL.ToString());

                    }

                }
                else if(ActionFlag_ref.ToUpper()=="DELETE")
                {
                    // The helper logs and deletes every live row for this template, type and
                    // hedging value, and always returns true unless it throws.
                    if(DB_DeleteTemplateWorkflowMappingByWorkflow(TemplateId, WorkflowTypeID, objectType))
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Workflow_Map_Checker").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine(" SET ");
                        SQL.AppendLine("     WT_Verified_YN='Y', ");
                        SQL.AppendLine("     WT_Verified_At=Getdate(),  ");
                        SQL.AppendLine("     WT_Verified_By='" + Core_String.gFixSQLString(Login) + "',  ");
                        SQL.AppendLine("     WT_Deleted_YN='Y',  ");
                        SQL.AppendLine("     WT_Deleted_At=Getdate(), ");
                        SQL.AppendLine("     WT_Deleted_By='" + Core_String.gFixSQLString(Login) + "'  ");
                        SQL.AppendLine(" Where WT_Checker_id = '" + Core_String.gFixSQLString(CheckerID) + "'");

                        if (oConn == null)
                        {
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        }
                        oConn.ExecuteSQL(SQL.ToString());
                    }

                }
             return true;
            }
            catch (Exception)
            { throw; }
            finally
            { oConn = null; SQL = null; }

        }
        #endregion

        private void DB_AuditTemplateWorkflowMap(object WtId, string IUDType, string OldNewFlag, string ActionBy)
        {
            RemoteEndpointMessageProperty clientEndpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            IDbDataParameter[] p_auditParams = new IDbDataParameter[8];
            p_auditParams[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
            p_auditParams[1] = new SqlParameter("@tableName", "Template_Workflow_Map");
            p_auditParams[2] = new SqlParameter("@tableUniColumnName", "WT_ID");
            p_auditParams[3] = new SqlParameter("@tableUniColumnValueChanged", WtId);
            p_auditParams[4] = new SqlParameter("@IUD_Type", IUDType);
            p_auditParams[5] = new SqlParameter("@old_new_flag", OldNewFlag);
            p_auditParams[6] = new SqlParameter("@actionby", ActionBy);
            p_auditParams[7] = new SqlParameter("@audit_ip", clientEndpoint.Address);
            oConn.ExecuteStoredProc("USP_AuditWorkflowTables", p_auditParams);
        }

        /// <summary>
        /// Adds one live mapping using parameterized SQL and logs it as an insert by Login. If the
        /// mapping already exists it returns true without writing or logging, which makes repeated
        /// calls harmless.
        /// </summary>
        private bool DB_InsertTemplateWorkflowMapping(string TemplateId, string WorkflowTypeID, string Login, string objectType, string workflowName)
        {
            try
            {
                if (DB_Check_Template_WorkFlow_Map(TemplateId, WorkflowTypeID, objectType).Rows.Count > 0)
                {
                    return true;
                }
                // A new connection is always created because the existence check has just set
                // oConn to null.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map ").Append(DB_Com_Methods.WRLC()).Append(" (WT_Template_id,WT_workflow_Type_id,WT_Active_YN,WT_Created_At,WT_Created_By,WT_Hedging_Type,WT_Workflow_Name)");
                SQL.AppendLine("values(@WT_Template_ID, @WT_Workflow_Type_ID, 'Y', GETDATE(), @WT_Created_By, @WT_Hedging_Type, @WT_Workflow_Name)");
                if (oConn.ExecuteSQL(SQL.ToString(), new IDbDataParameter[] { new SqlParameter("@WT_Template_ID", TemplateId), new SqlParameter("@WT_Workflow_Type_ID", WorkflowTypeID),
                    new SqlParameter("@WT_Created_By", Login), new SqlParameter("@WT_Hedging_Type", objectType), new SqlParameter("@WT_Workflow_Name", workflowName) }))
                {
                    SQL = new StringBuilder();
                    // Reuses the same parameter values to find the highest WT_ID for the triple,
                    // which is treated as the new row.
                    SQL.Append("SELECT TOP 1 WT_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Workflow_Map WITH (NOLOCK) WHERE WT_Template_ID = @WT_Template_ID ");
                    SQL.AppendLine(" and WT_Workflow_Type_ID=@WT_Workflow_Type_ID");
                    SQL.AppendLine("and WT_Hedging_Type=@WT_Hedging_Type");
                    SQL.Append("ORDER BY WT_ID DESC");
                    // The audit helper runs on the connection created above. The finally block
                    // only clears it after logging is done.
                    DB_AuditTemplateWorkflowMap(oConn.ExecuteScalar(SQL.ToString(), new IDbDataParameter[] { new SqlParameter("@WT_Template_ID", TemplateId),
                        new SqlParameter("@WT_Workflow_Type_ID", WorkflowTypeID), new SqlParameter("@WT_Hedging_Type", objectType) }, "").ToString(), "I", "N", Login);
                }
                return true;
            }
            catch (Exception)
            { throw; }
            finally
            { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Logs each live row for the template, workflow type and hedging value as deleted by
        /// SYSTEM, then deletes those rows in one statement. Returns true unless an exception is
        /// thrown.
        /// </summary>
        private bool DB_DeleteTemplateWorkflowMappingByWorkflow(string TemplateId, string WorkflowTypeID, string objectType)
        {
            try
            {
                DataTable Dt = DB_Check_Template_WorkFlow_Map(TemplateId, WorkflowTypeID, objectType);
                // This must come after the lookup, which clears oConn, and before the audit calls,
                // which use it.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                for (int x = 0; x < Dt.Rows.Count; x++)
                {
                    // Every row is logged before the DELETE, while it still exists.
                    DB_AuditTemplateWorkflowMap(Int64.Parse(Dt.Rows[x][0].ToString()), "D", "O", "SYSTEM");
                }
                SQL = new StringBuilder();
                SQL.AppendLine("Delete from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Template_Workflow_Map ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine("where WT_Template_ID=@WT_Template_ID");
                SQL.AppendLine("and WT_Workflow_Type_ID=@WT_Workflow_Type_ID");
                SQL.AppendLine("and WT_Hedging_Type=@WT_Hedging_Type");
                oConn.ExecuteSQL(SQL.ToString(), new IDbDataParameter[] { new SqlParameter("@WT_Template_ID", TemplateId),
                    new SqlParameter("@WT_Workflow_Type_ID", WorkflowTypeID), new SqlParameter("@WT_Hedging_Type", objectType) });
                return true;
            }
            catch (Exception)
            { throw; }
            finally
            { oConn = null; SQL = null; }
        }

        #region DB_RejectTemplateWorkFlowMapping
        /// <summary>
        /// Marks one checker request as rejected by Login with the current time. Only the checker
        /// table changes; no live mapping is touched. Returns what ExecuteSQL reports.
        /// </summary>
        internal bool DB_RejectTemplateWorkFlowMapping(string CheckerID, string Login)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Workflow_Map_Checker").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" SET ");
                SQL.AppendLine("     WT_Rejected_YN='Y', ");
                SQL.AppendLine("     WT_Rejected_At=Getdate(),  ");
                SQL.AppendLine("     WT_Rejected_By='" + Core_String.gFixSQLString(Login) + "'  ");
                SQL.AppendLine(" Where WT_Checker_id = '" + Core_String.gFixSQLString(CheckerID) + "'");


                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            { throw; }
            finally
            { oConn = null; SQL = null; }

        }
        #endregion

        #endregion
    }

}
