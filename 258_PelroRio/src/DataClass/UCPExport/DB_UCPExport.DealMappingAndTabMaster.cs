/*
 * Copies three template-keyed UCP setup tables (intersection mapping, deal mapping and tab master)
 * from DataTables into SQL. Each method builds one INSERT ... SELECT in the shared strSQL field,
 * with one SELECT per row joined by UNION ALL. In IMPORT mode the statement runs at once in a
 * transaction on the given or factory-made accessor. In any other mode a delete-then-insert block
 * keyed on the template is appended to the shared sUCPSetupScripts field, and nothing is executed.
 * Row values pass through EscapeSqlLiteral, while the template code is written into the SQL
 * exactly as received.
 */
namespace PelroRio.DataClass.UCPExport
{
    using PelroRio.NDLib.Core.Com;
    using PelroRio.Services.UCPExport.Common;
    using PelroRio.SVCLib.Core.DB;
    using System;
    using System.Data;
    using System.Linq;
    using System.Text;

    internal partial class DB_UCPExport
    {
        // Methods
        private static string EscapeSqlLiteral(object value)
        {
            // Doubles each single quote so the text can sit between the quotes that every caller
            // wraps around it, for example it's becomes it''s. Convert.ToString turns a DBNull
            // cell into empty text, so such a column is written as ''.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// The column list and the per-row values are built in the same order, and _mode is
        /// compared after ToUpper, so "import" and "Import" also execute immediately.
        /// </summary>
        internal Database_Transaction_Response DB_InsertUCPIntersectionMapping(DataTable _dtUCPIntersectionMapping, string _sTemplateCode, string _sSchemeCode, IFINIQDBAccess _oDBTrans, string _mode)
        {
            // These four locals serve only the Restrict_WFL_Button lookup, and they are
            // overwritten for each row that has buttons.
            StringBuilder builder = new StringBuilder();
            string str = "";
            string str2 = "";
            DataTable dataTable = new DataTable();
            try
            {
                // num counts the rows written so far, so UNION ALL goes only between rows. With 2
                // rows, num becomes 1 after the first row and gets a separator, then 2 after the
                // second row and gets none.
                int num = 0;
                // strSQL is shared with the other builders of this class, so it is replaced here
                // and text from an earlier call does not leak into this statement.
                this.strSQL = new StringBuilder();
                // The accessor is needed in both modes: IMPORT executes on it, and the button
                // lookup below queries it even when only a script is produced.
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Each SELECT below must supply its values in this column order. For example,
                // Template_ID is third here, and the template code is the third value of each row.
                this.strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Intersection_Mapping ");
                this.strSQL.AppendLine("(");
                this.strSQL.AppendLine("Intersection_Field");
                this.strSQL.AppendLine(", UCP_Clone_Field");
                this.strSQL.AppendLine(", Template_ID");
                this.strSQL.AppendLine(", UCP_Clone_Sum");
                this.strSQL.AppendLine(", UCP_Clone_Count");
                this.strSQL.AppendLine(", UCP_Field_Dir");
                this.strSQL.AppendLine(", UCP_Sum_Dir");
                this.strSQL.AppendLine(", UCP_Count_Dir");
                this.strSQL.AppendLine(", Deal_Dir");
                this.strSQL.AppendLine(", Field_Visible_YN");
                this.strSQL.AppendLine(", Misc1");
                this.strSQL.AppendLine(", Misc2");
                this.strSQL.AppendLine(", Misc3");
                this.strSQL.AppendLine(", Misc4");
                this.strSQL.AppendLine(", Active_YN");
                this.strSQL.AppendLine(", Cascade_YN");
                this.strSQL.AppendLine(", UCP_Mode");
                this.strSQL.AppendLine(",application");
                this.strSQL.AppendLine(", Restrict_WFL_Button");
                this.strSQL.AppendLine(")");
                foreach (DataRow row in _dtUCPIntersectionMapping.Rows)
                {
                    this.strSQL.AppendLine("SELECT");
                    this.strSQL.Append("'").Append(EscapeSqlLiteral(row["Intersection_Field"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["UCP_Clone_Field"])).AppendLine("'");
                    // The template code is appended raw, with no quotes or escaping, so it must
                    // already be a valid SQL expression for Template_ID, such as a numeric id. The
                    // same raw text is reused in the script's IF EXISTS and DELETE conditions.
                    this.strSQL.Append(",").Append(_sTemplateCode);
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["UCP_Clone_Sum"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["UCP_Clone_Count"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["UCP_Field_Dir"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["UCP_Sum_Dir"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["UCP_Count_Dir"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["Deal_Dir"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["Field_Visible_YN"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["Misc1"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["Misc2"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["Misc3"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["Misc4"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["Active_YN"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["Cascade_YN"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["UCP_Mode"])).AppendLine("'");
                    // Application is the only column read with an explicit DBNull check, and a
                    // null cell becomes ''.
                    this.strSQL.AppendLine(",'" + (Convert.IsDBNull(row["Application"]) ? "" : EscapeSqlLiteral(row["Application"])) + "'");
                    // The button ids are not copied as they are. They are turned into captions
                    // here and resolved back to ids by caption when the INSERT runs, against
                    // whatever Workflow_Buttons rows exist at that time.
                    if (row["Restrict_WFL_Button"].ToString() != "")
                    {
                        // The stored text is split on commas and each token is quoted for the IN
                        // list, so "3,7" becomes '3','7'. Escaping happens before the split, so a
                        // quote inside a token stays doubled.
                        str2 = "'" + string.Join("','", EscapeSqlLiteral(row["Restrict_WFL_Button"]).Split(",".ToCharArray())) + "'";
                        builder = new StringBuilder();
                        builder.AppendLine(" SELECT WB_Caption FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Buttons").Append(DB_Com_Methods.WNLC());
                        builder.AppendLine(" WHERE WB_ID in (").Append(str2).Append(")");
                        // This query runs immediately on _oDBTrans in both modes, so even script
                        // generation reads the Workflow_Buttons table of the database the accessor
                        // points at.
                        dataTable = _oDBTrans.GetDataTable(builder.ToString());
                        // Each caption is escaped and quoted, and the results are joined with
                        // commas, so the captions Approve and Reject give 'Approve','Reject'.
                        str = string.Join(",", dataTable.AsEnumerable().Select<DataRow, string>(buttonRow => ("'" + EscapeSqlLiteral(buttonRow["WB_Caption"]) + "'")).ToArray<string>());
                        // FOR XML PATH('') concatenates ',' plus each matching WB_ID into one
                        // string, and STUFF(...,1,1,'') removes the leading comma. For example,
                        // ids 4 and 9 give "4,9" instead of ",4,9". A caption shared by several
                        // buttons brings in all of their ids.
                        this.strSQL.Append(", (SELECT STUFF((SELECT ',' + CONVERT(VARCHAR, WB_ID) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons").Append(DB_Com_Methods.WNLC()).Append(" WHERE WB_Caption IN (").Append(str).AppendLine(") FOR XML PATH('')), 1, 1, ''))");
                    }
                    else
                    {
                        // Here the value is empty, so this writes the empty literal ''.
                        this.strSQL.AppendLine(", '" + row["Restrict_WFL_Button"].ToString() + "'");
                    }
                    num++;
                    if (num != _dtUCPIntersectionMapping.Rows.Count)
                    {
                        // A blank line is written before the separator. It only affects the layout
                        // of the SQL text.
                        this.strSQL.AppendLine("");
                        this.strSQL.AppendLine("UNION ALL");
                    }
                }
                // A false result from ExecuteSQL rolls the transaction back and returns
                // DB_Unsuccessful. An exception bypasses both branches and goes to the catch
                // block.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(this.strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    _oDBTrans.RollBackTransaction(true);
                    return Database_Transaction_Response.DB_Unsuccessful;
                }
                // Script mode executes nothing. The block is appended to sUCPSetupScripts, which
                // the GenerateScript methods of this class reset and wrap in a TRY and a
                // transaction before handing the text out.
                this.sUCPSetupScripts.AppendLine("");
                this.sUCPSetupScripts.AppendLine("");
                // The timestamp sits inside a SQL comment, so it labels the block but has no
                // effect when the script runs.
                this.sUCPSetupScripts.AppendLine("/****** UCP Intersection Mapping Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                // Existing rows for the template are deleted before the insert, so running the
                // script again replaces that template's rows instead of adding duplicates.
                this.sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Intersection_Mapping ").Append(DB_Com_Methods.WNLC()).Append(" where Template_ID = " + _sTemplateCode + ")");
                this.sUCPSetupScripts.AppendLine("BEGIN");
                this.sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Intersection_Mapping where Template_ID = ");
                this.sUCPSetupScripts.Append("(" + _sTemplateCode + ") ");
                this.sUCPSetupScripts.AppendLine("print 'Deleted previous Intersection Mapping.'");
                this.sUCPSetupScripts.AppendLine("End ");
                this.sUCPSetupScripts.AppendLine("BEGIN");
                this.sUCPSetupScripts.AppendLine("print 'Insert Intersection Mapping start.'");
                this.sUCPSetupScripts.AppendLine(this.strSQL.ToString());
                this.sUCPSetupScripts.AppendLine("print 'Insert Intersection Mapping successful.'");
                this.sUCPSetupScripts.AppendLine("End ");
                // Script mode reports Success as soon as the text is appended. Any SQL error
                // appears only when the script is run.
                return Database_Transaction_Response.Success;
            }
            catch (Exception exception)
            {
                // The error is logged at Debug_Log level, unlike the Error_log used by the docgen
                // methods, and is then rethrown to the caller.
                this.logobj.writelog(Core_Log.LogType.Debug_Log, "Error occured in Insert UCP Intersection Mapping: " + exception.ToString());
                throw exception;
            }
        }

        /// <summary>
        /// This method follows the same build and then execute-or-script pattern for
        /// UCP_DealMapping. Unlike intersection mapping, the creation columns are filled from
        /// server-side values rather than from the rows.
        /// </summary>
        internal Database_Transaction_Response DB_InsertUCPDealMapping(DataTable _dtScheduleCountToUCP, string _sTemplateCode, string _sSchemeCode, IFINIQDBAccess _oDBTrans, string _mode, string UserID)
        {
            try
            {
                int num = 0;
                this.strSQL = new StringBuilder();
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                this.strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_DealMapping ");
                this.strSQL.AppendLine("(");
                this.strSQL.AppendLine("UDM_Template_ID");
                this.strSQL.AppendLine(",UDM_Type");
                this.strSQL.AppendLine(",UDM_FieldName");
                this.strSQL.AppendLine(",UDM_DisplayName");
                this.strSQL.AppendLine(",UDM_Misc1");
                this.strSQL.AppendLine(",UDM_Misc2");
                this.strSQL.AppendLine(",UDM_Misc3");
                this.strSQL.AppendLine(",UDM_Misc4");
                this.strSQL.AppendLine(",UDM_Active_YN");
                this.strSQL.AppendLine(",UDM_Created_At");
                this.strSQL.AppendLine(",UDM_Created_By");
                this.strSQL.AppendLine(",UDM_Mode");
                this.strSQL.AppendLine(",UDM_UCPMode");
                this.strSQL.AppendLine(")");
                foreach (DataRow row in _dtScheduleCountToUCP.Rows)
                {
                    this.strSQL.AppendLine("SELECT");
                    // The template code is the first value here, matching UDM_Template_ID at the
                    // head of the column list.
                    this.strSQL.Append(_sTemplateCode);
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["UDM_Type"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["UDM_FieldName"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["UDM_DisplayName"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["UDM_Misc1"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["UDM_Misc2"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["UDM_Misc3"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["UDM_Misc4"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["UDM_Active_YN"])).AppendLine("'");
                    // getdate() is evaluated by the server when the INSERT runs, so in script mode
                    // the creation time is when the script is run, not when it was generated.
                    this.strSQL.AppendLine(",getdate()");
                    // 'SYSTEM' is written with no line break after it. The next value starts with
                    // its own comma on the same line, which is still valid SQL.
                    this.strSQL.Append(",'SYSTEM'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["UDM_Mode"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["UDM_UCPMode"])).AppendLine("'");
                    // This uses the same between-rows separator rule as the intersection mapping,
                    // but without the extra blank line.
                    num++;
                    if (num != _dtScheduleCountToUCP.Rows.Count)
                    {
                        this.strSQL.AppendLine("UNION ALL");
                    }
                }
                // IMPORT runs the statement in its own transaction on _oDBTrans. Any other mode
                // falls through to the script block.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(this.strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    _oDBTrans.RollBackTransaction(true);
                    return Database_Transaction_Response.DB_Unsuccessful;
                }
                this.sUCPSetupScripts.AppendLine("");
                this.sUCPSetupScripts.AppendLine("");
                this.sUCPSetupScripts.AppendLine("/****** UCP Deal Mapping To UCP Mapping Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                // This table is keyed by UDM_Template_ID, so both the check and the delete filter
                // on that column with the raw template code.
                this.sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_DealMapping ").Append(DB_Com_Methods.WNLC()).Append(" where UDM_Template_ID =" + _sTemplateCode + ")");
                this.sUCPSetupScripts.AppendLine("BEGIN");
                this.sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_DealMapping where UDM_Template_ID = ");
                this.sUCPSetupScripts.Append("(" + _sTemplateCode + ") ");
                this.sUCPSetupScripts.AppendLine("print 'deleted previous UCP Deal mapping.'");
                this.sUCPSetupScripts.AppendLine("End ");
                this.sUCPSetupScripts.AppendLine("BEGIN");
                this.sUCPSetupScripts.AppendLine("print 'Insert UCP Deal mapping start.'");
                this.sUCPSetupScripts.AppendLine(this.strSQL.ToString());
                this.sUCPSetupScripts.AppendLine("print 'Insert UCP Deal mapping successful.'");
                this.sUCPSetupScripts.AppendLine("End ");
                return Database_Transaction_Response.Success;
            }
            catch (Exception exception)
            {
                // The exception is logged and rethrown. In script mode, nothing has been executed
                // at this point.
                this.logobj.writelog(Core_Log.LogType.Debug_Log, "Error occured in Insert UCP DealMapping: " + exception.ToString());
                throw exception;
            }
        }

        /// <summary>
        /// This method follows the same pattern for UCP_Tab_Master, with the template code first
        /// and the creation columns filled in by the server.
        /// </summary>
        internal Database_Transaction_Response DB_InsertUCPTabMaster(DataTable _dtUCPTabMaster, string _sTemplateCode, string _sSchemeCode, IFINIQDBAccess _oDBTrans, string _mode, string UserID)
        {
            try
            {
                int num = 0;
                this.strSQL = new StringBuilder();
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                this.strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Tab_Master ");
                this.strSQL.AppendLine("(");
                this.strSQL.AppendLine("TM_Template_ID");
                this.strSQL.AppendLine(",Tab_Group_Code");
                this.strSQL.AppendLine(",Tab_Group_Name");
                this.strSQL.AppendLine(",TM_Tab_Name");
                this.strSQL.AppendLine(",TM_Tab_Id");
                this.strSQL.AppendLine(",TM_Scheme_Id");
                this.strSQL.AppendLine(",TM_Active_YN");
                this.strSQL.AppendLine(",TM_Created_By");
                this.strSQL.AppendLine(",TM_Created_At");
                this.strSQL.AppendLine(",TM_Misc1");
                this.strSQL.AppendLine(",TM_Misc2");
                this.strSQL.AppendLine(",TM_Misc3");
                this.strSQL.AppendLine(",TM_Misc4");
                this.strSQL.AppendLine(")");
                foreach (DataRow row in _dtUCPTabMaster.Rows)
                {
                    this.strSQL.AppendLine("SELECT ");
                    // TM_Scheme_Id is copied from each row. Only the template id comes from the
                    // arguments.
                    this.strSQL.Append(_sTemplateCode);
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["Tab_Group_Code"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["Tab_Group_Name"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["TM_Tab_Name"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["TM_Tab_Id"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["TM_Scheme_Id"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["TM_Active_YN"])).AppendLine("'");
                    // The order here, 'SYSTEM' and then getdate(), matches TM_Created_By followed
                    // by TM_Created_At in the column list. Swapping them would put the date into
                    // the created-by column.
                    this.strSQL.Append(",'SYSTEM'");
                    this.strSQL.AppendLine(",getdate()");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["TM_Misc1"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["TM_Misc2"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["TM_Misc3"])).AppendLine("'");
                    this.strSQL.Append(",'").Append(EscapeSqlLiteral(row["TM_Misc4"])).AppendLine("'");
                    num++;
                    if (num != _dtUCPTabMaster.Rows.Count)
                    {
                        this.strSQL.AppendLine("UNION ALL");
                    }
                }
                // As in the other two methods, a failed execute rolls back and returns
                // DB_Unsuccessful, while a successful one commits on the same accessor.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(this.strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    _oDBTrans.RollBackTransaction(true);
                    return Database_Transaction_Response.DB_Unsuccessful;
                }
                this.sUCPSetupScripts.AppendLine("");
                this.sUCPSetupScripts.AppendLine("");
                this.sUCPSetupScripts.AppendLine("/****** UCP Tab Master To UCP Tab Master Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                // Tab master rows are matched on TM_Template_ID for both the existence check and
                // the delete that precedes the insert.
                this.sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Tab_Master ").Append(DB_Com_Methods.WNLC()).Append(" where TM_Template_ID = " + _sTemplateCode + ")");
                this.sUCPSetupScripts.AppendLine("BEGIN");
                this.sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Tab_Master where TM_Template_ID = ");
                this.sUCPSetupScripts.Append("(" + _sTemplateCode + ") ");
                this.sUCPSetupScripts.AppendLine("print 'Deleted previous UCP tab Master.'");
                this.sUCPSetupScripts.AppendLine("End ");
                this.sUCPSetupScripts.AppendLine("BEGIN");
                this.sUCPSetupScripts.AppendLine("print 'Insert UCP tab Master start.'");
                this.sUCPSetupScripts.AppendLine(this.strSQL.ToString());
                this.sUCPSetupScripts.AppendLine("print 'Insert UCP tab Master successful.'");
                this.sUCPSetupScripts.AppendLine("End ");
                return Database_Transaction_Response.Success;
            }
            catch (Exception exception)
            {
                // The exception is logged and rethrown unchanged in both modes.
                this.logobj.writelog(Core_Log.LogType.Debug_Log, "Error occured in Insert UCP Tab Master: " + exception.ToString());
                throw exception;
            }
        }
    }
}
