/*
 * Places one image at the current deal's bookmark in a generated document, choosing where the
 * picture comes from and how it is embedded. InsertImageAtBookmark (the overload taking an Aspose
 * document) first loads image settings from the database into the instance fields. It then gets a
 * picture from a share image row, a currency-pair file, a configured file path or stored bytes,
 * scales it to fit the configured box, and writes it to a temporary file. That file is then
 * inlined into an HTML template, inserted with Open XML into the temporary Word template, or
 * inserted through an Aspose DocumentBuilder. The formatting fields link the loading step to the
 * insertion step, so GetDocChartBookMarkFormatting must run before they are read.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using spWord = DocumentFormat.OpenXml.Wordprocessing;
using spd = DocumentFormat.OpenXml.Drawing;
using spw = DocumentFormat.OpenXml.Drawing.Wordprocessing;
namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// Holds per-bookmark image settings as mutable fields, so one instance carries the values of
    /// its last formatting load into every later insertion.
    /// </summary>
    internal class DocImage    
    {     
        private CommonVariables OCommonVariables;
        private LogMessages OLogMessages = null;
        /// <summary>
        /// Set from the formatting row; while true, the iType, iPath, iExtension, size and iData
        /// fields keep whatever an earlier load assigned.
        /// </summary>
        bool bIsUseDefaultFormating = false;
        /// <summary>
        /// Compared case-insensitively with "INTERNAL" to choose between database or currency
        /// images and a path or byte source.
        /// </summary>
        string iType = string.Empty;
        string iPath = string.Empty;
        string iExtension = string.Empty;
        /// <summary>
        /// Together with iWidth, this gives the box that ScaleImage fits the picture into and the
        /// pixel size written into the HTML img tag.
        /// </summary>
        int iHeght = 0;
        int iWidth = 0;
        /// <summary>
        /// Fallback image bytes, used only when iPath does not name an existing file; a DBNull
        /// column leaves any earlier value in place.
        /// </summary>
        byte[] iData = null;
        /// <summary>
        /// Stores the shared logger and run-wide variables; each Database created later in this
        /// class receives the same two objects.
        /// </summary>
        internal DocImage(LogMessages PLogMessages, CommonVariables PCommonVariables) 
        {
            OLogMessages = PLogMessages;            
            OCommonVariables = PCommonVariables;
        }

        /// <summary>
        /// Any exception raised while loading, scaling or inserting is caught and logged here
        /// rather than passed to the caller, so a failed image leaves the document without the
        /// picture.
        /// </summary>
        internal void InsertImageAtBookmark(Aspose.Words.Document ODocument)
        {
            string LstrBookmarkContent = string.Empty;
            string LstrImageText = string.Empty;
            string TempFileName = string.Empty;
            string lstrContent = string.Empty;
            System.Drawing.Image Limage = null;
            System.Drawing.Image bmpLogo = null;            
            Database ODatabase = null;
            string strDocType = string.Empty;
            try
            {
                // Must come first: it fills iType, iPath, iWidth, iHeght and iData, which every
                // branch below reads.
                GetDocChartBookMarkFormatting();
                if (string.Compare(iType,"INTERNAL",true) == 0)
                {
                    OLogMessages.DebugLog("Internal");
                    // The prefix test is case-insensitive and ignores surrounding spaces, so "
                    // share_logo" and "SHARE1" both take this branch.
                    if (OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper().Trim().StartsWith("SHARE"))
                    {
                        OLogMessages.DebugLog("Share bookmark");
                        ODatabase = new Database(OLogMessages, OCommonVariables);
                        // Only the first returned row is used; its DGI_Image column supplies the
                        // picture bytes.
                        DataTable LondImgTb1 = ODatabase.GetShareImagesFromDocGenTracking();
                        if (LondImgTb1.Rows.Count > 0)
                        {
                            OLogMessages.DebugLog("Share bookmark exists");
                            if ((byte[])LondImgTb1.Rows[0][0] != null)
                            {
                                OLogMessages.DebugLog("Assigning share image data to iData");
                                // The bytes are turned into an independent Bitmap, so the table
                                // can be disposed without invalidating the image.
                                bmpLogo = byteArrayToImage((byte[])LondImgTb1.Rows[0]["DGI_Image"]);
                                OLogMessages.DebugLog("Assigned share image data to iData");
                            }
                            else
                                throw new Exception("No share image present in database");
                            strDocType = LondImgTb1.Rows[0]["DOC_TYPE"] as string;
                        }
                        else
                        {
                            throw new Exception ("No image attached for current transaction");
                        }
                    }
                    else if (OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper().Trim().StartsWith("CURRENCY"))
                    {
                        OLogMessages.DebugLog("CURRENCY bookmark");
                        ODatabase = new Database(OLogMessages, OCommonVariables);
                        // The currency pair of the deal comes from a database function; the
                        // picture itself is read from disk, not from the database.
                        System.Data.DataTable ODataTable_CurrentPairName = ODatabase.GetFunctionDataFromDataBase("DocFun_CurrencyPairDetails");
                        if (ODataTable_CurrentPairName.Rows.Count > 0)
                        {
                            OLogMessages.DebugLog("CURRENCY bookmark exists");
                            if (ODataTable_CurrentPairName.Rows[0][0] != null)
                            {
                                OLogMessages.DebugLog("Assigning CURRENCY image data to iData");
                                string strCurrencyPair = ODataTable_CurrentPairName.Rows[0]["CurrencyPair"] as string;
                                OLogMessages.DetailedDebugLog("CurrencyPairName : " + strCurrencyPair);
                                // For a pair value "ABC", this builds
                                // "<ExternalImageDirectory>\ABC.JPG".
                                string fullCurrencyPairPath = (OCommonVariables.OConfigDataList.ExternalImageDirectory + @"\" + strCurrencyPair) + ".JPG";
                                OLogMessages.DetailedDebugLog("fullCurrencyPairPath : " + fullCurrencyPairPath);
                                if (System.IO.File.Exists(fullCurrencyPairPath))
                                {
                                    // Image.FromFile keeps the file open for the life of the
                                    // returned image.
                                    bmpLogo = System.Drawing.Image.FromFile(fullCurrencyPairPath.Trim());
                                }
                                else
                                {
                                    throw new Exception("Image direcotry not present or Image not present at given location");
                                }
                                OLogMessages.DebugLog("Assigned CURRENCY image data to iData");
                            }
                            else
                                throw new Exception("No record present for given deal : SQL Function : DocFun_CurrencyPairDetails ");
                        }
                        else
                        {
                            throw new Exception("No image attached for current transaction");
                        }
                    }
                    else
                    { }
                }
                else
                {
                    // A file at iPath takes precedence over the stored bytes in iData.
                    if (System.IO.File.Exists(iPath.Trim()))
                    {
                        bmpLogo = System.Drawing.Image.FromFile(iPath.Trim());
                    }
                    else if (iData != null)
                    {
                        // The stored bytes are used only when no file exists at iPath.
                        bmpLogo = byteArrayToImage(iData);
                    }
                    else
                    {
                        // Only logs the missing image; execution continues and fails at the
                        // scaling step, which the outer catch then logs.
                        OLogMessages.ErrorLog("Image does not exist at location " + iPath.Trim() + " or in Database for bookmark " + OCommonVariables.ODealLevelParameter.BookMarkName, null);
                    }
                }

                OLogMessages.DebugLog("Preparing image to insert at bookmark");
                // The timestamp down to ten-thousandths of a second keeps repeated calls from
                // reusing the same temporary name.
                TempFileName = OCommonVariables.OConfigDataList.TempDirectory + @"\" + "TempImage" + System.DateTime.Now.ToString("ddMMyyyyhhmmssffff") + ".jpg";
                // The picture is scaled to fit inside iWidth by iHeght while keeping its aspect
                // ratio.
                Limage = ScaleImage(bmpLogo, iWidth, iHeght);
                // The scaled picture is written to disk because all three insertion paths below
                // work from a file path.
                Limage.Save(TempFileName);

                OLogMessages.DebugLog("Prepared image to insert at bookmark :" + TempFileName);

                // HTML templates are edited as text; any other extension is treated as a Word
                // document.
                if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTML" || OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTM")
                {
                    lstrContent = System.IO.File.ReadAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);

                    // Replaces every "[BOOKMARKIMAGE:<name>]" token with a centred img tag whose
                    // source is the temporary file embedded as a base64 data URI. The width and
                    // height attributes use the configured box, not the scaled size.
                    lstrContent = lstrContent.Replace("[BOOKMARKIMAGE:" + OCommonVariables.ODealLevelParameter.BookMarkName + "]",
                        " <center> <img alt=\"\" width=\"" + iWidth.ToString() + "px\" height=\"" + iHeght.ToString() + "px\" src=\"data:image/jpg;base64," + StaticMember.GetBase64StringForImage(TempFileName) + "\"> </center> ");
                    
                    System.IO.File.WriteAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, lstrContent, Encoding.UTF8);
                }
                else
                {
                    // The configuration flag chooses between editing the temporary template file
                    // with Open XML and inserting into the in-memory Aspose document passed in.
                    if(OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod)
                        InsertImageAtBookmark(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, OCommonVariables.ODealLevelParameter.BookMarkName, TempFileName);
                    else
                        InsertImageAtBookMarkApose(TempFileName, OCommonVariables.ODealLevelParameter.BookMarkName, ODocument);
                }

                // The temporary image is removed once it has been embedded; it is reached only
                // when no earlier step threw.
                if (System.IO.File.Exists(TempFileName))
                {
                    System.IO.File.Delete(TempFileName);
                }
            }
            catch (Exception ex)
            {
                OLogMessages.ErrorLog("InsertImageAtBookmark : Error while inserting image in document for bookmark - " + OCommonVariables.ODealLevelParameter.BookMarkName, ex);
            }
            finally
            {

                LstrBookmarkContent = string.Empty;
                LstrImageText = string.Empty;
            }
        }
        /// <summary>
        /// Split bookmark
        /// </summary>
        /// <param name="bookMarkName"></param>
        /// <returns></returns>
        public string SplitWordBookMark(string bookMarkName)
        {
            string[] strResultArr = null;
            try
            {
                // "SHARE_ABC_X" splits into three parts and returns "ABC"; "LOGO" gives one part
                // and returns an empty string. A null name throws, is logged, and also yields an
                // empty string.
                strResultArr = bookMarkName.Split('_');
                if (strResultArr.Length >= 2)
                {
                    return strResultArr[1];
                }
                else return "";
            }
            catch (Exception ex)
            {
                OLogMessages.ErrorLog(" Error while splitting bookmark - " + bookMarkName, ex);
                return "";
            }
        }
        /// <summary>
        /// Uses the smaller of the two ratios so the result fits both limits. For an 800x400 image
        /// in a 200x200 box, ratioX is 0.25 and ratioY is 0.5, giving 200x100. Smaller images are
        /// enlarged the same way, so 100x50 becomes 200x100.
        /// </summary>
        System.Drawing.Image ScaleImage(System.Drawing.Image image, int maxWidth, int maxHeight)
        {
            OLogMessages.DebugLog("Start : ScaleImage");
            OLogMessages.DetailedDebugLog("maxWidth : " + maxWidth.ToString());
            OLogMessages.DetailedDebugLog("maxHeight : " + maxHeight.ToString());
            double ratioX = (double)maxWidth / image.Width;
            double ratioY = (double)maxHeight / image.Height;
            double ratio = Math.Min(ratioX, ratioY);
            OLogMessages.DetailedDebugLog("ratioX : " + ratioX.ToString());
            OLogMessages.DetailedDebugLog("ratioY : " + ratioY.ToString());
            OLogMessages.DetailedDebugLog("ratio = Math.Min(ratioX, ratioY) : " + ratio.ToString());
            // The cast truncates, so 333.9 becomes 333. A zero limit or a very thin image gives a
            // zero dimension, and the Bitmap constructor rejects that.
            int newWidth = (int)(image.Width * ratio);
            int newHeight = (int)(image.Height * ratio);
            OLogMessages.DetailedDebugLog("newWidth : " + newWidth.ToString());
            OLogMessages.DetailedDebugLog("newHeight : " + newHeight.ToString());

            // Draws the source onto a new bitmap of the target size; the source image is not
            // disposed here.
            var newImage = new Bitmap(newWidth, newHeight);
            using (var graphics = Graphics.FromImage(newImage))
                graphics.DrawImage(image, 0, 0, newWidth, newHeight);
            OLogMessages.DebugLog("End : ScaleImage");
            return newImage;
        }
        /// <summary>
        /// Loads defaults first, then user-defined values on top of them. The second load replaces
        /// the fields only when its own flag is not 1, so a user row with the flag set keeps the
        /// defaults.
        /// </summary>
        private void GetDocChartBookMarkFormatting()
        {
            DataTable OFormatingTable = null;
            Database ODatabase = null;
            try
            {
                ODatabase = new Database(OLogMessages, OCommonVariables);
                OFormatingTable = new DataTable("DefaultFormatting");
                // The DataTable created on the line above is discarded and replaced by the query
                // result.
                OFormatingTable = ODatabase.GetBooKmarkDefaultFormatting();
                InitializeImageFormating(OFormatingTable);
                OFormatingTable = new DataTable("UserDefinedFormatting");
                OFormatingTable = ODatabase.GetBooKmarkUserDefinedFormatting();
                // Only the second table reaches the finally block for disposal, since the variable
                // was reassigned.
                InitializeImageFormating(OFormatingTable);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                ODatabase = null;
                if (OFormatingTable != null)
                {
                    OFormatingTable.Dispose();
                    OFormatingTable = null;
                }
            }

        }
        /// <summary>
        /// Reads only the first row; an empty table throws on Rows[0], and that error propagates to
        /// the caller.
        /// </summary>
        private void InitializeImageFormating(DataTable FormatingTable)
        {
            try
            {
                // A value of 1 means "use default formatting"; any other number, or a missing
                // column, lets the row's values be applied.
                if (FormatingTable.Columns.Contains("bIsUseDefaultFormating"))
                    bIsUseDefaultFormating = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["bIsUseDefaultFormating"]) == 1 ? 1 : 0);
                else
                    bIsUseDefaultFormating = false;
                if (!bIsUseDefaultFormating)
                {
                    OLogMessages.DebugLog("Assign formatting");
                    iType = Convert.ToString(FormatingTable.Rows[0]["iType"]);
                    iPath = Convert.ToString(FormatingTable.Rows[0]["iPath"]);
                    iExtension = Convert.ToString(FormatingTable.Rows[0]["iExtension"]);
                    iHeght = Convert.ToInt32(FormatingTable.Rows[0]["iHeght"]);
                    iWidth = Convert.ToInt32(FormatingTable.Rows[0]["iWidth"]);
                    // A null image column is skipped, leaving iData as it was from a previous
                    // load.
                    if (FormatingTable.Rows[0]["iData"] != System.DBNull.Value)
                        iData = (byte[])FormatingTable.Rows[0]["iData"];
                    OLogMessages.DebugLog("iPath" + iPath);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                FormatingTable = null;
            }
        }
        /// <summary>
        /// Returns the user-defined formatting rows, or throws when the query finds none.
        /// </summary>
        private DataTable GetDocImage()
        {
            DataTable OTable = null;
            Database ODatabase = null;
            try
            {
                ODatabase = new Database(OLogMessages, OCommonVariables);
                OTable = ODatabase.GetBooKmarkUserDefinedFormatting();
                if (OTable.Rows.Count > 0)
                {
                    return OTable;
                }
                else
                    throw new Exception("No data prasent to insert image.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ODatabase = null;
                if (OTable != null)
                {
                    OTable.Dispose();
                    OTable = null;
                }
            }
        }
        /// <summary>
        /// Copying into a new Bitmap detaches the result from the MemoryStream. An image created by
        /// FromStream needs its stream to stay open, and both the stream and that image are
        /// disposed here.
        /// </summary>
        System.Drawing.Image byteArrayToImage(byte[] bytesArr)
        {

            using (MemoryStream memstr = new MemoryStream(bytesArr))
            {
                using (System.Drawing.Image img = System.Drawing.Image.FromStream(memstr))
                {
                    return new Bitmap(img);
                }
            }
        }

        /// <summary>
        /// Opens the Word file at TempTargetFile for editing, puts the picture from ImagePath next
        /// to the named bookmark, and writes the change back to that file.
        /// </summary>
        internal void InsertImageAtBookmark(string TempTargetFile, string BookMark, string ImagePath)
        {
            WordprocessingDocument Word = null;            
            Paragraph iimgPara = null;
            IDictionary<String, BookmarkStart> BookMarkMap = null;       

            try
            {
                //Open the copied template document
                Word = WordprocessingDocument.Open(TempTargetFile, true);

                //Create a map of the book marks
                BookMarkMap = new Dictionary<String, BookmarkStart>();

                // Keyed by bookmark name, so when names repeat, the last BookmarkStart in document
                // order wins.
                foreach (BookmarkStart Bookmark in Word.MainDocumentPart.RootElement.Descendants<BookmarkStart>())
                {
                    BookMarkMap[Bookmark.Name] = Bookmark;
                }
                foreach (BookmarkStart book in BookMarkMap.Values)
                {
                    OpenXmlElement element = book.NextSibling();
                    // Insertion happens only when the bookmark start is directly followed by
                    // another bookmark start or end, for example an empty bookmark whose end
                    // follows its start.
                    if (element != null && (element is BookmarkStart || element is BookmarkEnd))
                    {
                        if (book.Name == BookMark)
                        {
                            // A new image part is added for each match, and the picture is built
                            // inside a throwaway paragraph.
                            iimgPara = InsertAPicture(Word, ImagePath);
                            // The run is cloned because the original already belongs to the
                            // throwaway paragraph, and Open XML refuses to insert an element that
                            // has a parent. Only the run is kept, placed right after the bookmark
                            // start, so the paragraph's style and spacing are dropped.
                            book.Parent.InsertAfter((spWord.Run)iimgPara.GetFirstChild<spWord.Run>().CloneNode(true), book);
                        }
                    }
                    Word.MainDocumentPart.RootElement.Save();/*Image will not visible without saving document.*/
                }
                Word.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (Word != null)
                    Word.Dispose();
                Word = null;
                iimgPara = null;
                BookMarkMap = null;  
            }
        }
        /// <summary>
        /// Embeds the file as an image part of the main document and returns a paragraph that
        /// references it by relationship id, sized from the file's pixels and resolution.
        /// </summary>
        internal Paragraph InsertAPicture(WordprocessingDocument document, string fileName)
        {
            long iHeight = 0;
            long iWidth = 0;
            MainDocumentPart OMainDocumentPart = null;
            ImagePart imagePart = null;
            try
            {
                OMainDocumentPart = document.MainDocumentPart;
                // The part is declared as PNG whatever the file's actual encoding.
                imagePart = OMainDocumentPart.AddImagePart(ImagePartType.Png);

                using (System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Open))
                {
                    imagePart.FeedData(stream);
                }
                // Reads the pixel size and resolution of the same file that was just embedded.
                GetImageHeightWidth(ref iHeight,ref iWidth,  fileName);
                return AddImageToBody(document, OMainDocumentPart.GetIdOfPart(imagePart), iWidth, iHeight);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                OMainDocumentPart = null;
                imagePart = null;
            }
        }
        /// <summary>
        /// Converts pixel size to the drawing units Extent uses, through the image's resolution.
        /// For example, 600 px at 96 dpi is 6.25 inches, times 914400, which gives 5,715,000.
        /// </summary>
        private void GetImageHeightWidth(ref long iWidth, ref long iHeight, string fileName)
        {
            try
            {
                using (System.Drawing.Image Limage = new System.Drawing.Bitmap(fileName))
                {
                    // The division is done in float, since Width is an int and
                    // HorizontalResolution is a float, so fractional inches are kept before the
                    // long cast truncates.
                    iWidth = (long)((Limage.Width / Limage.HorizontalResolution) * 914400);
                    iHeight = (long)((Limage.Height / Limage.VerticalResolution) * 914400);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

            }
        }
        /// <summary>
        /// Builds an inline drawing with no wrap distance or effect margins, sized by the two
        /// extent values, and stretched to fill that rectangle.
        /// </summary>
        private Paragraph AddImageToBody(WordprocessingDocument wordDoc, string relationshipId, long iHeight, long iWidth)
        {            
            Paragraph iimgPara = null;
            // Define the reference of the image.
            var element =
                new Drawing(
                    new DocumentFormat.OpenXml.Drawing.Wordprocessing.Inline(
                        new DocumentFormat.OpenXml.Drawing.Wordprocessing.Extent() { Cx = iWidth, Cy = iHeight },
                        new DocumentFormat.OpenXml.Drawing.Wordprocessing.EffectExtent()
                        {
                            LeftEdge = 0L,
                            TopEdge = 0L,
                            RightEdge = 0L,
                            BottomEdge = 0L
                        },
                        new DocumentFormat.OpenXml.Drawing.Wordprocessing.DocProperties()
                        {
                            Id = (UInt32Value)1U,
                            Name = "Picture1"
                        },
                        new DocumentFormat.OpenXml.Drawing.Wordprocessing.NonVisualGraphicFrameDrawingProperties(
                            new spd.GraphicFrameLocks() { NoChangeAspect = true }),
                        new DocumentFormat.OpenXml.Drawing.Graphic(
                            new DocumentFormat.OpenXml.Drawing.GraphicData(
                                new DocumentFormat.OpenXml.Drawing.Pictures.Picture(
                                    new DocumentFormat.OpenXml.Drawing.Pictures.NonVisualPictureProperties(
                                        new DocumentFormat.OpenXml.Drawing.Pictures.NonVisualDrawingProperties()
                                        {
                                            Id = (UInt32Value)0U,
                                            Name = "Picture1"
                                        },
                                        new DocumentFormat.OpenXml.Drawing.Pictures.NonVisualPictureDrawingProperties()),
                                    new DocumentFormat.OpenXml.Drawing.Pictures.BlipFill(
                                        new DocumentFormat.OpenXml.Drawing.Blip(
                                            new DocumentFormat.OpenXml.Drawing.BlipExtensionList(
                                                new DocumentFormat.OpenXml.Drawing.BlipExtension()
                                                {
                                                    Uri = "{28A0092B-C50C-407E-A947-70E740481C1C}"
                                                })
                                        )
                                        {
                                            // Links the picture to the image part added by
                                            // InsertAPicture; an id that matches no part leaves a
                                            // picture with nothing to show.
                                            Embed = relationshipId,
                                            CompressionState =DocumentFormat.OpenXml.Drawing.BlipCompressionValues.Print
                                        },
                                        new DocumentFormat.OpenXml.Drawing.Stretch(
                                            new DocumentFormat.OpenXml.Drawing.FillRectangle())),
                                    new DocumentFormat.OpenXml.Drawing.Pictures.ShapeProperties(
                                        new DocumentFormat.OpenXml.Drawing.Transform2D(
                                            new DocumentFormat.OpenXml.Drawing.Offset() { X = 0L, Y = 0L },
                                            new DocumentFormat.OpenXml.Drawing.Extents() { Cx = iWidth, Cy = iHeight}),
                                        new DocumentFormat.OpenXml.Drawing.PresetGeometry(
                                            new DocumentFormat.OpenXml.Drawing.AdjustValueList()
                                        )
                                        { Preset = DocumentFormat.OpenXml.Drawing.ShapeTypeValues.Rectangle }
                                    )
                                )
                            )
                            { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }
                        )
                    )
                    {
                        DistanceFromTop = (UInt32Value)0U,
                        DistanceFromBottom = (UInt32Value)0U,
                        DistanceFromLeft = (UInt32Value)0U,
                        DistanceFromRight = (UInt32Value)0U
                    }
                );
            // Wraps the drawing in a run inside a paragraph styled "No Spacing" with zero space
            // before and after.
            iimgPara = new Paragraph(
                new Run(element),
                new ParagraphProperties(
                new ParagraphStyleId() { Val = "No Spacing" },
                new SpacingBetweenLines { Before = "0", After = "0" } 
                ));
            return iimgPara;
        }

        /// <summary>
        /// Inserts the picture through an Aspose DocumentBuilder into the document that was passed
        /// in, not into a file.
        /// </summary>
        internal void InsertImageAtBookMarkApose(string ImagePth, string BookmarkName, Aspose.Words.Document ODocument)
        {
            Aspose.Words.DocumentBuilder builder;
            try
            {
                builder = new Aspose.Words.DocumentBuilder(ODocument);
                
                OLogMessages.DebugLog("Start : Move to bookmark.");
                // Places the cursor at the start of the bookmark, so the image goes in at that
                // point.
                builder.MoveToBookmark(BookmarkName, true, false);
                OLogMessages.DebugLog("End : Move to bookmark.");


                // Setting the alignment on the builder centres the paragraph the cursor is in.
                builder.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Center;
                OLogMessages.DebugLog("Start : Insert image at bookmark.");
                // Reads the temporary image file from disk, so the caller must delete that file
                // only after this returns.
                builder.InsertImage(ImagePth);
                OLogMessages.DebugLog("End :  Insert image at bookmark.");
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                builder = null;
            }

        }
    }
}
