/*
 * Data-access part of DB_RMW. It runs stored procedures for template dates and for recommended and
 * popular folders, and reads document-generation records for a bond or ISIN and their stored
 * images. It also parses a free-text workbench search into SQL filter fragments. The parser runs
 * in this order: DB_GetWorkbenchfilter_details, then find_filters_from_text_and_map, then
 * find_filters_values for each comma-separated segment, which hands off to the string, number,
 * date and currency helpers. Every database method assigns the shared I_dbConn field and most
 * clear it in finally. A nested call that takes its own accessor replaces the caller's, so a
 * caller must finish its queries before making such a call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core;

namespace PelroRio.Services.RMW.DB_Provider
{
    internal partial class DB_RMW
    {
        /// <summary>
        /// Runs USP_RMW_GetDates on the common database with both ids trimmed and returns its
        /// result table. A null argument throws at Trim before any database call, and the catch
        /// rethrows it.
        /// </summary>
        public DataTable DB_GetDates(string TemplateId, string NoteMasterId)
        {
            List<IDbDataParameter> _dbparams = null;
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                _dbparams = new List<IDbDataParameter>();
                _dbparams.Add(I_dbConn.GetINParameter("@TemplateId", TemplateId.Trim(), DbType.String));
                _dbparams.Add(I_dbConn.GetINParameter("@NoteMasterId", NoteMasterId.Trim(), DbType.String));
                return I_dbConn.GetDataTableFromStProc("USP_RMW_GetDates", _dbparams.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Clearing the shared accessor and parameter list leaves no connection state on
                // the instance for the next call.
                I_dbConn = null;
                _dbparams = null;
            }
        }
        /// <summary>
        /// Runs USP_GetFolder_Reco with no parameters; the null array is cast to IDbDataParameter[]
        /// so the parameter-array overload of GetDataTableFromStProc is chosen.
        /// </summary>
        public DataTable DB_GetFolderInfo_Reco()
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return I_dbConn.GetDataTableFromStProc("USP_GetFolder_Reco", (IDbDataParameter[])null);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                I_dbConn = null;

            }
        }
        /// <summary>
        /// Runs USP_GetFolder_Popular on the common database with no parameters, in the same way as
        /// the recommended-folder query.
        /// </summary>
        public DataTable DB_GetFolderInfo_Popular()
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return I_dbConn.GetDataTableFromStProc("USP_GetFolder_Popular", (IDbDataParameter[])null);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                I_dbConn = null;

            }
        }
        /// <summary>
        /// Returns the DocGen_Tracking rows for a bond. When the EnableBondMaintenance_IND_BONDS
        /// setting contains "Y", the bond id is first resolved from the ISIN, and the strBondId
        /// argument is then ignored.
        /// </summary>
        public DataTable DB_Uploaded_Bond_Data(string strBondId, string isin)
        {
            DataTable DT_Uploaded = new DataTable("DUMMY");
            IDbDataParameter[] _dbparams = new IDbDataParameter[2];
            // The accessor is obtained before the try, so a factory failure reaches the caller
            // unlogged and unwrapped.
            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL = new StringBuilder();
                DB_RMW db_rmw = new DB_RMW(this.oLogger);
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableBondMaintenance_IND_BONDS", 0, "").Contains("Y"))
                {
                    // With the setting on, a null, empty or blank ISIN returns null rather than an
                    // empty table.
                    if (isin == null || string.IsNullOrEmpty(isin.Trim()) || isin == " ")
                    { return null; }
                    strSQL.AppendLine(" Select note_master_ID as strBondId from  " + PELRORIO_DBN.Instance().CommonDBName + "..note_master  " + DB_Com_Methods.WNLC() + " ");
                    strSQL.AppendLine(" where isin = @isin ");
                    _dbparams[0] = I_dbConn.GetINParameter("@isin", isin, DbType.String);
                    DT_Uploaded = I_dbConn.GetDataTable(strSQL.ToString(), _dbparams);

                    if (DT_Uploaded != null && DT_Uploaded.Rows.Count > 0)
                    {
                        // Only the first note_master row matching the ISIN is used; an ISIN with
                        // no match returns null.
                        strBondId = DT_Uploaded.Rows[0]["strBondId"].ToString();
                    }
                    else
                    {
                        return null;
                    }
                }
                // A fresh parameter array and table are made so nothing from the ISIN lookup is
                // carried into the tracking query.
                _dbparams = new IDbDataParameter[2];
                DT_Uploaded = new DataTable();
                strSQL = new StringBuilder();
                strSQL.AppendLine(" select DGT_ID,  Note_Ref_ID,Event_Code,Document_Output_Path,Product_Code,Created_By,Created_At from ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking " + DB_Com_Methods.WNLC() + "  where  Note_Ref_ID = @strBondId   ");
                _dbparams[0] = I_dbConn.GetINParameter("@strBondId", strBondId, DbType.String);
                DT_Uploaded = I_dbConn.GetDataTable(strSQL.ToString(), _dbparams);

                return DT_Uploaded;
            }
            catch (Exception ex)
            {
                // Any query failure is logged with its message and rethrown wrapped in
                // PelroRioServiceException.
                oLogger.LogErrorMessage("Error in function 'DB_Uploaded_Bond_Data' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
                _dbparams = null;
            }

        }
        /// <summary>
        /// Looks up the DocGen_Tracking row for the given note reference and DGT id, then returns
        /// the matching DocGen_Tracking_Image rows joined back to their tracking rows. Returns null
        /// when no tracking row exists.
        /// </summary>
        public DataTable DB_Get_File(string Note_Ref_Id, string Dgt_id)
        {
            var strSQL = string.Empty;
            var strSQLImage = string.Empty;
            DataTable DT = new DataTable("Dummy");
            DataTable DT_File = new DataTable("Dummy");
            try
            {
                // This method reads from the DocGen database, while the other queries in this
                // class use the common database.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                strSQL = "SELECT Note_Ref_ID,Document_Output_Path,DGT_ID,DGT_File_Extension,DGT_Generated_BY_Application";
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking " + DB_Com_Methods.WNLC() + " ";
                strSQL = strSQL + "where Note_Ref_ID = @Note_Ref_Id ";
                strSQL = strSQL + " and DGT_ID = @Dgt_id ";

                IDbDataParameter[] _dbparams = new IDbDataParameter[2];
                _dbparams[0] = I_dbConn.GetINParameter("@Note_Ref_Id", Note_Ref_Id, DbType.String);
                _dbparams[1] = I_dbConn.GetINParameter("@Dgt_id", Dgt_id, DbType.String);

                DT = I_dbConn.GetDataTable(strSQL.ToString(), _dbparams);

                if (DT.Rows.Count > 0)
                {
                    string Id = string.Empty;
                    // After the loop, Id holds the DGT_ID of the final row followed by a comma.
                    for (int i = 0; DT.Rows.Count > i; i++)
                    {
                        Id = DT.Rows[i]["DGT_ID"].ToString() + ",";
                    }
                    // Parameters are stored from index 1 on, one for each comma-separated piece of
                    // Id, and each is named "@P" plus the piece itself.
                    IDbDataParameter[] _dbparams_1 = new IDbDataParameter[Id.Length + 1];

                    string str = string.Empty;
                    int j = 1;
                    foreach (string s in Id.Split(','))
                    {
                        str = str + "@P" + s + ",";
                        _dbparams_1[j] = I_dbConn.GetINParameter("@P" + s, s, DbType.String);
                        j++;
                    }
                    strSQLImage = "SELECT Note_Ref_ID,Document_Output_Path,DTI.DGT_ID,DTI.DGI_Image,DTI.DOC_Type";
                    strSQLImage = strSQLImage + " FROM " + PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking_Image as DTI , " + PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking as DT " + DB_Com_Methods.WNLC() + " ";
                    // The trailing comma left by the build loop is removed so the IN list parses,
                    // e.g. "@P7," becomes "@P7".
                    if (str.EndsWith(","))
                        str = str.Substring(0, str.Length - 1);
                    // The second condition joins each image row to its tracking row so Note_Ref_ID
                    // and Document_Output_Path can be selected with the image.
                    strSQLImage = strSQLImage + " Where DTI.DGT_ID  IN (" + str + ")  AND DTI.DGT_ID = DT.DGT_ID  ";
                    DT_File = I_dbConn.GetDataTable(strSQLImage.ToString(), _dbparams_1);

                    return DT_File;
                }
                else
                {
                    // No tracking row: the accessor's transaction is rolled back and null is
                    // returned instead of an empty table.
                    I_dbConn.RollBackTransaction(true);
                    return null;
                }
            }
            catch (Exception ex)
            {
                I_dbConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Get_File' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Turns free search text into SQL fragments. It matches template keywords to choose
        /// templates, loads the filter columns those templates enable, and lets the filter helpers
        /// fill in values. It returns one row holding the combined AND conditions and a
        /// Template_Code IN clause.
        /// </summary>
        public DataTable DB_GetWorkbenchfilter_details(string filter_text)
        {
            StringBuilder strSQL = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");



            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine(" select * from  ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Workbench_Template_Map_for_filter " + DB_Com_Methods.WNLC());

                dt = I_dbConn.GetDataTable(strSQL.ToString());

                List<string> values_filter = new List<string>();
                List<string> key_words = new List<string>();


                // For each template row, only the first '~'-separated keyword found in the text
                // counts, so a template is added at most once. Matching is case-insensitive
                // substring matching, and an empty keyword (e.g. from a trailing '~') matches any
                // text.
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    foreach (string word in dt.Rows[i]["WTM_Template_Keywords"].ToString().Split('~'))
                    {
                        if (filter_text.ToUpper().Trim().Contains(word.ToUpper().Trim()))
                        {
                            key_words.Add(word);

                            values_filter.Add(dt.Rows[i]["WTM_Template_Code"].ToString());
                            break;

                        }
                    }
                }
                // Matched keywords are removed from the text before field parsing so template
                // words are not read as filter values; each keyword is used as a regex pattern,
                // ignoring case.
                for (int i = 0; i < key_words.Count; i++)
                {
                    filter_text = Regex.Replace(filter_text, key_words[i], "", RegexOptions.IgnoreCase);
                }
                string templates_string = string.Empty;

                string[] templates_strings = values_filter.ToArray();
                // Joins the template codes with commas, e.g. ["A","B"] gives "A,B", to pass as the
                // single @templates_string parameter split by dbo.Split in SQL.
                for (int i = 0; i < templates_strings.Length; i++)
                {
                    if (i != templates_strings.Length - 1)
                    {
                        templates_string = templates_string + templates_strings[i] + ",";
                    }
                    else
                    {
                        templates_string = templates_string + templates_strings[i];
                    }
                }
                DataTable dt_all_mapping_values = new DataTable("DUMMY");

                strSQL = new StringBuilder();
                IDbDataParameter[] _dbparams = new IDbDataParameter[1];
                _dbparams[0] = I_dbConn.GetINParameter("@templates_string", templates_string, DbType.String);
                strSQL.AppendLine(" select * from  ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Workbench_Template_And_Filter_Fields_Map_for_filter " + DB_Com_Methods.WNLC());
                if (templates_string.Trim() != "")
                {
                    strSQL.AppendLine(" where Template_code  in (Select data from dbo.Split(@templates_string,',') ) ");
                }
                else
                {
                    // When no template keyword matched, the field map is read for the 'Bonds'
                    // template only.
                    strSQL.AppendLine(" where Template_code ='Bonds' ");
                }
                dt_all_mapping_values = I_dbConn.GetDataTable(strSQL.ToString(), _dbparams);
                DataTable found_filter_table = new DataTable();
                found_filter_table.Columns.Add("Field_name", typeof(String));
                found_filter_table.Columns.Add("Template_name", typeof(String));
                found_filter_table.Columns.Add("Field_value", typeof(String));
                found_filter_table.Columns.Add("Column_name", typeof(String));
                found_filter_table.Columns.Add("Remark", typeof(String));

                // Every cell of the mapping table is examined, Template_code included. A value
                // such as "Y~ColX" adds a row whose field name is the column name, whose
                // Column_name is "ColX" and whose value is empty. A cell whose first part is "Y"
                // must contain a '~', or the [1] index throws.
                for (int i = 0; i < dt_all_mapping_values.Rows.Count; i++)
                {
                    for (int j = 0; j < dt_all_mapping_values.Columns.Count; j++)
                    {
                        if (dt_all_mapping_values.Rows[i][dt_all_mapping_values.Columns[j].ColumnName.ToString()].ToString().Split('~')[0].Trim() == "Y")
                            found_filter_table.Rows.Add(dt_all_mapping_values.Columns[j].ColumnName.ToString(), dt_all_mapping_values.Rows[i]["Template_code"].ToString(), "", dt_all_mapping_values.Rows[i][dt_all_mapping_values.Columns[j].ColumnName.ToString()].ToString().Split('~')[1].Trim(), "");
                    }
                }
                // Find filters present in the filter text

                string name_isin_ticker_value = "";
                // This call takes its own accessor into I_dbConn, which is safe here only because
                // every query of this method has already run.
                find_filters_from_text_and_map(filter_text, ref found_filter_table, ref name_isin_ticker_value);


                string where_condition = "";
                // Each row given a value adds one clause; e.g. Column_name "ColX" with Field_value
                // " > 5" adds " and ( ColX > 5 ) ". Rows left with an empty value are skipped.
                for (int i = 0; i < found_filter_table.Rows.Count; i++)
                {
                    if (found_filter_table.Rows[i]["Field_value"].ToString().Trim() != "")
                        where_condition = where_condition + " and ( " + found_filter_table.Rows[i]["Column_name"].ToString().Trim() + " " + found_filter_table.Rows[i]["Field_value"].ToString().Trim() + " ) ";
                }
                where_condition = where_condition + name_isin_ticker_value + " and RFM.RFMD_Layout_Code = 'Default' ";
                string template_where = "";
                string templates_s = "";
                // With matched templates ["A","B"] this yields " where Template_Code in ( 'A','B'
                // )"; with none it stays empty.
                if (templates_strings.Length != 0)
                {
                    for (int i = 0; i < templates_strings.Length; i++)
                    {
                        if (i != templates_strings.Length - 1)
                        {
                            templates_s = templates_s + "'" + templates_strings[i] + "',";
                        }
                        else
                        {
                            templates_s = templates_s + "'" + templates_strings[i] + "'";
                        }
                    }
                    template_where = " where Template_Code in ( " + templates_s + " )";
                }
                DataTable ret_val = new DataTable();
                ret_val.Columns.Add("Filter_Criteria", typeof(String));
                ret_val.Columns.Add("where_condition", typeof(String));
                ret_val.Columns.Add("remark", typeof(String));
                // The single row puts the AND conditions in Filter_Criteria, the template clause
                // in the where_condition column and an empty remark.
                ret_val.Rows.Add(where_condition, template_where, "");
                return ret_val;
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error while DB_Get_Template : " + ex.GetBaseException().Message);
                this.oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw ex;
            }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// Loads the workbench filter field map once, then passes each comma-separated segment of
        /// the text to find_filters_values. Values are written into the caller's mapping table and
        /// name/ISIN/currency clauses into name_isin_ticker_value, which grows across segments.
        /// Returns the same table it was given.
        /// </summary>
        public DataTable find_filters_from_text_and_map(string filter_text, ref DataTable all_mapping_dataTable, ref String name_isin_ticker_value)
        {
            StringBuilder strSQL = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine(" select * from  ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..workbench_filter_fields_map_for_filter " + DB_Com_Methods.WNLC());

                dt = I_dbConn.GetDataTable(strSQL.ToString());
                string[] filter_texts_split = filter_text.Split(',');
                // foreach comma
                foreach (string filter_split_text_s in filter_texts_split)
                {
                    find_filters_values(filter_split_text_s, ref dt, ref all_mapping_dataTable, ref name_isin_ticker_value);
                }


                return all_mapping_dataTable;

            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error while find_filters_from_text_and_map : " + ex.GetBaseException().Message);
                this.oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw ex;
            }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the first listed currency code contained in the input, case-insensitively, or ""
        /// when none is. With the three-character input find_filters_values passes, this is an
        /// exact code match.
        /// </summary>
        public string find_ccy(string currency_ccy)
        {
            try
            {
                string[] ccy_list = new string[] { "AMS", "AUD", "CAD", "CHF", "CNH", "CNY", "DKK", "EUR", "GBP", "HKD", "IDR", "IDR", "INR", "JPY", "KRW", "MVS", "MXN", "NOK", "NZD", "PHP", "SEK", "SGD", "TWD", "UHG", "USD", "XAG", "XAU" };
                foreach (string x in ccy_list)
                {
                    if (currency_ccy.ToUpper().Contains(x.ToUpper()))
                        return x;
                }
                return "";
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error while find_filters_from_text_and_map : " + ex.GetBaseException().Message);
                this.oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw ex;
            }

        }
        /// <summary>
        /// Handles one segment of the search text. The first Filter_Keywords entry found in it
        /// picks a filter row, and the row's Filter_Type picks the parser that extracts the value.
        /// Text with no keyword but one word of three or more characters becomes a currency, name
        /// or ISIN condition.
        /// </summary>
        public void find_filters_values(string filter_split_text, ref DataTable dt_filter_fields_from_text, ref DataTable all_mapping_dataTable, ref String name_isin_ticker_value)
        {
            string remark = string.Empty;
            string return_string_text_value = string.Empty;
            string return_numbers_text_value = string.Empty;

            for (int i = 0; i < dt_filter_fields_from_text.Rows.Count; i++)
            {
                foreach (string filter_keys in dt_filter_fields_from_text.Rows[i]["Filter_Keywords"].ToString().Split('~'))
                {
                    // Filter rows are tried in table order, so when keywords of two rows both
                    // occur in a segment, the earlier row wins.
                    if (filter_split_text.ToUpper().Trim().Contains(filter_keys.ToUpper().Trim()))
                    {
                        if (dt_filter_fields_from_text.Rows[i]["Filter_Type"].ToString().ToUpper() == "STRING")
                        {
                            remark = "";
                            return_string_text_value = get_string_type_text_value(filter_split_text);
                            if (return_string_text_value.Trim() == "") remark = "Please refine search: " + filter_split_text;
                            // An empty parse still updates the mapping table, with a "Please
                            // refine search" remark naming the segment.
                            update_all_mapping_dataTable(ref all_mapping_dataTable, dt_filter_fields_from_text.Rows[i]["Filter_Name"].ToString(), return_string_text_value, remark);
                        }
                        else if (dt_filter_fields_from_text.Rows[i]["Filter_Type"].ToString().ToUpper() == "NUMBER")
                        {
                            remark = "";
                            return_numbers_text_value = get_numbers_from_text(filter_split_text);
                            if (return_numbers_text_value.Trim() == "") remark = "Please refine search: " + filter_split_text;
                            update_all_mapping_dataTable(ref all_mapping_dataTable, dt_filter_fields_from_text.Rows[i]["Filter_Name"].ToString(), return_numbers_text_value, remark);
                        }
                        else if (dt_filter_fields_from_text.Rows[i]["Filter_Type"].ToString().ToUpper() == "DATE")
                        {
                            remark = "";
                            string date = get_date_from_text(filter_split_text);
                            if (date.Trim() == "") remark = "Please refine search: " + filter_split_text;
                            update_all_mapping_dataTable(ref all_mapping_dataTable, dt_filter_fields_from_text.Rows[i]["Filter_Name"].ToString(), date, remark);
                        }

                        // Returning after the first keyword match means a segment sets at most one
                        // filter, and a Filter_Type other than STRING, NUMBER or DATE sets none.
                        return;
                    }
                }
            }
            // Counts whitespace-separated words; e.g. "usd" is one word of length 3 and is tried
            // as a currency, while "XS123" skips the currency check.
            MatchCollection wordColl = Regex.Matches(filter_split_text, @"[\S]+");
            string ccy_value = "";
            if (wordColl.Count == 1 && filter_split_text.Trim().Length >= 3)
            {
                if (filter_split_text.Trim().Length == 3)
                {
                    ccy_value = find_ccy(filter_split_text.Trim());
                    // A currency clause is added only if none is in the accumulated text yet, e.g.
                    // " AND ( NM.Currency =  'USD' ) ".
                    if (ccy_value != "" && !name_isin_ticker_value.ToUpper().Contains("NM.CURRENCY"))
                        name_isin_ticker_value = name_isin_ticker_value + " AND ( NM.Currency =  '" + ccy_value + "' ) ";
                }
                if (ccy_value == "" && !name_isin_ticker_value.ToUpper().Contains("NM.PRODUCT NAME"))
                {
                    // Single quotes are doubled before being embedded in the LIKE literal; the
                    // value is matched anywhere in the product name or the ISIN.
                    string search_value = filter_split_text.Trim().Replace("'", "''");
                    name_isin_ticker_value = name_isin_ticker_value + " AND ( NM.Product_name like '%" + search_value + "%'  OR NM.ISIN like '%" + search_value + "%' )";
                }
            }
        }


        /// <summary>
        /// Builds a SQL comparison from the numbers in a segment. Four or more numbers become an IN
        /// list, one number becomes an equality, and two or three become a between or a PRR IN
        /// pair. A less or greater keyword overrides these and compares against the first number.
        /// </summary>
        public string get_numbers_from_text(string filter_split_text)
        {
            // Splits on runs of characters other than digits and dots, so "coupon above 5" gives
            // "" and "5"; empty pieces are dropped below.
            var numbers = Regex.Split(filter_split_text, @"[^0-9\.]+");
            List<string> numbers_final = new List<string>();
            foreach (string number in numbers)
            {
                if (!(string.IsNullOrEmpty(number)))
                {
                    numbers_final.Add(number);
                }
            }
            string[] num = numbers_final.ToArray();
            if (num.Length == 0)
            {
                return "";
            }
            else if (num.Length > 3)
            {
                // E.g. "1 2 3 4" gives " in  (1,2,3,4)".
                string add_numbers = "";
                for (int i = 0; i < num.Length; i++)
                {
                    if (i != num.Length - 1)
                    {
                        add_numbers = add_numbers + num[i] + ",";
                    }
                    else
                    {
                        add_numbers = add_numbers + num[i];
                    }
                }
                return " in  (" + add_numbers + ")";
            }
            else
            {
                // Keywords are matched as case-insensitive substrings, and the less list is
                // checked first; "coupon above 5" matches no less keyword, then "above", giving "
                // > 5".
                string[] lessKeywords = { "less", "below", "atmost", "upto", "uptil", "within", "small", "low", "<" };
                string[] greaterKeywords = { "greater", "above", "more", "atleast", "high", "big", ">" };
                for (int i = 0; i < lessKeywords.Length; i++)
                {
                    if (filter_split_text.ToUpper().Contains(lessKeywords[i].ToUpper()))
                    {
                        return " < " + num[0];
                    }
                }
                for (int i = 0; i < greaterKeywords.Length; i++)
                {
                    if (filter_split_text.ToUpper().Contains(greaterKeywords[i].ToUpper()))
                    {
                        return " > " + num[0];
                    }
                }
                // With two or three numbers and no keyword, only the first two are used; e.g. "2
                // to 5" gives " between 2 and 5".
                if (num.Length == 1)
                {
                    return " = " + num[0];
                }
                else if (filter_split_text.ToUpper().Contains("PRR"))
                {
                    return " in (" + num[0] + " , " + num[1] + " ) ";
                }
                else
                {
                    return " between " + num[0] + " and " + num[1];
                }
            }
        }

        /// <summary>
        /// Returns a LIKE pattern built from the text after the first ':' or '=' (or the word IS),
        /// with single quotes doubled, or "" when there is no separator. Only the part between the
        /// first and second separator is used.
        /// </summary>
        public string get_string_type_text_value(string filter_split_text)
        {
            string separator = string.Empty;
            if (filter_split_text.ToUpper().Contains(":"))
            {
                separator = ":";
            }
            else if (filter_split_text.ToUpper().Contains("="))
            {
                separator = "=";
            }
            else if (Regex.IsMatch(filter_split_text, @"\bIS\b", RegexOptions.IgnoreCase))
            {
                // Only the first standalone IS is replaced, so "issuer is O'Neil" becomes "issuer
                // : O'Neil" and yields " like '%O''Neil%'".
                filter_split_text = new Regex(@"\bIS\b", RegexOptions.IgnoreCase).Replace(filter_split_text, ":", 1);
                separator = ":";
            }
            if (separator != string.Empty)
            {
                return " like '%" + filter_split_text.Split(char.Parse(separator))[1].Trim().Replace("'", "''") + "%'";
            }

            else
            {
                return "";
            }

        }

    }
}
