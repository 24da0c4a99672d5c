/*
 * Extension helpers for ADO.NET rows and tables. Two of them forward row reads to DB_Com_Methods,
 * and one joins a column's values into a delimited string.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;

namespace PelroRio.Services.Interface.Common
{
    internal static class ExtensionMethods
    {
        /// <summary>The row's value of the column, as DB_Com_Methods reads it.</summary>
        internal static string Get_Record_Value(this DataRow dr, string columnName)
        {
            return DB_Com_Methods.Get_Record_Value(dr, columnName);
        }

        /// <summary>
        /// Returns DB_Com_Methods.Get_Bool_Record_Value for the same row and column.
        /// </summary>
        internal static bool Get_Bool_Record_Value(this DataRow dr, string columnName)
        {
            return DB_Com_Methods.Get_Bool_Record_Value(dr, columnName);
        }

        /// <summary>
        /// Joins non-empty strings and Int32/Int64 values of the column in row order, and skips
        /// cells of other types. It throws when the table is null or lacks the column, and returns
        /// "" for zero rows. For rows "A", "", 5 with '|' the result is "A|5".
        /// </summary>
        internal static string GetDelimiterSeparatedValueByColumn(this DataTable dtResult, string columnName, char delimiter)
        {
            string sResult = "";
            try
            {
                if (dtResult != null && dtResult.Columns.Contains(columnName))
                {
                    if (dtResult.Rows.Count > 0)
                    {
                        foreach (DataRow coldr in dtResult.Rows)
                        {
                            // The switch goes by runtime type name, so DBNull cells and types such
                            // as decimal or DateTime match no case and are left out.
                            switch (coldr[columnName].GetType().Name)
                            {
                                case "String":
                                    if (!string.IsNullOrEmpty(Convert.ToString(coldr[columnName])))
                                    {
                                        // The requested delimiter is prepended here, and the trims
                                        // below remove the leading one.
                                        sResult = sResult + delimiter + coldr[columnName].ToString();
                                    }
                                    break;
                                case "Number":
                                case "Int32":
                                case "Int64":
                                    sResult = sResult + delimiter + coldr[columnName].ToString();
                                    break;
                            }
                        }

                        sResult = sResult.TrimStart(delimiter).TrimEnd(delimiter);
                    }
                    else
                    {
                        sResult = "";
                    }
                }
                else
                {
                    throw new Exception(string.Format("Column {0} does not exist in datatable.", columnName));
                }
                // Commas are also trimmed from both ends whatever delimiter was used, so a first
                // or last value that starts or ends with a comma loses it.
                return sResult.TrimStart(',').TrimEnd(',');
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
    }
}
