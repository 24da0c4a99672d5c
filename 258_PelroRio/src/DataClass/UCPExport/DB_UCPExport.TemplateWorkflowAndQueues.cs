/*
 * Turns template configuration in the common database into SQL scripts. Script 7 reads the column
 * names of the template's app table and emits dynamic SQL that drops target columns missing from
 * that list. Script 8 wraps the template document map rows in a transaction that first resolves
 * @TemplateId from Template_Master. The workflow, queue-button and TELVODEX wrappers all pass
 * through one row copier, which deletes the template's existing rows and inserts each source row
 * again. Generated text builds up in the shared sUCPSetupScripts builder, which each Generate
 * method resets, so any row copying for a script must happen after that reset and before the
 * builder is read; in IMPORT mode the copier runs its SQL directly instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.DataClass.UCPExport
{
    /// <summary>
    /// The members of DB_UCPExport that its callers use and no file held (scripts 7 and 8, the
    /// workflow, queue-button and TELVODEX rows of scripts 6 and 10), written from those callers
    /// in the style of the other scripts.
    /// </summary>
    partial class DB_UCPExport
    {
        /// <summary>
        /// Reads the column names of the template's app table (schema TableSchema, named after the
        /// template) for script 7.
        /// </summary>
        internal void GetDataScript7(ref DataTable _dtAppTableColumns, string _sTemplateCode)
        {
            try
            {
                strSQL = new StringBuilder();
                // The schema and catalog filters narrow the lookup to TableSchema in the common
                // database, so a table with the same name in another schema is not counted.
                strSQL.Append("Select COLUMN_NAME from Information_schema.columns WITH(NOLOCK) ");
                strSQL.Append("Where TABLE_NAME = '").Append(EscapeSqlLiteral(_sTemplateCode)).AppendLine("'");
                strSQL.AppendLine("and table_schema='" + EscapeSqlLiteral(TableSchema) + "'");
                strSQL.Append("And TABLE_CATALOG= '").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("'");
                _dtAppTableColumns = oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in GetDataScript7: " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Script 7 drops the columns of the new template's app table that the source table does
        /// not have. With no source columns read it drops nothing.
        /// </summary>
        internal Database_Transaction_Response GenerateScript7(DataTable _dtAppTableColumns, string _mode, ref string _strSQLScript7)
        {
            try
            {
                // The builder is emptied and then replaced, so text left over from an earlier
                // script cannot appear in script 7's output.
                sUCPSetupScripts.Length = 0;
                sUCPSetupScripts = new StringBuilder();
                // With no source columns the script stays empty, which also avoids writing NOT IN
                // () with nothing listed, a form T-SQL rejects.
                if (_dtAppTableColumns != null && _dtAppTableColumns.Rows.Count > 0)
                {
                    List<string> columns = new List<string>();
                    foreach (DataRow dr in _dtAppTableColumns.Rows)
                    {
                        // Each source name becomes a quoted literal for the NOT IN list; for
                        // example, columns A and B give 'A','B'.
                        columns.Add("'" + EscapeSqlLiteral(dr["COLUMN_NAME"].ToString()) + "'");
                    }
                    sUCPSetupScripts.Append("Use ").AppendLine(PELRORIO_DBN.Instance().CommonDBName);
                    sUCPSetupScripts.AppendLine("DECLARE @DropSQL NVARCHAR(MAX) = ''");
                    // The target table comes from the _strTemplateCode field. It is quoted as an
                    // identifier and then escaped as a literal because it sits inside the string
                    // that builds @DropSQL; each extra column X adds one ALTER TABLE ... DROP
                    // COLUMN [X]; statement, and these are concatenated.
                    sUCPSetupScripts.Append("SELECT @DropSQL = @DropSQL + 'ALTER TABLE ").Append(EscapeSqlLiteral(QuoteSqlIdentifier(TableSchema) + "." + QuoteSqlIdentifier(_strTemplateCode)))
                        .AppendLine(" DROP COLUMN ' + QUOTENAME(COLUMN_NAME) + ';' FROM INFORMATION_SCHEMA.COLUMNS");
                    sUCPSetupScripts.Append("WHERE TABLE_SCHEMA = '").Append(EscapeSqlLiteral(TableSchema)).Append("' AND TABLE_NAME = '").Append(EscapeSqlLiteral(_strTemplateCode)).AppendLine("'");
                    sUCPSetupScripts.Append("AND COLUMN_NAME NOT IN (").Append(string.Join(",", columns)).AppendLine(")");
                    sUCPSetupScripts.AppendLine("EXEC (@DropSQL)");
                    sUCPSetupScripts.AppendLine("print 'Dropped extra app table columns.'");
                }
                _strSQLScript7 = sUCPSetupScripts.ToString();
                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in GenerateScript7: " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Reads the template's Template_Document_Map rows when they are to be included and the
        /// table exists; otherwise the ref argument is left as passed.
        /// </summary>
        internal void GetDataScript8(ref DataTable _dtTemplateDocumentMap, bool _IncludeTemplateDocMap, string _sTemplateCode)
        {
            try
            {
                // Both conditions must hold; when either fails the caller's DataTable stays as
                // passed, possibly null, and GenerateScript8 checks for that.
                if (_IncludeTemplateDocMap && oConn.IsTableExists("Template_Document_Map"))
                {
                    strSQL = new StringBuilder();
                    // The '=' against the subquery needs Template_Code to match at most one
                    // Template_Master row; with several, SQL Server raises an error, which the
                    // catch logs and rethrows.
                    strSQL.Append("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Document_Map WITH (NOLOCK) where TDP_Template_Id = (");
                    strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH(NOLOCK) ");
                    strSQL.Append("Where Template_Code = '").Append(EscapeSqlLiteral(_sTemplateCode)).AppendLine("')");
                    _dtTemplateDocumentMap = oConn.GetDataTable(strSQL.ToString());
                }
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in GetDataScript8: " + ex.ToString());
                throw ex;
            }
        }

        internal Database_Transaction_Response GenerateScript8(DataTable _dtTemplateDocumentMap, string _sTemplateCode, bool _IncludeTemplateDocMap, ref string _strSQLScript8, string _mode)
        {
            try
            {
                sUCPSetupScripts.Length = 0;
                sUCPSetupScripts = new StringBuilder();
                sUCPSetupScripts.Append("Use ").AppendLine(PELRORIO_DBN.Instance().CommonDBName);
                sUCPSetupScripts.AppendLine("BEGIN TRY ");
                sUCPSetupScripts.AppendLine("BEGIN TRANSACTION");
                sUCPSetupScripts.AppendLine(" declare @TemplateId as integer");
                // @TemplateId is looked up by code in the target when the script runs, so the
                // target's own id is used. The statements built by DB_InsertTemplateRows refer to
                // this variable, so it must be declared before them.
                sUCPSetupScripts.AppendLine(" set @TemplateId=(Select Template_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master   WITH (NOLOCK)   where Template_Code='" + EscapeSqlLiteral(_sTemplateCode) + "')");
                if (_IncludeTemplateDocMap && _dtTemplateDocumentMap != null && _dtTemplateDocumentMap.Rows.Count > 0)
                {
                    // The call sits after the declaration and before COMMIT, so anything it
                    // appends to sUCPSetupScripts runs inside the transaction.
                    Database_Transaction_Response _dbr = DB_Insert_Template_Document_Map(_dtTemplateDocumentMap, _strTemplateCode, _sTemplateCode, oConn, _mode);
                    if (_dbr == Database_Transaction_Response.Db_Error || _dbr == Database_Transaction_Response.DB_Unsuccessful)
                    {
                        return Database_Transaction_Response.Db_Error;
                    }
                }
                sUCPSetupScripts.AppendLine("COMMIT TRANSACTION");
                sUCPSetupScripts.AppendLine("END TRY");
                sUCPSetupScripts.AppendLine("BEGIN CATCH");
                sUCPSetupScripts.AppendLine("ROLLBACK TRANSACTION");
                sUCPSetupScripts.AppendLine("SELECT ERROR_MESSAGE() AS ErrorMessage");
                sUCPSetupScripts.AppendLine("END CATCH");
                _strSQLScript8 = sUCPSetupScripts.ToString();
                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in GenerateScript8: " + ex.ToString());
                // oConn was passed to the insert call, so its transaction is rolled back before
                // the exception is rethrown.
                oConn.RollBackTransaction(true);
                throw ex;
            }
        }

        /// <summary>
        /// Workflow rows are tied to the template through WT_Template_ID.
        /// </summary>
        internal Database_Transaction_Response DB_InserttemplateWorkflow(DataTable _dtworkflow, string _sTemplateCode, string _sSchemeCode, IFINIQDBAccess _oDBTrans, string _mode, string UserID)
        {
            return DB_InsertTemplateRows(_dtworkflow, "Template_Workflow_Map", "WT_Template_ID", _oDBTrans, _mode);
        }

        internal Database_Transaction_Response DB_InsertQueueButtonMapping(DataTable _dtQueueButtonMapping, string _sTemplateCode, IFINIQDBAccess _oDBTrans, string _mode)
        {
            return DB_InsertTemplateRows(_dtQueueButtonMapping, "UCP_Queue_Button_Mapping", "QBM_Template_ID", _oDBTrans, _mode);
        }

        internal Database_Transaction_Response DB_Insert_TELVODEX_Template_Document_Map(DataTable _dtTELVODEX_Template_Document_Map, string _strNewTemplateCode, string newtemplatecode, IFINIQDBAccess _oDBTrans, string _mode)
        {
            // TELVODEX rows are tied to the template through UCP_Reference_template. In IMPORT
            // mode DB_InsertTemplateRows flags this table when it calls ExecuteSQLWithTemplateId.
            return DB_InsertTemplateRows(_dtTELVODEX_Template_Document_Map, "TELVODEX_Template_Document_Map", "UCP_Reference_template", _oDBTrans, _mode);
        }

        /// <summary>
        /// Copies a template's rows of one table: the template column takes @TemplateId (declared
        /// by the calling script, or here in IMPORT mode), an identity column is left to the table, and the template's
        /// previous rows are deleted first. IMPORT runs it at once in its own transaction; any
        /// other mode appends it to sUCPSetupScripts.
        /// </summary>
        private Database_Transaction_Response DB_InsertTemplateRows(DataTable _dt, string _table, string _templateColumn, IFINIQDBAccess _oDBTrans, string _mode)
        {
            try
            {
                if (_oDBTrans == null)
                {
                    // When the caller supplies no accessor, one for the common database is taken
                    // from the factory, and IMPORT mode opens its transaction on that accessor.
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                string table = PELRORIO_DBN.Instance().CommonDBName + ".." + _table;
                List<DataColumn> columns = new List<DataColumn>();
                foreach (DataColumn dc in _dt.Columns)
                {
                    // Identity columns are skipped so the target table assigns them; the check is
                    // made with the bare table name.
                    if (!_oDBTrans.IsIdentitySet(_table, dc.ColumnName))
                    {
                        columns.Add(dc);
                    }
                }
                strSQL = new StringBuilder();
                // The DELETE is written even when the DataTable has no rows, so the template's
                // existing target rows are cleared and nothing replaces them.
                strSQL.AppendLine("DELETE FROM " + table + " where " + QuoteSqlIdentifier(_templateColumn) + " = @TemplateId");
                foreach (DataRow dr in _dt.Rows)
                {
                    List<string> names = new List<string>();
                    List<string> values = new List<string>();
                    foreach (DataColumn dc in columns)
                    {
                        names.Add(QuoteSqlIdentifier(dc.ColumnName));
                        // The match ignores case, so a source column named wt_template_id still
                        // takes @TemplateId. If the template column is an identity column, it was
                        // already dropped above and gets no value.
                        if (string.Equals(dc.ColumnName, _templateColumn, StringComparison.OrdinalIgnoreCase))
                            values.Add("@TemplateId");
                        else if (dr[dc] == DBNull.Value)
                            values.Add("NULL");
                        else if (dr[dc] is DateTime)
                            values.Add("'" + ((DateTime)dr[dc]).ToString("yyyy-MM-dd HH:mm:ss.fff") + "'");
                        else
                            values.Add("'" + EscapeSqlLiteral(dr[dc]) + "'");
                    }
                    // For example, a row holding a template id and a null Notes cell gives VALUES
                    // (@TemplateId, NULL). NULL stays unquoted so it is not stored as text.
                    strSQL.AppendLine("INSERT INTO " + table + " (" + string.Join(", ", names) + ")");
                    strSQL.AppendLine(" VALUES (" + string.Join(", ", values) + ")");
                }
                // ToUpper makes the mode test ignore case, so 'import' also runs directly; a null
                // mode throws and goes to the catch.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    // The generated SQL uses @TemplateId without declaring it, so this mode
                    // depends on ExecuteSQLWithTemplateId, which receives _strTemplateCode and
                    // whether the table is TELVODEX_Template_Document_Map.
                    if (ExecuteSQLWithTemplateId(_oDBTrans, strSQL.ToString(), _strTemplateCode, _table == "TELVODEX_Template_Document_Map"))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    // A false result rolls back the DELETE and all the INSERTs together and
                    // reports DB_Unsuccessful.
                    _oDBTrans.RollBackTransaction(true);
                    return Database_Transaction_Response.DB_Unsuccessful;
                }
                sUCPSetupScripts.AppendLine("");
                // In script mode nothing runs here; the block relies on the surrounding script
                // having declared @TemplateId, and the header and print lines mark where it starts
                // and ends.
                sUCPSetupScripts.AppendLine("/****** " + _table + " Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                sUCPSetupScripts.AppendLine("print 'Insert " + _table + " start.'");
                sUCPSetupScripts.AppendLine(strSQL.ToString());
                sUCPSetupScripts.AppendLine("print 'Insert " + _table + " successful.'");
                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert " + _table + ": " + ex.ToString());
                throw ex;
            }
        }
    }
}
