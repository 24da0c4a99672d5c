/*
 * Runs aggregate and lookup queries against the Basket_Array_Entry table in the common database
 * and returns each result as text, a boolean, a list or a DataTable. Methods that take column
 * names first check them against regular expressions. They then build the SQL text in the shared
 * strSQL builder, get an accessor from the database factory into oConn, and run the query. Every
 * finally block sets both fields back to null, so neither carries anything from one call to the
 * next. Most methods return null when a check fails or an exception occurs, while DB_get_IsBlank
 * wraps exceptions in a PelroRioServiceException.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Service.FunctionLibrary
{
    class DB_FunctionLibrary
    {

        /// <summary>
        /// Holds the SQL text of the current call only; each method creates it anew and clears it
        /// in finally.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Holds the database accessor for the current call only; each method fetches it anew and
        /// clears it in finally.
        /// </summary>
        IFINIQDBAccess oConn;

        /// <summary>
        /// Checks that a column name is a plain or bracketed SQL identifier.
        /// </summary>
        private static bool IsSafeIdentifier(string name)
        {
            // Null or empty returns false before the regex runs. The regex accepts a bracketed
            // name with no brackets inside, such as "[Col 1]", or a name that starts with a letter
            // or underscore followed by letters, digits, _, @, # or $, such as "Col1"; "Col 1"
            // fails.
            return !string.IsNullOrEmpty(name)
                && Regex.IsMatch(name, @"^(\[[^\[\]]+\]|[A-Za-z_][A-Za-z0-9_@#$]*)$");
        }

        /// <summary>
        /// Checks that a value is a number or a quoted SQL string literal.
        /// </summary>
        private static bool IsSafeLiteral(string value)
        {
            // Accepts a number with an optional minus sign and decimal part, such as "-12.5" but
            // not "1e3". It also accepts a single-quoted string, optionally prefixed by N, whose
            // inner quotes are doubled: "'it''s'" passes and "'it's'" fails.
            return !string.IsNullOrEmpty(value)
                && Regex.IsMatch(value, @"^(-?\d+(\.\d+)?|N?'([^']|'')*')$");
        }

        /// <summary>
        /// Function to find the Minimum Value for given column name.
        /// </summary>
        internal string DB_Get_Min(string ColName)
        {
            try
            {
                if (!IsSafeIdentifier(ColName))
                {
                    return null;
                }
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] sqlArr = new IDbDataParameter[2];
                // nullif turns empty strings into null and isnull turns nulls into 0, so blank and
                // null cells take part as 0 instead of being skipped; cells '', '5', '3' give 0.
                strSQL.Append("select min(isnull(nullif( ").Append(ColName).AppendLine(",''),0))");
                // The database name comes from PELRORIO_DBN, while the accessor above is fetched
                // with DBN.CommonDBName.
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Basket_Array_Entry");

                // Any exception in this block, including one from ToString on the result, reaches
                // the catch, so null means either a rejected name or a failed query.
                return oConn.ExecuteScalar(strSQL.ToString(), sqlArr, "").ToString();

            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // Runs after the return value has been computed, so clearing the fields does not
                // affect the result.
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Function to find the Maximum Value for given column name.
        /// </summary>
        internal string DB_Get_Max(string ColName)
        {
            try
            {
                if (!IsSafeIdentifier(ColName))
                {
                    return null;
                }
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] sqlArr = new IDbDataParameter[2];
                // Unlike DB_Get_Min, blanks are not mapped to 0 here, and MAX skips nulls.
                strSQL.Append("select max(").Append(ColName).AppendLine(")");
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Basket_Array_Entry");

                return oConn.ExecuteScalar(strSQL.ToString(), sqlArr, "").ToString();
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Function to find the Average Value for given column name.
        /// </summary>
        internal string DB_Get_Avg(string ColName)
        {
            try
            {
                if (!IsSafeIdentifier(ColName))
                {
                    return null;
                }
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] sqlArr = new IDbDataParameter[2];
                // Converting to float keeps integer columns from being averaged with integer
                // arithmetic: cells 1 and 2 give 1.5 rather than 1. A value that cannot convert
                // makes the query fail, and the method returns null.
                strSQL.Append("select avg(convert(float,").Append(ColName).AppendLine("))");
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Basket_Array_Entry");

                return oConn.ExecuteScalar(strSQL.ToString(), sqlArr, "").ToString();
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Function to find the Difference of Maximum and Minimum Value for given column name.
        /// </summary>
        internal string DB_Get_Difference_Min_Max(string ColName)
        {
            try
            {
                if (!IsSafeIdentifier(ColName))
                {
                    return null;
                }
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] sqlArr = new IDbDataParameter[2];
                // Both sides are converted to float before subtracting: max 10 and min 4 give 6.
                // This min skips nulls, unlike DB_Get_Min.
                strSQL.Append("select CONVERT(float,max(").Append(ColName).Append(")) - ")
                    .Append("CONVERT(float, min(").Append(ColName).AppendLine("))");
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Basket_Array_Entry");

                return oConn.ExecuteScalar(strSQL.ToString(), sqlArr, "").ToString();


            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// Function to find the count of records
        /// </summary>
        internal string DB_Get_Count(string ColName)

        {
            try
            {
                if (!IsSafeIdentifier(ColName))
                {
                    return null;
                }
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] sqlArr = new IDbDataParameter[2];
                // count(column) counts non-null values only, so empty strings count and nulls do
                // not: cells null, '' and 7 give 2.
                strSQL.Append("select count(").Append(ColName).AppendLine(")");
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Basket_Array_Entry");

                return oConn.ExecuteScalar(strSQL.ToString(), sqlArr, "").ToString();


            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Function to get Is Blank for records
        /// </summary>
        internal Boolean DB_get_IsBlank(string ColName)

        {
            try
            {
                if (!IsSafeIdentifier(ColName))
                {
                    // A rejected name returns the same false as a column with no blank rows.
                    return false;
                }
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine("select * ");
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Basket_Array_Entry");
                // Matches rows where the column is null or an empty string.
                strSQL.Append(" Where ").Append(ColName).Append(" is null OR ").AppendLine(ColName).Append(" = '' ");

                // All matching rows are loaded only to test whether at least one exists.
                if (oConn.GetDataTable(strSQL.ToString()).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception e)
            {
                // Unlike the other methods here, a failure reaches the caller as a wrapped
                // exception instead of a default value.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(e);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Function to find the Lookup Value for given column name.
        /// </summary>
        internal string DB_Get_Lookup(string ColName1, string ColName2, string Value)
        {
            try
            {
                // Value is appended to the SQL as it stands after "=", so text must arrive with
                // its own quotes, such as "'ABC'", and numbers without them.
                if (!IsSafeIdentifier(ColName1) || !IsSafeIdentifier(ColName2) || !IsSafeLiteral(Value))
                {
                    return null;
                }
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] sqlArr = new IDbDataParameter[2];
                strSQL.Append("Select ").AppendLine(ColName1);
                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Basket_Array_Entry");
                strSQL.Append(" Where ").Append(ColName2).Append(" = ").AppendLine(Value);

                return oConn.ExecuteScalar(strSQL.ToString(), sqlArr, "").ToString();

            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Function to get Summary for data column
        /// </summary>
        internal System.Collections.Generic.List<string> DB_Get_Summary(string ColName)
        {
            try
            {
                if (!IsSafeIdentifier(ColName))
                {
                    return null;
                }
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                System.Collections.Generic.List<string> strlist = new System.Collections.Generic.List<string>();
                string strresult = null;
                int i = 0;
                // Builds one string from every value of the column and returns it as the only
                // element of the list.
                strSQL.Append("Select ").AppendLine(ColName);
                strSQL.Append(" From ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Basket_Array_Entry");
                foreach (DataRow row in oConn.GetDataTable(strSQL.ToString()).Rows)
                {
                    // i counts the rows already added, so a comma goes before every value except
                    // the first. Cells 3, 5 and null give "3,5,".
                    if (i != 0)
                    {
                        strresult = strresult + ",";
                    }
                    strresult = strresult + row[0].ToString();
                    i++;
                }
                // With no rows, strresult stays null and the list holds a single null entry.
                strlist.Add(strresult);
                return strlist;

            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Function to get Datatable Value for all value available in DB
        /// </summary>
        internal System.Data.DataTable DB_GetDataTable()
        {
            try
            {
                // Takes no column name, so there is nothing to check; it returns every row and
                // column, or null on failure.
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("Select *");
                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Basket_Array_Entry");

                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
    }
}
