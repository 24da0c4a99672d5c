/*
 * Builds a per-share chart table from a DataTable whose rows each describe one underlying, in two
 * output forms: an Open XML table inserted into a Word template at a bookmark, or a string of HTML
 * table rows. Both builders walk the rows the same way and emit four table rows per share: a
 * numbered heading, the chart image or an explanatory message, a source disclaimer, and an empty
 * spacer. For the Word path, the table is built in full first, and it is inserted into the same
 * template file only after that. The chart image files named in each row are deleted after the
 * Word path finishes, whether it succeeds or fails. Shared settings come from the CommonVariables
 * object passed to the constructor.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;

namespace PelroRio.Services.DocumentGeneration
{
    class DocChartTable
    {
        /// <summary>
        /// Logger used for the start, end and per-share debug lines written while a table is built.
        /// </summary>
        LogMessages OLogMessages = null;
        /// <summary>
        /// Supplies the temporary template path, the bookmark name and the UseReutersApiForChart
        /// flag. It is also passed on to each DocImage this class creates.
        /// </summary>
        CommonVariables OCommonVariables = null;

        internal DocChartTable(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }

        /// <summary>
        /// Runs the Word path from start to finish. It builds the whole table in memory, then opens
        /// the template named by TempSourceTemplatePath and places the table at BookMarkName. Each
        /// chart cell already opens that same template while the table is built, so the file must
        /// be writable and not held open elsewhere during the whole call.
        /// </summary>
        internal void InsertChartsAtBookMarkInDocXTemplate(DataTable DtChart)
        {
            Table DocXTable = null;
            try
            {
                // The table must be complete before the insert. Each chart cell opens and closes
                // the template on its own, and that open must not overlap with the open in
                // InsertDocXTableAtBookMarkOpenXml.
                DocXTable = DrawOpenXmlChartTable(DtChart);
                InsertDocXTableAtBookMarkOpenXml(DocXTable, OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, OCommonVariables.ODealLevelParameter.BookMarkName);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the image files are gone once this method
                // returns. Any later use of the same rows with DrawHtmlChartTable will find no
                // chart files and will write the fallback message instead. Paths are trimmed
                // before the check here.
                foreach (DataRow dr in DtChart.Rows)
                {
                    if (File.Exists(dr["ChartPath"].ToString().Trim()) == true) File.Delete(dr["ChartPath"].ToString().Trim());
                }
                DocXTable = null;
            }
        }

        /// <summary>
        /// Gives each input row four table rows, in this order: heading, chart, source line,
        /// spacer. With two shares the table has 8 rows, and the headings are numbered 1 and 2.
        /// </summary>
        private Table DrawOpenXmlChartTable(DataTable DtShareDetails)
        {
            string sApiUnderlyingValue = string.Empty,
                   sStrike1ValueValue = string.Empty,
                   sStrike2ValueValue = string.Empty,
                   sKOValueValue = string.Empty,
                   sKIValueValue = string.Empty,
                   sAccrualBarrierValue = string.Empty,
                   sChartPath = string.Empty,
                   sRic = string.Empty,
                   sShareName = string.Empty,
                   sCategory = string.Empty,
                   sClosingPrice = string.Empty,
                   sClosingDate = string.Empty;

            Table ChartTable = null;
            TableRow TableRow = null;
            int iShareSrNo = 1;
            try
            {
                OLogMessages.DebugLog("Start : Chart Table Creation.");
                ChartTable = new Table();

                // Each of the twelve named columns must exist, or the DataRow indexer throws. A
                // DBNull value becomes an empty string through ToString.
                foreach (DataRow dr in DtShareDetails.Rows)
                {
                    sApiUnderlyingValue = dr["Underlying"].ToString();
                    sStrike1ValueValue = dr["Strike 1 Value"].ToString();
                    sStrike2ValueValue = dr["Strike 2 Value"].ToString();
                    sKOValueValue = dr["KO Value"].ToString();
                    sKIValueValue = dr["KI Value"].ToString();
                    sAccrualBarrierValue = dr["Accrual Barrier"].ToString();
                    sChartPath = dr["ChartPath"].ToString();
                    sRic = dr["Bloomberg_Code"].ToString();
                    sShareName = dr["ShareName"].ToString();
                    // Category is trimmed and later upper-cased, so " bbg " is treated as "BBG".
                    // Any other value, including an empty one, counts as the Reuters source.
                    sCategory = dr["Category"].ToString().Trim();
                    sClosingPrice = dr["ClosingPrice"].ToString();
                    sClosingDate = dr["ClosingDate"].ToString();

                    // Strike, KO, KI and accrual values are read only for this log line. They are
                    // not written into the table.
                    OLogMessages.DebugLog("Underlying:" + sShareName + "(" + Convert.ToString(sApiUnderlyingValue) + ") ,Strike1:" + Convert.ToString(sStrike1ValueValue) + "  ,Strike2: " + Convert.ToString(sStrike2ValueValue) + ",KO:" + Convert.ToString(sKOValueValue) + " ,KI:" + Convert.ToString(sKIValueValue) + " ,Accrual Barrier:" + Convert.ToString(sAccrualBarrierValue));

                    // Index 0 writes the heading, 1 the chart or message, and 2 the source
                    // disclaimer. Index 3 reaches the final branch because 3 % 2 == 1, and it
                    // writes an empty spacer row.
                    for (int i = 0; i < 4; i++)
                    {
                        if (i == 0)
                        {
                            TableRow = new TableRow();
                            // Gives a heading such as "1.  Name (BBG: code, RIC: underlying)".
                            // Here the Bloomberg_Code column fills the BBG slot and Underlying
                            // fills the RIC slot.
                            TableRow.Append(CreateChartTableDataCell(Convert.ToString(iShareSrNo) + ".  " + sShareName + " (BBG: " + sRic + ", RIC: " + sApiUnderlyingValue + ")", i));
                            ChartTable.Append(TableRow);
                            iShareSrNo = iShareSrNo + 1;
                        }
                        else if (i == 1)
                        {
                            TableRow = new TableRow();
                            // An empty or missing path fails File.Exists, so a text message is
                            // written in place of the image.
                            if (File.Exists(sChartPath) == true)
                            {
                                TableRow.Append(CreateChartTableDataCell(sChartPath, i));
                            }
                            else
                            {
                                // The message depends on the config flag. When the flag is true,
                                // the row's category picks Bloomberg or Reuters as the named data
                                // source. When it is false, the message says RatesImport had no
                                // data.
                                if (OCommonVariables.OConfigDataList.UseReutersApiForChart == true)
                                {
                                    if (sCategory.ToUpper() == "BBG")
                                    {
                                        // Cell index 1000 marks a message shown in place of a
                                        // chart. CreateChartTableDataCell centres it like an
                                        // image, but renders it as text with normal spacing.
                                        TableRow.Append(CreateChartTableDataCell("System unable to generate chart, Because Bloomberg return invalid data for  " + sShareName + "(" + Convert.ToString(sApiUnderlyingValue) + ") .", 1000));
                                    }
                                    else
                                    {
                                        TableRow.Append(CreateChartTableDataCell("System unable to generate chart, Because Reuters return invalid data for  " + sShareName + "(" + Convert.ToString(sApiUnderlyingValue) + ") .", 1000));
                                    }

                                }
                                else
                                {
                                    TableRow.Append(CreateChartTableDataCell("System unable to generate chart, No data present in RatesImport for " + sShareName + "(" + Convert.ToString(sApiUnderlyingValue) + ") .", 1000));

                                }

                            }
                            ChartTable.Append(TableRow);
                        }
                        else if (i == 2)
                        {
                            // The disclaimer names the source by the same category test used for
                            // the fallback message. The runs of spaces are kept as written because
                            // the Text element preserves whitespace.
                            if (sCategory.ToUpper() == "BBG")
                            {
                                TableRow = new TableRow();
                                TableRow.Append(CreateChartTableDataCell("Past Performance is no guarantee of future results.                                                                                         Source: Bloomberg ", i));
                                ChartTable.Append(TableRow);
                            }
                            else
                            {
                                TableRow = new TableRow();
                                TableRow.Append(CreateChartTableDataCell("Past Performance is no guarantee of future results.                                                                              Source: Thomson Reuters ", i));
                                ChartTable.Append(TableRow);
                            }

                        }

                        else if (i % 2 == 1)
                        {
                            // Reached only for index 3. The cell has an empty text run and works
                            // as a gap before the next share's heading.
                            TableRow = new TableRow();
                            TableRow.Append(CreateChartTableDataCell("", i));
                            ChartTable.Append(TableRow);
                        }
                    }
                    // Cleared at the end of each share, but every value is assigned again at the
                    // top of the next iteration.
                    sApiUnderlyingValue = string.Empty;
                    sChartPath = string.Empty;
                    sStrike1ValueValue = string.Empty;
                    sStrike2ValueValue = string.Empty;
                    sKOValueValue = string.Empty;
                    sKIValueValue = string.Empty;
                    sAccrualBarrierValue = string.Empty;
                    sRic = string.Empty;
                    sCategory = string.Empty;
                    sClosingPrice = string.Empty;
                    sClosingDate = string.Empty;
                }
                OLogMessages.DebugLog("End : Chart Table Creation.");

                return ChartTable;

            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                sApiUnderlyingValue = string.Empty;
                sStrike1ValueValue = string.Empty;
                sStrike2ValueValue = string.Empty;
                sKOValueValue = string.Empty;
                sKIValueValue = string.Empty;
                sAccrualBarrierValue = string.Empty;
                sChartPath = string.Empty;
                sRic = string.Empty;
                sShareName = string.Empty;
                sCategory = string.Empty;
                sClosingPrice = string.Empty;
                sClosingDate = string.Empty;

                // The return value was already taken by the return statement, so setting these
                // locals to null here does not affect the table the caller receives.
                ChartTable = null;
                TableRow = null;
            }
        }

        /// <summary>
        /// Builds one single-paragraph cell. CelIndex 1 means CellValue is an image path. Any other
        /// index means CellValue is literal text, written in Arial at FontSize 16, which is 8pt
        /// because WordprocessingML counts font size in half-points. Index 1 and index 1000 are
        /// centred, and all others are left-aligned.
        /// </summary>
        private TableCell CreateChartTableDataCell(string CellValue, int CelIndex)
        {
            TableCell TableCell = null;
            Text Text = null;
            Run Run = null;
            RunFonts runFont = null;
            Paragraph Paragraph = null;
            RunProperties runProperties = null;
            FontSize fontSize = null;
            ParagraphProperties paragraphProperties = null;
            ParagraphStyleId paragraphStyleId = null;
            SpacingBetweenLines SpacingBetweenLines = null;
            Justification Justification = null;
            DocImage OPictureSDTAndContent = null;

            try
            {
                OPictureSDTAndContent = new DocImage(OLogMessages, OCommonVariables);
                paragraphStyleId = new ParagraphStyleId() { Val = "No Spacing" };
                // Spacing is in twentieths of a point, so image cells get no space before or
                // after, and every other cell gets 1pt on each side.
                if (CelIndex == 1) SpacingBetweenLines = new SpacingBetweenLines() { After = "0", Before = "0" };
                else SpacingBetweenLines = new SpacingBetweenLines() { After = "20", Before = "20" };

                if (CelIndex == 1 || CelIndex == 1000)
                {
                    Justification = new Justification() { Val = JustificationValues.Center };
                }
                else
                {
                    Justification = new Justification() { Val = JustificationValues.Left };
                }

                paragraphProperties = new ParagraphProperties();
                paragraphProperties.AppendChild<ParagraphStyleId>(paragraphStyleId);
                paragraphProperties.AppendChild<SpacingBetweenLines>(SpacingBetweenLines);
                paragraphProperties.AppendChild<Justification>(Justification);

                Paragraph = new Paragraph();
                Paragraph.AppendChild<ParagraphProperties>(paragraphProperties);

                if (CelIndex == 1)
                {
                    // Opens the template for writing once for each chart, so that DocImage can
                    // work against the same document the table will later be inserted into. The
                    // using block closes the file before the next cell or the final insert opens
                    // it again.
                    using (WordprocessingDocument objWordprocessingDocument = WordprocessingDocument.Open(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, true))
                    {
                        // The paragraph from InsertAPicture replaces the one built above. The
                        // style, spacing and centring set earlier are therefore not applied to
                        // image cells by this method.
                        Paragraph =  OPictureSDTAndContent.InsertAPicture(objWordprocessingDocument, CellValue);
                    }
                }
                else
                {
                    Text = new Text();
                    Text.Text = Convert.ToString(CellValue); ;
                    Text.Space = SpaceProcessingModeValues.Preserve;
                    Run = new Run();
                    runProperties = Run.AppendChild<RunProperties>(new RunProperties());
                    runFont = new RunFonts();
                    runFont.Ascii = "Arial";
                    runProperties.AppendChild<RunFonts>(runFont);
                    fontSize = new FontSize();
                    fontSize.Val = new StringValue(Convert.ToString(16));
                    runProperties.AppendChild<FontSize>(fontSize);

                    Run.AppendChild<Text>(Text);
                    Paragraph.AppendChild<Run>(Run);
                }

                TableCell = new TableCell(Paragraph);

                return TableCell;
            }
            catch (Exception ex) { throw; }
            finally
            {
                TableCell = null;
                Text = null;
                Run = null;
                runFont = null;
                Paragraph = null;
                runProperties = null;
                fontSize = null;
                paragraphProperties = null;
                paragraphStyleId = null;
                SpacingBetweenLines = null;
                Justification = null;
                OPictureSDTAndContent = null;
            }
        }



        /// <summary>
        /// The table is placed after the element that holds the bookmark start, followed by a new
        /// empty paragraph. SingleOrDefault throws if the bookmark name occurs more than
        /// once. If the name is missing, the document is saved unchanged and no error is raised.
        /// </summary>
        private void InsertDocXTableAtBookMarkOpenXml(Table DocXTable, string tempTargetFile, string bookMarkName)
        {
            ParagraphProperties pPr = null;
            ParagraphStyleId pStyle = null;
            SpacingBetweenLines SpacingBetweenLines = null;
            Justification Justification = null;

            try
            {
                using (WordprocessingDocument objWordprocessingDocument = WordprocessingDocument.Open(tempTargetFile, true))
                {
                    MainDocumentPart mainPart = objWordprocessingDocument.MainDocumentPart;

                    // Matches BookmarkStart names exactly, including case. SingleOrDefault makes
                    // more than one match an exception, and returns null when there is none.
                    var bookmarkStarts = mainPart.Document.Body.Descendants<BookmarkStart>().Where(bm => (string)bm.Name == bookMarkName);
                    BookmarkStart targetBookmark = bookmarkStarts.SingleOrDefault();

                    if (targetBookmark != null)
                    {
                        // The table becomes a sibling of the element that directly contains the
                        // bookmark start, usually its paragraph. The table is not placed inside
                        // that element.
                        OpenXmlElement parent = targetBookmark.Parent;

                        pStyle = new ParagraphStyleId() { Val = "No Spacing" };
                        SpacingBetweenLines = new SpacingBetweenLines() { After = "2", Before = "2" };
                        Justification = new Justification() { Val = JustificationValues.Center };

                        pPr = new ParagraphProperties();
                        pPr.AppendChild<ParagraphStyleId>(pStyle);
                        pPr.AppendChild<SpacingBetweenLines>(SpacingBetweenLines);
                        pPr.AppendChild<Justification>(Justification);

                        Paragraph Paragraph = new Paragraph(new OpenXmlElement[] { pPr });
                        Run Run = new Run();
                        Paragraph.Append(new OpenXmlElement[] { Run });

                        // Both calls insert directly after parent, so the second call lands before
                        // the first. The result is parent, then the table, then the empty centred
                        // paragraph.
                        parent.InsertAfterSelf(Paragraph);
                        parent.InsertAfterSelf(DocXTable);
                    }
                    // Save runs even when no bookmark matched. In that case the template is
                    // written back without changes.
                    objWordprocessingDocument.MainDocumentPart.Document.Save();
                    objWordprocessingDocument.Close();
                }
            }
            catch (Exception ex) { throw; }
            finally
            {
                pPr = null;
                pStyle = null;
                SpacingBetweenLines = null;
                Justification = null;

            }
        }


        /// <summary>
        /// Builds the HTML form from the same rows, with the same four-row layout, numbering and
        /// messages as DrawOpenXmlChartTable. It returns only &lt;tr&gt; elements, one cell each,
        /// with no enclosing &lt;table&gt;, so the caller must wrap the result. Chart files are
        /// read but not deleted here.
        /// </summary>
        internal string DrawHtmlChartTable(DataTable DtShareDetails)
        {
            string sApiUnderlyingValue = string.Empty,
                   sStrike1ValueValue = string.Empty,
                   sStrike2ValueValue = string.Empty,
                   sKOValueValue = string.Empty,
                   sKIValueValue = string.Empty,
                   sAccrualBarrierValue = string.Empty,
                   sChartPath = string.Empty,
                   sRic = string.Empty,
                   sShareName = string.Empty,
                   sCategory = string.Empty,
                   sClosingPrice = string.Empty,
                   sClosingDate = string.Empty;
            StringBuilder strShareDetails;
            int iShareSrNo = 1;
            try
            {
                OLogMessages.DebugLog("Start : Chart Table Creation.");
                strShareDetails = new StringBuilder();

                foreach (DataRow dr in DtShareDetails.Rows)
                {
                    sApiUnderlyingValue = dr["Underlying"].ToString();
                    sStrike1ValueValue = dr["Strike 1 Value"].ToString();
                    sStrike2ValueValue = dr["Strike 2 Value"].ToString();
                    sKOValueValue = dr["KO Value"].ToString();
                    sKIValueValue = dr["KI Value"].ToString();
                    sAccrualBarrierValue = dr["Accrual Barrier"].ToString();
                    sChartPath = dr["ChartPath"].ToString();
                    sRic = dr["Bloomberg_Code"].ToString();
                    sShareName = dr["ShareName"].ToString();
                    sCategory = dr["Category"].ToString().Trim();
                    sClosingPrice = dr["ClosingPrice"].ToString();
                    sClosingDate = dr["ClosingDate"].ToString();

                    OLogMessages.DebugLog("Underlying:" + sShareName + "(" + Convert.ToString(sApiUnderlyingValue) + ") ,Strike1:" + Convert.ToString(sStrike1ValueValue) + "  ,Strike2: " + Convert.ToString(sStrike2ValueValue) + ",KO:" + Convert.ToString(sKOValueValue) + " ,KI:" + Convert.ToString(sKIValueValue) + " ,Accrual Barrier:" + Convert.ToString(sAccrualBarrierValue));

                    for (int i = 0; i < 4; i++)
                    {
                        if (i == 0)
                        {
                            strShareDetails.AppendLine("<tr>");
                            strShareDetails.AppendLine(CreateHtmlTableCell(Convert.ToString(iShareSrNo) + ".  " + sShareName + " (BBG: " + sRic + ", RIC: " + sApiUnderlyingValue + ")", i));
                            strShareDetails.AppendLine("</tr>");
                            iShareSrNo = iShareSrNo + 1;
                        }
                        else if (i == 1)
                        {
                            // Only a path that exists produces an image cell. Otherwise the same
                            // config flag and category choose among the three text messages.
                            if (File.Exists(sChartPath) == true)
                            {
                                strShareDetails.AppendLine("<tr>");
                                strShareDetails.AppendLine(CreateHtmlTableCell(sChartPath, i));
                                strShareDetails.AppendLine("</tr>");
                            }
                            else
                            {
                                if (OCommonVariables.OConfigDataList.UseReutersApiForChart == true)
                                {
                                    if (sCategory.ToUpper() == "BBG")
                                    {
                                        strShareDetails.AppendLine("<tr>");
                                        strShareDetails.AppendLine(CreateHtmlTableCell("System unable to generate chart, Because Bloomberg return invalid data for  " + sShareName + "(" + Convert.ToString(sApiUnderlyingValue) + ") .", 1000));
                                        strShareDetails.AppendLine("</tr>");
                                    }
                                    else
                                    {
                                        strShareDetails.AppendLine("<tr>");
                                        strShareDetails.AppendLine(CreateHtmlTableCell("System unable to generate chart, Because Reuters return invalid data for  " + sShareName + "(" + Convert.ToString(sApiUnderlyingValue) + ") .", 1000));
                                        strShareDetails.AppendLine("</tr>");
                                    }
                                }
                                else
                                {
                                    strShareDetails.AppendLine("<tr>");
                                    strShareDetails.AppendLine(CreateHtmlTableCell("System unable to generate chart, No data present in RatesImport for " + sShareName + "(" + Convert.ToString(sApiUnderlyingValue) + ") .", 1000));
                                    strShareDetails.AppendLine("</tr>");
                                }
                            }
                        }
                        else if (i == 2)
                        {
                            if (sCategory.ToUpper() == "BBG")
                            {
                                strShareDetails.AppendLine("<tr>");
                                strShareDetails.AppendLine(CreateHtmlTableCell("Past Performance is no guarantee of future results.                                                                                         Source: Bloomberg ", i));
                                strShareDetails.AppendLine("</tr>");
                            }
                            else
                            {
                                strShareDetails.AppendLine("<tr>");
                                strShareDetails.AppendLine(CreateHtmlTableCell("Past Performance is no guarantee of future results.                                                                              Source: Thomson Reuters ", i));
                                strShareDetails.AppendLine("</tr>");
                            }

                        }

                        else if (i % 2 == 1)
                        {
                            strShareDetails.AppendLine("<tr>");
                            strShareDetails.AppendLine(CreateHtmlTableCell("", i));
                            strShareDetails.AppendLine("</tr>");

                        }
                    }
                    sApiUnderlyingValue = string.Empty;
                    sChartPath = string.Empty;
                    sStrike1ValueValue = string.Empty;
                    sStrike2ValueValue = string.Empty;
                    sKOValueValue = string.Empty;
                    sKIValueValue = string.Empty;
                    sAccrualBarrierValue = string.Empty;
                    sRic = string.Empty;
                    sCategory = string.Empty;
                    sClosingPrice = string.Empty;
                    sClosingDate = string.Empty;
                }
                OLogMessages.DebugLog("End : Chart Table Creation.");
                // Three shares give twelve <tr> blocks, each on its own lines, because every tag
                // and cell is appended with AppendLine.
                return strShareDetails.ToString();
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                sApiUnderlyingValue = string.Empty;
                sStrike1ValueValue = string.Empty;
                sStrike2ValueValue = string.Empty;
                sKOValueValue = string.Empty;
                sKIValueValue = string.Empty;
                sAccrualBarrierValue = string.Empty;
                sChartPath = string.Empty;
                sRic = string.Empty;
                sShareName = string.Empty;
                sCategory = string.Empty;
                sClosingPrice = string.Empty;
                sClosingDate = string.Empty;

            }
        }

        /// <summary>
        /// Returns one &lt;td&gt; with inline styles. Index 1 embeds the image at cellValue as a
        /// base64 data URI. Index 1 and index 1000 are centred, and any other index is
        /// left-aligned. Text values are appended exactly as given.
        /// </summary>
        private string CreateHtmlTableCell(string cellValue, int cellIndex)
        {
            try
            {
                StringBuilder objStringBuilder = new StringBuilder();

                objStringBuilder.Append("<td style='");

                // Both branches give the same 20px top and bottom padding, so the cell index does
                // not change the padding.
                if (cellIndex == 1) objStringBuilder.Append("padding-top:20px;padding-bottom:20px;");
                else objStringBuilder.Append("padding-top:20px;padding-bottom:20px;");

                if (cellIndex == 1 || cellIndex == 1000) objStringBuilder.Append("text-align: center;");
                else objStringBuilder.Append("text-align: left;");

                objStringBuilder.Append("'>");


                if (cellIndex == 1)
                {
                    // The image is embedded as a data URI labelled image/jpg, so the returned HTML
                    // does not depend on the chart file after this call.
                    objStringBuilder.Append(" <center> <img alt=\"\" src=\"data:image/jpg;base64," + StaticMember.GetBase64StringForImage(cellValue) + "\"> </center> ");
                }
                else
                {
                    objStringBuilder.Append(cellValue);
                }
                objStringBuilder.Append("</td>");

                return objStringBuilder.ToString();
            }
            catch (Exception ex)
            {
                throw;
            }
        }




    }
}
