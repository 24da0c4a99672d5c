/*
 * Reads and writes function-definition rows and scheme and UDF metadata in the common database,
 * and checks for, reads and runs the text of database objects. It does this by building T-SQL
 * strings and passing them to an IFINIQDBAccess accessor. Text values go through SqlText, which
 * doubles single quotes for use inside '...' literals, and numeric keys go through SqlNumber,
 * which throws unless they parse as a long. Each query method puts a fresh accessor and
 * StringBuilder in the two instance fields and sets both to null in its finally block, so calls on
 * one instance must not overlap. Insert and update run in a transaction, and
 * DB_CreateAlterFunctions gets its accessor from GetDBConn, which maps a label to one of five
 * configured databases.
 */
using System;
using System.Text;
using System.Data;
using System.Globalization;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.PelriVo
{
    class DB_FunctionDefinition
    {
        #region Variable Declaration

        /// <summary>
        /// Shared by the query methods: each one replaces it with a new builder at the start and
        /// sets it to null in its finally block.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Current accessor, written by every query method and also by GetDBConn, which returns
        /// whatever it already holds when a label matches nothing.
        /// </summary>
        IFINIQDBAccess oConn;

        #endregion

        #region Methods

        /// <summary>
        /// Turns a value into text for a T-SQL string literal: null becomes empty and each ' is
        /// doubled, so it's becomes it''s and the quote stays inside the literal; callers add the
        /// surrounding quotes themselves.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Replaces only the first match of oldValue as a whole word, ignoring case; oldValue goes
        /// into the pattern unescaped, so callers pass plain letters. With old CREATE and new
        /// ALTER, "create function f" becomes "ALTER function f".
        /// </summary>
        private static string ReplaceFirst(string text, string oldValue, string newValue)
        {
            // The first whole word, in any case: the leading keyword, not a created-by column after it.
            return new System.Text.RegularExpressions.Regex(@"\b" + oldValue + @"\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Replace(text, newValue, 1);
        }

        /// <summary>
        /// Normalises an integer key for unquoted use in a WHERE clause: " 42 " gives 42 and "+7"
        /// gives 7, while "4.2", "1,000", empty text or null throw FormatException, and values past
        /// the long range throw OverflowException.
        /// </summary>
        private static string SqlNumber(object value)
        {
            // Trim is needed because AllowLeadingSign alone rejects surrounding spaces.
            string text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
            return long.Parse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns every column of the function-definition rows for one template; templateID must
        /// be integer text or SqlNumber throws before the query runs.
        /// </summary>
        internal  DataTable DB_Get_FunctionDefinition(string templateID)
        {
            DataTable resultTable = new DataTable();

            try
            {
                // The accessor uses DBN.CommonDBName while the table is qualified with
                // PELRORIO_DBN.Instance().CommonDBName in db..table form, which resolves to the
                // default schema.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                // With (Nolock) reads without shared locks, so rows from transactions not yet
                // committed can appear in the result.
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Function_Definition With (Nolock)");
                strSQL.Append("WHERE UFD_Template_ID=").AppendLine(SqlNumber(templateID));

                return oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                // Runs on both return and throw, so the shared fields are always cleared before
                // the next call.
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns the source text of a database object, or an empty string when OBJECT_ID finds
        /// nothing of that name under dbo in the common database. It runs an existence query and
        /// then sp_helptext on the same accessor.
        /// </summary>
        internal  string DB_Get_FunctionCode(string functionName)
        {
            DataTable resultTable = new DataTable();
            DataTable outTable = new DataTable();

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                // The name is escaped for the N'...' literal, so fn_A is checked as
                // OBJECT_ID(N'<common db>.dbo.fn_A').
                strSQL.Append("IF OBJECT_ID(N'").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.").Append(SqlText(functionName)).AppendLine("') IS NOT NULL ");
                strSQL.AppendLine("Select '1' as exists_info");
                strSQL.AppendLine("Else");
                strSQL.AppendLine("Select '0' as exists_info");
                outTable = oConn.GetDataTable(strSQL.ToString());
                string value = "";

                // The IF/ELSE batch yields one row, so value ends as its '1' or '0'; with no rows
                // value stays empty and the method returns an empty string.
                foreach (DataRow row in outTable.Rows)
                {
                    value = row[0].ToString();

                }
                string result = "";
                if (value == "1")
                {
                    strSQL = new StringBuilder();
                    // sp_helptext gets the bare name, so it resolves it in the database the
                    // accessor is connected to rather than through the dbo path checked above.
                    strSQL.Append("sp_helptext '").Append(SqlText(functionName)).AppendLine("'");

                    // sp_helptext returns the definition as rows of text, joined here in order
                    // with nothing added between them.
                    foreach (DataRow outRow in oConn.GetDataTable(strSQL.ToString()).Rows)
                    {
                        result = result + outRow[0].ToString();

                    }
                    return result;
                }
                return "";
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns ST_Scheme_Code, under the column name shcode, for the Scheme_Template rows of
        /// one template.
        /// </summary>
        internal DataTable DB_GetSchemeCode(string templateID)
        {
            DataTable resultTable = new DataTable();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                strSQL.Append("select ST_Scheme_Code as shcode from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Template With (Nolock)");
                strSQL.Append("WHERE ST_Template_ID = ").AppendLine(SqlNumber(templateID));

                return oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Looks up Scheme_Alias as schName for one scheme code; the code goes in unquoted through
        /// SqlNumber, so it must be integer text.
        /// </summary>
        internal DataTable DB_GetSchemeName(string schemeCode)
        {
            DataTable resultTable = new DataTable();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                strSQL.Append("Select Scheme_Alias as schName from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Codes With (Nolock)");
                strSQL.Append("WHERE Scheme_Code = ").AppendLine(SqlNumber(schemeCode));

                return oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns the Field_Pelrorio_Type of the named field in one template's UDF_Meta_Data; the
        /// field name is matched as a quoted literal and the template ID as a number.
        /// </summary>
        internal DataTable DB_GetDataType(string templateID,string fieldName)
        {
            DataTable resultTable = new DataTable();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                strSQL.Append("Select Field_Pelrorio_Type from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_Meta_Data With (Nolock)");
                strSQL.Append("WHERE Template_ID = ").AppendLine(SqlNumber(templateID));
                // The newline written after the template number and the leading space keep this
                // AND clause apart from the condition before it.
                strSQL.Append(" and Field_Name = '").Append(SqlText(fieldName)).Append("'");
                return oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Same filter as DB_GetDataType, returning Field_Display_Name instead of the type.
        /// </summary>
        internal DataTable DB_GetFieldName(string templateID, string fieldName)
        {
            DataTable resultTable = new DataTable();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                strSQL.Append("Select Field_Display_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_Meta_Data With (Nolock)");
                strSQL.Append("WHERE Template_ID = ").AppendLine(SqlNumber(templateID));
                strSQL.Append(" and Field_Name = '").Append(SqlText(fieldName)).Append("'");
                return oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns all columns of one function definition picked by template and UFD_ID; either key
        /// failing to parse makes SqlNumber throw.
        /// </summary>
        internal DataTable DB_GetudfVal(string templateID,string udfID)
        {
            DataTable resultTable = new DataTable();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Function_Definition With (Nolock)");
                strSQL.Append("WHERE UFD_Template_ID = ").AppendLine(SqlNumber(templateID));
                strSQL.Append(" and UFD_ID = ").AppendLine(SqlNumber(udfID));
                return oConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Inserts one function definition in a transaction and returns ExecuteSQL's success flag.
        /// LoginID fills UFD_Created_By and GETDATE() fills UFD_Created_At; UFD_ID is not in the
        /// column list.
        /// </summary>
        internal bool DB_InsertFunctionDef(FunctionDefinition_Details structDB,string LoginID)
        {

            DataTable resultTable = new DataTable();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            // The transaction begins outside the try, so a failure here or in opening the accessor
            // is thrown without the catch block's rollback.
            oConn.BeginTransaction(OnErrorAction.RollBack);
           

            try
            {

                // The column list and VALUES list are positional, 23 columns against 22 literals
                // plus GETDATE(), so a new column needs a value at the same position in both.
                strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Function_Definition (");
                strSQL.AppendLine("  UFD_Template_Id,UFD_Function_Name, UFD_Scheme_Alias,UFD_Function_Type,UFD_Target_Field, ");
                strSQL.AppendLine("  UFD_Target_Field_Datatype,UFD_Mode,UFD_DB_Name,UFD_Class_Name,UFD_Function_Output_Form, ");
                strSQL.AppendLine("  UFD_Misc1,UFD_Tab_Type,UFD_Tab_Name,UFD_Remote_Acnt_LogIN,UFD_Active_YN,");
                strSQL.AppendLine("  UFD_Cascade_YN,UFD_Execution,UFD_Event, Restrict_WFL_Button, ");
                strSQL.AppendLine("  UFD_CSV_Input, UFD_Function_Prototype, UFD_Created_By, UFD_Created_At )" );
                strSQL.AppendLine(" VALUES(");
                // Every value, the template ID included, is sent as a quoted string literal.
                strSQL.AppendLine("  '" + SqlText(structDB.UFD_Template_Id) + "'" );
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_Function_Name) + "'");
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_Scheme_Alias) + "'" );
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_Function_Type) + "'" );
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_Target_Field) + "'" );
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_Target_Field_Datatype) + "'" );
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_Mode) + "'" );
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_DB_Name) + "' ");
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_Class_Name) + "' ");
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_Function_Output_Form) + "' ");
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_Misc1) + "' ");
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_Tab_Type) + "' ");
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_Tab_Name) + "' ");
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_Remote_Acnt_LogIN) + "'" );
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_Active_YN) + "'" );
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_Cascade_YN) + "'" );
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_Execution) + "'" );
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_Event) + "'");
                strSQL.AppendLine("  ,'" + SqlText(structDB.Restrict_WFL_Button) + "'");
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_CSV_Input) + "' ");
                strSQL.AppendLine("  ,'" + SqlText(structDB.UFD_Function_Prototype) + "' ");
                strSQL.AppendLine("  ,'" + SqlText(LoginID) + "' ");
                strSQL.AppendLine("  ,GETDATE())");

                // A true result returns at once and the commit happens in the finally block.
                if (oConn.ExecuteSQL(strSQL.ToString()))
                {
                    return true;
                }
                 oConn.RollBackTransaction(true);
                return false;

            }
            catch (Exception ex)
            {
                 // Rolling back and then setting oConn to null makes the finally block skip its
                 // commit for a thrown failure.
                 oConn.RollBackTransaction(true);
                oConn = null;
                throw ex;
            }
            finally
            {
                // oConn is still set after either normal return, so both the true and the false
                // path reach this commit call.
                if (oConn != null)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Overwrites 20 columns of one function definition chosen by template ID and UFD_ID, with
        /// the same transaction handling as the insert; UFD_Template_Id and the created-by columns
        /// keep their stored values.
        /// </summary>
        internal bool DB_UpdateFunctionDef(FunctionDefinition_Details structDB, string LoginID)
        {

            DataTable resultTable = new DataTable();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            oConn.BeginTransaction(OnErrorAction.RollBack);


            try
            {

                strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Function_Definition set ");
                strSQL.AppendLine("  UFD_Function_Name = '" + SqlText(structDB.UFD_Function_Name) + "',");
                strSQL.AppendLine("  UFD_Scheme_Alias = '" + SqlText(structDB.UFD_Scheme_Alias) + "'," );
                strSQL.AppendLine("  UFD_Function_Type = '" + SqlText(structDB.UFD_Function_Type) + "'," );
                strSQL.AppendLine("  UFD_Target_Field = '" + SqlText(structDB.UFD_Target_Field) + "'," );
                strSQL.AppendLine("  UFD_Target_Field_Datatype = '" + SqlText(structDB.UFD_Target_Field_Datatype) + "'," );
                strSQL.AppendLine("  UFD_Mode = '" + SqlText(structDB.UFD_Mode) + "'," );
                strSQL.AppendLine("  UFD_DB_Name = '" + SqlText(structDB.UFD_DB_Name) + "',");
                strSQL.AppendLine("  UFD_Class_Name = '" + SqlText(structDB.UFD_Class_Name) + "',");
                strSQL.AppendLine("  UFD_Function_Output_Form = '" + SqlText(structDB.UFD_Function_Output_Form) + "',");
                strSQL.AppendLine("  UFD_Misc1 = '" + SqlText(structDB.UFD_Misc1) + "',");
                strSQL.AppendLine("  UFD_Tab_Type = '" + SqlText(structDB.UFD_Tab_Type) + "',");
                strSQL.AppendLine("  UFD_Tab_Name = '" + SqlText(structDB.UFD_Tab_Name) + "',");
                strSQL.AppendLine("  UFD_Remote_Acnt_LogIN = '" + SqlText(structDB.UFD_Remote_Acnt_LogIN) + "'," );
                strSQL.AppendLine("  UFD_Active_YN = '" + SqlText(structDB.UFD_Active_YN) + "'," );
                strSQL.AppendLine("  UFD_Cascade_YN = '" + SqlText(structDB.UFD_Cascade_YN) + "'," );
                strSQL.AppendLine("  UFD_Execution = '" + SqlText(structDB.UFD_Execution) + "'," );
                strSQL.AppendLine("  UFD_Event = '" + SqlText(structDB.UFD_Event) + "',");
                strSQL.AppendLine("  Restrict_WFL_Button = '" + SqlText(structDB.Restrict_WFL_Button) + "',");
                strSQL.AppendLine("  UFD_CSV_Input = '" + SqlText(structDB.UFD_CSV_Input) + "',");
                // No trailing comma here because the WHERE clause follows on the next line.
                strSQL.AppendLine("  UFD_Function_Prototype = '" + SqlText(structDB.UFD_Function_Prototype) + "'");
                // Both keys pass through SqlNumber inside the try, so a non-integer UFD_ID throws
                // FormatException, which the catch block rolls back and rethrows.
                strSQL.AppendLine(" where UFD_Template_Id = " + SqlNumber(structDB.UFD_Template_Id) + " And UFD_ID = " + SqlNumber(structDB.UFD_ID) );
               
                if (oConn.ExecuteSQL(strSQL.ToString()))
                {
                    return true;
                }
                oConn.RollBackTransaction(true);
                return false;

            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                oConn = null;
                throw ex;
            }
            finally
            {
                if (oConn != null)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns true only when the first row of the existence query holds '1'; an empty result
        /// also gives false. The check matches the first step of DB_Get_FunctionCode.
        /// </summary>
        internal bool DB_checkFunctions(string functionName)
        {
            DataTable resultTable = new DataTable();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();

            try
            {

                strSQL.AppendLine(" IF OBJECT_ID(N'" + PELRORIO_DBN.Instance().CommonDBName + ".dbo." + SqlText(functionName) + "') is not null" );
                strSQL.AppendLine(" select '1' as exists_info ELSE select '0' as exists_info ");
                resultTable = oConn.GetDataTable(strSQL.ToString());
                if (resultTable.Rows.Count > 0)
                {
                    if (resultTable.Rows[0][0].ToString() == "1")
                    {
                        return true;
                       
                    }
                    return false;
                }
                return false;

            }
            catch (Exception ex)
            {
                oConn = null;
                throw ex;
                
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Runs caller-supplied T-SQL, without a transaction, against the database picked by
        /// GetDBConn and returns ExecuteSQL's result. type is compared case-sensitively: "Create"
        /// runs the code as given, "Alter" first turns the first whole-word create into ALTER, and
        /// any other value leaves the builder empty.
        /// </summary>
        internal bool DB_CreateAlterFunctions(string code,string DB_name,string type)
        {

            DataTable resultTable = new DataTable();
            // Called before the try, so a null DB_name throws from ToUpper here; an unknown label
            // can leave oConn null, which then fails at ExecuteSQL.
            oConn = GetDBConn(DB_name);
            strSQL = new StringBuilder();
            

            try
            {
                if (type == "Create")
                {
                    strSQL.AppendLine(code);

                }
                else if (type == "Alter")
                {

                    // Contains is case-sensitive and only picks the branch; ReplaceFirst ignores
                    // case, so each branch rewrites the same first whole-word create. Text with
                    // "Created" but no whole word create passes this check yet stays unchanged.
                    if (code.Contains("CREATE"))
                    {
                        code = ReplaceFirst(code, "CREATE", "ALTER");
                    }
                    else if (code.Contains("Create"))
                    {
                        code = ReplaceFirst(code, "Create", "ALTER"); 

                    }
                    else if (code.Contains("create"))
                    {
                        code = ReplaceFirst(code, "create", "ALTER");
                    }
                    strSQL.AppendLine(code);
                }

                if (oConn.ExecuteSQL(strSQL.ToString()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                oConn = null;
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Maps a label, compared after ToUpper, to an accessor: PELRORIO_COMMON, DEFINITION,
        /// CUSTOMER, DCD and RATES each pick their configured name, so "Rates" gives the
        /// RatesDBName accessor. The result is also stored in oConn.
        /// </summary>
        internal IFINIQDBAccess GetDBConn(string DB_name)
        {
            DB_name = DB_name.ToUpper();
            if (DB_name == "PELRORIO_COMMON")
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            else if (DB_name == "DEFINITION")
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            else if (DB_name == "CUSTOMER")
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
            }
            else if (DB_name == "DCD")
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            }
            else if (DB_name == "RATES")
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }
            return oConn;

        }
        #endregion
    }
}
