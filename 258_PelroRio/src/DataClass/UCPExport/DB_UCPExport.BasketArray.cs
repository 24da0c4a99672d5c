/*
 * Copies the basket array column metadata and function definition rows of a template into the
 * common database under a new template code. Each of the two methods builds one INSERT … SELECT
 * statement with a SELECT per DataTable row, joined by UNION ALL, in the shared strSQL builder. In
 * IMPORT mode that statement runs at once inside a transaction on the given or newly created
 * accessor. In any other mode nothing runs: the statement is appended to the shared
 * sUCPSetupScripts builder, after a delete of the template's existing rows, so the finished script
 * can be run again. Errors are logged and rethrown.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.UCPExport.Common;
using System;
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace PelroRio.DataClass.UCPExport
{
    internal partial class DB_UCPExport
    {
        #region "Insert"
        /// <summary>
        /// Returns Success when the import commits or when the script block is appended, and
        /// DB_Unsuccessful when ExecuteSQL reports failure in IMPORT mode. Columns not read from
        /// the row (template ID and the audit columns) are filled by this method. Each row must
        /// carry every BACM_ column read below, or the DataRow indexer throws.
        /// </summary>
        public Database_Transaction_Response DB_Insert_BasketArrayColumnMetaData(DataTable _dtBasketArrayColumnMetaData, string _strNewTemplateCode, IFINIQDBAccess _oDBTrans, string _mode)
        {
            try
            {
                // Counts rows already written so the loop can tell the last row and leave out the
                // trailing UNION ALL.
                int iCount = 0;
                // Holds the next BACM_ID to write when the table does not generate the ID itself;
                // unused otherwise.
                int iUCP_Collateral = 0;
                strSQL = new StringBuilder();
                // With no accessor supplied, a new one for the common database is taken from the
                // factory, and the transaction below runs on it alone.
                if (_oDBTrans == null)
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("   INSERT INTO [dbo].[Basket_Array_Column_Metadata] ");
                strSQL.AppendLine("   (  ");
                // When BACM_ID is not an identity column the ID must be supplied, so it is listed
                // first with its own trailing comma, which lets the template column below start
                // without one.
                if (!_oDBTrans.IsIdentitySet("Basket_Array_Column_Metadata", "BACM_ID"))
                {
                    // Starting ID for the batch; each row then takes the next number, so a start
                    // of 41 with three rows writes 41, 42 and 43.
                    iUCP_Collateral = DB_Com_Methods.GetNextValue(_oDBTrans, "Basket_Array_Column_Metadata", "BACM_ID");
                    strSQL.AppendLine("[BACM_ID],");
                }
                strSQL.AppendLine("    [BACM_Template_ID] ");
                strSQL.AppendLine("    ,[BACM_Column_Name] ");
                strSQL.AppendLine("    ,[BACM_Column_Display_Header] ");
                strSQL.AppendLine("    ,[BACM_Data_Type] ");
                strSQL.AppendLine("    ,[BACM_Sourcing_Link] ");
                strSQL.AppendLine("    ,[BACM_Default_Value] ");
                strSQL.AppendLine("    ,[BACM_Visible_YN] ");
                strSQL.AppendLine("    ,[BACM_ReadOnly_YN] ");
                strSQL.AppendLine("    ,[BACM_Mandatory_YN] ");
                strSQL.AppendLine("    ,[BACM_Formula] ");
                strSQL.AppendLine("    ,[BACM_Layout_Sequence_no] ");
                strSQL.AppendLine("    ,[BACM_Misc1] ");
                strSQL.AppendLine("    ,[BACM_Misc2] ");
                strSQL.AppendLine("    ,[BACM_Misc3] ");
                strSQL.AppendLine("    ,[BACM_Misc4] ");
                strSQL.AppendLine("    ,[BACM_Misc5] ");
                strSQL.AppendLine("    ,[BACM_Misc6] ");
                strSQL.AppendLine("    ,[BACM_Misc7] ");
                strSQL.AppendLine("    ,[BACM_Misc8] ");
                strSQL.AppendLine("    ,[BACM_Misc9] ");
                strSQL.AppendLine("    ,[BACM_Misc10] ");
                strSQL.AppendLine("    ,[BACM_Misc11] ");
                strSQL.AppendLine("    ,[BACM_Misc12] ");
                strSQL.AppendLine("    ,[BACM_Misc13] ");
                strSQL.AppendLine("    ,[BACM_Misc14] ");
                strSQL.AppendLine("    ,[BACM_Misc15] ");
                strSQL.AppendLine("    ,[BACM_Misc16] ");
                strSQL.AppendLine("    ,[BACM_Misc17] ");
                strSQL.AppendLine("    ,[BACM_Misc18] ");
                strSQL.AppendLine("    ,[BACM_Misc19] ");
                strSQL.AppendLine("    ,[BACM_Misc20] ");
                strSQL.AppendLine("    ,[BACM_Misc21] ");
                strSQL.AppendLine("    ,[BACM_Misc22] ");
                strSQL.AppendLine("    ,[BACM_Misc23] ");
                strSQL.AppendLine("    ,[BACM_Misc24] ");
                strSQL.AppendLine("    ,[BACM_Misc25] ");
                strSQL.AppendLine("    ,[BACM_Verified_At] ");
                strSQL.AppendLine("    ,[BACM_Verified_By] ");
                strSQL.AppendLine("    ,[BACM_Created_At] ");
                strSQL.AppendLine("    ,[BACM_Created_By] ");
                strSQL.AppendLine("    ,[BACM_Updated_At] ");
                strSQL.AppendLine("    ,[BACM_Updated_By] ");
                strSQL.AppendLine("    ,[BACM_Color] ");
                strSQL.AppendLine("    ,[BACM_Width] ");
                strSQL.AppendLine("    ,[BACM_SortingSequence] ");
                strSQL.AppendLine("    ,[BACM_Feature1] ");
                strSQL.AppendLine("    ,[BACM_Feature2] ");
                strSQL.AppendLine(" ) ");
                // Each row becomes one SELECT of literals whose positions must match the column
                // list above one for one; adding or moving a column means changing both lists in
                // the same order.
                foreach (DataRow drRow in _dtBasketArrayColumnMetaData.Rows)
                {
                    strSQL.AppendLine("  select ");
                    // Repeats the identity check per row so the ID literal appears only when the
                    // column list above included BACM_ID.
                    if (!_oDBTrans.IsIdentitySet("Basket_Array_Column_Metadata", "BACM_ID"))
                    {
                        // Writes the current ID as a quoted literal with the comma that separates
                        // it from the template ID, then advances the counter for the next row.
                        strSQL.Append("'").Append(iUCP_Collateral).AppendLine("',");
                        iUCP_Collateral++;
                    }
                    // The template ID comes from the new template code argument, not from the row,
                    // which is what moves the copied rows to the new template.
                    strSQL.AppendLine(ToSqlLiteral(_strNewTemplateCode));
                    // Every row value is written as a quoted string with single quotes doubled, so
                    // O'Neil is stored as O'Neil; a DBNull value gives an empty string through
                    // ToString.
                    strSQL.AppendLine("      ,  '" + drRow["BACM_Column_Name"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Column_Display_Header"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Data_Type"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Sourcing_Link"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Default_Value"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Visible_YN"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_ReadOnly_YN"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Mandatory_YN"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Formula"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Layout_Sequence_no"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc1"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc2"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc3"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc4"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc5"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc6"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc7"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc8"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc9"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc10"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc11"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc12"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc13"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc14"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc15"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc16"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc17"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc18"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc19"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc20"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc21"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc22"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc23"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc24"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Misc25"].ToString().Replace("'", "''") + "'");
                    // Verified, created and updated timestamps and users are not copied from the
                    // source row; all three pairs get the server time from getdate() and the user
                    // SYSTEM.
                    strSQL.AppendLine("       , getdate()");
                    strSQL.AppendLine("       ,  'SYSTEM'");
                    strSQL.AppendLine("       , getdate()");
                    strSQL.AppendLine("       ,  'SYSTEM'");
                    strSQL.AppendLine("       ,   getdate()");
                    strSQL.AppendLine("       ,  'SYSTEM'");
                    // These five columns follow the audit columns here because that is their place
                    // in the column list.
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Color"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Width"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_SortingSequence"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Feature1"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BACM_Feature2"].ToString().Replace("'", "''") + "'");
                    // With three rows, iCount becomes 1 and 2 after the first two rows, so UNION
                    // ALL follows them, and 3 after the last, which equals Rows.Count and ends the
                    // statement without it.
                    iCount++;
                    if (iCount != _dtBasketArrayColumnMetaData.Rows.Count)
                    {
                        strSQL.AppendLine("UNION ALL");
                    }
                }

                // The mode compare is case-insensitive through ToUpper, so import and Import both
                // run the SQL; a null mode throws and ends in the catch below.
                if (_mode.ToUpper() == "IMPORT")
                {
                    // The whole multi-row insert runs in one transaction, so either every row is
                    // stored or none is.
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);

                    // ExecuteSQL returning false is handled as a failed insert, not as an
                    // exception.
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        // Undoes the insert before reporting failure so no partial template is
                        // left behind.
                        _oDBTrans.RollBackTransaction(true);
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                // Two blank lines separate this block from whatever an earlier call appended to
                // the shared script builder; blocks appear in the order the methods are called.
                sUCPSetupScripts.AppendLine("");
                sUCPSetupScripts.AppendLine("");
                // The header stamps local time at generation in a 12-hour format with an AM/PM
                // designator.
                sUCPSetupScripts.AppendLine("/****** UCP Basket_Array_Column_Metadata Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                // The database..table form uses the default schema of the common database named by
                // PELRORIO_DBN, so the script does not depend on the database it is run from.
                sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Basket_Array_Column_Metadata " + DB_Com_Methods.WNLC() + " where BACM_Template_ID = " + ToSqlLiteral(_strNewTemplateCode) + ")");
                sUCPSetupScripts.AppendLine("BEGIN");
                // Deleting the template's current rows first lets the script be run more than once
                // without duplicating them.
                sUCPSetupScripts.AppendLine("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Basket_Array_Column_Metadata where BACM_Template_ID = " + ToSqlLiteral(_strNewTemplateCode));
                sUCPSetupScripts.AppendLine("print 'Deleted Basket_Array_Column_Metadata.'");
                sUCPSetupScripts.AppendLine("End ");
                // The insert in the script is the same statement IMPORT mode would execute,
                // including any BACM_ID values fixed at generation time.
                sUCPSetupScripts.AppendLine("BEGIN");
                sUCPSetupScripts.AppendLine("print 'Insert Basket_Array_Column_Metadata start.'");
                sUCPSetupScripts.AppendLine(strSQL.ToString());
                sUCPSetupScripts.AppendLine("print 'Insert Basket_Array_Column_Metadata successfull.'");
                sUCPSetupScripts.AppendLine("End ");
                // In script mode success only means the block was appended; nothing has touched
                // the database.
                return Database_Transaction_Response.Success;
            }
            catch (Exception exp)
            {
                // Logs the full exception text, including its stack trace, before passing it on to
                // the caller.
                logobj.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occured in Insert Basket_Array_Column_Metadata: " + exp.ToString());
                // Callers see the exception itself, not a response code, for every error in this
                // method.
                throw exp;
            }
        }
        /// <summary>
        /// Works like the column metadata insert above, but for Basket_Array_Function_Definition:
        /// one SELECT per row, BAFD_ID supplied only when it is not an identity, template ID taken
        /// from the argument, and the result either executed in IMPORT mode or appended to the
        /// setup script. Each row must carry every BAFD_ column read below.
        /// </summary>
        public Database_Transaction_Response DB_Insert_BasketArrayFunctionDefinition(DataTable _dtBasketArrayFunctionDefinition, string _strNewTemplateCode, IFINIQDBAccess _oDBTrans, string _mode)
        {
            try
            {
                // Counts rows written so UNION ALL goes between rows and not after the last one.
                int icount = 0;
                int iUCP_Collateral = 0;
                strSQL = new StringBuilder();
                if (_oDBTrans == null)
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("   INSERT INTO [dbo].[Basket_Array_Function_Definition] ");
                strSQL.AppendLine("   (  ");
                // Same rule as for BACM_ID: list and number BAFD_ID only when the database does
                // not generate it, starting from the value GetNextValue returns.
                if (!_oDBTrans.IsIdentitySet("Basket_Array_Function_Definition", "BAFD_ID"))
                {
                    iUCP_Collateral = DB_Com_Methods.GetNextValue(_oDBTrans, "Basket_Array_Function_Definition", "BAFD_ID");
                    strSQL.AppendLine("[BAFD_ID],");
                }
                strSQL.AppendLine("    [BAFD_Template_ID] ");
                strSQL.AppendLine("    ,[BAFD_Function_Type] ");
                strSQL.AppendLine("    ,[BAFD_DB_Name] ");
                strSQL.AppendLine("    ,[BAFD_Class_Name] ");
                strSQL.AppendLine("    ,[BAFD_Function_Name] ");
                strSQL.AppendLine("    ,[BAFD_Target_Field] ");
                strSQL.AppendLine("    ,[BAFD_Function_Output_Form] ");
                strSQL.AppendLine("    ,[BAFD_Function_Prototype] ");
                strSQL.AppendLine("    ,[BAFD_Tab_Name] ");
                strSQL.AppendLine("    ,[BAFD_Tab_Type] ");
                strSQL.AppendLine("    ,[BAFD_Mode] ");
                strSQL.AppendLine("    ,[BAFD_Event] ");
                strSQL.AppendLine("    ,[BAFD_CSV_Input] ");
                strSQL.AppendLine("    ,[BAFD_Cascade_YN] ");
                strSQL.AppendLine("    ,[BAFD_Execution] ");
                strSQL.AppendLine("    ,[BAFD_Reference_Object_CSV] ");
                strSQL.AppendLine("    ,[BAFD_Restrict_WFL_Button] ");
                strSQL.AppendLine("    ,[BAFD_Remote_Acnt_LogIN] ");
                strSQL.AppendLine("    ,[BAFD_cacheYN] ");
                strSQL.AppendLine("    ,[BAFD_Misc1] ");
                strSQL.AppendLine("    ,[BAFD_Misc2] ");
                strSQL.AppendLine("    ,[BAFD_Misc3] ");
                strSQL.AppendLine("    ,[BAFD_Misc4] ");
                strSQL.AppendLine("    ,[BAFD_Misc5] ");
                strSQL.AppendLine("    ,[BAFD_Active_YN] ");
                strSQL.AppendLine("    ,[BAFD_Created_At] ");
                strSQL.AppendLine("    ,[BAFD_Created_By] ");
                strSQL.AppendLine("    ,[BAFD_Updated_At] ");
                strSQL.AppendLine("    ,[BAFD_Updated_By] ");
                strSQL.AppendLine(" ) ");
                // Positions in each SELECT must match the column list order above.
                foreach (DataRow drRow in _dtBasketArrayFunctionDefinition.Rows)
                {
                    strSQL.AppendLine("  select ");
                    if (!_oDBTrans.IsIdentitySet("Basket_Array_Function_Definition", "BAFD_ID"))
                    {
                        strSQL.Append("'").Append(iUCP_Collateral).AppendLine("',");
                        iUCP_Collateral++;
                    }
                    // The new template code replaces the source template of each copied function
                    // definition.
                    strSQL.AppendLine(ToSqlLiteral(_strNewTemplateCode));
                    strSQL.AppendLine("      ,  '" + drRow["BAFD_Function_Type"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_DB_Name"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Class_Name"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Function_Name"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Target_Field"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Function_Output_Form"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Function_Prototype"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Tab_Name"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Tab_Type"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Mode"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Event"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_CSV_Input"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Cascade_YN"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Execution"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Reference_Object_CSV"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Restrict_WFL_Button"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Remote_Acnt_LogIN"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_cacheYN"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Misc1"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Misc2"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Misc3"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Misc4"].ToString().Replace("'", "''") + "'");
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Misc5"].ToString().Replace("'", "''") + "'");
                    // The active flag is copied from the row like the other fields, quoted with
                    // single quotes doubled.
                    strSQL.AppendLine("       ,  '" + drRow["BAFD_Active_YN"].ToString().Replace("'", "''") + "'");
                    // This table has only created and updated audit columns; both pairs get
                    // getdate() and SYSTEM.
                    strSQL.AppendLine("       , getdate()");
                    strSQL.AppendLine("       ,  'SYSTEM'");
                    strSQL.AppendLine("       ,   getdate()");
                    strSQL.AppendLine("       ,  'SYSTEM'");
                    // For two rows, icount is 1 after the first, so UNION ALL follows it, and 2
                    // after the second, which ends the statement.
                    icount++;
                    if (icount != _dtBasketArrayFunctionDefinition.Rows.Count)
                    {
                        strSQL.AppendLine(" UNION ALL");
                    }
                }
                // Executes now only in IMPORT mode, compared case-insensitively; otherwise the
                // statement goes into the script below.
                if (_mode.ToUpper() == "IMPORT")
                {
                    // Begins, commits or rolls back on the accessor in use, whether passed in or
                    // created above.
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);

                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction(true);
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                // Appends after any blocks earlier calls left in the shared script builder.
                sUCPSetupScripts.AppendLine("");
                sUCPSetupScripts.AppendLine("");
                sUCPSetupScripts.AppendLine("/****** UCP Basket_Array_Function_Definition Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                // Checks for rows of the new template code so the delete below runs only when some
                // exist.
                sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Basket_Array_Function_Definition " + DB_Com_Methods.WNLC() + " where BAFD_Template_ID = " + ToSqlLiteral(_strNewTemplateCode) + ")");
                sUCPSetupScripts.AppendLine("BEGIN");
                // Removing the template's old function definitions before the insert keeps
                // repeated runs from adding duplicates.
                sUCPSetupScripts.AppendLine("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Basket_Array_Function_Definition where BAFD_Template_ID = " + ToSqlLiteral(_strNewTemplateCode));
                sUCPSetupScripts.AppendLine("print 'Deleted Basket_Array_Function_Definition.'");
                sUCPSetupScripts.AppendLine("End ");
                sUCPSetupScripts.AppendLine("BEGIN");
                sUCPSetupScripts.AppendLine("print 'Insert Basket_Array_Function_Definition start.'");
                sUCPSetupScripts.AppendLine(strSQL.ToString());
                sUCPSetupScripts.AppendLine("print 'Insert Basket_Array_Function_Definition successfull.'");
                sUCPSetupScripts.AppendLine("End ");
                // Success here means only that the script text was appended.
                return Database_Transaction_Response.Success;
            }
            catch (Exception exp)
            {
                // Logs the whole exception text and rethrows, so the caller decides how to handle
                // the failure.
                logobj.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occured in Insert Basket_Array_Function_Definition: " + exp.ToString());
                throw exp;
            }
        }
        /// <summary>
        /// This quotes a value as a T-SQL string literal by doubling each single quote. For
        /// example, O'Neil becomes 'O''Neil'. A null argument throws NullReferenceException.
        /// </summary>
        // ToSqlLiteral: one copy for the class stands in DB_UCPExport.DynamicCustGridAndLayout.cs (the fuller: null gives '')
        #endregion
    }
}
