/*
 * Runs SQL against the common database for a document-generation tag library: table aliases and
 * the tags attached to them, user-defined and UDF tags, event and template mappings, and lookup
 * lists such as products, schemes, templates, custodians and SWIFT types. Most methods build their
 * statement in a StringBuilder, splicing database names in as text and passing user values as
 * parameters. Each then gets an accessor for DBN.CommonDBName from PELRORIO_DB_FACTORY and returns
 * a DataTable, a bool or a status string. The logger given to the constructor is the only state
 * the methods share. Several write methods call a matching existence check first, so a duplicate
 * comes back as a status string instead of an error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.DocGenTagLibarary
{
    class DataBaseOperations
    {
        /// <summary>
        /// Logger used by the methods that trace their SQL text and parameter values at debug
        /// level. Only the constructor sets it.
        /// </summary>
        Logger OLogger;

        /// <summary>
        /// Stores the logger. Methods call OLogger without a null check, so passing null makes the
        /// first logging call throw NullReferenceException.
        /// </summary>
        public DataBaseOperations(Logger PLogger)
        {
            OLogger = PLogger;
        }

        /// <summary>
        /// Wraps a database name in square brackets so it can be spliced into SQL as an identifier.
        /// Null becomes empty, surrounding spaces are trimmed, and every ']' is doubled so it
        /// cannot close the bracket early. For example, " Sales]DB " becomes "[Sales]]DB]" and null
        /// becomes "[]". Callers use it wherever a caller-supplied database name forms part of a
        /// three-part name or a USE statement, because identifiers cannot be sent as parameters.
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + (name ?? string.Empty).Trim().Replace("]", "]]") + "]";
        }
        /// <summary>
        /// Returns one row per distinct DATABASE_NAME that has at least one alias in
        /// DOCGEN_TABLE_ALIAS, in a column named DataBaseName. The ".." in the table reference is
        /// SQL Server shorthand for the default schema of the named common database.
        /// </summary>
        public DataTable GetDBNamesDocGenTableAlias()
        {
            StringBuilder aBuilder;
            try
            {
                // Start and end markers bracket the query in the debug log. The end marker sits in
                // finally, so it is written whether the query succeeds or throws.
                OLogger.LogDebugMessage("Start : Function :GetDBNamesDocGenTableAlias");
                aBuilder = new StringBuilder();
                // WITH(NOLOCK) lets the read go ahead without waiting on locks held by writers, so
                // the list can include rows from work that is not yet committed.
                aBuilder.Append("SELECT DISTINCT DATABASE_NAME AS DataBaseName FROM "
                                + PELRORIO_DBN.Instance().CommonDBName +  "..DOCGEN_TABLE_ALIAS WITH(NOLOCK)");
                // A new accessor is requested from the factory on each call; the class keeps no
                // accessor between calls.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(aBuilder.ToString());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aBuilder = null;
                OLogger.LogDebugMessage("End : Function :GetDBNamesDocGenTableAlias");
            }
        }

        /// <summary>
        /// Returns schema names, either from one named database or from sys.schemas when the name
        /// is empty or "ALL" in any letter case. A null name passes the empty-string test and then
        /// throws at ToUpper.
        /// </summary>
        public DataTable GetDataBaseSchemaNames(string databaseName)
        {
            StringBuilder aStrbuilder;
            try
            {
                OLogger.LogDebugMessage("Start : Function :GetDataBaseSchemaNames");

                aStrbuilder = new StringBuilder();
                // For "Sales" the first branch runs; for "", "all" or "All" the second branch
                // runs. The name is not trimmed here, so " ALL" is treated as a real database name
                // and bracket-quoted as such.
                if (databaseName != string.Empty && databaseName.ToUpper() != "ALL")
                {
                    aStrbuilder.AppendLine(" SELECT DISTINCT(TABLE_SCHEMA) as SchemaName ");
                    // INFORMATION_SCHEMA.TABLES has one row per table or view, so DISTINCT reduces
                    // it to one row for each schema that owns at least one of them.
                    aStrbuilder.AppendLine(" FROM " + QuoteName(databaseName) + ".INFORMATION_SCHEMA.TABLES ");
                }
                else
                {
                    // No database prefix is given here, so sys.schemas is read in whichever
                    // database the common-database connection is currently using.
                    aStrbuilder.AppendLine(" SELECT  Distinct SCHEMA_NAME(schema_id) As SchemaName ");
                    aStrbuilder.AppendLine(" FROM sys.schemas  ");
                    // 'db[_]%' matches names that begin with db_, because the brackets make the
                    // underscore literal instead of LIKE's single-character wildcard. So db_owner
                    // and db_datareader are dropped, while dbo and dbx_custom stay. Without the
                    // brackets the pattern would also drop dbo, since '_' would match its 'o'.
                    aStrbuilder.AppendLine(" WHERE SCHEMA_NAME(schema_id) not like 'db[_]%' ");
                    aStrbuilder.AppendLine(" ORDER BY SchemaName ASC");
                }
                OLogger.LogDebugMessage("Function :GetDataBaseSchemaNames : " + aStrbuilder.ToString());
                // Both branches return a single SchemaName column. Only the second branch sorts,
                // so schemas from a named database come back in no guaranteed order.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(aStrbuilder.ToString());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
                OLogger.LogDebugMessage("End : Function :GetDataBaseSchemaNames");
            }
        }

        /// <summary>
        /// Lists table names that have an alias row in DOCGEN_TABLE_ALIAS. The join is on table
        /// name only, so a table qualifies if an alias in any database or schema has the same name.
        /// Both arguments are trimmed and compared to "ALL" in any case, and a blank value means
        /// the same as ALL. Null arguments throw at Trim.
        /// </summary>
        public DataTable GetTableNames(string Tag_DataBaseName, string Tag_SchemaName)
        {
            StringBuilder aStrbuilder;
            try
            {
                aStrbuilder = new StringBuilder();

                aStrbuilder.AppendLine(" SELECT DISTINCT(T.TABLE_NAME) AS TableName");
                aStrbuilder.AppendLine(" FROM ");

                // There are three outcomes. If both database and schema are blank or ALL, the
                // common database's tables are read with no schema filter. If the database is
                // blank or ALL but a schema is given, the common database is read and filtered by
                // that schema. If a database is named, that database's tables are read and
                // filtered by schema. For ("Rates", "dbo") the last branch reads
                // [Rates].INFORMATION_SCHEMA.TABLES where TABLE_SCHEMA is 'dbo'.
                if (Tag_DataBaseName.Trim() == "" || Tag_DataBaseName.Trim().ToUpper() == "ALL")
                {
                    if (Tag_SchemaName.Trim() == "" || Tag_SchemaName.Trim().ToUpper() == "ALL")
                    {
                        aStrbuilder.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName +  " .INFORMATION_SCHEMA.TABLES  T  WITH (NOLOCK) ");
                        
                        aStrbuilder.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName +  "..DOCGEN_TABLE_ALIAS  DTA WITH (NOLOCK) ");  
                        // ORDER BY is appended on the same line as the join condition, so any new
                        // filter for this branch has to go before this line.
                        aStrbuilder.AppendLine(" ON DTA.table_name = T.TABLE_NAME ORDER BY TableName ASC");
                    }
                    else
                    {
                        aStrbuilder.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName +  " .INFORMATION_SCHEMA.TABLES  T  WITH (NOLOCK) ");                     
                        aStrbuilder.AppendLine(" INNER JOIN  "  + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TABLE_ALIAS DTA WITH (NOLOCK) ");
                        
                        if (Tag_DataBaseName.ToUpper().Trim() == "COLLATERAL")
                        {
                            aStrbuilder.AppendLine(" ON DTA.table_name = T.TABLE_NAME collate Latin1_General_CI_AI");
                        }
                        else
                        {
                            aStrbuilder.AppendLine(" ON DTA.table_name = T.TABLE_NAME ");
                        }
                        // The call below sends @Tag_SchemaName in every branch, with null replaced
                        // by an empty string, so adding or removing this filter needs no change to
                        // the parameter list.
                        aStrbuilder.AppendLine(" WHERE TABLE_SCHEMA =  @Tag_SchemaName ORDER BY TableName ASC");
                    }
                }
                else
                {
                    // The caller's database name goes in through QuoteName. For example, "Rates"
                    // reads [Rates].INFORMATION_SCHEMA.TABLES, while DOCGEN_TABLE_ALIAS is still
                    // read from the common database.
                    aStrbuilder.AppendLine(QuoteName(Tag_DataBaseName) + ".INFORMATION_SCHEMA.TABLES  T WITH (NOLOCK)");
                    aStrbuilder.AppendLine(" INNER JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TABLE_ALIAS DTA WITH (NOLOCK)");                   
                    // When the trimmed database name is COLLATERAL in any case, the join applies
                    // Latin1_General_CI_AI to the catalog side. The name comparison then runs
                    // under that one case- and accent-insensitive collation instead of whichever
                    // collations the two databases use.
                    if (Tag_DataBaseName.ToUpper().Trim() == "COLLATERAL")
                    {
                        aStrbuilder.AppendLine(" ON DTA.table_name = T.TABLE_NAME collate Latin1_General_CI_AI");
                    }
                    else
                    {
                        aStrbuilder.AppendLine(" ON DTA.table_name = T.TABLE_NAME ");
                    }
                    aStrbuilder.AppendLine(" WHERE TABLE_SCHEMA =  @Tag_SchemaName ORDER BY TableName ASC");
                }

                OLogger.LogDebugMessage("Function :GetTableNames : " + aStrbuilder.ToString());
                // The query runs on the common-database accessor even when it reads another
                // database; the three-part names built above are what point it at the right
                // catalog.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).
                    GetDataTable(aStrbuilder.ToString(), new IDbDataParameter[] { new SqlParameter("@Tag_SchemaName", Tag_SchemaName ?? string.Empty) });
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
            }
        }

        /// <summary>
        /// Lists every table without joining the alias table, so tables that have no alias yet are
        /// included too. Unlike GetTableNames, "All" is matched only in that exact case and there
        /// is no DISTINCT, so a table name found in two schemas comes back twice when no schema
        /// filter applies.
        /// </summary>
        public DataTable GetTableNamesForCreateTableAlias(string Tag_DataBaseName, string Tag_SchemaName)
        {
            StringBuilder aStrbuilder;
            try
            {
                aStrbuilder = new StringBuilder();

                aStrbuilder.AppendLine(" SELECT T.TABLE_NAME AS TableName");
                aStrbuilder.AppendLine(" FROM ");

                // If the database is blank or "All", the schema is ignored and the common database
                // is read. Otherwise, a blank or "All" schema returns every table of the named
                // database, and only a named database plus a named schema filters on TABLE_SCHEMA.
                // For ("Rates", "dbo") the third branch runs. "ALL" in capitals is not a wildcard
                // in this method and is treated as a name.
                if (Tag_DataBaseName.Trim() == "" || Tag_DataBaseName.Trim() == "All")
                {
                    aStrbuilder.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName +  " .INFORMATION_SCHEMA.TABLES  T  WITH (NOLOCK) ORDER BY TableName ASC");
                }
                else if (Tag_SchemaName.Trim() == "" || Tag_SchemaName.Trim() == "All")
                {
                    aStrbuilder.AppendLine(QuoteName(Tag_DataBaseName) + ".INFORMATION_SCHEMA.TABLES  T WITH (NOLOCK)  ORDER BY TableName ASC");
                }
                else
                {
                    aStrbuilder.AppendLine(QuoteName(Tag_DataBaseName) + ".INFORMATION_SCHEMA.TABLES  T WITH (NOLOCK) ");
                    aStrbuilder.AppendLine(" WHERE TABLE_SCHEMA =  @Tag_SchemaName ORDER BY TableName ASC");
                }

                OLogger.LogDebugMessage("Function :GetTableNamesForCreateTableAlias : " + aStrbuilder.ToString());
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName)
                            .GetDataTable(aStrbuilder.ToString(), new IDbDataParameter[] { new SqlParameter("@Tag_SchemaName", Tag_SchemaName ?? string.Empty) });
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
            }
        }

        /// <summary>
        /// Lists aliased table names as GetTableNames does, with an extra filter on DTA.ALIAS_FOR.
        /// "All" applies no alias filter, an empty string keeps rows whose ALIAS_FOR is empty or
        /// NULL, and any other value must match exactly. For database and schema, only blank or
        /// "All" in that exact case act as wildcards.
        /// </summary>
        public DataTable getTableNamesForShowAllTableAlias(string Tag_DataBaseName, string Tag_SchemaName, string aliasFor)
        {
            StringBuilder aStrbuilder;
            try
            {
                aStrbuilder = new StringBuilder();
                aStrbuilder.AppendLine(" SELECT DISTINCT(T.TABLE_NAME) AS TableName");
                aStrbuilder.AppendLine(" FROM ");

                if (Tag_DataBaseName.Trim() == "" || Tag_DataBaseName.Trim() == "All")
                {
                    aStrbuilder.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName +  " .INFORMATION_SCHEMA.TABLES  T  WITH (NOLOCK)");
                    aStrbuilder.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName +  "..DOCGEN_TABLE_ALIAS  DTA WITH (NOLOCK) ");

                    aStrbuilder.AppendLine(" ON DTA.table_name = T.TABLE_NAME");

                    // aliasFor is compared without trimming, so " " is matched literally through
                    // @aliasFor. A null aliasFor also takes the else path and is sent as "" by the
                    // ?? below, which then matches only an empty ALIAS_FOR, not NULL.
                    if (aliasFor != "All")
                    {
                        if (aliasFor == "")
                        {
                            // Both tests are needed because = does not match NULL under standard
                            // NULL handling. Rows saved with a NULL ALIAS_FOR would otherwise be
                            // missing from the blank-purpose view.
                            aStrbuilder.AppendLine(" WHERE DTA.ALIAS_FOR = '' OR DTA.ALIAS_FOR is null");
                        }
                        else
                        {
                            aStrbuilder.AppendLine(" WHERE DTA.ALIAS_FOR = @aliasFor");
                        }
                    }
                    aStrbuilder.AppendLine(" ORDER BY TableName ASC");
                }
                else if (Tag_SchemaName.Trim() == "" || Tag_SchemaName.Trim() == "All")
                {
                    aStrbuilder.AppendLine(QuoteName(Tag_DataBaseName) + ".INFORMATION_SCHEMA.TABLES  T WITH (NOLOCK)");
                    aStrbuilder.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName +  "..DOCGEN_TABLE_ALIAS  DTA WITH (NOLOCK) ");

                    // COLLATE DATABASE_DEFAULT on both sides makes the join compare under the
                    // current database's default collation. This avoids a collation conflict when
                    // the other database's catalog and the common database's column use different
                    // collations.
                    aStrbuilder.AppendLine(" ON DTA.table_name COLLATE DATABASE_DEFAULT = T.TABLE_NAME COLLATE DATABASE_DEFAULT");

                    if (aliasFor != "All")
                    {
                        if (aliasFor == "")
                        {
                            aStrbuilder.AppendLine(" WHERE DTA.ALIAS_FOR = '' OR DTA.ALIAS_FOR is null");
                        }
                        else
                        {
                            aStrbuilder.AppendLine(" WHERE DTA.ALIAS_FOR = @aliasFor");
                        }
                    }

                    aStrbuilder.AppendLine(" ORDER BY TableName ASC");
                }
                else
                {
                    aStrbuilder.AppendLine(QuoteName(Tag_DataBaseName) + ".INFORMATION_SCHEMA.TABLES  T WITH (NOLOCK) ");
                    aStrbuilder.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName +  "..DOCGEN_TABLE_ALIAS  DTA WITH (NOLOCK) ");

                    aStrbuilder.AppendLine(" ON DTA.table_name COLLATE DATABASE_DEFAULT = T.TABLE_NAME COLLATE DATABASE_DEFAULT");
                    aStrbuilder.AppendLine(" WHERE TABLE_SCHEMA =  @Tag_SchemaName");

                    if (aliasFor != "All")
                    {
                        if (aliasFor == "")
                        {
                            // The parentheses matter here because a WHERE is already present.
                            // Without them AND binds tighter than OR, so the clause would become
                            // (schema match AND ALIAS_FOR = '') OR ALIAS_FOR IS NULL, and rows
                            // with a NULL alias from every schema would slip in.
                            aStrbuilder.AppendLine(" AND (DTA.ALIAS_FOR = '' OR DTA.ALIAS_FOR is null)");
                        }
                        else
                        {
                            aStrbuilder.AppendLine(" AND DTA.ALIAS_FOR = @aliasFor");
                        }
                    }

                    aStrbuilder.AppendLine(" ORDER BY TableName ASC");

                }

                OLogger.LogDebugMessage("Function :getTableNamesForShowAllTableAlias : " + aStrbuilder.ToString());
                // Both parameters are supplied in every branch, with nulls turned into empty
                // strings, whether or not the branch's text uses them.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName)
                            .GetDataTable(aStrbuilder.ToString(), new IDbDataParameter[] {
                                new SqlParameter("@Tag_SchemaName", Tag_SchemaName ?? string.Empty),
                                new SqlParameter("@aliasFor", aliasFor ?? string.Empty) });
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
            }
        }

        /// <summary>
        /// Returns alias rows from DOCGEN_TABLE_ALIAS filtered by database, schema, table and
        /// purpose, sorted by alias name. Each filter is skipped when its argument, trimmed and
        /// upper-cased, is "ALL". Unlike the listing methods above, a blank database, schema or
        /// table is not a wildcard; it filters for an empty value.
        /// </summary>
        public DataTable GetTableAlias(string Tag_DataBaseName, string Tag_SchemaName, string Tag_TableName, string aliasFor)
        {
            StringBuilder aStrbuilder;
            try
            {
                aStrbuilder = new StringBuilder();
                aStrbuilder.AppendLine(" SELECT DTA.ALIAS_ID, DTA.DATABASE_NAME, DTA.TABLE_NAME, DTA.ALIAS_NAME, DTA.SCHEMA_NAME, DTA.ALIAS_FOR   ");
                aStrbuilder.AppendLine(" FROM");
                aStrbuilder.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName +  "..DOCGEN_TABLE_ALIAS  DTA  WITH (NOLOCK)");
                // 1=1 is always true and lets each optional condition below start with AND,
                // whichever of them are appended.
                aStrbuilder.AppendLine(" where 1=1");

                if (Tag_DataBaseName.ToUpper().Trim() != "ALL")
                {
                    aStrbuilder.AppendLine(" AND DATABASE_NAME= @Tag_DataBaseName");
                }
                if (Tag_SchemaName.ToUpper().Trim() != "ALL")
                {
                    aStrbuilder.AppendLine(" AND SCHEMA_NAME=@Tag_SchemaName ");
                }
                if (Tag_TableName.ToUpper().Trim() != "ALL")
                {
                    aStrbuilder.AppendLine(" AND TABLE_NAME=@Tag_TableName  ");
                }
                // An aliasFor that is blank after trimming, including "  ", selects rows whose
                // ALIAS_FOR is empty or NULL. A non-blank value is matched through @aliasFor
                // exactly as passed, without trimming.
                if (aliasFor.ToUpper().Trim() != "ALL")
                {
                    if (aliasFor.ToUpper().Trim() == "")
                    {
                        aStrbuilder.AppendLine(" AND (ALIAS_FOR=''  OR ALIAS_FOR IS NULL)  ");
                    }
                    else
                    {
                        aStrbuilder.AppendLine(" AND ALIAS_FOR=@aliasFor  ");
                    }
                }
                aStrbuilder.AppendLine("ORDER BY  DTA.ALIAS_NAME ASC");
                OLogger.LogDebugMessage("Function :GetTableAlias : " + aStrbuilder.ToString());
                // Parameters are passed without null replacement. A null argument would already
                // have thrown at ToUpper above.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).
                    GetDataTable(aStrbuilder.ToString(), new IDbDataParameter[] {
                        new SqlParameter("@Tag_DataBaseName", Tag_DataBaseName),
                        new SqlParameter("@Tag_SchemaName", Tag_SchemaName),
                        new SqlParameter("@Tag_TableName", Tag_TableName),
                        new SqlParameter("@aliasFor", aliasFor) });
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
            }
        }

        /// <summary>
        /// Returns upper-cased data type names in a Data_Value column. If any of the four names is
        /// an empty string, it returns the configured DocGenDataType list from Common_Data instead
        /// of looking up a column; for example, ("Rates", "dbo", "", "") returns that whole list.
        /// Otherwise it returns the column's DATA_TYPE from the named database, so a varchar column
        /// yields VARCHAR.
        /// </summary>
        public DataTable GetColumnDataType(string Tag_DataBaseName, string Tag_SchemaName,
                                                                            string Tag_TableName, string Tag_ColumnName)
        {
            StringBuilder aStrbuilder;
            IFINIQDBAccess aDBCon;
            IDbDataParameter[] aparameters = null;
            try
            {
                aStrbuilder = new StringBuilder();
                // Only exact empty strings trigger the fallback list. Whitespace or null names go
                // on to the column lookup, and a null schema, table or column name then throws at
                // the ToString logging calls below.
                if (Tag_DataBaseName == "" || Tag_SchemaName == "" || Tag_TableName == "" || Tag_ColumnName == "")
                {
                    aStrbuilder.AppendLine(" Select Upper(Data_Value) as Data_Value ");
                    aStrbuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data With(Nolock) ");
                    aStrbuilder.AppendLine(" WHERE Data_Type='DocGenDataType'  ORDER BY Data_Value ASC");
                }
                else
                {
                    aStrbuilder.AppendLine(" SELECT UPPER( C.DATA_TYPE) as Data_Value FROM " + QuoteName(Tag_DataBaseName) + ".INFORMATION_SCHEMA.COLUMNS C ");
                    aStrbuilder.AppendLine(" WHERE 1=1 ");
                    aStrbuilder.AppendLine(" AND C.TABLE_NAME = @Tag_TableName");
                    aStrbuilder.AppendLine(" AND COLUMN_NAME =@Tag_ColumnName ");
                    aStrbuilder.AppendLine(" AND TABLE_SCHEMA =@Tag_SchemaName ");
                    aStrbuilder.AppendLine(" order by  COLUMN_NAME asc ");
                }

                OLogger.LogDebugMessage("Function :GetColumnDataType : " + aStrbuilder.ToString());
                OLogger.LogDebugMessage("Function :GetColumnDataType :@Tag_SchemaName : " + Tag_SchemaName.ToString());
                OLogger.LogDebugMessage("Function :GetColumnDataType :@Tag_TableName : " + Tag_TableName.ToString());
                OLogger.LogDebugMessage("Function :GetColumnDataType :@Tag_ColumnName : " + Tag_ColumnName.ToString());

                aparameters = new IDbDataParameter[3];
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                aparameters[0] = aDBCon.GetINParameter("@Tag_SchemaName", Tag_SchemaName, DbType.String);
                aparameters[1] = aDBCon.GetINParameter("@Tag_TableName", Tag_TableName, DbType.String);
                aparameters[2] = aDBCon.GetINParameter("@Tag_ColumnName", Tag_ColumnName, DbType.String);

                return aDBCon.GetDataTable(aStrbuilder.ToString(),aparameters);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
                aDBCon = null;
            }
        }

        /// <summary>
        /// Returns tag rows joined to their aliases, with a computed Tag column and optional
        /// filters on database, schema, table, alias name, alias purpose and free text, ordered by
        /// tag ID.
        /// </summary>
        public DataTable GetDataShowAllTags(string databaseName, string schemaName, string tableName,
                                                    string aliasName, string textSearch, string aliasFor)
        {
            StringBuilder aStrbuilder;
            IFINIQDBAccess aDBCon;
            IDbDataParameter[] aparameters = null;

            try
            {
                aStrbuilder = new StringBuilder();
                aStrbuilder.AppendLine(" SELECT DTI.DTI_TAG_ID as  Tag_Id, DTA.DATABASE_NAME ,DTA.SCHEMA_NAME ,DTA.TABLE_NAME ,DTA.ALIAS_NAME ,DTI.DTI_TAG_VALUE, DTI.DTI_DATA_TYPE ");
                // Tag joins the alias name and tag value with an underscore, so alias CPTY with
                // tag value NAME gives CPTY_NAME. Under SQL Server's default setting, a NULL in
                // either part makes Tag NULL. DTI_USEDINDOCGENYN falls back to 'Y' when it is
                // stored as NULL.
                aStrbuilder.AppendLine(" ,DTA.ALIAS_NAME + '_' + DTI.DTI_TAG_VALUE AS 'Tag' ,DTi.DTI_Precision AS 'Format' ,dti.DTI_DESCRIPTION, DTI.TemplateColumn, ISNULL(DTI.DTI_USEDINDOCGENYN,'Y') AS  DTI_USEDINDOCGENYN ,DTA.ALIAS_FOR ,DTI.DTI_ISMANDATORYYN, DTI.DTI_SwiftTypeDescription,DTI.DTI_SwiftType");
                aStrbuilder.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TAG_INFO DTI WITH (NOLOCK) ");
                aStrbuilder.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TABLE_ALIAS DTA WITH (NOLOCK) ON DTA.ALIAS_ID = DTI.DTI_ALIAS_ID ");
                aStrbuilder.AppendLine(" Where 1=1 ");
                // For these four filters, "All" in that exact case and "" both mean no filter. A
                // null argument passes both tests and then throws at its ToString logging call
                // below.
                if (databaseName != "All" && databaseName != "")
                {
                    aStrbuilder.AppendLine("AND DTA.DATABASE_NAME = @databaseName ");
                }
                if (schemaName != "All" && schemaName != "")
                {
                    aStrbuilder.AppendLine("AND DTA.SCHEMA_NAME = @schemaName ");
                }
                if (tableName != "All" && tableName != "")
                {
                    aStrbuilder.AppendLine("AND DTA.TABLE_NAME = @tableName ");
                }
                if (aliasName != "All" && aliasName != "")
                {
                    aStrbuilder.AppendLine("AND DTA.ALIAS_NAME = @aliasName ");
                }
                if (aliasFor.ToUpper().Trim() != "ALL")
                {
                    if (aliasFor.ToUpper().Trim() == "")
                    {
                        aStrbuilder.AppendLine(" AND (DTA.ALIAS_FOR=''  OR DTA.ALIAS_FOR IS NULL)  ");
                    }
                    else
                    {
                        aStrbuilder.AppendLine(" AND DTA.ALIAS_FOR= @aliasFor ");
                    }
                }
                // Free text is searched as a substring in tag value, description and template
                // column, because the parameter below wraps it in percent signs ("acct" becomes
                // "%acct%"). Any % or _ inside the text keeps its LIKE wildcard meaning.
                if (textSearch != "")
                {
                    aStrbuilder.AppendLine(" AND ( DTI.DTI_TAG_VALUE LIKE  @textSearch OR dti.DTI_DESCRIPTION LIKE @textSearch OR DTI.TemplateColumn LIKE @textSearch)");
                }
                // Tag_Id is the select-list alias of DTI.DTI_TAG_ID, and SQL Server accepts
                // select-list aliases in ORDER BY.
                aStrbuilder.AppendLine(" ORDER BY Tag_Id ASC");

                OLogger.LogDebugMessage("Function :GetDataShowAllTags : " + aStrbuilder.ToString());
                OLogger.LogDebugMessage("Function :GetDataShowAllTags :@databaseName :  " + databaseName.ToString());
                OLogger.LogDebugMessage("Function :GetDataShowAllTags :@schemaName :" + schemaName.ToString());
                OLogger.LogDebugMessage("Function :GetDataShowAllTags :@tableName :" + tableName.ToString());
                OLogger.LogDebugMessage("Function :GetDataShowAllTags :@aliasName :" + aliasName.ToString());
                OLogger.LogDebugMessage("Function :GetDataShowAllTags :@textSearch :" + textSearch.ToString());
                OLogger.LogDebugMessage("Function :GetDataShowAllTags :@aliasFor :" + aliasFor.ToString());

                // All six parameters are created whichever filters were appended. @textSearch is
                // wrapped in percent signs even when the text is empty and no LIKE clause was
                // added.
                aparameters = new IDbDataParameter[6];
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                aparameters[0] = aDBCon.GetINParameter("@databaseName", databaseName.ToString(), DbType.String);
                aparameters[1] = aDBCon.GetINParameter("@schemaName", schemaName.ToString(), DbType.String);
                aparameters[2] = aDBCon.GetINParameter("@tableName", tableName.ToString(), DbType.String);
                aparameters[3] = aDBCon.GetINParameter("@aliasName", aliasName.ToString(), DbType.String);
                aparameters[4] = aDBCon.GetINParameter("@textSearch", "%" + textSearch.ToString() + "%", DbType.String);
                aparameters[5] = aDBCon.GetINParameter("@aliasFor", aliasFor.ToString(), DbType.String);
                
                return aDBCon.GetDataTable(aStrbuilder.ToString(), aparameters);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
                aDBCon = null;
            }
        }

        /// <summary>
        /// Adds one row to Docgen_Table_Alias and returns "Duplicate", "true" or "false".
        /// "Duplicate" means CheckIfAliasNameExists found a row with the same database, schema,
        /// table and purpose; the alias name plays no part in that test. "true" means the insert
        /// succeeded and affected a row.
        /// </summary>
        public string InsertTableAlias(string databaseName, string tableName,
                                                                string aliasName, string schemaName, string aliasfor)
        {
            StringBuilder aStrbuilder;
            IFINIQDBAccess aDBCon;
            int aiRow = 0;
            IDbDataParameter[] aparameters = null;
            
            try
            {
                // The check runs before any SQL text is built, so a duplicate returns at once. The
                // argument order here is database, schema, table, purpose, which differs from this
                // method's own parameter order.
                if(CheckIfAliasNameExists( databaseName,  schemaName, tableName, aliasfor))
                {
                    return "Duplicate";
                }
                aStrbuilder = new StringBuilder();
                aStrbuilder.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Docgen_Table_Alias  ");
                aStrbuilder.AppendLine(" (DATABASE_NAME, TABLE_NAME, ALIAS_NAME, SCHEMA_NAME,ALIAS_FOR)");
                aStrbuilder.AppendLine(" VALUES");
                aStrbuilder.AppendLine(" (");
                aStrbuilder.AppendLine(" @DATABASE_NAME");
                aStrbuilder.AppendLine(",@TABLE_NAME");
                aStrbuilder.AppendLine(",@ALIAS_NAME");
                aStrbuilder.AppendLine(",@SCHEMA_NAME");
                aStrbuilder.AppendLine(",@ALIAS_FOR");
                aStrbuilder.AppendLine(")");

                OLogger.LogDebugMessage("Function :InsertTableAlias : " + aStrbuilder.ToString());
                OLogger.LogDebugMessage("Function :InsertTableAlias :@DATABASE_NAME " + databaseName.ToString());
                OLogger.LogDebugMessage("Function :InsertTableAlias :@TABLE_NAME " + tableName.ToString());
                OLogger.LogDebugMessage("Function :InsertTableAlias :@ALIAS_NAME " + aliasName.ToString());
                OLogger.LogDebugMessage("Function :InsertTableAlias :@SCHEMA_NAME " + schemaName.ToString());
                // Every argument is dereferenced by ToString, so a null throws
                // NullReferenceException, either inside CheckIfAliasNameExists or in these logging
                // calls, before the insert runs.
                OLogger.LogDebugMessage("Function :InsertTableAlias :@ALIAS_FOR " + aliasfor.ToString());

                aparameters = new IDbDataParameter[5];
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                aparameters[0] = aDBCon.GetINParameter("@DATABASE_NAME", databaseName.ToString(), DbType.String);
                aparameters[1] = aDBCon.GetINParameter("@TABLE_NAME", tableName.ToString(), DbType.String);
                aparameters[2] = aDBCon.GetINParameter("@ALIAS_NAME", aliasName.ToString(), DbType.String);
                aparameters[3] = aDBCon.GetINParameter("@SCHEMA_NAME", schemaName.ToString(), DbType.String);
                aparameters[4] = aDBCon.GetINParameter("@ALIAS_FOR", aliasfor.ToString(), DbType.String);
               

                // ExecuteSQL reports success in its return value and the affected-row count in
                // aiRow. "true" needs both a successful call and at least one inserted row.
                if (aDBCon.ExecuteSQL(aStrbuilder.ToString(), aparameters, ref aiRow))
                {
                    if (aiRow > 0)
                    {
                        return "true";
                    }
                    else
                    {
                        return "false";
                    }
                }
                else
                {
                    return "false";
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
                aDBCon = null;
            }
        }


        /// <summary>
        /// Removes one or more aliases given as comma-separated IDs. It first deletes the
        /// DOCGEN_TAG_INFO rows that reference them, then the alias rows, so no tag row is left
        /// pointing at a removed alias ID. It returns true only when the second delete affects at
        /// least one row. If the tag delete reports failure, the aliases are left in place and
        /// false is returned.
        /// </summary>
        public bool DeleteTableAlias(string aliasId)
        {
            StringBuilder aStrbuilder;
            int aiRow = 0;
            IFINIQDBAccess aDBCon;
            try
            {
                aStrbuilder = new StringBuilder();
                aStrbuilder.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TAG_INFO ");
                // The caller passes the IDs as one comma-joined string, such as "4,9". The string
                // goes in as one parameter, and dbo.ToList is called with ',' as its second
                // argument; its rows form the IN set.
                aStrbuilder.AppendLine(" WHERE DTI_ALIAS_ID IN (select * from dbo.ToList(@aliasId,','))");
                OLogger.LogDebugMessage("Function :DeleteTableAlias : Deleting Tags before Alias " + aStrbuilder.ToString());

                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (aDBCon.ExecuteSQL(aStrbuilder.ToString(), new IDbDataParameter[] { new SqlParameter("@aliasId", aliasId ?? string.Empty) }, ref aiRow))
                {
                    // The builder is cleared and reused for the second statement. aiRow is
                    // overwritten by the second call, so the tag delete's row count has no effect
                    // on the result. An alias with no tags can still be deleted, because the first
                    // call only has to succeed, not to affect rows.
                    aStrbuilder.Clear();
                    aStrbuilder.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TABLE_ALIAS ");
                    aStrbuilder.AppendLine(" WHERE ALIAS_ID IN (select * from dbo.ToList(@aliasId,','))");
                    OLogger.LogDebugMessage("Function :DeleteTableAlias : Deleting Alias" + aStrbuilder.ToString());
                    if (aDBCon.ExecuteSQL(aStrbuilder.ToString(), new IDbDataParameter[] { new SqlParameter("@aliasId", aliasId ?? string.Empty) }, ref aiRow))
                    {
                        if (aiRow > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
                aDBCon = null;
            }
        }

        /// <summary>
        /// Returns the column names of one table in a given database, sorted by name. The batch
        /// first switches to that database with USE, so the unprefixed INFORMATION_SCHEMA.COLUMNS
        /// is read there; TABLE_CATALOG then repeats the database name as a parameter.
        /// </summary>
        public DataTable GetColumnName(string tableName, string tableSchema, string tableCatalog)
        {
            StringBuilder aStrbuilder;
            IFINIQDBAccess aDBCon;
            IDbDataParameter[] aparameters = null;
            try
            {
                aStrbuilder = new StringBuilder();
                // USE cannot take a parameter, so the name is bracket-quoted instead. The switch
                // applies to the statements that follow it in this batch.
                aStrbuilder.AppendLine(" USE " + QuoteName(tableCatalog) + " ");
                aStrbuilder.AppendLine(" SELECT C.COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS C ");
                aStrbuilder.AppendLine(" WHERE ");
                aStrbuilder.AppendLine(" C.TABLE_NAME = @tableName AND C.TABLE_SCHEMA = @tableSchema ");
                aStrbuilder.AppendLine(" AND C.TABLE_CATALOG= @tableCatalog  ORDER BY  C.COLUMN_NAME ASC ");
                OLogger.LogDebugMessage("Function :GetColumnName : " + aStrbuilder.ToString());
                OLogger.LogDebugMessage("Function :GetColumnName :@tableName " + tableName.ToString());
                OLogger.LogDebugMessage("Function :GetColumnName :@tableSchema " + tableSchema.ToString());
                // A null table, schema or database name throws at these ToString calls, before the
                // query runs.
                OLogger.LogDebugMessage("Function :GetColumnName :@tableCatalog " + tableCatalog.ToString());

                aparameters = new IDbDataParameter[3];
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                aparameters[0] = aDBCon.GetINParameter("@tableName", tableName.ToString(), DbType.String);
                aparameters[1] = aDBCon.GetINParameter("@tableSchema", tableSchema.ToString(), DbType.String);
                aparameters[2] = aDBCon.GetINParameter("@tableCatalog", tableCatalog.ToString(), DbType.String);
                return aDBCon.GetDataTable(aStrbuilder.ToString(),aparameters);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
                aDBCon = null;
            }
        }
        public DataTable GetAlias(string databaseName, string tableName, string schemaName, string aliasFor)
        {
            StringBuilder aStrbuilder;
            IFINIQDBAccess aDBCon;
            IDbDataParameter[] aparameters = null;
            try
            {
                aStrbuilder = new StringBuilder();
                aStrbuilder.AppendLine(" SELECT alias_name, alias_id ");
                aStrbuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TABLE_ALIAS WITH(NOLOCK) ");
                aStrbuilder.AppendLine(" where  1=1 ");
                if (databaseName != "All" && databaseName != "")
                {
                    aStrbuilder.AppendLine("AND DATABASE_NAME= @databaseName ");
                }
                if (tableName != "All" && tableName != "")
                {
                    aStrbuilder.AppendLine(" AND  TABLE_NAME= @tableName ");
                }
                if (schemaName != "All" && schemaName != "")
                {
                    aStrbuilder.AppendLine(" AND SCHEMA_NAME= @schemaName ");
                }
                if (aliasFor.ToUpper().Trim() != "ALL")
                {
                    if (aliasFor == "")
                    {
                        aStrbuilder.AppendLine(" AND (ALIAS_FOR= '' OR ALIAS_FOR IS NULL) ");
                    }
                    else
                    {
                        aStrbuilder.AppendLine(" AND ALIAS_FOR= @aliasFor ");
                    }
                }
                aStrbuilder.AppendLine(" ORDER BY alias_name ASC");

                OLogger.LogDebugMessage("Function :GetAlias : " + aStrbuilder.ToString());
                OLogger.LogDebugMessage("Function :GetAlias :@databaseName " + databaseName.ToString());
                OLogger.LogDebugMessage("Function :GetAlias :@tableName " + tableName.ToString());
                OLogger.LogDebugMessage("Function :GetAlias :@schemaName " + schemaName.ToString());
                OLogger.LogDebugMessage("Function :GetAlias :@aliasFor " + aliasFor.ToString());

                aparameters = new IDbDataParameter[4];
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                aparameters[0] = aDBCon.GetINParameter("@databaseName", databaseName.ToString(), DbType.String);
                aparameters[1] = aDBCon.GetINParameter("@tableName", tableName.ToString(), DbType.String);
                aparameters[2] = aDBCon.GetINParameter("@schemaName", schemaName.ToString(), DbType.String);
                aparameters[3] = aDBCon.GetINParameter("@aliasFor", aliasFor.ToString(), DbType.String);

                return aDBCon.GetDataTable(aStrbuilder.ToString(), aparameters);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
                aDBCon = null;
            }
        }

        /// <summary>
        /// Inserts one tag into DOCGEN_TAG_INFO from a DC_SaveTag and returns "SUCCESS", "FAIL" or
        /// "DUPLICATE". Two entity-level settings decide whether the custodian columns and the
        /// SWIFT type columns are written. The custodian setting also adds the custodian to the
        /// duplicate test.
        /// </summary>
        public string SaveTags( DC_SaveTag tagDetails)
        {

            StringBuilder aStrbuilder = null;
            IFINIQDBAccess aDBCon = null;
            int aiRow = 0;
            IDbDataParameter[] aparameters = null;
            string entityLevelCustodianConfig = "N";
            bool useCustodianFilter = false;
            string entityLevelSwiftTypeConfig = "N";
            bool useSwiftType = false;
            try
            {
                #region Get the DocTag_UseCustodianFilter setting from Entity level config

                // The setting is requested from PELRORIO_ENTITY_CONFIG on each call; this class
                // does not store it.
                entityLevelCustodianConfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocTag_UseCustodianFilter", 0, string.Empty);

                // Only "Y" or "YES", in any case and with surrounding spaces ignored, turns the
                // flag on. Null or empty fails the first test. A whitespace-only value passes the
                // first test but trims to "" and falls to the last branch, so the flag stays off.
                // For example, " yes " gives true and "1" gives false.
                if (string.IsNullOrEmpty(entityLevelCustodianConfig) && string.IsNullOrWhiteSpace(entityLevelCustodianConfig))
                {
                    useCustodianFilter = false;
                }
                else if (entityLevelCustodianConfig.ToUpper().Trim() == "Y" || entityLevelCustodianConfig.ToUpper().Trim() == "YES")
                {
                    useCustodianFilter = true;
                }
                else
                {
                    useCustodianFilter = false;
                }
                #endregion

                #region Get the DocTag_UseSwiftType setting from Entity level config

                // Parsed the same way as the custodian setting: "Y" or "YES" turns on writing
                // DTI_SwiftType and DTI_SwiftTypeDescription.
                entityLevelSwiftTypeConfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocTag_UseSwiftType", 0, string.Empty);

                if (string.IsNullOrEmpty(entityLevelSwiftTypeConfig) && string.IsNullOrWhiteSpace(entityLevelSwiftTypeConfig))
                {
                    useSwiftType = false;
                }
                else if (entityLevelSwiftTypeConfig.ToUpper().Trim() == "Y" || entityLevelSwiftTypeConfig.ToUpper().Trim() == "YES")
                {
                    useSwiftType = true;
                }
                else
                {
                    useSwiftType = false;
                }
                #endregion


                aStrbuilder = new StringBuilder();
                // With the custodian flag off, a tag is a duplicate if the same tag value already
                // exists under the same alias ID and schema. With the flag on, the custodian must
                // match as well, so one tag value can exist once per custodian.
                if (!DoesTagExist(tagDetails.tagValue, tagDetails.aliasId, tagDetails.schema, tagDetails.Custodian, useCustodianFilter))
                {
                    aStrbuilder.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TAG_INFO ");
                    aStrbuilder.AppendLine(" (");
                    aStrbuilder.AppendLine("  DTI_TAG_VALUE");
                    aStrbuilder.AppendLine(", DTI_ALIAS_ID");
                    aStrbuilder.AppendLine(", DTI_DATA_TYPE");
                    aStrbuilder.AppendLine(", DTI_Precision");
                    aStrbuilder.AppendLine(", DTI_DESCRIPTION");
                    aStrbuilder.AppendLine(", TemplateColumn");
                    aStrbuilder.AppendLine(", DTI_USEDINDOCGENYN");
                    // Optional columns are appended here, and their placeholders below, under the
                    // same flags and in the same order, so the column list and the VALUES list
                    // stay aligned. A new optional column needs an entry in both places.
                    aStrbuilder.AppendLine(", DTI_ISMANDATORYYN ");

                    if(useCustodianFilter)
                    {
                        aStrbuilder.AppendLine(", DTI_Custodian");
                        aStrbuilder.AppendLine(", DTI_Custodian_Name");
                    }

                    if(useSwiftType)
                    {
                        aStrbuilder.AppendLine(", DTI_SwiftType");
                        aStrbuilder.AppendLine(", DTI_SwiftTypeDescription");
                    }
                    
                    aStrbuilder.AppendLine(")");
                    aStrbuilder.AppendLine(" Values (");
                    aStrbuilder.AppendLine("  @DTI_TAG_VALUE");
                    aStrbuilder.AppendLine(", @DTI_ALIAS_ID");
                    aStrbuilder.AppendLine(", @DTI_DATA_TYPE");
                    aStrbuilder.AppendLine(", @DTI_Precision");
                    aStrbuilder.AppendLine(", @DTI_DESCRIPTION");
                    aStrbuilder.AppendLine(", @TemplateColumn");
                    // New tags are stored with DTI_USEDINDOCGENYN set to the literal 'Y'.
                    aStrbuilder.AppendLine(", 'Y'");
                    aStrbuilder.AppendLine(", @DTI_ISMANDATORYYN");
                    if (useCustodianFilter)
                    {
                        aStrbuilder.AppendLine(", @Custodian");
                        aStrbuilder.AppendLine(", @Custodian_Name");
                    }

                    if (useSwiftType)
                    {
                        aStrbuilder.AppendLine(", @SwiftType");
                        aStrbuilder.AppendLine(", @SwiftTypeDescription");
                    }

                    aStrbuilder.AppendLine(")");
                    OLogger.LogDebugMessage("Function :SaveTags : " + aStrbuilder.ToString());
                    OLogger.LogDebugMessage("Function :SaveTags : @DTI_TAG_VALUE " + tagDetails.tagValue );
                    OLogger.LogDebugMessage("Function :SaveTags : @DTI_ALIAS_ID " + tagDetails.aliasId );
                    OLogger.LogDebugMessage("Function :SaveTags : @DTI_DATA_TYPE " + tagDetails.dataType );
                    OLogger.LogDebugMessage("Function :SaveTags : @DTI_Precision " + tagDetails.precision );
                    OLogger.LogDebugMessage("Function :SaveTags : @DTI_DESCRIPTION " + tagDetails.description );
                    OLogger.LogDebugMessage("Function :SaveTags : @TemplateColumn " + tagDetails.templateColumn );
                    OLogger.LogDebugMessage("Function :SaveTags : @UsedInDocgenYN " + tagDetails.isUsedInDocgenYN);
                    OLogger.LogDebugMessage("Function :SaveTags : @DTI_ISMANDATORYYN" + tagDetails.isMandatoryYN );
                   

                    if (useCustodianFilter)
                    {
                        OLogger.LogDebugMessage("Function :SaveTags : @Custodian " + tagDetails.Custodian);
                        OLogger.LogDebugMessage("Function :SaveTags : @Custodian_Name " + tagDetails.Custodian_Name);
                    }

                    if (useSwiftType)
                    {
                        OLogger.LogDebugMessage("Function :SaveTags : @SwiftType " + tagDetails.SwiftType);
                        OLogger.LogDebugMessage("Function :SaveTags : @SwiftTypeDescription " + tagDetails.SwiftTypeDescription);
                    }
                    

                    // The array has fixed slots. Slots 0 to 7 are filled every time, 8 and 9 only
                    // when the custodian flag is on, and 10 and 11 only when the SWIFT flag is on;
                    // slots for disabled features stay null.
                    aparameters = new IDbDataParameter[12];
                    aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    aparameters[0] = aDBCon.GetINParameter("@DTI_TAG_VALUE", tagDetails.tagValue, DbType.String);
                    aparameters[1] = aDBCon.GetINParameter("@DTI_ALIAS_ID", tagDetails.aliasId, DbType.String);
                    aparameters[2] = aDBCon.GetINParameter("@DTI_DATA_TYPE", tagDetails.dataType, DbType.String);
                    aparameters[3] = aDBCon.GetINParameter("@DTI_Precision", tagDetails.precision, DbType.String);
                    aparameters[4] = aDBCon.GetINParameter("@DTI_DESCRIPTION", tagDetails.description, DbType.String);
                    aparameters[5] = aDBCon.GetINParameter("@TemplateColumn", tagDetails.templateColumn, DbType.String);
                    aparameters[6] = aDBCon.GetINParameter("@UsedInDocgenYN", tagDetails.isUsedInDocgenYN.ToString(), DbType.String);
                    aparameters[7] = aDBCon.GetINParameter("@DTI_ISMANDATORYYN", tagDetails.isMandatoryYN.ToString(), DbType.String);
                    if (useCustodianFilter)
                    {
                        aparameters[8] = aDBCon.GetINParameter("@Custodian", tagDetails.Custodian, DbType.String);
                        aparameters[9] = aDBCon.GetINParameter("@Custodian_Name", tagDetails.Custodian_Name, DbType.String);
                    }

                    if (useSwiftType)
                    {
                        aparameters[10] = aDBCon.GetINParameter("@SwiftType", tagDetails.SwiftType, DbType.String);
                        aparameters[11] = aDBCon.GetINParameter("@SwiftTypeDescription", tagDetails.SwiftTypeDescription, DbType.String);
                    }
                    

                    // "SUCCESS" needs a successful ExecuteSQL and at least one affected row. Any
                    // other outcome after the duplicate check returns "FAIL".
                    if (aDBCon.ExecuteSQL(aStrbuilder.ToString(), aparameters, ref aiRow))
                    {
                        if (aiRow > 0)
                        {
                            return "SUCCESS";
                        }
                        else
                        {
                            return "FAIL";
                        }
                    }
                    else
                    {
                        return "FAIL";
                    }
                }
                else
                {
                    return "DUPLICATE";
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
                aDBCon = null;
                aparameters = null;
            }
        }

        /// <summary>
        /// Counts tag rows with the given tag value under the given alias ID whose alias row has
        /// the given schema, and also the given custodian when the flag is set. It returns true
        /// when the count is above zero. SCHEMA_NAME comes from the joined DOCGEN_TABLE_ALIAS row.
        /// </summary>
        public bool DoesTagExist(string TagValue, string TableAliasId, string schema, string Custodian, bool useCustodianFilter)
        {
            StringBuilder aStrbuilder;
            IFINIQDBAccess aDBCon;
            IDbDataParameter[] aparameters = null;
            try
            {
                aStrbuilder = new StringBuilder();
                aStrbuilder.AppendLine(" SELECT COUNT(*) ");
                aStrbuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TAG_INFO DTI WITH(NOLOCK) ");
                aStrbuilder.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TABLE_ALIAS DTA on DTI.DTI_ALIAS_ID = DTA.ALIAS_ID");
                aStrbuilder.AppendLine(" WHERE ");
                aStrbuilder.AppendLine(" DTI_ALIAS_ID=@ALIAS_ID ");
                aStrbuilder.AppendLine(" AND DTI_TAG_VALUE = @TagValue ");
                aStrbuilder.AppendLine(" AND DTA.[SCHEMA_NAME] = @SchemaName");
                if (useCustodianFilter)
                {
                    aStrbuilder.AppendLine(" AND DTI.DTI_Custodian = @Custodian");
                }
                OLogger.LogDebugMessage("Function :DoesTagExist : " + aStrbuilder.ToString());
                OLogger.LogDebugMessage("Function :DoesTagExist : @TagValue " + TagValue.ToString());
                OLogger.LogDebugMessage("Function :DoesTagExist : @ALIAS_ID " + TableAliasId.ToString());
                OLogger.LogDebugMessage("Function :DoesTagExist : @SchemaName " + schema.ToString());
                if (useCustodianFilter)
                {
                    // Custodian is dereferenced only when the flag is on, so a null custodian is
                    // accepted while the filter is off. A null tag value, alias ID or schema
                    // throws at the ToString calls above.
                    OLogger.LogDebugMessage("Function :DoesTagExist : @Custodian " +Custodian.ToString());
                }

               
                aparameters = new IDbDataParameter[4];
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                aparameters[0] = aDBCon.GetINParameter("@TagValue", TagValue.ToString(), DbType.String);
                aparameters[1] = aDBCon.GetINParameter("@ALIAS_ID", TableAliasId.ToString(), DbType.String);
                aparameters[2] = aDBCon.GetINParameter("@SchemaName", schema.ToString(), DbType.String);
                if (useCustodianFilter)
                {
                    aparameters[3] = aDBCon.GetINParameter("@Custodian", Custodian.ToString(), DbType.String);
                }
                
                // The scalar result goes through Convert.ToInt32 before the comparison, and any
                // count of 1 or more returns true.
                if(Convert.ToInt32(aDBCon.ExecuteIntegerScalar(aStrbuilder.ToString(), aparameters)) > 0 )
                {
                    return true;
                }
                else
                {
                    return false;
                }
                
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
                aDBCon = null;
                aparameters = null;
            }
        }

        /// <summary>
        /// Deletes tags by tag ID: the comma-separated aliasId argument is matched against
        /// DTI_TAG_ID, so the selected tags are removed and their aliases stay. It returns true
        /// only when at least one row was deleted.
        /// </summary>
        public bool DeleteTableShowAllTags(string aliasId)
        {
            StringBuilder aStrbuilder;
            int aiRow = 0;

            try
            {
                aStrbuilder = new StringBuilder();
                aStrbuilder.AppendLine(" DELETE ");
                aStrbuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TAG_INFO  ");
                aStrbuilder.AppendLine(" WHERE DTI_TAG_ID in(select * from dbo.ToList(@aliasId,','))");
                OLogger.LogDebugMessage("Function :DeleteTableShowAllTags : " + aStrbuilder.ToString());
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).
                    ExecuteSQL(aStrbuilder.ToString(), new IDbDataParameter[] { new SqlParameter("@aliasId", aliasId ?? string.Empty) }, ref aiRow))
                {
                    if (aiRow > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
            }
        }
        /// <summary>
        /// Renames one alias and returns "Duplicate", "true" or "false". Before updating, it counts
        /// rows anywhere in the alias table with the new name and the given purpose. Any match
        /// returns "Duplicate" without updating, including the alias itself when its name is
        /// unchanged and its purpose equals aliasFor. The update then sets only alias_name for the
        /// given alias_id.
        /// </summary>
        public string UpdateTableAlias(string aliasName, int aliasId, string aliasFor)
        {
            StringBuilder aStrbuilder;
            IFINIQDBAccess aDBCon;
            int aiRow = 0;
            IDbDataParameter[] aparameters = null;
            

            try
            {
                aStrbuilder = new StringBuilder();
                aStrbuilder.AppendLine(" SELECT  COUNT(*) ");
                aStrbuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Docgen_table_alias WITH(NOLOCK) ");
                aStrbuilder.AppendLine(" WHERE alias_name = @aliasName ");
                // alias_for is compared with =, so an empty aliasFor does not match rows whose
                // alias_for is NULL, and the check ignores those rows.
                aStrbuilder.AppendLine(" AND alias_for = @aliasFor ");
                OLogger.LogDebugMessage("Function :CheckIfAliasNameExists : " + aStrbuilder.ToString());
                OLogger.LogDebugMessage("Function :CheckIfAliasNameExists :@aliasName " + aliasName.ToString());
                OLogger.LogDebugMessage("Function :CheckIfAliasNameExists :@aliasFor " + aliasFor.ToString());

                aparameters = new IDbDataParameter[2];
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                aparameters[0] = aDBCon.GetINParameter("@aliasName", aliasName.ToString(), DbType.String);
                aparameters[1] = aDBCon.GetINParameter("@aliasFor", aliasFor.ToString(), DbType.String);
                if (aDBCon.ExecuteIntegerScalar(aStrbuilder.ToString(), aparameters) > 0)
                {
                    return "Duplicate";
                }

                // The update uses a new builder, a new parameter array and a second accessor from
                // the factory.
                aStrbuilder = new StringBuilder();
                aStrbuilder.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Docgen_Table_Alias  ");
                aStrbuilder.AppendLine(" SET alias_name = @alias_name ");
                aStrbuilder.AppendLine(" WHERE alias_id = @alias_id ");
                OLogger.LogDebugMessage("Function :UpdateTableAlias : " + aStrbuilder.ToString());
                OLogger.LogDebugMessage("Function :UpdateTableAlias :@alias_name :" + aliasName.ToString());
                OLogger.LogDebugMessage("Function :UpdateTableAlias :@alias_id :" + aliasId.ToString());

                aparameters = new IDbDataParameter[2];
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                aparameters[0] = aDBCon.GetINParameter("@alias_name", aliasName.ToString(), DbType.String);
                // aliasId is sent as its decimal text with DbType.String, for example 42 as "42".
                // The comparison with alias_id relies on SQL Server's implicit conversion.
                aparameters[1] = aDBCon.GetINParameter("@alias_id", aliasId.ToString(), DbType.String);
                if (aDBCon.ExecuteSQL(aStrbuilder.ToString(), aparameters, ref aiRow))
                {
                    if (aiRow > 0)
                    {
                        return "true";
                    }
                    else
                    {
                        return "false";
                    }
                }
                else
                {
                    return "false";
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
                aDBCon = null;
                aparameters = null;
            }
        }

        /// <summary>
        /// Reports whether DOCGEN_TABLE_ALIAS already has a row for the given database, schema,
        /// table and purpose. No alias name is involved. InsertTableAlias uses this as its
        /// duplicate test, and a null argument throws at the ToString logging calls.
        /// </summary>
        public bool CheckIfAliasNameExists(string databaseName, string schemaName, string tableName, string aliasfor)
        {
            StringBuilder aStrbuilder;
            IFINIQDBAccess aDBCon;
            IDbDataParameter[] aparameters = null;
            try
            {
                aStrbuilder = new StringBuilder();
                aStrbuilder.AppendLine(" SELECT  COUNT(*) ");
                aStrbuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Docgen_table_alias WITH(NOLOCK) ");
                aStrbuilder.AppendLine(" WHERE database_name = @databaseName ");
                aStrbuilder.AppendLine(" AND schema_name = @schemaName ");
                aStrbuilder.AppendLine(" AND table_name = @tableName ");
                // All four conditions use =, so a stored NULL in any of these columns never
                // matches, and an empty aliasfor finds only rows whose alias_for is empty.
                aStrbuilder.AppendLine(" AND alias_for = @aliasfor ");
                OLogger.LogDebugMessage("Function :CheckIfAliasNameExists : " + aStrbuilder.ToString());
                OLogger.LogDebugMessage("Function :CheckIfAliasNameExists :@databaseName " + databaseName.ToString());
                OLogger.LogDebugMessage("Function :CheckIfAliasNameExists :@schemaName " + schemaName.ToString());
                OLogger.LogDebugMessage("Function :CheckIfAliasNameExists :@tableName " + tableName.ToString());
                OLogger.LogDebugMessage("Function :CheckIfAliasNameExists :@aliasfor " + aliasfor.ToString());

                aparameters = new IDbDataParameter[4];
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                aparameters[0] = aDBCon.GetINParameter("@databaseName",  databaseName.ToString(), DbType.String);
                aparameters[1] = aDBCon.GetINParameter("@schemaName", schemaName.ToString(), DbType.String);
                aparameters[2] = aDBCon.GetINParameter("@tableName", tableName.ToString(), DbType.String);
                aparameters[3] = aDBCon.GetINParameter("@aliasfor", aliasfor.ToString(), DbType.String);

                if (aDBCon.ExecuteIntegerScalar(aStrbuilder.ToString(), aparameters) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
                aDBCon = null;
                aparameters = null;
            }
        }

        /// <summary>
        /// Updates one tag row by DTI_TAG_ID and returns "true" when a row changed, otherwise
        /// "false". The fixed columns are set on every call. The custodian and SWIFT columns are
        /// set only when the same entity-level flags that SaveTags reads are on; with a flag off,
        /// those stored values stay as they were. Only DTI_Custodian is set here, not
        /// DTI_Custodian_Name.
        /// </summary>
        public string UpdateTableShowAllTags(string datatype, string description, string templatecolumn, string format, int tagId, char isUsedInDocGenYN, char isMandatoryYN, string Custodian, string SwiftType,string SwiftDescription)
        {
            StringBuilder aStrbuilder;
            IFINIQDBAccess aDBCon;
            int aiRow = 0;
            IDbDataParameter[] aparameters = null;
            string entityLevelCustodianConfig = "N";
            bool useCustodianFilter = false;
            string entityLevelSwiftTypeConfig = "N";
            bool useSwiftType = false;

            try
            {
                #region Get the DocTag_UseCustodianFilter setting from Entity level config

                entityLevelCustodianConfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocTag_UseCustodianFilter", 0, string.Empty);

                // Parsed exactly as in SaveTags: only "Y" or "YES", in any case and trimmed, turns
                // the flag on.
                if (string.IsNullOrEmpty(entityLevelCustodianConfig) && string.IsNullOrWhiteSpace(entityLevelCustodianConfig))
                {
                    useCustodianFilter = false;
                }
                else if (entityLevelCustodianConfig.ToUpper().Trim() == "Y" || entityLevelCustodianConfig.ToUpper().Trim() == "YES")
                {
                    useCustodianFilter = true;
                }
                else
                {
                    useCustodianFilter = false;
                }
                #endregion

                #region Get the DocTag_UseSwiftType setting from Entity level config

                entityLevelSwiftTypeConfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocTag_UseSwiftType", 0, string.Empty);

                if (string.IsNullOrEmpty(entityLevelSwiftTypeConfig) && string.IsNullOrWhiteSpace(entityLevelSwiftTypeConfig))
                {
                    useSwiftType = false;
                }
                else if (entityLevelSwiftTypeConfig.ToUpper().Trim() == "Y" || entityLevelSwiftTypeConfig.ToUpper().Trim() == "YES")
                {
                    useSwiftType = true;
                }
                else
                {
                    useSwiftType = false;
                }
                #endregion


                aStrbuilder = new StringBuilder();
                aStrbuilder.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TAG_INFO  ");
                aStrbuilder.AppendLine(" SET DTI_DATA_TYPE = @datatype ");
                aStrbuilder.AppendLine(", DTI_DESCRIPTION = @description ");
                aStrbuilder.AppendLine(", TemplateColumn = @templatecolumn ");
                aStrbuilder.AppendLine(", DTI_Precision = @format ");
                aStrbuilder.AppendLine(", DTI_USEDINDOCGENYN = @usedInDocgenYN ");
                aStrbuilder.AppendLine(", DTI_ISMANDATORYYN = @isMandatoryYN ");

                if (useCustodianFilter)
                {
                    aStrbuilder.AppendLine(", DTI_Custodian = @Custodian ");
                }

                if (useSwiftType)
                {
                    aStrbuilder.AppendLine(", DTI_SwiftType = @SwiftType ");
                    aStrbuilder.AppendLine(", DTI_SwiftTypeDescription = @SwiftTypeDescription");
                }
                // WHERE is appended after the optional SET items, so any new optional column has
                // to be appended before this line.
                aStrbuilder.AppendLine("  WHERE DTI_TAG_ID = @tagId ");
                OLogger.LogDebugMessage("Function :UpdateTableShowAllTags : " + aStrbuilder.ToString());
                OLogger.LogDebugMessage("Function :UpdateTableShowAllTags : @datatype :" + datatype.ToString());
                OLogger.LogDebugMessage("Function :UpdateTableShowAllTags : @description :" + description.ToString());
                OLogger.LogDebugMessage("Function :UpdateTableShowAllTags : @templatecolumn :" + templatecolumn.ToString());
                OLogger.LogDebugMessage("Function :UpdateTableShowAllTags : @format :" + format.ToString());
                OLogger.LogDebugMessage("Function :UpdateTableShowAllTags : @tagId :" + tagId.ToString());
                OLogger.LogDebugMessage("Function :UpdateTableShowAllTags : @UsedInDocgenYN " +  isUsedInDocGenYN.ToString());
                OLogger.LogDebugMessage("Function :UpdateTableShowAllTags : @isMandatoryYN " +  isMandatoryYN.ToString());
               

                // Custodian, SwiftType and SwiftDescription are dereferenced only under their
                // flags, so nulls are accepted while the matching feature is off. Any other string
                // argument that is null has already thrown at the logging calls above.
                if (useCustodianFilter)
                {
                    OLogger.LogDebugMessage("Function :UpdateTableShowAllTags : @Custodian :" + Custodian.ToString());
                }

                if (useSwiftType)
                {
                    OLogger.LogDebugMessage("Function :UpdateTableShowAllTags : @SwiftType :" + SwiftType.ToString());
                    OLogger.LogDebugMessage("Function :UpdateTableShowAllTags : @SwiftTypeDescription :" + SwiftDescription.ToString());
                }

                // Slots 0 to 6 are filled on every call, slot 7 only when the custodian flag is
                // on, and slots 8 and 9 only when the SWIFT flag is on.
                aparameters = new IDbDataParameter[10];
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                aparameters[0] = aDBCon.GetINParameter("@datatype", datatype.ToString(), DbType.String);
                aparameters[1] = aDBCon.GetINParameter("@description", description.ToString(), DbType.String);
                aparameters[2] = aDBCon.GetINParameter("@templatecolumn", templatecolumn.ToString(), DbType.String);
                aparameters[3] = aDBCon.GetINParameter("@format", format.ToString(), DbType.String);
                aparameters[4] = aDBCon.GetINParameter("@tagId", tagId.ToString(), DbType.String);
                // The char flags become one-character strings, so 'N' is stored as "N".
                aparameters[5] = aDBCon.GetINParameter("@UsedInDocgenYN", isUsedInDocGenYN.ToString(), DbType.String);
                aparameters[6] = aDBCon.GetINParameter("@isMandatoryYN", isMandatoryYN.ToString(), DbType.String);
                if (useCustodianFilter)
                {
                    aparameters[7] = aDBCon.GetINParameter("@Custodian", Custodian.ToString(), DbType.String);
                }

                if (useSwiftType)
                {
                    aparameters[8] = aDBCon.GetINParameter("@SwiftType", SwiftType.ToString(), DbType.String);
                    aparameters[9] = aDBCon.GetINParameter("@SwiftTypeDescription", SwiftDescription.ToString(), DbType.String);
                }
               
                if (aDBCon.ExecuteSQL(aStrbuilder.ToString(), aparameters, ref aiRow))
                {
                    if (aiRow > 0)
                    {
                        return "true";
                    }
                    else
                    {
                        return "false";
                    }
                }
                else
                {
                    return "false";
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
                aDBCon = null;
                aparameters = null;
            }
        }

        public string CreateInsertUpdateScripts(string aliasIDs)
        {
            IDbDataParameter[] aparameters = new IDbDataParameter[2];
            try
            {
                IFINIQDBAccess aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                aparameters[0] = new SqlParameter("@ALIAS", aliasIDs);
                // A string output parameter needs an explicit size. Here 1000000 is the most
                // characters the client reads back from @OUTPUT, and longer text is cut to that
                // length.
                aparameters[1] = new SqlParameter("@OUTPUT", SqlDbType.NVarChar, 1000000);
                aparameters[1].Direction = ParameterDirection.Output;

                if (aDBCon.ExecuteStoredProc("Usp_Create_Insert_Update_Scripts_TagLibrary", aparameters))
                {
                    // A DBNull output becomes an empty string through ToString.
                    return aparameters[1].Value.ToString();
                }
                return "FAIL";
            }

            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
            }
        }
        
        /// <summary>
        /// Lists UDF tags with optional filters. Type and format are skipped for "ALL" (exact case)
        /// or "". A non-empty tagValue is matched as a substring, so "DT" is sent as "%DT%".
        /// </summary>
        public DataTable DB_GetUDFTagDetails(string tagType, string tagFormat, string tagValue)
        {
            StringBuilder aStrbuilder;
            IDbDataParameter[] aparameters;
            IFINIQDBAccess aDBCon;
            try
            {
                aStrbuilder = new StringBuilder();
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                aStrbuilder.AppendLine(" SELECT DUT_ID");
                aStrbuilder.AppendLine(" ,DUT_TAG_TYPE");
                aStrbuilder.AppendLine(" ,DUT_TAG_FORMAT");
                aStrbuilder.AppendLine(" ,DUT_TAG_VALUE");
                aStrbuilder.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_UDF_TAGS WITH (NOLOCK)");
                aStrbuilder.AppendLine(" where  1=1 ");
                if (tagType != "ALL" && tagType != "") { aStrbuilder.AppendLine("AND DUT_Tag_Type = @tagType "); }
                if (tagFormat != "ALL" && tagFormat != "") { aStrbuilder.AppendLine("AND DUT_TAG_FORMAT = @tagFormat"); }
                // A null tagValue passes the != "" test and is sent as "%%", which matches every
                // non-NULL value. A null tagType or tagFormat passes its checks and then throws at
                // ToString below.
                if (tagValue != "") { aStrbuilder.AppendLine("AND DUT_TAG_VALUE LIKE @tagValue"); }

                aparameters = new IDbDataParameter[3];
                aparameters[0] = aDBCon.GetINParameter("@tagType", tagType.ToString(), DbType.String);
                aparameters[1] = aDBCon.GetINParameter("@tagFormat", tagFormat.ToString(), DbType.String);
                aparameters[2] = aDBCon.GetINParameter("@tagValue", "%" + tagValue + "%", DbType.String);

                return aDBCon.GetDataTable(aStrbuilder.ToString(), aparameters);
            }

            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
                aDBCon = null;
            }
        }

        /// <summary>
        /// Checks whether another UDF tag has the same format, value and type. When the incoming
        /// DUT_ID holds a non-blank value, the row with that ID is excluded, so an existing tag is
        /// not counted as a duplicate of itself. With no ID, every matching row counts.
        /// </summary>
        public bool DB_DoesUDFTagExist(DC_UDFTag UDFTag)
        {
            StringBuilder aStrbuilder;
            IFINIQDBAccess aDBCon;
            IDbDataParameter[] aparameters = new IDbDataParameter[4];
            try
            {
                aStrbuilder = new StringBuilder();
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                aStrbuilder.AppendLine("SELECT * FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_UDF_TAGS ");
                aStrbuilder.AppendLine(" WHERE ");
                aStrbuilder.AppendLine(" DUT_TAG_FORMAT=@DUTTagFormat");
                aStrbuilder.AppendLine(" AND DUT_TAG_VALUE=@DUTTagValue");
                aStrbuilder.AppendLine(" AND DUT_TAG_TYPE=@DUTTagType");
                // DUT_ID is tested through its ToString text, so a value that prints as blank is
                // treated like a missing ID for this exclusion.
                if (UDFTag.DUT_ID != null && !String.IsNullOrEmpty(UDFTag.DUT_ID.ToString().Trim()))
                {
                    aStrbuilder.AppendLine(" and DUT_ID not in (@DUTID)");
                }

                aparameters[0] = aDBCon.GetINParameter("@DUTTagFormat", UDFTag.DUT_TAG_FORMAT, DbType.String);
                aparameters[1] = aDBCon.GetINParameter("@DUTTagValue", UDFTag.DUT_TAG_VALUE, DbType.String);
                aparameters[2] = aDBCon.GetINParameter("@DUTTagType", UDFTag.DUT_TAG_TYPE, DbType.String);
                if (UDFTag.DUT_ID != null)
                {
                    aparameters[3] = aDBCon.GetINParameter("@DUTID", UDFTag.DUT_ID, DbType.String);
                }

                // Existence is decided by fetching the matching rows and testing Rows.Count, so
                // every matching row is read.
                if (aDBCon.GetDataTable(aStrbuilder.ToString(), aparameters).Rows.Count > 0)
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
                throw ex;
            }
            finally
            {
                aDBCon = null;
                aStrbuilder = null;
            }
        }

        /// <summary>
        /// Inserts a UDF tag and returns "SUCCESS" or "FAILED" based only on ExecuteSQL's return
        /// value. No affected-row count is checked and no duplicate test runs here; that test lives
        /// in DB_DoesUDFTagExist.
        /// </summary>
        public string DB_InsertNewUDFTag(DC_UDFTag UDFTag)
        {
            StringBuilder aStrbuilder;
            IFINIQDBAccess aDBCon;
            IDbDataParameter[] aparameters = new IDbDataParameter[3];
            try
            {
                aStrbuilder = new StringBuilder();
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                aStrbuilder.AppendLine("INSERT INTO  " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_UDF_TAGS (");
                aStrbuilder.AppendLine("DUT_TAG_FORMAT");
                aStrbuilder.AppendLine(",DUT_TAG_VALUE");
                aStrbuilder.AppendLine(",DUT_TAG_TYPE");
                aStrbuilder.AppendLine(")");
                aStrbuilder.AppendLine("VALUES (");
                aStrbuilder.AppendLine("@DUT_TagFormat");
                aStrbuilder.AppendLine(",@DUT_TagValue");
                aStrbuilder.AppendLine(",@DUT_TagType");
                aStrbuilder.AppendLine(")");

                aparameters[0] = aDBCon.GetINParameter("@DUT_TagFormat", UDFTag.DUT_TAG_FORMAT, DbType.String);
                aparameters[1] = aDBCon.GetINParameter("@DUT_TagValue", UDFTag.DUT_TAG_VALUE, DbType.String);
                aparameters[2] = aDBCon.GetINParameter("@DUT_TagType", UDFTag.DUT_TAG_TYPE, DbType.String);

                if (aDBCon.ExecuteSQL(aStrbuilder.ToString(), aparameters))
                {
                    return "SUCCESS";
                }
                return "FAILED";
            }

            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aDBCon = null;
                aStrbuilder = null;
            }

        }
        /// <summary>
        /// Deletes UDF tags whose DUT_ID is in a comma-separated list and returns true only when at
        /// least one row was deleted. A null list is sent as an empty string.
        /// </summary>
        public bool DB_DeleteUDFTag(string DUT_ID)
        {
            IDbDataParameter[] aparameters = new IDbDataParameter[1];
            StringBuilder aStrbuilder;
            int aiRow = 0;
            try
            {
                aStrbuilder = new StringBuilder();
                IFINIQDBAccess aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                aStrbuilder.AppendLine("DELETE FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_UDF_TAGS ");
                aStrbuilder.AppendLine(" WHERE ");
                aStrbuilder.AppendLine(" DUT_ID  in (select * from dbo.ToList(@DUT_ID,','))");
                aparameters[0] = new SqlParameter("@DUT_ID", DUT_ID ?? string.Empty);
                if (aDBCon.ExecuteSQL(aStrbuilder.ToString(), aparameters, ref aiRow))
                {
                    if (aiRow > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }

            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
            }
        }
      /// <summary>
      /// Overwrites the type, format and value of the UDF tag with the given DUT_ID. The ID is sent
      /// as DbType.Int32, so it has to convert to an integer. "true" or "false" mirrors
      /// ExecuteSQL's return value; no row count is checked.
      /// </summary>
      public string DB_UpdateUDFTag(DC_UDFTag UDFTag)
        {
            StringBuilder aStrbuilder;
            IFINIQDBAccess aDBCon;
            IDbDataParameter[] aparameters = new IDbDataParameter[4];
            try
            {
                aStrbuilder = new StringBuilder();
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               
                aStrbuilder.AppendLine("UPDATE  " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_UDF_TAGS ");
                aStrbuilder.AppendLine(" SET ");
                aStrbuilder.AppendLine("  DUT_TAG_TYPE=@DUT_TagType");
                aStrbuilder.AppendLine(" ,DUT_TAG_FORMAT=@DUT_TagFormat");
                aStrbuilder.AppendLine(" ,DUT_TAG_VALUE=@DUT_TagValue");
                aStrbuilder.AppendLine(" WHERE ");
                aStrbuilder.AppendLine(" DUT_ID =@DUT_ID");

                aparameters[0] = aDBCon.GetINParameter("@DUT_TagType", UDFTag.DUT_TAG_TYPE, DbType.String);
                aparameters[1] = aDBCon.GetINParameter("@DUT_TagFormat", UDFTag.DUT_TAG_FORMAT, DbType.String);  
                aparameters[2] = aDBCon.GetINParameter("@DUT_TagValue", UDFTag.DUT_TAG_VALUE, DbType.String);
                aparameters[3] = aDBCon.GetINParameter("@DUT_ID", UDFTag.DUT_ID, DbType.Int32);
                if (aDBCon.ExecuteSQL(aStrbuilder.ToString(), aparameters))
                {
                    return "true";
                }
                else
                {
                    return "false";
                }
            }

            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aDBCon = null;
                aStrbuilder = null;
            }
        }
          /// <summary>
          /// Returns template codes and names from TEMPLATE_MASTER, sorted by name.
          /// </summary>
          public DataTable DB_GetTemplates()
          {
            StringBuilder aStrbuilder;
            try
            {
                aStrbuilder = new StringBuilder();
                IFINIQDBAccess aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                aStrbuilder.AppendLine(" SELECT TEMPLATE_CODE");
                aStrbuilder.AppendLine(" ,TEMPLATE_NAME");
                aStrbuilder.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..TEMPLATE_MASTER WITH (NOLOCK) ORDER BY Template_Name");
                return aDBCon.GetDataTable(aStrbuilder.ToString());
            }

            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
            }
        }

        /// <summary>
        /// Returns each user-defined tag with its template ID and code. The inner join drops tags
        /// whose template_id has no Template_Master row.
        /// </summary>
        public DataTable DB_GetUserDefinedTags()
        {
            StringBuilder aStrbuilder;
            try
            {
                aStrbuilder = new StringBuilder();
                IFINIQDBAccess aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                aStrbuilder.AppendLine("Select UDT.tag, udt.tag_id, tm.template_id, tm.template_code from " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_USER_DEFINED_TAGS udt");
                aStrbuilder.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master tm on tm.Template_Id=udt.template_id");

                return aDBCon.GetDataTable(aStrbuilder.ToString());
            }

            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
            }
        }

        /// <summary>
        /// Filters user-defined tags by template name and tag text. A named template filters on
        /// Template_Name and on a tag substring; an empty Tag becomes "%%" and keeps every non-NULL
        /// tag. Template "ALL" (any case) filters only by tag, and only when Tag is non-empty. A
        /// blank template applies no filter. For ("Invoice", "AMT") the result is the Invoice
        /// template's tags that contain AMT.
        /// </summary>
        public DataTable DB_GetFilteredGridDetails(string Template, string Tag)
        {
            StringBuilder aStrbuilder;
            IFINIQDBAccess aDBCon;

            try
            {
                aStrbuilder = new StringBuilder();
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                aStrbuilder.AppendLine("Select UDT.tag, udt.tag_id, tm.template_id, tm.template_name,tm.template_code from " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_USER_DEFINED_TAGS udt");
                aStrbuilder.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master tm on tm.Template_Id=udt.template_id");
                aStrbuilder.AppendLine("where 1=1 ");
                if (Template.ToUpper().Trim() != "ALL" && Template.ToUpper().Trim() != "")
                {
                    aStrbuilder.AppendLine(" AND tm.Template_Name=@Template AND udt.TAG like @Tag");
                }
                else if (Template.ToUpper().Trim() == "ALL" && Tag != "")
                {
                    aStrbuilder.AppendLine(" AND  udt.TAG like @Tag");                   
                }

                // Both parameters are supplied in every case, and @Tag is wrapped in percent signs
                // whether or not the text uses it.
                IDbDataParameter[] aparameters = new IDbDataParameter[2];
                aparameters[0] = aDBCon.GetINParameter("@Template", Template, DbType.String);
                aparameters[1] = aDBCon.GetINParameter("@Tag", "%" + Tag + "%", DbType.String);
                return aDBCon.GetDataTable(aStrbuilder.ToString(), aparameters);
            }

            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
                aDBCon = null;
            }
        }

        /// <summary>
        /// Adds a user-defined tag to a template and returns "DUPLICATE", "SUCCESS" or "FAILED".
        /// The duplicate test finds the template by Template_Name, while the insert finds
        /// TEMPLATE_ID by Template_Code, so both fields of the DTO must describe the same template.
        /// </summary>
        public string DB_InsertNewUserDefinedTag(DC_UserDefinedTag UserDefinedTag)
        {
            StringBuilder aStrbuilder;
            IFINIQDBAccess aDBCon;
            IDbDataParameter[] aparameters = new IDbDataParameter[3];
            try
            {
                aStrbuilder = new StringBuilder();
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (DoesTagExist(UserDefinedTag.Template_Name, UserDefinedTag.TAG))
                {
                    return "DUPLICATE";
                }
                else
                {
                    aStrbuilder.AppendLine("INSERT INTO  " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_USER_DEFINED_TAGS (");
                    aStrbuilder.AppendLine(" TAG_ID");
                    aStrbuilder.AppendLine(", TAG");
                    aStrbuilder.AppendLine(", TEMPLATE_ID");
                    aStrbuilder.AppendLine(", CREATED_AT");
                    aStrbuilder.AppendLine(", CREATED_BY)");
                    aStrbuilder.AppendLine("VALUES (");
                    // TAG_ID is computed inside the INSERT as the current maximum plus one, and
                    // ISNULL makes the first row of an empty table get 1. If the highest ID is 41,
                    // the new tag gets 42.
                    aStrbuilder.AppendLine(" (SELECT ISNULL(MAX(TAG_ID),0) from " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_USER_DEFINED_TAGS ) +1");
                    aStrbuilder.AppendLine(", @Tag");
                    // The template subquery must return at most one Template_Id. If no template
                    // has that code it returns NULL for TEMPLATE_ID; if more than one row matches,
                    // SQL Server raises an error.
                    aStrbuilder.AppendLine(", (Select Template_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master where Template_Code =  @TemplateCode)");
                    // CREATED_AT takes the database server's clock through GETDATE(), not the
                    // caller's clock.
                    aStrbuilder.AppendLine(", GETDATE()");
                    aStrbuilder.AppendLine(", @CreatedBy)");

                    aparameters[0] = aDBCon.GetINParameter("@Tag", UserDefinedTag.TAG, DbType.String);
                    aparameters[1] = aDBCon.GetINParameter("@CreatedBy", UserDefinedTag.CREATED_BY, DbType.String);
                    aparameters[2] = aDBCon.GetINParameter("@TemplateCode", UserDefinedTag.Template_Code, DbType.String);
                    if (aDBCon.ExecuteSQL(aStrbuilder.ToString(), aparameters))
                    {
                        return "SUCCESS";
                    }
                    return "FAILED";
                }
            }

            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aDBCon = null;
                aStrbuilder = null;
            }

        }

        /// <summary>
        /// Overload used by the user-defined tag methods. It reports whether the template with the
        /// given name already has a tag with exactly this text. Nulls are sent as empty strings.
        /// </summary>
        public bool DoesTagExist(string Template_name, string Tag)
        {
            StringBuilder aStrbuilder;
            IFINIQDBAccess aDBCon;
            try
            {
                aStrbuilder = new StringBuilder();
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                aStrbuilder.AppendLine("Select  *  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_USER_DEFINED_TAGS ");
                // The scalar subquery must return at most one template. If the name matches no
                // template, it returns NULL, no row matches, and the method returns false.
                aStrbuilder.AppendLine("where TEMPLATE_ID=(Select Template_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master where Template_Name=@Template_name)");
                aStrbuilder.AppendLine(" AND TAG=@Tag");

                IDbDataParameter[] aparameters = new IDbDataParameter[2];
                aparameters[0] = aDBCon.GetINParameter("@Template_name", Template_name ?? string.Empty, DbType.String);
                aparameters[1] = aDBCon.GetINParameter("@Tag", Tag ?? string.Empty, DbType.String);
                if (aDBCon.GetDataTable(aStrbuilder.ToString(), aparameters).Rows.Count > 0)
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
                throw ex;
            }
            finally
            {
                aDBCon = null;
                aStrbuilder = null;
            }
        }
        /// <summary>
        /// Deletes user-defined tags whose TAG_ID is in a comma-separated list and returns true
        /// only when at least one row was deleted.
        /// </summary>
        public bool DB_DeleteUserDefinedTag(string tagIDs)
        {
            IDbDataParameter[] aparameters = new IDbDataParameter[1];
            StringBuilder aStrbuilder;
            int aiRow = 0;
            try
            {
                aStrbuilder = new StringBuilder();
                IFINIQDBAccess aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                aStrbuilder.AppendLine("DELETE FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_USER_DEFINED_TAGS ");
                aStrbuilder.AppendLine(" WHERE ");
                aStrbuilder.AppendLine(" TAG_ID  in (select * from dbo.ToList(@tagIDs,','))");
                aparameters[0] = new SqlParameter("@tagIDs", tagIDs ?? string.Empty);
                if (aDBCon.ExecuteSQL(aStrbuilder.ToString(), aparameters, ref aiRow))
                {
                    if (aiRow > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return false;
            }

            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
            }
        }
      /// <summary>
      /// Replaces the text of one user-defined tag, identified by TAG_ID, which is sent as
      /// DbType.Int32. It returns "Exists" when the template already has a tag with the new text,
      /// which includes leaving a tag unchanged. Otherwise it returns "true" or "false" from
      /// ExecuteSQL's return value.
      /// </summary>
      public string DB_UpdateUserDefinedTag(DC_UserDefinedTag UserDefinedTag)
        {
            StringBuilder aStrbuilder;
            IFINIQDBAccess aDBCon;
            IDbDataParameter[] aparameters = new IDbDataParameter[2];
            try
            {
                aStrbuilder = new StringBuilder();
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (DoesTagExist(UserDefinedTag.Template_Name, UserDefinedTag.TAG))
                {
                    return "Exists";
                }
                else
                {
                    aStrbuilder.AppendLine("UPDATE  " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_USER_DEFINED_TAGS ");
                    aStrbuilder.AppendLine(" SET ");
                    aStrbuilder.AppendLine("  TAG=@UserDefinedTag");
                    aStrbuilder.AppendLine(" WHERE ");
                    aStrbuilder.AppendLine(" TAG_ID =@UserDefinedTagID");

                    aparameters[0] = aDBCon.GetINParameter("@UserDefinedTag", UserDefinedTag.TAG, DbType.String);
                    aparameters[1] = aDBCon.GetINParameter("@UserDefinedTagID", UserDefinedTag.TAG_ID, DbType.Int32);
                    if (aDBCon.ExecuteSQL(aStrbuilder.ToString(), aparameters))
                    {
                        return "true";
                    }
                    else
                    {
                        return "false";
                    }
                }
            }

            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aDBCon = null;
                aStrbuilder = null;
            }
        }


        /// <summary>
        /// Method to fill a grid with the column names existing in the
        /// database and table selected in the show all tags tab
        /// </summary>
        #region FillGridShowTagInfoGridDatabase
        internal DataTable DB_fillGridShowTagInfoGridDatabase(string strType, string dbName,
                                                                string SchemaName, string TableName, string strFind,
                                                                string template_id, string productid, string schemecode)
        {
            IFINIQDBAccess aDbCon;
            try
            {
                aDbCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Every argument is trimmed and passed to GetTagInfoFromDB_ShowAllTag together
                // with the common database's name, which the procedure receives as data. A null
                // argument throws at ToString.
                IDbDataParameter[] aParam = new IDbDataParameter[9];
                aParam[0] = aDbCon.GetINParameter("@PelroRio_Common", PELRORIO_DBN.Instance().CommonDBName,
                                                                                                                                                 DbType.String);
                aParam[1] = aDbCon.GetINParameter("@Type", strType.ToString().Trim(),
                                                                                                                                                DbType.String);
                aParam[2] = aDbCon.GetINParameter("@DataBase_Name", dbName.ToString().Trim(),
                                                                                                                                                DbType.String);
                aParam[3] = aDbCon.GetINParameter("@Schema_Name", SchemaName.ToString().Trim(),
                                                                                                                                                                  DbType.String);
                aParam[4] = aDbCon.GetINParameter("@Table_Name", TableName.ToString().Trim(),
                                                                                                                                                                  DbType.String);
                aParam[5] = aDbCon.GetINParameter("@FindString", strFind.ToString().Trim(),
                                                                                                                                                            DbType.String);
                aParam[6] = aDbCon.GetINParameter("@template_ID", template_id.ToString().Trim(),
                                                                                                                                                            DbType.String);
                aParam[7] = aDbCon.GetINParameter("@product_ID", productid.ToString().Trim(),
                                                                                                                                                            DbType.String);
                aParam[8] = aDbCon.GetINParameter("@scheme_code", schemecode.ToString().Trim(),
                                                                                                                                                            DbType.String);
                return aDbCon.GetDataTableFromStProc("GetTagInfoFromDB_ShowAllTag", aParam);
            }

            catch (Exception Ex)
            {
                // Unlike the public methods above, failures here are wrapped in
                // PelroRioServiceException instead of being rethrown as caught.
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                aDbCon = null;
            }
        }
        #endregion

        /// <summary>
        /// method to populate the Column names Combo box with respect 
        /// to the selected table name
        /// </summary>
        #region FillColumnComboBoxDB
        internal DataTable FillColumnComboBoxDB(string tableName)
        {
            // Reads column names from the DCD database's INFORMATION_SCHEMA, even though the
            // accessor is opened on the common database. TABLE_NAME is matched with LIKE, so a
            // name without wildcards acts as an equality test, while % or _ in the argument widen
            // the match. Columns from every schema's table of that name are returned together.
            StringBuilder astrbldr = new StringBuilder();
            try
            {
                IFINIQDBAccess aDbCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                astrbldr.Append(" ");
                astrbldr.Append(" SELECT COLUMN_NAME FROM " + PELRORIO_DBN.Instance().DCDDBName +  ".INFORMATION_SCHEMA.COLUMNS WITH(NOLOCK) ");
                astrbldr.Append(" WHERE TABLE_NAME LIKE @tableName ");
                astrbldr.Append(" ORDER BY COLUMN_NAME ASC ");
                return aDbCon.GetDataTable(astrbldr.ToString(), new IDbDataParameter[] { aDbCon.GetINParameter("@tableName", tableName ?? string.Empty, DbType.String) });
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                astrbldr = null;
            }
        }
        #endregion

        internal DataTable GetDatatableFromSelectQuery(string SelectQuerry)
        {
            //Get the DataTable From Select Query from the databse
            try
            {
               // Runs the caller's statement text exactly as given on the common-database
               // accessor; nothing is parameterised here.
               return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SelectQuerry);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }


        /// <summary>
        /// method to get the column names of the selected table
        /// in the selected database
        /// </summary>
        #region GetDbTableColumnName
        internal DataTable GetDbTableColumnName(string DBName, string TableName)
        {
            // Works like GetColumnName but without a schema filter. After USE, the column names of
            // every same-named table in that database are returned together, sorted by name. Nulls
            // are sent as empty strings.
            StringBuilder aStrb1 = new StringBuilder();
            try
            {
                IFINIQDBAccess aDbCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                aStrb1.Append(" ");
                aStrb1.Append(" USE " + QuoteName(DBName) + " ");
                aStrb1.Append(" SELECT COLUMN_NAME FROM  ");
                aStrb1.Append(" INFORMATION_SCHEMA.COLUMNS ");
                aStrb1.Append(" WHERE ");
                aStrb1.Append(" TABLE_CATALOG= @DBName ");
                aStrb1.Append(" AND ");
                aStrb1.Append(" TABLE_NAME=@TableName ");
                aStrb1.Append(" ORDER BY COLUMN_NAME ");
                IDbDataParameter[] aParam = new IDbDataParameter[2];
                aParam[0] = aDbCon.GetINParameter("@DBName", DBName ?? string.Empty, DbType.String);
                aParam[1] = aDbCon.GetINParameter("@TableName", TableName ?? string.Empty, DbType.String);
                return aDbCon.GetDataTable(aStrb1.ToString(), aParam);
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                aStrb1 = null;
            }
        }
        #endregion

        /// <summary>
        /// Method to validate is a UDFTag already exist with the given
        /// tag type and Tag format
        /// </summary>
        #region CheckDuplicateUDFTagDB
        internal bool CheckDuplicateUDFTagDB(string TagType, string TagFormat)
        {
            // Reports whether any UDF tag has a type and format matching the arguments under LIKE,
            // so % or _ in them act as wildcards; without wildcards it is an equality test. Nulls
            // become empty strings.
            StringBuilder aStrb = new StringBuilder();

            try
            {
                IFINIQDBAccess aDbCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                aStrb.Append(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_UDF_TAGS");
                aStrb.Append(" WHERE DUT_TAG_TYPE LIKE @TagType");
                aStrb.Append(" AND DUT_TAG_FORMAT LIKE @TagFormat");
                IDbDataParameter[] aParam = new IDbDataParameter[2];
                aParam[0] = aDbCon.GetINParameter("@TagType", TagType ?? string.Empty, DbType.String);
                aParam[1] = aDbCon.GetINParameter("@TagFormat", TagFormat ?? string.Empty, DbType.String);
                if (aDbCon.GetDataTable(aStrb.ToString(), aParam).Rows.Count > 0)
                { return true; }
                else { return false; }
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
        #endregion

        /// <summary>
        /// Method to check if there is a Duplicate Tag value
        /// against a table in the selected database
        /// </summary>
        #region CheckDuplicateTagValue
        internal bool CheckDuplicateTagValue(string ColumnName, string DBTagFormat, string SelectedTable,
                                                    string DBName)
        {
            try
            {
                // Reports whether a tag with the given value already exists on an alias of the
                // given table and database. SQL upper-cases the stored tag value and database
                // name, but the arguments are only trimmed, so under a case-sensitive collation
                // they must already be upper case to match. For example, "ACCT_NO" matches a
                // stored "acct_no". Null arguments throw at Trim.
                IFINIQDBAccess aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                bool Result;
                StringBuilder strbldr = new StringBuilder();
                strbldr.Append("SELECT DTA.ALIAS_ID AS TAG_VALUE ");
                strbldr.Append("FROM  " + PELRORIO_DBN.Instance().CommonDBName +  "..DOCGEN_TABLE_ALIAS DTA WITH (NOLOCK) ");
                strbldr.Append(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TAG_INFO DTI WITH (NOLOCK) ");
                strbldr.Append(" ON DTA.ALIAS_ID = DTI.DTI_ALIAS_id ");
                strbldr.Append("WHERE  ");
                strbldr.Append(" DTA.TABLE_NAME = @SelectedTable");
                strbldr.Append(" and Upper(DTI.DTI_TAG_VALUE) = @ColumnName");
                strbldr.Append(" and Upper(DTA.DATABASE_NAME) = @DBName");
                IDbDataParameter[] aParam = new IDbDataParameter[3];
                aParam[0] = aDBCon.GetINParameter("@SelectedTable", SelectedTable.Trim(), DbType.String);
                aParam[1] = aDBCon.GetINParameter("@ColumnName", ColumnName.Trim(), DbType.String);
                aParam[2] = aDBCon.GetINParameter("@DBName", DBName.Trim(), DbType.String);
                if (aDBCon.GetDataTable(strbldr.ToString(), aParam).Rows.Count > 0)
                { Result = true; }
                else
                { Result = false; }
                return Result;
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            { }
        }
        #endregion

        /// <summary>
        /// Method to save New Tags in the database
        /// this method has been  created to avoid exucution
        /// of a select query for every column name in the grid
        /// </summary>
        #region SaveTagInfoInDB
        internal bool SaveTagInfoInDB(string InsertQuery)
        {
            try
            {
                // Executes the caller-built statement text as given and returns ExecuteSQL's
                // success flag; no row count is checked.
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).ExecuteSQL(InsertQuery))
                { return true; }
                else
                { return false; }
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            { }
        }
        #endregion


        /// <summary>
        /// method to get all the event names 
        /// present in the database
        /// </summary>
        #region GetEventNamesFromDB
        internal DataTable GetEventNamesFromDB()
        {
            // Returns event names with their IDs and codes, sorted by name.
            // GetShowEvt_MappingEvent runs the same query.
            StringBuilder strbldr = new StringBuilder();
            try
            {
                strbldr.Append(" ");
                strbldr.Append(" SELECT Event_Name,Event_id,Event_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master WITH (NOLOCK) ");
                strbldr.Append(" ORDER BY Event_Name ASC ");
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(strbldr.ToString());
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
        #endregion


        /// <summary>
        /// method to fill a combo box with the names of tables
        /// related to processing status
        /// </summary>
        #region FillProcessingStatusTablesFromDB
        internal DataTable FillProcessingStatusTablesFromDB()
        {
            // The pattern keeps table names that end in PROCESSING_STATUS, for example
            // TRADE_PROCESSING_STATUS. The '_' in the pattern is LIKE's single-character wildcard,
            // so any one character is accepted in that position. DISTINCT turns one row per column
            // into one row per table.
            StringBuilder strbldr = new StringBuilder();
            try
            {
                strbldr.Append("  ");
                strbldr.Append(" SELECT  distinct(TABLE_NAME) AS 'Table_Name' FROM " + PELRORIO_DBN.Instance().DCDDBName +  ".INFORMATION_SCHEMA.COLUMNS WITH(NOLOCK) ");
                strbldr.Append(" WHERE TABLE_NAME LIKE '%PROCESSING_STATUS' ");
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(strbldr.ToString());
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
        #endregion

        /// <summary>
        /// Method the get the column names associated to a particular
        /// Event
        /// </summary>
        #region GetEventColumnMappingDB
        internal DataTable GetEventColumnMappingDB(int Event_ID)
        {
            // Event_ID is an int, so its decimal text is appended directly; 12 gives WHERE
            // EVENT_Name= 12, and only digits and a minus sign can appear. The value is compared
            // against the EVENT_Name column.
            StringBuilder strbldr = new StringBuilder();
            try
            {
                strbldr.Append(" ");
                strbldr.Append("SELECT COLUMN_NAME FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_BATCH_MAPPING");
                strbldr.Append(" WHERE EVENT_Name= " + Event_ID.ToString());
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(strbldr.ToString());
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
        #endregion

        /// <summary>
        /// method to populate the combo box with Column names in
        /// Email_Traffic_monitor table
        /// </summary>
        #region FillEmailColumnComboBoxDB
        internal DataTable FillEmailColumnComboBoxDB()
        {
            // Reads the column names of Email_Traffic_Monitor in the common database. LIKE with no
            // wildcard characters acts as an equality test here, and no caller input enters the
            // text.
            string aStrBuilder = string.Empty;
            try
            {
                aStrBuilder = " ";
                aStrBuilder += "SELECT COLUMN_NAME FROM " + PELRORIO_DBN.Instance().CommonDBName +  ".INFORMATION_SCHEMA.COLUMNS with(nolock) ";
                aStrBuilder += " WHERE TABLE_NAME LIKE 'Email_Traffic_Monitor' ";
                aStrBuilder += " ORDER BY COLUMN_NAME ASC ";
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(aStrBuilder);
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
        #endregion


        /// <summary>
        /// method to delete the column mapping 
        /// against the selected event in the database
        /// </summary>
        #region DeleteEventMapping
        internal bool DeleteEventMapping(int EventID)
        {
            // Deletes the DOCGEN_BATCH_MAPPING rows whose EVENT_Name matches the event ID text.
            // The ID is quoted, so 7 gives LIKE '7', which matches only '7' because it holds no
            // wildcard. Returns ExecuteSQL's success flag.
            StringBuilder strbldr = new StringBuilder();
            try
            {
                IFINIQDBAccess aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strbldr.Append(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_BATCH_MAPPING ");
                strbldr.Append(" WHERE EVENT_Name LIKE '" + EventID.ToString() + "'");
                return aDBCon.ExecuteSQL(strbldr.ToString());
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            { }
        }
        #endregion

        /// <summary>
        /// method to fill the combo box with event names present 
        /// in the database
        /// </summary>
        internal DataTable GetShowEvt_MappingEvent()
        {
            try
            {
               IFINIQDBAccess aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               StringBuilder strbldr = new StringBuilder();
               strbldr.AppendLine("select Event_Name,Event_id,Event_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master WITH (NOLOCK) ORDER BY Event_Name ASc");
               return aDBCon.GetDataTable(strbldr.ToString());
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
            }
        }


        /// <summary>
        /// method to fill the combo box with the languages in the database
        /// </summary>
        #region GetShowEvt_MappingLanguage
        internal DataTable GetShowEvt_MappingLanguage()
        {
            try
            {
                // Returns every language ID and name from Language_Master, unsorted.
                IFINIQDBAccess aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strbldr = new StringBuilder();
                strbldr.AppendLine("SELECT Language_Id,Language_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Language_Master with (nolock)");
                return aDBCon.GetDataTable(strbldr.ToString());
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
            }
        }
        #endregion


        /// <summary>
        /// method to fill the combo box with the products from the database
        /// </summary>
        internal DataTable GetShowEvt_MappingProduct()
        {
            try
            {
                // Returns every product ID and name from Product_Class, unsorted.
                IFINIQDBAccess aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strbldr = new StringBuilder();
                strbldr.AppendLine("SELECT Product_Id,Product_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class with (nolock)");
                return aDBCon.GetDataTable(strbldr.ToString());
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// this method is used to Save the updated event mappings based on the changes done 
        /// in the grid
        /// </summary>
        internal bool InsertDocgen_table_Mapping(Dictionary<string, string> ColumnValueMap, string InsertTable)
        {
            try
            {
                bool aResult;
                IFINIQDBAccess aDBCon;
                // Builds one INSERT for the given table. Each dictionary key becomes a column
                // name, and each value a parameter named @Value0, @Value1 and so on. Keys and the
                // table name are spliced in as text; values are parameterised, with nulls sent as
                // empty strings. Both loops walk the same unmodified dictionary, so column and
                // value positions line up.
                aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strbldr = new StringBuilder();
                List<IDbDataParameter> aValueParams = new List<IDbDataParameter>();
                KeyValuePair<string, string> kvpair = new KeyValuePair<string, string>();
                strbldr.AppendLine("INSERT INTO ");
                strbldr.AppendLine(InsertTable);
                strbldr.AppendLine(" WITH (ROWLOCK) ");
                strbldr.AppendLine(" ( ");
                foreach (KeyValuePair<string, string> item in ColumnValueMap)
                {
                    kvpair = item;
                    strbldr.AppendLine(kvpair.Key + ",");
                }
                // Cuts from the last comma to the end of the text, removing the trailing comma and
                // the line break after it. With keys A and B the list ends "A," line break "B,"
                // line break, and after the cut it ends with "B". An empty dictionary leaves no
                // comma, so LastIndexOf returns -1, Remove throws, and the error surfaces as
                // PelroRioServiceException.
                strbldr.Remove(strbldr.ToString().LastIndexOf(","), strbldr.Length - (strbldr.ToString().LastIndexOf(",")));
                strbldr.AppendLine(" ) ");
                strbldr.AppendLine(" VALUES ( ");
                foreach (KeyValuePair<string, string> item in ColumnValueMap)
                {
                    kvpair = item;
                    // Parameter names come from the list's running count, so the first value is
                    // @Value0 and the third is @Value2.
                    string aParamName = "@Value" + aValueParams.Count;
                    strbldr.AppendLine(aParamName + ",");
                    aValueParams.Add(new SqlParameter(aParamName, kvpair.Value ?? string.Empty));
                }
                strbldr.Remove(strbldr.ToString().LastIndexOf(","), strbldr.Length - (strbldr.ToString().LastIndexOf(",")));
                strbldr.AppendLine(" ) ");
                if (aDBCon.ExecuteSQL(strbldr.ToString(), aValueParams.ToArray()))
                {
                    aResult = true;
                }
                else
                {
                    aResult = false;
                }
                return aResult;
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// method to fillthe details of the Email maintenance grid
        /// </summary>
        #region GetShowEvt_MappingFillGrid
        internal DataTable GetShowEvt_MappingFillGrid(string ProductID, string EventID, string LanguageID, string TemplateID)
        {
            IFINIQDBAccess aDbCon;
            try
            {
                // The four IDs are trimmed and passed as strings to USP_ShowEventMappingGrid. A
                // null ID throws at ToString and is wrapped.
                aDbCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] aDBParameters = new IDbDataParameter[4];
                aDBParameters[0] = aDbCon.GetINParameter("@ProductID", ProductID.ToString().Trim(), DbType.String);
                aDBParameters[1] = aDbCon.GetINParameter("@EventID", EventID.ToString().Trim(), DbType.String);
                aDBParameters[2] = aDbCon.GetINParameter("@LanguageID", LanguageID.ToString().Trim(), DbType.String);
                aDBParameters[3] = aDbCon.GetINParameter("@templateID", TemplateID.ToString().Trim(), DbType.String);
                return aDbCon.GetDataTableFromStProc("USP_ShowEventMappingGrid", aDBParameters);
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                aDbCon = null;
            }
        }
        #endregion


        /// <summary>
        /// method to populate the email template drop down
        /// </summary>
        internal DataTable GetShowEvt_MappingTemplate()
        {
            try
            {
                // Returns every template ID and code from Template_Master, unsorted.
                IFINIQDBAccess aDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strbldr = new StringBuilder();
                strbldr.AppendLine("SELECT Template_id, Template_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master with (nolock)");
                return aDBCon.GetDataTable(strbldr.ToString());
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// method to get the tablenames based on the selected database and the user
        /// from the DTA table
        /// </summary>
        #region GetDBTableNameDTA
        internal DataTable GetDBTableNameDTA(string DbName, string DBUser)
        {
            // Passes the common database name, the chosen database and the user, both trimmed, to
            // USP_GetTablesFromDTA and returns its result set.
            IFINIQDBAccess aDbCon;
            try
            {
                aDbCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] aParam = new IDbDataParameter[3];
                aParam[0] = aDbCon.GetINParameter("@CommonDataBaseName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                aParam[1] = aDbCon.GetINParameter("@DBName", DbName.ToString().Trim(), DbType.String);
                aParam[2] = aDbCon.GetINParameter("@DBUser", DBUser.ToString().Trim(), DbType.String);

                return aDbCon.GetDataTableFromStProc("USP_GetTablesFromDTA", aParam);
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                aDbCon = null;
            }
        }
        #endregion

        /// <summary>
        /// method to get the user from the database
        /// </summary>
        #region GetDB_User
        internal DataTable GetDB_User(string dbName)
        {
            // Passes the trimmed database name to USP_GetDB_User and returns its result set; a
            // null name throws at ToString and is wrapped.
            IFINIQDBAccess aDbCon;
            try
            {
                aDbCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] aParam = new IDbDataParameter[1];
                aParam[0] = aDbCon.GetINParameter("@dbName", dbName.ToString().Trim(), DbType.String);
                return aDbCon.GetDataTableFromStProc("USP_GetDB_User", aParam);
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                aDbCon = null;
            }
        }
        #endregion

        /// <summary>
        /// method to delete the selected table aliases from the database
        /// </summary>
        #region DeleteFromDocgen_table_Alias
        internal bool DeleteFromDocgen_table_Alias(string Alias_id)
        {
            try
            {
                // Deletes alias rows whose alias_id is in a comma-separated list. Unlike
                // DeleteTableAlias, it does not first remove the DOCGEN_TAG_INFO rows for those
                // aliases. The result is ExecuteSQL's flag, with no row count.
                StringBuilder aStrBuilder = new StringBuilder();
                aStrBuilder.Append("delete from " + PELRORIO_DBN.Instance().CommonDBName +  "..DOCGEN_TABLE_ALIAS where alias_id in(select * from dbo.ToList(@alias_id,','))");
                IFINIQDBAccess aDbCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] aDbParam = new IDbDataParameter[1];
                aDbParam[0] = new SqlParameter("@alias_id", Alias_id);
                if (aDbCon.ExecuteSQL(aStrBuilder.ToString(), aDbParam))
                { return true; }
                else
                { return false; }
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            { }
        }
        #endregion

        /// <summary>
        /// method to Check if there is a Duplicate Tag with the same
        /// Table Nmae inserted
        /// </summary>
        #region CheckDuplicateTagInsertDocgen_table_Alias
        internal bool CheckDuplicateTagInsertDocgen_table_Alias(DocgenTableAliasDTO[] arrayobj, string DBFlag)
        {
            StringBuilder aStrBuilder;
            IFINIQDBAccess aDbCon;
            try
            {
                // Converts the DTO array to a DataTable and checks only the first row's Table_Name
                // against DOCGEN_TABLE_ALIAS, in any database and schema. Later rows in the array
                // are not checked.
                DataTable aDtAlias = new DataTable("Dummy");
                aDtAlias = arrayobj.ToDataTable<DocgenTableAliasDTO>();

                aDbCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                aStrBuilder = new StringBuilder();
                aStrBuilder.Append("select Table_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TABLE_ALIAS with(NOLOCK) where Table_Name=@Table_Name");
                IDbDataParameter[] aParam = new IDbDataParameter[1];
                aParam[0] = aDbCon.GetINParameter("@Table_Name", aDtAlias.Rows[0]["Table_Name"].ToString(), DbType.String);
                if (aDbCon.GetDataTable(aStrBuilder.ToString(), aParam).Rows.Count > 0)
                { return true; }
                else { return false; }
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                aDbCon = null;
            }
        }
        #endregion


        /// <summary>
        /// method to insert new table aliases to the db
        /// </summary>
        #region InsertDocgen_table_Alias
        internal bool InsertDocgen_table_Alias(DocgenTableAliasDTO[] arrayobj, string DBFlag)
        {
            try
            {
                // Sends the whole DTO array as one DataTable to Usp_SaveDocgenTableAlias.
                // SqlClient passes a DataTable value as a table-valued parameter, so its columns
                // must line up with the procedure's table type. DBFlag goes along as @DBFlags.
                DataTable aDtAlias = new DataTable("Dummy");
                aDtAlias = arrayobj.ToDataTable<DocgenTableAliasDTO>();
                IFINIQDBAccess aDbCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = new SqlParameter("@DtoDOCGEN_TABLE_ALIAS", aDtAlias);
                parameters[1] = new SqlParameter("@DBFlags", DBFlag);
                if (aDbCon.ExecuteStoredProc("Usp_SaveDocgenTableAlias", parameters))
                { return true; }
                else
                { return false; }
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
            }
        }
        #endregion

        /// <summary>
        /// method to get the database list from the config file in the App server hosting the Tag library service
        /// </summary>
        #region GetDBNameFromINI  
        internal DataTable GetDBNameFromINI()
        {
            // Builds a one-column DBName table from the configured database names in a fixed
            // order: DCD, customer, definition, common, rates, collateral. Empty names are
            // skipped, and a null name throws at ToString. A new row is created after each Add
            // because a DataRow can be added to a table only once. AcceptChanges marks the added
            // rows Unchanged, so the table has no pending changes.
            DataTable dbName = new DataTable("Dummy");
            try
            {
                dbName.Columns.Add("DBName", Type.GetType("System.String"));
                DataRow dr = dbName.NewRow();

                if (PELRORIO_DBN.Instance().DCDDBName.ToString() != "")
                {
                    dr["DBName"] = PELRORIO_DBN.Instance().DCDDBName.ToString();
                    dbName.Rows.Add(dr);
                    dr = dbName.NewRow();
                }
                if (PELRORIO_DBN.Instance().CustomerDbName.ToString() != "")
                {
                    dr["DBName"] = PELRORIO_DBN.Instance().CustomerDbName.ToString();
                    dbName.Rows.Add(dr);
                    dr = dbName.NewRow();
                }
                if (PELRORIO_DBN.Instance().DefinitionDBName.ToString() != "")
                {
                    dr["DBName"] = PELRORIO_DBN.Instance().DefinitionDBName.ToString();
                    dbName.Rows.Add(dr);
                    dr = dbName.NewRow();
                }
                if (PELRORIO_DBN.Instance().CommonDBName.ToString() != "")
                {
                    dr["DBName"] = PELRORIO_DBN.Instance().CommonDBName.ToString();
                    dbName.Rows.Add(dr);
                    dr = dbName.NewRow();
                }
                if (PELRORIO_DBN.Instance().RatesDBName.ToString() != "")
                {
                    dr["DBName"] = PELRORIO_DBN.Instance().RatesDBName.ToString();
                    dbName.Rows.Add(dr);
                    dr = dbName.NewRow();
                }
                if (PELRORIO_DBN.Instance().CollateralDBName.ToString() != "")
                {
                    dr["DBName"] = PELRORIO_DBN.Instance().CollateralDBName.ToString();
                    dbName.Rows.Add(dr);
                }
                dbName.AcceptChanges();
                return dbName;
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
        #endregion

        /// <summary>
        /// method to fill the tags grid in the Tag+ maintenance in the 
        /// show all tags tab
        /// </summary>
        #region GetDocgen_table_Alias
        internal DataTable GetDocgen_table_Alias()
        {
            try
            {
                // Calls USP_GetDocGen_Table_Alias, passing null for the parameter array, and
                // returns its result set.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).
                    GetDataTableFromStProc("USP_GetDocGen_Table_Alias", null);
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            { }
        }
        #endregion

        /// <summary>
        /// Method to delete the mapping based on the selected event
        /// in the grid
        /// </summary>
        #region DeleteFromShowEventMapping
        internal bool DeleteFromShowEventMapping(string Alias_id)
        {
            try
            {
                // The Alias_id argument is matched against TDP_ID in TEMPLATE_DOCUMENT_MAP, so it
                // removes template-document mappings, not table aliases.
                StringBuilder aStrBuilder = new StringBuilder();
                IDbDataParameter[] aDbParam = new IDbDataParameter[1];
                aDbParam[0] = new SqlParameter("@Alias_id", Alias_id);
                IFINIQDBAccess aDbCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                aStrBuilder.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..TEMPLATE_DOCUMENT_MAP WHERE TDP_ID IN (select * from dbo.ToList(@Alias_id,','))");
                if (aDbCon.ExecuteSQL(aStrBuilder.ToString(), aDbParam))
                { return true; }
                else
                { return false; }
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
            }
        }
        #endregion
        public DataTable DB_GetSchemeDetails()
        {
            // Returns scheme codes and names from Scheme_Codes, sorted by name.
            StringBuilder aStrbuilder = new StringBuilder();
            try
            {
                IFINIQDBAccess aDbCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] aparameters = new IDbDataParameter[2];

                aStrbuilder.AppendLine("SELECT Scheme_Code, Scheme_Name");
                aStrbuilder.AppendLine("FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes WITH(nolock) Order By Scheme_Name");

                return aDbCon.GetDataTable(aStrbuilder.ToString(), aparameters);
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                aStrbuilder = null;
            }
        }
        public DataTable DB_GetSchemeDetailsFor(string product_id)
        {
            StringBuilder aStrbuilder;
            try
            {

                // Returns the active schemes of one product. Scheme_Codes.Misc2 holds the product
                // ID and is joined to Product_Class, and only rows with Active_YN = 'Y' are kept.
                // DISTINCT removes repeats of the whole selected row.
                aStrbuilder = new StringBuilder();
                IFINIQDBAccess aDbCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] aparameters = new IDbDataParameter[2];
                aStrbuilder.AppendLine("SELECT DISTINCT Scheme_Alias,Scheme_Code,Scheme_Name ,Product_Name,Product_Id,Product_Code,PC_Misc1,Strategy_Prefix,SC.Misc5 as Misc5,SC.Misc2 as Misc2,WM_YN,WM_ActiveYN ");
                aStrbuilder.AppendLine("FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH(NOLOCK)");
                aStrbuilder.AppendLine("inner join   " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC  WITH(NOLOCK)");
                aStrbuilder.AppendLine("on SC.Misc2=PC.Product_Id ");
                aStrbuilder.AppendLine("where Active_YN='Y' ");
                aStrbuilder.AppendLine("and SC.Misc2=@product_id");
                aStrbuilder.AppendLine("order by Scheme_Name ");
                aparameters[0] = aDbCon.GetINParameter("@product_id", product_id ?? string.Empty, DbType.String);

                return aDbCon.GetDataTable(aStrbuilder.ToString(), aparameters);
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                aStrbuilder = null;
            }
        }

        public DataTable DB_GetAllDetailsincbo(string strproduct, string strscheme)
        {
            StringBuilder aStrbuilder;
            try
            {
                // Lists product, scheme and template combinations. Product_Class joins
                // Scheme_Codes on Misc2, then Scheme_Template links schemes to Template_Master, so
                // only combinations present in all four tables appear.
                aStrbuilder = new StringBuilder();
                IFINIQDBAccess aDbCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] aparameters = new IDbDataParameter[2];

                aStrbuilder.AppendLine("SELECT DISTINCT PC.Product_Id,PC.Product_Name,sc.Scheme_Code,sc.Scheme_Name,tm.Template_Id,tm.Template_Name");
                aStrbuilder.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(nolock)");
                aStrbuilder.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC ON pc.Product_Id = sc.Misc2");
                aStrbuilder.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST on st.ST_Scheme_Code=sc.Scheme_Code");
                aStrbuilder.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM on TM.Template_id=st.ST_Template_ID");

               
                // A null strproduct is not equal to string.Empty, so it still adds the WHERE, and
                // the ?? below sends it as "".
                if (strproduct != string.Empty)
                {
                    aStrbuilder.AppendLine("WHERE pc.Product_Id = @strproduct");
                }

                // This line starts with AND whether or not the WHERE above was added. With no
                // product but a scheme, it follows the last JOIN's ON clause and becomes part of
                // it, which for an inner join keeps the same rows a WHERE would. For ("P1", "S9")
                // the query filters on both product and scheme.
                if (strscheme != string.Empty)
                {
                    aStrbuilder.AppendLine("AND sc.Scheme_Code = @strscheme");
                }

                aStrbuilder.AppendLine("order by tm.Template_Name ");
                aparameters[0] = aDbCon.GetINParameter("@strproduct", strproduct ?? string.Empty, DbType.String);
                aparameters[1] = aDbCon.GetINParameter("@strscheme", strscheme ?? string.Empty, DbType.String);

                return aDbCon.GetDataTable(aStrbuilder.ToString(), aparameters);
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                aStrbuilder = null;
            }
        }

        public DataTable DB_GetTemplateDetails()
        {
            StringBuilder aStrbuilder;
            try
            {
                // Returns every template ID and name, sorted by name; DB_GetTemplateDetailsFor
                // narrows the same list to one scheme.
                aStrbuilder = new StringBuilder();
                IFINIQDBAccess aDbCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] aparameters = new IDbDataParameter[2];
                aStrbuilder.AppendLine("SELECT Template_Id, Template_Name");
                aStrbuilder.AppendLine("FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH(nolock) Order By Template_Name");

                return aDbCon.GetDataTable(aStrbuilder.ToString(), aparameters);
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                aStrbuilder = null;
            }
        }

        public DataTable DB_GetTemplateDetailsFor(string Scheme_Code)
        {
            StringBuilder aStrbuilder;
            IFINIQDBAccess aDbCon;
            try
            {
                // Only templates linked to the scheme in Scheme_Template are returned. IN accepts
                // any number of links, and a scheme with no links returns an empty table.
                aStrbuilder = new StringBuilder();
                aDbCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] aparameters = new IDbDataParameter[2];
                aStrbuilder.AppendLine("SELECT Template_Id, Template_Name");
                aStrbuilder.AppendLine("FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH(nolock)");
                aStrbuilder.AppendLine("Where Template_Id In (Select ST_Template_ID From " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template Where ST_Scheme_Code = @Scheme_Code)");
                aStrbuilder.AppendLine("Order By Template_Name");
                aparameters[0] = aDbCon.GetINParameter("@Scheme_Code", Scheme_Code ?? string.Empty, DbType.String);

                return aDbCon.GetDataTable(aStrbuilder.ToString(), aparameters);
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                aStrbuilder = null;
                aDbCon = null;
            }
        }

        public DataTable DB_GetProductDetails()
        {
            StringBuilder aStrbuilder;
            try
            {
                // Returns every product ID and name from Product_Class, sorted by name.
                aStrbuilder = new StringBuilder();
                IFINIQDBAccess aDbCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] aparameters = new IDbDataParameter[2];
                aStrbuilder.AppendLine("SELECT Product_Id, Product_Name");
                aStrbuilder.AppendLine("FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH(nolock) Order By Product_Name");

                return aDbCon.GetDataTable(aStrbuilder.ToString(), aparameters);
            }

            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                aStrbuilder = null;
            }
        }

        public DataTable GetCustodian()
        {
            StringBuilder aStrbuilder;
            try
            {
                // Returns custodian IDs and names from custodian_master, sorted by name.
                // Exceptions are rethrown as caught.
                aStrbuilder = new StringBuilder();
                aStrbuilder.AppendLine("select CM_ID,CM_Custodian_Name");
                aStrbuilder.AppendLine(" FROM");
                aStrbuilder.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..custodian_master WITH (NOLOCK) order by CM_Custodian_Name Asc ");

                OLogger.LogDebugMessage("Function :GetCustodian : " + aStrbuilder.ToString());

                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).
                    GetDataTable(aStrbuilder.ToString());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
            }
        }

        public DataTable DB_GetSwiftType()
        {
            StringBuilder aStrbuilder;
            try
            {
                // Returns SWIFT message types from common_data, limited to rows with data_type
                // 'SWIFTMESSAGE' and Misc3 'Import'. CommonData_ID is returned as CD_ID and
                // Data_Value as DataValue.
                aStrbuilder = new StringBuilder();
                aStrbuilder.AppendLine("select CommonData_ID as CD_ID , Data_Value as DataValue");
                aStrbuilder.AppendLine(" FROM");
                aStrbuilder.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..common_data WITH (NOLOCK) where data_type='SWIFTMESSAGE' and Misc3='Import' ");

                OLogger.LogDebugMessage("Function :DB_GetSwiftType : " + aStrbuilder.ToString());

                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).
                    GetDataTable(aStrbuilder.ToString());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                aStrbuilder = null;
            }
        }
    }
}
