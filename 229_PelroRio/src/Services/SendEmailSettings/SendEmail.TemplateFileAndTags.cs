/*
 * Turns a subject string that contains bracketed tags into the final email subject. For table tags
 * it also builds HTML tables and picks up an email body file. ReadTemplateFile and
 * ReadTemplateFileForSubject each start a fresh tag_info table. InsertTagsInDatatable then adds
 * one row per distinct tag and hands the table to GetTagValueFromDt, GetUdfTagValueFromDealNo
 * fills UDATF_ tag values from one database call, and ReplaceTagsWithValues swaps each bracketed
 * tag for its value. The tag_info field is shared instance state that exists only from the start
 * of a read call to its finally block, so the lookup and replace helpers must run inside that
 * window. Tags starting with BMT are left in the text and rendered by
 * CreateBookMarkThmlTableTagFromSp as inline-styled HTML tables built from a stored procedure's
 * result sets.
 */
using PelroRio.NDLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
namespace PelroRio.Services.SendEmailSettings
{
    using PelroRio.Services.DocGen.DocumentGeneration.V47;
    using PelroRio.Services.Market.V47;
    using PelroRio.SVCLib.Core.V47;
    using System.IO.Compression;
    using System.Data.SqlClient;
    public partial class SendEmail : ISendEmailSetting
    {
        /// <summary>
        /// checking that the value is a number or not
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public bool IsNumeric(string text)
        {
            // Uses the current culture and double's default number styles, so "12.5" and "-3" give
            // true, while "abc", an empty string or null give false; the parsed value itself is
            // discarded.
            double test;
            return double.TryParse(text, out test);
        }

        /// <summary>
        /// checking that the tag is of datetime format
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool IsDate(Object obj)
        {
            // A value whose text parses as a date is accepted only if it falls in the current
            // month of the current year by the local clock, so the same day and month in another
            // year gives false; text that does not parse lands in the catch and gives false.
            string strDate = obj.ToString();
            try
            {
                DateTime dt = DateTime.Parse(strDate);
                if ((dt.Month != DateTime.Now.Month) || (dt.Day < 1 && dt.Day > 31) ||
                    (dt.Year != DateTime.Now.Year))
                    return false;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Method to get the templateline and then take query and call get extracted datatable
        /// and then after we will send document to the  function where the replacement of tags will happen
        /// </summary>
        /// <param name="_SettingName"></param>
        /// <param name="aBytes"></param>
        /// <param name="_Deal_No"></param>
        /// <param name="_EmailSetting"></param>
        /// <param name="MailSubject"></param>
        /// <param name="MailBody"></param>
        /// <param name="Entity_ID"></param>
        /// <param name="_dealType"></param>
        /// <param name="ByteArrEmailBody"></param>
        /// <param name="_FIXTAG"></param>
        /// <param name="_FIXTAG_REPLYTO"></param>
        /// <returns></returns>
        private bool ReadTemplateFile(string _SettingName, byte[] aBytes, string _Deal_No, string _EmailSetting,
            ref StringBuilder MailSubject, ref StringBuilder MailBody, long Entity_ID, string _dealType, ref byte[] ByteArrEmailBody,
            string _FIXTAG, string _FIXTAG_REPLYTO, string Template_file_Path, string Ens_Misc1,
            string ENS_Misc2, string template_id, string subject, string ens_id, string Subject, string EveCalSPParam, string EmailAlertName, string RFQID)
        {

            // The text to fill comes from the subject argument, not from Template_file_Path or
            // aBytes. The result is true with MailSubject filled, true with placeholder text when
            // no tags are found, and false when tag loading fails, no rows remain or any step
            // throws.
            try
            {
                // A new table is built on every call and assigned to the shared field, which the
                // finally block resets to null. TAGS must stay the first column because
                // InsertTagsInDatatable adds each row from a one-element array, which lands in
                // column 0.
                tag_info = new DataTable("tag_info");
                Logit.LogInformationMessage("start executing ReadTemplateFile function.");
                
                if (!tag_info.Columns.Contains("TAGS"))
                { tag_info.Columns.Add("TAGS"); }
                // Email_Show_Limited_Log set to "N" turns on these per-column debug lines; any
                // other value keeps the log short.
                if (Email_Show_Limited_Log == "N")
                    Logit.LogDebugMessage("TAGS column addes in tag_info datatable");
                if (!tag_info.Columns.Contains("TAGS_WITHOUT_BRACKETS"))
                { tag_info.Columns.Add("TAGS_WITHOUT_BRACKETS"); }
                if (!tag_info.Columns.Contains("TAGS_WITHOUT_BRACKETS"))
                { tag_info.Columns.Add("TAGS_WITHOUT_BRACKETS"); }
                if (Email_Show_Limited_Log == "N")
                    Logit.LogDebugMessage("TAGS_WITHOUT_BRACKETS column addes in tag_info datatable");
                if (!tag_info.Columns.Contains("WITHOUT_ALIAS_TAG_VALUE"))
                { tag_info.Columns.Add("WITHOUT_ALIAS_TAG_VALUE"); }
                if (Email_Show_Limited_Log == "N")
                    Logit.LogDebugMessage("WITHOUT_ALIAS_TAG_VALUE column addes in tag_info datatable");
                if (!tag_info.Columns.Contains("TAG_VALUE"))
                { tag_info.Columns.Add("TAG_VALUE"); }
                if (Email_Show_Limited_Log == "N")
                    Logit.LogDebugMessage("TAG_VALUE column addes in tag_info datatable");
                if (!tag_info.Columns.Contains("TAG_FORMAT"))
                { tag_info.Columns.Add("TAG_FORMAT"); }
                if (Email_Show_Limited_Log == "N")
                    Logit.LogDebugMessage("TAG_FORMAT column addes in tag_info datatable");
                if (!tag_info.Columns.Contains("DataType"))
                { tag_info.Columns.Add("DataType"); }
                if (Email_Show_Limited_Log == "N")
                    Logit.LogDebugMessage("DataType column addes in tag_info datatable");
                if (!tag_info.Columns.Contains("Column_Name"))
                { tag_info.Columns.Add("Column_Name"); }
                if (Email_Show_Limited_Log == "N")
                    Logit.LogDebugMessage("Column_Name column addes in tag_info datatable");

                string templateline = string.Empty;
                // Matches a '[' followed by any run of characters other than ']' and then ']'. For
                // example, "Deal [DEAL_NO] for [CPTY_NAME]" yields the two matches [DEAL_NO] and
                // [CPTY_NAME], and an unclosed '[' is not matched.
                string templatelineRegex = "\\[[^\\]]*\\]";
                systemTempPAth = Path.GetTempPath();


                templateline = subject;
                MatchCollection matches = Regex.Matches(templateline, templatelineRegex, RegexOptions.Multiline);
                // With no tags there is nothing to resolve, so placeholder text goes into both
                // subject and body and true is returned; from the return value alone, callers
                // cannot tell this apart from a filled template.
                if (matches.Count == 0)
                {
                    MailSubject.Append("Valid template missing");
                    MailBody.Append("Valid template missing");
                    Logit.LogErrorMessage("Valid template not found, tag may missing from template.");
                    return true;
                }
                else
                {
                    Logit.LogInformationMessage("Valid template found in template file.");


                    // LstAlignment is created once and shared by every BMT tag in the loop below;
                    // GetAlignment appends to it and never clears it.
                    List<string> LstAlignment = new List<string>();
                    List<string> lstHTMLTableTag = new List<string>();
                    StringBuilder sbHtmlTagValues = new StringBuilder();

                    StringBuilder sbcarTagValues = new StringBuilder();
                    string TableName = string.Empty;
                    // Order matters: InsertTagsInDatatable must fill tag_info and collect the BMT
                    // tags before UDF values are looked up and before replacement reads the table.
                    // Because tag_info is passed by ref, the field ends up pointing at the
                    // de-duplicated table built inside.
                    if (InsertTagsInDatatable(ref matches, _Deal_No, _EmailSetting, ref tag_info, _dealType, _FIXTAG, _FIXTAG_REPLYTO, ref lstHTMLTableTag, template_id, EmailAlertName, RFQID, ens_id))
                    {
                        // Lookup failures inside are logged and swallowed, so replacement still
                        // runs with whatever values GetTagValueFromDt already set.
                        GetUdfTagValueFromDealNo(_Deal_No, _EmailSetting, _dealType, ref tag_info);
                        if (tag_info.Rows.Count > 0)
                        {
                            // Replacement works on templateline through the ref argument; the
                            // returned string is the same text.
                            ReplaceTagsWithValues(ref templateline);
                        }
                        else
                        {
                            Logit.LogErrorMessage("tag_info : return zero rows");
                            return false;

                        }

                        sbHtmlTagValues = new StringBuilder();
                        sbcarTagValues = new StringBuilder();
                        
                       // The filled subject is appended trimmed; since MailSubject is the caller's
                       // builder, any text already in it stays in front.
                       MailSubject.Append(templateline.ToString().Trim());
                        FileStream objFileStream;
                        if (lstHTMLTableTag.Count > 0)
                        {
                            // Each BMT tag, such as "BMT:TRADES", is passed to
                            // CreateBookMarkThmlTableTagFromSp with Ens_Misc1 and ENS_Misc2 as its
                            // TokenID and UserID arguments.
                            foreach (string value in lstHTMLTableTag)
                            {
                                 CreateBookMarkThmlTableTagFromSp(value, LstAlignment, _Deal_No, _dealType, Ens_Misc1, ENS_Misc2);
                                // Reassigning the ref parameter hands the caller a new, empty
                                // MailBody builder on each pass of the loop.
                                MailBody = new StringBuilder();
                            }
                        }
                        // ByteArrEmailBody comes back null unless a file exists at the sFilePath
                        // field. When it does, its whole content is read in one call and the file
                        // is then deleted, so a second call finds nothing and returns a null body.
                        ByteArrEmailBody = null;
                        if (File.Exists(sFilePath))
                        {
                            objFileStream = new FileStream(sFilePath, FileMode.Open, FileAccess.Read);
                            ByteArrEmailBody = new byte[objFileStream.Length];
                            objFileStream.Read(ByteArrEmailBody, 0, Convert.ToInt32(objFileStream.Length));
                            objFileStream.Close();
                            objFileStream.Dispose();
                        }
                        if (File.Exists(sFilePath))
                            File.Delete(sFilePath);
                        sbHtmlTagValues = new StringBuilder();
                        sbcarTagValues = new StringBuilder();
                        return true;
                    }
                    else
                    {
                        Logit.LogErrorMessage("InsertTagsInDatatable : return false");
                        return false;
                    }
                }
            }
            catch (Exception exp)
            {
                // Any exception, including those rethrown by ReplaceTagsWithValues, is logged with
                // its message only and turned into false.
                Logit.LogErrorMessage("ReadTemplateFile " + exp.Message);
                return false;
            }
            finally
            {
                // Runs on every exit, including the early returns, so tag_info is null again once
                // the method returns.
                tag_info = null;
            }
        }

        /// <summary>
        /// Redd Template File for subject
        /// </summary>
        /// <param name="_Deal_No">Deal number</param>
        /// <param name="_EmailSetting">emailsetting</param>
        /// <param name="MailSubject">mailsubject</param>
        /// <param name="Entity_ID">entity id</param>
        /// <param name="_dealType">deal type</param>
        /// <param name="_FIXTAG">fix tag</param>
        /// <param name="_FIXTAG_REPLYTO">fix tag rply to</param>
        /// <returns></returns>
        private bool ReadTemplateFileForSubject(string _Deal_No, string _EmailSetting,
            ref StringBuilder MailSubject, long Entity_ID, string _dealType,
            string _FIXTAG, string _FIXTAG_REPLYTO, string template_id, string subject)
        {


            // Same flow as ReadTemplateFile, limited to the subject: no body, no BMT tables, and
            // the subject is appended untrimmed. The table is built before the try, so an
            // exception here reaches the caller instead of becoming false. These debug lines are
            // written whatever Email_Show_Limited_Log holds.
            tag_info = new DataTable("tag_info");
            Logit.LogInformationMessage("start executing ReadTemplateFile function.");
            
            if (!tag_info.Columns.Contains("TAGS"))
            { tag_info.Columns.Add("TAGS"); }
            Logit.LogDebugMessage("TAGS column addes in tag_info datatable");
            if (!tag_info.Columns.Contains("TAGS_WITHOUT_BRACKETS"))
            { tag_info.Columns.Add("TAGS_WITHOUT_BRACKETS"); }
            Logit.LogDebugMessage("TAGS_WITHOUT_BRACKETS column addes in tag_info datatable");
            if (!tag_info.Columns.Contains("TAGS_WITHOUT_BRACKETS"))
            { tag_info.Columns.Add("TAGS_WITHOUT_BRACKETS"); }
            Logit.LogDebugMessage("TAGS_WITHOUT_BRACKETS column addes in tag_info datatable");
            if (!tag_info.Columns.Contains("WITHOUT_ALIAS_TAG_VALUE"))
            { tag_info.Columns.Add("WITHOUT_ALIAS_TAG_VALUE"); }
            Logit.LogDebugMessage("WITHOUT_ALIAS_TAG_VALUE column addes in tag_info datatable");
            if (!tag_info.Columns.Contains("TAG_VALUE"))
            { tag_info.Columns.Add("TAG_VALUE"); }
            Logit.LogDebugMessage("TAG_VALUE column addes in tag_info datatable");
            if (!tag_info.Columns.Contains("TAG_FORMAT"))
            { tag_info.Columns.Add("TAG_FORMAT"); }
            Logit.LogDebugMessage("TAG_FORMAT column addes in tag_info datatable");
            if (!tag_info.Columns.Contains("DataType"))
            { tag_info.Columns.Add("DataType"); }
            Logit.LogDebugMessage("DataType column addes in tag_info datatable");
            if (!tag_info.Columns.Contains("Column_Name"))
            { tag_info.Columns.Add("Column_Name"); }
            Logit.LogDebugMessage("Column_Name column addes in tag_info datatable");



            string templateline = string.Empty;
            string templatelineRegex = "\\[[^\\]]*\\]";
            systemTempPAth = Path.GetTempPath();
            Logit.LogInformationMessage("temp path is set for temp file creation is " + sFilePath);
            try
            {

                templateline = subject;

                MatchCollection matches = Regex.Matches(templateline, templatelineRegex, RegexOptions.Multiline);
                // No tags yields the subject placeholder and true, as in ReadTemplateFile.
                if (matches.Count == 0)
                {
                    MailSubject.Append("Valid subject line missing");
                    Logit.LogErrorMessage("Valid subject line not found, tag may missing from subject line.");
                    return true;
                }
                else
                {
                    Logit.LogInformationMessage("Valid subject line found in subject line.");


                    List<string> LstAlignment = new List<string>();
                    List<string> lstHTMLTableTag = new List<string>();
                    StringBuilder sbHtmlTagValues = new StringBuilder();

                    StringBuilder sbcarTagValues = new StringBuilder();
                    string TableName = string.Empty;
                    // EmailAlertName, RFQID and ENS_ID are passed as empty strings on this path.
                    if (InsertTagsInDatatable(ref matches, _Deal_No, _EmailSetting, ref tag_info, _dealType, _FIXTAG, _FIXTAG_REPLYTO, ref lstHTMLTableTag, template_id, "", "", ""))
                    {
                        GetUdfTagValueFromDealNo(_Deal_No, _EmailSetting, _dealType, ref tag_info);
                        if (tag_info.Rows.Count > 0)
                        {
                            ReplaceTagsWithValues(ref templateline);
                        }
                        else
                        {
                            Logit.LogErrorMessage("tag_info : return zero rows");
                            return false;

                        }

                        MailSubject.Append(templateline);

                        return true;
                    }
                    else
                    {
                        Logit.LogErrorMessage("InsertTagsInDatatable : return false");
                        return false;
                    }

                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("ReadTemplateFile " + ex.Message);
                return false;

            }
            finally
            {
                tag_info = null;
            }

        }

        /// <summary>
        /// replacing the header and data row classes of the html table with inline styles
        /// </summary>
        /// <param name="emailBody"></param>
        /// <returns></returns>
        private void GetTDFormatScript(ref string emailBody)
        {

            try
            {
                // Swaps the exact attribute text class="clsHeaderRow" and class="clsDataRow" for
                // fixed inline style attributes. The match is case-sensitive and needs double
                // quotes, so markup written any other way is left as is; any exception leaves
                // emailBody as it was.
                string TdStyle = "style=\"background-color: #def0fa; color:#0c4191; font:bold 9pt verdana;border:1px solid #dddddd;width:140px;white-space:nowrap;text-align:left;\"";

                string Headerclass = "class=\"clsHeaderRow\"";


                string tdStyleData = "style=\"background-color:#FFFFFF; color:#333333; font:7.57.5pt arial; border:1px solid #dddddd;white-space:nowrap;text-align:left;\"";


                string tdDataclass = "class=\"clsDataRow\"";
                emailBody = emailBody.Replace(Headerclass, TdStyle);
                emailBody = emailBody.Replace(tdDataclass, tdStyleData);


            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// this is the getuvftagvalue in which we will get udf tags and then replaceing with the value.
        /// </summary>
        /// <param name="deal_no"></param>
        /// <param name="_EmailSetting"></param>
        /// <param name="_dealType"></param>
        /// <param name="tag_info"></param>

        private void GetUdfTagValueFromDealNo(string deal_no, string _EmailSetting, string _dealType, ref DataTable tag_info)
        {

            // Collects the alias-free names of all UDATF_ tags into one comma list and fetches
            // them in a single database call. Each returned column's first-row value is then
            // copied into every tag_info row with that name.
            string sudfTags = string.Empty;

            DataTable dtGetUdfTagValues = new DataTable("dtGetUdfTagValues");
            try
            {
                
                objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);

                for (int i = 0; i < tag_info.Rows.Count; i++)
                {
                    // The prefix test upper-cases first, so [udatf_x] counts too. For
                    // [UDATF_TRADE_DATE] the alias-free value is TRADE_DATE, which gives
                    // "TRADE_DATE," after one tag.
                    if (tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("UDATF_"))
                    {
                        sudfTags = sudfTags + tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString() + ",";
                    }
                }

                // The trailing comma is cut before the call, so two tags give
                // "TRADE_DATE,SETTLE_AMT"; with no UDATF_ tags no database call is made.
                if (sudfTags != "" && sudfTags.EndsWith(","))
                {
                    dtGetUdfTagValues = objDB.getTagValueFromColumnName(deal_no, _EmailSetting, sudfTags.Substring(0, sudfTags.LastIndexOf(',')), _dealType);

                    for (int i = 0; i < dtGetUdfTagValues.Columns.Count; i++)
                    {
                        var _FIXTAG = dtGetUdfTagValues.Columns[i].ColumnName.ToString();
                        // Only the first result row is read. An empty result throws on Rows[0],
                        // which the catch logs and swallows, leaving the rest of tag_info
                        // untouched. The column name is placed in quotes in a DataTable.Select
                        // filter, and every matching row gets the value.
                        tag_info.Select(string.Format("[WITHOUT_ALIAS_TAG_VALUE] = '{0}'", _FIXTAG)).ToList()
                            .ForEach(Myrow => Myrow["TAG_VALUE"] = Convert.ToString(dtGetUdfTagValues.Rows[0][_FIXTAG].ToString()));
                    }
                }

            }
            catch (Exception exp)
            {
                // Errors are logged and not rethrown, so the calling read method carries on to
                // replacement.
                Logit.LogErrorMessage("GetUdfTagValueFromDealNo " + exp.ToString());
                return;
            }
            finally
            {
                sudfTags = null;
                dtGetUdfTagValues = null;
            }

        }

        /// <summary>
        ///  functions to create htlm tables from the  html tags
        /// </summary>
        /// <param name="str">tag name</param>
        /// <param name="LstAlignment">stsort of alignment(left, right)</param>
        /// <param name="_Deal_No">tag name</param>
        /// <returns></returns>
        private string CreateBookMarkThmlTableTagFromSp(string str, List<string> LstAlignment, string _Deal_No, string Deal_Type, string TokenID, string UserID)
        {
            StringBuilder sbHtmlText = new StringBuilder();


            try
            {
                // The tag must look like BMT:NAME, and the part after the first colon is sent to
                // the stored procedure. A tag without a colon throws here and yields an empty
                // string through the catch.
                string sReplace = str.Split(':')[1].ToString();

                string[] ColumnAlignment = null;


                string sColumn = string.Empty;

                objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                // The DataSet is read by position: table 0 row 0 holds display settings, table 1
                // row 0 the column alignment list, and table 2 the rows to show.
                DataSet dsHtmlTagValues = objDB.GetHTMLTableTagValuesFromSP(_Deal_No, sReplace, Deal_Type, TokenID, UserID);

                // FormatDataTable returns a separate converted copy of the table named Temp2; the
                // cell text below comes from GetFormattedDataByType applied to table 2 and its own
                // column types.
                FormatDataTable(dsHtmlTagValues);


                // COLUMNALIGNMENT is split on '-', so "Left-Right-Center" gives one entry per
                // column of table 2, in column order.
                ColumnAlignment = dsHtmlTagValues.Tables[1].Rows[0]["COLUMNALIGNMENT"].ToString().Split('-');

                GetAlignment(ColumnAlignment, ref LstAlignment);


                sbHtmlText.Append("<table");
                // The border shows for exactly "Y" or any casing of "YES", while the header and
                // nowrap flags below accept only "Y" or upper-case "YES".
                if (dsHtmlTagValues.Tables[0].Rows[0]["tIsTableBorderVisible"].ToString() == "Y" || dsHtmlTagValues.Tables[0].Rows[0]["tIsTableBorderVisible"].ToString().ToUpper() == "YES")
                {
                    sbHtmlText.Append(" style='border:1px solid #dddddd; border-collapse:collapse;'  cellpadding='3' cellspacing='0'>");
                }
                else
                {
                    sbHtmlText.Append(" style='border:1px none #dddddd; border-collapse:collapse;'  cellpadding='3' cellspacing='0'>");

                }
                // header col set for text
                if (dsHtmlTagValues.Tables[0].Rows[0]["tIsColumnHeaderVisible"].ToString() == "Y" || dsHtmlTagValues.Tables[0].Rows[0]["tIsColumnHeaderVisible"].ToString() == "YES")
                {
                    sbHtmlText.Append("<THEAD>");
                    sbHtmlText.Append("<TR>");

                    // Header cells are always centred and show the column name with underscores
                    // turned into spaces, so TRADE_DATE becomes TRADE DATE. Colours, header font
                    // size and border colour come from the settings row.
                    for (int i = 0; i <= dsHtmlTagValues.Tables[2].Columns.Count - 1; i++)
                    {
                        sbHtmlText.Append("<TH");

                        sbHtmlText.Append(" align='Center'");
                        if (dsHtmlTagValues.Tables[0].Rows[0]["thnowrap"].ToString() == "Y" || dsHtmlTagValues.Tables[0].Rows[0]["thnowrap"].ToString() == "YES")
                        {
                            sbHtmlText.Append(" nowrap");
                        }

                        sbHtmlText.Append(" style='background-color: " + dsHtmlTagValues.Tables[0].Rows[0]["tcolumnheaderbackcolor"].ToString() + ";");
                        sbHtmlText.Append(" color:" + dsHtmlTagValues.Tables[0].Rows[0]["tcolumnheaderforecolor"].ToString() + ";");
                        sbHtmlText.Append(" font:bold " + dsHtmlTagValues.Tables[0].Rows[0]["tHeaderfontsize"].ToString() + "pt verdana;");
                        sbHtmlText.Append("border:1px solid " + dsHtmlTagValues.Tables[0].Rows[0]["thBoderColor"].ToString() + ";'");
                        sbHtmlText.Append(">" + dsHtmlTagValues.Tables[2].Columns[i].ColumnName.ToString().Replace("_", " ") + "</TH>");

                    }

                    sbHtmlText.Append("</TR>");
                    sbHtmlText.Append(" </THEAD>");

                }





                sbHtmlText.Append(" <TBODY>");

                foreach (DataRow dr1 in dsHtmlTagValues.Tables[2].Rows)
                {
                    sbHtmlText.Append("<TR>");
                    for (int i = 0; i <= dsHtmlTagValues.Tables[2].Columns.Count - 1; i++)
                    {
                        sbHtmlText.Append("<TD");

                        // Alignment is taken by column index, so LstAlignment must hold at least
                        // as many entries as table 2 has columns. A shorter list throws, and the
                        // catch returns the HTML built up to that point.
                        sbHtmlText.Append(" align=\"" + LstAlignment[i].ToString() + "\"");

                        sbHtmlText.Append(" style='background-color:#FFFFFF;");
                        sbHtmlText.Append(" color:#333333;");
                        // tfontsize is appended once. A value of 8 produces "8pt".
                        sbHtmlText.Append(" font:" + dsHtmlTagValues.Tables[0].Rows[0]["tfontsize"].ToString() + "pt " + dsHtmlTagValues.Tables[0].Rows[0]["FontFamily"].ToString() + ";");
                        sbHtmlText.Append(" border:1px solid " + dsHtmlTagValues.Tables[0].Rows[0]["tdBoderColor"].ToString() + ";'");

                        // Cell values pass through GetFormattedDataByType using table 2's own
                        // column types and names.
                        sbHtmlText.Append(">" + GetFormattedDataByType((dr1.Table.Columns[i].DataType), dr1.ItemArray[i], dr1.Table.Columns[i].ColumnName) + "</TD>");
                    }
                    sbHtmlText.AppendLine("</TR>");
                }
                sbHtmlText.Append(" </TBODY>");

                sbHtmlText.Append("</table>");

                // Three line breaks follow each table to separate it from whatever comes after it.
                sbHtmlText.Append("<br /><br /><br />");




                return sbHtmlText.ToString();


            }
            catch (Exception exp)
            {
                // On any failure the partial markup is returned rather than thrown, so the result
                // is not always a complete table.
                Logit.LogErrorMessage("CreateBookMarkThmlTableTagFromSp : " + exp.ToString());
                return sbHtmlText.ToString();
            }
        }

        /// <summary>
        /// Gets the column's value based on the data type
        /// </summary>
        /// <param name="columnType">Type of the column</param>
        /// <param name="value">Value</param>
        /// <param name="ColName">Col name</param>
        /// <returns></returns>
        private string GetFormattedDataByType(Type columnType, object value, string ColName)
        {



            try
            {
                // Each cell is logged at debug level with its column name before formatting.
                Logit.LogDebugMessage("ColName : " + ColName + "-" + (value == null ? null : value.ToString()));

                if (columnType == typeof(DateTime))
                {
                    // DateTime values go through Core_Date.PelroRioDate; a DBNull in a DateTime
                    // column fails the cast, and the catch returns an empty string.
                    return PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate((DateTime)(value));
                }
                else if (columnType == typeof(double))
                {
                    // Doubles use the N2 format of the current culture, so 1234.5 becomes
                    // "1,234.50" under an English culture. Decimal columns fall to the last branch
                    // and keep plain ToString output.
                    return Convert.ToDouble(value).ToString("N2");
                }
                else if (columnType == typeof(string))
                {
                    // A null value throws on ToString here and in the last branch, giving an empty
                    // string through the catch; DBNull prints as an empty string.
                    return value.ToString();
                }
                else
                {
                    return value.ToString();
                }


            }
            catch (Exception exp)
            {
                Logit.LogErrorMessage("GetFormattedDataByType : " + exp.ToString());
                return "";
            }


        }

        /// <summary>
        /// Formats the datatable
        /// </summary>
        /// <param name="dsHtmlTagValues">DataSet</param>
        /// <returns>Datatable</returns>
        private DataTable FormatDataTable(DataSet dsHtmlTagValues)
        {
            DataTable dtHtmlTagValues = null;
            try
            {


                // Clone copies the schema of the table named Temp2 but no rows. A missing Temp2
                // throws into the catch, which then returns null.
                dtHtmlTagValues = dsHtmlTagValues.Tables["Temp2"].Clone();
                int colCounter = 0;
                // colCounter advances once per row, so row 0 switches column 0 to string before it
                // is imported, row 1 switches column 1, and so on. Any exception ends the work,
                // and the table built so far is returned.
                foreach (DataRow dr1 in dsHtmlTagValues.Tables["Temp2"].Rows)
                {
                    dtHtmlTagValues.Columns[colCounter].DataType = typeof(string);
                    dtHtmlTagValues.ImportRow(dr1);
                    colCounter++;
                }
                foreach (DataColumn dc in dtHtmlTagValues.Columns)
                {
                    foreach (DataRow row in dtHtmlTagValues.Rows)
                    {

                        // Conversion goes by the column's current type name. Every Boolean cell is
                        // set to true, DateTime cells become dd-MMM-yyyy text, and Decimal and
                        // Double cells become N2 text such as "1,234.50"; other types are left
                        // alone.
                        switch (dc.DataType.Name)
                        {

                            case "Boolean":
                                row[dc.ColumnName] = true;
                                break;
                            case "DateTime":
                                row[dc.ColumnName] = Convert.ToDateTime(row[dc.ColumnName]).ToString("dd-MMM-yyyy");
                                break;
                            case "Decimal":
                                row[dc.ColumnName] = Convert.ToDouble(row[dc.ColumnName]).ToString("N2");
                                break;
                            case "Double":
                                row[dc.ColumnName] = Convert.ToDouble(row[dc.ColumnName]).ToString("N2");
                                break;
                            default:
                                break;
                        }

                    }

                }
                return dtHtmlTagValues;
            }
            catch (Exception exp)
            {
                return dtHtmlTagValues;
            }


        }

        /// <summary>
        /// GET ALLIGNMENT OF TABLE
        /// </summary>
        /// <param name="ColumnAlignment"></param>
        /// <param name="LstAlignment"></param>
        private void GetAlignment(string[] ColumnAlignment, ref List<string> LstAlignment)
        {
            // Entries are trimmed and compared case-insensitively, so " right " gives Right.
            // Entries matching none of the three words are dropped, shifting later alignments to
            // lower indices: "Left-XYZ-Right" gives Left, Right. Results are appended to
            // LstAlignment, and exceptions such as a null array go to the caller.
            int i = 0;
            try
            {

                //Adding tag no and alignment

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
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// ONLY REPLACE TEXT WITH VALUES
        /// </summary>
        /// <param name="docgentag"></param>
        /// <returns></returns>
        private string ReplaceTagsWithValues(ref string docgentag)
        {
            Logit.LogInformationMessage("Inside ReplaceTagsWithValues function");
            try
            {
                GetDbTagsFromUdfTag(docgentag);
                // Reads the shared tag_info field, so it only works while a read method holds the
                // table. Each non-BMT tag is replaced everywhere it appears, case-sensitively:
                // with TAGS_WITHOUT_BRACKETS DEAL_NO and value 42, "Deal [DEAL_NO]" becomes "Deal
                // 42", and an empty value removes the tag.
                for (int i = 0; i < tag_info.Rows.Count; i++)
                {
                    // The BMT test is case-sensitive, so table tags written with that prefix stay
                    // in the text untouched.
                    if (!tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString().StartsWith("BMT"))
                    {
                        docgentag = docgentag.Replace("[" + tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString() + "]", ((tag_info.Rows[i]["TAG_VALUE"].ToString() == "") ? "" : Convert.ToString(tag_info.Rows[i]["TAG_VALUE"].ToString())));
                    }
                }
                Logit.LogDebugMessage("final templateline= " + docgentag);
                return docgentag;
            }
            catch (Exception exp)
            {
                Logit.LogErrorMessage("ReplaceTagsWithValues " + exp.Message);
                // The error is logged and rethrown, and the read method's catch turns it into a
                // false result.
                throw exp;
            }

        }

        /// <summary>
        /// REPLACE ONLY HTML TAGS
        /// </summary>
        /// <param name="docgentag"></param>
        /// <param name="Html"></param>
        /// <param name="FindTag"></param>
        /// <returns></returns>
        private string ReplaceTagsBMTTagWithValues(string docgentag, string Html, string FindTag)
        {
            Logit.LogInformationMessage("Inside ReplaceTagsWithValues function");
            try
            {
                GetDbTagsFromUdfTag(docgentag);
             
                    // FindTag is given without brackets, for example "BMT:TRADES". The check looks
                    // for that bare text, then every "[BMT:TRADES]" is swapped for the HTML. An
                    // empty docgentag is returned unchanged, and a null Html throws and is
                    // rethrown after logging.
                    if (docgentag != "" && docgentag.Contains(FindTag))
                    {
                        docgentag = docgentag.Replace("[" + FindTag + "]", ((Html.ToString() == "") ? "" : Convert.ToString(Html.ToString())));
                    }
                
                return docgentag;
            }
            catch (Exception exp)
            {
                Logit.LogErrorMessage("ReplaceTagsWithValues " + exp.Message);
                throw exp;
            }

        }

        /// <summary>
        /// GETING ORIGINAL COLUMN BUT ALIAS NO PASSTHRU
        /// </summary>
        /// <param name="formulaTag"></param>
        /// <returns></returns>
        private List<string> GetDbTagsFromUdfTag(string formulaTag)
        {
            Logit.LogInformationMessage("Inside GetDbTagsFromUdfTag function");
            List<string> tags = new List<string>();

            string[] delimiters = new string[] { "[", "]" };

            try
            {
                // Splits the text at every '[' and ']' and keeps each run of letters, digits and
                // underscores that contains an underscore, whether inside brackets or not, so
                // "Deal [DEAL_NO] for [CPTY]" gives only DEAL_NO.
                foreach (string formulaTagWithoutBraces in formulaTag.Split(delimiters, StringSplitOptions.None))
                {
                    // The pattern also matches empty strings between characters, which the length
                    // check discards; each Match here holds a single capture.
                    foreach (var match in Regex.Matches(formulaTagWithoutBraces, @"[A-Za-z_0-9]*"))
                    {
                        foreach (Capture capture in ((Match)match).Captures)
                        {
                            if (capture.Value.Length != 0)
                            {
                                if (capture.Value.Contains("_"))
                                {
                                    tags.Add(capture.Value);
                                }
                            }
                        }
                    }
                }
                return tags;
            }
            catch (Exception exp)
            {
                Logit.LogErrorMessage("GetDbTagsFromUdfTag " + exp.Message);
                throw exp;
            }
        }

        /// <summary>
        /// getting tags in the tag_info datatable which will be the main datatable that will be having the tags and their values
        /// and this function will be used when getting the replacement ready
        /// </summary>
        /// <param name="matches"></param>
        /// <param name="_Deal_No"></param>
        /// <param name="_EmailSetting"></param>
        /// <param name="tag_info"></param>
        /// <param name="_dealType"></param>
        /// <param name="_FIXTAG"></param>
        /// <param name="_FIXTAG_REPLYTO"></param>
        /// <param name="lstHTMLTableTag"></param>
        /// <returns></returns>
        public bool InsertTagsInDatatable(ref MatchCollection matches, string _Deal_No,
            string _EmailSetting, ref DataTable tag_info, string _dealType,
            string _FIXTAG, string _FIXTAG_REPLYTO, ref List<string> lstHTMLTableTag, string template_id, string EmailAlertName, string RFQID, string ENS_ID)
        {
            int count = 0;
            string paramname = string.Empty;
            try
            {
                Logit.LogInformationMessage("Start executing InsertTagsInDatatable function.");
                foreach (Match match in matches)
                {
                    foreach (Capture capture in match.Captures)
                    {
                        // The one-element array fills the first column, TAGS, with the trimmed
                        // upper-case tag, so "[deal_no]" becomes "[DEAL_NO]". The other columns
                        // are then set through count, which assumes tag_info had no rows on entry.
                        tag_info.Rows.Add(new object[] { capture.Value.Trim().ToUpper() });

                        // The BMT test uses the original casing with brackets removed, and that
                        // bracket-free text, such as "BMT:TRADES", is what
                        // CreateBookMarkThmlTableTagFromSp later splits on ':'.
                        if (capture.Value.ToString().Replace("[", "").Replace("]", "").ToString().StartsWith(@"BMT"))
                        {
                            lstHTMLTableTag.Add(capture.Value.ToString().Replace("[", "").Replace("]", ""));
                        }

                        // TAGS_WITHOUT_BRACKETS keeps the original casing and spacing, because
                        // ReplaceTagsWithValues rebuilds the exact bracketed text from it.
                        tag_info.Rows[count]["TAGS_WITHOUT_BRACKETS"] = capture.Value.ToString().Replace("[", "").Replace("]", "");
                        string SplitTagValue = string.Empty;
                        SplitTagValue = capture.Value.ToString().Replace("[", "").Replace("]", "").Trim();
                        if (CheckSpecialTag(SplitTagValue) == false)
                        {

                            // For ordinary tags, the text after the first underscore is the lookup
                            // name: UDATF_TRADE_DATE gives TRADE_DATE. A tag with no underscore,
                            // such as DEAL, keeps its full text because IndexOf returns -1 and the
                            // substring starts at 0.
                            tag_info.Rows[count]["WITHOUT_ALIAS_TAG_VALUE"] = SplitTagValue.Substring(SplitTagValue.IndexOf("_") + 1);
                            Logit.LogDebugMessage("If part " + tag_info.Rows[count]["WITHOUT_ALIAS_TAG_VALUE"].ToString());
                        }
                        else
                        {
                            // Special tags keep their full text, so nothing after the prefix is
                            // cut.
                            tag_info.Rows[count]["WITHOUT_ALIAS_TAG_VALUE"] = capture.Value.ToString().Replace("[", "").Replace("]", "");
                            Logit.LogDebugMessage("else part " + tag_info.Rows[count]["WITHOUT_ALIAS_TAG_VALUE"].ToString());
                        }

                        count = count + 1;
                    }
                }

                // ToTable(true) keeps only rows that are distinct across all columns, so a tag
                // used twice becomes one row; Replace still swaps every occurrence later. The ref
                // assignment makes the caller's tag_info point at this new table.
                tag_info = tag_info.DefaultView.ToTable(true);
                tag_info.AcceptChanges();
              
                Logit.LogInformationMessage("tag_info total row count " + tag_info.Rows.Count.ToString());
                foreach (DataRow dr1 in tag_info.Rows)
                {
                    Logit.LogDebugMessage("TAGS_WITHOUT_BRACKETS column value : " + dr1["TAGS_WITHOUT_BRACKETS"].ToString());
                }
                if (tag_info.Rows.Count > 0)
                {
                    // The result of GetTagValueFromDt becomes this method's result; the remaining
                    // arguments are passed through unchanged.
                    if (GetTagValueFromDt(tag_info, _Deal_No, _EmailSetting, _dealType, _FIXTAG, _FIXTAG_REPLYTO, template_id, EmailAlertName, RFQID, ENS_ID))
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
            catch (Exception exp)
            {
                // Exceptions are logged by message and reported as false.
                Logit.LogErrorMessage("InsertTagsInDatatable " + exp.Message);
                return false;
            }
        }

        /// <summary>
        /// CHECKING SPECIAL TAGS
        /// </summary>
        /// <param name="Tag"></param>
        /// <returns></returns>
        private bool CheckSpecialTag(string Tag)
        {
            try
            {
                // Only the text before the first ':' is compared, exactly and case-sensitively.
                // "IF:X>1" and "BMT:TRADES" are special, but "if:x" and "BMT_X" are not, and
                // FIXTAG_XX counts only when it is the whole prefix.
                string[] SpecialTag = { "FUNCTION", "FORMULA", "IF", "FIXTAG_XX", "BMT" };
                string[] IfTag = Tag.Split(':');

                if (IfTag.Length > 0)
                {
                    if (SpecialTag.Contains(IfTag[0]))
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
            catch (Exception ex)
            {
                Logit.LogErrorMessage("CheckSpecialTag " + ex.Message);

                // A null Tag throws on Split; the error is logged and rethrown, and
                // InsertTagsInDatatable turns it into false.
                throw ex;
            }

        }
    }
}
