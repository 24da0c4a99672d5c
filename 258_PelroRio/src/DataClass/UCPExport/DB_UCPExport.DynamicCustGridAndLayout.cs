/*
 * Builds T-SQL that copies UCP setup rows from DataTables into three tables: the intersection
 * field master, the customer grid mapping and the template application layout mapping. Each method
 * refills the shared strSQL builder with one batch of literal values. Every string value is
 * single-quoted with embedded quotes doubled, and the template code goes through ToSqlLiteral.
 * When the mode equals IMPORT, ignoring case, the batch runs at once in a transaction on the given
 * accessor or a new common-database one, and it is committed or rolled back on ExecuteSQL's
 * result. Any other mode appends the batch to the shared sUCPSetupScripts builder, so the order of
 * calls sets the order of the generated script.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Globalization;
using System.Text;
using PelroRio.Services.UCPExport.Common;

namespace PelroRio.DataClass.UCPExport
{
    internal partial class DB_UCPExport
    {
        /// <summary>
        /// Copies intersection field master rows keyed by field name. Each row gets its own IF NOT
        /// EXISTS block, so a row whose UCIF_Field_Name is already in the table is left as it is,
        /// while the other rows of the same batch are still inserted.
        /// </summary>
        internal Database_Transaction_Response DB_InsertIntersection_FM(DataTable dtIntersectionFM, string _sTemplateCode, string _sSchemeCode, IFINIQDBAccess _oDBTrans, string _mode)
        {
            try
            {
                // Zero means no id has been fetched yet. When the id column is not an identity,
                // the first row takes the value from GetNextValue and each later row adds one,
                // e.g. 41, 42 and 43 for three rows. Ids are handed out to every row, including
                // rows the IF NOT EXISTS later skips, so the stored ids can leave gaps.
                double dIntersectionFM_Id = 0;
                // strSQL is shared by the methods of this class; replacing it here makes the batch
                // hold only this call's rows.
                strSQL = new StringBuilder();
                // Without a passed-in accessor, a new one is created for the common database;
                // otherwise the caller's accessor runs the batch and its transaction.
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                foreach (DataRow drIntersectionFRow in dtIntersectionFM.Rows)
                {
                    // Each row becomes a separate IF NOT EXISTS ... BEGIN ... END block keyed on
                    // the field name, so a rerun, or a name already present, skips only that row.
                    // The name is quoted with single quotes doubled, e.g. Rate's becomes
                    // 'Rate''s'.
                    strSQL.AppendLine("IF not EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Intersection_Field_Master ").Append(DB_Com_Methods.WNLC()).Append(" where UCIF_Field_Name = '" + drIntersectionFRow["UCIF_Field_Name"].ToString().Replace("'", "''") + "')");
                    strSQL.AppendLine("BEGIN");
                    // The table is named with the CommonDBName prefix, so the insert targets that
                    // database through the database..table form.
                    strSQL.AppendLine(" Insert Into " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master (");
                    // UCIF_Id joins the column list only when the table's id is not an identity.
                    // The same check is repeated for the value list below, and both must agree so
                    // that the columns and values line up.
                    if (!_oDBTrans.IsIdentitySet("UCP_Intersection_Field_Master", "UCIF_Id"))
                    {
                        //Get the next Id for the Intersection_Field_Master.
                        dIntersectionFM_Id = dIntersectionFM_Id == 0 ? DB_Com_Methods.GetNextValue(_oDBTrans, "UCP_Intersection_Field_Master", "UCIF_Id") : dIntersectionFM_Id + 1;
                        strSQL.AppendLine("UCIF_Id, ");
                    }

                    // The column order here must match the order of values after SELECT, because
                    // INSERT ... SELECT pairs them by position.
                    strSQL.AppendLine("  UCIF_Field_Name ");
                    strSQL.AppendLine(" ,UCIF_Display_Name ");
                    strSQL.AppendLine(" ,UCIF_Active_YN ");
                    strSQL.AppendLine(" ,UCIF_Misc1 ");
                    strSQL.AppendLine(" ,UCIF_Misc2 ");
                    strSQL.AppendLine(" ,UCIF_Misc3 ");
                    strSQL.AppendLine(" ,UCIF_Misc4 ");
                    strSQL.AppendLine(" ,UCIF_Misc5 ");
                    strSQL.AppendLine(" ,UCIF_Docgen_YN ");
                    strSQL.AppendLine(" ,UCIF_Docgen_Deal_Event ");
                    strSQL.AppendLine(" ,UCIF_Docgen_Product_Event ");
                    strSQL.AppendLine(" ,UCIF_Docgen_Event ");
                    strSQL.AppendLine(" ,UCIF_Docgen_Level) ");
                    // A SELECT of literals with no FROM supplies exactly one row of values for
                    // this row's INSERT.
                    strSQL.AppendLine("SELECT");
                    if (!_oDBTrans.IsIdentitySet("UCP_Intersection_Field_Master", "UCIF_Id"))
                    {
                        // The generated id is written as a quoted literal, which the server
                        // converts to the column's type.
                        strSQL.Append("'").Append(dIntersectionFM_Id).AppendLine("',");
                    }
                    strSQL.Append("'" + drIntersectionFRow["UCIF_Field_Name"].ToString().Replace("'", "''") + "'");
                    strSQL.Append(",'").Append(drIntersectionFRow["UCIF_Display_Name"].ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append(drIntersectionFRow["UCIF_Active_YN"].ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append(drIntersectionFRow["UCIF_Misc1"].ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append(drIntersectionFRow["UCIF_Misc2"].ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append(drIntersectionFRow["UCIF_Misc3"].ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append(drIntersectionFRow["UCIF_Misc4"].ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append(drIntersectionFRow["UCIF_Misc5"].ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append(drIntersectionFRow["UCIF_Docgen_YN"].ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append(drIntersectionFRow["UCIF_Docgen_Deal_Event"].ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append(drIntersectionFRow["UCIF_Docgen_Product_Event"].ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append(drIntersectionFRow["UCIF_Docgen_Event"].ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append(drIntersectionFRow["UCIF_Docgen_Level"].ToString().Replace("'", "''")).AppendLine("'");
                    // END closes this row's block; the next row's block follows directly in the
                    // same batch.
                    strSQL.AppendLine("END");
                }
                // ToUpper makes the check case-insensitive, so import or Import also run the
                // batch. A null mode throws here and reaches the catch below. With an empty table,
                // the loop adds nothing and strSQL stays empty.
                if(_mode.ToUpper() == "IMPORT")
                {
                    // All rows run in one transaction. A true result from ExecuteSQL commits them
                    // together, and a false result rolls every row back and returns
                    // DB_Unsuccessful.
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        //Commit the Trans
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    _oDBTrans.RollBackTransaction(true);
                    return Database_Transaction_Response.DB_Unsuccessful;
                }

                // Outside IMPORT, the database is not touched; the batch is appended to the shared
                // setup script between print lines. No DELETE precedes it, unlike the two methods
                // below, because the per-row IF NOT EXISTS already makes a rerun skip names that
                // exist.
                sUCPSetupScripts.AppendLine("");
                sUCPSetupScripts.AppendLine("");
                sUCPSetupScripts.AppendLine("print 'Insert Intersection Field Master start.'");
                sUCPSetupScripts.AppendLine(strSQL.ToString());
                sUCPSetupScripts.AppendLine("print 'Insert Intersection Field Master successful.'");
                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                //Write the Message to the Log File
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in UCP_Intersection_Field_Master: " + ex.ToString());
                // The full exception text, stack trace included, goes to the error log before the
                // exception is passed on to the caller.
                throw ex;
            }
        }


        /// <summary>
        /// DB function to insert the UCP_Customer_Grid_Mapping..
        /// </summary>
        /// <param name="_dtDynamicCustMapping">Customer grid mapping rows</param>
        /// <param name="_strNewTemplateCode">Template id</param>
        /// <param name="_oDBTrans">Database accessor</param>
        /// <param name="_mode">IMPORT executes the SQL, otherwise it is added to the setup script</param>
        /// <returns>Database_Transaction_Response enum value</returns>
        public Database_Transaction_Response DB_InsertDynamicCustGrid(DataTable _dtDynamicCustMapping, string _strNewTemplateCode, IFINIQDBAccess _oDBTrans, string _mode)
        {
            try
            {
                // Counts the rows written so far, so the loop can tell when it is on the last row
                // and must not add UNION ALL.
                int iRecordCount = 0;
                 strSQL = new StringBuilder();
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The whole insert is guarded on the template. If any grid mapping row already has
                // this template id, no row is inserted and the Else branch below only prints a
                // message.
                strSQL.AppendLine("  IF NOT EXISTS (SELECT * FROM UCP_Customer_Grid_Mapping WITH(NOLOCK) WHERE  UCGM_Template_Id in (");
                // The template code closes the IN list as the quoted literal that ToSqlLiteral
                // produces.
                strSQL.Append(ToSqlLiteral(_strNewTemplateCode) + "))");
                strSQL.AppendLine("   BEGIN  " );
                // A single INSERT takes all rows: each row becomes a SELECT of literals, and the
                // SELECTs are joined by UNION ALL below.
                strSQL.AppendLine("   INSERT INTO [dbo].[UCP_Customer_Grid_Mapping] " );
                strSQL.AppendLine("   (  " );
                strSQL.AppendLine("    [UCGM_Display_Name] ");
                strSQL.AppendLine("    ,[UCGM_Type] ");
                strSQL.AppendLine("    ,[UCGM_NoteDeal_Clmn] ");
                strSQL.AppendLine("    ,[UCGM_NoteMaster_Clmn] ");
                strSQL.AppendLine("    ,[UCGM_MandatoryYN] ");
                strSQL.AppendLine("    ,[UCGM_ReadOnlyYN] ");
                strSQL.AppendLine("    ,[UCGM_Cpy_UDF_Field] ");
                strSQL.AppendLine("    ,[UCGM_Template_Id] ");
                strSQL.AppendLine("    ,[UCGM_Active_YN] ");
                strSQL.AppendLine("    ,[UCGM_Misc1] ");
                strSQL.AppendLine("    ,[UCGM_Misc2] ");
                strSQL.AppendLine("    ,[UCGM_Misc3] ");
                strSQL.AppendLine("    ,[UCGM_Misc4] ");
                strSQL.AppendLine("    ,[UCGM_CreatedBy] ");
                strSQL.AppendLine("    ,[UCGM_CreatedAt] ");
                strSQL.AppendLine("    ,[UCGM_VisibleYN] ");
                strSQL.AppendLine("    ,[UCG_Grid_Type] ");
                strSQL.AppendLine("    ,[UCGM_Sourcing_Link] ");
                strSQL.AppendLine("    ,[UCGM_Field_Name] ");
                strSQL.AppendLine("    ,[UCGM_Column_Sequence] ");
                strSQL.AppendLine("    ,[UCGM_Column_Width] ");
                strSQL.AppendLine("    ,[UCGM_NoteOrders_Clmn] ");
                strSQL.AppendLine("    ,[UCGM_NoteAccount_Clmn] ");
                strSQL.AppendLine("    ,[UCGM_Default_value] ");
                strSQL.AppendLine("    ,[UCGM_NoteDealsMisc_Clmn] ");
                strSQL.AppendLine("    ,[UCGM_Feature1]");
                strSQL.AppendLine("    ,[UCGM_Feature2] ");
                strSQL.AppendLine("    ,[UCGM_DealDetailsFieldProperties] ");
                strSQL.AppendLine("    ,[UCGM_Format] ");
                strSQL.AppendLine("    ,[UCGM_ColumnType] ");
                strSQL.AppendLine("    ,[UCGM_Free_Format_Tag] ");
                strSQL.AppendLine("    ,[UCGM_Flag_CSV] ");
                strSQL.AppendLine("     ) " );

                foreach (DataRow drDecRow in _dtDynamicCustMapping.Rows)
                {
                    strSQL.AppendLine("  select " );
                    strSQL.AppendLine("        '" + drDecRow["UCGM_Display_Name"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_Type"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_NoteDeal_Clmn"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_NoteMaster_Clmn"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_MandatoryYN"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_ReadOnlyYN"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_Cpy_UDF_Field"].ToString().Replace("'", "''") + "'");
                    // The source row's template id is not copied. Every inserted row gets the new
                    // template code instead, and that is what ties the copied mapping to the
                    // target template.
                    strSQL.AppendLine("," + ToSqlLiteral(_strNewTemplateCode));
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_Active_YN"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_Misc1"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_Misc2"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_Misc3"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_Misc4"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_CreatedBy"].ToString().Replace("'", "''") + "'");
                    // The creation time is copied as text. A date value is written in a form that
                    // does not depend on the current culture of this process.
                    strSQL.AppendLine("       ,  '" + SqlDateLiteral(drDecRow["UCGM_CreatedAt"]) + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_VisibleYN"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCG_Grid_Type"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_Sourcing_Link"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_Field_Name"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_Column_Sequence"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_Column_Width"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_NoteOrders_Clmn"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_NoteAccount_Clmn"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_Default_value"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_NoteDealsMisc_Clmn"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_Feature1"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_Feature2"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_DealDetailsFieldProperties"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_Format"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_ColumnType"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_Free_Format_Tag"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UCGM_Flag_CSV"].ToString().Replace("'", "''") + "'");
                    // UNION ALL goes between rows and never after the last one. With three rows,
                    // the count is 1 and then 2 before the last row, so two UNION ALL lines are
                    // written; at 3 the count equals Rows.Count and none follows.
                    iRecordCount++;
                    if (iRecordCount != _dtDynamicCustMapping.Rows.Count)
                    {
                        strSQL.AppendLine("UNION ALL");
                    }
                }
                // This print sits inside the BEGIN after the INSERT, so it runs only when the
                // guard let the insert through.
                strSQL.AppendLine("      Print 'UCP_Customer_Grid_Mapping inserted successfully '  " );
                strSQL.AppendLine("      End  " );

                // The Else branch covers a template that already has mappings; it changes nothing
                // and only prints.
                strSQL.AppendLine("      Else  " );
                strSQL.AppendLine("      BEGIN  " );
                strSQL.AppendLine("      Print 'UCP_Customer_Grid_Mapping already exist' " );
                strSQL.AppendLine("      End  " );
                // In IMPORT mode, a template that already has mappings leaves the table unchanged,
                // because the batch only reaches its Else print.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        //Commit the Trans
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    _oDBTrans.RollBackTransaction(true);
                    return Database_Transaction_Response.DB_Unsuccessful;
                }

                // In script mode, the batch is wrapped so that rerunning the script replaces the
                // template's mapping. The script first deletes that template's existing rows,
                // which then lets the NOT EXISTS guard inside strSQL pass.
                sUCPSetupScripts.AppendLine("");
                sUCPSetupScripts.AppendLine("");
                // The header time has a four-digit year, an abbreviated month name and a 12-hour
                // clock with an AM/PM marker, formatted with the current culture; it only labels
                // the script inside a SQL comment.
                sUCPSetupScripts.AppendLine("/****** UCP CUCP_Customer_Grid_Mapping Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                // Here the table is named through the CommonDBName prefix. AppendLine ends the
                // line before the chained Append calls, so the database name starts the next
                // script line, which SQL reads as whitespace.
                sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Customer_Grid_Mapping ").Append(DB_Com_Methods.WNLC()).Append(" where UCGM_Template_Id = " + ToSqlLiteral(_strNewTemplateCode) + ")");
                sUCPSetupScripts.AppendLine("BEGIN");
                sUCPSetupScripts.AppendLine("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Customer_Grid_Mapping where UCGM_Template_Id = ");
                sUCPSetupScripts.AppendLine("" + ToSqlLiteral(_strNewTemplateCode) + "");
                sUCPSetupScripts.AppendLine("print 'Deleted UCP_Customer_Grid_Mapping.'");
                sUCPSetupScripts.AppendLine("End ");
                // The insert batch gets its own BEGIN ... End block after the delete block, so the
                // delete always runs first.
                sUCPSetupScripts.AppendLine("BEGIN");
                sUCPSetupScripts.AppendLine("print 'Insert UCP_Customer_Grid_Mapping start.'");
                sUCPSetupScripts.AppendLine(strSQL.ToString());
                sUCPSetupScripts.AppendLine("print 'Insert UCP_Customer_Grid_Mapping successfull.'");
                sUCPSetupScripts.AppendLine("End ");
                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                //Write the Message to the Log File
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert UCP_Customer_Grid_Mapping: " + ex.ToString());
                throw ex;
            }
        }


        /// <summary>
        /// DB function to insert the UCP_Template_ApplicationLayout_Mapping..
        /// </summary>
        /// <param name="_dtApplicationLayoutMapping">Application layout mapping rows</param>
        /// <param name="_strNewTemplateCode">Template id</param>
        /// <param name="_oDBTrans">Database accessor</param>
        /// <param name="_mode">IMPORT executes the SQL, otherwise it is added to the setup script</param>
        /// <returns>Database_Transaction_Response enum value</returns>
        public Database_Transaction_Response DB_Insert_ApplicationLayoutMapping(DataTable _dtApplicationLayoutMapping,string _strNewTemplateCode, IFINIQDBAccess _oDBTrans, string _mode)
        {
            try
            {
                // Counts the rows written so far, so that UNION ALL is placed only between rows.
                int iRecordCount = 0;
                strSQL = new StringBuilder();
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Unlike the grid mapping, this INSERT has no existence guard, so each IMPORT call
                // adds rows for the template. The script path removes the template's rows before
                // inserting.
                strSQL.AppendLine("   INSERT INTO [dbo].[UCP_Template_ApplicationLayout_Mapping] ");
                strSQL.AppendLine("   (  ");
                strSQL.AppendLine("    [Template_Id] ");
                strSQL.AppendLine("    ,[Application_Type] ");
                strSQL.AppendLine("    ,[ColSize] ");
                strSQL.AppendLine("    ,[RowSize] ");
                strSQL.AppendLine("    ,[LayoutStyle] ");
                strSQL.AppendLine("    ,[Count_Type] ");
                strSQL.AppendLine("    ,[UDF_ColSize] ");
                strSQL.AppendLine("    ,[UDF_RowSize] ");
                strSQL.AppendLine("    ,[Created_By] ");
                strSQL.AppendLine("    ,[Created_At] ");
                strSQL.AppendLine("    ,[Updated_By] ");
                strSQL.AppendLine("    ,[Updated_At] ");
                strSQL.AppendLine("    ,[ColumnWidth] ");
                strSQL.AppendLine("    ,[LayoutStyleSequence] ");
                strSQL.AppendLine("    ,[Orientation] ");
                strSQL.AppendLine("    ,[Button_Visibility] ");
                strSQL.AppendLine("    ,[ShowRiderTab] ");
                strSQL.AppendLine("    ,[BorderVisibility] ");
                strSQL.AppendLine("    ,[LabelWidth] ");
                strSQL.AppendLine("    ,[sub_template_id] ");
                strSQL.AppendLine("    ,[ShowPricingGrid] ");
                strSQL.AppendLine("    ,[HideEmptyFields] ");
                strSQL.AppendLine("    ,[PricingMode] ");
                strSQL.AppendLine("    ,[Tab_Orientation] ");
                strSQL.AppendLine("    ,[DealEntryControlsVisibility] ");
                strSQL.AppendLine("    ,[TabSeqMode] ");
                strSQL.AppendLine(" ) ");

                // Each layout row becomes one SELECT of literals in the single INSERT ... SELECT
                // above.
                foreach (DataRow drDecRow in _dtApplicationLayoutMapping.Rows)
                {
                    strSQL.AppendLine("  select " );
                    // The new template code fills Template_Id in place of any source value. Append
                    // without a line break keeps it on the same line as the next value.
                    strSQL.Append(ToSqlLiteral(_strNewTemplateCode));
                    strSQL.AppendLine("      ,  '" + drDecRow["Application_Type"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["ColSize"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["RowSize"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["LayoutStyle"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["Count_Type"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UDF_ColSize"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["UDF_RowSize"].ToString().Replace("'", "''") + "'");
                    // Created_By and Updated_By are set to SYSTEM, and both timestamps come from
                    // the server's getdate() when the statement runs, so audit values in the
                    // source rows are not carried over.
                    strSQL.AppendLine("       ,  'SYSTEM'");
                    strSQL.AppendLine("       , getdate()");
                    strSQL.AppendLine("       ,  'SYSTEM'");
                    strSQL.AppendLine("       ,   getdate()");
                    strSQL.AppendLine("       ,  '" + drDecRow["ColumnWidth"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["LayoutStyleSequence"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["Orientation"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["Button_Visibility"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["ShowRiderTab"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["BorderVisibility"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["LabelWidth"].ToString().Replace("'", "''") + "'");
                    // sub_template_id is copied unchanged from the source row, unlike Template_Id,
                    // which takes the new template code.
                    strSQL.AppendLine("       ,  '" + drDecRow["sub_template_id"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["ShowPricingGrid"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["HideEmptyFields"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["PricingMode"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["Tab_Orientation"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["DealEntryControlsVisibility"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drDecRow["TabSeqMode"].ToString().Replace("'", "''") + "'");
                    // As in the grid mapping, UNION ALL is added after every row except the one
                    // whose count equals Rows.Count.
                    iRecordCount++;
                    if (iRecordCount != _dtApplicationLayoutMapping.Rows.Count)
                    {
                        strSQL.AppendLine("UNION ALL");
                    }
                }
                // All layout rows are inserted in one transaction; a false result from ExecuteSQL
                // rolls them all back.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        //Commit the Trans
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    _oDBTrans.RollBackTransaction(true);
                    return Database_Transaction_Response.DB_Unsuccessful;
                }

                // Script mode appends a dated header, a delete of the template's existing layout
                // rows and then the insert batch, so running the script again replaces the rows
                // rather than duplicating them.
                sUCPSetupScripts.AppendLine("");
                sUCPSetupScripts.AppendLine("");
                sUCPSetupScripts.AppendLine("/****** UCP UCP_Template_ApplicationLayout_Mapping Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                // The existence check and the delete both filter on the new template code, which
                // is quoted by ToSqlLiteral like the inserted Template_Id.
                sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Template_ApplicationLayout_Mapping ").Append(DB_Com_Methods.WNLC()).Append(" where Template_ID = " + ToSqlLiteral(_strNewTemplateCode) + ")");
                sUCPSetupScripts.AppendLine("BEGIN");
                sUCPSetupScripts.AppendLine("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Template_ApplicationLayout_Mapping where Template_ID = ");
                sUCPSetupScripts.AppendLine("" + ToSqlLiteral(_strNewTemplateCode) + "");
                sUCPSetupScripts.AppendLine("print 'Deleted UCP_Template_ApplicationLayout_Mapping.'");
                sUCPSetupScripts.AppendLine("End ");
                sUCPSetupScripts.AppendLine("BEGIN");
                sUCPSetupScripts.AppendLine("print 'Insert UCP_Template_ApplicationLayout_Mapping start.'");
                sUCPSetupScripts.AppendLine(strSQL.ToString());
                sUCPSetupScripts.AppendLine("print 'Insert UCP_Template_ApplicationLayout_Mapping successfull.'");
                sUCPSetupScripts.AppendLine("End ");
                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                //Write the Message to the Log File
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert UCP_Template_ApplicationLayout_Mapping: " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Wraps a value in single quotes after doubling any quote inside it, e.g. Rate's gives
        /// 'Rate''s'; a null value gives the same literal as an empty string. The grid mapping and
        /// layout mapping methods use it for the template code.
        /// </summary>
        private static string ToSqlLiteral(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }
    }
}
