/*
 * Reads and writes access types, first-access controls, template-workflow maps and workflow types
 * by building SQL text and running it through a database accessor. Every query method creates a
 * new StringBuilder in the shared SQL field and fetches an accessor into the shared oConn field
 * when it is null. Its finally block sets both fields back to null, so each call starts with a
 * fresh accessor and leaves neither field set. String values are quoted into the SQL through
 * EscapeSqlLiteral. Changes go either straight into Access_type, with an audit row written by
 * USP_AuditWorkflowTables, or into Access_type_Checker as requests with Verified_YN 'N', which the
 * checker readers list as pending until they are verified or rejected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using System.Data.SqlClient;
using System.ServiceModel.Channels;
using System.ServiceModel;
using PelroRio.DataContracts;
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    internal partial class DB_Setup
    {
        /// <summary>
        /// Doubles each single quote so the value stays inside one quoted T-SQL literal: it's
        /// becomes it''s. A null input returns null, and C# concatenation turns that null into
        /// nothing, so the caller's literal becomes ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns true when Template_Workflow_Map_Checker holds at least one pending request with
        /// the same template, workflow type, hedging type (passed as objectType) and action, and
        /// false otherwise.
        /// </summary>
        internal bool DB_DuplicateMapChecker(string TemplateId, string WorkflowTypeID, string objectType, string Action)
        {
            try
            {
                SQL = new StringBuilder();
                // The accessor is fetched only when oConn is null, and the finally block nulls it
                // again, so every call gets its own accessor.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               
                SQL.AppendLine(" Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Workflow_Map_Checker").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" where wt_template_id='" + EscapeSqlLiteral(TemplateId) + "'");
                SQL.AppendLine(" AND wt_workflow_type_id='" + EscapeSqlLiteral(WorkflowTypeID) + "'");
                SQL.AppendLine(" AND wt_hedging_type='" + EscapeSqlLiteral(objectType) + "'");
                SQL.AppendLine(" AND wt_action='" + EscapeSqlLiteral(Action) + "'");
                // Only requests that are neither verified nor rejected count, so a request that
                // has been decided no longer blocks a new one with the same four values.
                SQL.AppendLine(" AND WT_Verified_YN='N' AND WT_Rejected_YN IS NULL ");

                // Whole rows are fetched only to be counted; one matching row or many both give
                // true.
                int count = oConn.GetDataTable(SQL.ToString()).Rows.Count;

                if (count > 0)
                {
                    return true;
                }
                else
                    return false;

            }
            catch (Exception ex)
            {
                // The bare throw rethrows with the original stack trace, and the finally block
                // still clears the shared fields.
                throw;
            }
            finally
            {
                // Clearing both fields means the next method call in this class fetches a new
                // accessor and builds new SQL.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// The function which is used to Get All the Template Workflow Details
        /// </summary>
        internal DataTable GetTemplateWorkflowDetails()
        {
            DataTable vDataTable = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // WT_Template_Name is the template name with nine leading spaces, followed by the
                // scheme name in parentheses. With Template_Name 'Alpha' and Scheme_Name 'S1' it
                // is '         Alpha (S1) '. When the left joins find no scheme, ' ('+NULL+') ' is
                // NULL and ISNULL replaces it with '', giving '         Alpha'.
                SQL.AppendLine("select WT_ID,WT_Template_ID, WT_Workflow_Type_ID,WT_Workflow_Name,WT_Hedging_Type,WT_Created_At,WT_Created_By,('         '+Template_Name+ISNULL(' ('+SC.Scheme_Name+') ','')) AS WT_Template_Name ");
                SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Workflow_Map twm ").Append(DB_Com_Methods.WNLC());
                // The inner join drops maps that have no template_master row. The left joins keep
                // templates that have no scheme, but a template linked to two schemes gives two
                // rows for the same map.
                SQL.AppendLine("  JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..template_master tm WITH(NOLOCK) ON twm.wt_Template_id = tm.Template_Id ");
                SQL.AppendLine("  LEFT OUTER JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST ON TM.Template_Id=ST.ST_Template_ID ");
                SQL.AppendLine("  LEFT OUTER JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC ON ST.ST_Scheme_Code=SC.Scheme_Code ");
                // Newest maps come first.
                SQL.AppendLine(" ORDER BY WT_Created_At desc  ");

                vDataTable = oConn.GetDataTable(SQL.ToString());
                // An empty result is returned as null, not as an empty table, so callers must
                // check for null before reading Rows.
                if (vDataTable.Rows.Count > 0)
                {
                    return vDataTable;
                }
                else
                    return null;
            }
            catch (Exception ex)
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
        /// The function which is used to Get All The Access_Types.
        /// </summary>
        internal DataTable GET_Access_Types()
        {
            DataTable vDataTable = null;
            try
            {
            
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // RowId is numbered by AT_ID, but the rows are sorted by AT_Code, so RowId does
                // not follow the display order. With id 5 coded 'B' and id 7 coded 'A', the output
                // is A with RowId 2, then B with RowId 1. AT_id is converted to nvarchar, so
                // callers get it as text.
                SQL.AppendLine("SELECT ROW_NUMBER() OVER (ORDER BY AT_iD) as RowId, Convert(nvarchar, AT_id) as AT_id , AT_Code");
                SQL.AppendLine(",AT_LongName");
                SQL.AppendLine(",AT_CreatedBy, AT_CretedAt");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" ORDER BY AT_Code ASC, AT_LongName");

                vDataTable = oConn.GetDataTable(SQL.ToString());
                if (vDataTable.Rows.Count > 0)
                {
                    return vDataTable;
                }
                else
                    return null;
            }
            catch (Exception ex)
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
        /// Mode is compared after ToUpper, so 'maker' and 'Maker' both match. MAKER returns the
        /// same query as GET_Access_Types. CHECKER lists pending requests from Access_type_Checker,
        /// and VIEWER lists decided ones. A null Mode throws NullReferenceException at the first
        /// ToUpper.
        /// </summary>
        internal DataTable GET_Access_Types_Checker(string Mode)
        {
            DataTable vDataTable = null;
            try
            {

                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (Mode.ToUpper() == "MAKER")
                {
                    SQL.AppendLine("SELECT ROW_NUMBER() OVER (ORDER BY AT_iD) as RowId, Convert(nvarchar, AT_id) as AT_id , AT_Code");
                    SQL.AppendLine(",AT_LongName");
                    SQL.AppendLine(",AT_CreatedBy, AT_CretedAt");
                    SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" ORDER BY AT_Code ASC, AT_LongName");
                }
                else if (Mode.ToUpper() == "CHECKER" || (Mode.ToUpper() == "VIEWER"))
                {

                    // The left join to the live Access_type row keeps insert requests, which have
                    // no live row yet; their O columns come back null.
                    SQL.AppendLine(" SELECT ROW_NUMBER() OVER (ORDER BY C.AT_iD) as RowId, Convert(nvarchar, C.AT_id) as AT_id ");
                    SQL.AppendLine(" ,C.AT_Checker_id,C.AT_Action  ");
                    // For an Update request, a changed code shows as old -> new: with O.AT_Code
                    // 'RD' and C.AT_Code 'RW', the column reads 'RD -> RW'. An unchanged code
                    // shows once, as 'RD'. For any other action, the requested value is shown as
                    // it is.
                    SQL.AppendLine(" ,CASE AT_Action WHEN 'Update' THEN CASE WHEN O.AT_Code = C.AT_Code THEN O.AT_Code ELSE O.AT_Code + ' -> ' + C.AT_Code END  ");
                    SQL.AppendLine(" ELSE C.AT_Code END AT_Code  ");
                    SQL.AppendLine(" ,CASE AT_Action WHEN 'Update' THEN CASE WHEN O.AT_LongName = C.AT_LongName THEN O.AT_LongName ELSE O.AT_LongName + ' -> ' + C.AT_LongName  END  ");
                    SQL.AppendLine(" ELSE C.AT_LongName END AT_LongName  ");
                    SQL.AppendLine(" ,C.AT_CreatedBy, C.AT_CretedAt ");
                    SQL.AppendLine(" ,C.AT_Verified_YN,C.AT_Verified_At,C.AT_Verified_By ");
                    SQL.AppendLine(" ,C.AT_Rejected_YN,C.AT_Rejected_At,C.AT_Rejected_By,C.AT_Requested_By ");
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type_Checker C ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type O ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" ON C.AT_id = O.AT_id ");

                    // VIEWER shows requests that were either verified or rejected; CHECKER shows
                    // those still waiting, using the same filter as DB_DuplicateMapChecker.
                    if (Mode.ToUpper() == "VIEWER")
                        SQL.AppendLine(" Where C.AT_Verified_YN='Y' OR C.AT_Rejected_YN='Y' ");
                    else
                        SQL.AppendLine(" Where C.AT_Verified_YN='N' AND C.AT_Rejected_YN IS NULL ");

                    SQL.AppendLine("ORDER BY C.AT_Code ASC, C.AT_LongName");
                }
                vDataTable = oConn.GetDataTable(SQL.ToString());
                if (vDataTable.Rows.Count > 0)
                {
                    return vDataTable;
                }
                else
                    return null;
            }
            catch (Exception ex)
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
        /// The function which is used to Fill Access_Types.
        /// </summary>
        internal bool DB_Fill_AccessTypes(AccessType[] I_FillStruQueue, string Login)
        {
            // vBlnStatus records whether the last statement succeeded. It decides between commit
            // and rollback at the end of the method.
            bool vBlnStatus = false;
            int vIntCnt = 0;
            try
            {
                // The eight audit parameters are filled in the order that USP_AuditWorkflowTables
                // is called with, on both the insert path and the update path.
                IDbDataParameter[] auditPmtrs = new IDbDataParameter[8];

                RemoteEndpointMessageProperty remoteProperty = null;
                // The client address for the audit comes from the current WCF operation context.
                // Outside a WCF call, OperationContext.Current is null and this line throws.
                remoteProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                vIntCnt = 0;
                for (vIntCnt = 0; vIntCnt <= I_FillStruQueue.Length - 1; vIntCnt++)
                {
                    // AT_ID 0 marks a new access type and leads to an INSERT. Any other value is
                    // taken as an existing id and leads to an UPDATE of that row.
                    if (I_FillStruQueue[vIntCnt].AT_ID == 0)
                    {
                        SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine("(AT_Code, AT_LongName, ");
                        SQL.AppendLine("AT_CreatedBy, AT_CretedAt ) Values (");
                        SQL.AppendLine("'" + EscapeSqlLiteral(I_FillStruQueue[vIntCnt].AT_Code) + "', '" + EscapeSqlLiteral(I_FillStruQueue[vIntCnt].AT_LongName) + "',");
                        SQL.AppendLine("'" + EscapeSqlLiteral(I_FillStruQueue[vIntCnt].AT_CreatedBy) + "',");
                        // getdate() stamps the row with the database server's clock, not the
                        // service's clock.
                        SQL.AppendLine("getdate() ");
                        SQL.AppendLine(")");

                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            vBlnStatus = true;

                            // The builder is emptied so the ID lookup below is not sent together
                            // with the INSERT text that was already run.
                            SQL.Remove(0, SQL.Length);

                            // The new row's id is found again by its code and long name. ORDER BY
                            // AT_ID DESC with TOP 1 picks the highest id, so when rows share a
                            // code and long name, the newest one is audited.
                            SQL.Append("SELECT TOP 1 AT_ID FROM ")
                                .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Access_type WITH (NOLOCK) WHERE AT_Code = '")
                                .Append(EscapeSqlLiteral(I_FillStruQueue[vIntCnt].AT_Code))
                                .Append("'and AT_LongName = '")
                                .Append(EscapeSqlLiteral(I_FillStruQueue[vIntCnt].AT_LongName))
                                .Append("' ORDER BY AT_ID DESC ");

                            auditPmtrs[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                            auditPmtrs[1] = new SqlParameter("@tableName", "Access_type");
                            auditPmtrs[2] = new SqlParameter("@tableUniColumnName", "AT_ID");
                            auditPmtrs[3] = new SqlParameter("@tableUniColumnValueChanged", oConn.ExecuteScalar(SQL.ToString(), "").ToString());
                            // 'I' with 'N' records an insert logged with its new values. The
                            // update path sends 'U' with 'O' instead.
                            auditPmtrs[4] = new SqlParameter("@IUD_Type", "I");
                            auditPmtrs[5] = new SqlParameter("@old_new_flag", "N");
                            // Login passes through Core_String.gFixSQLString before it is stored
                            // as the audit actor.
                            auditPmtrs[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                            auditPmtrs[7] = new SqlParameter("@audit_ip", remoteProperty.Address);
                            oConn.ExecuteStoredProc("USP_AuditWorkflowTables", auditPmtrs);

                            return true;
                        }
                        else
                            vBlnStatus = false;
                    }
                    else
                    {
                        SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine("SET AT_Code = '" + EscapeSqlLiteral(I_FillStruQueue[vIntCnt].AT_Code) + "'");
                        SQL.AppendLine(",AT_LongName = '" + EscapeSqlLiteral(I_FillStruQueue[vIntCnt].AT_LongName) + "'");
                        SQL.AppendLine(", AT_CreatedBy = '" + EscapeSqlLiteral(I_FillStruQueue[vIntCnt].AT_CreatedBy) + "'");
                        SQL.AppendLine(", AT_CretedAt = getdate() ");
                        // The integer id is written as a quoted literal, and SQL Server converts
                        // it back when comparing it with AT_id.
                        SQL.AppendLine("where AT_id = '" + I_FillStruQueue[vIntCnt].AT_ID + "'");
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            vBlnStatus = true;
                            SQL.Remove(0, SQL.Length);
                            auditPmtrs[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
                            auditPmtrs[1] = new SqlParameter("@tableName", "Access_type");
                            auditPmtrs[2] = new SqlParameter("@tableUniColumnName", "AT_id");
                            auditPmtrs[3] = new SqlParameter("@tableUniColumnValueChanged", I_FillStruQueue[vIntCnt].AT_ID);
                            auditPmtrs[4] = new SqlParameter("@IUD_Type", "U");
                            auditPmtrs[5] = new SqlParameter("@old_new_flag", "O");
                            auditPmtrs[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                            auditPmtrs[7] = new SqlParameter("@audit_ip", remoteProperty.Address);
                            oConn.ExecuteStoredProc("USP_AuditWorkflowTables", auditPmtrs);
                            // The update path commits here, right after its audit call, before it
                            // returns.
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);

                            return true;
                        }
                        else
                            vBlnStatus = false;
                    }
                }
                // This block runs only if the loop ends without returning. An empty array leaves
                // vBlnStatus false, so it rolls back and returns false; a failed ExecuteSQL also
                // ends here with false.
                if (vBlnStatus)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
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
        /// Leaves Access_type unchanged and stores each change as a request row in
        /// Access_type_Checker with Verified_YN 'N' and an action of 'INSERT' or 'UPDATE'.
        /// GET_Access_Types_Checker in CHECKER mode then lists these rows as pending. Login, passed
        /// through gFixSQLString, is stored as AT_Requested_By.
        /// </summary>
        internal bool DB_Fill_AccessTypes_Checker(AccessType[] I_FillStruQueue, string Login)
        {
            bool vBlnStatus = false;
            int vIntCnt = 0;

            try
            {
                IDbDataParameter[] auditPmtrs = new IDbDataParameter[8];

                RemoteEndpointMessageProperty remoteProperty = null;
                remoteProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                vIntCnt = 0;
                for (vIntCnt = 0; vIntCnt <= I_FillStruQueue.Length - 1; vIntCnt++)
                {
                    // A new access type (AT_ID 0) is requested without an AT_id. For an edit, the
                    // existing AT_id is stored with the request so the checker query can join the
                    // live row and show old -> new values.
                    if (I_FillStruQueue[vIntCnt].AT_ID == 0)
                    {
                        SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type_Checker ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine("(AT_Code, AT_LongName, ");
                        SQL.AppendLine("AT_CreatedBy, AT_CretedAt,AT_Verified_YN, ");
                        SQL.AppendLine("AT_Action,AT_Requested_By)");
                        SQL.AppendLine();
                        SQL.AppendLine("Values (");
                        SQL.AppendLine("'" + EscapeSqlLiteral(I_FillStruQueue[vIntCnt].AT_Code) + "', '" + EscapeSqlLiteral(I_FillStruQueue[vIntCnt].AT_LongName) + "',");
                        SQL.AppendLine("'" + EscapeSqlLiteral(I_FillStruQueue[vIntCnt].AT_CreatedBy) + "'");
                        SQL.AppendLine(",getdate(), ");
                        SQL.AppendLine("'N',");
                        // Rejected_YN is not set here, so a new request has Verified_YN 'N' and a
                        // null Rejected_YN, which is exactly what the pending filters look for.
                        SQL.AppendLine("'INSERT', '" + Core_String.gFixSQLString(Login) + "'");
                        SQL.AppendLine(" )");
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            vBlnStatus = true;
                            return true;
                        }
                        else
                            vBlnStatus = false;
                    }
                    else
                    {
                        // For an edit, the proposed code and long name go into the request row;
                        // the live Access_type row keeps its values.
                        SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type_Checker ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine("(AT_id,AT_Code, AT_LongName, ");
                        SQL.AppendLine("AT_CreatedBy, AT_CretedAt,AT_Verified_YN, ");
                        SQL.AppendLine("AT_Action,AT_Requested_By)");
                        SQL.AppendLine();
                        SQL.AppendLine("Values (");
                        SQL.AppendLine("'" + I_FillStruQueue[vIntCnt].AT_ID + "','" + EscapeSqlLiteral(I_FillStruQueue[vIntCnt].AT_Code) + "', '" + EscapeSqlLiteral(I_FillStruQueue[vIntCnt].AT_LongName) + "',");
                        SQL.AppendLine("'" + EscapeSqlLiteral(I_FillStruQueue[vIntCnt].AT_CreatedBy) + "'");
                        SQL.AppendLine(",getdate(), ");
                        SQL.AppendLine("'N',");
                        SQL.AppendLine("'UPDATE', '" +Core_String.gFixSQLString(Login) + "'");
                        SQL.AppendLine(" )");
                        if (oConn.ExecuteSQL(SQL.ToString()))
                        {
                            vBlnStatus = true;
                            return true;
                        }
                        else
                            vBlnStatus = false;
                        return false;
                    }
                }
                // This block is reached only when the array is empty, since every path inside the
                // loop returns. vBlnStatus is then false, so the call rolls back and returns
                // false.
                if (vBlnStatus)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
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
        /// The function which is used to Delete the Access Type records
        /// </summary>
        internal bool Delete_Access_Type(string id)
        {
            // Deletes the live Access_type row at once, without a checker request and without an
            // audit call. It commits if ExecuteSQL succeeds and rolls back if it does not.
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("DELETE");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type").Append(DB_Com_Methods.WRLC());
                // The id arrives as a string and is escaped and quoted, so a non-numeric value
                // reaches SQL Server as text to be converted there.
                SQL.AppendLine("WHERE AT_id = '" + EscapeSqlLiteral(id) + "'");



                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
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
        /// The function which is used to Get All The Access_Control Details.
        /// </summary>
        internal DataTable GET_First_Access_Control()
        {
            DataTable vDataTable = null;
            try
            {

                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // WTM_id and AT_ID are returned under the FAC_ column names. The inner joins make
                // them equal to the control's own foreign keys, so the caller sees the same values
                // under familiar names.
                SQL.AppendLine(" SELECT ROW_NUMBER() OVER (ORDER BY FAC_ID) as RowId, FAC_ID, WTM_id as FAC_WTM_id ");
                SQL.AppendLine(" ,FAC_Login_Group, AT_ID as FAC_Access_Type_ID ");
                SQL.AppendLine(",FAC_Created_At,FAC_Created_By");

                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..First_Access_Control ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" ON WTM_id=FAC_WTM_id ");
                // Because both joins are inner joins, a control whose workflow type or access type
                // no longer exists is left out of the result.
                SQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" ON AT_ID=FAC_Access_Type_ID ");

                // Rows are grouped for display by workflow title, then by workflow id, login group
                // and access type.
                SQL.AppendLine("ORDER BY WTM_Title,FAC_WTM_id,FAC_Login_Group,FAC_Access_Type_ID ASC");

                vDataTable = oConn.GetDataTable(SQL.ToString());
                if (vDataTable.Rows.Count > 0)
                {
                    return vDataTable;
                }
                else
                    return null;
            }
            catch (Exception ex)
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
        /// The function which is used to Get All The Access_Control Details.
        /// </summary>
        internal DataTable GET_First_Access_Control_checker(string Mode)
        {
            DataTable vDataTable = null;
            try
            {

                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Only CHECKER and VIEWER build a query here, and the test ignores case. Unlike
                // GET_Access_Types_Checker, this method has no MAKER branch.
                if (Mode.ToUpper() == "CHECKER" || (Mode.ToUpper() == "VIEWER"))
                {
                    SQL.AppendLine(" SELECT ROW_NUMBER() OVER (ORDER BY C.FAC_ID) as RowId,C.FAC_Checker_id, C.FAC_ID, WTM_id as FAC_WTM_id ");
                    SQL.AppendLine(" ,C.FAC_Login_Group, AT.AT_ID as FAC_Access_Type_ID ");

                    // For an Update request, atO is the access type on the live control and atN is
                    // the requested one. Changing 'RD' to 'RW' shows 'RD -> RW', and an unchanged
                    // type shows once. Other actions show the requested code.
                    SQL.AppendLine(" ,CASE C.FAC_Action  WHEN 'Update' THEN CASE WHEN atO.AT_Code = atN.AT_Code THEN atO.AT_Code  ELSE atO.AT_Code + ' -> ' + atN.AT_Code  ");
                    SQL.AppendLine(" END ELSE atN.AT_Code END AT_CODE  ");

                    SQL.AppendLine(",C.FAC_Created_At,C.FAC_Created_By ");

                    SQL.AppendLine(" ,C.FAC_Verified_YN,C.FAC_Verified_At,C.FAC_Verified_By,C.FAC_Rejected_YN,C.FAC_Rejected_At,C.FAC_Rejected_By ");
                    SQL.AppendLine(" ,C.FAC_Deleted_YN,C.FAC_Deleted_At,C.FAC_Deleted_By,C.FAC_Requested_By,C.FAC_Action ");

                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..First_Access_Control_Checker C ").Append(DB_Com_Methods.WNLC());
                    // The left join keeps requests for controls that do not exist yet; their
                    // old-side columns come back null.
                    SQL.AppendLine(" LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..First_Access_Control O ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" ON C.FAC_ID = O.FAC_ID ");


                    SQL.AppendLine(" LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type atO ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" ON atO.AT_id = O.FAC_Access_Type_ID ");

                    SQL.AppendLine(" LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type atN ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" ON atN.AT_id = C.FAC_Access_Type_ID ");


                    SQL.AppendLine(" LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" ON WTM_id=C.FAC_WTM_id ");


                    // The second join to the requested access type supplies FAC_Access_Type_ID. It
                    // is null when that access type no longer exists.
                    SQL.AppendLine(" LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type AT").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" ON AT.AT_ID=C.FAC_Access_Type_ID ");



                    // VIEWER lists decided requests, whether verified or rejected; CHECKER lists
                    // those with Verified_YN 'N' and no rejection.
                    if (Mode.ToUpper() == "VIEWER")
                        SQL.AppendLine(" WHERE C.FAC_Verified_YN='Y' OR C.FAC_Rejected_YN='Y'   ");
                    else
                        SQL.AppendLine(" WHERE C.FAC_Verified_YN='N' AND C.FAC_Rejected_YN IS NULL  ");

                    SQL.AppendLine("ORDER BY WTM_Title,C.FAC_WTM_id,C.FAC_Login_Group,C.FAC_Access_Type_ID ASC");
                }
                vDataTable = oConn.GetDataTable(SQL.ToString());
                if (vDataTable.Rows.Count > 0)
                {
                    return vDataTable;
                }
                else
                    return null;
            }
            catch (Exception ex)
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
        /// This Function will fetch the Workflow Tyoe For The Particular WorkFlow Type
        /// </summary>
        internal DataTable GetWorkflowType()
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // WTM_Title is returned as WTM_Code, and the ORDER BY below sorts by that alias,
                // which SQL Server allows in ORDER BY.
                SQL.AppendLine("SELECT WTM_Title as [WTM_Code],  WTM_ID ");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master ").Append(DB_Com_Methods.WNLC()).Append(" Order by WTM_Code asc");

                // An empty Workflow_Type_Master gives null rather than an empty table, like the
                // other readers here.
                DataTable df = oConn.GetDataTable(SQL.ToString());
                if (df.Rows.Count > 0)
                {
                    return df;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}
