/*
 * Works out which bracketed tags an email template uses and fills in their values for a fixing
 * reminder. CheckAllTagExistsInTagLib writes the template bytes to a temp file, pulls each [..]
 * token out of its text into a tag_info table, and returns the tags that the tag library doesn't
 * list. GetTagValueFromDtFixingReminder takes a tag_info table with the TAGS_WITHOUT_BRACKETS,
 * WITHOUT_ALIAS_TAG_VALUE, TAG_FORMAT and TAG_VALUE columns and fills it in place. It gives each
 * tag a format or marks it TagNotFound, turns the remaining aliased tags into alias.column names,
 * and copies the first value row into TAG_VALUE, evaluating FUNCTION special tags along the way.
 * Both methods replace the shared objDB field with a new database helper before each query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelroRio.NDLib.Core.Com;
using Aspose.Email.Mail;
using Aspose.Email.Clients.Google;
using Aspose.Email.Clients;
using Aspose.Words;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Common;
using PelroRio.NDLib.Core.Config;
using System.Text.RegularExpressions;
using PelroRio.NDLib.Core.Data;
using PelroRio.NDLib.Core.Message;
using Aspose.Pdf;
using PelroRio.Services.DocGen.DocumentGeneration.ServicesCollection;
using Aspose.Email.Clients.Imap;
using Aspose.Pdf.OCG;
using System.IO;
using Aspose.Email.Clients.Ews;
using Aspose.Email.Exchange;
using Aspose.Email.Exchange.Enums;

namespace PelroRio.Services.SendEmailSettings
{
    public partial class SendEmail : ISendEmailSetting
    {
        /// <summary>
        /// Fills Tag_Format and TAG_VALUE of tag_info in place. Returns true when values were
        /// loaded, or when no aliased tag remained and only special tags were resolved. Returns
        /// false when the value query comes back empty or anything throws. _FIXTAG and
        /// _FIXTAG_REPLYTO are only passed on to GetAllSpecialTagValues.
        /// </summary>
        private bool GetTagValueFromDtFixingReminder(DataTable tag_info, string _Deal_No, string _EmailSetting, string _dealType, string _FIXTAG, string _FIXTAG_REPLYTO,
            string ENS_ID, string ENS_Action_Name
           )
        {
            try
            {
                Logit.LogInformationMessage("Function execution start GetTagValueFromDt. ");
                string tagList = string.Empty;
                // Joins each tag name with a trailing comma, so rows D_DEAL_NO and D_CCY give
                // "D_DEAL_NO,D_CCY,". A row with no name adds an empty entry, because DBNull reads
                // as an empty string.
                for (int m = 0; m < tag_info.Rows.Count; m++)
                {
                    tagList = tagList + tag_info.Rows[m]["TAGS_WITHOUT_BRACKETS"].ToString() + ",";
                }
                if (tagList != "" && tagList.EndsWith(","))
                {
                    // Only the last comma is cut. An empty table leaves tagList empty, and the
                    // format query still runs with it.
                    tagList = tagList.Substring(0, tagList.LastIndexOf(","));
                    Logit.LogDebugMessage("Collect all tag present in template file using comma seperated value. " + tagList);
                }
                objDB = new SendEmailSetting_DB(Logit,LoginId,Email_Show_Limited_Log);
                DataTable dtTagFormat = objDB.GetTagFormatValueFixingReminder(tagList);
                Logit.LogInformationMessage("dtTagFormat datatable total rows " + dtTagFormat.Rows.Count.ToString());
                DataRow[] drrr;
                for (int i = 0; i < tag_info.Rows.Count; i++)
                {
                    // Single quotes are doubled so that a quote inside a tag name stays part of
                    // the string literal in the filter expression. Only the first matching format
                    // row is used.
                    drrr = dtTagFormat.Select("COLUMN_NAME='" + tag_info.Rows[i]["TAGS_WITHOUT_BRACKETS"].ToString().Replace("'", "''") + "'");
                    if (drrr.Length > 0)
                    {
                        // 'Tag_Format' also reaches a column named TAG_FORMAT, because DataRow
                        // column lookup falls back to a case-insensitive match.
                        tag_info.Rows[i]["Tag_Format"] = drrr[0]["DTI_Precision"];
                    }
                    else
                    {
                        // Unmatched ordinary tags get TagNotFound in both columns, which later
                        // keeps them out of the alias list. Unmatched special tags are left
                        // untouched for the FUNCTION handling below.
                        if (!CheckSpecialTag(tag_info.Rows[i]["without_alias_tag_value"].ToString()))
                        {
                            tag_info.Rows[i]["Tag_Format"] = "TagNotFound";
                            tag_info.Rows[i]["Tag_Value"] = "TagNotFound";
                            Logit.LogInformationMessage("For tag " + tag_info.Rows[i]["without_alias_tag_value"]?.ToString() + " value set as TagNotFound.");
                        }
                    }
                }
                drrr = null;
                dtTagFormat.Dispose();
                tag_info.AcceptChanges();
                Logit.LogInformationMessage("Tag_Format columns value is set into tag_info datatable");
                string tagListWithAliasTag = string.Empty;
                int TagListWithAliasCounter = 0;
                TagListWithAliasCounter = 0;
                // Builds the alias.column list that the value query takes. A tag is kept only if
                // it is ordinary, contains an underscore, and has a value other than TagNotFound
                // (compared case-insensitively). Its first underscore becomes a dot, so D_DEAL_NO
                // becomes D.DEAL_NO, while a plain DEAL is dropped.
                for (; TagListWithAliasCounter < tag_info.Rows.Count; TagListWithAliasCounter++)
                {
                    if (!CheckSpecialTag(tag_info.Rows[TagListWithAliasCounter]["TAGS_WITHOUT_BRACKETS"].ToString()))
                    {
                        if (tag_info.Rows[TagListWithAliasCounter]["TAGS_WITHOUT_BRACKETS"].ToString().Contains("_"))
                        {
                            if (tag_info.Rows[TagListWithAliasCounter]["TAG_VALUE"].ToString().ToUpper() != "TagNotFound".ToUpper())
                            {
                                tagListWithAliasTag = tagListWithAliasTag + tag_info.Rows[TagListWithAliasCounter]["TAGS_WITHOUT_BRACKETS"].ToString().Remove(tag_info.Rows[TagListWithAliasCounter]["TAGS_WITHOUT_BRACKETS"].ToString().IndexOf("_")) + "." + tag_info.Rows[TagListWithAliasCounter]["TAGS_WITHOUT_BRACKETS"].ToString().Remove(0, tag_info.Rows[TagListWithAliasCounter]["TAGS_WITHOUT_BRACKETS"].ToString().IndexOf("_") + 1) + ",";
                            }
                        }
                    }
                }
                if (tagListWithAliasTag != "" && tagListWithAliasTag.EndsWith(","))
                {
                    tagListWithAliasTag = tagListWithAliasTag.Substring(0, tagListWithAliasTag.LastIndexOf(","));
                    Logit.LogInformationMessage("template tag list value which is use for getting actual record from database is " + tagListWithAliasTag);
                }
                // An empty list means every tag was special, not found or without an alias, so
                // control falls to the else branch, which resolves only the special tags.
                if (tagListWithAliasTag != "")
                {
                    DataTable dtCurrencyFormating = new DataTable();
                    DataTable dtTagValuesRoundingValues = new DataTable();
                    objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                    // Currency rounding is loaded only for the DEAL type, and is copied into the
                    // local rounding table only when the query returns rows.
                    if (_dealType.ToString().ToUpper() == "DEAL")
                    {
                        Logit.LogInformationMessage("_DealSubtype!=CustomerReport");
                        dtCurrencyFormating = objDB.GettCurrencyFormatingValue((_Deal_No), _dealType);
                        if (dtCurrencyFormating.Rows.Count > 0)
                            InsertCcyRoundingInDatatable(dtCurrencyFormating, dtTagValuesRoundingValues);
                    }
                    objDB = new SendEmailSetting_DB(Logit,LoginId,Email_Show_Limited_Log);
                    // The result goes into the dtTagValue field rather than a local, so it
                    // outlives this call.
                    dtTagValue = objDB.getTagValueFromColumnName(_Deal_No, _EmailSetting, tagListWithAliasTag, _dealType);
                    dtTagValue.AcceptChanges();
                    Logit.LogInformationMessage("dtTagValue total rows= " + dtTagValue.Rows.Count.ToString() + " total column count " + dtTagValue.Columns.Count.ToString());
                    if (dtTagValue.Rows.Count > 0)
                    {

                        Logit.LogDebugMessage("F1");

                        for (int i = 0; i < tag_info.Rows.Count; i++)
                        {
                            Logit.LogDebugMessage("F2");
                            // A tag's value is looked up by its name without the alias, e.g.
                            // DEAL_NO for D_DEAL_NO. Only the first result row is read, and any
                            // further rows are ignored.
                            if (dtTagValue.Columns.Contains(tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString()))
                            {
                                Logit.LogDebugMessage("F3");
                                    Logit.LogDebugMessage("F4");
                                    Logit.LogInformationMessage("1!=2");
                                    dtTagValue.Rows[0][tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString()].ToString();
                                    tag_info.Rows[i]["TAG_VALUE"] = dtTagValue.Rows[0][tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString()].ToString();
                            }
                            else
                            {
                                // Ordinary tags with no matching result column keep whatever
                                // TAG_VALUE they already had, including TagNotFound. Special tags
                                // are resolved only when their name starts with FUNCTION.
                                if (!CheckSpecialTag(tag_info.Rows[i]["without_alias_tag_value"].ToString()))
                                {
                                    Logit.LogDebugMessage("F6");
                                }
                                else
                                {
                                    Logit.LogDebugMessage("F7");
                                    
                                   if(tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString().StartsWith("FUNCTION"))
                                    {
                                        // The whole table is passed instead of the row, so any
                                        // result is written by EvaluateFunction itself; no return
                                        // value is read here.
                                        EvaluateFunction(tag_info, tag_info.Rows[i]["WITHOUT_ALIAS_TAG_VALUE"].ToString(), _Deal_No, ENS_ID, ENS_Action_Name, "");
                                    }

                                }
                            }
                        }
                        return true;
                    }
                    else
                    {
                        // Apart from an exception, this is the only false return. tag_info keeps
                        // the formats and the TagNotFound marks set above.
                        Logit.LogErrorMessage("getTagValueFromColumnName : Store proc USP_GET_EmailDetails return zero values");
                        return false;
                    }
                }
                else
                {
                    // Reached when no aliased tag remains. Special tags are resolved here, and the
                    // method reports success even though the line below logs at error level.
                    GetAllSpecialTagValues(tag_info, _Deal_No, _EmailSetting, _dealType, _FIXTAG, _FIXTAG_REPLYTO,
            ENS_ID, ENS_Action_Name, ""
           );
                    Logit.LogErrorMessage("tagList comma seperated return blank value");
                    return true;
                }

            }
            catch (Exception ex)
            {
                // Any exception, including a missing column in tag_info, ends in false with only
                // the message logged.
                Logit.LogErrorMessage("GetTagValueFromDt " + ex.Message);
                return false;
            }

        }

        /// <summary>
        /// Scans the template bytes for [..] tokens and returns a comma-separated list of tags
        /// missing from the tag library. It returns an empty string when every tag is known. It
        /// returns "|" when the temp path is missing, no token is found, the file is gone, or
        /// anything throws. Entity_ID selects which DOCGEN_TEMP_PATH config value is read.
        /// </summary>
        public string CheckAllTagExistsInTagLib(string _SettingName
            , byte[] aBytes, int Entity_ID)
        {
            string tagList = string.Empty;
            DataTable tag_info = null;

            try
            {
                // TAGS is added as the first column, which matters because Rows.Add with a single
                // value below fills only that first column.
                tag_info = new DataTable("tag_infoCollection");
                Logit.LogInformationMessage("start executing CheckAllTagExistsInTagLib function.");

                if (!tag_info.Columns.Contains("TAGS"))
                {
                    tag_info.Columns.Add("TAGS");
                }
                Logit.LogDebugMessage("CheckAllTagExistsInTagLib: TAGS column addes in tag_infoCollection datatable");
                if (!tag_info.Columns.Contains("TAGS_WITHOUT_BRACKETS"))
                {
                    tag_info.Columns.Add("TAGS_WITHOUT_BRACKETS");
                }
                Logit.LogDebugMessage("CheckAllTagExistsInTagLib: TAGS_WITHOUT_BRACKETS column addes in tag_infoCollection datatable");
                if (!tag_info.Columns.Contains("TAGS_WITHOUT_BRACKETS"))
                {
                    tag_info.Columns.Add("TAGS_WITHOUT_BRACKETS");
                }
                Logit.LogDebugMessage("CheckAllTagExistsInTagLib: TAGS_WITHOUT_BRACKETS column addes in tag_infoCollection datatable");
                if (!tag_info.Columns.Contains("WITHOUT_ALIAS_TAG_VALUE"))
                {
                    tag_info.Columns.Add("WITHOUT_ALIAS_TAG_VALUE");
                }
                Logit.LogDebugMessage("CheckAllTagExistsInTagLib: WITHOUT_ALIAS_TAG_VALUE column addes in tag_infoCollection datatable");
                if (!tag_info.Columns.Contains("TAG_VALUE"))
                {
                    tag_info.Columns.Add("TAG_VALUE");
                }
                Logit.LogDebugMessage("CheckAllTagExistsInTagLib: TAG_VALUE column addes in tag_infoCollection datatable");
                if (!tag_info.Columns.Contains("TAG_FORMAT"))
                {
                    tag_info.Columns.Add("TAG_FORMAT");
                }
                Logit.LogDebugMessage("CheckAllTagExistsInTagLib: TAG_FORMAT column addes in tag_infoCollection datatable");
                if (!tag_info.Columns.Contains("DataType"))
                {
                    tag_info.Columns.Add("DataType");
                }
                Logit.LogDebugMessage("CheckAllTagExistsInTagLib: DataType column addes in tag_infoCollection datatable");

                // Matches an opening bracket, any run of characters other than ']', and the
                // closing bracket, so "Dear [C_NAME]," yields "[C_NAME]". The run may span line
                // breaks, and "[[A]" matches as "[[A]".
                String pattern = @"\[[^\]]*\]";
                systemTempPAth = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", Entity_ID, "");
                // An empty config value is only logged. Directory.Exists on an empty path is
                // false, so the method then returns "|".
                if (systemTempPAth == "")
                {
                    Logit.LogInformationMessage("CheckAllTagExistsInTagLib : Config : 'DOCGEN_TEMP_PATH' is not define. please check, currently system temp path is set for temp file creation");
                }
                if (Directory.Exists(systemTempPAth))
                {
                    // The file name joins the setting name, "_TemplateFile_" and a timestamp of
                    // the current local time, with an .xml extension. sFilePath is a shared field,
                    // not a local.
                    sFilePath = systemTempPAth + "\\" + _SettingName + "_TemplateFile_" + DateTime.Now.ToString("ddmmyyyy_hhmmsstt") + ".xml";
                    Logit.LogInformationMessage("CheckAllTagExistsInTagLib : Temp path for Reading template exists path is , " + sFilePath);
                }
                else
                {
                    Logit.LogErrorMessage("CheckAllTagExistsInTagLib : Temp path not found for temp template file creation. email not send." + systemTempPAth);
                    return "|";
                }

                Logit.LogInformationMessage("CheckAllTagExistsInTagLib : temp path is set for temp file creation is " + sFilePath);
                // FileMode.Create overwrites any file of the same name. The stream is closed
                // before the file is opened again for reading.
                FileStream fileStream = new FileStream(path: sFilePath,
                                                                          mode: FileMode.Create, access: FileAccess.Write);

                fileStream.Write(aBytes, 0, aBytes.Length);
                fileStream.Close();
                MatchCollection matchList;
                byte[] aBytes1;
                if (File.Exists(sFilePath))
                {
                    FileStream fileStream1 = new FileStream(path: sFilePath,
                    mode: FileMode.Open, access: FileAccess.Read);
                    aBytes1 = new byte[fileStream1.Length];
                    fileStream1.Read(aBytes1, 0, Convert.ToInt32(fileStream1.Length));
                    fileStream1.Close();
                    fileStream1.Dispose();

                    Logit.LogInformationMessage("CheckAllTagExistsInTagLib : temp template file is created and dispose." + sFilePath);

                    // File.ReadAllText picks the encoding from a byte order mark and otherwise
                    // reads UTF-8, so the tags are matched on that decoded text.
                    matchList = Regex.Matches(System.IO.File.ReadAllText(sFilePath), pattern, RegexOptions.Multiline);
                    if (matchList.Count == 0)
                    {
                        Logit.LogErrorMessage("CheckAllTagExistsInTagLib : Valid template not found, tag may missing from template.");
                        // No token means the template holds no tags, so "|" is returned and the
                        // temp file stays on disk.
                        return "|";
                    }
                    else
                    {
                        Logit.LogInformationMessage("CheckAllTagExistsInTagLib : Valid template found in template file.");
                        int rowCounter = 0;
                        // Each match has exactly one capture because the pattern has no repeated
                        // group, so rowCounter always equals the index of the row just added.
                        foreach (Match match in matchList)
                        {
                            foreach (Capture capture in match.Captures)
                            {
                                // TAGS keeps the brackets and is upper-cased, so "[d_deal_no]" is
                                // stored as "[D_DEAL_NO]". A tag used twice in the template gets
                                // two rows.
                                tag_info.Rows.Add(capture.Value.Trim().ToUpper());
                                string temp = string.Empty;
                                temp = capture.Value.ToString().Replace("[", "").Replace("]", "").Trim();
                                // Only ordinary tags get the other two columns. Special tags keep
                                // DBNull there, which reads as empty below and keeps them out of
                                // the library check.
                                if (!CheckSpecialTag(temp))
                                {
                                    tag_info.Rows[rowCounter]["TAGS_WITHOUT_BRACKETS"] = capture.Value.ToString().Replace("[", "").Replace("]", "");
                                    // The alias is cut after the first underscore of the trimmed
                                    // text, so "[D_DEAL_NO]" gives DEAL_NO. A name with no
                                    // underscore stays whole, because IndexOf returns -1 and the
                                    // +1 makes the cut start at 0.
                                    tag_info.Rows[rowCounter]["WITHOUT_ALIAS_TAG_VALUE"] = temp.Substring(temp.IndexOf("_") + 1);
                                    Logit.LogDebugMessage("CheckAllTagExistsInTagLib : If part " + tag_info.Rows[rowCounter]["WITHOUT_ALIAS_TAG_VALUE"].ToString());
                                }
                                rowCounter = rowCounter + 1;
                            }
                        }
                        tagList = string.Empty;
                        objDB = new SendEmailSetting_DB(Logit, LoginId, Email_Show_Limited_Log);
                        // Each ordinary tag that has no DTI_TAG_VALUE match in the library is
                        // appended. A missing tag used twice in the template therefore appears
                        // twice in the result.
                        DataTable dtexistTag = objDB.GetAllDocgenTagInfoTags();
                        Logit.LogInformationMessage("CheckAllTagExistsInTagLib : GetAllDocgenTagInfoTags datatable total rows " + dtexistTag.Rows.Count.ToString());
                        for (int idr = 0; idr < tag_info.Rows.Count; idr++)
                        {
                            if (tag_info.Rows[idr]["TAGS_WITHOUT_BRACKETS"].ToString().Trim() != "")
                            {
                                if (dtexistTag.Select("DTI_TAG_VALUE='" + tag_info.Rows[idr]["TAGS_WITHOUT_BRACKETS"]?.ToString().Replace("'", "''") + "'").Length == 0)
                                {
                                    tagList = tagList + tag_info.Rows[idr]["TAGS_WITHOUT_BRACKETS"].ToString().Trim() + ",";
                                }
                            }
                        }
                        if (tagList != "" && tagList.EndsWith(","))
                        {
                            tagList = tagList.Substring(0, tagList.LastIndexOf(","));
                        }
                        try
                        {
                            // Deletion errors are logged and swallowed, so the tag list is still
                            // returned.
                            if (File.Exists(sFilePath))
                            {
                                File.Delete(sFilePath);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logit.LogErrorMessage("GetTagValueFromDt Error on temp file deletion for tag library" + ex.Message);
                        }
                        return tagList;
                    }
                }
                else
                {
                    // Reached when the file just written can't be found again.
                    return "|";
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a write error, returns "|" like the other failure paths,
                // so the return value alone doesn't tell the causes apart.
                Logit.LogErrorMessage("GetTagValueFromDt " + ex.Message);
                return "|";
            }

        }


    }
}
