/*
 * Extracts the placeholder tags, bookmark names and content-block names used by a document
 * template that arrives as a byte array in a request. TemplateOperation writes the bytes to a
 * uniquely named file in the configured temporary folder. It then reads that file as a Word
 * package when the extension is DOCX and as plain text otherwise, and deletes it afterwards. Tags
 * are collected as angle-bracket text from Word headers, body and footers, or as square-bracket
 * text from HTML/TXT, then loaded into a freshly built DataTable. Results are not returned; they
 * are left in the shared CommonVariables object as DtTemplateTagDetails, LstTemplateBookmarks and
 * LstTemplateContentControlBlock for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DCFIQT56 = PelroRio.Services.DocGen.TemplateUsedTags;
namespace PelroRio.Services.DocGen.TemplateUsedTags
{

    /// <summary>
    /// Templat Load Module
    /// </summary>
    internal class TemplateOprations
    {
        #region Private Vriables
        /// <summary>
        /// Logger used for the start/end trace messages written around each extraction step.
        /// </summary>
        private LogMessages OLogMessages;
        /// <summary>
        /// Shared state that supplies configuration (temporary folder, custom-tag switch) and
        /// receives every result produced here, so a caller reads it after TemplateOperation
        /// returns and before another run rebuilds it.
        /// </summary>
        private CommonVariables OCommonVariables;
        #endregion

        internal TemplateOprations(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }
        /// <summary>
        /// Template Tags Parsing
        /// </summary>
        /// <param name="oUsedTagRequest">Request Object</param>
        internal void TemplateOperation(DCFIQT56.DC_UsedTagRequest oUsedTagRequest)
        {
            // Starts empty so the finally block can test it even when writing the temporary file
            // fails; File.Exists on an empty string returns false, so nothing is deleted in that
            // case.
            string TemplatePath=string.Empty;
            try
            {
                //store the byte array of template in physical file with unique name
                TemplatePath = GetTemporaryTemplatePath(oUsedTagRequest);
                //get tag and insert into datatable
                OLogMessages.DebugLog("Start : Read Tags from Temp Source Template< " + TemplatePath + ">");
                // Only an extension equal to DOCX, ignoring case, is read as a Word package; any
                // other value, such as HTML or TXT, is read as text.
                if (oUsedTagRequest.SourceTemplateExtension.ToUpper() == "DOCX")
                {
                    GetTagFromDocxFile(oUsedTagRequest, TemplatePath);
                }
                else
                {
                    GetTagFromHtmlTxtFile(oUsedTagRequest, TemplatePath);
                }
                OLogMessages.DebugLog("End  : Read Tags from Temp Source Template< " + TemplatePath + ">");
                
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Runs whether extraction succeeds or throws, so the copy of the template is
                // removed from the temporary folder in both cases.
                if (File.Exists(TemplatePath))
                {
                    File.Delete(TemplatePath);
                }
            }
        }
        /// <summary>
        /// Temporary Template Path
        /// </summary>
        /// <param name="oUsedTagRequest">Request</param>
        /// <returns></returns>
        private string GetTemporaryTemplatePath(DCFIQT56.DC_UsedTagRequest oUsedTagRequest)
        {
            string TemplateTemporaryFolder = string.Empty;
            try
            {
                // The folder must already exist; it is not created here.
                if (! Directory.Exists(OCommonVariables.OConfigDataList.TempDirectory))
                {
                    throw new Exception("Temporary folder not present on web server(disc)" + OCommonVariables.OConfigDataList.TempDirectory + ".");
                }
                // Builds Folder\HomeEntity_Template_Event_HHmmssff.DOCX, e.g. folder C:\Temp with
                // codes H1, T2, E3 at 14:05:09.27 gives C:\Temp\H1_T2_E3_14050927.DOCX. The
                // extension is DOCX for every source type, HTML and TXT included.
                TemplateTemporaryFolder = OCommonVariables.OConfigDataList.TempDirectory + "\\" + oUsedTagRequest.HomeEntityCode + "_" + oUsedTagRequest.TemplateCode + "_" + oUsedTagRequest.TransactionEventCode + "_" + System.DateTime.Now.ToString("HHmmssff")+".DOCX";
                // Normalises the folder to an absolute path with exactly one trailing separator,
                // so a sibling such as C:\TempOld cannot pass the prefix test below for folder
                // C:\Temp.
                string TempFolderFullPath = Path.GetFullPath(OCommonVariables.OConfigDataList.TempDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // Request codes become part of the file name; if they contain segments such as ..\
                // the resolved path can leave the folder, and this check rejects it before
                // anything is written.
                if (!Path.GetFullPath(TemplateTemporaryFolder).StartsWith(TempFolderFullPath, StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception("Temporary template path is outside the temporary folder " + OCommonVariables.OConfigDataList.TempDirectory + ".");
                }
                // Writes the raw template bytes; File.WriteAllBytes overwrites a file that already
                // has this name.
                File.WriteAllBytes(TemplateTemporaryFolder, oUsedTagRequest.SourceTemplateDetails);
                
                return TemplateTemporaryFolder;
                
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Reads Tags from Source in Docx Format
        /// </summary>
        /// <param name="oUsedTagRequest">Request</param>
        /// <param name="TempSourceTemplate">Path of Temporary SourceTemplate from where tags need to be fetched</param>
        private void GetTagFromDocxFile(DCFIQT56.DC_UsedTagRequest oUsedTagRequest, string TempSourceTemplate)
        {
            List<string> List_of_Tags = null;
            try
            {
                List_of_Tags = new List<string>();
                OLogMessages.DebugLog("Start : GetTagFromDocxFile :GetListOfTags ");
                // Tags come back unfiltered, in the order headers, body, footers for DOCX, with
                // duplicates kept.
                List_of_Tags = GetListOfTags(oUsedTagRequest,TempSourceTemplate);
                OLogMessages.DebugLog("End : GetTagFromDocxFile :GetListOfTags ");
                OLogMessages.DebugLog("Start : GetTagFromDocxFile :InsertTagsIntoTemplateTagDataTable ");

                //Insert the Tag info into Template Datatable
                InsertTagsIntoTemplateTagDataTable(List_of_Tags,oUsedTagRequest);

                OLogMessages.DebugLog("End : GetTagFromDocxFile :InsertTagsIntoTemplateTagDataTable ");
                OLogMessages.DebugLog("Start : GetTagFromDocxFile :GetListOfDocXBookmarks ");

                // InsertTagsIntoTemplateTagDataTable has just reset both shared lists; for DOCX
                // they are now replaced with what the Word package itself holds, so this must run
                // after the insert or the insert would wipe the values.
                if (OCommonVariables.LstTemplateBookmarks == null)
                { OCommonVariables.LstTemplateBookmarks = new List<string>(); }
                // Bookmark names come from real Word bookmarks rather than from bracket tags,
                // because DOCX tags all begin with '<' and so never match the bookmark prefixes in
                // the insert step.
                OCommonVariables.LstTemplateBookmarks = GetListOfDocXBookmarks(TempSourceTemplate);
                OLogMessages.DebugLog("End  : GetTagFromDocxFile :GetListOfDocXBookmarks ");
                OLogMessages.DebugLog("Start : GetTagFromDocxFile :GetListOfDocXContentBlock ");
                //Get Content blocks for freezing section 
                if (OCommonVariables.LstTemplateContentControlBlock == null)
                { OCommonVariables.LstTemplateContentControlBlock = new List<string>(); }
                // Content-block names come from the Tag property of block-level content controls,
                // replacing the list the insert step left.
                OCommonVariables.LstTemplateContentControlBlock = GetListOfDocXContentBlock(TempSourceTemplate);
                OLogMessages.DebugLog("End : GetTagFromDocxFile :GetListOfDocXContentBlock ");
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
               
                List_of_Tags = null;
                
            }
        }
        /// <summary>
        /// Get the tag list from template
        /// </summary>
        /// <param name="TempSourceTemplate">Path of the temporary source template</param>
        /// <returns>Returns the List of the tags present in the template</returns>
        private List<string> GetListOfDocXTags(string TempSourceTemplate)
        {
            List<string> List_of_Tags = null;
            try
            {
                List_of_Tags = new List<string>();
                #region Get the Headers
                // Each region opens the file again and disposes it before the next; all three read
                // the same temporary copy. InnerText joins the text of all runs, so a tag split
                // across differently formatted runs is still matched whole.
                using (WordprocessingDocument SrcDocument = WordprocessingDocument.Open(TempSourceTemplate, true))
                {
                    foreach (var headerPart in
                        SrcDocument.MainDocumentPart.HeaderParts)
                    {
                        // The lazy pattern stops at the first '>', so '<A> and <B>' yields '<A>'
                        // and '<B>' rather than one long match; the captured value keeps its angle
                        // brackets.
                        foreach (Match match in Regex.Matches(headerPart.Header.InnerText, @"<(.*?)>"))
                        {
                            // A Match's Captures collection holds the single capture of the whole
                            // match, so each match adds exactly one entry.
                            foreach (Capture capture in match.Captures)
                            {
                                List_of_Tags.Add(capture.Value);
                            }
                        }
                    }
                }
                #endregion

                #region Get the Body
                using (WordprocessingDocument myDoc = WordprocessingDocument.Open(TempSourceTemplate, true))
                {
                    // Body text is read after every header, so header tags precede body tags in
                    // the list.
                    foreach (Match match in Regex.Matches(myDoc.MainDocumentPart.Document.Body.InnerText, @"<(.*?)>"))
                    {
                        foreach (Capture capture in match.Captures)
                        {
                            List_of_Tags.Add(capture.Value);

                        }
                    }
                }
                #endregion

                #region Get the Footer
                using (WordprocessingDocument footerDoc = WordprocessingDocument.Open(TempSourceTemplate, true))
                {
                    foreach (var FooterPart in
                        footerDoc.MainDocumentPart.FooterParts)
                    {
                        // Footers are read last, so their tags end the list.
                        foreach (Match match in Regex.Matches(FooterPart.Footer.InnerText, @"<(.*?)>"))
                        {
                            foreach (Capture capture in match.Captures)
                            {
                                List_of_Tags.Add(capture.Value);
                            }
                        }
                    }
                }
                #endregion

                return List_of_Tags;
            }
            catch (Exception e)
            {
                // Wraps any failure with the file path so the message shows which temporary copy
                // could not be read.
                throw new Exception("Error while getting tags from source template : " + TempSourceTemplate, e);
            }

        }
        /// <summary>
        /// Get all the bookmarks from the word document.
        /// </summary>
        /// <param name="TempSourceTemplate">Path of the document</param>
        /// <returns>List of the bookmarks in the form of string</returns>
        internal List<string> GetListOfDocXBookmarks(string TempSourceTemplate)
        {
            WordprocessingDocument ODocument = null;
            List<string> listOfBookMarks = null;
            try
            {
                listOfBookMarks=new List<string>();
                ODocument= WordprocessingDocument.Open(TempSourceTemplate, true);
                // Only bookmarks in the main body are listed; headers and footers are not
                // searched.
                foreach (BookmarkStart bookMark in ODocument.MainDocumentPart.Document.Body.Descendants<BookmarkStart>())
                {
                    // Skips names beginning with an underscore or OLE_LINK, which Word creates for
                    // its own use, so only author-named bookmarks remain; the test is
                    // case-sensitive.
                    if (!bookMark.Name.Value.ToString().StartsWith("_") && !bookMark.Name.Value.ToString().StartsWith("OLE_LINK"))
                    {
                        listOfBookMarks.Add(bookMark.Name.Value.ToString());
                    }
                }
                ODocument.Close();
                return listOfBookMarks;
            }
            catch (Exception e)
            {

                throw new Exception("Error while getting bookmarks from document : " + TempSourceTemplate, e);
            }
            finally
            {
                
                ODocument = null;
                
            }
        }
        /// <summary>
        /// Get the Content blocks
        /// </summary>
        /// <param name="TempSourceTemplate">Physical Document</param>
        /// <returns>List of tag values under datacontrol content blocks</returns>
        private List<string> GetListOfDocXContentBlock(string TempSourceTemplate)
        {
            
            List<string> List_of_Tags = null;
            try
            {
                
                List_of_Tags = new List<string>();
                using (WordprocessingDocument myDoc = WordprocessingDocument.Open(TempSourceTemplate, true))
                {
                    // ToArray snapshots every block-level content control, nested ones included;
                    // inline and cell-level controls are different element types and are not
                    // visited.
                    foreach (SdtBlock block in myDoc.MainDocumentPart.Document.Body.Descendants<SdtBlock>().ToArray())
                    {

                        // Return the text for each t element in the current row
                        var sdtContentBlock = block.Descendants<SdtContentBlock>().FirstOrDefault();

                        //Return the tag in the actual SDT content
                        Tag tag = block.Elements<SdtProperties>().FirstOrDefault().Elements<Tag>().FirstOrDefault();
                        // Controls without a Tag element add nothing; the Tag value is the name
                        // recorded for the block.
                        if (tag != null)
                        {
                            List_of_Tags.Add((string)tag.Val);
                        }
                        
                    }
                }

                // Distinct keeps the first occurrence of each name, so two controls tagged Terms
                // yield one entry.
                List_of_Tags = List_of_Tags.Distinct().ToList();
                return List_of_Tags;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                
                
            }

        }
        /// <summary>
        /// Get the tag values from html or txt documents - List of tags List of_Tag_html;
        /// </summary>
        /// <param name="oUsedTagRequest">Request</param>
        /// <param name="TempSourceTemplate">Document Path</param>
        private void GetTagFromHtmlTxtFile(DCFIQT56.DC_UsedTagRequest oUsedTagRequest, string TempSourceTemplate)
        {
            List<string> List_of_Tags = null;
            try
            {
                List_of_Tags = new List<string>();
                OLogMessages.DebugLog("Start : GetTagFromHtmlTxtFile: GetListOfTags"); 
                // For text sources the bookmark and content-block lists are filled only from
                // bracket tags inside the insert step, not from any file structure.
                List_of_Tags = GetListOfTags(oUsedTagRequest,TempSourceTemplate);
                OLogMessages.DebugLog("End : GetTagFromHtmlTxtFile : GetListOfTags");
                InsertTagsIntoTemplateTagDataTable(List_of_Tags,oUsedTagRequest);


            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Get tags from html or txt
        /// </summary>
        /// <param name="TempSourceTemplate">Path of Template</param>
        /// <returns>List of Tags</returns>
        private List<string> GetListOfHtmlTags(string TempSourceTemplate)
        {
            string Excludetag = string.Empty;
            Int32 iseq = 0;
            List<string> List_of_Tags = null;
            try
            {
                List_of_Tags = new List<string>();
                // [^\]]* accepts any character except ']', line breaks and '[' included, so
                // '[A[B]' is one tag; e.g. 'Hi [NAME], pay [AMT$n]' gives '[NAME]' and '[AMT$n]'.
                // The whole file is read into memory at once.
                MatchCollection matchList = Regex.Matches(File.ReadAllText(TempSourceTemplate), @"\[[^\]]*\]");
                iseq = 0;
                foreach (Match m in matchList)
                {
                    foreach (Capture cap in m.Captures)
                    {
                        List_of_Tags.Add(cap.Value);
                        iseq = iseq + 1;
                    }
                }
                return List_of_Tags;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Reads Tags from Source in Html/txt Format
        /// </summary>
        /// <param name="oUsedTagRequest">Request</param>
        /// <param name="TempSourceTemplate">Physical Path</param>
        /// <returns></returns>
        private List<string> GetListOfTags(DCFIQT56.DC_UsedTagRequest oUsedTagRequest,  string TempSourceTemplate)
        {
            List<string> List_of_Tags = null;
            try
            {
                List_of_Tags = new List<string>();
                
                // Same DOCX test as in TemplateOperation, except that the extension is also
                // trimmed here.
                if (oUsedTagRequest.SourceTemplateExtension.ToUpper().Trim() == "DOCX")
                {
                    OLogMessages.DebugLog("Start : GetListOfTags:GetListOfDocXTags ");
                    List_of_Tags = GetListOfDocXTags(TempSourceTemplate);
                    OLogMessages.DebugLog("End  : GetListOfTags:GetListOfDocXTags ");
                }
                else
                {
                    OLogMessages.DebugLog("Start : GetListOfTags:GetListOfHtmlTags ");
                    List_of_Tags = GetListOfHtmlTags(TempSourceTemplate);
                    OLogMessages.DebugLog("End : GetListOfTags:GetListOfHtmlTags ");
                   
                }
                return List_of_Tags;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Rebuilds the tag table and both shared lists from the extracted tags, routing each tag
        /// by prefix: bookmark tags to LstTemplateBookmarks, content-block tags to
        /// LstTemplateContentControlBlock, all others to DtTemplateTagDetails.
        /// </summary>
        private void InsertTagsIntoTemplateTagDataTable(List<string> List_of_Tags, DCFIQT56.DC_UsedTagRequest oUsedTagRequest)
        {
            Int32 iseq = 0;
            // Counts only rows added to the table, so it is the index of the row just added; it
            // falls behind iseq once a bookmark or content-block tag is skipped.
            Int32 j = 0;
            string[] CBSplit = null;
            string tempTag = String.Empty;
            try
            {
                #region Create New Datatable
                // Any previous table is discarded, so row numbering starts again at 0 to match j.
                CreateTagInfoTable();
                #endregion
                // Both lists are replaced on each call, dropping results from any earlier run.
                OCommonVariables.LstTemplateBookmarks = new List<string>();
                OCommonVariables.LstTemplateContentControlBlock = new List<string>();
                for (iseq = 0; iseq <= List_of_Tags.Count - 1; iseq++)
                {
                    // Tags are trimmed and upper-cased before the prefix test, so '[bmt:Orders]'
                    // matches too; every prefix starts with '[', so only text-template tags can
                    // take this branch.
                    if (List_of_Tags[iseq].ToString().Trim().ToUpper().StartsWith("[BMI:") || List_of_Tags[iseq].ToString().Trim().ToUpper().StartsWith("[BMT:") || List_of_Tags[iseq].ToString().Trim().ToUpper().StartsWith("[BMD:")
                    || List_of_Tags[iseq].ToString().Trim().ToUpper().StartsWith("[BOOKMARKIMAGE:") || List_of_Tags[iseq].ToString().Trim().ToUpper().StartsWith("[BOOKMARKTABLE:") || List_of_Tags[iseq].ToString().Trim().ToUpper().StartsWith("[BOOKMARKTEXT:"))
                    {
                        // Removes every bracket and splits on ':', e.g. '[BMT:Orders]' becomes
                        // {BMT, Orders} and 'Orders' is kept in its original case; for '[BMT:A:B]'
                        // only 'A' is kept.
                        CBSplit = List_of_Tags[iseq].ToString().Trim().Replace("[", "").Replace("]", "").Trim().Split(':');
                        OCommonVariables.LstTemplateBookmarks.Add(CBSplit[1].ToString());
                        CBSplit = null;
                        tempTag = string.Empty;
                    }
                    // This test is chained with "else" to the bookmark test, so a bookmark tag
                    // does not reach the "else" branch below and stays out of the tag table.
                    else if (List_of_Tags[iseq].ToString().Trim().ToUpper().StartsWith("[CONTENTBLOCK:START:") || List_of_Tags[iseq].ToString().Trim().ToUpper().StartsWith("[CONTENTBLOCK:END:"))
                    {
                        // E.g. '[CONTENTBLOCK:START:Terms]' splits into {CONTENTBLOCK, START,
                        // Terms}; index 2 is the block name, kept in its original case.
                        CBSplit = List_of_Tags[iseq].ToString().Trim().Replace("[", "").Replace("]", "").Trim().Split(':');
                        if (OCommonVariables.LstTemplateContentControlBlock == null)
                        { OCommonVariables.LstTemplateContentControlBlock = new List<string>();}

                        // Only START tags add a name; END tags are taken by this branch so that
                        // they stay out of the tag table.
                        if (List_of_Tags[iseq].ToString().Trim().ToUpper().StartsWith("[CONTENTBLOCK:START:"))
                        {
                            OCommonVariables.LstTemplateContentControlBlock.Add(CBSplit[2].ToString());
                        }
                        CBSplit = null;
                        tempTag = string.Empty;
                    }
                    else
                    {
                        #region Normal Tags Format : You may change/Add new work here
                        // Rows.Add with one value fills the first column, TAG; a repeated tag gets
                        // a row of its own each time.
                        OCommonVariables.DtTemplateTagDetails.Rows.Add(List_of_Tags[iseq].ToString().Trim());

                        // DOCX tags are wrapped in angle brackets and text tags in square
                        // brackets; every such bracket in the tag is removed, not only the outer
                        // pair.
                        if (oUsedTagRequest.SourceTemplateExtension.ToUpper().Trim() == "DOCX")
                        {

                            // E.g. '<CURR_CODE$n>' becomes 'CURR_CODE$n' and then 'CURR_CODE', so
                            // format variants of one tag share a TAG_WITHOUT_BRACKETS value.
                            OCommonVariables.DtTemplateTagDetails.Rows[j]["TAG_WITHOUT_BRACKETS"] = CheckifSameTagwithDiffFormat(List_of_Tags[iseq].ToString().Trim().Replace("<", "").Replace(">", "").Trim());
                        }
                        else
                        {
                            OCommonVariables.DtTemplateTagDetails.Rows[j]["TAG_WITHOUT_BRACKETS"] = CheckifSameTagwithDiffFormat(List_of_Tags[iseq].ToString().Trim().Replace("[", "").Replace("]", "").Trim());
                        }
                        j = j + 1;
                        #endregion
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
            }

        }
        /// <summary>
        /// Create Table Schema
        /// </summary>
        private void CreateTagInfoTable()
        {
            try
            {
                // Replaces the shared table; columns are added by name only, so each holds
                // strings. TAG must stay first because the insert step fills it by position.
                OCommonVariables.DtTemplateTagDetails = new DataTable("TeplateTagDetails");
                OCommonVariables.DtTemplateTagDetails.Columns.Add("TAG");
                OCommonVariables.DtTemplateTagDetails.Columns.Add("TAG_WITHOUT_BRACKETS");
                OCommonVariables.DtTemplateTagDetails.Columns.Add("TAG_TYPE");
                OCommonVariables.DtTemplateTagDetails.Columns.Add("TAG_DATATYPE");
                OCommonVariables.DtTemplateTagDetails.Columns.Add("TAG_VALUE");
                OCommonVariables.DtTemplateTagDetails.Columns.Add("TAG_FORMATTING_VALUE");
                OCommonVariables.DtTemplateTagDetails.Columns.Add("TEMPLATEID");
                OCommonVariables.DtTemplateTagDetails.Columns.Add("EVENTID");
                OCommonVariables.DtTemplateTagDetails.Columns.Add("BOOKMARKTYPE");
                OCommonVariables.DtTemplateTagDetails.Columns.Add("DTAALIASID");
                OCommonVariables.DtTemplateTagDetails.Columns.Add("DTITAGID");
                OCommonVariables.DtTemplateTagDetails.Columns.Add("DATABASENAME");
                OCommonVariables.DtTemplateTagDetails.Columns.Add("SCHEMANAME");
                OCommonVariables.DtTemplateTagDetails.Columns.Add("TABLENAME");
                OCommonVariables.DtTemplateTagDetails.Columns.Add("COLUMNNAME");
                
                OCommonVariables.DtTemplateTagDetails.Columns.Add("TEMPLATECOLUMN");

                OCommonVariables.DtTemplateTagDetails.Columns.Add("TEMPLATE_TAG_YN");
                OCommonVariables.DtTemplateTagDetails.Columns.Add("TAG_UDF");
                // TAG_TEMPLATETAG exists only when custom tags are enabled in configuration at the
                // time the table is built.
                if (OCommonVariables.OConfigDataList.UseCustomTag == true)
                {
                    OCommonVariables.DtTemplateTagDetails.Columns.Add("TAG_TEMPLATETAG");
                }
            }
            catch (Exception e)
            {
                throw new Exception("Function : InsertColumnsInTagDatatable : Error while creating Tag info table", e);
            }

        }
        /// <summary>
        /// Check the Tag format , This function serves the purpose of adding in the spool , tags with same meaning but with different formats
        /// Eg : If the template has &lt;CURR_CODE&gt;$n and &lt;CURR_CODE&gt;$fifth
        /// So it will only add the first tag (&lt;CURR_CODE&gt;$n) in the spool . The whole purpose is to avoid duplication of tags in the spool.
        /// </summary>
        /// <param name="tagValue">Tag in the template</param>
        /// <returns>Substring containing the actual value of the tag (without the formatting value)</returns>
        private string CheckifSameTagwithDiffFormat(string tagValue)
        {
            string[] tagArray = null;
            try
            {
                // Keeps the text before the first '$', e.g. 'CURR_CODE$fifth' gives 'CURR_CODE'; a
                // tag without '$' is returned whole, and one starting with '$' gives an empty
                // string.
                tagArray = tagValue.Split('$');
                if (tagArray.Length > 0)
                {
                    return tagArray[0];
                }
                    return tagValue;

            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }


}
