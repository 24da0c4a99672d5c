/*
 * Prepares one deal's source template for tag replacement. It reads the template mapping row from
 * the database and stores paths, extensions and flags in the shared CommonVariables state. It then
 * copies the template to a temporary file and collects the placeholder tags, bookmarks and content
 * blocks found in that copy. DOCX templates are read through Open XML, from header, body and
 * footer text and from bookmark and content-control elements; any other template is read as plain
 * text, its bookmark and content-block prefixes are normalised, and the text is scanned with a
 * regex. The collected tags fill a DataTable on the deal-level parameters, which
 * TemplateTagOperations then evaluates unless the event is a bookmark preview. The steps must run
 * in order because each one reads paths or lists that the previous step stored in CommonVariables.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using System.Text.RegularExpressions;
using System.Text;
using DocumentFormat.OpenXml.Wordprocessing;

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// Drives template preparation through PerformOperationsOnTemplate. The methods pass results to
    /// each other mainly by writing to OCommonVariables rather than by returning values, so the
    /// order of calls matters.
    /// </summary>
    internal class TemplateOprations
    {
        /// <summary>
        /// Shared logger, used for step-by-step debug tracing and for logging errors that are
        /// swallowed.
        /// </summary>
        private readonly LogMessages OLogMessages = null;
        /// <summary>
        /// Shared run state. ODealLevelParameter holds paths, tag tables and lists, OConfigDataList
        /// holds configuration flags, and OProgramRequestParamter holds the incoming request; this
        /// class reads and writes all three.
        /// </summary>
        private readonly CommonVariables OCommonVariables = null;

        /// <summary>
        /// Only stores the two shared references; no file or database work happens until
        /// PerformOperationsOnTemplate is called.
        /// </summary>
        internal TemplateOprations(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }

        /// <summary>
        /// Runs the whole preparation in a fixed order: load and validate the mapping, copy the
        /// template to a temporary path, then collect tags from that copy. Each step depends on
        /// values the one before it stored. For example, the copy needs DocMapSourceTemplatePath,
        /// and tag reading needs TempSourceTemplatePath.
        /// </summary>
        internal void PerformOperationsOnTemplate()
        {
            TemplateTagOperations OTemplateTagOperations = null;
            try
            {
                OLogMessages.DebugLog("Start : TransactionEventTemplateDetails_ReadInitializeValidate");
                TransactionEventTemplateDetails_ReadInitializeValidate();
                OLogMessages.DebugLog("End : TransactionEventTemplateDetails_ReadInitializeValidate");

                OLogMessages.DebugLog("Start : CopySourceTemplateToTempSourceTemplate");
                CopySourceTemplateToTempSourceTemplate();
                OLogMessages.DebugLog("End : CopySourceTemplateToTempSourceTemplate");

                OLogMessages.DebugLog("Start : Read Tags from Temp Source Template< " + OCommonVariables.ODealLevelParameter.TempSourceTemplatePath + ">");
                // The extension is stored without its dot (see
                // InitializeEventTemplateMappingDetails), so "C:\t\a.docx" gives "docx", which
                // becomes "DOCX" here. Every other extension, such as html or txt, takes the text
                // branch.
                if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "DOCX")
                {
                    GetTagFromDocxFile();
                }
                else
                {
                    OLogMessages.DebugLog("Start : Bookmark and content block tag & case correction");
                    // The whole temporary copy is read as one string and rewritten in place, so
                    // the source template itself is never changed.
                    string txt = File.ReadAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
                    // IgnoreCase is the option that matters: "[bmt:", "[Bmt:" and "[BMT:" all
                    // match the same pattern. The patterns contain no anchors, dots or spaces, so
                    // the other options do not change what they match.
                    RegexOptions RegOption = RegexOptions.Multiline | RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace;
                    
                    OLogMessages.DebugLog("Start : Replacing bmt: with BOOKMARKTABLE:");
                    // Only the prefix is rewritten; the name after the colon keeps its case. For
                    // example, "[bmt:Orders]" becomes "[BOOKMARKTABLE:Orders]". The short and long
                    // forms end up identical, so later steps see one canonical spelling.
                    txt = Regex.Replace(txt, @"\[bmt:", "[BOOKMARKTABLE:", RegOption);
                    OLogMessages.DebugLog("End : Replacing bmt: with BOOKMARKTABLE:");

                    OLogMessages.DebugLog("Start : Replacing bmi: with BOOKMARKIMAGE:");
                    txt = Regex.Replace(txt, @"\[bmi:", "[BOOKMARKIMAGE:", RegOption);
                    OLogMessages.DebugLog("End : Replacing bmi: with BOOKMARKIMAGE:");

                    OLogMessages.DebugLog("Start : Replacing bmd: with BOOKMARKTEXT:");
                    txt = Regex.Replace(txt, @"\[bmd:", "[BOOKMARKTEXT:", RegOption);
                    OLogMessages.DebugLog("End : Replacing bmd: with BOOKMARKTEXT:");

                    OLogMessages.DebugLog("Start : Replacing BookmarkTable: with BOOKMARKTABLE:");
                    // Because matching ignores case, this step also turns any mixed-case long form
                    // into upper case, for example "[bookmarktable:" becomes "[BOOKMARKTABLE:".
                    // InsertTagsIntoTemplateTagDataTable compares prefixes after ToUpper, and
                    // HtmlTxtRegularExpressionPattern is applied to this rewritten text.
                    txt = Regex.Replace(txt, @"\[BookmarkTable:", "[BOOKMARKTABLE:", RegOption);
                    OLogMessages.DebugLog("End : Replacing BookmarkTable: with BOOKMARKTABLE:");

                    OLogMessages.DebugLog("Start : Replacing BookmarkImage: with BOOKMARKIMAGE:");
                    txt = Regex.Replace(txt, @"\[BookmarkImage:", "[BOOKMARKIMAGE:", RegOption);
                    OLogMessages.DebugLog("End : Replacing BookmarkImage: with BOOKMARKIMAGE:");

                    OLogMessages.DebugLog("Start : Replacing BookmarkText: with BOOKMARKTEXT:");
                    txt = Regex.Replace(txt, @"\[BookmarkText:", "[BOOKMARKTEXT:", RegOption);
                    OLogMessages.DebugLog("End : Replacing BookmarkText: with BOOKMARKTEXT:");

                    OLogMessages.DebugLog("Start : Replacing ContentBlock:Start: with CONTENTBLOCK:START:");
                    // Content block markers are normalised to upper case too. For
                    // "[ContentBlock:Start:Terms]", the block name stays the third colon-separated
                    // part, which InsertTagsIntoTemplateTagDataTable reads by index.
                    txt = Regex.Replace(txt, @"\[ContentBlock:Start:", "[CONTENTBLOCK:START:", RegOption);
                    OLogMessages.DebugLog("End : Replacing ContentBlock:Start: with CONTENTBLOCK:START:");

                    OLogMessages.DebugLog("Start : Replacing ContentBlock:End: with CONTENTBLOCK:END: ");
                    txt = Regex.Replace(txt, @"\[ContentBlock:End:", "[CONTENTBLOCK:END:", RegOption);
                    OLogMessages.DebugLog("End : Replacing ContentBlock:End: with CONTENTBLOCK:END: ");

                    // Overwrites the temporary copy. With Encoding.UTF8, File.WriteAllText writes
                    // a byte order mark at the start of the file.
                    File.WriteAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, txt, Encoding.UTF8);
                    OLogMessages.DebugLog("End : Bookmark and content block tag & case correction");
                    // Tag scanning must follow the rewrite, because it rereads the file from disk
                    // rather than using txt.
                    GetTagFromHtmlTxtFile();
                }
                OLogMessages.DebugLog("End : Read Tags from Temp Source Template< " + OCommonVariables.ODealLevelParameter.TempSourceTemplatePath + ">");

                // The code is trimmed and upper-cased before the comparison, so
                // "previewBookmark..." also matches. In preview mode the tags, bookmarks and
                // blocks are still collected, but no tag values are evaluated.
                if (OCommonVariables.OProgramRequestParamter.TransactionEventCode.ToUpper().Trim().StartsWith("PREVIEWBOOKMARK"))
                {
                    OLogMessages.DebugLog("No need to replace tags in case of preview bookmark");
                }
                else
                {
                    OLogMessages.DebugLog("Start : Template Operations.");
                    // TemplateTagOperations works from the state filled above:
                    // DtTemplateTagDetails, the bookmark and content-block lists, and the
                    // temporary template path.
                    OTemplateTagOperations = new TemplateTagOperations(OLogMessages, OCommonVariables);
                    OTemplateTagOperations.EvaluateTags();
                    OLogMessages.DebugLog("End : Template Operations.");
                }
                

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                OTemplateTagOperations = null;
            }
        }

        /// <summary>
        /// Loads the mapping rows, stops with an exception when there are none, copies the first
        /// row into deal-level state, and then validates that state. Validation has to come after
        /// initialisation because it checks the values that initialisation just stored.
        /// </summary>
        private void TransactionEventTemplateDetails_ReadInitializeValidate()
        {
            DataTable DtTransactionEventTemplateDetails = null;
            Validation OValidation = null;
            Database ODatabase = null;
            try
            {
                ODatabase = new Database(OLogMessages, OCommonVariables);

                OLogMessages.DebugLog("Start : ODatabase.GetTransactionEventTemplateDetails");
                DtTransactionEventTemplateDetails = ODatabase.GetTransactionEventTemplateDetails();
                OLogMessages.DebugLog("End : ODatabase.GetTransactionEventTemplateDetails");

                // An empty result is treated as a hard failure. When several rows come back, only
                // Rows[0] is used later.
                if (DtTransactionEventTemplateDetails.Rows.Count == 0) throw new Exception("No template mapping present.");

                OLogMessages.DebugLog("Start : InitializeEventTemplateMappingDetails");
                InitializeEventTemplateMappingDetails(DtTransactionEventTemplateDetails);
                OLogMessages.DebugLog("End : InitializeEventTemplateMappingDetails");

                OValidation = new Validation(OLogMessages, OCommonVariables);
                OLogMessages.DebugLog("Start : OValidation.ValidateEventTemplateMappingDetail");
                OValidation.ValidateEventTemplateMappingDetails(OCommonVariables.ODealLevelParameter);
                OLogMessages.DebugLog("End : OValidation.ValidateEventTemplateMappingDetail");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The table is disposed in finally, so it is released whether validation passes or
                // throws.
                if (DtTransactionEventTemplateDetails != null)
                {
                    DtTransactionEventTemplateDetails.Dispose();
                    DtTransactionEventTemplateDetails = null;
                }

                OValidation = null;
                ODatabase = null;
                
            }
        }

        /// <summary>
        /// Reads only the first row. TEMPLATE_DOCUMENT_PATH, OUTPUT_FILE_EXTENSION and
        /// OUTPUT_DOCUMENT_PATH are read without a column check, so a result set missing any of
        /// them throws. Verified_File_Image, CustomerMailCode, EnablePasswordProtection and
        /// MAILSETTINGS are optional and are checked before they are read.
        /// </summary>
        private void InitializeEventTemplateMappingDetails(DataTable DtTransactionEventTemplateDetails)
        {
            string EnableTagReplacementInImage = string.Empty;
            byte[] ImageData = null;
            CommonFunctions OCommonFunctions = null;
            string SUseCustomTags = string.Empty;
            string sValue = string.Empty;
            try
            {
                // Example: "D:\tpl\offer.DOCX" gives ".DOCX", the dot becomes a space giving "
                // DOCX", and Trim leaves "DOCX". A path with no extension yields an empty string,
                // which sends the template down the text branch later.
                OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension = Path.GetExtension(Convert.ToString(DtTransactionEventTemplateDetails.Rows[0]["TEMPLATE_DOCUMENT_PATH"])).Replace(".", " ").Trim();
                OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension = Convert.ToString(DtTransactionEventTemplateDetails.Rows[0]["OUTPUT_FILE_EXTENSION"]).ToLower();

                // A template stored in the database takes priority over the file path, but only
                // when this column exists and the row's value is not DBNull.
                if (DtTransactionEventTemplateDetails.Columns.Contains("Verified_File_Image"))
                {
                    if (DtTransactionEventTemplateDetails.Rows[0]["Verified_File_Image"] != DBNull.Value)
                    {
                        // The cast expects the column to hold a byte array; any other stored type
                        // throws InvalidCastException here.
                        ImageData = (byte[])DtTransactionEventTemplateDetails.Rows[0]["Verified_File_Image"];
                        OLogMessages.DebugLog("Template from database");
                    }
                    else
                    {
                        ImageData = null;
                    }
                }

                // The stored bytes are written to a temporary file that has the template's
                // extension, and that file becomes the source path.
                // CopySourceTemplateToTempSourceTemplate then copies from it and deletes it
                // afterwards.
                if (ImageData != null)
                {
                    OLogMessages.DebugLog("Template from directory");
                    OCommonFunctions = new CommonFunctions(OLogMessages, OCommonVariables);
                    OCommonVariables.ODealLevelParameter.TempImageTemplatePath = OCommonFunctions.GetTempFileFullPath(OCommonVariables.OConfigDataList.TempDirectory, "TemprarySourceTemplateFromImage", OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension);
                    File.WriteAllBytes(OCommonVariables.ODealLevelParameter.TempImageTemplatePath, ImageData);
                    OCommonVariables.ODealLevelParameter.DocMapSourceTemplatePath = OCommonVariables.ODealLevelParameter.TempImageTemplatePath;
                }
                else
                {
                    OCommonVariables.ODealLevelParameter.DocMapSourceTemplatePath = Convert.ToString(DtTransactionEventTemplateDetails.Rows[0]["TEMPLATE_DOCUMENT_PATH"]);
                }

                OCommonVariables.ODealLevelParameter.DocMapOutPutFileDirectory = Convert.ToString(DtTransactionEventTemplateDetails.Rows[0]["OUTPUT_DOCUMENT_PATH"]);

                // The mail code is read only when Misc3 equals "DOCGEN_USING_MAIL_CODE", ignoring
                // case. In every other case DocMapCustomerMailCode is set to an empty string, so
                // it is never left null.
                if (String.Compare(OCommonVariables.OProgramRequestParamter.Misc3, "DOCGEN_USING_MAIL_CODE", true) == 0)
                {
                    if (IsColumnExistsInTable(DtTransactionEventTemplateDetails, "CustomerMailCode"))
                    {
                        OLogMessages.DebugLog("CustomerMailCode : " + DtTransactionEventTemplateDetails.Rows[0]["CustomerMailCode"]?.ToString());
                        // The "as string" cast turns DBNull into null, so a null, empty or
                        // whitespace-only mail code all end up as "".
                        if (!String.IsNullOrEmpty(DtTransactionEventTemplateDetails.Rows[0]["CustomerMailCode"] as string) && !String.IsNullOrWhiteSpace(DtTransactionEventTemplateDetails.Rows[0]["CustomerMailCode"] as string))
                            OCommonVariables.ODealLevelParameter.DocMapCustomerMailCode = DtTransactionEventTemplateDetails.Rows[0]["CustomerMailCode"] as string;
                        else
                            OCommonVariables.ODealLevelParameter.DocMapCustomerMailCode = "";
                    }
                    else
                        OCommonVariables.ODealLevelParameter.DocMapCustomerMailCode = "";
                }
                else
                {
                    OCommonVariables.ODealLevelParameter.DocMapCustomerMailCode = "";
                }

                // The read is wrapped in its own try block, so a missing UseCustomTags column is
                // logged and treated as "N" instead of aborting initialisation.
                try
                {
                    SUseCustomTags = Convert.ToString(DtTransactionEventTemplateDetails.Rows[0]["UseCustomTags"]);
                }
                catch (Exception ex)
                {
                    OLogMessages.ErrorLog(ex.ToString());
                    SUseCustomTags = "N";
                }
                // A null or empty value becomes "N". A whitespace-only value is kept, but it trims
                // to "" below and so also gives false.
                if (String.IsNullOrEmpty(SUseCustomTags) && String.IsNullOrWhiteSpace(SUseCustomTags))
                    SUseCustomTags = "N";
                // Only "Y" or "YES" turn custom tags on, ignoring case and surrounding spaces; for
                // example " yes " gives true. This flag must be set before CreateTagInfoTable
                // runs, because it decides whether the TAG_TEMPLATETAG column is added.
                if (SUseCustomTags.ToUpper().Trim() == "Y" || SUseCustomTags.ToUpper().Trim() == "YES")
                    OCommonVariables.OConfigDataList.UseCustomTag = true;
                else
                    OCommonVariables.OConfigDataList.UseCustomTag = false;

                // The row's EnablePasswordProtection value is used only when the column exists and
                // the configuration flag UseDocMapPasswordProtectionSetting is on. Otherwise the
                // configured EnablePasswordProtectedDocument stays as it is, and sValue just
                // mirrors it for the log line below.
                if (IsColumnExistsInTable(DtTransactionEventTemplateDetails, "EnablePasswordProtection"))
                {
                    if (OCommonVariables.OConfigDataList.UseDocMapPasswordProtectionSetting)
                    {
                        try
                        {
                            sValue = Convert.ToString(DtTransactionEventTemplateDetails.Rows[0]["EnablePasswordProtection"]);
                        }
                        catch (Exception ex)
                        {
                            OLogMessages.ErrorLog(ex.ToString());
                            sValue = "N";
                        }

                        if (String.IsNullOrEmpty(sValue) && String.IsNullOrWhiteSpace(sValue))
                            sValue = "N";
                        // Same rule as for custom tags: "Y" or "YES", ignoring case and padding,
                        // switches protection on; any other value, including a failed read,
                        // switches it off.
                        if (sValue.ToUpper().Trim() == "Y" || sValue.ToUpper().Trim() == "YES")
                            OCommonVariables.OConfigDataList.EnablePasswordProtectedDocument = true;
                        else
                            OCommonVariables.OConfigDataList.EnablePasswordProtectedDocument = false;
                    }
                    else
                    {
                        OLogMessages.DebugLog("Use config based password protection, If EnablePasswordPrtotection config is y/n ");
                        if (OCommonVariables.OConfigDataList.EnablePasswordProtectedDocument)
                            sValue = "Y";
                        else
                            sValue = "N";
                    }
                }
                else
                {
                    OLogMessages.DebugLog("Use config based password protection, If EnablePasswordPrtotection config is y/n ");
                    if (OCommonVariables.OConfigDataList.EnablePasswordProtectedDocument)
                        sValue = "Y";
                    else
                        sValue = "N";
                }


                var headerInfo = DtTransactionEventTemplateDetails.Columns;
                // EmailSetting is assigned only when the MAILSETTINGS column exists; otherwise it
                // keeps whatever value it already had.
                if (headerInfo.Contains("MAILSETTINGS"))
                {
                    OCommonVariables.ODealLevelParameter.EmailSetting = Convert.ToString(DtTransactionEventTemplateDetails.Rows[0]["MAILSETTINGS"]);
                }


                #region Assign Deal Level Map output parameters to Program level map output parameters
                // Copies this deal's output directory and extension to the program-level
                // parameters, so code that reads OProgramLevelParameter sees the same values.
                OCommonVariables.OProgramLevelParameter.DocMapOutPutFileDirectory = OCommonVariables.ODealLevelParameter.DocMapOutPutFileDirectory;
                OCommonVariables.OProgramLevelParameter.DocMapOutPutFileExtension = OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension;
                #endregion

                #region Log Template Document Mapping Details.
                // The mapping summary is logged only when detailed logging is enabled in
                // configuration. The template code and id are not set in this method; the log
                // shows the values already held on the deal-level parameters.
                if (OCommonVariables.OConfigDataList.EnableDetailedLogWritting)
                {
                    OLogMessages.DebugLog("..........................Entity Language Template Product Event Mapping <Templat eDocument Map setting> ..........................");
                    OLogMessages.DebugLog("DocMap Source File(Template) Extension :" + OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension);
                    OLogMessages.DebugLog("DocMap Source File(Template) Path :" + OCommonVariables.ODealLevelParameter.DocMapSourceTemplatePath);
                    OLogMessages.DebugLog("DocMap Output File(Generated) Extension :" + OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension);
                    OLogMessages.DebugLog("DocMap Output Directory :" + OCommonVariables.ODealLevelParameter.DocMapOutPutFileDirectory);
                    OLogMessages.DebugLog("DocMap TemplateCode :" + OCommonVariables.ODealLevelParameter.TransactionTemplateCode);
                    OLogMessages.DebugLog("DocMap TemplateId :" + Convert.ToString(OCommonVariables.ODealLevelParameter.TransactionTemplateId));
                    OLogMessages.DebugLog("DocMap UseCustomTags :" + SUseCustomTags);
                    OLogMessages.DebugLog("DocMap PasswordProtectionEnable :" + sValue);
                    if (headerInfo.Contains("MAILSETTINGS"))
                    {
                        OLogMessages.DebugLog("DocMap Email Setting :" + OCommonVariables.ODealLevelParameter.EmailSetting);
                    }
                    OLogMessages.DebugLog("CustomerMailCode :" + OCommonVariables.ODealLevelParameter.DocMapCustomerMailCode);
                    OLogMessages.DebugLog("..............................................................................");
                    
                }

                #endregion

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                EnableTagReplacementInImage = string.Empty;
                ImageData = null;
                OCommonFunctions = null;
            }
        }

        /// <summary>
        /// Used for optional columns, so that rows are never indexed by a column name the query did
        /// not return.
        /// </summary>
        private bool IsColumnExistsInTable(DataTable table, string columnName)
        {
            DataColumnCollection columns = table.Columns;
            if (columns.Contains(columnName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works on a temporary copy, so that the text rewrite and the DOCX opened for editing
        /// never touch the mapped source template. The temporary path is built from the temp
        /// directory, a name prefix and the template extension.
        /// </summary>
        private void CopySourceTemplateToTempSourceTemplate()
        {
            CommonFunctions OCommonFunctions = null;
            try
            {
                OCommonFunctions = new CommonFunctions(OLogMessages, OCommonVariables);
                OCommonVariables.ODealLevelParameter.TempSourceTemplatePath = OCommonFunctions.GetTempFileFullPath(OCommonVariables.OConfigDataList.TempDirectory, "TemprarySourceTemplate", OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension);
                OLogMessages.DebugLog("Copyig source template to tempatrary template. Source<"
                    + OCommonVariables.ODealLevelParameter.DocMapSourceTemplatePath + "> : Temp Template<"
                    + OCommonVariables.ODealLevelParameter.TempSourceTemplatePath + ">");
                // File.Copy is called without overwrite, so it throws if a file already exists at
                // the temporary path.
                File.Copy(OCommonVariables.ODealLevelParameter.DocMapSourceTemplatePath
                    , OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
                OLogMessages.DebugLog("Copied source template to tempatrary template. Source<"
                    + OCommonVariables.ODealLevelParameter.DocMapSourceTemplatePath + "> : Temp Template<"
                    +  OCommonVariables.ODealLevelParameter.TempSourceTemplatePath + ">");

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                OCommonFunctions = null;

                // Runs even when the copy fails. It removes the file written from database bytes,
                // since its contents now live in the temporary source copy. When no such file was
                // made, the path is empty and File.Exists returns false, so nothing is deleted.
                if (File.Exists(OCommonVariables.ODealLevelParameter.TempImageTemplatePath))
                {
                    File.Delete(OCommonVariables.ODealLevelParameter.TempImageTemplatePath);
                    OCommonVariables.ODealLevelParameter.TempImageTemplatePath = string.Empty;
                }
            }
        }


        /// <summary>
        /// Resets the bookmark and content-block lists, fills them from the DOCX elements, and
        /// passes the raw text tags on for classification. A template with no tags is only logged,
        /// and the tag table is still created, with no rows.
        /// </summary>
        private void GetTagFromDocxFile()
        {
            List<string> TempTagList = null;
            try
            {
                TempTagList = new List<string>();
                OCommonVariables.ODealLevelParameter.LstTemplateBookmarks = new List<string>();
                OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock = new List<string>();

                OLogMessages.DebugLog("Start : GetTagFromDocxFile :GetListOfDocXTagBookmarkContentBlock ");
                var Documentdetails = GetListOfDocXTagBookmarkContentBlock();
                TempTagList = Documentdetails.Item1;

                if (TempTagList.Count <= 0)
                    OLogMessages.DebugLog("No tag found in source template : " + OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);


                // These lists come from the document's XML elements.
                // InsertTagsIntoTemplateTagDataTable can still append bookmark names found in
                // bracketed text tags.
                OCommonVariables.ODealLevelParameter.LstTemplateBookmarks = Documentdetails.Item2;
                OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock = Documentdetails.Item3;
                OLogMessages.DebugLog("End : GetTagFromDocxFile :GetListOfDocXTagBookmarkContentBlock ");

                OLogMessages.DebugLog("Start : GetTagFromDocxFile :InsertTagsIntoTemplateTagDataTable ");
                InsertTagsIntoTemplateTagDataTable(TempTagList);
                OLogMessages.DebugLog("End : GetTagFromDocxFile :InsertTagsIntoTemplateTagDataTable ");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                TempTagList = null;
            }
        }



        /// <summary>
        /// Returns three lists: regex matches from the text, bookmark names, and content-control
        /// tag values. The text is each part's InnerText, which joins the text of all its runs, so
        /// a tag split across formatting runs is still matched. Each Match has a single capture
        /// equal to the whole match, so one entry is added per match, and repeated tags stay
        /// repeated.
        /// </summary>
        private Tuple<List<string>,List<string>,List<string>> GetListOfDocXTagBookmarkContentBlock()
        {
            try
            {
                List<string> TempTagList = new List<string>(0);
                List<string> BookMarkTagList = new List<string>(0);
                List<string> ContentControlTemplateTagList = new List<string>(0);
                // The file is opened editable even though this method only reads. The using block
                // disposes the package before the lists are returned.
                using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, true))
                {
                    
                    #region Header
                    OLogMessages.DebugLog("Start : Read All tags from Header");
                    foreach (var headerPart in wordDocument.MainDocumentPart.HeaderParts)
                    {
                        string HeaderText = headerPart.Header.InnerText;
                        MatchCollection matches = Regex.Matches(HeaderText, OCommonVariables.OProgramLevelParameter.DocxRegularExpressionPattern);

                        foreach (Match match in matches)
                        {
                            foreach (Capture capture in match.Captures)
                            {
                                TempTagList.Add(capture.Value);

                            }
                        }
                    }
                    OLogMessages.DebugLog("End : Read All tags from Header");
                    #endregion

                    #region Body
                    OLogMessages.DebugLog("Start : Read All tags from Body");
                        var body = wordDocument.MainDocumentPart.Document.Body;
                        var _BodyText = body.InnerText;

                        MatchCollection matchesBodytext = Regex.Matches(_BodyText, OCommonVariables.OProgramLevelParameter.DocxRegularExpressionPattern);
                        foreach (Match match in matchesBodytext)
                        {
                            foreach (Capture capture in match.Captures)
                            {
                                TempTagList.Add(capture.Value);

                            }
                        }
                    OLogMessages.DebugLog("End : Read All tags from Body");
                    #endregion

                    #region Footer
                    OLogMessages.DebugLog("Start : Read All tags from Footer");
                    foreach (var footerPart in wordDocument.MainDocumentPart.FooterParts)
                    {
                        string FooterText = footerPart.Footer.InnerText;
                        MatchCollection matches = Regex.Matches(FooterText, OCommonVariables.OProgramLevelParameter.DocxRegularExpressionPattern);

                        foreach (Match match in matches)
                        {
                            foreach (Capture capture in match.Captures)
                            {
                                TempTagList.Add(capture.Value);

                            }
                        }
                    }
                    OLogMessages.DebugLog("End : Read All tags from Footer");
                    #endregion

                    OLogMessages.DebugLog("Start : Read All bookmarks");
                    // Only body bookmarks are collected. Names starting with "_", which Word uses
                    // for hidden bookmarks, and names starting with "OLE_LINK" are skipped.
                    // Duplicate names are kept.
                    foreach (BookmarkStart bookmarkStart in wordDocument.MainDocumentPart.Document.Body.Descendants<BookmarkStart>())
                    {
                        if (!bookmarkStart.Name.Value.ToString().StartsWith("_") && !bookmarkStart.Name.Value.ToString().StartsWith("OLE_LINK"))
                            BookMarkTagList.Add(bookmarkStart.Name.Value.ToString());
                    }
                    OLogMessages.DebugLog("End : Read all bookmarks");
                    
                    OLogMessages.DebugLog("Start : Read All Content blocks");
                    MainDocumentPart mainPart = wordDocument.MainDocumentPart;
                    // Only block-level content controls in the body are read; controls in headers
                    // and footers, and inline controls, are not. Each block is expected to carry
                    // an SdtProperties element; a block without a Tag is skipped.
                    SdtBlock[] controls = mainPart.Document.Body.Descendants<SdtBlock>().ToArray();
                    foreach (SdtBlock bl in controls)
                    {
                        SdtContentBlock contentControl = bl.Descendants<SdtContentBlock>().FirstOrDefault();
                        SdtProperties SdtProperties = bl.Elements<SdtProperties>().FirstOrDefault();
                        Tag tag = SdtProperties.Elements<Tag>().FirstOrDefault();
                        if (tag != null)
                            ContentControlTemplateTagList.Add(tag.Val);
                    }
                    // Distinct removes repeated tag values and keeps the order of first
                    // appearance, so two blocks with the same tag give one entry.
                    ContentControlTemplateTagList = ContentControlTemplateTagList.Distinct().ToList();

                    OLogMessages.DebugLog("End : Read All Content blocks");
                }
                return new Tuple<List<string>,List<string>,List<string>>( TempTagList,BookMarkTagList,ContentControlTemplateTagList);
            }
            catch (Exception ex)
            {
                // Any failure, including a file that is not a valid package, is rethrown with the
                // template path added and the original exception kept as the inner exception.
                throw new Exception("Error while getting tags from source template : " + OCommonVariables.ODealLevelParameter.TempSourceTemplatePath,ex);
            }
            finally
            {   }
        }

        /// <summary>
        /// Same bookmark filter as above, exposed to other classes. It opens
        /// TempSourceTemplatePath, so it only works after the temporary copy exists, and it returns
        /// names in document order with duplicates kept.
        /// </summary>
        internal List<string> GetListOfDocXBookmarks()
        {
            try
            {
                List<string> TempTagList = new List<string>(0);
                using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, true))
                {
                    foreach (BookmarkStart bookmarkStart in wordDocument.MainDocumentPart.Document.Body.Descendants<BookmarkStart>())
                    {
                        if (!bookmarkStart.Name.Value.ToString().StartsWith("_") && !bookmarkStart.Name.Value.ToString().StartsWith("OLE_LINK"))
                            TempTagList.Add(bookmarkStart.Name.Value.ToString());
                    } 
                }
                return TempTagList;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while getting bookmarks from document : " + OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, ex);
            }
        }

        /// <summary>
        /// Same content-block extraction as in GetListOfDocXContentBlock's tuple counterpart,
        /// returned alone. Setting TempTagList to null in finally does not affect the caller,
        /// because the return value is already evaluated by then.
        /// </summary>
        private List<string> GetListOfDocXContentBlock()
        {
            List<string> TempTagList = null;
            try
            {
                TempTagList = new List<string>(0);

                using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, true))
                {
                    MainDocumentPart mainPart = wordDocument.MainDocumentPart;
                    SdtBlock[] controls = mainPart.Document.Body.Descendants<SdtBlock>().ToArray();

                    foreach (SdtBlock bl in controls)
                    {
                        SdtContentBlock contentControl = bl.Descendants<SdtContentBlock>().FirstOrDefault();
                        SdtProperties SdtProperties = bl.Elements<SdtProperties>().FirstOrDefault();
                        Tag tag = SdtProperties.Elements<Tag>().FirstOrDefault();
                        if (tag != null)
                            TempTagList.Add(tag.Val);
                    }
                }
                TempTagList = TempTagList.Distinct().ToList();
                return TempTagList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                TempTagList = null;
            }
        }
        

        /// <summary>
        /// Text templates have no bookmark or control elements. Both lists start empty here and are
        /// filled only from bracketed tags during classification.
        /// </summary>
        private void GetTagFromHtmlTxtFile()
        {
            List<string> List_of_Tags = null;
            try
            {
                List_of_Tags = new List<string>();
                OCommonVariables.ODealLevelParameter.LstTemplateBookmarks = new List<string>();
                OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock = new List<string>();

                OLogMessages.DebugLog("Start : GetTagFromHtmlTxtFile: GetListOfTags");
                List_of_Tags = GetListOfHtmlTags();
                OLogMessages.DebugLog("End : GetTagFromHtmlTxtFile : GetListOfTags");

                InsertTagsIntoTemplateTagDataTable(List_of_Tags);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                List_of_Tags = null;
            }
        }

        /// <summary>
        /// Matches HtmlTxtRegularExpressionPattern against the already normalised file text and
        /// returns every match in order, duplicates included. The finally block clears only the
        /// local reference, not the list that was returned.
        /// </summary>
        private List<string> GetListOfHtmlTags()
        {
            string fileStr = string.Empty;
            int i = 0;
            MatchCollection matches = null;
            List<string> TemPTag = null;
            try
            {
                TemPTag = new List<string>();
                fileStr = File.ReadAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
                matches = Regex.Matches(fileStr, OCommonVariables.OProgramLevelParameter.HtmlTxtRegularExpressionPattern);
                i = 0;
                foreach (Match match in matches)
                {
                    foreach (Capture capture in match.Captures)
                    {
                        TemPTag.Add(capture.Value);
                        i++;
                    }
                }
                return TemPTag;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                TemPTag = null;
            }
        }
        
        /// <summary>
        /// Sorts each raw tag into one of three places. Bookmark tags go to LstTemplateBookmarks by
        /// name; for example, "[BOOKMARKTEXT:Name]" loses its brackets, splits on ':', and index 1
        /// gives "Name". Content block start tags go to LstTemplateContentControlBlock by name.
        /// Everything else becomes a row in DtTemplateTagDetails.
        /// </summary>
        private void InsertTagsIntoTemplateTagDataTable(List<string> List_of_Tags)
        {
            int TagCount = 0;
            string[] TempStrArray;
            string Tag;
            try
            {
                // The table is rebuilt on every call, so tags from an earlier call are discarded,
                // and the column set follows the current UseCustomTag flag.
                CreateTagInfoTable();
                for (int i = 0; i <= List_of_Tags.Count - 1; i++)
                {
                    // The short forms are checked as well because DOCX tags never go through the
                    // text normalisation step.
                    if (List_of_Tags[i].ToString().Trim().ToUpper().StartsWith("[BMI:")
                        || List_of_Tags[i].ToString().Trim().ToUpper().StartsWith("[BMT:")
                        || List_of_Tags[i].ToString().Trim().ToUpper().StartsWith("[BMD:")
                        || List_of_Tags[i].ToString().Trim().ToUpper().StartsWith("[BOOKMARKIMAGE:")
                        || List_of_Tags[i].ToString().Trim().ToUpper().StartsWith("[BOOKMARKTABLE:")
                        || List_of_Tags[i].ToString().Trim().ToUpper().StartsWith("[BOOKMARKTEXT:")
                        )
                    {
                        Tag = List_of_Tags[i].ToString().Trim().Replace("[", "").Replace("]", "").Trim();
                        TempStrArray = Tag.Split(':');
                        if (OCommonVariables.ODealLevelParameter.LstTemplateBookmarks == null)
                            OCommonVariables.ODealLevelParameter.LstTemplateBookmarks = new List<string>();
                        // The prefix always contains one colon, so index 1 exists. A name that
                        // itself contains a colon is cut short: "[BMT:a:b]" adds "a".
                        OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Add(TempStrArray[1].ToString());
                        TempStrArray = null;
                        Tag = string.Empty;
                    }
                    else if (List_of_Tags[i].ToString().Trim().ToUpper().StartsWith("[CONTENTBLOCK:START:")
                         || List_of_Tags[i].ToString().Trim().ToUpper().StartsWith("[CONTENTBLOCK:END:")
                         )
                    {
                        Tag = List_of_Tags[i].ToString().Trim().Replace("[", "").Replace("]", "").Trim();
                        TempStrArray = Tag.Split(':');
                        if (OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock == null)
                            OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock = new List<string>();
                        // Only start markers record a block name, taken from index 2. For
                        // "[CONTENTBLOCK:START:Terms]" that is "Terms". End markers are recognised
                        // here so that they do not become tag rows.
                        if (List_of_Tags[i].ToString().Trim().ToUpper().StartsWith("[CONTENTBLOCK:START:"))
                            OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Add(TempStrArray[2].ToString());
                        TempStrArray = null;
                        Tag = string.Empty;
                    }
                    else
                    { 
                        // Rows.Add with a single value fills the first column, TAG. The table is
                        // new, so TagCount always equals the index of the row just added.
                        // Duplicate tags produce duplicate rows.
                        OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows.Add(List_of_Tags[i].ToString().Trim());
                        // DOCX tags have their angle brackets removed and other tags their square
                        // brackets, and the result is then cut at the first '$'. For example,
                        // "<Amount$N2>" gives "Amount" in TAG_WITHOUT_BRACKETS, while TAG keeps
                        // the full text.
                        if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                        {
                            OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows[TagCount]["TAG_WITHOUT_BRACKETS"] = CheckifSameTagwithDiffFormat(List_of_Tags[i].ToString().Trim().Replace("<", "").Replace(">", "").Trim());
                        }
                        else
                        {
                            OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows[TagCount]["TAG_WITHOUT_BRACKETS"] = CheckifSameTagwithDiffFormat(List_of_Tags[i].ToString().Trim().Replace("[", "").Replace("]", "").Trim());
                        }
                        TagCount += 1;
                    }
                }
                OLogMessages.DebugLog("Copying All content block in to another list");
                // The copy list is created only when it is null, so on the same state it
                // accumulates entries across calls instead of being reset.
                if (OCommonVariables.ODealLevelParameter.LstOrgTemplateContentControlBlock == null)
                    OCommonVariables.ODealLevelParameter.LstOrgTemplateContentControlBlock = new List<string>();

                OLogMessages.DebugLog("Content block count:" + OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Count.ToString());
                foreach (string _strContentblock in OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock)
                {
                    OLogMessages.DebugLog("Content block : " + _strContentblock);
                    OCommonVariables.ODealLevelParameter.LstOrgTemplateContentControlBlock.Add(_strContentblock);
                }
                OLogMessages.DebugLog("Coppied All content block in to another list");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                TagCount = 0;
                TagCount = 0;
                TempStrArray = null;
                Tag = string.Empty;
            }
        }

        /// <summary>
        /// Creates an empty table with string-typed columns. TAG must stay the first column,
        /// because InsertTagsIntoTemplateTagDataTable adds rows by position. TAG_TEMPLATETAG is
        /// added only when custom tags are enabled.
        /// </summary>
        private void CreateTagInfoTable()
        {
            try
            {
                OCommonVariables.ODealLevelParameter.DtTemplateTagDetails = new DataTable("TeplateTagDetails");


                OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Columns.Add("TAG");
                OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Columns.Add("TAG_WITHOUT_BRACKETS");
                OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Columns.Add("TAG_TYPE");
                OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Columns.Add("TAG_DATATYPE");
                OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Columns.Add("TAG_VALUE");
                OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Columns.Add("TAG_FORMATTING_VALUE");
                if (OCommonVariables.OConfigDataList.UseCustomTag)
                    OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Columns.Add("TAG_TEMPLATETAG");

            }
            catch (Exception ex)
            {
                throw new Exception("Function : InsertColumnsInTagDatatable : Error while creating Tag info table", ex);
            }
        }

        /// <summary>
        /// Returns the text before the first '$', so variants of the same tag that differ only in
        /// what follows the '$' map to one name. String.Split always returns at least one element.
        /// For example, "Amount$N2" gives "Amount", "Name" gives "Name", and "$x" gives "".
        /// </summary>
        private string CheckifSameTagwithDiffFormat(string tagValue)
        {
            string[] TagParts = null;
            try
            {
                TagParts = tagValue.Split('$');

                if(TagParts.Length > 0)
                {
                    return TagParts[0];
                }
                else
                {
                    return tagValue;
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                TagParts = null;
            }
        }

        
    }
}
