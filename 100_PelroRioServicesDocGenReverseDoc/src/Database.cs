/*
 * Reads lookup lists and tag definitions for reverse document generation, writes parsed term-sheet
 * values as a RevDocGen row, and links that row to note records. Every method gets its own
 * accessor from PELRORIO_DB_FACTORY and builds its own SQL text, so no connection or query state
 * is shared between calls; only the logger from the constructor is reused. InsertTermsheetDetails
 * reads the DbColumn and DataType columns that GetTagDetails returns, plus FormattedValue and
 * TagDefinedYN, and reports the new row id that UpdateRevDocGenTable takes as insertedRowId. The
 * two tracking-image lookups choose between the DocGen and common databases from an entity
 * configuration flag. Most methods rethrow or wrap database errors, while the import and id-lookup
 * helpers at the end log them and return a fallback value.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;

namespace PelroRio.Services.DocGen.ReverseDocumentGeneration
{
    /// <summary>
    /// Each instance holds only the two objects given to its constructor, and no method stores a
    /// query result in the object. Methods can therefore be called in any order; any dependency
    /// between calls travels through arguments, such as the insertedRowId passed between the insert
    /// and update methods.
    /// </summary>
    class Database
    {
        Logger logger = null;
        ConfigDataList configDataList = null;

        /// <summary>
        /// Both arguments are stored as given. A null logger would surface only in a method that
        /// writes a message, such as GetTagLibrary, or on an error path that logs.
        /// </summary>
        internal Database(Logger logger, ConfigDataList configDataList)
        {
            this.logger = logger;
            this.configDataList = configDataList;
        }

        /// <summary>
        /// Returns Entity_id and Entity_name for every entity except the five names in the NOT IN
        /// filter. The rows are sorted by name because ORDER BY 2 refers to the second selected
        /// column. WITH(NOLOCK) reads without waiting on writers' locks, so uncommitted rows can
        /// appear in the result.
        /// </summary>
        internal DataTable GetEntityDetails()
        {
            StringBuilder sb = null;
            try
            {
                // A new accessor is requested from the factory on each call and targets
                // DBN.CommonDBName. The table names are separately qualified with PELRORIO_DBN's
                // CommonDBName.
                IFINIQDBAccess dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sb = new StringBuilder();

                sb.AppendLine(" SELECT EM.Entity_id,");
                sb.AppendLine(" Em.Entity_name ");
                sb.AppendLine(" FROM ");
                // The database name is read at run time and followed by "..", which addresses the
                // table in the default schema of that database.
                sb.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK) ");
                sb.AppendLine(" WHERE ");
                sb.AppendLine(" EM.entity_name NOT IN( 'SysAdm', 'SysAut', 'SysReg','SupAdm','SupAut'  )");
                sb.AppendLine(" ORDER BY 2 ASC");

                DataTable dtEntity = dataAccessor.GetDataTable(sb.ToString());

                return dtEntity;
            }
            catch (SqlException sqle)
            {
                // Only SqlException is caught and raised again; any other exception type passes to
                // the caller unchanged, because there is no other handler.
                throw sqle;
            }
            finally
            {
                sb = null;
            }
        }

        /// <summary>
        /// Lists Template_code and Template_Name pairs from Template_Master, ordered by name.
        /// DISTINCT only collapses rows where both values repeat, so one code with two different
        /// names still gives two rows.
        /// </summary>
        internal DataTable GetTemplateDetails()
        {
            StringBuilder sb = null;
            try
            {
                IFINIQDBAccess dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sb = new StringBuilder();

                sb.AppendLine(" SELECT DISTINCT TM.Template_code ,TM.Template_Name    ");
                sb.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK) ");
                sb.AppendLine(" ORDER BY 2 ASC");

                DataTable dtEntity = dataAccessor.GetDataTable(sb.ToString());

                return dtEntity;
            }
            catch (SqlException sqle)
            {
                throw sqle;
            }
            finally
            {
                sb = null;
            }
        }

        /// <summary>
        /// Has the same shape for Product_Class: distinct Product_Code and Product_Name pairs,
        /// ordered by the second column, the product name.
        /// </summary>
        internal DataTable GetProductDetails()
        {
            StringBuilder sb = null;
            try
            {
                IFINIQDBAccess dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sb = new StringBuilder();

                sb.AppendLine(" SELECT DISTINCT PC.Product_Code ,PC.Product_Name    ");
                sb.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) ");
                sb.AppendLine(" ORDER BY 2 ASC");

                DataTable dtEntity = dataAccessor.GetDataTable(sb.ToString());

                return dtEntity;
            }
            catch (SqlException sqle)
            {
                throw sqle;
            }
            finally
            {
                sb = null;
            }
        }

        /// <summary>
        /// Returns Event_Id and Event_Name for all events, ordered by name through the column
        /// itself rather than its position. There is no DISTINCT, so repeated names come back as
        /// separate rows.
        /// </summary>
        internal DataTable GetEventDetails()
        {
            StringBuilder sb = null;
            try
            {
                IFINIQDBAccess dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sb = new StringBuilder();

                sb.AppendLine(" SELECT EM.Event_Id,");
                sb.AppendLine(" EM.Event_Name");
                sb.AppendLine(" FROM ");
                sb.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master EM WITH(NOLOCK) ");
                sb.AppendLine(" ORDER BY EM.Event_Name ASC");

                DataTable dtEvent = dataAccessor.GetDataTable(sb.ToString());

                return dtEvent;
            }
            catch (SqlException sqle)
            {
                throw sqle;
            }
            finally
            {
                sb = null;
            }
        }
        /// <summary>
        /// Returns one unnamed column. Each value joins a table alias name and a tag value with an
        /// underscore; for example, alias TS and tag value Strike give TS_Strike. Only aliases
        /// whose TABLE_NAME is RevDocGen are included.
        /// </summary>
        internal DataTable GetTagLibrary(RequestParameter requestParameter)
        {
            StringBuilder sb = null;
            try
            {
                IFINIQDBAccess dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sb = new StringBuilder();

                sb.AppendLine(" SELECT DTA.ALIAS_NAME + '_' + DTi.DTI_TAG_VALUE ");
                sb.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TABLE_ALIAS DTA WITH(NOLOCK) ");
                sb.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TAG_INFO DTI WITH(NOLOCK) ");
                sb.AppendLine(" ON DTI.DTI_ALIAS_ID = DTA.ALIAS_ID ");
                sb.AppendLine(" WHERE DTA.TABLE_NAME = 'RevDocGen' ");
                // The SQL text goes to the debug log before it runs. It holds no values to hide,
                // because this query has no parameters.
                logger.LogDebugMessage("Insertition sql : " + sb.ToString());
                return dataAccessor.GetDataTable(sb.ToString());
            }
            catch (SqlException sqle)
            {
                throw sqle;
            }
            finally
            {
                sb = null;
            }
        }

        /// <summary>
        /// Resolves a comma-separated list of tag names to their definitions. Each row has the tag
        /// in brackets, the same tag without brackets, the DbColumn and DataType later read by
        /// InsertTermsheetDetails, the precision as TagFormat, and a Mandatory flag in which a null
        /// DTI_ISMANDATORYYN becomes 'N'. The text compared is ALIAS_NAME + '_' + DTI_TAG_VALUE,
        /// the same form that GetTagLibrary returns.
        /// </summary>
        internal DataTable GetTagDetails(string sqlColumns)
        {
            StringBuilder sb = null;
            try
            {
                IFINIQDBAccess dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sb = new StringBuilder();

                sb.AppendLine(" SELECT '[' + DTA.ALIAS_NAME + '_' + DTI.DTI_TAG_VALUE + ']' AS[Tag]");
                sb.AppendLine(" ,  DTA.ALIAS_NAME + '_' + DTI.DTI_TAG_VALUE AS[TagWithoutBracket]");
                sb.AppendLine(" , DTI.DTI_TAG_VALUE AS[DbColumn]");
                sb.AppendLine(" , DTI.DTI_DATA_TYPE AS[DataType]");
                sb.AppendLine(" , DTI.DTI_Precision AS[TagFormat]");
                sb.AppendLine(" , IsNull(DTI.DTI_ISMANDATORYYN,'N') AS [Mandatory]");
                sb.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TAG_INFO DTI WITH(NOLOCK)");
                sb.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TABLE_ALIAS DTA WITH(NOLOCK) ON DTI.DTI_ALIAS_ID = DTA.ALIAS_ID");
                sb.AppendLine(" WHERE DTA.TABLE_NAME = 'RevDocGen' ");
                // Each parsed name gets its own parameter, @tag0, @tag1 and so on, so the tag text
                // never enters the SQL string; only the generated names are joined into the IN
                // list. For example, the input 'TS_Strike', TS_Barrier gives IN(@tag0,@tag1) with
                // the values TS_Strike and TS_Barrier.
                List<string> tagNames = SplitSqlValueList(sqlColumns);
                IDbDataParameter[] parmArray = new IDbDataParameter[tagNames.Count];
                List<string> parmNames = new List<string>();
                for (int index = 0; index < tagNames.Count; index++)
                {
                    parmNames.Add("@tag" + index);
                    parmArray[index] = dataAccessor.GetINParameter("@tag" + index, tagNames[index], DbType.String);
                }
                // When sqlColumns is null or blank, the parser returns no names, parmArray is
                // empty and the clause reads IN() with nothing between the parentheses. A valid
                // query therefore needs at least one tag.
                sb.AppendLine(" AND DTA.ALIAS_NAME + '_' + DTI.DTI_TAG_VALUE IN(" + string.Join(",", parmNames) + ")");

                // The logged SQL shows only the placeholder names, not the tag values bound to
                // them.
                logger.LogDebugMessage("Insertition sql : " + sb.ToString());
                return dataAccessor.GetDataTable(sb.ToString(), parmArray);
            }
            catch (SqlException sqle)
            {
                throw sqle;
            }
            finally
            {
                sb = null;
            }
        }

        /// <summary>
        /// Splits a SQL-style value list on commas that lie outside single quotes. Quoted items
        /// keep their inner spacing, and a doubled quote inside them is read as one quote; unquoted
        /// items are trimmed. Null, empty or whitespace input gives an empty list, and a list that
        /// ends in a comma gives a final empty item, so "a," returns "a" and "".
        /// </summary>
        private static List<string> SplitSqlValueList(string sqlValueList)
        {
            List<string> items = new List<string>();
            if (string.IsNullOrWhiteSpace(sqlValueList))
            {
                return items;
            }
            StringBuilder current = new StringBuilder();
            // inQuotes is true between an opening and a closing quote. quoted records that the
            // current item had a quoted section, which decides both whether the item is trimmed
            // and whether whitespace outside the quotes is kept.
            bool inQuotes = false;
            bool quoted = false;
            for (int i = 0; i < sqlValueList.Length; i++)
            {
                char c = sqlValueList[i];
                if (c == '\'')
                {
                    // Inside quotes, two quotes in a row stand for one literal quote. The first is
                    // appended and i is advanced past the second, so 'O''Neil' yields O'Neil.
                    if (inQuotes && i + 1 < sqlValueList.Length && sqlValueList[i + 1] == '\'')
                    {
                        current.Append('\'');
                        i++;
                    }
                    else
                    {
                        // An opening quote discards anything gathered earlier in the same item.
                        // For example, the leading space in " 'B'" is dropped instead of being
                        // kept in front of B.
                        if (!inQuotes)
                        {
                            current.Clear();
                            quoted = true;
                        }
                        inQuotes = !inQuotes;
                    }
                }
                else if (c == ',' && !inQuotes)
                {
                    // At a separator, the finished item is stored, and both the buffer and the
                    // quoted flag are reset for the next item.
                    items.Add(quoted ? current.ToString() : current.ToString().Trim());
                    current.Clear();
                    quoted = false;
                }
                else if (inQuotes || !(quoted && char.IsWhiteSpace(c)))
                {
                    // Outside quotes, whitespace after a quoted section is skipped, so "'A' ,"
                    // gives A; every other character is appended. For unquoted items, spaces are
                    // kept here and removed by the Trim when the item ends.
                    current.Append(c);
                }
            }
            // The last item has no comma after it, so it is added after the loop with the same
            // trimming rule. Tracing "'A_x', 'B_y' , C_z" gives A_x, B_y and C_z.
            items.Add(quoted ? current.ToString() : current.ToString().Trim());
            return items;
        }

        /// <summary>
        /// Returns every column of the Template_Master row whose Template_Id equals the argument.
        /// Any exception is logged and thrown again as a new Exception that copies the message and
        /// keeps the original as InnerException.
        /// </summary>
        internal DataTable GetTemplateData(int Template_Id)
        {
            IFINIQDBAccess dataAccessor = null;
            StringBuilder sb = null;

            try
            {
                dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                IDbDataParameter[] parmArray = new IDbDataParameter[1];
                sb.AppendLine(" SELECT * ");
                sb.AppendLine(" FROM ");
                sb.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK) ");
                sb.AppendLine(" where TM.Template_Id = @Template_ID");
                // The id is bound through GetIntParameter, so it is compared with Template_Id as
                // an integer, not as text.
                parmArray[0] = dataAccessor.GetIntParameter("@Template_ID", Template_Id);
                return dataAccessor.GetDataTable(sb.ToString(), parmArray);
            }
            catch (Exception e)
            {
                logger.LogErrorMessage("Error while evaluating GetTemplateData:" + e.Message.ToString());
                throw new Exception(e.Message, e);
            }
            finally
            {
                dataAccessor = null;
                sb = null;
            }
        }

        private static string AddParameterValue(List<string> parameterValues, string value)
        {
            parameterValues.Add(value);
            return "@p" + (parameterValues.Count - 1);
        }

        /// <summary>
        /// Builds one INSERT into RevDocGen from the rows of dtDictionaryValues, writes the new row
        /// id into insertedRowId, and returns each inserted DbColumn with its reported text. A row
        /// is used only when its FormattedValue is not blank and TagDefinedYN is "Y". Its value is
        /// sent as a parameter, cleaned according to its DataType. Four fixed columns always come
        /// first: the template id, the current server time, the user id and the merged file path.
        /// </summary>
        internal Dictionary<string, string> InsertTermsheetDetails(DataTable dtDictionaryValues, RequestParameter requestParameter, string meregedFilePath, ref string insertedRowId)
        {
            string colNames = "";
            string values = "";
            IFINIQDBAccess dataAccessor = null;
            StringBuilder sb = null;

            try
            {
                Dictionary<string, string> dicInserted = new Dictionary<string, string>();
                List<string> parameterValues = new List<string>();

                colNames = "TemplateId,InsertedAt,InsertedBY,mergerdFile";
                // The template id is resolved inside the INSERT by a subquery on Template_Code,
                // and a null TemplateCode is sent as an empty string. UserId and meregedFilePath
                // are trimmed, so a null in either throws a NullReferenceException. That is not a
                // SqlException, so it passes through this method's handler. After these calls, @p0
                // holds the template code, @p1 the user id and @p2 the file path.
                values = "(Select Template_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_master WITH (NOLOCK) Where Template_Code=" + AddParameterValue(parameterValues, requestParameter.TemplateCode ?? "") + ")," +
                    "getdate()," + AddParameterValue(parameterValues, requestParameter.UserId.Trim()) + "," + AddParameterValue(parameterValues, meregedFilePath.Trim());

                // productName is set only from a PRODUCTNAME column. When it is not blank, it is
                // stored in ProductType as an extra column after all the tag columns.
                string productName = "";

                foreach (DataRow dr in dtDictionaryValues.Rows)
                {
                    // Rows whose FormattedValue is empty or only whitespace are skipped
                    // completely, so they add neither a column name nor a value.
                    if (!string.IsNullOrEmpty(dr["FormattedValue"].ToString()) && !string.IsNullOrWhiteSpace(dr["FormattedValue"].ToString()))
                    {
                        if (dr["TagDefinedYN"].ToString().Trim() == "Y")
                        {
                            if (string.IsNullOrEmpty(colNames) && string.IsNullOrWhiteSpace(colNames))
                            {
                                colNames = dr["DbColumn"].ToString().Trim() ?? "";
                            }
                            else
                            {
                                colNames = colNames + "," + dr["DbColumn"].ToString().Trim();
                            }

                            // dbColumn keeps the trimmed name for the PRODUCTNAME test below.
                            // formattedValue is what the returned dictionary reports: for numeric
                            // types it is the text without commas, percent or dollar signs, and
                            // for other types it is the trimmed text with its commas kept.
                            string dbColumn = dr["DbColumn"].ToString().Trim();
                            string formattedValue = "";

                            if (string.IsNullOrEmpty(values) && string.IsNullOrWhiteSpace(values))
                            {
                                switch (dr["DataType"].ToString().ToUpper())
                                {
                                    case "DATE":
                                    case "TIME":
                                    case "DATETIME":
                                        if (string.IsNullOrEmpty(dr["FormattedValue"].ToString()) || string.IsNullOrWhiteSpace(dr["FormattedValue"].ToString()))
                                        {
                                            values = DBNull.Value == null ? "" : DBNull.Value.ToString() ?? "";
                                        }
                                        else
                                        {
                                            values = AddParameterValue(parameterValues, dr["FormattedValue"].ToString().Trim().Replace(",", ""));
                                            formattedValue = dr["FormattedValue"].ToString().Trim();
                                        }
                                        break;
                                    case "FLOAT":
                                    case "DECIMAL":
                                    case "NUMERIC":
                                        if (string.IsNullOrEmpty(dr["FormattedValue"].ToString()) || string.IsNullOrWhiteSpace(dr["FormattedValue"].ToString()))
                                        {
                                            values = DBNull.Value == null ? "" : DBNull.Value.ToString() ?? "";
                                        }
                                        else
                                        {
                                            values = AddParameterValue(parameterValues, dr["FormattedValue"].ToString().Trim().Replace(",", "").Replace("%", "").Replace("$", "").Replace(",", ""));
                                            formattedValue = dr["FormattedValue"].ToString().Trim().Replace(",", "").Replace("%", "").Replace("$", "");
                                        }
                                        break;
                                    default:
                                        values = AddParameterValue(parameterValues, dr["FormattedValue"].ToString().Trim().Replace(",", ""));
                                        formattedValue = dr["FormattedValue"].ToString().Trim();
                                        break;
                                }
                            }
                            else
                            {
                                // Each value becomes the next @p parameter and is appended after a
                                // comma, so values stay in the same order as the column names
                                // added above.
                                switch (dr["DataType"].ToString().ToUpper())
                                {
                                    case "DATE":
                                    case "TIME":
                                    case "DATETIME":
                                        if (string.IsNullOrEmpty(dr["FormattedValue"].ToString()) || string.IsNullOrWhiteSpace(dr["FormattedValue"].ToString()))
                                        {
                                            values = values + "," + (DBNull.Value == null ? "" : DBNull.Value.ToString() ?? "");
                                        }
                                        else
                                        {
                                            // Date, time and datetime values are passed through
                                            // Core_Date.PelroRioDate after their commas are
                                            // removed. The returned value also records the trimmed
                                            // original text.
                                            values = values + "," + AddParameterValue(parameterValues, Core_Date.PelroRioDate(dr["FormattedValue"].ToString().Trim().Replace(",", "")));
                                            formattedValue = dr["FormattedValue"].ToString().Trim();
                                        }
                                        break;
                                    case "FLOAT":
                                    case "DECIMAL":
                                    case "NUMERIC":
                                        if (string.IsNullOrEmpty(dr["FormattedValue"].ToString()) || string.IsNullOrWhiteSpace(dr["FormattedValue"].ToString()))
                                        {
                                            values = values + "," + (DBNull.Value == null ? "" : DBNull.Value.ToString() ?? "");
                                        }
                                        else
                                        {
                                            // For numeric types, commas, percent signs and dollar
                                            // signs are removed before the value is sent, so
                                            // "1,250.50%" is passed as "1250.50". It still travels
                                            // as a string parameter, and SQL Server converts it to
                                            // the column's type.
                                            values = values + "," + AddParameterValue(parameterValues, dr["FormattedValue"].ToString().Trim().Replace(",", "").Replace("%", "").Replace("$", "").Replace(",", ""));
                                            formattedValue = dr["FormattedValue"].ToString().Trim().Replace(",", "").Replace("%", "").Replace("$", "");
                                        }
                                        break;
                                    default:
                                        // Other types, including text, have only their commas
                                        // removed from the sent value. For example, "Autocall,
                                        // Worst Of" is stored as "Autocall Worst Of", while the
                                        // returned dictionary keeps the comma.
                                        values = values + "," + AddParameterValue(parameterValues, dr["FormattedValue"].ToString().Trim().Replace(",", ""));
                                        formattedValue = dr["FormattedValue"].ToString().Trim();
                                        break;
                                }
                            }

                            // PRODUCTNAME is matched in any case. The value is cut before the
                            // first "LINKED TO", or failing that before the first "BASED ON", both
                            // compared without regard to case. If neither phrase occurs,
                            // productName is not taken from this value and keeps what it held
                            // before.
                            if (dbColumn.ToUpper() == "PRODUCTNAME")
                            {
                                if (formattedValue.ToUpper().Trim().Contains("LINKED TO"))
                                {
                                    productName = formattedValue.Substring(0, formattedValue.ToUpper().IndexOf("LINKED TO"));
                                }
                                else if (formattedValue.ToUpper().Trim().Contains("BASED ON"))
                                {
                                    productName = formattedValue.Substring(0, formattedValue.ToUpper().IndexOf("BASED ON"));
                                }

                                // The regular expression removes every run of characters that are
                                // not whitespace, letters or a caret, so digits and punctuation
                                // disappear; for example, "Autocall 3Y Note " becomes "Autocall Y
                                // Note". TrimEnd and TrimStart with empty arrays trim whitespace.
                                productName = System.Text.RegularExpressions.Regex.Replace(productName, "[^\\s^A-Za-z]+", "").Trim().TrimEnd(new char[] { }).TrimStart(new char[] { });

                                // The words are rebuilt with single spaces, and a word equal in
                                // any case to the one just kept is dropped. For example, "Reverse
                                // Convertible convertible Note" gives "Reverse Convertible Note".
                                // Only adjacent repeats are removed, so "Note Call Note" stays as
                                // it is.
                                string[] arrStr = productName.Split(' ');

                                string productNameResult = "";
                                string preString = "";

                                foreach (string st in arrStr)
                                {
                                    if (!string.IsNullOrEmpty(st) || !string.IsNullOrWhiteSpace(st))
                                    {
                                        if (string.IsNullOrEmpty(productNameResult) && string.IsNullOrWhiteSpace(productNameResult))
                                        {
                                            productNameResult = productNameResult + st + " ";
                                            preString = st;
                                        }
                                        else
                                        {
                                            if (preString.ToLower().Trim() != st.ToLower().Trim())
                                            {
                                                productNameResult = productNameResult + st + " ";
                                                preString = st;
                                            }
                                        }
                                    }
                                }
                                productName = productNameResult.Trim();
                            }

                            // Dictionary.Add throws ArgumentException when two used rows share a
                            // DbColumn. The SqlException handler does not catch it, so it reaches
                            // the caller before any SQL runs.
                            dicInserted.Add(dr["DbColumn"].ToString().Trim(), formattedValue);

                        }
                    }
                }

                // ProductType is added only when the cleaned name is not blank. Its parameter is
                // created last, so it has the highest @p index.
                if (!string.IsNullOrEmpty(productName) && !string.IsNullOrWhiteSpace(productName))
                {
                    colNames += ",ProductType";
                    values = values + "," + AddParameterValue(parameterValues, productName);
                }
                // The parameter array is built once all values are known. It walks parameterValues
                // in order, so "@p" + index matches the names that AddParameterValue handed out,
                // and every value is sent as DbType.String.
                dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parmArray = new IDbDataParameter[parameterValues.Count];
                for (int index = 0; index < parameterValues.Count; index++)
                {
                    parmArray[index] = dataAccessor.GetINParameter("@p" + index, parameterValues[index], DbType.String);
                }
                sb = new StringBuilder();
                sb.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..RevDocgen (" + colNames + ")");
                // SELECT SCOPE_IDENTITY() runs in the same batch as the insert and returns the
                // identity value that this insert generated, which becomes insertedRowId.
                sb.AppendLine(" VALUES (" + values + "); SELECT SCOPE_IDENTITY() AS [insertedRowId];");
                logger.LogDebugMessage("Insertition sql : " + sb.ToString());
                // A failure of the insert is logged but not thrown again. insertedRowId then keeps
                // the value the caller passed in, and the dictionary is still returned, so the
                // dictionary alone does not show whether a row was written.
                try {
                    insertedRowId = dataAccessor.ExecuteScalar(sb.ToString(), parmArray, insertedRowId).ToString();
                }catch(Exception ex) { logger.LogErrorMessage(ex.ToString()); }
                return dicInserted;
            }
            catch (SqlException sqle)
            {
                // Only a SqlException raised outside the inner try reaches this handler. It is
                // logged and wrapped, with the original kept as InnerException.
                logger.LogErrorMessage("Error while evaluating GetEventDetails:" + sqle.Message.ToString());
                throw new Exception(sqle.Message, sqle);
            }
        }

        /// <summary>
        /// Maps a DocGen template file name to a Template_Code and UDPT_Event_code. The mapping
        /// table in the DocGen database is joined to Template_Master in the common database through
        /// the template id. A null Template_Code comes back as an empty string, and one file name
        /// can match several rows.
        /// </summary>
        internal DataTable GetTemplateCode(string templateName)
        {
            
            IFINIQDBAccess dataAccessor = null;
            StringBuilder sb = null;

            try
            {
                dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                IDbDataParameter[] parmArray = new IDbDataParameter[1];

                sb.AppendLine(" SELECT ISNULL(Template_Code,'') AS Template_Code ,UDT.UDPT_Event_code");
                sb.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK) ");
                sb.AppendLine(" JOIN " + PELRORIO_DBN.Instance().DOCGENDBName + "..UCP_DocgenParsing_TemplateMapping UDT WITH(NOLOCK) ON UDT.UDPT_UCP_TemplateID = TM.Template_Id ");
                sb.AppendLine(" WHERE UDT.UDPT_DocgenTemplateFileName = @TemplateName ");

                // The file name is compared for equality through a string parameter and is also
                // written to the debug log.
                parmArray[0] = dataAccessor.GetINParameter("@TemplateName", templateName, DbType.String);
                logger.LogDebugMessage("SQL : " + sb.ToString());
                logger.LogDebugMessage("DocGen TemplateName : " + templateName);
                return dataAccessor.GetDataTable(sb.ToString(),parmArray);
                
            }
            catch (Exception e)
            {

                logger.LogErrorMessage("Error while evaluating GetTemplateCode:" + e.Message.ToString());
                throw new Exception(e.Message, e);
            }
            finally
            {
                dataAccessor = null;
                sb = null;
            }
        }

        /// <summary>
        /// Finds the product code for a template code by following Template_Master to
        /// Scheme_Template, then Scheme_Codes, then Product_Class. The last join matches Product_Id
        /// against Scheme_Codes.Misc2. A null code is returned as an empty string through ISNULL,
        /// and any exception is logged and wrapped.
        /// </summary>
        internal string GetProductCode(string templateCode)
        {
            IFINIQDBAccess dataAccessor = null;
            StringBuilder sb = null;
            IDbDataParameter[] parmArray = null;
            string result = "";

            try
            {
                dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                parmArray = new IDbDataParameter[1];

                sb.AppendLine(" SELECT ISNULL(PC.Product_Code,'') AS Product_Code ");
                sb.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK) ");
                sb.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST WITH(NOLOCK) ON st.ST_Template_ID = TM.Template_Id ");
                sb.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH(NOLOCK) ON sc.Scheme_Code = st.ST_Scheme_Code ");
                sb.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) ON PC.Product_Id = sc.Misc2 ");
                sb.AppendLine(" WHERE TM.Template_Code =  @TemplateCode");


                parmArray[0] = dataAccessor.GetINParameter("@TemplateCode", templateCode, DbType.String);
                logger.LogDebugMessage("SQL : " + sb.ToString());
                logger.LogDebugMessage("TemplateName : " + templateCode);
                result = dataAccessor.ExecuteScalar(sb.ToString(), parmArray, result).ToString();
                return result;

            }
            catch (Exception e)
            {

                logger.LogErrorMessage("Error while evaluating GetProductCode:" + e.Message.ToString());
                throw new Exception(e.Message, e);
            }
            finally
            {
                dataAccessor = null;
                sb = null;
            }
        }

        /// <summary>
        /// Fetches the newest tracking image that is not an Excel file, DGI_Image with its
        /// DOC_TYPE, for a note reference and event code. TOP 1 with ORDER BY DGT_ID DESC picks the
        /// highest tracking id, and XLS and XLSX rows are excluded.
        /// </summary>
        internal DataTable GetTermsheetDetails(int HomeEntityId, string NoteRefId, string EventCode)
        {
            IFINIQDBAccess dataAccessor = null;
            StringBuilder sb = null;
            IDbDataParameter[] parmArray = null;
            string docGenDbUsageYN = "";
            try
            {
                // DocGen_UseDocGenDbForDocumentTracking is read per entity and normalised. Null,
                // empty or whitespace means "Y"; "Y" or "YES" in any case, with surrounding
                // spaces, means "Y"; anything else, such as "No" or "1", means "N".
                docGenDbUsageYN = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseDocGenDbForDocumentTracking", HomeEntityId, "");

                if (string.IsNullOrEmpty(docGenDbUsageYN) && string.IsNullOrWhiteSpace(docGenDbUsageYN))
                {
                    docGenDbUsageYN = "Y";
                }
                else
                {
                    if (docGenDbUsageYN.ToUpper().Trim() == "YES" || docGenDbUsageYN.ToUpper().Trim() == "Y")
                    {
                        docGenDbUsageYN = "Y";
                    }
                    else
                    {
                        docGenDbUsageYN = "N";
                    }
                }

                // The flag only chooses which database the accessor connects to. The tracking
                // tables carry no database prefix, so they are read from whichever database was
                // chosen.
                if (docGenDbUsageYN == "Y")
                {
                    dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                }
                else
                {
                    dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                sb = new StringBuilder();
                parmArray = new IDbDataParameter[2];

                sb.AppendLine(" SELECT TOP 1 DTI.DGI_Image ");
                sb.AppendLine(" , DTI.DOC_TYPE ");
                sb.AppendLine(" FROM DocGen_Tracking DT WITH(NOLOCK) ");
                sb.AppendLine(" JOIN DocGen_Tracking_Image DTI WITH(NOLOCK) ON DT.DGT_ID = DTI.DGT_ID ");
                sb.AppendLine(" WHERE DT.Event_Code = @EventCode ");
                sb.AppendLine(" AND DOC_TYPE NOT IN ('XLS','XLSX') ");
                sb.AppendLine(" AND DT.Note_Ref_ID = @NoteRefId ");
                sb.AppendLine(" ORDER BY DT.DGT_ID DESC ");

                parmArray[0] = dataAccessor.GetINParameter("@NoteRefId", NoteRefId, DbType.String);
                parmArray[1] = dataAccessor.GetINParameter("@EventCode", EventCode, DbType.String);

                return dataAccessor.GetDataTable(sb.ToString(), parmArray);

            }
            catch (Exception ex)
            {

                // Any failure is thrown again as a new Exception with the original as
                // InnerException; nothing is logged here.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccessor = null;
                sb = null;
            }
        }

        /// <summary>
        /// Does the same lookup as GetTermsheetDetails, including the database choice, but returns
        /// only the newest tracking image whose DOC_TYPE is XLS or XLSX.
        /// </summary>
        internal DataTable GetScheduleExcelDetails(int HomeEntityId, string NoteRefId, string EventCode)
        {
            IFINIQDBAccess dataAccessor = null;
            StringBuilder sb = null;
            IDbDataParameter[] parmArray = null;
            string docGenDbUsageYN = "";
            try
            {
                // The flag is normalised by the same rules as in GetTermsheetDetails, so both
                // methods read from the same database for a given entity.
                docGenDbUsageYN = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseDocGenDbForDocumentTracking", HomeEntityId, "");

                if (string.IsNullOrEmpty(docGenDbUsageYN) && string.IsNullOrWhiteSpace(docGenDbUsageYN))
                {
                    docGenDbUsageYN = "Y";
                }
                else
                {
                    if (docGenDbUsageYN.ToUpper().Trim() == "YES" || docGenDbUsageYN.ToUpper().Trim() == "Y")
                    {
                        docGenDbUsageYN = "Y";
                    }
                    else
                    {
                        docGenDbUsageYN = "N";
                    }
                }

                if (docGenDbUsageYN == "Y")
                {
                    dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                }
                else
                {
                    dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                sb = new StringBuilder();
                parmArray = new IDbDataParameter[2];

                sb.AppendLine(" SELECT TOP 1 DTI.DGI_Image ");
                sb.AppendLine(" , DTI.DOC_TYPE ");
                sb.AppendLine(" FROM DocGen_Tracking DT WITH(NOLOCK) ");
                sb.AppendLine(" JOIN DocGen_Tracking_Image DTI WITH(NOLOCK) ON DT.DGT_ID = DTI.DGT_ID ");
                sb.AppendLine(" WHERE DT.Event_Code = @EventCode ");
                sb.AppendLine(" AND DOC_TYPE IN ('XLS','XLSX') ");
                sb.AppendLine(" AND DT.Note_Ref_ID = @NoteRefId ");
                sb.AppendLine(" ORDER BY DT.DGT_ID DESC ");

                parmArray[0] = dataAccessor.GetINParameter("@NoteRefId", NoteRefId, DbType.String);
                parmArray[1] = dataAccessor.GetINParameter("@EventCode", EventCode, DbType.String);

                return dataAccessor.GetDataTable(sb.ToString(), parmArray);

            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex);
            }
            finally
            {
                dataAccessor = null;
                sb = null;
            }
        }

        /// <summary>
        /// Sets ActiveYN to 'Y' and stores noteMasterId on the RevDocGen row whose Sr_No equals
        /// insertedRowId. When noteDealId is not blank, the same batch also sets Active_YN_Flag to
        /// 'N' on every other 'Inbound Trade' note that shares an ISIN with the deal's note. It
        /// also sets ActiveYN to 'N' on RevDocGen rows whose InputISINCode is one of those ISINs
        /// and whose Note_Master_Id differs from noteMasterId.
        /// </summary>
        internal bool UpdateRevDocGenTable(string insertedRowId, string noteMasterId, string noteDealId)
        {
            IFINIQDBAccess dataAccessor = null;
            StringBuilder sb = null;
            try
            {
                dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                IDbDataParameter[] parmArray = new IDbDataParameter[3];
                sb.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..RevDocGen WITH(ROWLOCK)" );
                sb.AppendLine(" Set Note_Master_ID=@noteMasterId ");
                sb.AppendLine("    ,ActiveYN = 'Y'");
                sb.AppendLine(" WHERE Sr_No=@insertedRowId ;");
                // The deal-related statements are appended to the same text, separated by
                // semicolons, so all of them run in one ExecuteSQL call.
                if (!string.IsNullOrEmpty(noteDealId) && !string.IsNullOrWhiteSpace(noteDealId))
                {
                    sb.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master WITH(ROWLOCK)" );
                    sb.AppendLine(" SET Active_YN_Flag = 'N'");
                    sb.AppendLine(" WHERE Exotic_Type = 'Inbound Trade'");
                    sb.AppendLine(" AND ISIN IN(");
                    sb.AppendLine(" SELECT ISIN");
                    sb.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH(NOLOCK)");
                    sb.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND ON ND.Note_Master_ID = NM.Note_Master_ID");
                    sb.AppendLine(" WHERE Note_Deal_Id = @noteDealId");
                    sb.AppendLine(" ) ");
                    sb.AppendLine(" AND Note_Master_Id<> @noteMasterId ;");
                    // Because <> never matches NULL, RevDocGen rows with a null Note_Master_Id are
                    // left unchanged by this deactivation.
                    sb.AppendLine(" UPDATE  " + PELRORIO_DBN.Instance().CommonDBName + "..RevDocGen WITH(ROWLOCK)");
                    sb.AppendLine(" SET ActiveYN = 'N'");
                    sb.AppendLine(" WHERE InputISINCode IN(");
                    sb.AppendLine(" SELECT ISIN");
                    sb.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH(NOLOCK)");
                    sb.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND ON ND.Note_Master_ID = NM.Note_Master_ID");
                    sb.AppendLine(" WHERE Note_Deal_Id = @noteDealId");
                    sb.AppendLine(" ) ");
                    sb.AppendLine(" AND Note_Master_Id<> @noteMasterId ;");
                }

                logger.LogDebugMessage("SQL : " + sb.ToString());
                // noteMasterId and insertedRowId are dereferenced for logging, so a null in either
                // throws before the query runs. The catch below then logs the exception and wraps
                // it.
                logger.LogDebugMessage("@noteMasterId : " + noteMasterId.ToString());
                logger.LogDebugMessage("@insertedRowId : " + insertedRowId.ToString());
                if (!string.IsNullOrEmpty(noteDealId) && !string.IsNullOrWhiteSpace(noteDealId))
                {
                    logger.LogDebugMessage("@noteDealId : " + noteDealId.ToString());
                }
                parmArray[0] = dataAccessor.GetINParameter("@noteMasterId", noteMasterId, DbType.String);
                parmArray[1] = dataAccessor.GetINParameter("@insertedRowId", insertedRowId, DbType.String);
                if (!string.IsNullOrEmpty(noteDealId) && !string.IsNullOrWhiteSpace(noteDealId))
                {
                    // @noteDealId is created only when the deal statements were appended;
                    // otherwise the third slot of the array stays null.
                    parmArray[2] = dataAccessor.GetINParameter("@noteDealId", noteDealId, DbType.String);
                }

                return dataAccessor.ExecuteSQL(sb.ToString(), parmArray);

            }
            catch (Exception e)
            {
                
                logger.LogErrorMessage("Error while evaluating GetTemplateCode:" + e.Message.ToString());
                throw new Exception(e.Message, e);
            }
            finally
            {
                dataAccessor = null;
                sb = null;
            }
        }
        /// <summary>
        /// Runs usp_RevDocGen_ImportSchedule in the common database with the schedule XML, an empty
        /// QuoteID and the note master id, and returns the accessor's result. Failures are logged
        /// with the full exception text, and false is returned instead of an exception.
        /// </summary>
        internal bool DB_ImportSchedule(string strScheduleXML, string strNoteMasterID)
        {
            IDataParameter[] aryUspParams = null;
            IFINIQDBAccess OLTPDBAccessor = null;

            try
            {
                OLTPDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                aryUspParams = new IDataParameter[3];                
                aryUspParams[0] = OLTPDBAccessor.GetINParameter("@xmlData", strScheduleXML, DbType.String);
                aryUspParams[1] = OLTPDBAccessor.GetINParameter("@QuoteID", "", DbType.String);
                aryUspParams[2] = OLTPDBAccessor.GetINParameter("@NoteMasterID", strNoteMasterID, DbType.String);

                return OLTPDBAccessor.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_RevDocGen_ImportSchedule", aryUspParams);

            }
            catch (Exception x)
            {
                logger.LogErrorMessage("DB_ImportSchedule : usp_RevDocGen_ImportSchedule : " + x.ToString());
                return false;
            }
            finally
            {
                OLTPDBAccessor = null;
            }

        }
        /// <summary>
        /// SqlParameter infers SqlDbType.Structured from a DataTable value, so dataTable is sent as
        /// a table-valued parameter. Its columns must match the table type that the procedure
        /// declares. The mode is fixed to INSERT, and the procedure name has no database prefix, so
        /// it runs in the database the common accessor connects to. Errors are logged and become
        /// false.
        /// </summary>
        internal bool DB_ImportProductSchedule(DataTable dataTable, string userId, string noteMasterId)
        {
            IDataParameter[] aryUspParams = new IDataParameter[4];

            try
            {
                aryUspParams[0] = new SqlParameter("@NoteMasterID", noteMasterId);
                aryUspParams[1] = new SqlParameter("@UDT_RuleScehdule", dataTable);
                aryUspParams[2] = new SqlParameter("@CreatedBy", userId);
                aryUspParams[3] = new SqlParameter("@InsertUpdateMode", "INSERT");

                IFINIQDBAccess dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                return dataAccessor.ExecuteStoredProc("UCP_InsertProductSchedule_CSharpRuleEngine", aryUspParams);

            }
            catch (Exception x)
            {
                logger.LogErrorMessage("DB_ImportProductSchedule : UCP_InsertProductSchedule_CSharpRuleEngine : " + x.ToString());
                return false;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Returns the Note_Master_ID of one note_deals row for a deal id, as text. An empty string
        /// skips the query and returns "0", and so does any exception. A null argument is not equal
        /// to "", so it is sent as an empty string parameter. TOP 1 has no ORDER BY, so if several
        /// rows share the deal id, which one is returned is not defined.
        /// </summary>
        internal string DB_getNMID_fromNoteDeal(string NoteDeal)
        {
            StringBuilder sb = null;

            try
            {
                if (NoteDeal != "")
                {
                    IFINIQDBAccess dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    sb = new StringBuilder();
                    IDbDataParameter[] parmArray = new IDbDataParameter[1];

                    sb.AppendLine(" SELECT top 1 Note_Master_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals WITH(ROWLOCK)");
                    sb.AppendLine(" WHERE note_deal_id=@NoteDeal");
                    parmArray[0] = dataAccessor.GetINParameter("@NoteDeal", NoteDeal ?? "", DbType.String);

                    return dataAccessor.ExecuteScalar(sb.ToString(), parmArray, "").ToString();
                }

                return "0";
            }
            catch (Exception x)
            {
                logger.LogErrorMessage("DB_getNMID_fromISIN :" + x.ToString());
                return "0";
            }
            finally
            {

            }
        }
        /// <summary>
        /// Looks up the TSM_ID of the schedule whose code equals InjectionCode within the template
        /// that the given note master uses. A blank code returns "" without a query. Any exception,
        /// including the NullReferenceException from Trim on a null code, is logged and returns
        /// "0", so "no id" can appear as either "" or "0".
        /// </summary>
        internal string DB_GetPS_TSM_ID(string InjectionCode, string note_master_id)
        {
            IFINIQDBAccess dataAccessor = null;
            StringBuilder sb = null;

            try
            {
                if (InjectionCode.Trim() != "")
                {
                    dataAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    sb = new StringBuilder();
                    IDbDataParameter[] parmArray = new IDbDataParameter[2];


                    sb.AppendLine(" select top 1 TSM_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Schedule_Master where TSM_ScheduleCode =@InjectionCode");
                    // The template comes from a subquery on note_master with no database prefix,
                    // so it runs in the accessor's database. If no note matches, the subquery
                    // yields NULL, the equality is unknown, and no schedule row is returned.
                    sb.AppendLine(" and TSM_Template_ID = (select template_ID from note_master where note_master_id=@NoteMasterId)");
                    parmArray[0] = dataAccessor.GetINParameter("@InjectionCode", InjectionCode, DbType.String);
                    parmArray[1] = dataAccessor.GetINParameter("@NoteMasterId", note_master_id ?? "", DbType.String);

                    return dataAccessor.ExecuteScalar(sb.ToString(), parmArray, "").ToString();
                }
                return "";
            }
            catch (Exception x)
            {
                logger.LogErrorMessage("DB_GetPS_TSM_ID :" + x.ToString());
                return "0";
            }
            finally
            {
                dataAccessor = null;
            }
        }
    }
}
