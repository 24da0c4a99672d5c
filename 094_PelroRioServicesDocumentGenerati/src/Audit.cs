/*
 * Records a generated or uploaded document in the tracking table, then stores more copies of it
 * through the Database helper, depending on configuration flags. DocGenAudit first inserts the
 * tracking row and copies its Dgt_Id into the shared deal parameters. Every later step works
 * through the shared CommonVariables object, chiefly by rewriting TempOutputDocumentTemplatePath
 * and the attached-file fields before each argument-less database insert. The attach path can
 * convert a Word or PDF upload to HTML, and the generate path can store an HTML rendering and a
 * PDF copy. Optional versioning and follow-up procedure calls run last, and the finally block
 * deletes whatever file TempOutputDocumentTemplatePath names at that point.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Data;
using Aspose.Words;
using Aspose.Words.Tables;
using Aspose.Words.Saving;

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// Holds no state of its own beyond the two shared objects, and writes all results back into
    /// OCommonVariables.
    /// </summary>
    internal class Audit
    {
        /// <summary>
        /// Shared request, configuration and deal state; DocGenAudit both reads it and overwrites
        /// its paths and ids, so the caller sees those changes after the call returns.
        /// </summary>
        CommonVariables OCommonVariables;
        LogMessages OLogMessages = null;
        #region Constructor
        internal Audit(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }
        #endregion
        /// <summary>
        /// Passing exactly "ATTACH" (the comparison is case-sensitive) takes the uploaded-file
        /// path; any other value, including the default empty string, takes the generated-document
        /// path. Any failure is logged and rethrown, unlike the per-file png deletions, which are
        /// absorbed.
        /// </summary>
        internal void DocGenAudit(string AttachOrGenerate = "")
        {
            DataTable ODataTable = null;
            Database ODatabase = null;
            string strData = string.Empty;
            CommonFunctions OCommonFunctions = null;
            try
            {
                OLogMessages.DebugLog("Start : DocGen Audit");
                //InsertIntoTraking
                ODatabase = new Database(OLogMessages, OCommonVariables);
                OCommonFunctions = new CommonFunctions(OLogMessages, OCommonVariables);
                OLogMessages.DebugLog("Start : DocGen Audit : InsertGeneratedDocumentDetailsInTrakingTable ");
                // The first row of the returned table is read for the new tracking id, which the
                // later inserts and versioning run after.
                ODataTable = ODatabase.InsertGeneratedDocumentDetailsInTrakingTable();
                OLogMessages.DebugLog("End : DocGen Audit : InsertGeneratedDocumentDetailsInTrakingTable");
                if (ODataTable != null && ODataTable.Rows.Count > 0)
                {
                    OCommonVariables.ODealLevelParameter.DocgenTraking_DGT_ID = Convert.ToInt32(ODataTable.Rows[0]["Dgt_Id"]);
                    OLogMessages.DebugLog("Audit successful");
                }
                else
                {
                    // A null or empty result stops the whole audit before any file is written or
                    // stored.
                    throw new Exception("Audit unsuccessful");
                }
                OLogMessages.DebugLog("DGT_ID :" + Convert.ToString(OCommonVariables.ODealLevelParameter.DocgenTraking_DGT_ID));
                // Defaults the output path to the source template, so branches that convert
                // nothing leave it pointing at the template; this is also the path the finally
                // block deletes if nothing reassigns it.
                OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath = OCommonVariables.ODealLevelParameter.TempSourceTemplatePath;
                // Checked separately from the row count, so a tracking row whose Dgt_Id is 0 also
                // counts as a failed audit.
                if (OCommonVariables.ODealLevelParameter.DocgenTraking_DGT_ID == 0)
                {
                    throw new Exception("Audit unsuccessful");
                }
                if (AttachOrGenerate == "ATTACH")
                {
                    OLogMessages.DebugLog("Start : Save attached document image in Database");
                    // The first insert runs with the upload as received; the HTML block below,
                    // when enabled, makes a second insert after swapping in the converted bytes
                    // and name.
                    ODatabase.InsertGeneratedOrAtachedFileDetailsInDatabse();
                    OLogMessages.DebugLog("End : Save attached document image in Database");
                    //For Atached Files
                    if (OCommonVariables.OConfigDataList.SaveDocumentInHTMLExtension == true)
                    {
                        OLogMessages.DebugLog("Start : File in HTML format.");
                        // The upload is written to TempDirectory under its original file name so
                        // the converters can read it from disk; WriteAllBytes overwrites any
                        // existing file of that name.
                        OCommonVariables.ODealLevelParameter.TargetFilePath = OCommonVariables.OConfigDataList.TempDirectory + "\\" + Path.GetFileName(OCommonVariables.OProgramRequestParamter.AttchedFilePath);
                        OLogMessages.DebugLog("Start : Write bytes into physical file.");
                        File.WriteAllBytes(OCommonVariables.ODealLevelParameter.TargetFilePath, OCommonVariables.OProgramRequestParamter.AttchedFileDetails);
                        OLogMessages.DebugLog("Temp Target File path :" + OCommonVariables.ODealLevelParameter.TargetFilePath);
                        OLogMessages.DebugLog("End : Write bytes into physical file.");
                        // The comparison drops the dot and upper-cases the extension, so
                        // "report.Docx" and "REPORT.DOC" both take the Word route.
                        if (Path.GetExtension(OCommonVariables.OProgramRequestParamter.AttchedFilePath).Replace(".", "").ToUpper() == "DOCX"
                            || Path.GetExtension(OCommonVariables.OProgramRequestParamter.AttchedFilePath).Replace(".", "").ToUpper() == "DOC")
                        {
                            OLogMessages.DebugLog("DOCX/DOC To HTML.");
                            // Example: TargetFilePath "C:\Temp\Letter.docx" becomes
                            // "C:\TEMP\LETTER.HTML"; DOCX is replaced first, so the later DOC
                            // replacement only acts on any DOC still left after that.
                            OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath = OCommonVariables.ODealLevelParameter.TargetFilePath.ToUpper().Trim().Replace("DOCX", "HTML").Replace("DOC", "HTML");
                            OLogMessages.DebugLog("Start : Saving attached document in HTML format.");
                            OLogMessages.DebugLog("File : " + OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath);
                            OLogMessages.DebugLog("Start : 5. ConvertDocXTo_PdfHTML_Aspose");
                            OCommonFunctions.ConvertDocXTo_PdfHTML_Aspose(OCommonVariables.ODealLevelParameter.TargetFilePath, OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath);
                            OLogMessages.DebugLog("End : 5. ConvertDocXTo_PdfHTML_Aspose");
                            OLogMessages.DebugLog("End : Saving attached document in HTML format.");
                        }
                        if (Path.GetExtension(OCommonVariables.OProgramRequestParamter.AttchedFilePath).Replace(".", "").ToUpper() == "PDF")
                        {
                            OLogMessages.DebugLog("PDF To HTML.");
                            // Example: "C:\Temp\Scan.pdf" becomes "C:\TEMP\SCAN.HTML".
                            OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath = OCommonVariables.ODealLevelParameter.TargetFilePath.ToUpper().Trim().Replace("PDF", "HTML");
                            OLogMessages.DebugLog("Start : Saving attached pdf in HTML format.");
                            OLogMessages.DebugLog("File : " + OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath);
                            OCommonFunctions.ConvertPdfTo_HTML_Aspose(OCommonVariables.ODealLevelParameter.TargetFilePath, OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath);
                            OLogMessages.DebugLog("End : Saving attached pdf in HTML format.");
                        }
                        OLogMessages.DebugLog("Start : DocGen Audit : HTML File in Database - InsertGeneratedOrAtachedFileDetailsInDatabse ");
                        // The upload's bytes and name are replaced by the HTML version before the
                        // second insert; that call takes no arguments, so it can only see the
                        // change through this shared state. From here on, the request no longer
                        // holds the original upload bytes.
                        OCommonVariables.OProgramRequestParamter.AttchedFileDetails = File.ReadAllBytes(OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath);
                        OCommonVariables.OProgramRequestParamter.AttchedFilePath = OCommonVariables.OProgramRequestParamter.AttchedFilePath.ToUpper().Trim().Replace("DOCX", "HTML").Replace("PDF", "HTML").Replace("DOC", "HTML");
                        ODatabase.InsertGeneratedOrAtachedFileDetailsInDatabse();
                        OLogMessages.DebugLog("End : DocGen Audit : HTML File in Database - InsertGeneratedOrAtachedFileDetailsInDatabse ");
                        OLogMessages.DebugLog("Start : Delete Temparary Files.");
                        if (File.Exists(OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath))
                        {
                            File.Delete(OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath);
                            DirectoryInfo directory = new DirectoryInfo(Path.GetDirectoryName(OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath));
                            // GetFiles with a three-letter pattern can also return longer
                            // extensions such as .pngx, so the Where keeps only an exact,
                            // case-sensitive ".png". Every such file in the directory is removed,
                            // not only images from this conversion.
                            FileInfo[] files = directory.GetFiles("*.png").Where(p => p.Extension == ".png").ToArray();
                            foreach (FileInfo file in files)
                            {
                                try
                                {
                                    // Clearing the attributes first lets read-only images be
                                    // deleted; each file has its own try, so one locked image
                                    // doesn't stop the rest, and failures are only logged.
                                    file.Attributes = FileAttributes.Normal;
                                    File.Delete(file.FullName);
                                }
                                catch (Exception ex)
                                {
                                    OLogMessages.ErrorLog(ex.ToString(), ex);
                                }
                            }
                            OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath = String.Empty;
                        }
                        OLogMessages.DebugLog("End : Delete Temparary Files.");
                        // Restores the source template path for later steps; the finally block
                        // deletes the file named here if it still exists.
                        OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath = OCommonVariables.ODealLevelParameter.TempSourceTemplatePath;
                        OLogMessages.DebugLog("End : File in HTML format.");
                    }
                }
                else
                {
                    // In generate mode nothing is stored unless SaveDocumentInDatabase is set;
                    // versioning below still runs either way.
                    if (OCommonVariables.OConfigDataList.SaveDocumentInDatabase == true)
                    {
                        OLogMessages.DebugLog("Start : Document saving in database.");
                        if (OCommonVariables.OConfigDataList.SaveDocumentInHTMLExtension == true)
                        {
                            OLogMessages.DebugLog("Start : Document in HTML format.");
                            // Only DOCX in the upper-cased path is replaced, e.g.
                            // "C:\Temp\Deal.docx" becomes "C:\TEMP\DEAL.HTML"; the insert that
                            // follows stores this output, and the file is then removed with its
                            // png images.
                            OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath = OCommonVariables.ODealLevelParameter.TempSourceTemplatePath.ToUpper().Trim().Replace("DOCX", "HTML");
                            OLogMessages.DebugLog("Start : Saving Document in HTML format.");
                            OLogMessages.DebugLog("File : " + OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath);
                            OCommonFunctions.ConvertDocXTo_HTML_Aspose(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath);
                            OLogMessages.DebugLog("End : Saving Document in HTML format.");
                            OLogMessages.DebugLog("Start : DocGen Audit : HTML File in Database - InsertGeneratedOrAtachedFileDetailsInDatabse ");
                            ODatabase.InsertGeneratedOrAtachedFileDetailsInDatabse();
                            OLogMessages.DebugLog("End : DocGen Audit : HTML File in Database - InsertGeneratedOrAtachedFileDetailsInDatabse ");
                            OLogMessages.DebugLog("Start : Delete Temparary Files.");
                            if (File.Exists(OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath))
                            {
                                File.Delete(OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath);
                                DirectoryInfo directory = new DirectoryInfo(Path.GetDirectoryName(OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath));
                                FileInfo[] files = directory.GetFiles("*.png").Where(p => p.Extension == ".png").ToArray();
                                foreach (FileInfo file in files)
                                {
                                    try
                                    {
                                        file.Attributes = FileAttributes.Normal;
                                        File.Delete(file.FullName);
                                    }
                                    catch { }
                                }
                                OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath = String.Empty;
                            }
                            OLogMessages.DebugLog("End : Delete Temparary Files.");
                            OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath = OCommonVariables.ODealLevelParameter.TempSourceTemplatePath;
                            OLogMessages.DebugLog("End : Document in HTML format.");
                        }
                        //Save Document in Database
                        if (OCommonVariables.OConfigDataList.SaveDocumentInEditableMode == true && OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension.ToUpper().Trim() == "PDF")
                        {
                            OLogMessages.DebugLog("Start : Save generated document image in editable and readonly mode in Database");
                            if (ODatabase.InsertGeneratedOrAtachedFileDetailsInDatabse())
                            {
                                OLogMessages.DebugLog("Start : Copy TargetFilePath in TempOutputDocumentTemplatePath  after inserting document in database in Editable mode");
                                // Path.GetExtension returns the dot, e.g. ".docx"; the output name
                                // is the source name with its extension turned into PDF.
                                switch (Convert.ToString(Path.GetExtension(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath)).ToUpper().Trim())
                                {
                                    case ".DOCX":
                                    case "DOCX":
                                        // Example: "C:\Temp\Deal.docx" becomes "C:\TEMP\DEAL.PDF".
                                        OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath = OCommonVariables.ODealLevelParameter.TempSourceTemplatePath.ToUpper().Trim().Replace("DOCX", "PDF");
                                        break;
                                    case ".HTML":
                                    case "HTML":
                                    case ".HTM":
                                    case "HTM":
                                        // HTML is replaced before HTM, so "X.HTML" becomes "X.PDF"
                                        // rather than "X.PDFL".
                                        OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath = OCommonVariables.ODealLevelParameter.TempSourceTemplatePath.ToUpper().Trim().Replace("HTML", "PDF").Replace("HTM", "PDF");
                                        break;
                                    default:
                                        // Any other extension, e.g. ".rtf", is swapped by
                                        // ChangeExtension, so "C:\Temp\Deal.rtf" gives
                                        // "C:\TEMP\DEAL.PDF".
                                        OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath = Path.ChangeExtension(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath.ToUpper().Trim(), "PDF");
                                        break;
                                }
                                // File.Copy without overwrite throws if the target already exists,
                                // which ends the audit through the outer catch.
                                File.Copy(OCommonVariables.ODealLevelParameter.TargetFilePath, OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath);
                                OLogMessages.DebugLog("End : Copy TargetFilePath in TempOutputDocumentTemplatePath  after inserting document in database in Editable mode");
                                OLogMessages.DebugLog("Start : DocGen Audit : Editable Mode - InsertGeneratedOrAtachedFileDetailsInDatabse ");
                                ODatabase.InsertGeneratedOrAtachedFileDetailsInDatabse();
                                OLogMessages.DebugLog("End : DocGen Audit : Editable Mode - InsertGeneratedOrAtachedFileDetailsInDatabse ");
                            }
                            OLogMessages.DebugLog("End : Save generated document image in editable and readonly mode in Database");
                        }
                        else
                        {
                            OLogMessages.DebugLog("Start : Save generated document image in normal mode in Database");
                            // Non-editable mode copies the PDF only when the output is PDF, and
                            // then always makes exactly one insert.
                            if (OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension.ToUpper().Trim() == "PDF")
                            {
                                OLogMessages.DebugLog("Start : Copy TargetFilePath in TempOutputDocumentTemplatePath Before in Non Editable mode");
                                switch (Convert.ToString(Path.GetExtension(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath)).ToUpper().Trim())
                                {
                                    case ".DOCX":
                                    case "DOCX":
                                        OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath = OCommonVariables.ODealLevelParameter.TempSourceTemplatePath.ToUpper().Trim().Replace("DOCX", "PDF");
                                        break;
                                    case ".HTML":
                                    case ".HTM":
                                    case "HTML":
                                    case "HTM":
                                        OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath = OCommonVariables.ODealLevelParameter.TempSourceTemplatePath.ToUpper().Trim().Replace("HTML", "PDF").Replace("HTM", "PDF");
                                        break;
                                    // TXT templates have their own case here, e.g. "Note.txt"
                                    // becomes "NOTE.PDF".
                                    case ".TXT":
                                    case "TXT":
                                        OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath = OCommonVariables.ODealLevelParameter.TempSourceTemplatePath.ToUpper().Trim().Replace("TXT", "PDF");
                                        break;
                                    default:
                                        OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath = Path.ChangeExtension(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath.ToUpper().Trim(), "PDF");
                                        break;
                                }
                                File.Copy(OCommonVariables.ODealLevelParameter.TargetFilePath, OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath);
                                OLogMessages.DebugLog("End : Copy TargetFilePath in TempOutputDocumentTemplatePath  After in Non Editable mode");
                            }
                            OLogMessages.DebugLog("Start : DocGen Audit : Non-Editable Mode - InsertGeneratedOrAtachedFileDetailsInDatabse ");
                            ODatabase.InsertGeneratedOrAtachedFileDetailsInDatabse();
                            OLogMessages.DebugLog("Start : DocGen Audit : Non-Editable Mode - InsertGeneratedOrAtachedFileDetailsInDatabse ");
                            OLogMessages.DebugLog("End : Save generated document image in normal mode in Databse");
                        }
                        OLogMessages.DebugLog("End : Document saving in database.");
                    }
                }
                // Versioning runs in both modes, after all inserts, and only once a non-zero
                // tracking id exists.
                if (OCommonVariables.OConfigDataList.EnableDocumentVersioning == true)
                {
                    OLogMessages.DebugLog("Start : Document Vesrsioning.");
                    // Misc5 holds the tracking id as text only for the length of this call,
                    // because the finally block resets it to empty.
                    OCommonVariables.ODealLevelParameter.Misc5 = Convert.ToString(OCommonVariables.ODealLevelParameter.DocgenTraking_DGT_ID);
                    ODatabase.DocumentVersioning();
                    OLogMessages.DebugLog("End : Document Vesrsioning.");
                }
                // Optional follow-up procedure, run last, after the tracking insert and every
                // document insert.
                if (OCommonVariables.OConfigDataList.EnableOtherOperationsSPCalling == true) ODatabase.OtherOperationsAfterDocGenTrackingInsert();
                OLogMessages.DebugLog("End : DocGen Audit");
            }
            catch (Exception ex)
            {
                // Logged at debug level and rethrown, so the caller decides how a failed audit is
                // handled.
                OLogMessages.DebugLog("Error While Docgenaudit " + ex.ToString());
                throw ex;
            }
            finally
            {
                // Deletes whatever file TempOutputDocumentTemplatePath names on exit: the PDF copy
                // in the PDF branches, or the path it was last reset to, which after the HTML
                // branches is the source template.
                if (File.Exists(OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath))
                    File.Delete(OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath);
                ODatabase = null;
                if (ODataTable != null)
                {
                    ODataTable.Dispose();
                    ODataTable = null;
                }
                // Misc5 is cleared even on failure, so a stale tracking id isn't left in shared
                // state.
                strData = null; OCommonVariables.ODealLevelParameter.Misc5 = string.Empty; OCommonFunctions = null;
            }
        }
        /// <summary>
        /// Converts the source template to PDF at a path derived by replacing DOCX with PDF,
        /// choosing the converter from configuration and the mapped extensions; failures are logged
        /// and rethrown.
        /// </summary>
        private void SaveAsPdf()
        {
            CommonFunctions OCommonFunctions = null;
            string strData = string.Empty;
            try
            {
                OCommonFunctions = new CommonFunctions(OLogMessages, OCommonVariables);
                // Example: "C:\Temp\Deal.docx" becomes "C:\TEMP\DEAL.PDF".
                OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath = OCommonVariables.ODealLevelParameter.TempSourceTemplatePath.ToUpper().Trim().Replace("DOCX", "PDF");
                OLogMessages.DebugLog("Convert toPDF Before");
                // The default method uses ConvertToPdf; otherwise HTML or HTM sources with PDF
                // output go to the HTML converter, and everything else goes to the DOCX converter.
                if (OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod == true)
                {
                    OLogMessages.DebugLog("Use Standard Generation Method for saving document in expected format.");
                    OCommonFunctions.ConvertToPdf(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath);
                }
                else
                {
                    OLogMessages.DebugLog("Use Aspose Generation Method for saving document in expected format.");
                    if ((OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTML" || OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTM")
                            && OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension.ToUpper().Trim() == "PDF")
                    {
                        OLogMessages.DebugLog("Start : 3. ConvertHtmlTo_PdfHTML_Aspose");
                        OCommonFunctions.ConvertHtmlTo_PdfHTML_Aspose(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath);
                        OLogMessages.DebugLog("Start : 3. ConvertHtmlTo_PdfHTML_Aspose");
                    }
                    else
                    {
                        OLogMessages.DebugLog("Start : 6. ConvertDocXTo_PdfHTML_Aspose");
                        OCommonFunctions.ConvertDocXTo_PdfHTML_Aspose(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, OCommonVariables.ODealLevelParameter.TempOutputDocumentTemplatePath);
                        OLogMessages.DebugLog("Start : 6. ConvertDocXTo_PdfHTML_Aspose");
                    }
                }
                OLogMessages.DebugLog("Convert toPDF After");
            }
            catch (Exception ex)
            {
                OLogMessages.DebugLog("Error while converting document " + ex.ToString());
                throw ex;
            }
            finally
            {
                OCommonFunctions = null; strData = string.Empty;
            }
        }
    }
}
