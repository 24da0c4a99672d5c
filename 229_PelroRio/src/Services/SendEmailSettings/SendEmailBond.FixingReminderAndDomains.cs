/*
 * Fills and checks email template tags, builds an HTML body with an embedded logo, tests recipient
 * domains, and in testing mode redirects recipients to configured testing addresses. Tag work goes
 * from tag_info rows to database lookups: formats, then column values, then the special-tag and
 * FUNCTION handlers. The results land in the TAG_FORMAT and TAG_VALUE columns. In the testing
 * path, AddTestingEmailIDOnly first writes an attachment listing the current To and CC addresses.
 * Only then does it let CheckLookupEmailTO and CheckLookupEmailCC clear and rebuild those lists,
 * and it records what changed on the MonitorTableParameter. The class fields systemTempPAth,
 * sFilePath, dtTagValue, dtReferance_Number and LoginId are shared across these members, and each
 * member that sets systemTempPAth replaces the value the others left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Mail;
using System.Net.Mime;
using System.Collections;
using System.IO;
using System.Data;
using PelroRio.NDLib.Core.Com;
using System.Net.NetworkInformation;
using System.IO.Compression;
using System.Text.RegularExpressions;
using PelroRio.Services.SendEmailSettings;
using System.Data.SqlClient;
namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmailBond
    {
        /// <summary>
        /// Resolves a format and a value for every tag row in tag_info and returns false on an
        /// exception or when the value query gives no rows. Each tag is first matched by
        /// COLUMN_NAME against the format table. Tags with no match that are not special are marked
        /// TagNotFound. The remaining plain tags with an underscore become a "PREFIX.REST" column
        /// list for the value query, and the first row of the result supplies TAG_VALUE. Special
        /// tags are left to EvaluateFunction, or to GetAllSpecialTagValues when no plain column is
        /// needed.
        /// </summary>
        private Boolean GetTagValueFromDtFixingReminder(DataTable tag_info, string _Deal_No, string _EmailSetting, string _dealType, string _FIXTAG, string _FIXTAG_REPLYTO, string ENS_ID, string ENS_Action_Name, Logger Logit, string _EmailAlertName, long Entity_id, DataSet dsCommonFunction)
        {
            // Declared outside the try so the finally block can drop the reference on every exit
            // path.
            SendEmailSettingBond_DB oSetting = null;
            try
            {
                Logit.LogInformationMessage("Function execution start GetTagValueFromDt. ");
                string tagList = string.Empty;

                // Builds a list such as "DEAL_NO,DEAL_AMOUNT," from each row, and the block below
                // cuts the trailing comma. With zero rows the list stays empty and is passed as
                // is.
                for (int i = 0; i < tag_info.Rows.Count; i++)
                {
                    tagList = (tagList + tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString()) + ",";
                }
                if (tagList != "" && (tagList.EndsWith(",")))   //Remove last comma 
                {
                    tagList = tagList.Substring(0, tagList.LastIndexOf(","));
                    Logit.LogInformationMessage("Collect all tag present in template file using comma seperated value. " + tagList);
                }
                oSetting = new SendEmailSettingBond_DB(Logit, LoginId);
               
                // The format rows are matched by their COLUMN_NAME, and their DTI_Precision value
                // becomes the tag's format.
                DataTable dtTagFormat = oSetting.GetTagFormatValueFixingReminder(tagList);
                Logit.LogInformationMessage("dtTagFormat datatable total rows " + dtTagFormat.Rows.Count.ToString());

                DataRow[] dr1 = null;
                for (int i = 0; i < tag_info.Rows.Count; i++)
                {
                    dr1 = dtTagFormat.Select("COLUMN_NAME='" + tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString() + "'");
                    if (dr1.Length > 0)
                    {
                        // Only the first matching format row is used, even if the format table
                        // holds several for the same column name.
                        tag_info.Rows[i]["Tag_Format"] = dr1[0]["DTI_Precision"];
                    }
                    else
                    {
                        // Special tags with no format row are left untouched here, because they
                        // get their values later through the FUNCTION or special-tag paths rather
                        // than from a column.
                        if (CheckSpecialTag(tag_info.Rows[i]["without_alias_tag_value"].ToString(), Logit) == false)
                        {
                            tag_info.Rows[i]["Tag_Format"] = "TagNotFound";
                            tag_info.Rows[i]["Tag_Value"] = "TagNotFound";
                            Logit.LogInformationMessage("For tag " + tag_info.Rows[i]["without_alias_tag_value"].ToString() + " value set as TagNotFound.");
                        }                        
                    }
                }
                dr1 = null;
                dtTagFormat.Dispose();
                // Commits the format and TagNotFound edits, so every row is in the Unchanged state
                // before values are written.
                tag_info.AcceptChanges();

                Logit.LogInformationMessage("Tag_Format columns value is set into tag_info datatable");

                string _ColumnLis = string.Empty;
                Int32 ind = 0;
                ind = 0;
                while (ind < tag_info.Rows.Count)
                {
                    // Special tags never go into the column list. The next test also drops tags
                    // without an underscore and those already marked TagNotFound, comparing
                    // without regard to case.
                    if (CheckSpecialTag(tag_info.Rows[ind]["TAGS_WITHOUT_BRACKETS"].ToString(), Logit) == false)
                    {
                        if (tag_info.Rows[ind]["TAGS_WITHOUT_BRACKETS"].ToString().Contains("_") && (tag_info.Rows[ind]["TAG_VALUE"].ToString().ToUpper() != "TagNotFound".ToUpper()))
                        {
                            // Splits at the first underscore only. For example, "DEAL_TRADE_DATE"
                            // becomes "DEAL.TRADE_DATE": Remove(IndexOf("_")) keeps "DEAL", and
                            // Remove(0, IndexOf("_")+1) keeps "TRADE_DATE".
                            _ColumnLis = (_ColumnLis + tag_info.Rows[ind]["TAGS_WITHOUT_BRACKETS"].ToString().Remove(tag_info.Rows[ind]["TAGS_WITHOUT_BRACKETS"].ToString().IndexOf("_"))) + "." + tag_info.Rows[ind]["TAGS_WITHOUT_BRACKETS"].ToString().Remove(0, tag_info.Rows[ind]["TAGS_WITHOUT_BRACKETS"].ToString().IndexOf("_") + 1) + ",";
                        }
                    }
                    ind++;
                }
                if ((_ColumnLis != "") && (_ColumnLis.EndsWith(",")))   //Remove last comma 
                {
                    _ColumnLis = _ColumnLis.Substring(0, _ColumnLis.LastIndexOf(","));
                    Logit.LogInformationMessage("template tag list value which is use for getting actual record from database is " + _ColumnLis);
                }
                // The list is empty when every tag was special, had no underscore, or was not
                // found. That case falls to the special-tag handler in the final else.
                if (_ColumnLis != "")
                {
                    DataTable dtCurrencyFormatingValue = new DataTable();
                    DataTable dtCurrencyFormatingValue_new = new DataTable();
                    if (oSetting == null)
                    {
                        oSetting = new SendEmailSettingBond_DB(Logit, LoginId);
                    }
                    // Currency rounding data is loaded only when the deal type is "DEAL" in any
                    // letter case. The loaded rows are passed to InsertCcyRoundingInDatatable
                    // together with the second, still empty table.
                    if (_dealType.ToString().ToUpper() == "DEAL")
                    {
                        Logit.LogInformationMessage("_DealSubtype!=CustomerReport");
                        dtCurrencyFormatingValue = oSetting.GettCurrencyFormatingValue(_Deal_No, _dealType);
                        if (dtCurrencyFormatingValue.Rows.Count > 0)
                        {
                            InsertCcyRoundingInDatatable(dtCurrencyFormatingValue, dtCurrencyFormatingValue_new, Logit);
                        }
                        else
                            Logit.LogInformationMessage("dtCurrencyFormatingValue rows count 0");
                    }

                    if (oSetting == null)
                    {
                        oSetting = new SendEmailSettingBond_DB(Logit, LoginId);
                    }
                    // dtTagValue is a class field, so the fetched values stay available to other
                    // members after this method returns.
                    dtTagValue = oSetting.getTagValueFromColumnName(_Deal_No, _EmailSetting, _ColumnLis, _dealType, _EmailAlertName);
                    dtTagValue.AcceptChanges();
                    Logit.LogInformationMessage("dtTagValue total rows= " + dtTagValue.Rows.Count.ToString() + " total column count " + dtTagValue.Columns.Count.ToString());
                   
                    // Only row 0 of the result is read. When the query returns nothing, the method
                    // gives false and no tag gets a value from a column.
                    if (dtTagValue.Rows.Count > 0)
                    {
      
                        Logit.LogDebugMessage("F1");
                        for (int tag = 0; tag < tag_info.Rows.Count; tag++)
                        {
                            Logit.LogDebugMessage("F2");
                            // Column lookup uses WITHOUT_ALIAS_TAG_VALUE, which is the part after
                            // the first underscore, while the query list above was built from the
                            // full TAGS_WITHOUT_BRACKETS text.
                            if (dtTagValue.Columns.Contains(tag_info.Rows[tag]["WITHOUT_ALIAS_TAG_VALUE"].ToString()))
                            {
                                Logit.LogDebugMessage("F3");
                                Logit.LogDebugMessage("F4");
                                Logit.LogInformationMessage("1!=2");
                                dtTagValue.Rows[0][tag_info.Rows[tag]["WITHOUT_ALIAS_TAG_VALUE"].ToString()].ToString();
                                tag_info.Rows[tag]["TAG_VALUE"] = dtTagValue.Rows[0][tag_info.Rows[tag]["WITHOUT_ALIAS_TAG_VALUE"].ToString()].ToString();
                            }
                            else
                            {
                                if (CheckSpecialTag(tag_info.Rows[tag]["without_alias_tag_value"].ToString(), Logit) == false)
                                {
                                    Logit.LogDebugMessage("F6");
                                }
                                else
                                {
                                    Logit.LogDebugMessage("F7");
                                    // Only special tags whose value starts with "FUNCTION",
                                    // checked with case, are evaluated. ENS_ID fills two of the
                                    // arguments, and the shared dtReferance_Number field is passed
                                    // along.
                                    if (tag_info.Rows[tag]["WITHOUT_ALIAS_TAG_VALUE"].ToString().StartsWith("FUNCTION"))
                                    {
                                        EvaluateFunction(tag_info, tag_info.Rows[tag]["WITHOUT_ALIAS_TAG_VALUE"].ToString(), _Deal_No, ENS_ID, ENS_Action_Name, Logit, Entity_id, _EmailAlertName, _dealType, ENS_ID, dtReferance_Number, dsCommonFunction);
                                    }
                                }
                            }
                        }
                        // Returns true once the first value row exists, even if some tags received
                        // no value.
                        return true;
                    }
                    else
                    {
                        Logit.LogErrorMessage("getTagValueFromColumnName : Store proc USP_GET_EmailDetails return zero values");
                        return false;
                    }                   
                }
                else
                {
                    // Every value comes from the special-tag handler on this path, and the method
                    // returns true whatever that handler does.
                    GetAllSpecialTagValues(tag_info, _Deal_No, _EmailSetting, _dealType, _FIXTAG, _FIXTAG_REPLYTO, ENS_ID, ENS_Action_Name, Logit, Entity_id, _EmailAlertName, ENS_ID, dsCommonFunction);
                    Logit.LogErrorMessage("tagList comma seperated return blank value");
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a malformed Select filter or a missing column,
                // is logged and reported as false.
                Logit.LogErrorMessage("GetTagValueFromDt " + ex.Message);
                return false;

            }
            finally
            {
                oSetting = null;
            }
        }

        /// <summary>
        /// Saves the template bytes to a timestamped XML file under the entity's DOCGEN_TEMP_PATH
        /// and extracts every bracketed token from it. Returns a comma-separated list of plain tags
        /// that have no DTI_TAG_VALUE row in the tag library. An empty string means every plain tag
        /// is known, and "|" reports a missing directory, a template with no tags, a missing file
        /// or an exception. For example, "[DEAL_NO] and [XYZ_ABC]", with only DEAL_NO in the
        /// library, returns "XYZ_ABC".
        /// </summary>
        public string CheckAllTagExistsInTagLib(string _SettingName,byte[] aBytes, int Entity_ID)
        {
            string strRes = string.Empty;
            DataTable tag_infoTemp = null;
            // Logit is never assigned, so CheckSpecialTag receives null here and the log at the
            // end is reached through a null-conditional call.
            Logger Logit = null;
            try {
                // Column order matters: TAGS is added first, so the single value given to Rows.Add
                // below lands in TAGS.
                tag_infoTemp = new DataTable("tag_infoCollection");
                if (!tag_infoTemp.Columns.Contains("TAGS"))
                {
                    tag_infoTemp.Columns.Add("TAGS");
                }
                if (!tag_infoTemp.Columns.Contains("TAGS_WITHOUT_BRACKETS"))
                {
                    tag_infoTemp.Columns.Add("TAGS_WITHOUT_BRACKETS");
                }
                if (!tag_infoTemp.Columns.Contains("TAGS_WITHOUT_BRACKETS"))
                {
                    tag_infoTemp.Columns.Add("TAGS_WITHOUT_BRACKETS");
                }
                if (!tag_infoTemp.Columns.Contains("WITHOUT_ALIAS_TAG_VALUE"))
                {
                    tag_infoTemp.Columns.Add("WITHOUT_ALIAS_TAG_VALUE");
                }
                if (!tag_infoTemp.Columns.Contains("TAG_VALUE"))
                {
                    tag_infoTemp.Columns.Add("TAG_VALUE");
                }
                if (!tag_infoTemp.Columns.Contains("TAG_FORMAT"))
                {
                    tag_infoTemp.Columns.Add("TAG_FORMAT");
                }
                if (!tag_infoTemp.Columns.Contains("DataType"))
                {
                    tag_infoTemp.Columns.Add("DataType");
                }

                // Matches an opening bracket, any run of characters other than a closing bracket,
                // then the closing bracket. For example, "[DEAL_NO]" is one match.
                string pattern = @"\[[^\]]*\]";
                // Sets the shared systemTempPAth and sFilePath fields for this entity, so any
                // earlier value is replaced.
                systemTempPAth = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", Entity_ID, "");
                if (Directory.Exists(systemTempPAth))
                {
                    sFilePath = systemTempPAth + "\\" + _SettingName + "_TemplateFile_" + DateTime.Now.ToString("ddmmyyyy_hhmmsstt") + ".xml"; 
                }
                else
                {
                    return "|";
                }

                // FileMode.Create replaces any file already at this path before the template bytes
                // are written.
                using (FileStream fs = new FileStream(sFilePath, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(aBytes, 0, aBytes.Length);
                    fs.Close();
                }

                if (File.Exists(sFilePath))
                {
                    System.Byte[] FileBytes;
                    using (System.IO.FileStream fsFileHandle = new System.IO.FileStream(sFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        FileBytes = new System.Byte[fsFileHandle.Length];
                        fsFileHandle.Read(FileBytes, 0, Convert.ToInt32(fsFileHandle.Length));
                        fsFileHandle.Close();
                        fsFileHandle.Dispose();
                    }

                    MatchCollection matches = Regex.Matches(File.ReadAllText(sFilePath), pattern,
                                   RegexOptions.Multiline);
                    
                    if (matches.Count == 0)
                    {
                        return "|";
                    }
                    int _GetRecord = 0;
                    // Each Match carries one Capture covering the whole bracketed text, so each
                    // occurrence adds one row. A tag used twice gives two rows and can appear
                    // twice in the result.
                    foreach (var match in matches)
                        foreach (Capture capture in ((Match)match).Captures)
                        {
                            // The stored TAGS value keeps its brackets and is trimmed and
                            // upper-cased. The other columns start as DBNull.
                            tag_infoTemp.Rows.Add(capture.Value.Trim().ToUpper());

                            string _WithoutAlias = string.Empty;
                            _WithoutAlias = capture.Value.ToString().Replace("[", "").Replace("]", "").Trim();
                            // Special tags keep TAGS_WITHOUT_BRACKETS as DBNull. Its ToString is
                            // empty, so the library check below skips them.
                            if (CheckSpecialTag(_WithoutAlias, Logit) == false)
                            {
                                tag_infoTemp.Rows[_GetRecord]["TAGS_WITHOUT_BRACKETS"] = capture.Value.ToString().Replace("[", "").Replace("]", "");
                                // Keeps the text after the first underscore, so "DEAL_TRADE_DATE"
                                // gives "TRADE_DATE". Without an underscore, IndexOf gives -1, the
                                // start becomes 0 and the whole tag is kept.
                                tag_infoTemp.Rows[_GetRecord]["WITHOUT_ALIAS_TAG_VALUE"] = _WithoutAlias.Substring(_WithoutAlias.IndexOf("_") + 1);
                            }                            
                            // Tracks the index of the row just added, since rows are appended in
                            // the same order as the captures.
                            _GetRecord = _GetRecord + 1;
                        }

                    string _ColumnLis = string.Empty;

                    SendEmailSettingBond_DB oSetting = new SendEmailSettingBond_DB(Logit, LoginId);
                    DataTable dt = oSetting.GetAllDocgenTagInfoTags();
                    for (int i = 0; i < tag_infoTemp.Rows.Count; i++)
                    {
                        if (tag_infoTemp.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString().Trim() != "")
                        {
                            // A tag counts as missing when no library row has DTI_TAG_VALUE equal
                            // to the tag text.
                            if (dt.Select("DTI_TAG_VALUE='" + tag_infoTemp.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString() + "'").Length == 0)
                            {
                                strRes = strRes + tag_infoTemp.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString().Trim() + ",";
                            }
                        }
                    }
                    if ((strRes != "") && (strRes.EndsWith(",")))   //Remove last comma 
                    {
                        strRes = strRes.Substring(0, strRes.LastIndexOf(","));
                        Logit?.LogInformationMessage("CheckAllTagExistsInTagLib : Collect all tag present in template file using comma seperated value. " + _ColumnLis);
                    }
                    // A failed delete is ignored so the computed list is still returned.
                    try
                    {
                        if (File.Exists(sFilePath))
                        {
                            File.Delete(sFilePath);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    return "|";
                }
                return strRes;
            }
            catch (Exception ex)
            {
                // Any failure, for example an unwritable path or a null byte array, gives the same
                // "|" marker as the other failure exits.
                return "|";
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns the same MailMessage instance on every path, even after an exception. The body
        /// is rebuilt only when the global UseCDIImageInBody setting is YES or Y and
        /// ChkEventForImageBody returns a row whose Data_Value equals the alert name, ignoring
        /// case. In that case every alternate view is replaced by one HTML view of MailBody
        /// carrying the customer-segment logo as an embedded JPEG resource.
        /// </summary>
        public MailMessage AddLogoinBody(string EmailAlertName,MailMessage mail, StringBuilder MailBody, Logger Logit, string DealType, string DealNo)
        {
            SendEmailSettingBond_DB oSendMailSetting = null;
            try
            {
                Logit.LogInformationMessage("START AddLogoinBody");
                oSendMailSetting = new SendEmailSettingBond_DB(Logit, LoginId);
                // Read with entity 0, so this switch is global and not per entity.
                string _UseCDIImageInBody = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseCDIImageInBody", 0, "").ToString();
                if ((_UseCDIImageInBody.Trim().ToUpper() == "YES") || (_UseCDIImageInBody.Trim().ToUpper() == "Y"))
                {
                    Logit.LogInformationMessage("UseCDIImageInBody=yes");
                    DataTable dt = new DataTable("dtTemp");
                    dt = oSendMailSetting.ChkEventForImageBody(EmailAlertName);

                    if (dt.Rows.Count > 0)
                    {
                        Logit.LogInformationMessage("event match for body image");
                        // Runs as soon as any row exists, before the name check below. An alert
                        // whose name is not in the rows is therefore returned with its alternate
                        // views removed.
                        mail.AlternateViews.Clear();     
                        
                        List<DataRow> dr = dt.Select().ToList();
                       
                        if (dr.Exists(row => row["Data_Value"].ToString().ToUpper() == EmailAlertName.ToUpper()))
                        {
                            Logit.LogDebugMessage("AddLogoinBody1");
                            // The returned string is used as the file path of the image that
                            // LinkedResource loads, so an unreadable path raises an exception and
                            // the mail is returned from the catch.
                            string _CustSegLogo = oSendMailSetting.GetCustSegmentLogo(DealNo, DealType, EmailAlertName, "");
                            Logit.LogDebugMessage("AddLogoinBody2 : " + _CustSegLogo);
                            // The footer setting is read and logged only. It is not added to the
                            // body.
                            string _Footer = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CDIImageFooter", 0, "").ToString();
                            Logit.LogDebugMessage("AddLogoinBody3 : " + _Footer);

                            Logit.LogDebugMessage(MailBody.ToString().Length.ToString());
                            // A null encoding leaves the view's character set to the AlternateView
                            // default.
                            AlternateView TempEmailView = AlternateView.CreateAlternateViewFromString(MailBody.ToString(), null, "text/html");
                            Logit.LogDebugMessage("AddLogoinBody4");
                            LinkedResource BannerResource = new LinkedResource(_CustSegLogo, "image/jpeg");
                            Logit.LogDebugMessage("AddLogoinBody5");

                            // HTML in MailBody can show the logo by referring to cid:HeaderImg.
                            BannerResource.ContentId = "HeaderImg";
                            Logit.LogDebugMessage("AddLogoinBody6");
                            BannerResource.TransferEncoding = TransferEncoding.Base64;
                            Logit.LogDebugMessage("AddLogoinBody7");
                            TempEmailView.LinkedResources.Add(BannerResource);
                            Logit.LogDebugMessage("AddLogoinBody8");
                            mail.AlternateViews.Add(TempEmailView);
                            Logit.LogDebugMessage("AddLogoinBody9");
                            return mail;
                        }
                        else
                        {
                            return mail;
                        }
                    }
                    else
                        return mail;
                }
                else
                    return mail;
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("AddLogoinBody " + ex.ToString());
                return mail;
            }
            finally {
                // Runs after every return, so the END marker is logged on every exit from the
                // method.
                Logit.LogInformationMessage("END AddLogoinBody");
            }
        }

        public Boolean RestrictDomainName(string Emailid, Boolean ConfigRestrictDomainName, DataTable dtEmailDomain, Logger Logit)
        {
            string strDomainName = string.Empty;
            Boolean RestrictDomainName = false;
            try
            {
                if (ConfigRestrictDomainName == true)
                {   
                    foreach (DataRow dr in dtEmailDomain.Rows)
                    {
                        // Recomputed for every row with the same result. The offsets come from the
                        // untrimmed input but are applied to the trimmed, lower-cased copy.
                        strDomainName = Emailid.ToString().Trim().ToLower().Substring(Emailid.IndexOf("@"), Emailid.Length - Emailid.IndexOf("@"));

                        // A substring test, so "@example.com" also matches a row holding
                        // "@example.com.au" or a list of several domains.
                        if (((dr["Data_Value"].ToString()).Contains(strDomainName)))
                        {
                            RestrictDomainName = true;
                        }
                    }
                    return RestrictDomainName;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("RestrictDomainName : " + ex.ToString());
                return false;
            }
            finally
            {
                strDomainName = null;
            }
        }
        /// <summary>
        /// Returns the path of the generated recipient-list attachment when the global
        /// UseTestingEmailID setting is YES or Y, and "" otherwise or on error. The testing-address
        /// rows are fetched whether or not the switch is on.
        /// </summary>
        string AddTestingEmailIDOnly(MailMessage mail, string DealType, string DealNo, string EventName, MonitorTableParameter objparam, Logger	Logit)
        {
            Boolean _IsUseTestingEmailID = false;
            DataTable dtTemp = null;
            DataTable dtTestingEmailID = null;
            try
            {
                dtTemp = new DataTable("dtTemp");
                dtTestingEmailID = new DataTable("dtTemp");
                SendEmailSettingBond_DB oSendMailSetting = new SendEmailSettingBond_DB(Logit, LoginId);
                string _UseTestingEmailID = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseTestingEmailID", 0, "");
                string _TestingEmailIDAttFilePath = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("TestingEmailIDAttFilePath", 0, "");
                Logit.LogInformationMessage("UseTestingEmailID:" + _IsUseTestingEmailID.ToString() + ":,TestingEmailIDAttFilePath:" + _TestingEmailIDAttFilePath);
                if ((_UseTestingEmailID.ToUpper() == "YES") || (_UseTestingEmailID.ToUpper() == "Y"))
                {
                    _IsUseTestingEmailID = true;
                    Logit.LogInformationMessage("config strUseTestingEmailID=yes");
                }
                // Replaces the table created above with the lookup result. The result holds both
                // TestingEmailIDTO and TestingEmailIDCC rows, and each handler below picks out its
                // own type.
                dtTestingEmailID = oSendMailSetting.GetCommonDataTestingEmailID(DealNo, DealType, EventName);
                if (_IsUseTestingEmailID == true)
                {
                    Logit.LogInformationMessage("config strUseTestingEmailID=no");
                    for (int i = 0; i < dtTestingEmailID.Rows.Count; i++)
                    {
                        Logit.LogInformationMessage(dtTestingEmailID.Rows[i]["Data_Type"].ToString() + " | " + dtTestingEmailID.Rows[i]["Data_Value"].ToString());
                    }
                    // Must run before the two lookups, because they clear and rebuild To and CC,
                    // and the attachment has to list the original recipients.
                    string _TestingEmailIDFileGenerated = AddAttachmentTestingEmailID(mail, _TestingEmailIDAttFilePath, DealNo, objparam, Logit);
                    CheckLookupEmailTO(dtTestingEmailID, mail,objparam, Logit);
                    CheckLookupEmailCC(dtTestingEmailID, mail, objparam, Logit);
                    return _TestingEmailIDFileGenerated;
                }
                return "";
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("AddTestingEmailIDOnly " + ex.ToString());
                return "";
            }
            finally
            {
                if (dtTemp != null)
                {
                    dtTemp.Dispose();
                }
                if (dtTestingEmailID != null)
                {
                    dtTestingEmailID.Dispose();
                }
            }
        }
        /// <summary>
        /// Treats 'TestingEmailIDTO' rows as a whitelist and counts To entries that equal a
        /// whitelist value, ignoring case. If nothing matches, To becomes exactly the whitelist. If
        /// every match count equals To.Count, To is left as it is. Otherwise To is rebuilt from the
        /// whitelist plus the matched originals. Example: To is a@x and b@y, the whitelist is a@x
        /// and c@z, so the count is 1, not 2, and To becomes a@x and c@z.
        /// </summary>
        void CheckLookupEmailTO(DataTable dtTemp, MailMessage mail, MonitorTableParameter objPAram, Logger Logit)
        {
            ArrayList alEmaildistECCO = null;
            
            try
            {
                DataRow[] drTo;
                Logit.LogInformationMessage("START CheckLookupEmailTO");
                Int32 _CounterTestingTO = 0;
                alEmaildistECCO = new ArrayList();

                // With no whitelist rows the counter stays 0, so the branch below clears To and
                // leaves it empty.
                drTo = dtTemp.Select("Data_Type='TestingEmailIDTO'");

                if (drTo.Length != 0) //contain data
                {
                    for (int i = 0; i < mail.To.Count; i++)
                    {
                        for (int j = 0; j < drTo.Length; j++)
                        {
                            // MailAddress.ToString includes a display name when one is set, so
                            // such an entry matches only a row holding that same formatted text.
                            if (mail.To[i].ToString().ToUpper() == drTo[j]["Data_Value"].ToString().ToUpper())
                            {
                                // Counts matches, not distinct addresses. A whitelist listing one
                                // address twice gives 2 for a single To entry, and that forces the
                                // rebuild branch.
                                _CounterTestingTO++;
                                if (!alEmaildistECCO.Contains(mail.To[i].ToString().ToLower()))
                                {
                                    alEmaildistECCO.Add(mail.To[i].ToString().ToLower());
                                }
                            }
                        }
                    }
                }

                if (_CounterTestingTO == 0)//If not white list email.
                {
                    mail.To.Clear();
                    DataRow[] drLookTo = dtTemp.Select("Data_Type='TestingEmailIDTO'");
                    if (drLookTo.Length != 0)
                    {
                        for (int i = 0; i < drLookTo.Length; i++)
                        {
                            // Invalid whitelist values are skipped, and the Contains check keeps
                            // an address from being added twice.
                            if (IsValidEmail(drLookTo[i]["Data_Value"].ToString().Trim()) && !mail.To.Contains(new MailAddress(drLookTo[i]["Data_Value"].ToString().Trim())))
                            {
                                mail.To.Add(drLookTo[i]["Data_Value"].ToString().Trim());
                                // Records each added address followed by a comma. Later additions
                                // append "," + address + ",", so two addresses give "a@x,,c@z,".
                                if (objPAram.ED_EmailIDTO == "")
                                {
                                    objPAram.ED_EmailIDTO = drLookTo[i]["Data_Value"].ToString().Trim() + ",";
                                }
                                else
                                {
                                    objPAram.ED_EmailIDTO = (objPAram.ED_EmailIDTO + "," + drLookTo[i]["Data_Value"].ToString().Trim()) + ",";
                                }
                            }
                        }
                    }
                }
                else if (_CounterTestingTO != mail.To.Count)//raceabilty for white list email. only  send white list email
                {
                    // Partial match: the non-whitelisted recipients are dropped by clearing To
                    // before the whitelist is added back.
                    mail.To.Clear();
                    DataRow[] drLookTo = dtTemp.Select("Data_Type='TestingEmailIDTO'");
                    if (drLookTo.Length != 0)
                    {
                        for (int i = 0; i < drLookTo.Length; i++)
                        {
                            if (IsValidEmail(drLookTo[i]["Data_Value"].ToString().Trim()) && !mail.To.Contains(new MailAddress(drLookTo[i]["Data_Value"].ToString().Trim())))
                            {
                                mail.To.Add(drLookTo[i]["Data_Value"].ToString().Trim());
                                if (objPAram.ED_EmailIDTO == "")
                                {
                                    objPAram.ED_EmailIDTO = drLookTo[i]["Data_Value"].ToString().Trim() + ",";
                                }
                                else
                                {
                                    objPAram.ED_EmailIDTO = (objPAram.ED_EmailIDTO + "," + drLookTo[i]["Data_Value"].ToString().Trim()) + ",";
                                }
                            }
                        }
                    }
                    // Re-adds the matched originals, stored lower-case. They are already whitelist
                    // values, so the Contains check normally skips them.
                    foreach (Object _Email in alEmaildistECCO)
                    {
                        if (IsValidEmail(_Email.ToString().Trim()) && !mail.To.Contains(new MailAddress(_Email.ToString().Trim())))
                        {
                            mail.To.Add(_Email.ToString().Trim());
                            if (objPAram.ED_EmailIDTO == "")
                            {
                                objPAram.ED_EmailIDTO = _Email.ToString().Trim() + ",";
                            }
                            else
                            {
                                objPAram.ED_EmailIDTO = (objPAram.ED_EmailIDTO + "," + _Email.ToString().Trim()) + ",";
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception leaves To in whatever partly rebuilt state it had reached. The
                // caller still goes on to the CC step and sends the mail.
                Logit.LogErrorMessage("CheckLookupEmailTO " + ex.ToString());
            }
            finally
            {
                alEmaildistECCO = null;
                Logit.LogInformationMessage("END CheckLookupEmailTO");
            }
        }        
        /// <summary>
        /// Same whitelist rules as CheckLookupEmailTO, applied to CC with 'TestingEmailIDCC' rows
        /// and recorded in ED_EmailIDCC. With no CC whitelist rows, CC ends up empty.
        /// </summary>
        void CheckLookupEmailCC(DataTable dtTemp, MailMessage mail, MonitorTableParameter objPAram, Logger Logit)
        {
            ArrayList alEmaildistECCO = null;
            try
            {
                DataRow[] drcc;
                Logit.LogInformationMessage("START CheckLookupEmailCC");
                Int32 _CounterTestingCC = 0;
                alEmaildistECCO = new ArrayList();

                drcc = dtTemp.Select("Data_Type='TestingEmailIDCC'");

                if (drcc.Length != 0) //contain data
                {
                    for (int i = 0; i < mail.CC.Count; i++)
                    {
                        for (int j = 0; j < drcc.Length; j++)
                        {
                            // Logged once for each pair of CC entry and whitelist row, so an empty
                            // CC list logs nothing.
                            Logit.LogInformationMessage("WhitelistingCC Email " + drcc[j]["Data_Value"].ToString());
                            if (mail.CC[i].ToString().ToUpper() == drcc[j]["Data_Value"].ToString().ToUpper())
                            {
                                _CounterTestingCC++;
                                if (!alEmaildistECCO.Contains(mail.CC[i].ToString().ToLower()))
                                {
                                    alEmaildistECCO.Add(mail.CC[i].ToString().ToLower());
                                }
                            }
                        }
                    }
                }

                if (_CounterTestingCC == 0)//If not white list email.
                {

                    mail.CC.Clear();
                    DataRow[] drLookCC = dtTemp.Select("Data_Type='TestingEmailIDCC'");
                    if (drLookCC.Length != 0)
                    {
                        for (int i = 0; i < drLookCC.Length; i++)
                        {
                            if (IsValidEmail(drLookCC[i]["Data_Value"].ToString().Trim()) && !mail.CC.Contains(new MailAddress(drLookCC[i]["Data_Value"].ToString().Trim())))
                            {
                                mail.CC.Add(drLookCC[i]["Data_Value"].ToString().Trim());
                                if (objPAram.ED_EmailIDCC == "")
                                {
                                    objPAram.ED_EmailIDCC = drLookCC[i]["Data_Value"].ToString().Trim() + ",";
                                }
                                else
                                {
                                    objPAram.ED_EmailIDCC = (objPAram.ED_EmailIDCC + "," + drLookCC[i]["Data_Value"].ToString().Trim()) + ",";
                                }
                            }
                        }
                    }
                }
                else if (_CounterTestingCC != mail.CC.Count)//raceabilty for white list email. only  send white list email
                {
                    mail.CC.Clear();
                    DataRow[] drLookCC = dtTemp.Select("Data_Type='TestingEmailIDCC'");
                    if (drLookCC.Length != 0)
                    {
                        for (int i = 0; i < drLookCC.Length; i++)
                        {
                            if (IsValidEmail(drLookCC[i]["Data_Value"].ToString().Trim()) && !mail.CC.Contains(new MailAddress(drLookCC[i]["Data_Value"].ToString().Trim())))
                            {
                                mail.CC.Add(drLookCC[i]["Data_Value"].ToString().Trim());
                                if (objPAram.ED_EmailIDCC == "")
                                {
                                    objPAram.ED_EmailIDCC = drLookCC[i]["Data_Value"].ToString().Trim() + ",";
                                }
                                else
                                {
                                    objPAram.ED_EmailIDCC = (objPAram.ED_EmailIDCC + "," + drLookCC[i]["Data_Value"].ToString().Trim()) + ",";
                                }
                            }
                        }
                    }
                    foreach (Object _Email in alEmaildistECCO)
                    {
                        if (IsValidEmail(_Email.ToString().Trim()) && !mail.CC.Contains(new MailAddress(_Email.ToString().Trim())))
                        {
                            mail.CC.Add(_Email.ToString().Trim());
                            if (objPAram.ED_EmailIDCC == "")
                            {
                                objPAram.ED_EmailIDCC = _Email.ToString().Trim() + ",";
                            }
                            else
                            {
                                objPAram.ED_EmailIDCC = (objPAram.ED_EmailIDCC + "," + _Email.ToString().Trim()) + ",";
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("CheckLookupEmailCC " + ex.ToString());
            }
            finally
            {
                alEmaildistECCO = null;
                Logit.LogInformationMessage("END CheckLookupEmailCC");
            }
        }
        
        /// <summary>
        /// Writes a text file that lists the current To addresses, a separator line, then the CC
        /// addresses, attaches it to the mail and returns its full path. The configured
        /// TestingEmailIDAttFilePath must exist, but only its base name is used. For example,
        /// "List.txt" with deal D1 gives "List_D1_&lt;15 random chars&gt;.txt". It returns "" when
        /// that file or the temp directory is missing.
        /// </summary>
        string AddAttachmentTestingEmailID(MailMessage mail, string TestingEmailIDAttFilePath, string deal_no, MonitorTableParameter objPAram, Logger Logit)
        {
            StringBuilder StrLine = null;
            string _FileName = string.Empty;
            Attachment _Att = null;
            string _EmailFilePath = null;
            try
            {
                Logit.LogInformationMessage("START AddAttachmentTestingEmailID");
                StrLine = new StringBuilder();
                // Overwrites the shared systemTempPAth field with the global entity-0 value, and
                // falls back to the system temp path when that value is empty.
                systemTempPAth = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", 0, "");

                if (systemTempPAth == "")
                {
                    systemTempPAth = System.IO.Path.GetTempPath();
                    Logit.LogInformationMessage("AddAttachmentTestingEmailID : Config : 'DOCGEN_TEMP_PATH' is not define. please check, currently system temp path is set for temp file creation");
                }

                if (Directory.Exists(systemTempPAth))
                {
                    for (int i = 0; i < mail.To.Count; i++)
                    {
                        StrLine.AppendLine("TO Email ID # " + mail.To[i].ToString());
                    }
                    StrLine.AppendLine("-----------------------------------------------------------");
                    for (int i = 0; i < mail.CC.Count; i++)
                    {
                        StrLine.AppendLine("CC Email ID # " + mail.CC[i].ToString());
                    }
                    if (File.Exists(TestingEmailIDAttFilePath))
                    {
                        _FileName = Path.GetFileNameWithoutExtension(TestingEmailIDAttFilePath);
                        _FileName = _FileName + "_" + deal_no + "_" + GenerateRandomAlfaNumeric() + ".txt";
                        File.WriteAllText(systemTempPAth + "\\" + _FileName, StrLine.ToString());
                        _Att = new Attachment(systemTempPAth + "\\" + _FileName);
                        _EmailFilePath = systemTempPAth + "\\" + _FileName;
                        mail.Attachments.Add(_Att);
                        // Appends the path with a "|" separator, relying on the field starting
                        // from "" as InitilizeMonitorObject sets it.
                        objPAram.ED_EmailFileAttachment = objPAram.ED_EmailFileAttachment + systemTempPAth + "\\" + _FileName + "|";
                        return _EmailFilePath;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("AddAttachmentTestingEmailID " + ex.ToString());
                return "";
            }
            finally
            {
                _FileName = null;
                StrLine = null;
            }
        }
        /// <summary>
        /// Builds 15 characters with no character repeated. The pool lists the digits twice, so it
        /// has 72 entries and digits are drawn twice as often as each letter. With 62 distinct
        /// characters, 15 unique ones can always be found.
        /// </summary>
        protected string GenerateRandomAlfaNumeric()
        {
            string AlphaabetsCaps = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string Alphanumeric = "abcdefghijklmnopqrstuvwxyz";
            string Numbers = "1234567890";
            string characters = Numbers;
            characters += AlphaabetsCaps + Alphanumeric + Numbers;
            int length = 15;
            String otp = string.Empty;
            for (int i = 0; i < length; i++)
            {
                string character = string.Empty;
                do
                {
                    int index = new Random().Next(0, characters.Length);
                    character = characters.ToCharArray()[index].ToString();
                } while (otp.IndexOf(character) != -1);
                otp += character;
            }
            return otp;
        }       
        /// <summary>
        /// Resets every tracked field to "", 0, false, or a single space for ED_EmailStatus. The
        /// append logic in the recipient and attachment helpers tests for "", so these fields have
        /// to be reset before a new mail is recorded.
        /// </summary>
        void  InitilizeMonitorObject(MonitorTableParameter objPAram, Logger	Logit)
        {
            try
            {
                objPAram.Ed_DealType = "";
                objPAram.Ed_DealSubtype = "";
                objPAram.Ed_ProductCode = "";
                objPAram.Ed_Ref_No = "";
                objPAram.Ed_data_type = "";
                objPAram.Ed_Email_Setting_ID = "";
                
                objPAram.ED_DealNo = "";
                objPAram.ED_EmailSettingName = "";
                objPAram.ED_DataType = "";
                objPAram.ED_SMTPSeverName = "";
                objPAram.ED_SMTPPortNo = 0;
                objPAram.ED_UserPAssword = "";
                objPAram.ED_UserPAsswordNonPublic = "";
                objPAram.ED_SenderName = "";
                objPAram.ED_SenderEmail = "";
                objPAram.ED_EmailTemplatePath = "";
                objPAram.ED_EmailSubject = "";
                objPAram.ED_EmailBody = "";
                objPAram.ED_EmailFileAttachment = "";
                objPAram.ED_EmailStatus = Convert.ToChar(" ");
                objPAram.ED_FailureReasons = "";
                objPAram.ED_EmailAlertName = "";
                objPAram.ED_EmailGroupTo = "";
                objPAram.ED_EmailGroupCC = "";
                objPAram.ED_EmailGroupBCC = "";
                objPAram.ED_EmailIDTO = "";
                objPAram.ED_EmailIDCC = "";
                objPAram.ED_EmailIDBCC = "";
                objPAram.ED_TS_ID = "";
                objPAram.ED_Template_ID = "";
                objPAram.ED_AppUserID = "";

                objPAram.ED_Subject = "";

                objPAram.Ens_ID = "";
                objPAram.Ens_misc4 = "";
                objPAram.Ens_misc5 = "";
                objPAram.Ens_misc6 = "";
                objPAram.AttachmentFullPath = "";
                objPAram.ExecutionMode = "";
                objPAram.RestrictedEmail = "";
                objPAram.ED_UserAuthentication = false;
                objPAram.ED_IsSSL = false;
                objPAram.Product_ID = 0;
                objPAram.Entity_ID = 0;
            }
            catch (Exception ex)
            {
                // Failures are logged at information level and not rethrown, so a partial reset
                // goes on silently.
                Logit.LogInformationMessage("InitilizeMonitorObject : " + ex.ToString());
            }
            finally {
                Logit.LogInformationMessage("END InitilizeMonitorObject");
            }
        }
        /// <summary>
        /// Drops the final comma only when the text ends with one, cutting at LastIndexOf, so
        /// "a,b," becomes "a,b". Text without a trailing comma is returned unchanged, empty input
        /// returns "", and any exception also gives "".
        /// </summary>
        string RemoveCommaFromString(StringBuilder str, Logger	Logit )
        {
            try
            {
                if (((str.Length > 0) && (str.ToString().EndsWith(","))))
                {
                    return str.ToString().Substring(0, str.ToString().LastIndexOf(","));
                }
                return str.ToString();
            }
            catch (Exception ex)
            {
                Logit.LogErrorMessage("RemoveCommaFromString " + ex.ToString());
                return "";
            }
        }
    }
}
