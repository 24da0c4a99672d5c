/*
 * Copies a template's custom array and custom tab rows from DataTables into the common database,
 * building one INSERT ... SELECT statement per call in the shared strSQL builder, which each
 * method resets first. Every source row becomes a SELECT of literal values, and UNION ALL joins
 * them so one statement adds them all. In "IMPORT" mode the statement runs in a transaction on the
 * given accessor, or on a new common-database accessor when none is passed. In any other mode
 * nothing is executed, and a delete-then-insert script is appended to the shared sUCPSetupScripts
 * builder. Exceptions are logged and rethrown.
 */
using static PelroRio.NDLib.Core.Com.Core_Log;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.DataClass.UCPExport
{
    internal partial class DB_UCPExport
    {
        /// <summary>
        /// Doubles single quotes so a value stays inside a SQL literal; for example O'Neil becomes
        /// O''Neil. A null value is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        //Export Custom Array rows to UCP_CustomArray
        internal Database_Transaction_Response DB_CustomArray(DataTable _dtcustomArr, String _sTemplateCode, String _sSchemeCode, IFINIQDBAccess _oDBTrans, string _mode, string UserID)
        {
            try
            {
                strSQL = new StringBuilder();

                // Counts the rows written so far, so UNION ALL goes between rows but not after the
                // last one. With 3 rows, colindex reaches 1 and 2 before equalling 3, which gives
                // two UNION ALL lines.
                int colindex = 0;
                // A caller may pass its own accessor; otherwise one for the common database is
                // created here, and the transaction below is opened on whichever is used.
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The column order here must match the order of the values appended for each row
                // in the loop below. A new column needs a value at the same position.
                strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_CustomArray ");
                strSQL.AppendLine("(");
                strSQL.AppendLine("CA_Template_ID");
                strSQL.AppendLine(",CA_TabName");
                strSQL.AppendLine(",CA_MainCaption");
                strSQL.AppendLine(",CA_TabSequence");
                strSQL.AppendLine(",CA_Inter_Inward");
                strSQL.AppendLine(",CA_Inter_Outward");
                strSQL.AppendLine(",CA_ActiveYN");
                strSQL.AppendLine(",CA_UCP_Clone_XML_Field");
                strSQL.AppendLine(",CA_DB_Name");
                strSQL.AppendLine(",CA_SP_Name");
                strSQL.AppendLine(",CA_Primary_Key");
                strSQL.AppendLine(",CA_MaxCustomRowCount");
                strSQL.AppendLine(",CA_CreatedBy");
                strSQL.AppendLine(",CA_CreatedAt");
                strSQL.AppendLine(")");

                // An empty table leaves the statement ending at the column list, with no SELECT
                // for SQL Server to run.
                foreach (DataRow dttRow in _dtcustomArr.Rows)
                {
                    strSQL.AppendLine("SELECT");
                    // The template code is written without quotes, so it must be text SQL can read
                    // as an expression, such as a numeric id.
                    strSQL.Append(_sTemplateCode);
                    // Every row value is sent as a quoted string, even sequence and count columns,
                    // and SQL Server converts it to the column's type.
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CA_TabName"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CA_MainCaption"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CA_TabSequence"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CA_Inter_Inward"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CA_Inter_Outward"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CA_ActiveYN"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CA_UCP_Clone_XML_Field"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CA_DB_Name"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CA_SP_Name"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CA_Primary_Key"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CA_MaxCustomRowCount"].ToString())).AppendLine("'");
                    // The creator is always the literal 'SYSTEM', and getdate() stamps the
                    // database server's time.
                    strSQL.Append(",'SYSTEM'");
                    strSQL.AppendLine(",getdate()");
                    colindex += 1;

                    if (colindex != _dtcustomArr.Rows.Count)
                    {
                        strSQL.AppendLine("UNION ALL");
                    }

                }

                // The mode is compared in upper case, so "import" also matches. Any other value
                // takes the script path, and a null mode throws here.
                if (_mode.ToUpper() == "IMPORT")
                {
                    // A false result from ExecuteSQL is reported as DB_Unsuccessful after a
                    // rollback, not as an exception.
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return (Database_Transaction_Response.Success);
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction(true);
                        return (Database_Transaction_Response.DB_Unsuccessful);
                    }
                }
                else
                {
                    // The script text accumulates in the shared builder, so calls for several
                    // tables produce one combined script. The generated block deletes the
                    // template's existing rows and then inserts, so running it twice replaces the
                    // rows rather than duplicating them.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    // The timestamp is used only in the header comment of the generated script.
                    sUCPSetupScripts.AppendLine("/****** UCP Custom Array To Workflow Type Master Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_CustomArray ").Append(DB_Com_Methods.WNLC()).Append(" where CA_Template_ID = " + _sTemplateCode + ")");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_CustomArray where CA_Template_ID = ");
                    sUCPSetupScripts.Append("(" + _sTemplateCode + ") ");
                    sUCPSetupScripts.AppendLine("print 'Deleted Custom Array Mapping.'");
                    sUCPSetupScripts.AppendLine("End ");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("print 'Insert Custom Array  Mapping start.'");
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert Custom Array Mapping successful.'");
                    sUCPSetupScripts.AppendLine("End ");
                    return Database_Transaction_Response.Success;
                }
            }

            catch (Exception ex)
            {
                logobj.writelog(LogType.Error_log, "Error occured in UCP Custom Array: " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Rows are written under _sTemplateCode. _sOriginalTemplateCode is used only to look up
        /// the source template in the intersection-field query below.
        /// </summary>
        internal Database_Transaction_Response DB_InsertCustomTab(DataTable _dtCustomerTab, String _sTemplateCode, String _sOriginalTemplateCode, String _sSchemeCode, IFINIQDBAccess _oDBTrans, string _mode, string UserID)
        {
            try
            {

                strSQL = new StringBuilder();
                int colindex = 0;
                double nValue = 0;

                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                //fetch tab fields
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Intersection_Field_Master  ").AppendLine(DB_Com_Methods.WNLC());
                // The query selects intersection fields whose names equal the tab ids of the
                // custom tabs belonging to the template with the original code.
                strSQL.AppendLine(" where UCIF_Field_Name in (");
                strSQL.Append("select distinct CT_TabId from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_CustomTab ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append(" Where CT_Template_Id = (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                // A null original code appends nothing, so the lookup compares Template_Code with
                // an empty literal.
                strSQL.Append("Where Template_Code = '").Append(EscapeSql(_sOriginalTemplateCode)).AppendLine("'))");

                _oDBTrans.GetDataTable(strSQL.ToString());

                strSQL = new StringBuilder();

                strSQL.AppendLine(" Insert Into " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_CustomTab (");
                // When CT_ID is not an identity column, ids are assigned here. GetNextValue gives
                // the first one, and the column list gains CT_ID so each row must supply a value.
                if (!(_oDBTrans.IsIdentitySet("UCP_CustomTab", "CT_ID")))
                {
                    nValue = (double)DB_Com_Methods.GetNextValue(_oDBTrans, "UCP_CustomTab", "CT_ID");
                    strSQL.AppendLine("CT_ID, ");
                }
                strSQL.AppendLine("  CT_Template_Id ");
                strSQL.AppendLine(" ,CT_UCP_CloneOutward ");
                strSQL.AppendLine(" ,CT_ActiveYN ");
                strSQL.AppendLine(" ,CT_CreatedBy ");
                strSQL.AppendLine(" ,CT_CreatedAt ");
                strSQL.AppendLine(" ,CT_TabId ");
                strSQL.AppendLine(" ,CT_TabName ");
                strSQL.AppendLine(" ,Tab_Type ");
                strSQL.AppendLine(" ,CT_UCP_CloneInward ");
                strSQL.AppendLine(" ,CT_Tab_Field_Name ");
                strSQL.AppendLine(" ,CT_WebServicePath ");
                strSQL.AppendLine(" ,CT_UDF_Clone_Field ");
                strSQL.AppendLine(" ,CT_MaxRowCount) ");
                foreach (DataRow dttRow in _dtCustomerTab.Rows)
                {
                    strSQL.AppendLine("SELECT");
                    if (!(_oDBTrans.IsIdentitySet("UCP_CustomTab", "CT_ID")))
                    {
                        // The post-increment writes the current value and then advances it. A
                        // start of 40 with three rows gives 40, 41 and 42. This check must agree
                        // with the one above the column list, or the column and value counts
                        // differ.
                        strSQL.Append("'").Append(nValue++).AppendLine("',");
                    }
                    // The values follow the column order above, in which created-by and the
                    // timestamp come before the tab columns, unlike the custom array insert.
                    strSQL.Append(_sTemplateCode);
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CT_UCP_CloneOutward"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CT_ActiveYN"].ToString())).AppendLine("'");
                    strSQL.Append(",'SYSTEM'");
                    strSQL.AppendLine(",getdate()");


                    strSQL.Append(",'").Append(EscapeSql(dttRow["CT_TabId"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CT_TabName"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["Tab_Type"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CT_UCP_CloneInward"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CT_Tab_Field_Name"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CT_WebServicePath"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CT_UDF_Clone_Field"].ToString())).AppendLine("'");
                    strSQL.Append(",'").Append(EscapeSql(dttRow["CT_MaxRowCount"].ToString())).AppendLine("'");



                    colindex += 1;

                    if (colindex != _dtCustomerTab.Rows.Count)
                    {
                        strSQL.AppendLine("UNION ALL");
                    }

                }

                // The import path works the same way as in DB_CustomArray: it uses its own
                // transaction and reports an unsuccessful execution as DB_Unsuccessful.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return (Database_Transaction_Response.Success);
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction(true);
                        return (Database_Transaction_Response.DB_Unsuccessful);
                    }
                }
                else
                {
                    // The generated script deletes the rows keyed on CT_Template_Id for the target
                    // template before inserting. The template code is again written without quotes
                    // in both the check and the delete.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("/****** UCP Custom Tab To UCP Custom Tab Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_CustomTab ").Append(DB_Com_Methods.WNLC()).Append(" where CT_Template_Id  = " + _sTemplateCode + ")");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_CustomTab where CT_Template_Id = ");
                    sUCPSetupScripts.Append("(" + _sTemplateCode + ") ");
                    sUCPSetupScripts.AppendLine("print 'Deleted previous Custom Tab.'");
                    sUCPSetupScripts.AppendLine("End ");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("print 'Insert Custom Tab start.'");
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert Custom Tab successful.'");
                    sUCPSetupScripts.AppendLine("End ");
                    return Database_Transaction_Response.Success;
                }


            }

            catch (Exception ex)
            {
                logobj.writelog(LogType.Error_log, "Error occured in Insert Custom tab: " + ex.ToString());
                throw ex;
            }
        }

    }

}
