/*
 * Converts request text into a DataTable in one of two formats. With no file extension, the text
 * is read as a flat sequence of key:'value' pairs separated by "'," and becomes one row, with one
 * column per distinct key. With any non-blank extension, the text is read as an array of flat JSON
 * objects and split with string replaces and a regex. The columns are taken from the first object,
 * and each object becomes one row. Failures are logged when a logger is given and are then
 * rethrown.
 */
using PelroRio.NDLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace PelroRio.Services.Interface.Common.Extension
{
    internal static class DataTableExtensionMethod
    {
        /// <summary>
        /// Matches a comma only when an even number of unescaped double quotes follows it up to the
        /// end of the input, meaning the comma lies outside a quoted value. In "a":"x,y","b":1 only
        /// the comma before "b" matches.
        /// </summary>
        private const string FieldSeparatorPattern = @",(?=(?:(?:[^""\\]|\\.)*""(?:[^""\\]|\\.)*"")*(?:[^""\\]|\\.)*$)";

        internal static DataTable ToDataTable(this string requestcontent, Logger logger = null, string fileExtension = "")
        {
            DataTable dtdataTable = new DataTable();
            try
            {
                // Any non-blank extension chooses the JSON path, whatever its value.
                if (!String.IsNullOrWhiteSpace(fileExtension))
                {
                    return JsonToDataTable(requestcontent, logger);
                }
                else
                {
                    if (logger != null)
                    {
                        logger.WriteMethodBeginDebugSymbol();
                    }
                    string strframeString = "";
                    if (String.IsNullOrEmpty(requestcontent))
                    {
                        return new DataTable();
                    }
                    // Characters are collected into a frame until the frame ends in "'," or the
                    // last character is reached. For A:'1',B:'2' the frames are "A:'1'," and
                    // "B:'2'", which become the columns A and B holding the values 1 and 2.
                    for (int i = 0; i < requestcontent.Length; i++)
                    {
                        strframeString += requestcontent[i];
                        if (strframeString.Length >= 2)
                        {
                            if (strframeString.Substring(strframeString.Length - 2, 2) == "'," || i == (requestcontent.Length) - 1)
                            {
                                // Cuts the two closing characters "'," for a separator, or only the
                                // closing quote at end of input; other endings lose the last two
                                // characters.
                                int cutLength = (strframeString.EndsWith("',", StringComparison.Ordinal) || !strframeString.EndsWith("'", StringComparison.Ordinal)) ? 2 : 1;
                                strframeString = strframeString.Substring(0, strframeString.Length - cutLength);
                                string strKey = "";
                                string strValue = "";
                                // Splits on the first ':' only, so a value keeps any further ':';
                                // a frame with no ':' throws on index 1.
                                strKey = strframeString.Split(new[] { ':' }, 2)[0];
                                strValue = strframeString.Split(new[] { ':' }, 2)[1];
                                // A key that is already a column is skipped, so the first value
                                // for a duplicate key is kept.
                                if (!dtdataTable.Columns.Contains(strKey.ToString()))
                                {
                                    dtdataTable.Columns.Add(strKey.ToString());
                                    // The single row is created by the first key, and every later
                                    // key writes into that same row 0.
                                    if (dtdataTable.Rows.Count == 0)
                                    {
                                        DataRow dtrow = dtdataTable.NewRow();
                                        // Only the leading quote is trimmed here, because the cut
                                        // above has already removed the closing one.
                                        dtrow[strKey] = strValue.TrimStart(Convert.ToChar("'")).ToString();
                                        dtdataTable.Rows.Add(dtrow);
                                    }
                                    else
                                    {
                                        dtdataTable.Rows[0][strKey] = strValue.TrimStart(Convert.ToChar("'")).ToString();
                                    }
                                }
                                // The frame is reset so that the next pair starts from the
                                // character after the separator.
                                strframeString = "";
                            }
                        }
                    }
                    return dtdataTable;
                }

            }
            catch (System.Exception ex)
            {
                if (logger != null)
                {
                    logger.LogErrorMessage("Error while ToDataTable " + ex.ToString());
                }
                // The original exception text is wrapped in a new exception's message.
                throw new System.Exception("Error while ToDataTable " + ex.ToString());
            }
            finally
            {
                if (logger != null)
                {
                    logger.WriteMethodEndDebugSymbol();
                }
            }
        }

        private static DataTable JsonToDataTable(string content, Logger logger = null)
        {
            DataTable dt = new DataTable();
            List<string> columnList = new List<string>();

            try
            {
                if (logger != null)
                {
                    logger.WriteMethodBeginDebugSymbol();
                }
                if (string.IsNullOrWhiteSpace(content))
                {
                    return dt;
                }
                // Every '[' and ']' is removed, including any inside values, and objects are split
                // on the exact text "},{". For [{"a":1},{"a":2}] this gives {"a":1 and "a":2}.
                string[] rowsParse = Regex.Split(content.Replace("[", "").Replace("]", ""), "},{");
                foreach (string rowContent in rowsParse)
                {
                    // Fields are split on commas outside double-quoted values.
                    foreach (string key in Regex.Split(rowContent.Replace("{", "").Replace("}", ""), FieldSeparatorPattern))
                    {
                        try
                        {
                            int idx = key.IndexOf(':');
                            // A field with no ':' gives an index of -1, so Substring throws, and
                            // the error reports the field text.
                            string colName = key.Substring(0, idx).Replace("\"", "").Trim();
                            colName = colName.Replace(@"\", "");
                            if (!columnList.Contains(colName))
                            {
                                columnList.Add(colName);
                            }
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(String.Format("Error Parsing Column Name : {0}", key));
                        }
                    }
                    // Only the first object is scanned for column names, so a key that appears
                    // only in later objects gets no column.
                    break;
                }
                foreach (string colName in columnList)
                {
                    dt.Columns.Add(colName);
                }


                foreach (string rowContent in rowsParse)
                {
                    string[] cols = Regex.Split(rowContent.Replace("{", "").Replace("}", ""), FieldSeparatorPattern);
                    DataRow dr = dt.NewRow();

                    foreach (string col in cols)
                    {
                        try
                        {
                            int idx = col.IndexOf(':');
                            string colName = col.Substring(0, idx).Replace("\"", "").Trim();
                            // All double quotes are removed from the value and it is trimmed, so
                            // numbers and strings are both stored as text.
                            string colValue = col.Substring(idx + 1).Replace("\"", "").Trim();
                            colName = colName.Replace(@"\", "");
                            // A field whose name has no column, or that has no ':', throws here
                            // and is dropped by the empty catch, while the rest of the row is
                            // kept.
                            dr[colName] = colValue;
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                    dt.Rows.Add(dr);
                }

                return dt;
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.LogErrorMessage("Error while JsonToDataTable " + ex.ToString());
                }
                throw ex;
            }
            finally
            {
                if (logger != null)
                {
                    logger.WriteMethodEndDebugSymbol();
                }
            }
        }



    }
}
