/*
 * Turns the bracketed tags found in an email template into values and splices those values back
 * into the template text. The InsertTagsInDatatable methods load regex matches into a tag table
 * with one row per distinct tag, holding the bracket-free name, the name after its alias prefix, a
 * format, a data type and a value. GetTagValueFromDt then fills those values from the database and
 * formats them, while GetTagValueFromDtInterface evaluates only FUNCTION tags. Stored-procedure
 * tags (SP:proc:column) and HTML table tags (BMT:proc) are resolved by GetStoreProcTag_Value and
 * CreateBookMarkThmlTableTagFromSp and spliced in by their own replacers. ReplaceTagsWithValues
 * splices every other tag from the class-level tag_info table, and CheckSpecialTag decides which
 * tags skip the plain column lookup.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;





namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmailBond
    {
        #region Function: GetUdfTagValueFromDealNo
        /// <summary>
        /// Fills TAG_VALUE for user-defined tags in one database round trip, updating the rows of
        /// tag_info in place. Any failure, such as an empty result, is logged and swallowed. Rows
        /// handled before the failure keep their new values and the rest keep their old ones.
        /// </summary>
        private void GetUdfTagValueFromDealNo(string deal_no, string _EmailSetting, string _dealType, ref DataTable tag_info, Logger Logit, string _EmailAlertName)
        {
            string udfTagsWithoutBrackets = string.Empty;
            DataTable dtGetUdfTagValues = null;
            SendEmailSettingBond_DB SendEmailSettingsDB = null;

            try
            {
                Logit.LogInformationMessage("START GetUdfTagValueFromDealNo");
                // A new database helper is created for each call, built from the logger and the
                // class-level LoginId.
                SendEmailSettingsDB = new SendEmailSettingBond_DB(Logit, LoginId);

                // Collects the alias-free names of tags whose bracket-free text begins with UDATF_
                // in any casing. For example, rows UDATF_RATE and UDATF_TENOR give "RATE,TENOR,",
                // because WITHOUT_ALIAS_TAG_VALUE holds the text after the first underscore.
                for (int i = 0; i < tag_info.Rows.Count; i++)
                {
                    if (tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("UDATF_"))
                    {
                        udfTagsWithoutBrackets = udfTagsWithoutBrackets + tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString() + ",";
                    }
                }

                // With no UDATF_ tag, no query is made; otherwise the trailing comma is cut before
                // the list goes to the query.
                if (udfTagsWithoutBrackets != "" && udfTagsWithoutBrackets.EndsWith(","))
                {
                    dtGetUdfTagValues = SendEmailSettingsDB.getTagValueFromColumnName(deal_no, _EmailSetting, udfTagsWithoutBrackets.Substring(0, udfTagsWithoutBrackets.LastIndexOf(",")), _dealType, _EmailAlertName);

                    // Each result column is named after a tag, and its value is read from the
                    // first result row only. A result with no rows throws here and lands in the
                    // catch.
                    for (int j = 0; j < dtGetUdfTagValues.Columns.Count; j++)
                    {
                        String Tag = dtGetUdfTagValues.Columns[j].ColumnName.ToString();
                        // Matching is on WITHOUT_ALIAS_TAG_VALUE, so every tag_info row with that
                        // suffix receives the value, not only the UDATF_ rows. For example, a
                        // column RATE fills both the UDATF_RATE and the DEAL_RATE rows.
                        tag_info.Select(string.Format("[WITHOUT_ALIAS_TAG_VALUE] = '{0}'", Tag)).ToList().ForEach(Myrow => Myrow["TAG_VALUE"] = dtGetUdfTagValues.Rows[0][Tag].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetUdfTagValueFromDealNo " + ex.ToString());
            }
            finally
            {
                // The result table is disposed here whether or not the lookup succeeded.
                Logit.LogInformationMessage("END GetUdfTagValueFromDealNo");
                udfTagsWithoutBrackets = null;
                if (dtGetUdfTagValues != null)
                {
                    dtGetUdfTagValues.Dispose();
                }
                SendEmailSettingsDB = null;
            }
        }
        #endregion Function: GetUdfTagValueFromDealNo


        #region Function: GetStoreProcTag_Value
        /// <summary>
        /// Resolves one stored-procedure tag to a single text value by splitting the tag on colons.
        /// For example, "SP:PROC_NAME:COL_NAME" runs PROC_NAME for the deal and returns column
        /// COL_NAME from the first row of its first table. No rows gives "". A tag with fewer than
        /// three parts, a missing column or a failed call is logged and also gives "", because the
        /// builder returned from the catch is never written to.
        /// </summary>
        private string GetStoreProcTag_Value(string str, string _Deal_No, string Deal_Type, Logger Logit)
        {
            StringBuilder sbTempTable = new StringBuilder();
            DataSet dsTempTable = null;
            try
            {


                // [SP:ACC_GET_VAL_DOCKET_NUTRAL_BPS:DOCKET_NUTRAL_BPS]
                char[] delimiterChars = { ':' };
                string[] words = str.Split(delimiterChars);

                string _ProName = words[1].ToString();
                string _ReturnColumnName = words[2].ToString();
                SendEmailSettingBond_DB _dbsupport = new SendEmailSettingBond_DB(Logit, LoginId);

                dsTempTable = _dbsupport.GetStoreProcTagValue(_Deal_No, _ProName, Deal_Type);

                if (dsTempTable.Tables[0].Rows.Count > 0)
                {
                    return dsTempTable.Tables[0].Rows[0][_ReturnColumnName].ToString();
                }
                else
                {
                    return "";
                }



            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetSPTag_Value : " + ex.ToString());
                return sbTempTable.ToString();
            }
            finally
            {
                // The dataset is disposed on every path, including the early returns inside the
                // try.
                if (dsTempTable != null)
                {
                    dsTempTable.Dispose();
                }
            }

        }
        #endregion Function: GetStoreProcTag_Value

        #region Function: CreateBookMarkThmlTableTagFromSp
        /// <summary>
        /// Builds an HTML table from the result sets of the procedure named in a "BMT:PROC" tag.
        /// Table 0 holds one row of style settings (border, header visibility and colours, font
        /// sizes, border colours), table 1 holds the column alignments and table 2 holds the data
        /// rows to print. Fewer than three tables returns a fixed message in place of HTML. Any
        /// exception returns whatever HTML had been built so far, which may be an unclosed table.
        /// </summary>
        private string CreateBookMarkThmlTableTagFromSp(string str, List<string> LstAlignment, string _Deal_No, string Deal_Type, string TokenID, string UserID, Logger Logit)
        {
            StringBuilder sbHTMLTable = new StringBuilder();
            DataSet dsHtmlTagValues = null;
            try
            {


                // [BMT:COMFORTDEAL_EMAIL_INSTALLMENT_SCHEDULE_INDIAN]
                char[] delimiterChars = { ':' };
                string[] words = str.Split(delimiterChars);

                string _ProName = words[1].ToString();

                string[] ColumnAlignment = null;



                string HeaderText = string.Empty;
                SendEmailSettingBond_DB _dbsupport = new SendEmailSettingBond_DB(Logit, LoginId);
                dsHtmlTagValues = _dbsupport.GetHTMLTableTagValuesFromSP(_Deal_No, _ProName, Deal_Type, TokenID, UserID);

                if (dsHtmlTagValues.Tables.Count <= 2)
                {
                    return "Bookmark return blank rows.";
                }

                FormatDataTable(dsHtmlTagValues);

                // The alignments are one dash-separated string in the first row of table 1; for
                // example, "Left-Right-right" gives Left, Right, Right. Words other than left,
                // center or right are dropped, so later columns shift onto earlier alignments.
                ColumnAlignment = dsHtmlTagValues.Tables[1].Rows[0]["COLUMNALIGNMENT"].ToString().Split('-');

                //GET ALIGNMENT VALUES
                GetAlignment(ColumnAlignment, ref LstAlignment);



                // The border flag accepts "Y" or "YES" in any casing; any other value gives the
                // border style none. Both variants keep border-collapse, cellpadding 3 and
                // cellspacing 0.
                sbHTMLTable.Append("<table");
                if (dsHtmlTagValues.Tables[0].Rows[0]["tIsTableBorderVisible"].ToString() == "Y" || dsHtmlTagValues.Tables[0].Rows[0]["tIsTableBorderVisible"].ToString().ToUpper() == "YES")
                {
                    sbHTMLTable.Append(" style='border:1px solid #dddddd; border-collapse:collapse;'  cellpadding='3' cellspacing='0'>");
                }
                else
                {
                    sbHTMLTable.Append(" style='border:1px none #dddddd; border-collapse:collapse;'  cellpadding='3' cellspacing='0'>");
                }
                // This is header of table with color code.
                if (dsHtmlTagValues.Tables[0].Rows[0]["tIsColumnHeaderVisible"].ToString() == "Y" || dsHtmlTagValues.Tables[0].Rows[0]["tIsColumnHeaderVisible"].ToString() == "YES")
                {
                    // The header row is written only when tIsColumnHeaderVisible is exactly "Y" or
                    // "YES". Unlike the border flag, "yes" in lower case hides the header.
                    sbHTMLTable.Append("<THEAD>");
                    sbHTMLTable.Append("<TR>");

                    // Writes one header cell per data column, all centred and styled from table 0;
                    // thnowrap set to "Y" or "YES" adds nowrap.
                    for (int iCol = 0; iCol <= dsHtmlTagValues.Tables[2].Columns.Count - 1; iCol++)
                    {
                        sbHTMLTable.Append("<TH");
                        sbHTMLTable.Append(" align='Center'");

                        if (dsHtmlTagValues.Tables[0].Rows[0]["thnowrap"].ToString() == "Y" || dsHtmlTagValues.Tables[0].Rows[0]["thnowrap"].ToString() == "YES")
                        {
                            sbHTMLTable.Append(" nowrap");
                        }
                        sbHTMLTable.Append(" style='background-color: " + dsHtmlTagValues.Tables[0].Rows[0]["tcolumnheaderbackcolor"].ToString() + ";");
                        sbHTMLTable.Append(" color:" + dsHtmlTagValues.Tables[0].Rows[0]["tcolumnheaderforecolor"].ToString() + ";");
                        sbHTMLTable.Append(" font:bold " + dsHtmlTagValues.Tables[0].Rows[0]["tHeaderfontsize"].ToString() + "pt verdana;");
                        sbHTMLTable.Append("border:1px solid " + dsHtmlTagValues.Tables[0].Rows[0]["thBoderColor"].ToString() + ";'");
                        // The header text is the column name with underscores turned into spaces,
                        // so DUE_DATE shows as "DUE DATE".
                        sbHTMLTable.Append(">" + dsHtmlTagValues.Tables[2].Columns[iCol].ColumnName.ToString().Replace("_", " ") + "</TH>");
                    }
                    sbHTMLTable.Append("</TR>");
                    sbHTMLTable.Append(" </THEAD>");
                }
                sbHTMLTable.Append(" <TBODY>");
                // Body cells use a fixed white background and #333333 text, with the font size,
                // font family and cell border colour taken from table 0.
                foreach (DataRow dr in dsHtmlTagValues.Tables[2].Rows)
                {
                    sbHTMLTable.Append("<TR>");
                    for (int iCol = 0; iCol <= dsHtmlTagValues.Tables[2].Columns.Count - 1; iCol++)
                    {
                        sbHTMLTable.Append("<TD");
                        // LstAlignment is indexed by column position, so it needs at least as many
                        // entries as table 2 has columns. Entries already in the list on entry
                        // come first, because GetAlignment appends. Too few entries throws, and
                        // the catch then returns the partial HTML.
                        sbHTMLTable.Append(" align=\"" + LstAlignment[iCol] + "\"");
                        sbHTMLTable.Append(" style='background-color:#FFFFFF;");
                        sbHTMLTable.Append(" color:#333333;");
                        sbHTMLTable.Append(" font:" + dsHtmlTagValues.Tables[0].Rows[0]["tfontsize"].ToString() + "pt " + dsHtmlTagValues.Tables[0].Rows[0]["FontFamily"].ToString() + ";");
                        sbHTMLTable.Append(" border:1px solid " + dsHtmlTagValues.Tables[0].Rows[0]["tdBoderColor"].ToString() + ";'");
                        // Each cell value is turned into text by its column's .NET type in
                        // GetFormattedDataByType.
                        sbHTMLTable.Append(">" + GetFormattedDataByType(dr.Table.Columns[iCol].DataType, dr.ItemArray[iCol], dr.Table.Columns[iCol].ColumnName, Logit) + "</TD>");
                    }
                    sbHTMLTable.AppendLine("</TR>");
                }

                sbHTMLTable.Append(" </TBODY>");
                sbHTMLTable.Append("</table>");
                // Three line breaks follow the closing table tag in the returned HTML.
                sbHTMLTable.Append("<br /><br /><br />");
                return sbHTMLTable.ToString();
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("CreateBookMarkThmlTableTagFromSp : " + ex.ToString());
                return sbHTMLTable.ToString();
            }
            finally
            {
                if (dsHtmlTagValues != null)
                {
                    dsHtmlTagValues.Dispose();
                }
            }
        }
        #endregion Function: CreateBookMarkThmlTableTagFromSp

        #region Function : GetFormattedDataByType
        /// <summary>
        /// Turns one cell into display text by the column's .NET type. DateTime goes through the
        /// PelroRioDate extension, Double is printed with two decimals and the current culture's
        /// group separators (1234.5 becomes "1,234.50" under an English culture), and everything
        /// else uses ToString. A DBNull in a DateTime or Double column makes the cast or conversion
        /// throw and yields "". In other columns a DBNull yields DBNull's own ToString text.
        /// </summary>
        private string GetFormattedDataByType(System.Type columnType, object value, string ColName, Logger Logit)
        {
            try
            {
                Logit.LogDebugMessage("ColName : " + ColName + "-" + value);
                if (columnType == typeof(System.DateTime))
                {
                    // The date text comes from the PelroRioDate extension, not from a format
                    // string here.
                    return ((DateTime)value).PelroRioDate();

                }
                else if (columnType == typeof(System.Double))
                {
                    return Convert.ToDouble(value).ToString("N2");
                }
                else if (columnType == typeof(System.String))
                {
                    return value.ToString();
                }
                else
                {
                    return value.ToString();
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetFormattedDataByType : " + ex.ToString());
                return "";
            }
        }
        #endregion Function : GetFormattedDataByType

        #region Function: FormatDataTable

        /// <summary>
        /// Copies the Temp2 table's schema and rows and turns typed values into text. DateTime
        /// becomes the dd-MMM-yyyy pattern (two-digit day, short month name, four-digit year),
        /// Decimal and Double get four decimals with group separators, and Boolean cells become
        /// true. Any exception, including a missing Temp2 table, returns the copy as built so far,
        /// or null if cloning failed.
        /// </summary>
        private DataTable FormatDataTable(DataSet dsHtmlTagValues)
        {
            DataTable dtFormattedDT = null;

            try
            {

                dtFormattedDT = dsHtmlTagValues.Tables["Temp2"].Clone();
                int iCnt = 0;
                foreach (DataRow drSchedule in dsHtmlTagValues.Tables["Temp2"].Rows)
                {
                    // Before each import, the column at the same position as the row is set to
                    // String, so row 0 retypes column 0, row 1 retypes column 1, and so on.
                    dtFormattedDT.Columns[iCnt].DataType = typeof(System.String);
                    dtFormattedDT.ImportRow(drSchedule);
                    iCnt++;
                }
                foreach (DataColumn dtCol in dtFormattedDT.Columns)
                {
                    foreach (DataRow dtRow in dtFormattedDT.Rows)
                    {


                        // The switch reads each column's current type, so columns already retyped
                        // to String keep their values as they are.
                        switch (dtCol.DataType.Name)
                        {
                            case "Boolean":
                                // Every Boolean cell is overwritten with true, whatever it held.
                                dtRow[dtCol.ColumnName] = true;
                                break;
                            case "DateTime":
                                dtRow[dtCol.ColumnName] = Convert.ToDateTime(dtRow[dtCol.ColumnName]).ToString("dd-MMM-yyyy");
                                break;
                            case "Decimal":
                                dtRow[dtCol.ColumnName] = Convert.ToDouble(dtRow[dtCol.ColumnName]).ToString("N4");
                                break;
                            case "Double":
                                dtRow[dtCol.ColumnName] = Convert.ToDouble(dtRow[dtCol.ColumnName]).ToString("N4");
                                break;
                        }


                    }
                }
                return dtFormattedDT;
            }
            catch (Exception)
            {
                return dtFormattedDT;
            }
        }
        #endregion Function: FormatDataTable

        #region Function : GetAlignment
        /// <summary>
        /// Appends one normalised alignment word (Left, Center or Right) per recognised entry,
        /// trimming and ignoring case. For example, [" left ", "RIGHT", "top"] adds Left and Right.
        /// Unrecognised entries add nothing, the list is never cleared here, and exceptions are
        /// rethrown to the caller.
        /// </summary>
        private void GetAlignment(String[] ColumnAlignment, ref List<string> LstAlignment)
        {
            int i = 0;
            try
            {

                for (i = 0; i <= ColumnAlignment.Count() - 1; i++)
                {
                    if (ColumnAlignment[i].Trim().ToString().ToUpper() == "LEFT")
                    {
                        LstAlignment.Add("Left");
                    }
                    else if (ColumnAlignment[i].Trim().ToString().ToUpper() == "CENTER")
                    {
                        LstAlignment.Add("Center");
                    }
                    else if (ColumnAlignment[i].Trim().ToString().ToUpper() == "RIGHT")
                    {
                        LstAlignment.Add("Right");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion Function : GetAlignment


        #region Function: ReplaceTagsWithValues
        /// <summary>
        /// Replaces every tag listed in the class-level tag_info table with its TAG_VALUE, except
        /// BMT and SP tags, working in table order. The result appears both in the ref argument and
        /// in the returned string. BMT and SP placeholders stay in the text for
        /// ReplaceTagsBMTTagWithValues and ReplaceTagsStoreProcTagWithValues. Errors are logged and
        /// rethrown.
        /// </summary>
        private string ReplaceTagsWithValues(ref string docgentag, Logger Logit)
        {
            Logit.LogInformationMessage("Inside ReplaceTagsWithValues function");
            try
            {
                // GET UDF TAG VALUE FROM DOCGENTAG VALUE
                GetDbTagsFromUdfTag(docgentag, Logit);


                for (int i = 0; i < tag_info.Rows.Count; i++)
                {
                    // Only the text before the first colon is compared, so "BMT:PROC" and
                    // "SP:PROC:COL" are skipped, while a tag such as BMT_X is replaced like any
                    // other.
                    if (CheckSpecialTagForReplacement(tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString(), Logit))
                    {
                    }
                    else
                    {
                        // An empty value prints as "-". Ampersands are escaped for HTML, e.g.
                        // "A&B" becomes "A&amp;B". No other characters are escaped.
                        docgentag = docgentag.Replace("[" + tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString() + "]", Convert.ToString(tag_info.Rows[i]["TAG_VALUE"].ToString() == "" ? "-" : tag_info.Rows[i]["TAG_VALUE"].ToString().Replace("&", "&amp;")));

                    }

                }


                // The whole filled template is logged only when Email_Show_Limited_Log is exactly
                // "N".
                if (Email_Show_Limited_Log == "N")
                {
                    Logit.LogDebugMessage("final templateline= " + docgentag);
                }

                return docgentag;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ReplaceTagsWithValues " + ex.Message);
                throw ex;
            }
        }
        #endregion Function: ReplaceTagsWithValues


        #region Function: ReplaceTagsBMTTagWithValues
        /// <summary>
        /// Swaps the "[FindTag]" placeholder for prepared HTML; for example, FindTag "BMT:PROC"
        /// replaces every "[BMT:PROC]" occurrence. An empty Html removes the placeholder. An empty
        /// template, or one without FindTag, comes back unchanged. Errors are logged and rethrown.
        /// </summary>
        private string ReplaceTagsBMTTagWithValues(string docgentag, string Html, string FindTag, Logger Logit)
        {
            Logit.LogInformationMessage("Inside ReplaceTagsBMTTagWithValues function");
            try
            {
                // GET UDF TAG VALUE FROM DOCGENTAG VALUE
                GetDbTagsFromUdfTag(docgentag, Logit);


                if (docgentag != "")
                {
                    // The presence test looks for FindTag without brackets, while Replace needs
                    // the bracketed form. Text that holds only the bare name therefore passes
                    // through unchanged.
                    if (docgentag.Contains(FindTag))
                    {
                        docgentag = docgentag.Replace("[" + FindTag + "]", Convert.ToString(Html.ToString() == "" ? "" : Html.ToString()));

                    }
                }

                return docgentag;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ReplaceTagsBMTTagWithValues " + ex.Message);
                throw ex;
            }
        }
        #endregion Function: ReplaceTagsBMTTagWithValues


        #region Function: ReplaceTagsStoreProcTagWithValues
        /// <summary>
        /// Performs the same splice as ReplaceTagsBMTTagWithValues for a stored-procedure result,
        /// but without the GetDbTagsFromUdfTag call. For example, FindTag "SP:PROC:COL" with Html
        /// "12.50" turns "[SP:PROC:COL]" into "12.50".
        /// </summary>
        private string ReplaceTagsStoreProcTagWithValues(string docgentag, string Html, string FindTag, Logger Logit)
        {
            Logit.LogInformationMessage("Inside ReplaceTagsStoreProcTagWithValues function");
            try
            {
                if (docgentag != "")
                {
                    if (docgentag.Contains(FindTag))
                    {
                        docgentag = docgentag.Replace("[" + FindTag + "]", Convert.ToString(Html.ToString() == "" ? "" : Html.ToString()));

                    }
                }
 
                return docgentag;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ReplaceTagsStoreProcTagWithValues " + ex.Message);
                throw ex;
            }
        }
        #endregion Function: ReplaceTagsStoreProcTagWithValues

        #region Function: GetDbTagsFromUdfTag
        /// <summary>
        /// Lists every run of word characters that contains an underscore, inside or outside
        /// brackets. The text is split on "[" and "]", and each piece is scanned with
        /// [A-Za-z_0-9]*, whose empty matches are dropped. For example, "Rate [DEAL_RATE] in [CCY]
        /// per ACT_365" gives DEAL_RATE and ACT_365 but not CCY. Duplicates are kept, and errors
        /// are logged and rethrown.
        /// </summary>
        private List<string> GetDbTagsFromUdfTag(string formulaTag, Logger Logit)
        {
            Logit.LogInformationMessage("Inside GetDbTagsFromUdfTag function");
            List<string> lstUdfTags = new List<string>();
            string[] separatingStrings = { "[", "]" };

            try
            {


                foreach (string s in formulaTag.Split(separatingStrings, StringSplitOptions.None))
                {
                    foreach (System.Text.RegularExpressions.Match m in Regex.Matches(s, "[A-Za-z_0-9]*"))
                    {
                        // Each Match here holds a single Capture equal to its own value, because
                        // the pattern has no groups.
                        foreach (System.Text.RegularExpressions.Capture c in m.Captures)
                        {
                            if ((c.Value.Length != 0) && (c.Value.Contains("_")))
                            {
                                lstUdfTags.Add(c.Value);
                            }
                        }
                    }
                }

                return lstUdfTags;
            }

            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetDbTagsFromUdfTag " + ex.Message);
                throw ex;
            }
            finally
            {
                Logit.LogInformationMessage("End GetDbTagsFromUdfTag function");
            }
        }
        #endregion Function: GetDbTagsFromUdfTag


        #region Function : InsertTagsInDatatable
        /// <summary>
        /// Interface variant of InsertTagsInDatatable: it loads the regex matches into tag_info in
        /// the same way, but does not collect SP tags. It then evaluates only FUNCTION tags,
        /// through GetTagValueFromDtInterface, instead of reading columns from the database.
        /// Returns false when no tag was found, when evaluation reports false, or on any exception.
        /// </summary>
        public bool InsertTagsInDatatableForInterface(ref MatchCollection matches, string _EmailSetting, ref DataTable tag_info, string _dealType, string _FIXTAG, string _FIXTAG_REPLYTO, ref List<string> lstHTMLTableTag,  string ens_id, Logger Logit, string _EmailAlertName, string Deal_no, Int64 Entity_ID )
        {
            int iCount = 0;
            string _Tag = string.Empty;

            try
            {
               

                Logit.LogInformationMessage("Start executing InsertTagsInDatatable function.");
                // Rows are addressed by iCount, which counts from zero, so tag_info is expected to
                // be empty on entry. If the table held earlier rows, these fields would be written
                // onto those rows instead.
                foreach (Match m in matches)
                {
                    foreach (System.Text.RegularExpressions.Capture c in m.Captures)
                    {
                        // Rows.Add with one value fills only the first column, using the trimmed,
                        // upper-case bracketed text; for example, " [deal_rate]" stores
                        // "[DEAL_RATE]".
                        tag_info.Rows.Add(c.Value.Trim().ToUpper());
                        if (c.Value.ToString().Replace("[", "").Replace("]", "").ToString().StartsWith("BMT"))
                        {
                            lstHTMLTableTag.Add(c.Value.ToString().Replace("[", "").Replace("]", ""));
                        }                         

                        // TAGS_WITHOUT_BRACKETS keeps the original casing. Every "[" and "]" is
                        // removed, not only the outer pair.
                        tag_info.Rows[iCount]["TAGS_WITHOUT_BRACKETS"] = c.Value.ToString().Replace("[", "").Replace("]", "");

                        string _tagstr = string.Empty;
                        _tagstr = c.Value.ToString().Replace("[", "").Replace("]", "").Trim();

                        if (CheckSpecialTag(_tagstr, Logit) == false)
                        {
                            // For ordinary tags the alias is the text up to the first underscore,
                            // so DEAL_TRADE_DATE becomes TRADE_DATE. A tag with no underscore
                            // keeps its full text, because IndexOf gives -1 and the substring
                            // starts at 0.
                            tag_info.Rows[iCount]["WITHOUT_ALIAS_TAG_VALUE"] = _tagstr.Substring(_tagstr.IndexOf("_") + 1);
                            if (Email_Show_Limited_Log.ToUpper() == "N")
                                Logit.LogDebugMessage("If part " + tag_info.Rows[iCount]["WITHOUT_ALIAS_TAG_VALUE"].ToString());

                        }
                        else
                        {
                            // Special tags such as "FUNCTION:..." keep their full text here, and
                            // the later FUNCTION prefix checks rely on that.
                            tag_info.Rows[iCount]["WITHOUT_ALIAS_TAG_VALUE"] = c.Value.ToString().Replace("[", "").Replace("]", "");

                            if (Email_Show_Limited_Log.ToUpper() == "N")
                                Logit.LogDebugMessage("else part " + tag_info.Rows[iCount]["WITHOUT_ALIAS_TAG_VALUE"].ToString());
                        }

                        iCount += 1;
                    }
                }
                // ToTable(true) returns a new table with one row per distinct combination of all
                // column values. Assigning it to the ref parameter hands the caller the
                // deduplicated table. Tags that differ only in casing stay as separate rows,
                // because TAGS_WITHOUT_BRACKETS keeps the original casing.
                tag_info = tag_info.DefaultView.ToTable(true); //Remove Repated Tags
                tag_info.AcceptChanges();

                Logit.LogInformationMessage("tag_info total row count " + tag_info.Rows.Count);

                // An empty table means the matches held no tag, and that is reported as false.
                if (tag_info.Rows.Count > 0)
                {

                  
                    if ((GetTagValueFromDtInterface(tag_info, _EmailSetting, _dealType, _FIXTAG, _FIXTAG_REPLYTO, ens_id, Logit, _EmailAlertName, Deal_no, Entity_ID) == true))
                    {
                        return true;
                    }
                    else
                    {
                        Logit.LogErrorMessage("GetTagValueFromDt : return false");
                        return false;
                    }
                }
                else
                {

                    Logit.LogErrorMessage("tag_info total row count zero");
                    return false;
                }

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("InsertTagsInDatatable " + ex.Message);
                return false;

            }
        }

        #region Function: GetTagValueFromDt
        /// <summary>
        /// Fills TAG_FORMAT, DATATYPE and TAG_VALUE in tag_info. It first reads format metadata for
        /// all bracket-free names and marks unknown ordinary tags TagNotFound. It then builds a
        /// PREFIX.COLUMN list of the remaining ordinary tags, fetches one row of values for the
        /// deal into the class-level dtTagValue, and formats each value with the deal's currency
        /// rounding. FUNCTION tags missing from the result are evaluated afterwards. When no
        /// ordinary tag remains, GetAllSpecialTagValues is called instead. Returns false if the
        /// value query finds no row or anything throws.
        /// </summary>
        private bool GetTagValueFromDt(DataTable tag_info, string _Deal_No, string _EmailSetting, string _dealType, string _FIXTAG, string _FIXTAG_REPLYTO, Logger Logit, string _EmailAlertName, Int64 entity_id, string ens_id, DataSet dsCommonFunction)
        {
            SendEmailSettingBond_DB SendEmailSettingsDB = null;
            DataTable dtTagFormat = null;
            try
            {
                Logit.LogInformationMessage("Function execution START GetTagValueFromDt. ");
                string strtagcolumn = string.Empty;
                DataRow[] foundRow;
              
                //GET WITHOUTR ALIAS TAG VALUE SEPERATED BY COMMA FROM DT
                for (int i = 0; i < tag_info.Rows.Count; i++)
                {
                    // The format query list includes every tag, special ones too; for example, it
                    // gives "DEAL_RATE,FUNCTION:X" once the trailing comma is cut.
                    strtagcolumn = strtagcolumn + tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"] + ",";
                }

                if (strtagcolumn != "" && strtagcolumn.EndsWith(","))
                {
                    strtagcolumn = strtagcolumn.Substring(0, strtagcolumn.LastIndexOf(","));
                }

                // GET TAG FORMAT INTO DT
                SendEmailSettingsDB = new SendEmailSettingBond_DB(Logit, LoginId);
                dtTagFormat = SendEmailSettingsDB.GetTagFormatValue(strtagcolumn);
                
                Logit.LogInformationMessage("dtTagFormat datatable total rows " + dtTagFormat.Rows.Count);
                if (dtTagFormat.Rows.Count < 0)
                {
                    return false;
                }
               
                for (int i = 0; i < tag_info.Rows.Count; i++)
                {
                    // COLUMN_NAME is matched against the full bracket-free name, alias prefix
                    // included, and only the first match is used.
                    foundRow = dtTagFormat.Select("COLUMN_NAME='" + tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString() + "'");
                    if (foundRow.Length > 0)
                    {
                        tag_info.Rows[i]["TAG_FORMAT"] = foundRow[0]["DTI_PRECISION"];
                        tag_info.Rows[i]["DATATYPE"] = foundRow[0]["DTI_DATA_TYPE"];
                    }
                    else
                    {
                        // Special tags without metadata are left unmarked, so they can still be
                        // evaluated further down.
                        if (CheckSpecialTag(tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString(), Logit) == false) //Change For Store Procedures
                        {
                            tag_info.Rows[i]["TAG_FORMAT"] = "TagNotFound";
                            tag_info.Rows[i]["TAG_VALUE"] = "TagNotFound";
                            if (Email_Show_Limited_Log == "N")
                            {
                                Logit.LogInformationMessage("For tag " + tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"] + " value set as TagNotFound.");
                            }
                        }
                    }
                }
                foundRow = null;
                dtTagFormat.Dispose();

                tag_info.AcceptChanges();
                Logit.LogInformationMessage("Tag_Format columns value is set into tag_info datatable");

                //CREATE STRING WITH COMMA SEPERATED VALE WITHOUT_ALIAS_TAG_NAME DT THAT VALUE USE FOR GETTING VALUE FROM ACTUAL TABLE
                string tagList = String.Empty;
                for (int i = 0; i < tag_info.Rows.Count; i++)
                {
                    // A tag joins the value list only if it is not special, contains an underscore
                    // and was not marked TagNotFound; the TagNotFound test ignores case.
                    if (!(CheckSpecialTag(tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString(), Logit)) && tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString().Contains("_") && tag_info.Rows[i]["TAG_VALUE"].ToString().ToUpper() != "TagNotFound".ToUpper())  // TAG_VALUE ADDED FOR REPETATION AVOIDANCE OF COMMON FUNCTION TAGS
                    {
                        // The first underscore becomes a dot that separates alias from column; for
                        // example, DEAL_TRADE_DATE gives DEAL.TRADE_DATE.
                        tagList = tagList + tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString().Remove(tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString().IndexOf("_")) + "." + tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString().Remove(0, tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString().IndexOf("_") + 1) + ",";
                    }
                }

                //REMOVE LAST COMMA FROM TAG_LIST
                if (tagList != "" && tagList.EndsWith(","))
                {
                    tagList = tagList.Substring(0, tagList.LastIndexOf(","));
                    if (Email_Show_Limited_Log == "N")
                    {
                        Logit.LogInformationMessage("template tag list value which is use for getting actual record from database is " + tagList);
                    }
                }

                //DATA FOUND IF TAG LENGTH IS GREATER THAN ZERO
                if (tagList != "")
                {

                    DataTable roundingTable = new DataTable();
                    DataTable srpRounding = new DataTable();

                    if (SendEmailSettingsDB == null)
                    {
                        SendEmailSettingsDB = new SendEmailSettingBond_DB(Logit, LoginId);
                    }

                    // Rounding rows for the deal are loaded first. When there are any,
                    // InsertCcyRoundingInDatatable fills srpRounding from them, and both tables go
                    // to FormatValue for each value. With no rounding rows, srpRounding stays an
                    // empty table.
                    roundingTable = SendEmailSettingsDB.GettCurrencyFormatingValue(_Deal_No, _dealType);

                    if (roundingTable.Rows.Count > 0)
                    {
                        if (Email_Show_Limited_Log == "N")
                        {
                            Logit.LogInformationMessage("dtCurrencyFormatingValue Rows Count " + roundingTable.Rows.Count);
                        }
                        InsertCcyRoundingInDatatable(roundingTable, srpRounding, Logit);
                    }

                    if (SendEmailSettingsDB == null)
                    {
                        SendEmailSettingsDB = new SendEmailSettingBond_DB(Logit, LoginId);
                    }

                    // The result is kept in the class-level dtTagValue, and only its first row is
                    // read below.
                    dtTagValue = SendEmailSettingsDB.getTagValueFromColumnName(_Deal_No, _EmailSetting, tagList, _dealType, _EmailAlertName);
                    dtTagValue.AcceptChanges();
                    Logit.LogInformationMessage("dtTagValue from ak2017 total rows= " + dtTagValue.Rows.Count + " total column count " + dtTagValue.Columns.Count);

                    if (dtTagValue.Rows.Count > 0)
                    {
                        if (Email_Show_Limited_Log == "N")
                        {
                            Logit.LogDebugMessage("F1");
                        }
                        for (int i = 0; i < tag_info.Rows.Count; i++)
                        {
                            if (Email_Show_Limited_Log == "N")
                            {
                                Logit.LogDebugMessage("F2");
                            }
                            // Result columns are named by the alias-free part, so the DEAL_RATE
                            // tag is read from column RATE.
                            if (dtTagValue.Columns.Contains(tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString()))
                            {
                                if (Email_Show_Limited_Log == "N")
                                {
                                    Logit.LogDebugMessage("F3");
                                }
                                if (Email_Show_Limited_Log == "N")
                                {
                                    Logit.LogDebugMessage("F4");
                                    Logit.LogInformationMessage("1!=2");
                                }
                                string tagValue = dtTagValue.Rows[0][tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString()].ToString();
                                // FormatValue receives the raw text together with the DATATYPE and
                                // TAG_FORMAT taken from the metadata earlier.
                                tag_info.Rows[i]["TAG_VALUE"] = FormatValue(_Deal_No, _dealType, tagValue, tag_info.Rows[i]["DATATYPE"].ToString(), tag_info.Rows[i]["TAG_FORMAT"].ToString(), roundingTable, srpRounding, Logit); 
                            }
                            else
                            {
                                if (CheckSpecialTag(tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString(), Logit) == false)
                                {
                                    if (Email_Show_Limited_Log == "N")
                                    {
                                        Logit.LogDebugMessage("F6");
                                    }
                                }
                                else
                                {
                                    if (Email_Show_Limited_Log == "N")
                                    {
                                        Logit.LogDebugMessage("F7");
                                    }
                                    // Of the special tags not returned as columns, only those
                                    // starting with FUNCTION are evaluated here; IF, FORMULA, BMT
                                    // and SP rows are not touched.
                                    if (tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString().StartsWith("FUNCTION"))
                                    {
                                        EvaluateFunction(tag_info, tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString(), _Deal_No, String.Empty, String.Empty, Logit, entity_id, _EmailAlertName, _dealType, ens_id, dtReferance_Number, dsCommonFunction);
                                    }
                                }
                            }
                        }
                        // Success is reported once every row has been visited, even if some tags
                        // received no value.
                        return true;
                    }
                    else
                    {
                        // A value query with no row fails the whole fill, even though formats were
                        // already set on tag_info.
                        Logit.LogErrorMessage("getTagValueFromColumnName : Store proc USP_GET_EmailDetails return zero values");
                        return false;
                    }
                }
                else
                {

                    // With no ordinary tag to query, the special tags are resolved by
                    // GetAllSpecialTagValues, and the method reports success regardless of what
                    // that call produces.
                    GetAllSpecialTagValues(tag_info, _Deal_No, _EmailSetting, _dealType, _FIXTAG, _FIXTAG_REPLYTO, "", "", Logit, entity_id, _EmailAlertName, ens_id, dsCommonFunction);
                    Logit.LogInformationMessage("tagList comma seperated return blank value");
                    return true;
                }

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetTagValueFromDt " + ex.Message);
                return false;
            }
            finally
            {
                Logit.LogInformationMessage("Function execution END GetTagValueFromDt. ");
                SendEmailSettingsDB = null;
            }
        }
        #endregion Function: GetTagValueFromDt

        #region Function: GetTagValueFromDtInterface
        /// <summary>
        /// Makes no database lookup. Each row whose alias-free text starts with FUNCTION is passed
        /// to EvaluateInterfaceFunction along with that text. The result is true unless an
        /// exception is thrown.
        /// </summary>
        private bool GetTagValueFromDtInterface(DataTable tag_info, string _EmailSetting, string _dealType, string _FIXTAG, string _FIXTAG_REPLYTO, string ens_id, Logger Logit, string _EmailAlertName, string Deal_no, Int64 Entity_ID)
        {
            try
            {
                Logit.LogInformationMessage("Function execution start GetTagValueFromDt. ");

                tag_info.AcceptChanges();
                Logit.LogInformationMessage("Tag_Format columns value is set into tag_info datatable");

                string lstTagValue = String.Empty;

                for (int i = 0; i < tag_info.Rows.Count; i++)
                {
                    if (tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString().StartsWith("FUNCTION"))
                    { 
                        EvaluateInterfaceFunction(tag_info, tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString(), string.Empty, string.Empty, ens_id, Logit, Deal_no, Entity_ID, _EmailAlertName, _dealType, dtReferance_Number);
                    }
                }

                return true;

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("GetTagValueFromDt " + ex.Message);
                return false;
            }
        }
        #endregion Function: GetTagValueFromDtInterface

        /// <summary>
        /// Loads the tag matches of a template into tag_info and fills their values for one deal.
        /// Tags beginning with BMT go to lstHTMLTableTag and tags beginning with SP go to
        /// lstSPSupportTag, both without brackets and once per occurrence. Values come from
        /// GetTagValueFromDt. Returns false when there are no tags, when the lookup fails, or on
        /// any exception.
        /// </summary>
        public bool InsertTagsInDatatable(ref MatchCollection matches, string _Deal_No, string _EmailSetting, ref DataTable tag_info, string _dealType, string _FIXTAG, string _FIXTAG_REPLYTO, ref List<string> lstHTMLTableTag, ref List<string> lstSPSupportTag, Logger Logit, string _EmailAlertName, Int64 entity_id, string ens_id, DataSet dsCommonFunction)
        {
            int iCount = 0;
            string _Tag = string.Empty;

            try
            {
              

                Logit.LogInformationMessage("Start executing InsertTagsInDatatable function.");
                foreach (Match m in matches)
                {
                    foreach (System.Text.RegularExpressions.Capture c in m.Captures)
                    {
                        tag_info.Rows.Add(c.Value.Trim().ToUpper());
                        if (c.Value.ToString().Replace("[", "").Replace("]", "").ToString().StartsWith("BMT"))
                        {
                            lstHTMLTableTag.Add(c.Value.ToString().Replace("[", "").Replace("]", ""));
                        }
                        if (c.Value.ToString().Replace("[", "").Replace("]", "").ToString().StartsWith("SP"))
                        {
                            lstSPSupportTag.Add(c.Value.ToString().Replace("[", "").Replace("]", ""));
                        }

                        tag_info.Rows[iCount]["TAGS_WITHOUT_BRACKETS"] = c.Value.ToString().Replace("[", "").Replace("]", "");

                        string _tagstr = string.Empty;
                        _tagstr = c.Value.ToString().Replace("[", "").Replace("]", "").Trim();

                        if (CheckSpecialTag(_tagstr, Logit) == false)
                        {
                            tag_info.Rows[iCount]["WITHOUT_ALIAS_TAG_VALUE"] = _tagstr.Substring(_tagstr.IndexOf("_") + 1);
                            if (Email_Show_Limited_Log.ToUpper() == "N")
                                Logit.LogInformationMessage("If part " + tag_info.Rows[iCount]["WITHOUT_ALIAS_TAG_VALUE"].ToString());

                        }
                        else
                        {
                            tag_info.Rows[iCount]["WITHOUT_ALIAS_TAG_VALUE"] = c.Value.ToString().Replace("[", "").Replace("]", "");

                            if (Email_Show_Limited_Log.ToUpper() == "N")
                                Logit.LogInformationMessage("else part " + tag_info.Rows[iCount]["WITHOUT_ALIAS_TAG_VALUE"].ToString());
                        }

                        iCount += 1;
                    }
                }
                // As in the interface variant, the deduplicated table replaces the caller's
                // tag_info through the ref parameter before any value is looked up.
                tag_info = tag_info.DefaultView.ToTable(true); //Remove Repated Tags
                tag_info.AcceptChanges();

                Logit.LogInformationMessage("tag_info total row count " + tag_info.Rows.Count);

                if (tag_info.Rows.Count > 0)
                {

                    //GET TAG VALUE FROM DATABASE
                    if ((GetTagValueFromDt(tag_info, _Deal_No, _EmailSetting, _dealType, _FIXTAG, _FIXTAG_REPLYTO, Logit, _EmailAlertName, entity_id, ens_id, dsCommonFunction) == true))
                    {
                        return true;
                    }
                    else
                    {
                        Logit.LogErrorMessage("GetTagValueFromDt : return false");
                        return false;
                    }
                }
                else
                {

                    Logit.LogErrorMessage("tag_info total row count zero");
                    return false;
                }

            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("InsertTagsInDatatable " + ex.Message);
                return false;

            }

        }
        #endregion Function : InsertTagsInDatatable



        #region Function: CheckSpecialTag
        /// <summary>
        /// A tag is special when its text before the first colon is exactly one of FUNCTION,
        /// FORMULA, IF, FIXTAG_XX, BMT or SP, with case counted. For example, "FUNCTION:GETX" and
        /// "IF" are special, while "function:GETX" and "FIXTAG_XY" are not. Special tags keep their
        /// full text as their alias-free name and are left out of the column query list. Errors are
        /// logged and rethrown.
        /// </summary>
        private bool CheckSpecialTag(string Tag,  Logger Logit)
        {
            try
            {


                string[] specialTag = { "FUNCTION", "FORMULA", "IF", "FIXTAG_XX", "BMT", "SP" };
                char[] delimiterChars = { ':' };
                string[] words = Tag.Split(delimiterChars);
                if (words.Length > 0)
                {
                    if (specialTag.Contains(words[0]))
                        return true;
                    else
                        return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("CheckSpecialTag " + ex.Message);
                throw ex;
            }
        }
        #endregion Function: CheckSpecialTag



        #region Function: CheckSpecialTag For Replaceing
        /// <summary>
        /// Narrower test used when splicing plain values: only BMT and SP tags, compared in the
        /// same way, count as special here, so ReplaceTagsWithValues leaves those tags in place.
        /// </summary>
        private bool CheckSpecialTagForReplacement(string Tag, Logger Logit)
        {
            try
            {


                string[] specialTag = { "BMT", "SP" };
                char[] delimiterChars = { ':' };
                string[] words = Tag.Split(delimiterChars);
                if (words.Length > 0)
                {
                    if (specialTag.Contains(words[0]))
                        return true;
                    else
                        return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("CheckSpecialTag " + ex.Message);
                throw ex;
            }
        }
        #endregion Function: CheckSpecialTagForReplacement
    }
}
