/*
 * Builds SQL for exporting and importing template-based UCP tables and their scheme-to-template
 * mappings, either running it at once or adding it to a setup script. GetDataScript2 reads a
 * table's column definitions from INFORMATION_SCHEMA into a DataTable. GenerateScript2 starts the
 * shared sUCPSetupScripts buffer with a USE line and a TRY/TRANSACTION wrapper, has
 * DB_CreateUCPTable add create-or-alter SQL built from those rows, and closes the wrapper.
 * DB_InsertSchemeTemplateMapping appends a delete-then-insert block to the same buffer, or runs
 * the insert in its own transaction in IMPORT mode. Every method reuses the strSQL field, so calls
 * on one instance must not interleave.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.DataClass.UCPExport
{
    partial class DB_UCPExport
    {
        /// <summary>
        /// Only the first row of the DataTable is read; it supplies the exchange, currency, active
        /// flag and Misc1 to Misc5 values. The scheme and template keys are looked up by subqueries
        /// inside the INSERT rather than passed in. UserID is not written; Created_By and
        /// Updated_By are set to 'SYSTEM'.
        /// </summary>
        internal SVCLib.Core.DB.Database_Transaction_Response DB_InsertSchemeTemplateMapping(DataTable _dtSchemeTemplateMap
                                                                                            , string _sSchemeCode, string _sTemplateCode, IFINIQDBAccess _oDBTrans
                                                                                            , string _mode, string newSchemeAlias, string UserID)
        {
            try
            {
                // An empty DataTable throws here; the catch below logs the error and rethrows it.
                DataRow _dr = _dtSchemeTemplateMap.Rows[0];
                strSQL = new StringBuilder();    
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // A non-empty alias replaces the scheme code used in the Scheme_Alias lookup. A
                // null alias also counts as not equal to "" and replaces it.
                if(newSchemeAlias != "")
                {
                    _sSchemeCode = newSchemeAlias;
                }
                // INSERT ... SELECT lets each value be a scalar subquery, so the surrogate ID and
                // the foreign keys are resolved on the server when the statement runs.
                strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Template ");
                strSQL.AppendLine("(");
                strSQL.AppendLine("ST_ID");
                strSQL.AppendLine(", ST_Scheme_Code");
                strSQL.AppendLine(", ST_Exchange_Name");
                strSQL.AppendLine(", ST_Ccy");
                strSQL.AppendLine(", ST_Template_ID");
                strSQL.AppendLine(", ActiveYN_Flag");
                strSQL.AppendLine(", Created_By");
                strSQL.AppendLine(", Created_At");
                strSQL.AppendLine(", Updated_By");
                strSQL.AppendLine(", Updated_At");
                strSQL.AppendLine(", Misc1, Misc2, Misc3, Misc4, Misc5");
                strSQL.AppendLine(")");
                strSQL.AppendLine("SELECT");
                // The next ST_ID is the current maximum plus one. For example, a maximum of 41
                // gives 42, and an empty Scheme_Template gives ISNULL(NULL,0)+1 = 1.
                strSQL.Append("(Select (ISNULL(MAX(ST_ID),0)) + 1 from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template  ").Append(DB_Com_Methods.WNLC()).AppendLine(")");
                // Resolves the stored Scheme_Code from its alias. If no alias matches, the
                // subquery yields NULL for ST_Scheme_Code.
                strSQL.Append(",(Select Scheme_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes  ").Append(DB_Com_Methods.WNLC()).Append(" Where Scheme_Alias = '").Append(EscapeSqlLiteral(_sSchemeCode)).AppendLine("')");
                strSQL.Append(",'").Append(EscapeSqlLiteral(_dr["ST_Exchange_Name"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(EscapeSqlLiteral(_dr["ST_Ccy"].ToString())).AppendLine("'");
                // Template_ID is found by template code in the same way, so the template must
                // already exist in Template_Master when the INSERT runs.
                strSQL.Append(",(Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  ").Append(DB_Com_Methods.WNLC()).Append(" Where template_Code = '").Append(EscapeSqlLiteral(_sTemplateCode)).AppendLine("')");
                strSQL.Append(",'").Append(EscapeSqlLiteral(_dr["ActiveYN_Flag"].ToString())).AppendLine("'");
                // Created and updated audit values are always 'SYSTEM' and the server clock from
                // getdate(), whatever the caller passes.
                strSQL.Append(",'SYSTEM'");
                strSQL.AppendLine(",getdate()");
                strSQL.Append(",'SYSTEM'");
                strSQL.Append(",getdate()");
                strSQL.Append(",'").Append(EscapeSqlLiteral(_dr["Misc1"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(EscapeSqlLiteral(_dr["Misc2"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(EscapeSqlLiteral(_dr["Misc3"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(EscapeSqlLiteral(_dr["Misc4"].ToString())).AppendLine("'");
                strSQL.Append(",'").Append(EscapeSqlLiteral(_dr["Misc5"].ToString())).AppendLine("'");
                // Only IMPORT, compared case-insensitively, touches the database. Any other mode
                // just appends script text. A null mode throws on ToUpper and ends in the catch.
                if (_mode.ToUpper() == "IMPORT")
                {
                    // This insert is wrapped in its own transaction. It is committed when
                    // ExecuteSQL reports success and rolled back otherwise.
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return SVCLib.Core.DB.Database_Transaction_Response.Success;
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction(true);
                        return SVCLib.Core.DB.Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                else
                {
                    // In script mode the insert text goes into the shared sUCPSetupScripts buffer
                    // after whatever GenerateScript2 and DB_CreateUCPTable have already written
                    // there.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("/****** Scheme Template Mapping insert Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    // The script deletes every existing mapping for the template before inserting,
                    // so running it again replaces that template's mappings instead of adding
                    // duplicates.
                    sUCPSetupScripts.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template");
                    sUCPSetupScripts.AppendLine("WHERE ST_Template_ID = (Select Template_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master ");
                    sUCPSetupScripts.AppendLine("WHERE Template_Code = '" + EscapeSqlLiteral(_sTemplateCode) + "')");
                    sUCPSetupScripts.AppendLine("print 'Insert Scheme Template mapping start'");
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert Scheme Template mapping successful.'");
                    sUCPSetupScripts.AppendLine("END");

                    // Success here means only that the text was appended. Nothing has run against
                    // the database.
                    return SVCLib.Core.DB.Database_Transaction_Response.Success;
                }
            }
            catch (Exception ex)
            {
                this.logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occured in Insert Scheme Template Mapping: " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Loads one row per column of the table named by the template code, within the UserName
        /// schema of the common database, ordered by column name. Each row carries a ready-to-use
        /// type string (Data_Size), a nullability marker (IS_NULL) and an identity flag;
        /// DB_CreateUCPTable consumes these.
        /// </summary>
        internal void GetDataScript2(ref DataTable _dtUCPTableData, string _sTemplateCode, string UserName)
        {
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("Select COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, COLUMN_DEFAULT ");
                // IS_NULL is the literal 'NULL' for nullable columns and an empty string
                // otherwise. DB_CreateUCPTable turns the empty string into NOT NULL.
                strSQL.AppendLine(", CASE WHEN IS_NULLABLE  = 'YES' THEN 'NULL' ELSE '' END AS IS_NULL ");
                // ISNULL with '' on an integer length turns a missing length into 0, which the
                // WHEN '' branch matches. So non-character types take the inner CASE, -1 becomes
                // (MAX), and any other length is written in parentheses, for example "varchar
                // (50)".
                strSQL.AppendLine(",CASE ISNULL(CHARACTER_MAXIMUM_LENGTH, '')");
                strSQL.AppendLine("WHEN ''");
                strSQL.AppendLine("THEN CASE DATA_TYPE");
                strSQL.AppendLine("WHEN 'DECIMAL'");
                // Decimals get precision and scale, for example precision 18 and scale 4 give
                // "decimal (18,4)".
                strSQL.AppendLine("then DATA_TYPE + ' (' + CONVERT(NVARCHAR(20), ISNULL(NUMERIC_PRECISION, '')) + ',' + CONVERT(NVARCHAR(20), ISNULL(NUMERIC_SCALE, ''))  +')'");
                strSQL.AppendLine("ELSE DATA_TYPE ");
                strSQL.AppendLine("END");
                strSQL.AppendLine("WHEN '-1'");
                strSQL.AppendLine("THEN DATA_TYPE + ' (MAX)'");
                strSQL.AppendLine("ELSE DATA_TYPE + ' (' + CONVERT(NVARCHAR(20), ISNULL(CHARACTER_MAXIMUM_LENGTH, '')) + ')'");
                strSQL.AppendLine("END AS Data_Size");
                // COLUMNPROPERTY needs an object id, so the table is named as schema.table using
                // UserName as the schema. An identity column yields 1, anything else 0.
                strSQL.Append(", CASE WHEN COLUMNPROPERTY(object_id('").Append(EscapeSqlLiteral(UserName)).Append(".' + TABLE_NAME), COLUMN_NAME, 'IsIdentity') = 1 THEN 1 ");
                strSQL.AppendLine("ELSE 0 END AS IS_IDENTITY ");
                strSQL.Append("from Information_schema.columns WITH(NOLOCK) ");
                strSQL.Append("Where TABLE_NAME = '").Append(EscapeSqlLiteral(_sTemplateCode)).AppendLine("'");
                strSQL.AppendLine("and table_schema='" + EscapeSqlLiteral(UserName) + "'");
                strSQL.Append("And TABLE_CATALOG= '").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("'");
                strSQL.Append(" order by COLUMN_NAME ");

                // The result replaces the caller's DataTable through the ref parameter.
                _dtUCPTableData = oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                this.logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occured in GetDataScript2: " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Builds a complete create-or-alter script for one UCP table and returns it through
        /// _strSQLScript2. The table name comes from the class field _strTemplateCode, not a
        /// parameter, so that field must be set first. The connection used is oConn.
        /// </summary>
        internal SVCLib.Core.DB.Database_Transaction_Response GenerateScript2(DataTable _dtUCPTableData, string _mode, string UserID, ref string _strSQLScript2, string TableSchema)
        {
            try
            {
                // Resetting the buffer discards any script text left from an earlier call, so this
                // must run before DB_CreateUCPTable and DB_InsertSchemeTemplateMapping append to
                // it.
                sUCPSetupScripts.Length = 0;
                sUCPSetupScripts = new StringBuilder();
                sUCPSetupScripts.Append("Use ").AppendLine(PELRORIO_DBN.Instance().CommonDBName);
                sUCPSetupScripts.AppendLine("BEGIN TRY ");
                sUCPSetupScripts.AppendLine("BEGIN TRANSACTION");
                // DB_CreateUCPTable appends its CREATE/ALTER text between the BEGIN TRANSACTION
                // written above and the COMMIT written below.
                switch (DB_CreateUCPTable(_dtUCPTableData, _strTemplateCode, oConn, _mode, UserID, TableSchema))
                {
                    // Both failure results are reported as Db_Error. The buffer is then left
                    // without its closing TRY/CATCH lines.
                    case SVCLib.Core.DB.Database_Transaction_Response.DB_Unsuccessful:
                        return SVCLib.Core.DB.Database_Transaction_Response.Db_Error;
                    case SVCLib.Core.DB.Database_Transaction_Response.Db_Error:
                        return SVCLib.Core.DB.Database_Transaction_Response.Db_Error;
                    default:
                        // The TRY/CATCH wrapper makes the generated script roll back all of its
                        // changes and select the error message if any statement fails.
                        sUCPSetupScripts.AppendLine("COMMIT TRANSACTION");
                        sUCPSetupScripts.AppendLine("END TRY");
                        sUCPSetupScripts.AppendLine("BEGIN CATCH");
                        sUCPSetupScripts.AppendLine("ROLLBACK TRANSACTION");
                        sUCPSetupScripts.AppendLine("SELECT ERROR_MESSAGE() AS ErrorMessage");
                        sUCPSetupScripts.AppendLine("END CATCH");
                        // Any "(-1)" text left in the script becomes "(MAX)", so a length of -1 is
                        // written in the form SQL Server accepts.
                        _strSQLScript2 = sUCPSetupScripts.ToString().Replace("(-1)", "(MAX)");
                        return SVCLib.Core.DB.Database_Transaction_Response.Success;
                }
            }
            catch (Exception ex)
            {
                this.logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occured in GenerateScript2: " + ex.ToString());
                // On an exception, the oConn transaction is rolled back before the error is
                // rethrown.
                oConn.RollBackTransaction(true);
                throw ex;
            }
        }

        /// <summary>
        /// Builds two alternative scripts from the column rows. One is a CREATE TABLE for a missing
        /// table; the other adds or retypes columns on an existing table. IMPORT mode runs one of
        /// them, and any other mode appends both, guarded by existence checks, to sUCPSetupScripts.
        /// When the rows come from GetDataScript2, names such as DATA_SIZE and Is_IDENTITY find the
        /// query's Data_Size and IS_IDENTITY columns because DataTable column lookup ignores case
        /// when names are unique.
        /// </summary>
        internal SVCLib.Core.DB.Database_Transaction_Response DB_CreateUCPTable(DataTable _dtUCPTable, string _sTemplateCode, IFINIQDBAccess _oDBTrans, string _mode, string UserID, string TableSchema)
        {
            try
            {
                int _iCount = 0;
                strSQL = new StringBuilder();
                StringBuilder strSQL_Alter = new StringBuilder();
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                //Incase Table exists, alter the table to make over structure.. and finish the operation
                foreach (DataRow _dr in _dtUCPTable.Rows)
                {
                    // Sr_No is left out of the alter script, so an existing Sr_No column is never
                    // added or retyped. It is still included in CREATE TABLE.
                    if (_dr["COLUMN_NAME"].ToString() != "Sr_No")
                    {
                        // Each column gets its own block: if the column is missing, it is added
                        // with the row's type.
                        strSQL_Alter.Append("IF Not EXISTS( SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE  TABLE_SCHEMA='" + EscapeSqlLiteral(TableSchema) + "' and  TABLE_NAME = '")
                            .Append(EscapeSqlLiteral(_sTemplateCode)).Append("' AND  COLUMN_NAME = '").Append(EscapeSqlLiteral(_dr["COLUMN_NAME"].ToString())).AppendLine("')");
                        strSQL_Alter.AppendLine("BEGIN");
                        strSQL_Alter.Append("ALTER TABLE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".")
                            .Append(QuoteSqlIdentifier(TableSchema)).Append(".")
                            .AppendLine(QuoteSqlIdentifier(_sTemplateCode));
                        strSQL_Alter.Append("ADD ");
                        // TEXT columns are declared as plain TEXT, because their Data_Size would
                        // carry a length.
                        if (_dr["DATA_TYPE"].ToString().ToUpper() == "TEXT")
                        {
                            strSQL_Alter.Append(QuoteSqlIdentifier(_dr["COLUMN_NAME"].ToString())).Append("  TEXT ");
                        }
                        else
                        {
                            strSQL_Alter.Append(QuoteSqlIdentifier(_dr["COLUMN_NAME"].ToString())).Append(" ").Append(_dr["DATA_SIZE"].ToString());
                        }
                        strSQL_Alter.AppendLine("");
                        strSQL_Alter.AppendLine(" End");
                        // When the column already exists, the ELSE branch decides whether its type
                        // must change.
                        strSQL_Alter.AppendLine("ELSE");
                        strSQL_Alter.AppendLine("BEGIN");

                        // Only non-TEXT columns are compared and retyped.
                        if (_dr["DATA_TYPE"].ToString().ToUpper() != "TEXT")
                        {
                            strSQL_Alter.AppendLine("IF ((SELECT CASE ISNULL(CHARACTER_MAXIMUM_LENGTH, '')");
                            strSQL_Alter.AppendLine("WHEN ''");
                            strSQL_Alter.AppendLine("THEN CASE DATA_TYPE");
                            strSQL_Alter.AppendLine("WHEN 'DECIMAL'");
                            strSQL_Alter.AppendLine("then DATA_TYPE + ' (' + CONVERT(NVARCHAR(20), ISNULL(NUMERIC_PRECISION, '')) + ',' + CONVERT(NVARCHAR(20), ISNULL(NUMERIC_SCALE, '')) + ')'");
                            strSQL_Alter.AppendLine("ELSE DATA_TYPE");
                            strSQL_Alter.AppendLine("END");
                            strSQL_Alter.AppendLine("WHEN '-1'");
                            strSQL_Alter.AppendLine("THEN DATA_TYPE + ' (MAX)'");
                            strSQL_Alter.AppendLine("ELSE DATA_TYPE + ' (' + CONVERT(NVARCHAR(20), ISNULL(CHARACTER_MAXIMUM_LENGTH, '')) + ')'");
                            strSQL_Alter.AppendLine("END AS Data_Size");
                            // Recomputes the existing column's type string with the same CASE used
                            // in GetDataScript2 and alters the column only when it differs from
                            // the row's Data_Size. For example, an existing "varchar (20)" against
                            // a wanted "varchar (50)" triggers ALTER COLUMN.
                            strSQL_Alter.AppendLine("From INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = '" + EscapeSqlLiteral(TableSchema) + "' and table_name = '" + EscapeSqlLiteral(_sTemplateCode) + "' AND  COLUMN_NAME = '" + EscapeSqlLiteral(_dr["COLUMN_NAME"].ToString()) + "') <> '" + EscapeSqlLiteral(_dr["Data_Size"].ToString()) + "') ");
                            strSQL_Alter.AppendLine("");
                            strSQL_Alter.AppendLine(" BEGIN");
                            strSQL_Alter.Append("ALTER TABLE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".")
                            .Append(QuoteSqlIdentifier(TableSchema)).Append(".")
                            .AppendLine(QuoteSqlIdentifier(_sTemplateCode));
                            strSQL_Alter.Append("ALTER COLUMN  ");
                            strSQL_Alter.Append(QuoteSqlIdentifier(_dr["COLUMN_NAME"].ToString())).Append(" ").AppendLine(_dr["DATA_SIZE"].ToString());
                            strSQL_Alter.Append(" PRINT 'Column ").Append(EscapeSqlLiteral(_dr["COLUMN_NAME"].ToString())).AppendLine(" altered successfully'");
                            strSQL_Alter.AppendLine(" END");
                            strSQL_Alter.AppendLine("");
                        }
                        else
                        {
                            // A T-SQL BEGIN...END block cannot be empty, so TEXT columns get a
                            // no-op PRINT here.
                            strSQL_Alter.AppendLine("PRINT '' ");
                            strSQL_Alter.AppendLine("");
                        }
                        strSQL_Alter.AppendLine(" END");
                        strSQL_Alter.AppendLine("");
                    }
                }
                //Create UCP Table
                strSQL.Append("Create Table ").Append("").Append(QuoteSqlIdentifier(TableSchema)).Append(".").AppendLine(QuoteSqlIdentifier(_sTemplateCode));
                // CREATE TABLE lists every row, including Sr_No, with its type, an optional
                // IDENTITY(1,1) and NULL or NOT NULL.
                strSQL.AppendLine("(");
                foreach (DataRow _dr in _dtUCPTable.Rows)
                {
                    if (_dr["DATA_TYPE"].ToString().ToUpper() == "TEXT")
                    {
                        strSQL.Append(QuoteSqlIdentifier(_dr["COLUMN_NAME"].ToString())).Append("  TEXT ");
                    }
                    else
                    {
                        strSQL.Append(QuoteSqlIdentifier(_dr["COLUMN_NAME"].ToString())).Append(" ").Append(_dr["DATA_SIZE"].ToString());
                    }

                    // Only the string "1" from the IS_IDENTITY flag makes the column an identity
                    // starting at 1 with step 1.
                    if (_dr["Is_IDENTITY"].ToString() == "1")
                    {
                        strSQL.Append(" IDENTITY(1,1) ");
                    }

                    // An empty IS_NULL, meaning not nullable in the source, becomes NOT NULL.
                    if (_dr["IS_NULL"].ToString() == "NULL")
                    { strSQL.Append(" NULL "); }
                    else { strSQL.Append(" NOT NULL "); }

                    // The counter keeps a comma off the last column. With three rows, commas
                    // follow columns one and two only.
                    _iCount += 1;
                    if (_iCount != _dtUCPTable.Rows.Count)
                    {
                        strSQL.AppendLine(",");
                    }
                }
                strSQL.AppendLine(")");

                // In IMPORT mode, IsTableExists chooses between the alter script and the create
                // script, so only one of them runs.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    if (_oDBTrans.ExecuteSQL(_oDBTrans.IsTableExists(_sTemplateCode) ? strSQL_Alter.ToString() : strSQL.ToString()))
                    {
                        return SVCLib.Core.DB.Database_Transaction_Response.Success;
                    }
                    else { return SVCLib.Core.DB.Database_Transaction_Response.DB_Unsuccessful; }
                }
                else
                {
                    //Now check if the table does not exist, then create new table - else complete the alter transaction and leave.
                    sUCPSetupScripts.AppendLine("");
                    // In script mode the existence checks are written into the script, so the
                    // choice is made when the script runs on the target server.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("/****** UCP Table Create Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    // The table counts as existing when INFORMATION_SCHEMA lists any column for
                    // that name and schema.
                    sUCPSetupScripts.AppendLine("IF  NOT EXISTS (SELECT * FROM Information_schema.columns where TABLE_NAME = '" + EscapeSqlLiteral(_sTemplateCode) + "' and TABLE_SCHEMA='" + EscapeSqlLiteral(TableSchema) + "')");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print '" + EscapeSqlLiteral(_sTemplateCode.ToUpper()) + " table created successfully.'");
                    sUCPSetupScripts.AppendLine("END");
                    sUCPSetupScripts.AppendLine("ELSE");
                    // For an existing table, the script first rebuilds it with ALTER TABLE ...
                    // REBUILD.
                    sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM Information_schema.columns where TABLE_NAME = '" + EscapeSqlLiteral(_sTemplateCode) + "' and TABLE_SCHEMA='" + EscapeSqlLiteral(TableSchema) + "')");
                    sUCPSetupScripts.AppendLine("BEGIN");
					// The AppendLine/Append chain splits the statement across lines and places "
					// rebuild " on the line that ends with END; T-SQL accepts the line breaks.
					sUCPSetupScripts.AppendLine(" Alter Table ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".")
                            .Append(QuoteSqlIdentifier(TableSchema)).Append(".")
                            .AppendLine(QuoteSqlIdentifier(_sTemplateCode)).Append(" rebuild ");
                    sUCPSetupScripts.AppendLine("END");
                    sUCPSetupScripts.AppendLine("/*Raise error is been commented for changing the way UCP tables are created or altered. if they exist.");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine(" RAISERROR ('UCP table already exist for template code: " + EscapeSqlLiteral(_sTemplateCode).Replace("*/", "* /") + "',16,1) ");
                    sUCPSetupScripts.AppendLine("End */");
                    // The alter block sits outside the IF/ELSE above, so it runs whether the table
                    // was just created or already existed. Its own per-column IF checks decide
                    // what changes.
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine(strSQL_Alter.ToString());
                    sUCPSetupScripts.AppendLine("print '" + EscapeSqlLiteral(_sTemplateCode.ToUpper()) + " table altered successfully.'");
                    sUCPSetupScripts.AppendLine("END");
                    return SVCLib.Core.DB.Database_Transaction_Response.Success;
                }
            }
            catch (Exception ex)
            {
                this.logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occured in Create UCPTable: " + ex.ToString());
                throw ex;
            }
        }

        // EscapeSqlLiteral(string): one copy for the class stands in DB_UCPExport.EmailConfig.cs

        private static string QuoteSqlIdentifier(string value)
        {
            // Brackets quote the name and each "]" is doubled, so "a]b" becomes "[a]]b]". Null
            // becomes "[]".
            return "[" + (value ?? string.Empty).Replace("]", "]]") + "]";
        }
    }
}
