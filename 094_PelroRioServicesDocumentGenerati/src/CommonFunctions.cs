/*
 * Builds temporary and output file paths and converts documents between Word, HTML and PDF for a
 * document-generation service. The path builders combine request and deal fields from the shared
 * CommonVariables with timestamps, except for the final output name, which comes from the Database
 * class. The conversions use three engines: late-bound Word automation over COM, the Aspose.Words
 * and Aspose.Pdf libraries, and an external converter executable started as a process.
 * Configuration flags in CommonVariables control page orientation, font replacement and PDF/A-2b
 * conversion. Most methods log their progress through LogMessages, and failures reach the caller
 * as exceptions.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using Aspose.Pdf;

namespace PelroRio.Services.DocumentGeneration
{
   /// <summary>
   /// Keeps no state of its own beyond the two injected references. Each method reads the current
   /// request, deal and configuration values from OCommonVariables at call time, so the results
   /// depend on how that object is filled when the method runs.
   /// </summary>
   internal class CommonFunctions
    {
        /// <summary>
        /// Logger shared with the caller. Paths are written at DebugLog level and conversion steps
        /// at DetailedDebugLog level.
        /// </summary>
        LogMessages OLogMessages;
        /// <summary>
        /// Shared request, deal-level and configuration data that the path builders and conversions
        /// read. It is also passed on to Database when the output name is resolved.
        /// </summary>
        CommonVariables OCommonVariables;
        /// <summary>
        /// Only stores both references. Nothing is validated here, so a null argument fails later,
        /// at the first method that uses it.
        /// </summary>
        internal CommonFunctions(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }
        /// <summary>
        /// Composes a unique-looking temp path: directory, a backslash, the given base name, then
        /// login id, product code, template code, event code, transaction number, a 17-digit
        /// day-first timestamp with milliseconds, and a random number from 1 to 99999. For example,
        /// base "Doc" with login "u1" gives C:\Temp\Doc_u1_P_T_E_123_&lt;17 digits&gt;_4821.docx.
        /// No check is made for an existing file.
        /// </summary>
        internal string GetTempFileFullPath(string DirectoryPath, string TempFileName, string FileExtension)
       {
            try
            {
                // A new Random is created on every call. Uniqueness therefore rests on the
                // millisecond timestamp and this value together.
                Random r = new System.Random();
                // Pauses the thread for at least a millisecond before the timestamp is read, which
                // separates the time component of names from calls made back to back on the same
                // thread.
                System.Threading.Thread.Sleep(1);
           
                    
                    // The backslash is added unconditionally. A DirectoryPath that already ends in
                    // one yields a doubled separator. FileExtension must be passed without its
                    // leading dot, because one is inserted here.
                    string OutPutFile = DirectoryPath + @"\" + TempFileName + "_" +
                                            OCommonVariables.OProgramRequestParamter.LoginId + "_" +
                                            OCommonVariables.ODealLevelParameter.TransactionProductCode + "_" +
                                            OCommonVariables.ODealLevelParameter.TransactionTemplateCode + "_" +
                                            OCommonVariables.OProgramRequestParamter.TransactionEventCode + "_" +
                                            OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber + "_" +
                                            DateTime.Now.ToString("ddMMyyyyHHmmssfff") + "_" + 
                                            Convert.ToString(r.Next(1, 100000)) +
                                            "."+ FileExtension;

                OLogMessages.DebugLog("Temp  file :" + OutPutFile);

                    return OutPutFile;
               
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same scheme as GetTempFileFullPath, except that the primary transaction number is left
        /// out. This lets bulk runs that span several deals share a naming pattern keyed only on
        /// login, product, template and event.
        /// </summary>
        internal string GetTempBulkFileFullPath(string DirectoryPath, string TempFileName, string FileExtension)
        {
            try
            {
                Random r = new System.Random();
                System.Threading.Thread.Sleep(1);


                string OutPutFile = DirectoryPath + @"\" + TempFileName + "_" +
                                        OCommonVariables.OProgramRequestParamter.LoginId + "_" +
                                        OCommonVariables.ODealLevelParameter.TransactionProductCode + "_" +
                                        OCommonVariables.ODealLevelParameter.TransactionTemplateCode + "_" +
                                        OCommonVariables.OProgramRequestParamter.TransactionEventCode + "_" +

                                        DateTime.Now.ToString("ddMMyyyyHHmmssfff") + "_" +
                                        Convert.ToString(r.Next(1, 100000)) +
                                        "." + FileExtension;

                OLogMessages.DebugLog("Temp  file :" + OutPutFile);

                return OutPutFile;


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Delegates the naming entirely to Database.GetTargetFileName and only logs and returns
        /// its result. A new Database instance is built for each call.
        /// </summary>
        internal string GetOutPutFileFullPath(string DirectoryPath, string FileExtension)
        {
            Database ODatabase = null;
            try
            {
                ODatabase = new Database(OLogMessages, OCommonVariables);
                string TempFileName = ODatabase.GetTargetFileName(DirectoryPath, FileExtension);
                

                OLogMessages.DebugLog("Output(Target/Generated) File path :" + TempFileName);

                return TempFileName;

               
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Only drops the local reference. The Database object is not disposed or otherwise
                // cleaned up here.
                ODatabase = null;
            }
        }
        /// <summary>
        /// Builds Bulk_&lt;event code&gt;_&lt;yyyyMMdd_HHmmss&gt;.&lt;extension&gt; inside
        /// DirectoryPath. The timestamp stops at whole seconds and no random suffix is added, so
        /// two calls in the same second for the same event code return the same path.
        /// </summary>
        internal string GetBulkOutPutFileFullPath(string DirectoryPath, string FileExtension)
        {
            
            try
            {
                
                string OutPutFile = DirectoryPath + @"\" + "Bulk_" + OCommonVariables.OProgramRequestParamter.TransactionEventCode + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "." + FileExtension;


                OLogMessages.DebugLog("Output(Target/Generated) Bulk File path :" + OutPutFile);

                return OutPutFile;


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Converts a Word document to PDF by automating an installed Word instance: create Word,
        /// open the source, hide the window, then save the active document under PdfFile. Word and
        /// the document are released in the finally block whether or not the save succeeds.
        /// </summary>
        internal void ConvertToPdf(string DocXFile, string PdfFile)
        {
            dynamic oWord = null;
            dynamic oDoc = null;
            try
            {
                OLogMessages.DetailedDebugLog("Word object creating..");
                // Goes through CreateWordObject, so a machine without Word registered fails here
                // with a wrapped exception before any file is touched.
                oWord = CreateWordObject();
                OLogMessages.DetailedDebugLog("Word object created.");

                OLogMessages.DetailedDebugLog("Word document opening..");
                // The result is held in oDoc so that the finally block knows a document was opened
                // and must be closed.
                oDoc =oWord.Documents.Open(ref DocXFile);
                OLogMessages.DetailedDebugLog("Word document opened.");

                oWord.Visible = false;

                OLogMessages.DetailedDebugLog("Word document saving as pdf..");
                // Saves through ActiveDocument, which is the document just opened, because this
                // Word instance was created fresh for this call. The numeric second argument
                // selects the output format that Word writes.
                oWord.ActiveDocument.SaveAs(PdfFile, 17);
                OLogMessages.DetailedDebugLog("Word document saved as pdf.");
            }
            catch (Exception ex)
            {
                throw ex;
               
            }
            finally
            {
                // Word is quit whenever it was started; the document is closed only when it was
                // opened.
                if (oWord != null)
                {
                    OLogMessages.DetailedDebugLog("Word object disposing..");

                    // Passed as the first argument to Close and Quit, so Word neither saves
                    // changes to the source nor prompts about them during cleanup.
                    object missing = false;
                    object strmissing = null;

                    if (oDoc != null)
                    {
                    OLogMessages.DetailedDebugLog("Word Document object Close..");
                    oDoc.Close(ref missing, ref strmissing, ref strmissing);
                    OLogMessages.DetailedDebugLog("Word Document Closed..");
                    }

                    if (oWord != null)
                    {
                        OLogMessages.DetailedDebugLog("Word object Quit..");
                        oWord.Quit(ref missing, ref strmissing, ref strmissing);

                        OLogMessages.DetailedDebugLog("Word object Quited..");
                    }

                    // Clearing the dynamic references lets the COM wrappers be collected. The Word
                    // process itself ends through Quit, not through these assignments.
                    oWord = null;
                    oDoc = null;

                }
            }
        }
        /// <summary>
        /// Same open, hide, save and clean-up sequence as ConvertToPdf. The only difference is the
        /// format code passed to SaveAs, which makes Word write HtmlFile instead of a PDF.
        /// </summary>
        internal void ConvertToHTML(string DocXFile, string HtmlFile)
        {
            dynamic oWord = null;
            dynamic oDoc = null;
            try
            {
                OLogMessages.DetailedDebugLog("Word object creating..");
                oWord = CreateWordObject();
                OLogMessages.DetailedDebugLog("Word object created.");

                OLogMessages.DetailedDebugLog("Word document opening..");
                oDoc = oWord.Documents.Open(ref DocXFile);
                OLogMessages.DetailedDebugLog("Word document opened.");

                oWord.Visible = false;

                OLogMessages.DetailedDebugLog("Word document saving as html..");
                oWord.ActiveDocument.SaveAs(HtmlFile, 8);
                OLogMessages.DetailedDebugLog("Word document saved  as html.");
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                // Cleanup happens only if Word was created. A failure in CreateWordObject leaves
                // nothing to close or quit.
                if (oWord != null)
                {
                    OLogMessages.DetailedDebugLog("Word object disposing..");

                    object missing = false;
                    object strmissing = null;

                    if (oDoc != null)
                    {
                    OLogMessages.DetailedDebugLog("Word Document object Close..");
                    oDoc.Close(ref missing, ref strmissing, ref strmissing);
                    OLogMessages.DetailedDebugLog("Word Document Closed..");
                    }

                    if (oWord != null)
                    {
                        OLogMessages.DetailedDebugLog("Word object Quit..");
                        oWord.Quit(ref missing, ref strmissing, ref strmissing);

                        OLogMessages.DetailedDebugLog("Word object Quited..");
                    }

                    oWord = null;
                    oDoc = null;

                }
            }
        }
        /// <summary>
        /// Starts Word late-bound through its ProgID, so no interop assembly is referenced and each
        /// call gets a new instance. If the ProgID is not registered, the type is null and
        /// CreateInstance throws. Any failure is rethrown as a plain Exception whose message
        /// carries the full text of the original error.
        /// </summary>
        internal object CreateWordObject()
        {
            try
            {
                    System.Type WordType = System.Type.GetTypeFromProgID("Word.Application");
                    dynamic oWord =  System.Activator.CreateInstance(WordType);
                    return oWord;


            }
            catch (Exception objException)
            {
                throw new Exception("Error While Creating Word Object : Error :"  + objException.ToString());
            }
        }


        /// <summary>
        /// Converts a DOCX or HTML source with Aspose.Words, and the output format follows
        /// OutPutFile's extension. HTML sources are also given an A4 page setup with orientation
        /// chosen by event code. Configuration can force one font on all text and can turn a PDF
        /// result into PDF/A-2b in place.
        /// </summary>
        internal void ConvertDocXTo_PdfHTML_Aspose(string SourceDocXFile, string OutPutFile)
        {
            Aspose.Words.Document WordDocument = null;
            Aspose.Words.DocumentBuilder builder = null;
            Aspose.Words.HtmlLoadOptions htmlLoadOptions = null;
            string FileExtension = "";
            try{
                // Normalises the extension for comparison, for example " .Htm" becomes "HTM". A
                // source with no extension yields an empty string and takes the non-HTML branch.
                FileExtension = System.IO.Path.GetExtension(SourceDocXFile).Trim().Replace(".","").ToUpper().Trim();
                OLogMessages.DetailedDebugLog("Start : In ConvertDocXTo_PdfHTML_Aspose");
                    OLogMessages.DetailedDebugLog("Start : Saving");
                    if(FileExtension == "HTML" || FileExtension == "HTM")
                    {
                        // HTML sources are read as UTF-8 explicitly rather than leaving the
                        // encoding for the loader to detect.
                        htmlLoadOptions = new Aspose.Words.HtmlLoadOptions();
                        htmlLoadOptions.Encoding = System.Text.Encoding.UTF8;
                        WordDocument = new Aspose.Words.Document(SourceDocXFile, htmlLoadOptions);
                    }
                    else
                    {
                      WordDocument = new Aspose.Words.Document(SourceDocXFile);  
                    }
                    
                    if (FileExtension == "HTML" || FileExtension == "HTM")
                    {
                        OLogMessages.DetailedDebugLog("Start : Page setup in landscape mode");
                        // The builder's PageSetup applies to the section where its cursor sits,
                        // which is the start of the newly loaded document. Only that section
                        // receives these settings.
                        builder = new Aspose.Words.DocumentBuilder(WordDocument);
                        builder.PageSetup.PaperSize = Aspose.Words.PaperSize.A4;
                        // Landscape applies when the trimmed, upper-cased event code is in
                        // StaticMember.LstLandscapeEvents. Any other event gets portrait. A null
                        // event code throws here.
                        if (StaticMember.LstLandscapeEvents.Contains(OCommonVariables.OProgramRequestParamter.TransactionEventCode.ToUpper().Trim()))
                            builder.PageSetup.Orientation = Aspose.Words.Orientation.Landscape;
                        else
                            builder.PageSetup.Orientation = Aspose.Words.Orientation.Portrait;

                        // InchToPoint uses 72 points per inch, so each 0.5-inch margin is 36
                        // points and each 0.2-inch header or footer distance below is 14.4 points.
                        builder.PageSetup.TopMargin = Aspose.Words.ConvertUtil.InchToPoint(0.5);//set 0.5 inch gap
                        builder.PageSetup.LeftMargin = Aspose.Words.ConvertUtil.InchToPoint(0.5);//set 0.5 inch gap
                        builder.PageSetup.BottomMargin = Aspose.Words.ConvertUtil.InchToPoint(0.5);//set 0.5 inch gap
                        builder.PageSetup.RightMargin = Aspose.Words.ConvertUtil.InchToPoint(0.5);//set 0.5 inch gap
                        builder.PageSetup.HeaderDistance = Aspose.Words.ConvertUtil.InchToPoint(0.2);//set 0.2 inch gap between header and body
                        builder.PageSetup.FooterDistance = Aspose.Words.ConvertUtil.InchToPoint(0.2);//set 0.2 inch gap between footer and body
                        OLogMessages.DetailedDebugLog("End : Page setup in landscape mode");
                    }

                    if(OCommonVariables.OConfigDataList.UseSpecificFontFormatting == true)
                    {

                    // Takes a snapshot array of every Run at any depth before the loop, so all
                    // text runs get the configured font name, whatever section, table or paragraph
                    // they sit in.
                    Aspose.Words.Node[] runs = WordDocument.GetChildNodes(Aspose.Words.NodeType.Run, true).ToArray();
                
                        for (int i = 0; i < runs.Length; i++)
                        {
                            Aspose.Words.Run r = (Aspose.Words.Run)runs[i];
                            r.Font.Name = OCommonVariables.OConfigDataList.SpecificFontName;
                        }
                    }

                    OLogMessages.DetailedDebugLog("Saving Started....");
               // Aspose.Words picks the save format from OutPutFile's extension. The same method
               // therefore writes PDF, HTML or another Words format, depending only on the target
               // name.
               WordDocument.Save(OutPutFile);
                OLogMessages.DetailedDebugLog("Saving Completed....");

                // This step reopens the file just written as a PDF, so it runs only when
                // OutPutFile is a PDF.
                if(OCommonVariables.OConfigDataList.UsePdfCompliance == true && System.IO.Path.GetExtension(OutPutFile).Trim().Replace(".","").ToUpper().Trim() == "PDF")
                {
                    OLogMessages.DetailedDebugLog("Start : pdfa-2b");
                    //setting pdf copliance
                    OLogMessages.DetailedDebugLog("Start : Converting pdf to pdfa-2b");
                    // Reloads the PDF that was just saved with Aspose.Pdf so that the compliance
                    // conversion can run on it.
                    Aspose.Pdf.Document d = new Aspose.Pdf.Document(OutPutFile);
                    // The MemoryStream receives the conversion log, which is then discarded.
                    // ConvertErrorAction.Delete removes objects that cannot be made PDF/A-2b
                    // compliant instead of failing.
                    d.Convert(new System.IO.MemoryStream(), Aspose.Pdf.PdfFormat.PDF_A_2B, Aspose.Pdf.ConvertErrorAction.Delete);
                    // Overwrites the file at OutPutFile, so after this step only the compliant
                    // version exists on disk.
                    d.Save(OutPutFile);
                    OLogMessages.DetailedDebugLog("End : Converting pdf to pdfa-2b");
                    OLogMessages.DetailedDebugLog("End : pdfa-2b");
                }
                OLogMessages.DetailedDebugLog("End : Saving");
                OLogMessages.DebugLog("End : In ConvertDocXTo_PdfHTML_Aspose");
                
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                if (WordDocument != null)
                {

                    WordDocument = null;
                }
                
            }
        }

        /// <summary>
        /// Renders an HTML file to PDF with Aspose.Pdf's own HTML loader rather than Aspose.Words.
        /// Pages are always A4 portrait, with no event-based orientation and no font or compliance
        /// options.
        /// </summary>
        internal void ConvertHtmlTo_PdfHTML_Aspose(string SourceHtmlFile, string OutPutFile)
        {
            Aspose.Pdf.Document PdfDocument = null;
            try
            {
                OLogMessages.DebugLog("Start : In ConvertDocXTo_PdfHTML_Aspose");
                // Margins are 36 points on the left and right and 72 points on the top and bottom,
                // giving the top and bottom more room than the sides.
                Aspose.Pdf.MarginInfo marginInfo = new Aspose.Pdf.MarginInfo();
                marginInfo.Left = Aspose.Words.ConvertUtil.InchToPoint(0.5);//set 0.5 inch gap
                marginInfo.Right = Aspose.Words.ConvertUtil.InchToPoint(0.5);//set 0.5 inch gap
                marginInfo.Top = Aspose.Words.ConvertUtil.InchToPoint(1.00);//set 1 inch gap for header
                marginInfo.Bottom = Aspose.Words.ConvertUtil.InchToPoint(1.00);//set 1 inch gap
                // Layout is fixed at load time through PageInfo, so the page size and margins are
                // set before the HTML is laid out into pages.
                Aspose.Pdf.HtmlLoadOptions htmlLoadOptions = new Aspose.Pdf.HtmlLoadOptions()
                {
                    PageInfo =
                        {
                            Width = Aspose.Pdf.PageSize.A4.Width,
                            Height = Aspose.Pdf.PageSize.A4.Height,
                            IsLandscape = false,
                            Margin = marginInfo
                        }
                };
                OLogMessages.DetailedDebugLog("Start : Saving");
                PdfDocument = new Aspose.Pdf.Document(SourceHtmlFile, htmlLoadOptions);

                OLogMessages.DetailedDebugLog("Saving Started....");
                // Saves with the default Aspose.Pdf format, which is PDF, whatever the extension
                // of OutPutFile.
                PdfDocument.Save(OutPutFile);
                OLogMessages.DetailedDebugLog("Saving Completed....");
                OLogMessages.DetailedDebugLog("End : Saving");
                OLogMessages.DebugLog("End : In ConvertDocXTo_PdfHTML_Aspose");

            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                if (PdfDocument != null)
                {

                    PdfDocument = null;
                }
               
            }
        }

        /// <summary>
        /// Loads the source with Aspose.Words and saves it to OutPutFile, with the output format
        /// inferred from that file's extension. No page setup or font handling is applied.
        /// </summary>
        internal void ConvertDocXTo_HTML_Aspose(string SourceDocXFile, string OutPutFile)
        {
            Aspose.Words.Document WordDocument = null;
            Aspose.Pdf.HtmlSaveOptions objHtmlSaveOption = new Aspose.Pdf.HtmlSaveOptions();
            try
            {
                objHtmlSaveOption.RasterImagesSavingMode = Aspose.Pdf.HtmlSaveOptions.RasterImagesSavingModes.AsEmbeddedPartsOfPngPageBackground;
                OLogMessages.DetailedDebugLog("Start : Saving");
                WordDocument = new Aspose.Words.Document(SourceDocXFile);
                OLogMessages.DetailedDebugLog("Saving Started....");
                // Save is called with the path only, so no options object influences the output.
                WordDocument.Save(OutPutFile);
                OLogMessages.DetailedDebugLog("Saving Completed....");
                OLogMessages.DetailedDebugLog("End : Saveing");


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                if (WordDocument != null)
                {

                    WordDocument = null;
                }
                
               
            }
        }

        /// <summary>
        /// Converts a PDF to HTML with Aspose.Pdf. The options keep each page's fixed positioning,
        /// write a single HTML file rather than one per page, and place raster images as PNGs
        /// inside SVG.
        /// </summary>
        internal void ConvertPdfTo_HTML_Aspose(string SourcePdfFile, string DestinationHTMLFile)
        {
            Aspose.Pdf.Document PdfDocument = null;
            Aspose.Pdf.HtmlSaveOptions objHtmlSaveOption = null;
            try
            {
                
                objHtmlSaveOption = new Aspose.Pdf.HtmlSaveOptions();

                // FixedLayout places elements at their PDF coordinates instead of reflowing text,
                // so the HTML follows the page look of the source.
                objHtmlSaveOption.FixedLayout = true;
                objHtmlSaveOption.SplitIntoPages = false;
                objHtmlSaveOption.RasterImagesSavingMode = Aspose.Pdf.HtmlSaveOptions.RasterImagesSavingModes.AsPngImagesEmbeddedIntoSvg;

                OLogMessages.DetailedDebugLog("Start : Saving");
                PdfDocument = new Aspose.Pdf.Document(SourcePdfFile);
                OLogMessages.DetailedDebugLog("Saving Started....");
                // The options object is required here. Without it, Save would use its defaults
                // instead of the layout and image settings above.
                PdfDocument.Save(DestinationHTMLFile,objHtmlSaveOption);
                OLogMessages.DetailedDebugLog("Saving Completed....");
                OLogMessages.DetailedDebugLog("End : Saveing");


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                if (PdfDocument != null)
                {

                    PdfDocument = null;
                }
                if (objHtmlSaveOption != null)
                {

                    objHtmlSaveOption = null;
                }
                
            }
        }

        /// <summary>
        /// Converts a PDF to an editable DOCX through Aspose.Pdf. The format is set explicitly on
        /// DocSaveOptions rather than inferred from the destination name.
        /// </summary>
        internal void ConvertPdfTo_DocX_Aspose(string SourcePdfFile, string DestinationDocXFile)
        {
            Aspose.Pdf.Document PdfDocument = null;
            Aspose.Pdf.DocSaveOptions objDocSaveOption = new Aspose.Pdf.DocSaveOptions();
            try
            {
                objDocSaveOption.Format = Aspose.Pdf.DocSaveOptions.DocFormat.DocX;

                OLogMessages.DetailedDebugLog("Start : Saving");
                PdfDocument = new Aspose.Pdf.Document(SourcePdfFile);
                OLogMessages.DetailedDebugLog("Saving Started....");
                PdfDocument.Save(DestinationDocXFile, objDocSaveOption);
                OLogMessages.DetailedDebugLog("Saving Completed....");
                OLogMessages.DebugLog("End : Saveing");


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                if (PdfDocument != null)
                {

                    PdfDocument = null;
                }
                if (objDocSaveOption != null)
                {

                    objDocSaveOption = null;
                }
                

            }
        }

        /// <summary>
        /// Converts SourceFile to DestFile by running the external converter executable named in
        /// configuration and waiting for it to finish. Landscape output is requested only when a
        /// particular template bookmark is present in the deal.
        /// </summary>
        internal void WkHtmlTopdf(string SourceFile, string DestFile)
        {
            Process process = null;
            
            
            bool LandscapeFlag = false;
            try
            {
                // An empty configured path goes straight to the else branch and throws. A
                // non-empty path must point to an existing file before any arguments are built.
                if (OCommonVariables.OConfigDataList.HtmlToPDFConversionExePath != string.Empty)
                {
                    process = new Process();
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.RedirectStandardOutput = true;
                    if (System.IO.File.Exists(OCommonVariables.OConfigDataList.HtmlToPDFConversionExePath) == false)
                    {
                        throw new Exception("HTML TO PDF path : " + OCommonVariables.OConfigDataList.HtmlToPDFConversionExePath.ToString() + " not found.");
                    }
                    // Each bookmark entry is split on ':' and only the part before the first colon
                    // is compared, case-insensitively, with a fixed bookmark name. For example, an
                    // entry "x:y" is compared as "x". The first match sets landscape and stops the
                    // scan.
                    foreach (string k in OCommonVariables.ODealLevelParameter.LstTemplateBookmarks)
                    {
                        string[] StrTemplateTag = k.Split(':');
                        string bookmark = StrTemplateTag[0].ToString();

                        if(bookmark.ToUpper() == "DCGTBL_INDICATIVE_PRICES_ALL_PAIRS" )
                        {                            
                           LandscapeFlag = true;
                            break;
                        }
                    }

                    // Both paths are trimmed and wrapped in double quotes, so paths containing
                    // spaces reach the converter as single arguments. For example, source " a.html
                    // " and destination "b.pdf" give  -q "a.html"  "b.pdf".
                    if(LandscapeFlag == true)
                         process.StartInfo.Arguments = @" -q --orientation Landscape " + '"' + SourceFile.Trim() + '"' + "  " + '"' + DestFile.Trim() + '"';
                    else
                        process.StartInfo.Arguments = @" -q " + '"' + SourceFile.Trim() + '"' + "  " + '"' + DestFile.Trim() + '"';

                    process.StartInfo.FileName = OCommonVariables.OConfigDataList.HtmlToPDFConversionExePath;

                    // Runs without the shell and with standard output redirected. The wait blocks
                    // until the converter exits, and its exit code is not examined, so success is
                    // assumed once it returns.
                    process.Start();
                    process.WaitForExit();
                    // Drains the redirected output after exit. The text is held only in a local
                    // variable and goes nowhere else.
                    string output = process.StandardOutput.ReadToEnd();
                    process.Dispose();




                }
                else
                {
                    // Reached only when the path is already empty. The assignment leaves it empty,
                    // and the exception names the configuration key that needs to be set.
                    OCommonVariables.OConfigDataList.HtmlToPDFConversionExePath = string.Empty;
                    throw new Exception("config 'DocGen_HtmlToPDF_Exe_Path' is not defined..");
                }
               
            }
            catch (Exception objException)
            {
                throw objException;

            }
        }

        /// <summary>
        /// Appends the whole SourceDocXFile to the end of DestinationFile and writes the result
        /// back over DestinationFile. The source file on disk is not changed. Call order sets
        /// document order, so repeated calls build up a combined document one source at a time.
        /// </summary>
        internal void Append2Files_Aspose(string SourceDocXFile, string DestinationFile)
        {
            Aspose.Words.Document WordDestDocument = null;
            try
            {

                OLogMessages.DetailedDebugLog("Start : Saving");
                OLogMessages.DetailedDebugLog("Start : Loading destination file");

                // The destination must already exist and be readable by Aspose.Words. Nothing is
                // created if it is missing, and loading fails.
                WordDestDocument = new Aspose.Words.Document(DestinationFile);
                OLogMessages.DetailedDebugLog("End : Loading destination file");
                OLogMessages.DetailedDebugLog("Start : Loading source file");
                Aspose.Words.Document docToAppend = new Aspose.Words.Document(SourceDocXFile);
                OLogMessages.DetailedDebugLog("End : Loading source file");
                OLogMessages.DetailedDebugLog("Start : Appending files");
                // KeepSourceFormatting makes the appended content keep the source's own styles and
                // formatting instead of taking the destination's same-named styles.
                WordDestDocument.AppendDocument(docToAppend, Aspose.Words.ImportFormatMode.KeepSourceFormatting);
                OLogMessages.DetailedDebugLog("Start : Appending files");
                OLogMessages.DetailedDebugLog("Saving Started....");
                // Saves to the same path it loaded from, with the format inferred from that path's
                // extension. A failure after loading leaves the original destination file
                // untouched.
                WordDestDocument.Save(DestinationFile);
                OLogMessages.DetailedDebugLog("Saving Completed....");
                OLogMessages.DebugLog("End : Saveing");


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {


                if (WordDestDocument != null)
                {

                    WordDestDocument = null;
                }
                if (WordDestDocument != null)
                {

                    WordDestDocument = null;
                }
            
            }
        }
    }
}
