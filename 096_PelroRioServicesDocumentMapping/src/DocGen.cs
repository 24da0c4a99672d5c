/*
 * Turns a Word template into a PDF for one mapping request. GeneratePdf copies the configured
 * template to a uniquely named temp file and scans its headers, body and footers for tags with a
 * configured regular expression, recording each tag in a DataTable held on ODealLevelParameter.
 * Values fetched from the database for the request are matched to those tags by column name and
 * written into the temp copy, which Aspose.Words then converts to PDF. Every step reads and writes
 * the shared ODealLevelParameter, so the steps must run in GeneratePdf's order, and any exception
 * becomes a status string on the returned DC_GeneratedPdf.
 */
using PelroRio.NDLib.Core.Com;
using System;
using System.Data;
using System.Collections.Generic;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.LSS;
using System.Text.RegularExpressions;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using System.Threading;
using TextSearchAndTextReplacer = PelroRio.Services.DocumentGeneration.TextSearchAndTextReplacer;

namespace PelroRio.Services.DocumentMapping
{
    /// <summary>
    /// This clas provides methods to Export Document 
    /// </summary>
    internal class DocGen
    {
        private Logger logger;

        /// <summary>
        /// Supplies DocxRegularExpressionPattern to GetListOfDocXTags. GeneratePdf replaces it with
        /// a new instance on each call.
        /// </summary>
        internal ProgramLevelParameter OProgramLevelParameter { get; set; }
        /// <summary>
        /// Per-request state: template and temp paths, the extension, and the tag table. It is
        /// rebuilt on each GeneratePdf call, so two requests running at once on one DocGen instance
        /// would overwrite each other's state.
        /// </summary>
        internal DealLevelParameter ODealLevelParameter { get; set; }
        public DocGen(Logger _logger)
        {
            this.logger = _logger;
        }

        internal DC_GeneratedPdf GeneratePdf(RequestTemplateDocumentMap ObjTemplateDocumentMap)
        {
            // The result carries one of four statuses: GENERATED, NOT GENERATED, NO DATA or FAIL.
            // FAIL is set only by the catch block below.
            DC_GeneratedPdf PdfOArray = null;
            try
            {
                PdfOArray = new DC_GeneratedPdf();

                OProgramLevelParameter = new ProgramLevelParameter();

                ODealLevelParameter = new DealLevelParameter();
                // Reads the source template path from configuration. A missing file throws here,
                // and the catch turns that into status FAIL.
                ODealLevelParameter.DocMapSourceTemplatePath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocMap_Export_SourceTemplatePath", 0L, "");

                logger.LogInformationMessage("DocMap_Export_SourceTemplatePath = " + ODealLevelParameter.DocMapSourceTemplatePath);
                if (!File.Exists(ODealLevelParameter.DocMapSourceTemplatePath))
                    throw new Exception(ODealLevelParameter.DocMapSourceTemplatePath + " source template not present on server");

                //2. Check Temp Directory
                string strTempDirectory = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocMap_Export_TempDirectroy", 0L, "");
                logger.LogInformationMessage("DocMap_Export_TempDirectroy = " + strTempDirectory);
                // The temp copy of the template and the PDF are both written to this directory, so
                // it must already exist.
                if (!Directory.Exists(strTempDirectory))
                    throw new Exception(strTempDirectory + " not present on server");
                // Get Temp File Full Path
                ODealLevelParameter.DocMapSourceTemplateExtension = "DOCX";
                // Builds a path such as TempDirectory\TempTemplate_<17-digit
                // timestamp>_<random>.DOCX. Each request gets its own working copy.
                ODealLevelParameter.TempSourceTemplatePath = GetTempFileFullPath(strTempDirectory, "TempTemplate", ODealLevelParameter.DocMapSourceTemplateExtension);
                // The replacements edit only this copy, so the configured template stays
                // unchanged.
                CopySourceTemplateToTempSourceTemplate();
                // Tags must be read before EvaluateTags runs, because the database values are
                // written into the rows of the table built here.
                GetTagFromDocxFile();

                // Returns false when the mapping query returns no rows. No replacement or
                // conversion happens in that case.
                if (EvaluateTags(ObjTemplateDocumentMap))
                {
                    // Replace docx tags
                    ReplaceDocXTags();
                    // Upper-cases the whole path and turns every "DOCX" in it into "PDF". For
                    // example, ...\TempTemplate_..._42.DOCX becomes ...\TEMPTEMPLATE_..._42.PDF.
                    ODealLevelParameter.TargetFilePath = ODealLevelParameter.TempSourceTemplatePath.ToUpper().Trim().Replace("DOCX", "PDF");
                    if (ConvertTo_PdfHTML_Aspose(ODealLevelParameter.TempSourceTemplatePath, ODealLevelParameter.TargetFilePath))
                    {
                        PdfOArray.GenerationStatus = "GENERATED";
                        // The PDF bytes are returned inline. The temp DOCX and PDF stay in the
                        // temp directory.
                        PdfOArray.GeneratedFiles = File.ReadAllBytes(ODealLevelParameter.TargetFilePath);
                        PdfOArray.GeneratedFileExtension = "pdf";
                    }
                    else
                    {
                        PdfOArray.GenerationStatus = "NOT GENERATED";
                        PdfOArray.GenerationFailedReason = " Some error occured while converting docx to pdf.";
                    }
                }
                else
                {
                    PdfOArray.GenerationStatus = "NO DATA";
                    PdfOArray.GenerationFailedReason = "Mapping not present.";
                }

                return PdfOArray;
            }
            catch (Exception ex)
            {
                // PdfOArray is still null here only if creating it was what failed.
                if (PdfOArray == null)
                    PdfOArray = new DC_GeneratedPdf();

                // The same exception message fills both the error and the reason field.
                PdfOArray.GenerationFailedError = ex.Message;
                PdfOArray.GenerationFailedReason = ex.Message;
                PdfOArray.GenerationStatus = "FAIL";

                return PdfOArray;
            }
        }

        private void CopySourceTemplateToTempSourceTemplate()
        {
            try
            {
                // File.Copy without overwrite throws if the target already exists. The timestamp
                // and random suffix in the temp name keep each target distinct.
                File.Copy(ODealLevelParameter.DocMapSourceTemplatePath, ODealLevelParameter.TempSourceTemplatePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // File.Exists returns false for a null or empty path. Nothing is deleted unless an
                // image template path was set and the file exists.
                if (File.Exists(ODealLevelParameter.TempImageTemplatePath))
                {
                    File.Delete(ODealLevelParameter.TempImageTemplatePath);
                    ODealLevelParameter.TempImageTemplatePath = string.Empty;
                }
            }
        }
        /// <summary>
        /// this method provies random name of file in passed directory
        /// </summary>
        /// <param name="DirectoryPath"></param>
        /// <param name="TempFileName"></param>
        /// <returns></returns>
        internal string GetTempFileFullPath(string DirectoryPath, string TempFileName, string FileExtension)
        {
            // Result format: DirectoryPath\TempFileName_ddMMyyyyHHmmssfff_N.FileExtension, where N
            // is drawn from 1 to 99999.
            string strFileName = string.Empty;
            Random objRandom = null;
            try
            {
                objRandom = new Random();
                // A one-millisecond pause before reading the clock, so the timestamp moves on
                // between calls.
                Thread.Sleep(1);
                // The backslash separator is hard-coded, and DirectoryPath is expected without a
                // trailing backslash.
                strFileName = DirectoryPath + @"\" + TempFileName + "_" + System.Convert.ToString(DateTime.Now.ToString("ddMMyyyyHHmmssfff")) + "_" + Convert.ToString(objRandom.Next(1, 100000)) + "." + FileExtension;
                return strFileName;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Extracts the tags from the docx template and fills them into the template tag data table
        /// </summary>
        private void GetTagFromDocxFile()
        {
            List<string> List_of_Tags = null;
            try
            {
                List_of_Tags = new List<string>();
                // GetListOfTags throws when the template has no tags. A tagless template therefore
                // ends as FAIL, not NO DATA.
                List_of_Tags = GetListOfTags();

                // Row order in the tag table follows the list order: header tags, then body tags,
                // then footer tags.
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
        /// Fetch Data Table to Replace tags in docx
        /// </summary>
        private void ReplaceDocXTags()
        {
            TextSearchAndTextReplacer ObjTextReplacer = null;
            try
            {
                ObjTextReplacer = new TextSearchAndTextReplacer();
                // Each tag row opens the temp document, replaces that tag everywhere and saves, so
                // later rows see earlier replacements.
                foreach (DataRow tagRow in ODealLevelParameter.DtTemplateTagDetails.Rows)
                {

                    // For DOCX 
                    using (WordprocessingDocument WordDoc = WordprocessingDocument.Open(ODealLevelParameter.TempSourceTemplatePath, true))
                    {
                        try
                        {
                            // Convert.ToString turns a DBNull TAG_VALUE into "", so tags with no
                            // mapped value take the else branch and are replaced with a single
                            // space.
                            if (!string.IsNullOrEmpty(Convert.ToString(tagRow["TAG_VALUE"])))
                                ObjTextReplacer.SearchAndReplace(WordDoc, tagRow["TAG"].ToString(), tagRow["TAG_VALUE"].ToString(), false);
                            else
                                ObjTextReplacer.SearchAndReplace(WordDoc, tagRow["TAG"].ToString(), " ", true);
                        }
                        catch (Exception ex)
                        {
                            // The failing tag and value are put in the message. The original
                            // exception is kept as the inner exception.
                            throw new Exception("Error while Replacing Tag : - " + tagRow["TAG"].ToString() + " With Value " + tagRow["TAG_VALUE"].ToString(), ex);
                        }
                        // Saving inside the using block writes this tag's changes before the next
                        // row reopens the file.
                        WordDoc.MainDocumentPart.Document.Save();
                    }
                }

                // Runs after all tag values are written, so these sequences are also replaced
                // inside inserted values. "&LE", "&GE" and "&NE" must come before "&E"; otherwise
                // "&E" would match their leading characters first and leave stray letters.
                // Likewise "&LT" and "&GT" precede the longer forms they share a prefix with only
                // by their distinct third letter.
                for (int iItr = 0; iItr < 6; iItr++)
                {

                    // Each symbol pass reopens and saves the file, so every pass sees the output
                    // of the one before.
                    using (WordprocessingDocument WordDoc = WordprocessingDocument.Open(ODealLevelParameter.TempSourceTemplatePath, true))
                    {
                        switch (iItr)
                        {
                            case 0:
                                ObjTextReplacer.SearchAndReplace(WordDoc, "&LT", "<", false);
                                break;
                            case 1:
                                ObjTextReplacer.SearchAndReplace(WordDoc, "&LE", "<=", false);
                                break;
                            case 2:
                                ObjTextReplacer.SearchAndReplace(WordDoc, "&GT", ">", false);
                                break;
                            case 3:
                                ObjTextReplacer.SearchAndReplace(WordDoc, "&GE", ">=", false);
                                break;
                            case 4:
                                ObjTextReplacer.SearchAndReplace(WordDoc, "&NE", "<>", false);
                                break;
                            case 5:
                                ObjTextReplacer.SearchAndReplace(WordDoc, "&E", "=", false);
                                break;
                            default:
                                break;
                        }
                        WordDoc.MainDocumentPart.Document.Save();
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ObjTextReplacer = null;
            }
        }

        /// <summary>
        /// Sets the license from the INI-configured path, opens the DOCX and saves it. Aspose.Words
        /// chooses the output format from the .PDF extension of OutPutFile.
        /// </summary>
        internal bool ConvertTo_PdfHTML_Aspose(string DocXFile, string OutPutFile)
        {
            MemoryStream ObjMemoryStream = null;


            Aspose.Words.License license = null;

            Aspose.Words.Document doc;
            string path = string.Empty;
            try
            {
                // Reads the AsposeLicenseFilePath key from the DocGen section of the INI file.
                path = PELRORIO_INI_READER.Instance().Read("DocGen", "AsposeLicenseFilePath", "");
                license = new Aspose.Words.License();
                license.SetLicense(path);

                // The license is set a second time from the same file, read through a stream.
                ObjMemoryStream = new MemoryStream(File.ReadAllBytes(path));
                license.SetLicense(ObjMemoryStream);
                doc = new Aspose.Words.Document(DocXFile);
                doc.Save(OutPutFile);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                doc = null;
            }
        }

        private List<string> GetListOfTags()
        {
            List<string> List_of_Tags = null;
            try
            {
                List_of_Tags = new List<string>();

                // GeneratePdf always sets the extension to "DOCX", so this branch is the one
                // taken.
                if (ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                {
                    List_of_Tags = GetListOfDocXTags();
                }

                // An empty list is treated as an error, so a template must contain at least one
                // tag.
                if (List_of_Tags.Count > 0)
                    return List_of_Tags;

                throw new Exception("No tag found in source template : " + ODealLevelParameter.TempSourceTemplatePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This method provide tags from docx template from all three parts viz Header ,Body and Footer
        /// </summary>
        /// <returns></returns>
        private List<string> GetListOfDocXTags()
        {
            // Scans the temp copy three times: all headers, then the body, then all footers.
            // Duplicate tags are kept.
            List<string> List_of_Tags = null;
            try
            {
                List_of_Tags = new List<string>();
                using (WordprocessingDocument wordDoc = WordprocessingDocument.Open(ODealLevelParameter.TempSourceTemplatePath, true))
                {
                    foreach (HeaderPart wHeaderPart in wordDoc.MainDocumentPart.HeaderParts)
                    {
                        // InnerText joins the text of every run, so a tag split across differently
                        // formatted runs still matches as one string.
                        string txtDocument = wHeaderPart.Header.InnerText;

                        // Look for txtDocument matched by regExPattern
                        MatchCollection matchesPattern = Regex.Matches(txtDocument, OProgramLevelParameter.DocxRegularExpressionPattern);

                        foreach (Match match in matchesPattern)
                        {
                            // A Match's Captures collection holds one capture equal to the whole
                            // match, so each match adds its full text once.
                            foreach (Capture matchBrackets in match.Captures)
                            {
                                List_of_Tags.Add(matchBrackets.Value);
                            }
                        }
                    }
                }


                using (WordprocessingDocument wordDoc = WordprocessingDocument.Open(ODealLevelParameter.TempSourceTemplatePath, true))
                {
                    Body wBody = wordDoc.MainDocumentPart.Document.Body;

                    string txtDocument = wBody.InnerText;

                    // Look for txtDocument matched by regExPattern
                    MatchCollection matchesPattern = Regex.Matches(txtDocument, OProgramLevelParameter.DocxRegularExpressionPattern);

                    foreach (Match match in matchesPattern)
                    {
                        foreach (Capture matchBrackets in match.Captures)
                        {
                            List_of_Tags.Add(matchBrackets.Value);
                        }
                    }
                }

                using (WordprocessingDocument wordDoc = WordprocessingDocument.Open(ODealLevelParameter.TempSourceTemplatePath, true))
                {
                    foreach (FooterPart wFooterPart in wordDoc.MainDocumentPart.FooterParts)
                    {
                        string txtDocument = wFooterPart.Footer.InnerText;

                        // Look for txtDocument matched by regExPattern
                        MatchCollection matchesPattern = Regex.Matches(txtDocument, OProgramLevelParameter.DocxRegularExpressionPattern);
                        foreach (Match match in matchesPattern)
                        {
                            foreach (Capture matchBrackets in match.Captures)
                            {
                                List_of_Tags.Add(matchBrackets.Value);
                            }
                        }
                    }
                }

                return List_of_Tags;
            }
            catch (Exception ex)
            {

                // The exception message names the configured source template, although the file
                // actually scanned is its temp copy.
                throw new Exception("Error while getting tags from source template : " + ODealLevelParameter.DocMapSourceTemplatePath, ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// This method inset the tags(case sensitive) from the above generated list to data table
        /// </summary>
        /// <param name="List_of_Tags"></param>
        /// <returns></returns>
        private void InsertTagsIntoTemplateTagDataTable(List<string> List_of_Tags)
        {
            int i = 0;
            string comment=string.Empty;
            try
            {
                // Starts from a new, empty table, so repeated calls do not accumulate rows.
                CreateTagInfoTable_FreeFormatTags();

                // Reset to an empty list on every call.
                ODealLevelParameter.LstTemplateBookmarks = new List<string>();



                for (i = 0; i <= List_of_Tags.Count - 1; i++)
                {
                    // Only the TAG column is filled here, and duplicate tags produce duplicate
                    // rows. Row i matches list index i because the table starts empty.
                    ODealLevelParameter.DtTemplateTagDetails.Rows.Add(new Object[] {
                            List_of_Tags[i].ToString().Trim()
                        }
                    );

                    if (ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                    {
                        // Strips the angle brackets and any $ suffix. For example,
                        // "<CUST_NAME$UPPER>" becomes "CUST_NAME", which is the name matched
                        // against the database columns.
                        ODealLevelParameter.DtTemplateTagDetails.Rows[i]["TAG_WITHOUT_BRACKETS"] = CheckifSameTagwithDiffFormat(List_of_Tags[i].ToString().Trim().Replace("<", "").Replace(">", "").Trim());
                    }
                    else
                    {
                        // For non-DOCX templates, square brackets are stripped instead.
                        ODealLevelParameter.DtTemplateTagDetails.Rows[i]["TAG_WITHOUT_BRACKETS"] = CheckifSameTagwithDiffFormat(List_of_Tags[i].ToString().Trim().Replace("[", "").Replace("]", "").Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Creates the template tag details table
        /// </summary>
        /// <returns></returns>
        private void CreateTagInfoTable_FreeFormatTags()
        {
            try
            {
                // Every column is a string column. Only TAG, TAG_WITHOUT_BRACKETS and TAG_VALUE
                // are filled by this class.
                ODealLevelParameter.DtTemplateTagDetails = new DataTable("TeplateTagDetails");
                ODealLevelParameter.DtTemplateTagDetails.Columns.Add("TAG");
                ODealLevelParameter.DtTemplateTagDetails.Columns.Add("TAG_WITHOUT_BRACKETS");
                ODealLevelParameter.DtTemplateTagDetails.Columns.Add("TAG_TYPE");
                ODealLevelParameter.DtTemplateTagDetails.Columns.Add("TAG_DATATYPE");
                ODealLevelParameter.DtTemplateTagDetails.Columns.Add("TAG_VALUE");
                ODealLevelParameter.DtTemplateTagDetails.Columns.Add("TAG_FORMATTING_VALUE");
            }
            catch (Exception ex)
            {
                throw new Exception("Function : InsertColumnsInTagDatatable : Error while creating Tag info table", ex);
            }
        }

        private string CheckifSameTagwithDiffFormat(string tagValue)
        {
            string[] tagvalues = null;
            try
            {
                 // String.Split always returns at least one element, so the result is the text
                 // before the first '$'. For example, "AMOUNT$N2" gives "AMOUNT", and "AMOUNT"
                 // stays "AMOUNT".
                 tagvalues = tagValue.Split('$');
                if (tagvalues.Length > 0)
                {
                    return tagvalues[0];
                }

                return tagValue;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// This function fetchs the mapped tag values from the database, returns true if mapped values are found else false.
        /// </summary>
        /// <param name="ObjTemplateDocumentMap"></param>
        /// <returns></returns>
        internal bool EvaluateTags(RequestTemplateDocumentMap ObjTemplateDocumentMap)
        {
            try
            {
                // Returns true only when the mapping query returns rows. In that case the values
                // have already been copied into the tag table.
                if (GetTagValuesFromDatabase(ObjTemplateDocumentMap))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private bool GetTagValuesFromDatabase(RequestTemplateDocumentMap ObjTemplateDocumentMap)
        {
            DataTable DtTagValues = null;
            bool retVal = false;
            try
            {

                DatabaseOperaions objDBUtils = new DatabaseOperaions(logger);
                DtTagValues = objDBUtils.GetMappedTemplateDetails(ObjTemplateDocumentMap);
                // Only a non-empty result is copied into the tag table. With no rows, every
                // TAG_VALUE stays empty.
                if (DtTagValues.Rows.Count > 0)
                {
                    InsertTagValuesInTagsDt(DtTagValues);
                    retVal = true;
                }
                else
                    retVal = false;

                return retVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DtTagValues = null;
            }
        }

        /// <summary>
        /// To Fill the Data table with respective tag values
        /// </summary>
        /// <param name="DtTagValues"></param>
        private void InsertTagValuesInTagsDt(DataTable DtTagValues)
        {
            try
            {

                // Each tag row looks for a database column with the same name. Tags with no
                // matching column keep an empty value and are later blanked.
                foreach (DataRow tag in ODealLevelParameter.DtTemplateTagDetails.Rows)
                {
                    // The DataColumnCollection indexer falls back to a case-insensitive search, so
                    // a column can be found here even when its case differs from the tag.
                    if (DtTagValues.Columns[tag["TAG_WITHOUT_BRACKETS"].ToString()] != null)
                    {
                        // The exact name comparison makes the match case-sensitive. A tag "Name"
                        // is not filled from a column "NAME".
                        if (DtTagValues.Columns[tag["TAG_WITHOUT_BRACKETS"].ToString()].ColumnName == tag["TAG_WITHOUT_BRACKETS"].ToString())
                        {
                            // Only the first result row is used. tag[1] is TAG_WITHOUT_BRACKETS,
                            // and "Tag_Value" resolves case-insensitively to the TAG_VALUE column.
                            tag["Tag_Value"] = DtTagValues.Rows[0][tag[1].ToString()];
                            tag.AcceptChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DtTagValues = null;
            }
        }
    }
}
