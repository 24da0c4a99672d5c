/*
 * Renders a bookmark's data as HTML table markup and places that markup in the working template.
 * InsertTableAtBookMark picks the source. The PUBLISH_MATRIX and PUBLISH_TERMSHEET events get a
 * fixed-layout currency-pair price matrix. Any other event goes through GetHtmlTableString, which
 * loads formatting into the instance fields, fetches rows from a stored procedure or a
 * reflection-loaded simulation assembly, and draws a normal or transposed table. The markup then
 * replaces a [BOOKMARKTABLE:name] marker in HTML templates, goes into a .docx as an Open XML
 * altChunk, or is inserted through an Aspose.Words DocumentBuilder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System.Reflection;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.DocumentGeneration
{
    #region Bookmark preparation

    /// <summary>
    /// Instance state is the logger, the shared CommonVariables context and the t-prefixed
    /// formatting fields. The drawing methods read those fields, so GetDocTableBookMarkFormatting
    /// has to run on the same instance before DrawNormalHtmlTable, DrawTransposeHtmlTable or
    /// GetHtmlFileMultiStock.
    /// </summary>
    internal class DocTable
    {
        #region All-Indicative-Prices-Table


        /// <summary>
        /// Builds the price matrix as one HTML string: each currency pair fills the left half of a
        /// row group and its reverse pair fills the right half. eventCode only switches
        /// presentation. PUBLISH_MATRIX gets 18px text and a two-row bilingual header; anything
        /// else gets 12px text and a one-row header of short codes. A conversion-rate column is
        /// added to both halves only when Misc1, trimmed and upper-cased, equals DCD.
        /// </summary>
        private string GetTableForAllIndicativePrices(string eventCode)
        {
            StringBuilder sbHtmlTable = null;
            List<string> mergeCols;
            int colorchange = 0;
            string stockColor = string.Empty;
            // Colour toggle for row groups: false means the next group to start gets white, and
            // true means it gets grey.
            bool backColor = false;
            DataSet dsDataSet = null;
            DataTable dtMain = null;
            Database ODatabase = null;
            string style = string.Empty;
            try
            {
                ODatabase = new Database(OLogMessages, OCommonVariables);
                // Data set returned by the bookmark's stored procedure.
                // getRowsForIndicativePricesTable reads the pair list from its third table and the
                // price rows from its second, so the procedure must return at least three result
                // sets.
                dsDataSet = ODatabase.GetStoredProcedureDataSetFromDataBase(OCommonVariables.ODealLevelParameter.BookMarkSpName);
                dtMain = new DataTable();
                // Swaps in the fixed 14-column schema. The HTML loop below addresses cells by
                // position (0-2 and 7-9 labels, 3 and 10 strike, 4-6 and 11-13 tenors), so column
                // order matters more than the names do.
                dtMain = getColumnForIndicativePriceTable();
                // Fills dtMain in place with one row per price row of a pair. The currency labels
                // appear only on the first row of each group and are blank on the rest.
                getRowsForIndicativePricesTable(ref dsDataSet, ref dtMain);
                mergeCols = new List<string>();
                mergeCols = getColumnSpanForMerging(dtMain);
                sbHtmlTable = new StringBuilder();

                #region Html code

                // Page-level CSS for the matrix: collapsed single borders, navy header cells with
                // white text, and centred 200px data cells.
                sbHtmlTable.AppendLine(" <style> ");
                sbHtmlTable.AppendLine(" Table ");
                sbHtmlTable.AppendLine(" { ");
                sbHtmlTable.AppendLine(" border-collapse: collapse; ");// for collapsed border
                sbHtmlTable.AppendLine(" border: 1px solid #D8D8D8; ");
                sbHtmlTable.AppendLine(" margin-right:50px; ");
                sbHtmlTable.AppendLine(" width:100%; ");
                sbHtmlTable.AppendLine(" } ");
                sbHtmlTable.AppendLine(" Th ");
                sbHtmlTable.AppendLine(" { ");
                sbHtmlTable.AppendLine(" border-collapse: collapse; ");// for collapsed border
                sbHtmlTable.AppendLine(" border: 0.5px solid #D8D8D8; ");
                sbHtmlTable.AppendLine(" color:white; ");
                sbHtmlTable.AppendLine(" background:rgb(14, 63, 121); ");
                // PUBLISH_MATRIX output uses the larger 18px font for header cells here and, a few
                // lines below, for data cells.
                if (string.Compare(eventCode, "PUBLISH_MATRIX") == 0)
                    sbHtmlTable.AppendLine(" font-size:18px; ");
                else
                    sbHtmlTable.AppendLine(" font-size:12px; ");
                sbHtmlTable.AppendLine(" font-family:Arial,normal,sans-serif; ");
                sbHtmlTable.AppendLine(" font-weight: normal; ");
                sbHtmlTable.AppendLine(" text-align: center ; ");
                sbHtmlTable.AppendLine(" padding-top: 8px; ");
                sbHtmlTable.AppendLine(" padding-bottom: 8px; ");
                sbHtmlTable.AppendLine(" } ");
                sbHtmlTable.AppendLine(" TD ");
                sbHtmlTable.AppendLine(" {  ");
                sbHtmlTable.AppendLine(" border-collapse: collapse; ");// for collapsed border
                sbHtmlTable.AppendLine(" color:black; ");
                if (string.Compare(eventCode, "PUBLISH_MATRIX") == 0)
                    sbHtmlTable.AppendLine(" font-size:18px; ");
                else
                    sbHtmlTable.AppendLine(" font-size:12px; ");
                sbHtmlTable.AppendLine(" font-family:Arial,normal,sans-serif; ");
                sbHtmlTable.AppendLine(" font-weight: normal; ");
                sbHtmlTable.AppendLine(" width:200px; ");
                sbHtmlTable.AppendLine(" text-align: center ");
                sbHtmlTable.AppendLine(" } ");
                // Asks print renderers to repeat the thead on every page and not to split the
                // table or its rows across a page break.
                sbHtmlTable.AppendLine(" @media print{thead {display: table-header-group;}} ");
                sbHtmlTable.AppendLine("  table, tr, td, th, tbody, thead, tfoot { ");
                sbHtmlTable.AppendLine("  page-break-inside: avoid !important; ");
                sbHtmlTable.AppendLine("  } ");
                sbHtmlTable.AppendLine(" </style> ");
                sbHtmlTable.AppendLine(" <div class='page'>");
                sbHtmlTable.AppendLine(" <TABLE class='print-friendly' > ");

                // The bilingual header has two rows. Currency and spot labels span both rows via
                // rowspan, and each tenor caption spans three cells via colspan. The second row
                // lists 1-Week, 2-Week and 1-Month once for the pair half and once for the reverse
                // half.
                if (string.Compare(eventCode, "PUBLISH_MATRIX") == 0)
                {
                    sbHtmlTable.AppendLine(" <thead> ");
                    sbHtmlTable.AppendLine(" <tr> ");
                    sbHtmlTable.AppendLine(" <th rowspan='2' valign='top'>存款貨幣 </br></br>Deposit</br> Currency</th> ");
                    sbHtmlTable.AppendLine(" <th rowspan='2' valign='top'>掛鈎貨幣 </br></br>Linked</br>Currency</th> ");
                    sbHtmlTable.AppendLine(" <th rowspan='2' valign='top'>參考現貨 </br> 匯率 </br>Reference</br>Spot Rate </th> ");
                    // This is the same DCD test the body cells use. Header and body must agree,
                    // otherwise the extra conversion-rate column would shift every following cell
                    // under the wrong heading.
                    if (!string.IsNullOrEmpty(OCommonVariables.OProgramRequestParamter.Misc1) &&
       !string.IsNullOrWhiteSpace(OCommonVariables.OProgramRequestParamter.Misc1) &&
       OCommonVariables.OProgramRequestParamter.Misc1.ToUpper().Trim() == "DCD")
                        sbHtmlTable.AppendLine(" <th rowspan='2' valign='top'>協定匯率 </br></br>Conversion</br> Rate</th> ");
                    sbHtmlTable.AppendLine(" <th colspan='3'> 存期／年利率</br>Tenor / Interest Rate% p.a.</th> ");
                    sbHtmlTable.AppendLine(" <th rowspan='2' valign='top'>存款貨幣 </br></br>Deposit</br>Currency</th> ");
                    sbHtmlTable.AppendLine(" <th rowspan='2' valign='top'>掛鈎貨幣 </br></br>Linked</br>Currency</th> ");
                    sbHtmlTable.AppendLine(" <th rowspan='2' valign='top'>參考現貨 </br>匯率</br>Reference</br>Spot Rate</th> ");
                    if (!string.IsNullOrEmpty(OCommonVariables.OProgramRequestParamter.Misc1) &&
       !string.IsNullOrWhiteSpace(OCommonVariables.OProgramRequestParamter.Misc1) &&
       OCommonVariables.OProgramRequestParamter.Misc1.ToUpper().Trim() == "DCD")
                        sbHtmlTable.AppendLine(" <th rowspan='2' valign='top'>協定匯率 </br></br>Conversion</br>Rate</th> ");
                    sbHtmlTable.AppendLine(" <th colspan='3'>存期／年利率</br>Tenor / Interest Rate% p.a.</th> ");
                    sbHtmlTable.AppendLine(" </tr> ");
                    sbHtmlTable.AppendLine(" <tr> ");
                    sbHtmlTable.AppendLine(" <th>一星期</br>1-Week</th> ");
                    sbHtmlTable.AppendLine(" <th>兩星期</br>2-Week</th> ");
                    sbHtmlTable.AppendLine(" <th>一個月</br>1-Month</th> ");
                    sbHtmlTable.AppendLine(" <th>一星期</br>1-Week</th> ");
                    sbHtmlTable.AppendLine(" <th>兩星期</br>2-Week</th> ");
                    sbHtmlTable.AppendLine(" <th>一個月</br>1-Month</th> ");
                    sbHtmlTable.AppendLine(" </tr> ");
                    sbHtmlTable.AppendLine(" </thead> ");
                    sbHtmlTable.AppendLine(" <tbody> ");
                }
                else
                {
                    // Non-matrix header: a single row with short labels, in the same column order
                    // as the body (pair half, then reverse half).
                    sbHtmlTable.AppendLine(" <thead> ");
                    sbHtmlTable.AppendLine(" <tr> ");
                    sbHtmlTable.AppendLine(" <th valign='top'>BASECCY</th> ");
                    sbHtmlTable.AppendLine(" <th valign='top'>ALTCCY</th> ");
                    sbHtmlTable.AppendLine(" <th valign='top'>SPOT</th> ");
                    if (!string.IsNullOrEmpty(OCommonVariables.OProgramRequestParamter.Misc1) &&
       !string.IsNullOrWhiteSpace(OCommonVariables.OProgramRequestParamter.Misc1) &&
       OCommonVariables.OProgramRequestParamter.Misc1.ToUpper().Trim() == "DCD")
                        sbHtmlTable.AppendLine(" <th valign='top'>Conversion Rate</th> ");
                    sbHtmlTable.AppendLine(" <th>1W</th> ");
                    sbHtmlTable.AppendLine(" <th>2W</th> ");
                    sbHtmlTable.AppendLine(" <th>1M</th> ");
                    sbHtmlTable.AppendLine(" <th valign='top'>BASECCY</th> ");
                    sbHtmlTable.AppendLine(" <th valign='top'>ALTCCY</th> ");
                    sbHtmlTable.AppendLine(" <th valign='top'>SPOT</th> ");
                    if (!string.IsNullOrEmpty(OCommonVariables.OProgramRequestParamter.Misc1) &&
       !string.IsNullOrWhiteSpace(OCommonVariables.OProgramRequestParamter.Misc1) &&
       OCommonVariables.OProgramRequestParamter.Misc1.ToUpper().Trim() == "DCD")
                        sbHtmlTable.AppendLine(" <th rowspan='2' valign='top'>Conversion Rate</th> ");
                    sbHtmlTable.AppendLine(" <th>1W</th> ");
                    sbHtmlTable.AppendLine(" <th>2W</th> ");
                    sbHtmlTable.AppendLine(" <th>1M</th> ");
                    sbHtmlTable.AppendLine(" </tr> ");
                    sbHtmlTable.AppendLine(" </thead> ");
                    sbHtmlTable.AppendLine(" <tbody> ");
                }

                try
                {
                    // Group colouring works like this. A row with a non-empty first cell starts a
                    // new group and flips backColor; continuation rows, whose first cell is blank,
                    // take the colour of the current group. Example with group A (3 rows) then
                    // group B (2 rows): A starts white and sets backColor to true, and its two
                    // continuation rows see true and stay white. B sees true, gets grey and resets
                    // the flag to false, and its continuation row sees false and stays grey.
                    for (int rowCounter = 0; rowCounter <= dtMain.Rows.Count - 1; rowCounter++)
                    {
                        if (Convert.ToString(dtMain.Rows[rowCounter][0]).Trim() != "")
                        {
                            if (backColor == false)
                            {
                                sbHtmlTable.AppendLine("<tr style='background-color:#FFFFFF;' >");
                                backColor = true;
                                style = "background-color:#FFFFFF;";
                            }
                            else
                            {
                                sbHtmlTable.AppendLine("<tr style='background-color:#C0C0C0;' >");
                                backColor = false;
                                style = "background-color:#C0C0C0;";
                            }
                            colorchange++;
                        }
                        else
                        {
                            if (backColor == false)
                            {
                                sbHtmlTable.AppendLine("<tr style='background-color:#C0C0C0;' >");
                                style = "background-color:#C0C0C0;";
                            }
                            else
                            {
                                sbHtmlTable.AppendLine("<tr style='background-color:#FFFFFF;' >");
                                style = "background-color:#FFFFFF;";
                            }
                        }

                        // Continuation rows have empty label values, so the &nbsp prefix keeps
                        // these cells from rendering completely empty.
                        if (Convert.ToString(dtMain.Rows[rowCounter][0]).Trim() == "")
                        {
                            sbHtmlTable.AppendLine("<td style='" + style + " border-left: 0.5px solid #D8D8D8; border-right: 0.5px solid #D8D8D8;'> &nbsp" + Convert.ToString(dtMain.Rows[rowCounter][0]) + "</td>");
                            sbHtmlTable.AppendLine("<td style='" + style + "border-left: 0.5px solid #D8D8D8; border-right: 0.5px solid #D8D8D8;'> &nbsp" + Convert.ToString(dtMain.Rows[rowCounter][1]) + "</td>");
                            sbHtmlTable.AppendLine("<td style='" + style + "border-left: 0.5px solid #D8D8D8; border-right: 0.5px solid #D8D8D8;'> &nbsp" + Convert.ToString(dtMain.Rows[rowCounter][2]) + "</td>");
                        }
                        else
                        {
                            sbHtmlTable.AppendLine("<td style='" + style + "border-left: 0.5px solid #D8D8D8; border-right: 0.5px solid #D8D8D8;'>" + Convert.ToString(dtMain.Rows[rowCounter][0]) + "</td>");
                            sbHtmlTable.AppendLine("<td style='" + style + "border-left: 0.5px solid #D8D8D8; border-right: 0.5px solid #D8D8D8;'>" + Convert.ToString(dtMain.Rows[rowCounter][1]) + "</td>");
                            sbHtmlTable.AppendLine("<td style='" + style + "border-left: 0.5px solid #D8D8D8; border-right: 0.5px solid #D8D8D8;'>" + Convert.ToString(dtMain.Rows[rowCounter][2]) + "</td>");

                        }
                        // Column 3 (strike) is written only for DCD, matching the optional header
                        // cell. Columns 4-6 hold the pair's 1W, 2W and 1M values.
                        if (!string.IsNullOrEmpty(OCommonVariables.OProgramRequestParamter.Misc1) &&
                            !string.IsNullOrWhiteSpace(OCommonVariables.OProgramRequestParamter.Misc1) &&
                            OCommonVariables.OProgramRequestParamter.Misc1.ToUpper().Trim() == "DCD")
                            sbHtmlTable.AppendLine("<td style='" + style + "border: 0.5px solid #D8D8D8;'>" + Convert.ToString(dtMain.Rows[rowCounter][3]) + "</td>");
                        sbHtmlTable.AppendLine("<td style='" + style + "border: 0.5px solid #D8D8D8;'>" + Convert.ToString(dtMain.Rows[rowCounter][4]) + "</td>");
                        sbHtmlTable.AppendLine("<td style='" + style + "border: 0.5px solid #D8D8D8;'>" + Convert.ToString(dtMain.Rows[rowCounter][5]) + "</td>");
                        sbHtmlTable.AppendLine("<td style='" + style + "border: 0.5px solid #D8D8D8;'>" + Convert.ToString(dtMain.Rows[rowCounter][6]) + "</td>");
                        // Reverse-pair label cells 7-9 are chosen with the same first-column test.
                        // On continuation rows InsertRowsInDatatable left them as empty strings.
                        if (Convert.ToString(dtMain.Rows[rowCounter][0]).Trim() != "")
                        {
                            sbHtmlTable.AppendLine("<td style='" + style + "border-left: 0.5px solid #D8D8D8; border-right: 0.5px solid #D8D8D8;'> &nbsp" + Convert.ToString(dtMain.Rows[rowCounter][7]) + "</td>");
                            sbHtmlTable.AppendLine("<td style='" + style + "border-left: 0.5px solid #D8D8D8; border-right: 0.5px solid #D8D8D8;'> &nbsp" + Convert.ToString(dtMain.Rows[rowCounter][8]) + "</td>");
                            sbHtmlTable.AppendLine("<td style='" + style + "border-left: 0.5px solid #D8D8D8; border-right: 0.5px solid #D8D8D8;'> &nbsp" + Convert.ToString(dtMain.Rows[rowCounter][9]) + "</td>");
                        }
                        else
                        {
                            sbHtmlTable.AppendLine("<td style='" + style + "border-left: 0.5px solid #D8D8D8; border-right: 0.5px solid #D8D8D8;'>" + Convert.ToString(dtMain.Rows[rowCounter][7]) + "</td>");
                            sbHtmlTable.AppendLine("<td style='" + style + "border-left: 0.5px solid #D8D8D8; border-right: 0.5px solid #D8D8D8;'>" + Convert.ToString(dtMain.Rows[rowCounter][8]) + "</td>");
                            sbHtmlTable.AppendLine("<td style='" + style + "border-left: 0.5px solid #D8D8D8; border-right: 0.5px solid #D8D8D8;'>" + Convert.ToString(dtMain.Rows[rowCounter][9]) + "</td>");

                        }
                        // The reverse strike (column 10) is written only for DCD, followed by the
                        // reverse tenors in columns 11-13. Rows with no matching reverse row hold
                        // DBNull there, which Convert.ToString renders as an empty string.
                        if (!string.IsNullOrEmpty(OCommonVariables.OProgramRequestParamter.Misc1) &&
        !string.IsNullOrWhiteSpace(OCommonVariables.OProgramRequestParamter.Misc1) &&
        OCommonVariables.OProgramRequestParamter.Misc1.ToUpper().Trim() == "DCD")
                            sbHtmlTable.AppendLine("<td style='" + style + "border: 0.5px solid #D8D8D8;'>" + Convert.ToString(dtMain.Rows[rowCounter][10]) + "</td>");
                        sbHtmlTable.AppendLine("<td style='" + style + "border: 0.5px solid #D8D8D8;'>" + Convert.ToString(dtMain.Rows[rowCounter][11]) + "</td>");
                        sbHtmlTable.AppendLine("<td style='" + style + "border: 0.5px solid #D8D8D8;'>" + Convert.ToString(dtMain.Rows[rowCounter][12]) + "</td>");
                        sbHtmlTable.AppendLine("<td style='" + style + "border: 0.5px solid #D8D8D8;'>" + Convert.ToString(dtMain.Rows[rowCounter][13]) + "</td>");
                        sbHtmlTable.AppendLine("</tr>");

                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                #endregion

                // Closes the body, table and wrapper, then appends a page-break paragraph so
                // whatever follows the matrix starts on a new page.
                sbHtmlTable.AppendLine(" </tbody> ");
                sbHtmlTable.AppendLine(" </table> ");
                sbHtmlTable.AppendLine(" </div>");
                sbHtmlTable.AppendLine(" </div> ");
                sbHtmlTable.AppendLine("<p style='page-break-after:always;'></p> ");
                return sbHtmlTable.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ODatabase = null;
                dtMain = null;
                sbHtmlTable = null;
            }
        }

        /// <summary>
        /// Returns the size of each pair group as a string; a group is a row with a non-empty first
        /// cell plus the blank-first-cell rows after it. Trace for first cells A, '', '', B, '':
        /// rows 1 and 2 raise the count to 3, B records "3" and resets to 1, and the last row
        /// raises it to 2. The last row is blank, so "2" is appended, giving ["3","2"]. A final
        /// group of a single row adds nothing. An empty table makes the after-loop check read row
        /// 0, which throws, so the method returns null.
        /// </summary>
        private List<string> getColumnSpanForMerging(DataTable tableData)
        {
            string unit;
            int unitOccurance = 1;
            List<string> mergeCols = new List<string>();
            try
            {
                int rowCounter;
                // The counter is declared outside the loop so the check after it can use
                // rowCounter - 1, the index of the last row.
                for (rowCounter = 1; rowCounter <= tableData.Rows.Count - 1; rowCounter++)
                {
                    unit = Convert.ToString(tableData.Rows[rowCounter][0]);
                    if (Convert.ToString(tableData.Rows[rowCounter][0]) == "")
                    {
                        unitOccurance += 1;
                    }
                    else
                    {
                        mergeCols.Add(Convert.ToString(unitOccurance));
                        unitOccurance = 1;
                    }
                }
                if (Convert.ToString(tableData.Rows[rowCounter - 1][0]) == "")
                {
                    mergeCols.Add(Convert.ToString(unitOccurance));
                }
                return mergeCols;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// For each pair in the first column of Tables[2], selects that pair's rows and its reverse
        /// pair's rows from Tables[1] by BS_PAIR and appends them side by side. A pair is skipped
        /// once its opposite direction already has rows. Example, assuming the first two source
        /// columns hold the two currencies: "USD - HKD" is added first. For "HKD - USD",
        /// checktoInsert is asked about "USD - HKD", finds a row with Deposit_Ccy USD and
        /// Alternate_Ccy HKD, and nothing is added. Returns the table it filled.
        /// </summary>
        public DataTable getRowsForIndicativePricesTable(ref DataSet pairDetails, ref DataTable tableData)
        {
            DataRow[] pairrows, crosspairrows;
            string reversepair = string.Empty;
            try
            {
                foreach (DataRow drCurrentRow in pairDetails.Tables[2].Rows)
                {
                    // The filter text is built by concatenation, so the pair string must match
                    // BS_PAIR exactly, spaces included.
                    pairrows = pairDetails.Tables[1].Select("BS_PAIR='" + Convert.ToString(drCurrentRow[0]) + "'");
                    reversepair = getreversepair(Convert.ToString(drCurrentRow[0]));
                    crosspairrows = pairDetails.Tables[1].Select("BS_PAIR='" + reversepair + "'");
                    if (checktoInsert(ref tableData, reversepair))
                    {

                        InsertRowsInDatatable(pairrows, crosspairrows, ref tableData);
                    }
                }
                return tableData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Swaps the two sides of a dash-separated pair and normalises the spacing to " - ", so
        /// "USD-HKD" becomes "HKD - USD". With no dash it returns the trimmed input. With more than
        /// one dash only the first two parts are used, so "A-B-C" becomes "B - A".
        /// </summary>
        public string getreversepair(string pair)
        {
            try
            {
                string[] arrpair = pair.Split('-');
                if (arrpair.Length > 1)
                {
                    return arrpair[1].Trim().ToString() + " - " + arrpair[0].Trim().ToString();
                }
                else
                {
                    return arrpair[0].Trim().ToString();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true when no row of tempdt has Deposit_Ccy equal to the pair's first part and
        /// Alternate_Ccy equal to its second, and false when such a row exists. A pair without a
        /// dash returns false, so that pair is never added to the matrix. The caller passes the
        /// reversed pair, which makes this a test of whether the opposite direction is already in
        /// the table.
        /// </summary>
        public bool checktoInsert(ref DataTable tempdt, string pair)
        {
            try
            {
                string[] arrpair = pair.Split('-');
                DataRow[] foundrowsreverse;
                if (arrpair.Length > 1)
                {

                    foundrowsreverse = tempdt.Select("deposit_ccy='" + arrpair[0].Trim() + "' and alternate_ccy='" + arrpair[1].Trim() + "'");
                    if (foundrowsreverse.Length == 0)
                    {
                        foundrowsreverse = tempdt.Select("deposit_ccy_reverse='" + arrpair[1].Trim() + "' and alternate_ccy_reverse='" + arrpair[0].Trim() + "'");
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    foundrowsreverse = tempdt.Select("");
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Appends one row per price row of the pair and lines up the reverse pair's rows beside
        /// them by index. Only a group's first row carries the labels and spot (source columns
        /// 0-2). Later rows get empty strings there, which is how the rendering loop and
        /// getColumnSpanForMerging recognise continuation rows. With 3 pair rows and 2 reverse
        /// rows, the third row's right half stays DBNull. Reverse rows beyond the pair's row count
        /// are not added. An empty pairRows adds nothing.
        /// </summary>
        public void InsertRowsInDatatable(DataRow[] pairRows, DataRow[] crossPairRows, ref DataTable tableData)
        {
            try
            {
                #region
                DataRow newrow;
                for (int i = 0; i <= pairRows.Length - 1; i++)
                {
                    newrow = tableData.NewRow();
                    if (i == 0)
                    {
                        newrow[0] = pairRows[i][0];
                        newrow[1] = pairRows[i][1];
                        newrow[2] = pairRows[i][2];
                    }
                    else
                    {
                        newrow[0] = "";
                        newrow[1] = "";
                        newrow[2] = "";
                    }
                    // Source column 4 is not copied: source columns 3, 5, 6 and 7 become strike,
                    // 1W, 2W and 1M. The reverse half below maps its columns the same way.
                    newrow[3] = pairRows[i][3];
                    newrow[4] = pairRows[i][5];
                    newrow[5] = pairRows[i][6];
                    newrow[6] = pairRows[i][7];
                    if (crossPairRows.Length != 0 && crossPairRows.Length > i)
                    {
                        if (i == 0)
                        {
                            newrow[7] = crossPairRows[i][0];
                            newrow[8] = crossPairRows[i][1];
                            newrow[9] = crossPairRows[i][2];
                        }
                        else
                        {
                            newrow[7] = "";
                            newrow[8] = "";
                            newrow[9] = "";
                        }
                        newrow[10] = crossPairRows[i][3];
                        newrow[11] = crossPairRows[i][5];
                        newrow[12] = crossPairRows[i][6];
                        newrow[13] = crossPairRows[i][7];
                    }
                    tableData.Rows.Add(newrow);
                    newrow = null;
                }

                #endregion

            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// Defines the matrix schema: seven columns for the pair and the same seven with a _Reverse
        /// suffix. Columns added by name only are string-typed. checktoInsert filters on the first
        /// two columns and the rendering loop reads all fourteen by position, so reordering them
        /// breaks both.
        /// </summary>
        public DataTable getColumnForIndicativePriceTable()
        {
            try
            {
                DataTable tempdt = new DataTable();
                tempdt.Columns.Add("Deposit_Ccy");
                tempdt.Columns.Add("Alternate_Ccy");
                tempdt.Columns.Add("BS_Spot");
                tempdt.Columns.Add("BS_Strike");
                tempdt.Columns.Add("1W");
                tempdt.Columns.Add("2W");
                tempdt.Columns.Add("1M");
                tempdt.Columns.Add("Deposit_Ccy_Reverse");
                tempdt.Columns.Add("Alternate_Ccy_Reverse");
                tempdt.Columns.Add("BS_Spot_Reverse");
                tempdt.Columns.Add("BS_Strike_Reverse");
                tempdt.Columns.Add("1W_Reverse");
                tempdt.Columns.Add("2W_Reverse");
                tempdt.Columns.Add("1M_Reverse");
                return tempdt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion All-Indicative-Prices-Table

        #region Simulation bookmark changes

        /// <summary>
        /// Loads the assembly whose path is stored under DocGen/SimulationDllPath in the INI file
        /// and creates its Simulation class through a parameterless constructor. It then calls
        /// SimulationDs and returns the table named strTableName from the DataSet that comes back.
        /// A table name not present in that set yields null, not an exception, and
        /// GetHtmlTableString then reports it as no data. Any failure is logged together with
        /// CallingFrom and rethrown.
        /// </summary>
        internal DataTable GetSimulationTable(string CallingFrom, string Message, string strTableName)
        {
            string assemblyPath = string.Empty; //Path of simulation assembly 
            DataTable SimulationRedult = null;
            DataSet ODataSet = null;
            try
            {
                OLogMessages.DebugLog("Start : GetSimulationTable");
                assemblyPath = ""; assemblyPath = PELRORIO_INI_READER.Instance().Read("DocGen", "SimulationDllPath", "");
                // The resolved path is logged before loading, so a wrong INI value shows up in the
                // debug log.
                OLogMessages.DebugLog("Simulation Assembly/dll path : " + assemblyPath);
                OLogMessages.DebugLog("Loading Methods from assembly");
                System.Reflection.Assembly sAssembly = Assembly.LoadFrom(assemblyPath);
                if (sAssembly == null)
                {
                    throw new Exception("Assembly method object is nothig");
                }
                OLogMessages.DebugLog("Loaded Methods from assembly");
                System.Type ClientSideClass = sAssembly.GetType("PelroRio.Services.DocGen.BookMark.DCD_Simulation.Simulation");
                // GetType returns null for an unknown type name, and CreateInstance then throws.
                // That exception reaches the catch below and is logged.
                object ClientSideObj = Activator.CreateInstance(ClientSideClass);
                System.Reflection.MethodInfo GetSimulation = ClientSideClass.GetMethod("SimulationDs");
                if (GetSimulation == null)
                {
                    throw new Exception("SimulationDs is nothig");
                }
                OLogMessages.DebugLog("Start : Assigning passing parameters");
                object[] param = new object[6];
                // Invoke passes this array positionally, so it must match the SimulationDs
                // signature exactly. The primary transaction number goes in both the first and
                // third slots, and the home entity id is passed as a string.
                param[0] = OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber;
                param[1] = OCommonVariables.ODealLevelParameter.BookMarkName;
                param[2] = OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber;
                param[3] = OCommonVariables.OProgramRequestParamter.TransactionEventCode;
                param[4] = OCommonVariables.OProgramRequestParamter.TransactionType;
                param[5] = OCommonVariables.OProgramRequestParamter.HomeEntityId.ToString();
                OLogMessages.DebugLog("End : Assigning passing parameters");
                OLogMessages.DebugLog("Start : SimulationDs.Invoke");
                object ResultDs = GetSimulation.Invoke(ClientSideObj, param);
                OLogMessages.DebugLog("End : SimulationDs.Invoke");
                OLogMessages.DebugLog("End : GetSimulationTable");
                ODataSet = new DataSet();
                // The cast assumes SimulationDs returns a DataSet; any other type throws
                // InvalidCastException here.
                ODataSet = (DataSet)ResultDs;
                SimulationRedult = ODataSet.Tables[strTableName];
                return SimulationRedult;
            }
            catch (Exception ex)
            {
                OLogMessages.ErrorLog("Error while geting datatble of " + CallingFrom + " :" + ex.ToString(), ex);
                throw ex;
            }
            finally
            {
                assemblyPath = string.Empty;
            }
        }

        /// <summary>
        /// Runs the premium assembly's GenerateWhatIfAutomaticScenario for the current transaction;
        /// GetHtmlTableString calls it before querying a RUNTIMEWHATIF bookmark's stored procedure.
        /// The transaction id comes from GetNoteMasterId for DEAL and from PrimaryTransactionNumber
        /// for PRODUCT and ORDER, where it must parse as an Int32. For any other type it is 0. The
        /// call must return the string TRUE, compared trimmed and case-insensitively. Any other
        /// result, or any error, is thrown as a new Exception carrying the cause's full text.
        /// </summary>
        internal void CallRunTimeWhatIfService()
        {
            // Single-element array passed as the fifteenth argument of the what-if call.
            string[] instance = new string[1]; instance[0] = "";
            string result = "";
            int TransactionId = 0;
            string assemblyPath = string.Empty; //Path of premium assembly

            try
            {
                if (OCommonVariables.OProgramRequestParamter.TransactionType == "DEAL")
                {
                    Database ODB = new Database(OLogMessages, OCommonVariables);
                    TransactionId = ODB.GetNoteMasterId();
                }
                else if (OCommonVariables.OProgramRequestParamter.TransactionType == "PRODUCT" ||OCommonVariables.OProgramRequestParamter.TransactionType == "ORDER")
                {
                    TransactionId = Convert.ToInt32(OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber);
                }
                else
                {
                    TransactionId = 0;
                }
                assemblyPath = "";
                // Path of the premium calculation assembly, read from the DocGen section of the
                // INI file. An empty value makes LoadFrom throw, and the catch below wraps that
                // error.
                assemblyPath = PELRORIO_INI_READER.Instance().Read("DocGen", "PremiumCalculationsDllPath", "");
                OLogMessages.DebugLog("PremiumCalculations Assembly/dll path : " + assemblyPath);
                OLogMessages.DebugLog("Loading Methods from assembly");
                System.Reflection.Assembly sAssembly = Assembly.LoadFrom(assemblyPath);
                if (sAssembly == null)
                {
                    throw new Exception("Assembly method object is nothig");
                }
                OLogMessages.DebugLog("Loaded Methods from assembly");
                // The type and method are looked up by their full names. If either is not found,
                // GetType or GetMethod returns null and the call fails before anything is invoked.
                System.Type ClientSideClass = sAssembly.GetType("PelroRio.Service.PremiumCalculations.PremiumCalculations");
                object ClientSideObj = Activator.CreateInstance(ClientSideClass);
                System.Reflection.MethodInfo whatIfService = ClientSideClass.GetMethod("GenerateWhatIfAutomaticScenario");
                if (whatIfService == null)
                {
                    throw new Exception("GenerateWhatIfAutomaticScenario is nothig");
                }
                OLogMessages.DebugLog("Start : Assigning passing parameters");
                // Seventeen positional arguments. The mix of string, int, bool and array values
                // has to stay in exactly these slots to match GenerateWhatIfAutomaticScenario.
                object[] param = new object[17];
                param[0] = Convert.ToString(TransactionId);// prodID
                param[1] = "FIX";
                param[2] = OCommonVariables.ODealLevelParameter.TransactionTemplateCode;
                param[3] = Convert.ToString(OCommonVariables.ODealLevelParameter.TransactionTemplateId);
                param[4] = "";
                param[5] = "False";//IgnoreValDateParam
                param[6] = "1"; // quantity, 
                param[7] = "1"; // nominalUnit,
                param[8] = "";
                // The value date is today, formatted as two-digit day, abbreviated month name and
                // four-digit year using the current culture's month names.
                param[9] = DateTime.Now.ToString("dd-MMM-yyyy"); // valueDate,
                param[10] = "";
                param[11] = 1;
                param[12] = OCommonVariables.OProgramRequestParamter.HomeEntityId;
                param[13] = false;
                param[14] = instance;
                param[15] = true;
                param[16] = OCommonVariables.OProgramRequestParamter.LoginId;
                OLogMessages.DebugLog("End : Assigning passing parameters");
                OLogMessages.DebugLog("Start : whatIfServiceResult.Invoke");
                object whatIfServiceResult = whatIfService.Invoke(ClientSideObj, param);
                OLogMessages.DebugLog("End : whatIfServiceResult.Invoke");
                // A null return would make result.ToUpper throw. Like any other failure in this
                // try block, it ends up in the wrapping exception below.
                result = (string)whatIfServiceResult;
                OLogMessages.DebugLog("GenerateWhatIfAutomaticScenario result : " + result);
                if (result.ToUpper().Trim() != "TRUE")
                {
                    throw new Exception(result.ToString());
                }
            }
            catch (Exception ex)
            {
                // The cause is folded into the message text rather than attached as
                // InnerException, so callers see only this wrapper's type.
                throw new Exception("Error while automatic whatIf ploting : " + ex.ToString());
            }
        }
        #endregion

        #region Global Variables

        /// <summary>
        /// Set by the constructor. Methods log through OLogMessages and read request, deal and
        /// configuration values from OCommonVariables.
        /// </summary>
        LogMessages OLogMessages = null;
        CommonVariables OCommonVariables = null;

        /// <summary>
        /// When InitializeTableFormating finds this flag set to 1, it skips every other formatting
        /// column. The fields then keep whatever an earlier load or these initialisers left in
        /// them.
        /// </summary>
        bool bIsUseDefaultFormating = false;

        /// <summary>
        /// Formatting fields filled from row 0 of a formatting table. The initial values here apply
        /// only until a load overwrites them.
        /// </summary>
        bool tIsTableBorderVisible = false;
        double tTableBorderSize = (double)1;
        string tTableBorderStyle = string.Empty;
        string tTableBorderColor = string.Empty;
        bool tIsRoundedCorner = false;
        double tRoundedCornerRadious = (double)0;
        string tTableBorderOutlineStyle = string.Empty;

        bool tIsColumnHeaderVisible = false;
        string tColumnHeaderBackColor = string.Empty;
        string tColumnHeaderForeColor = string.Empty;
        string tRowBackColor = string.Empty;
        string tRowForeColor = string.Empty;
        bool tIsTableRowColorAlternet = false;
        int tAlternetColumnGroup = 0;
        string tRowAlternetBackColor1 = string.Empty;
        string tRowAlternetBackColor2 = string.Empty;
        string tRowAlternetForeColor1 = string.Empty;
        string tRowAlternetForeColor2 = string.Empty;
        double tFontSize = (double)0;
        string tFontFamily = string.Empty;
        string tFontStyle = string.Empty;
        string tFontWeight = string.Empty;
        string tFontVariant = string.Empty;
        /// <summary>
        /// Per-column lists made by splitting dash-separated strings. They stay null until
        /// formatting is loaded, and GetColumnAlignment and GetColumnWidth throw on null, so
        /// drawing before loading fails.
        /// </summary>
        string[] tColumnAlignment = null;
        string[] tColumnWidth = null;
        double tTableWidth = (double)0;
        double tColumnHeaderFontSize = (double)0;
        string tColumnHeaderFontFamily = string.Empty;
        string tColumnHeaderFontStyle = string.Empty;
        string tColumnHeaderFontWeight = string.Empty;
        string tColumnHeaderFontVariant = string.Empty;
        string tColumnHeaderTextDecoration = string.Empty; //---
        #endregion
        #region Constructor

        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <param name="PLogMessages">Log Message Object</param>
        /// <param name="PCommonVariables">Common Variables Object</param>
        internal DocTable(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            // Only stores the caller's logger and shared context. No formatting or data is loaded
            // here.
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }

        #endregion

        #region Insert Graph At Bookmarks

        /// <summary>
        /// Insert Table At All Bookmark
        /// </summary>
        internal void InsertTableAtBookMark(Aspose.Words.Document ODocument)
        {
            string HtmlContent = string.Empty;
            string HtmlTableString = string.Empty;

            try
            {


                // The two publish events use the fixed price matrix, which depends on the event
                // code. Every other event goes through GetHtmlTableString, which reads the
                // bookmark's formatting and data from the database.
                if (OCommonVariables.OProgramRequestParamter.TransactionEventCode == "PUBLISH_MATRIX" || OCommonVariables.OProgramRequestParamter.TransactionEventCode == "PUBLISH_TERMSHEET")
                {
                    OLogMessages.DebugLog("Start : GetTableForAllIndicativePrices");
                    HtmlContent = GetTableForAllIndicativePrices(OCommonVariables.OProgramRequestParamter.TransactionEventCode);
                    OLogMessages.DebugLog("End : GetTableForAllIndicativePrices");
                }
                else
                {
                    OLogMessages.DebugLog("Start : GetHtmlTableString");
                    HtmlContent = GetHtmlTableString();
                    OLogMessages.DebugLog("End : GetHtmlTableString");
                }


                // HTML templates are edited as text. The temp template file is read, every
                // [BOOKMARKTABLE:<BookMarkName>] marker is replaced, and the file is written back
                // as UTF-8. For a bookmark named PRICES the marker is [BOOKMARKTABLE:PRICES].
                // Content that is blank after trimming removes the marker instead.
                if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTML" || OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTM")
                {
                    HtmlTableString = File.ReadAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
                    if (HtmlContent.Trim() != "")
                    {
                        HtmlTableString = HtmlTableString.Replace("[BOOKMARKTABLE:" + OCommonVariables.ODealLevelParameter.BookMarkName + "]", HtmlContent);
                    }
                    else
                    {
                        HtmlTableString = HtmlTableString.Replace("[BOOKMARKTABLE:" + OCommonVariables.ODealLevelParameter.BookMarkName + "]", "");
                    }

                    File.WriteAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, HtmlTableString, Encoding.UTF8);
                }
                else if (OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod)
                {
                    InsertContentAtBookMark(HtmlContent, OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, OCommonVariables.ODealLevelParameter.BookMarkName);
                }
                else
                {
                    InsertHtmlContentAtBookMarkApose(HtmlContent, OCommonVariables.ODealLevelParameter.BookMarkName, ODocument);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so generation continues without this
                // table. For HTML templates the marker is also stripped so it does not appear in
                // the output.
                OLogMessages.ErrorLog("InsertTableAtBookMark :" + ex.Message.ToString(), ex);
                if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTML" || OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTM")
                {
                    HtmlTableString = string.Empty;
                    HtmlTableString = File.ReadAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
                    HtmlTableString = HtmlTableString.Replace("[BOOKMARKTABLE:" + OCommonVariables.ODealLevelParameter.BookMarkName + "]", "");
                    File.WriteAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, HtmlTableString, Encoding.UTF8);
                }
            }
            finally
            {
                HtmlContent = string.Empty;
                HtmlTableString = string.Empty;
            }

        }

        /// <summary>
        /// Get current bookmarks Table string
        /// </summary>
        /// <returns>String</returns>
        private string GetHtmlTableString()
        {
            // Produces the markup for a generic table bookmark. Formatting is loaded first because
            // both drawing paths read the formatting fields. Data comes from the simulation
            // assembly when BookMarkCode is SIMULATION, and otherwise from the bookmark's stored
            // procedure, preceded by the what-if run for codes starting with RUNTIMEWHATIF. Codes
            // starting with RTMUD return the first cell of the first row as ready-made markup. All
            // other codes are drawn as a transposed table if the bookmark is in
            // LstTransposeTableBookmarks, otherwise as a normal table.
            DataTable DtBookMarkDetails = null;
            Database ODatabase = null;
            try
            {
                OLogMessages.DebugLog("Start : GetDocTableBookMarkFormatting");
                GetDocTableBookMarkFormatting();
                OLogMessages.DebugLog("End : GetDocTableBookMarkFormatting");
                ODatabase = new Database(OLogMessages, OCommonVariables);
                // BookMarkCode is compared trimmed and upper-cased. SIMULATION must match exactly,
                // while the RUNTIMEWHATIF and RTMUD tests below only check the prefix.
                if (OCommonVariables.ODealLevelParameter.BookMarkCode.ToUpper().Trim() == "SIMULATION")
                {
                    OLogMessages.DebugLog("Start : GetDocTableBookMarkFormatting");
                    DtBookMarkDetails = GetSimulationTable("GetHtmlTableString", "Get Simulation table", "SimulationDetails");
                    OLogMessages.DebugLog("Start : GetDocTableBookMarkFormatting");
                }
                else
                {
                    if (OCommonVariables.ODealLevelParameter.BookMarkCode.ToUpper().Trim().StartsWith("RUNTIMEWHATIF"))
                    {
                        OLogMessages.DebugLog("Start : RuntTimeWhatIf Analysis table peparation. Calling AutomaticWahatIf method via relaction.");
                        CallRunTimeWhatIfService();
                        OLogMessages.DebugLog("End : RuntTimeWhatIf Analysis table peparation. Calling AutomaticWahatIf method via relaction.");
                    }
                    OLogMessages.DebugLog("Start : BOOKMARK : GetStoredProcedureDataFromDataBase");
                    DtBookMarkDetails = ODatabase.GetStoredProcedureDataFromDataBase(OCommonVariables.ODealLevelParameter.BookMarkSpName);
                    OLogMessages.DebugLog("End : BOOKMARK : GetStoredProcedureDataFromDataBase");
                }
                if (OCommonVariables.ODealLevelParameter.BookMarkCode.ToUpper().Trim().StartsWith("RTMUD"))
                {


                    // A zero-row result throws, so InsertTableAtBookMark's catch logs it and
                    // leaves the bookmark without a table.
                    if (DtBookMarkDetails.Rows.Count > 0)
                    {
                        return DtBookMarkDetails.Rows[0][0].ToString();
                    }

                    throw new Exception("No multiunderlying table retun by stored proc");
                }
                else
                {
                    // With IfZiroRowsTableHeaderVisibleYN set, a table with zero rows is still
                    // drawn, header only. Without it, zero rows count as no data. A null table
                    // throws either way.
                    if (OCommonVariables.OConfigDataList.IfZiroRowsTableHeaderVisibleYN)
                    {
                        if (DtBookMarkDetails != null)
                        {
                            // The bookmark name is matched trimmed and upper-cased against the
                            // static list of transposed bookmarks.
                            if (StaticMember.LstTransposeTableBookmarks.Contains(OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper().Trim()))
                            {
                                return DrawTransposeHtmlTable(DtBookMarkDetails);
                            }
                            else
                            {
                                return DrawNormalHtmlTable(DtBookMarkDetails);
                            }
                        }
                        else
                        {
                            throw new Exception("Stored Predure : " + OCommonVariables.ODealLevelParameter.BookMarkSpName + " : No data found to generate or  draw table.");
                        }
                    }
                    else
                    {
                        if (DtBookMarkDetails != null && DtBookMarkDetails.Rows.Count > 0)
                        {
                            if (StaticMember.LstTransposeTableBookmarks.Contains(OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper().Trim()))
                            {
                                return DrawTransposeHtmlTable(DtBookMarkDetails);
                            }
                            else
                            {
                                return DrawNormalHtmlTable(DtBookMarkDetails);
                            }
                        }
                        else
                        {
                            throw new Exception("Stored Predure : " + OCommonVariables.ODealLevelParameter.BookMarkSpName + " : No data found to generate or  draw table.");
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
                ODatabase = null;

                // The fetched table is disposed only after the markup string has been built from
                // it.
                if (DtBookMarkDetails != null) { DtBookMarkDetails.Dispose(); DtBookMarkDetails = null; }
            }
        }
        /// <summary>
        /// Serialises the table, with any child tables, to XML in a memory stream and reads it back
        /// as a string. The stream is rewound first because WriteXml leaves its position at the
        /// end.
        /// </summary>
        public string ConvertDatatableToXML(DataTable dt)
        {
            MemoryStream str = new MemoryStream();
            dt.WriteXml(str, true);
            str.Seek(0, SeekOrigin.Begin);
            StreamReader sr = new StreamReader(str);
            string xmlstr;
            xmlstr = sr.ReadToEnd();
            return (xmlstr);
        }
        /// <summary>
        /// Table formating for all bookmarks
        /// </summary>
        private void GetDocTableBookMarkFormatting()
        {
            // Loads the default bookmark formatting and then the user-defined formatting into the
            // same fields. A user row therefore overrides the defaults unless its
            // bIsUseDefaultFormating is 1, in which case the values from the default pass stay.
            // Both tables go through InitializeTableFormating, which disposes the table it
            // receives.
            DataTable FormatingTable = null;
            Database ODatabase = null;
            try
            {
                ODatabase = new Database(OLogMessages, OCommonVariables);
                FormatingTable = new DataTable("DefaultFormatting");
                FormatingTable = ODatabase.GetBooKmarkDefaultFormatting();
                InitializeTableFormating(FormatingTable);

                FormatingTable = new DataTable("UserDefinedFormatting");
                FormatingTable = ODatabase.GetBooKmarkUserDefinedFormatting();
                InitializeTableFormating(FormatingTable);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ODatabase = null;
                if (FormatingTable != null) { FormatingTable.Dispose(); FormatingTable = null; }
            }
        }

        /// <summary>
        /// Init Table formating
        /// </summary>
        /// <param name="FormatingTable">Formating table</param>
        private void InitializeTableFormating(DataTable FormatingTable)
        {
            try
            {
                // The flag column is optional, and when present only the value 1 counts as true.
                // Every read below uses row 0, so a formatting table with no rows throws either
                // here or at the first field read.
                if (FormatingTable.Columns.Contains("bIsUseDefaultFormating"))
                    bIsUseDefaultFormating = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["bIsUseDefaultFormating"]) == 1 ? 1 : 0);
                else
                    bIsUseDefaultFormating = false;
                if (!bIsUseDefaultFormating)
                {
                    // Boolean columns follow the same rule: the value is converted to an integer
                    // and only 1 becomes true, so 2 or -1 read as false.
                    tIsTableBorderVisible = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["tIsTableBorderVisible"]) == 1 ? 1 : 0); //--
                    tTableBorderSize = Convert.ToDouble(FormatingTable.Rows[0]["tTableBorderSize"]);
                    tTableBorderStyle = Convert.ToString(FormatingTable.Rows[0]["tTableBorderStyle"]);
                    tTableBorderColor = Convert.ToString(FormatingTable.Rows[0]["tTableBorderColor"]);
                    tIsRoundedCorner = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["tIsRoundedCorner"]) == 1 ? 1 : 0);
                    // The radius passes through Convert.ToInt32 before it is stored in a double,
                    // so it is always held as a whole number.
                    tRoundedCornerRadious = Convert.ToInt32(FormatingTable.Rows[0]["tRoundedCornerRadious"]);
                    tTableBorderOutlineStyle = Convert.ToString(FormatingTable.Rows[0]["tTableBorderOutlineStyle"]);

                    tIsColumnHeaderVisible = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["tIsColumnHeaderVisible"]) == 1 ? 1 : 0); //--
                    tColumnHeaderBackColor = Convert.ToString(FormatingTable.Rows[0]["tColumnHeaderBackColor"]);
                    tColumnHeaderForeColor = Convert.ToString(FormatingTable.Rows[0]["tColumnHeaderForeColor"]);
                    tRowBackColor = Convert.ToString(FormatingTable.Rows[0]["tRowBackColor"]);
                    tRowForeColor = Convert.ToString(FormatingTable.Rows[0]["tRowForeColor"]);
                    tIsTableRowColorAlternet = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["tIsTableRowColorAlternet"]) == 1 ? 1 : 0); //--
                    tAlternetColumnGroup = Convert.ToInt32(FormatingTable.Rows[0]["tAlternetColumnGroup"]);
                    tRowAlternetBackColor1 = Convert.ToString(FormatingTable.Rows[0]["tRowAlternetBackColor1"]);
                    tRowAlternetBackColor2 = Convert.ToString(FormatingTable.Rows[0]["tRowAlternetBackColor2"]);
                    tRowAlternetForeColor1 = Convert.ToString(FormatingTable.Rows[0]["tRowAlternetForeColor1"]);
                    tRowAlternetForeColor2 = Convert.ToString(FormatingTable.Rows[0]["tRowAlternetForeColor2"]);

                    tFontSize = Convert.ToDouble(FormatingTable.Rows[0]["tFontSize"]);
                    // The database column names differ from the field names. Font family comes
                    // from tFontType, and the header font settings come from
                    // tColumnHeadetFontType, tColumnHeadetFontStyle and tColumnHeadetFontWeight.
                    tFontFamily = Convert.ToString(FormatingTable.Rows[0]["tFontType"]);
                    tFontStyle = Convert.ToString(FormatingTable.Rows[0]["tFontStyle"]);
                    tFontWeight = Convert.ToString(FormatingTable.Rows[0]["tFontWeight"]);
                    tFontVariant = Convert.ToString(FormatingTable.Rows[0]["tFontVariant"]);

                    // Alignment and width strings are split on dashes, one entry per column in
                    // column order. "L-C-R" and "120-80-80" each give three entries.
                    tColumnAlignment = Convert.ToString(FormatingTable.Rows[0]["tColumnAlignment"]).Split('-');
                    tColumnWidth = Convert.ToString(FormatingTable.Rows[0]["tColumnWidth"]).Split('-');
                    tTableWidth = Convert.ToDouble(FormatingTable.Rows[0]["tTableWidth"]);

                    tColumnHeaderFontSize = Convert.ToDouble(FormatingTable.Rows[0]["tColumnHeaderFontSize"]);
                    tColumnHeaderFontFamily = Convert.ToString(FormatingTable.Rows[0]["tColumnHeadetFontType"]); //--
                    tColumnHeaderFontStyle = Convert.ToString(FormatingTable.Rows[0]["tColumnHeadetFontStyle"]); //--
                    tColumnHeaderFontWeight = Convert.ToString(FormatingTable.Rows[0]["tColumnHeadetFontWeight"]); //--
                    tColumnHeaderFontVariant = Convert.ToString(FormatingTable.Rows[0]["tColumnHeaderFontVariant"]);
                    tColumnHeaderTextDecoration = Convert.ToString(FormatingTable.Rows[0]["tColumnHeaderTextDecoration"]);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Disposes the table it was given, so callers cannot use that table afterwards.
                FormatingTable.Dispose();
                FormatingTable = null;
            }
        }

        /// <summary>
        /// Draw Html Table
        /// </summary>
        /// <param name="DtTransactionDetails">Input Data Table</param>
        /// <returns>String</returns>
        private string DrawNormalHtmlTable(DataTable DtTransactionDetails, List<string> LstEvents = null)
        {
            // Renders a table from the loaded formatting fields. Inline CSS strings are assembled
            // first for the table, header row, header cells, data rows and data cells, and then
            // the rows are written with those styles. DrawTransposeHtmlTable also calls this
            // method for transposed chunks of highlight-listed bookmarks, which is when the
            // first-column highlighting below applies.
            StringBuilder sbHtmlTable;
            List<string> LstAlignment, LstWidth;
            string TableStyle = string.Empty;
            string HeaderRowStyle = string.Empty;
            string HeaderStyle = string.Empty;
            string DataRowStyle = string.Empty;
            string DataStyle = string.Empty;
            string style = string.Empty;
            string BackColor = string.Empty;
            int rowCount = 1;
            try
            {
                LstAlignment = new List<string>();
                LstWidth = new List<string>();

                // Both lists are indexed by column number below. Codes other than L, C or R are
                // dropped, which shifts later alignments. "L-X-R" gives [Left, Right], so column 1
                // is right-aligned and column 2 has no entry and throws
                // ArgumentOutOfRangeException. A table with more columns than listed widths throws
                // the same way.
                GetColumnAlignment(tColumnAlignment, ref LstAlignment);
                GetColumnWidth(tColumnWidth, ref LstWidth);

                #region Main Table Style
                TableStyle = "";
                if (tIsTableBorderVisible)                          //---
                {
                    // The border is in pixels when the output extension is HTML or the source
                    // template extension is HTM. Otherwise it is an em value built by string
                    // concatenation, so size 1 gives "0.01em" and size 5 gives "0.05em".
                    if (OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension.ToUpper().Trim() == "HTML" || OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTM") //---
                        TableStyle = TableStyle + " border:" + tTableBorderSize.ToString() + "px " + tTableBorderStyle + " " + tTableBorderColor + "  ;";//---
                    else
                        TableStyle = TableStyle + " border: 0.0" + tTableBorderSize.ToString() + "em " + tTableBorderStyle + " " + tTableBorderColor + "  ;";//---
                    // Rounded corners are repeated with vendor-prefixed properties so rendering
                    // engines that only know the prefixed names apply them too.
                    if (tIsRoundedCorner)                                   //---
                    {
                        TableStyle = TableStyle + " border-radius: " + tRoundedCornerRadious.ToString() + "px;";//---
                        TableStyle = TableStyle + " -moz-border-radius:" + tRoundedCornerRadious.ToString() + "px;";//---
                        TableStyle = TableStyle + " -webkit-border-radius:" + tRoundedCornerRadious.ToString() + "px;";//---
                        TableStyle = TableStyle + " -khtml-border-radius:" + tRoundedCornerRadious.ToString() + ";";//--
                    }
                }
                else                                                    //---
                {
                    TableStyle += " border: none  ;";                   //---
                }
                // Collapsed borders avoid doubled lines between cells. The fixed layout makes
                // column widths come from the first row's cell widths rather than from cell
                // content.
                TableStyle += " border-collapse:collapse  ;";//---
                TableStyle += " cellspacing:0px  ;";//---
                TableStyle += " -fs-table-paginate: paginate; ";
                TableStyle += " table-layout: fixed;";
                #endregion

                #region Header Row Style
                HeaderRowStyle = "";
                // table-header-group makes renderers that support it repeat the header row at the
                // top of each printed page.
                HeaderRowStyle += " display: table-header-group;";
                #endregion

                #region "Header Style "
                HeaderStyle = "";
                HeaderStyle = HeaderStyle ?? "";
                #endregion

                #region "Header Cell Style "
                // Header cells get the same border rule as the table; their fonts and colours are
                // appended further down.
                HeaderStyle = "";
                if (tIsTableBorderVisible)                                 //---
                {
                    if (OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension.ToUpper().Trim() == "HTML" || OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTM") //---
                        HeaderStyle = HeaderStyle + " border: " + tTableBorderSize.ToString() + "px  " + tTableBorderStyle + " " + tTableBorderColor + "  ;";//---
                    else
                        HeaderStyle = HeaderStyle + " border: 0.0" + tTableBorderSize.ToString() + "em  " + tTableBorderStyle + " " + tTableBorderColor + "  ;";//---
                }
                else                                                    //---
                {
                    HeaderStyle += " border: none  ;";                  //---
                }
                #endregion

                #region Data Row Style
                DataRowStyle = "";
                if (tIsTableBorderVisible)                                 //---
                {
                    if (OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension.ToUpper().Trim() == "HTML" || OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTM") //---
                        DataRowStyle = DataRowStyle + " border: " + tTableBorderSize.ToString() + "px  " + tTableBorderStyle + " " + tTableBorderColor + "  ;";//---
                    else
                        DataRowStyle = DataRowStyle + " border: 0.0" + tTableBorderSize.ToString() + "em  " + tTableBorderStyle + " " + tTableBorderColor + "  ;";//---
                }
                else                                                    //---
                {
                    DataRowStyle += " border: none  ;";                 //---
                }
                #endregion

                #region "Get Header Style "

                // Header text style comes from the column-header fields. Padding comes from the
                // configuration values, so header and data cells use the same spacing.
                HeaderStyle = HeaderStyle + " font-family: " + tColumnHeaderFontFamily + " ;";    //--
                HeaderStyle += " font-size: " + Convert.ToString(tColumnHeaderFontSize) + "px ; ";  //--
                HeaderStyle += " font-weight:" + tColumnHeaderFontWeight + " ; ";                   //--
                HeaderStyle += " font-style: " + tColumnHeaderFontStyle + " ; ";                    //--
                HeaderStyle += " font-variant: " + tColumnHeaderFontVariant + " ; ";                    //--
                HeaderStyle += " color:" + tColumnHeaderForeColor + " ;";
                HeaderStyle += " background-color: " + tColumnHeaderBackColor + " ;";
                HeaderStyle += " vertical-align:middle ; ";                     //--
                HeaderStyle += " word-wrap:break-word;";                      //--
                HeaderStyle += " vertical-align:middle;";
                HeaderStyle += " padding-left:" + OCommonVariables.OConfigDataList.TablePaddingHorizontalValue + "px;padding-right:" + OCommonVariables.OConfigDataList.TablePaddingHorizontalValue + "px;";
                HeaderStyle += " padding-top:" + OCommonVariables.OConfigDataList.TablePaddingVerticalValue + "px;padding-bottom:" + OCommonVariables.OConfigDataList.TablePaddingVerticalValue + "px;";
                HeaderStyle += " white-space: nowrap;";                 //--


                #endregion "Get Header Style "

                #region "Get Data Style "

                DataStyle = "";

                if (tIsTableBorderVisible)                                 //---
                {
                    if (OCommonVariables.ODealLevelParameter.DocMapOutPutFileExtension.ToUpper().Trim() == "HTML" || OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTM") //---
                        DataStyle = DataStyle + "border:" + tTableBorderSize.ToString() + "px  " + tTableBorderStyle + " " + tTableBorderColor + ";";//---
                    else
                        DataStyle = DataStyle + "border: 0.0" + tTableBorderSize.ToString() + "em  " + tTableBorderStyle + " " + tTableBorderColor + ";";//---
                }
                else                                                    //---
                {
                    DataStyle += " border: none;";
                }
                // Data cells take their font from the body fields (tFontFamily and the rest), not
                // from the column-header ones.
                DataStyle = DataStyle + " font-family: " + tFontFamily + " ;";      //--
                DataStyle += " font-size: " + Convert.ToString(tFontSize) + "px ; ";  //--
                DataStyle += " font-weight:" + tFontWeight + " ; ";     //--
                DataStyle += " font-style: " + tFontStyle + " ; ";      //--
                DataStyle += " font-variant: " + tFontVariant + " ; ";      //--

                // Cells are vertically centred when borders are shown and top-aligned when they
                // are not.
                if (tIsTableBorderVisible)                                 //--
                    DataStyle += " vertical-align:middle ; ";            //--
                else
                    DataStyle += " vertical-align:top ; ";                //--

                DataStyle += " word-wrap:break-word;";                      //--
                DataStyle += " padding-left:" + OCommonVariables.OConfigDataList.TablePaddingHorizontalValue + "px;padding-right:" + OCommonVariables.OConfigDataList.TablePaddingHorizontalValue + "px;";
                DataStyle += " padding-top:" + OCommonVariables.OConfigDataList.TablePaddingVerticalValue + "px;padding-bottom:" + OCommonVariables.OConfigDataList.TablePaddingVerticalValue + "px;";
                DataStyle += " white-space: nowrap;";                       //--
                #endregion "Get Data Style "

                #region Build Html table

                sbHtmlTable = new StringBuilder();
                // A 1x1 result is written as a styled paragraph instead of a one-cell table. The
                // alignment and width lists are then never indexed, so they may be empty.
                if (DtTransactionDetails.Rows.Count == 1 && DtTransactionDetails.Columns.Count == 1 && !OCommonVariables.OConfigDataList.IfOneRowAndOneColumnTableHeaderVisibleYN)
                {
                    sbHtmlTable.AppendLine(" <p style='font-family: " + tFontFamily + " ; font-size: " + tFontSize.ToString() + "px ; color:" + tRowForeColor + " ;'>");
                    sbHtmlTable.AppendLine(DtTransactionDetails.Rows[0][0].ToString());
                    sbHtmlTable.AppendLine(" </p>");
                }
                else
                {
                    sbHtmlTable.AppendLine("");
                    sbHtmlTable.AppendLine("<table style='" + TableStyle + "'>");
                    // Header cells show column names with underscores turned into spaces, so
                    // Trade_Date becomes Trade Date. They are always centred, whatever the
                    // alignment list says.
                    if (tIsColumnHeaderVisible)                                        //--
                    {
                        #region Table Header



                        sbHtmlTable.AppendLine("<thead style='" + HeaderRowStyle + "'>");
                        sbHtmlTable.AppendLine("<tr style='" + DataRowStyle + "'>");
                        for (int rowColumn = 0; rowColumn <= DtTransactionDetails.Columns.Count - 1; rowColumn++)//Header
                        {
                            sbHtmlTable.AppendLine("<th style='" + HeaderStyle + " width:" + LstWidth[rowColumn] + "px  ; text-align:center; vertical-align:middle;'>");
                            //Cells
                            sbHtmlTable.AppendLine(" " + DtTransactionDetails.Columns[rowColumn].ColumnName.ToString().Replace("_", " ") + " "); //--
                            sbHtmlTable.AppendLine("</th>");
                        }
                        sbHtmlTable.AppendLine("</tr>");
                        sbHtmlTable.AppendLine("</thead>");
                        #endregion
                    }

                    #region Table Body
                    sbHtmlTable.AppendLine(" <tbody>");
                    foreach (DataRow DrCurrentRow in DtTransactionDetails.Rows)//Row
                    {
                        sbHtmlTable.AppendLine(" <tr  style='" + DataRowStyle + "'>");
                        for (int colIndex = 0; colIndex <= DtTransactionDetails.Columns.Count - 1; colIndex++)//Cols
                        {
                            // Bookmarks listed for both transposing and first-column highlighting
                            // render column 0 in header colours, because after transposing that
                            // column holds the field labels. If the bookmark is also in
                            // LstTransposeTableBookmarksFirstRowAsHeader, the first row skips
                            // column 0. Each of that row's remaining cells then spans two columns
                            // and takes the alignment of the column before it.
                            if (StaticMember.LstTransposeTableBookmarksHighlightFirstColumn.Contains(OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper()) && StaticMember.LstTransposeTableBookmarks.Contains(OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper().Trim()))
                            {
                                if (colIndex == 0)
                                {
                                    if (rowCount == 1 && StaticMember.LstTransposeTableBookmarksFirstRowAsHeader.Contains(OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper()))
                                    {
                                        continue;
                                    }
                                    sbHtmlTable.AppendLine(" <td style='" + HeaderStyle + " color:" + tColumnHeaderForeColor + " ; background-color: " + tColumnHeaderBackColor + " ;  width:" + LstWidth[colIndex] + "px  ; text-align:" + LstAlignment[colIndex] + "  ;'>");
                                    sbHtmlTable.AppendLine(" " + DrCurrentRow[colIndex].ToString().Trim());
                                    sbHtmlTable.AppendLine(" </td>");

                                }
                                else
                                {
                                    if (rowCount == 1 && StaticMember.LstTransposeTableBookmarksFirstRowAsHeader.Contains(OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper()))
                                    {
                                        sbHtmlTable.AppendLine(" <td colspan=\"2\" style='" + DataStyle + " color:" + tRowForeColor + " ; background-color: " + tRowBackColor + " ;  width:" + LstWidth[colIndex] + "px  ; text-align:" + LstAlignment[colIndex - 1] + "  ;'>");
                                    }
                                    else
                                    {
                                        sbHtmlTable.AppendLine(" <td style='" + DataStyle + " color:" + tRowForeColor + " ; background-color: " + tRowBackColor + " ;  width:" + LstWidth[colIndex] + "px  ; text-align:" + LstAlignment[colIndex] + "  ;'>");

                                    }
                                    sbHtmlTable.AppendLine(" " + DrCurrentRow[colIndex].ToString().Trim());
                                    sbHtmlTable.AppendLine(" </td>");
                                }
                            }
                            else
                            {
                                // Outside the highlight case, only the first data row is special.
                                // When tRowBackColor is exactly "#FFF", that row uses
                                // tRowAlternetBackColor1 and white borders. The test is a plain
                                // string match, so "#FFFFFF" or "#fff" does not trigger it.
                                if (DtTransactionDetails.Rows.IndexOf(DrCurrentRow) == 0 && tRowBackColor == "#FFF")
                                {
                                    sbHtmlTable.AppendLine(" <td style='" + DataStyle + " color:" + tRowForeColor + " ; background-color: " + tRowAlternetBackColor1 + " ;  width:" + LstWidth[colIndex] + "px  ; text-align:" + LstAlignment[colIndex] + "  ; border-color:white;'>");
                                    sbHtmlTable.AppendLine(" " + DrCurrentRow[colIndex].ToString().Trim());
                                    sbHtmlTable.AppendLine(" </td>");
                                }
                                else
                                {
                                    sbHtmlTable.AppendLine(" <td style='" + DataStyle + " color:" + tRowForeColor + " ; background-color: " + tRowBackColor + " ;  width:" + LstWidth[colIndex] + "px  ; text-align:" + LstAlignment[colIndex] + "  ;'>");
                                    sbHtmlTable.AppendLine(" " + DrCurrentRow[colIndex].ToString().Trim());
                                    sbHtmlTable.AppendLine(" </td>");
                                }
                            }

                        }
                        sbHtmlTable.AppendLine(" </tr>");
                        // rowCount starts at 1, so the first-row tests above see 1 on the first
                        // data row.
                        rowCount++;
                    }
                    sbHtmlTable.AppendLine(" </tbody>");
                    #endregion

                    sbHtmlTable.AppendLine(" </table>");
                }
                // The complete markup goes to the detailed debug log, which grows with the table's
                // size.
                OLogMessages.DetailedDebugLog("Bookmark Table :" + sbHtmlTable.ToString());


                return sbHtmlTable.ToString();

                #endregion

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                LstAlignment = null;
                LstWidth = null;
                sbHtmlTable = null;
                TableStyle = string.Empty;
                HeaderRowStyle = string.Empty;
                HeaderStyle = string.Empty;
                DataRowStyle = string.Empty;
                DataStyle = string.Empty;
            }
        }
        private string DrawTransposeHtmlTable(DataTable DtTransactionDetails)
        {
            // Renders wide data as stacked transposed tables. Rows are split into chunks of
            // MultiStockEmailMaxColumnPerTable, and each chunk is transposed so that each source
            // row becomes a column. Each result sits in its own row of an outer table, followed by
            // a spacer row. With 7 source rows and a limit of 3, the chunks hold 3, 3 and 1 rows,
            // giving inner tables of 4, 4 and 2 columns (a label column plus the values).
            List<DataTable> broadTables = null;
            StringBuilder htmlONeShot = null;
            DataTable TransPosed = null;
            try
            {
                broadTables = new List<DataTable>();
                broadTables = SplitTable(DtTransactionDetails, OCommonVariables.OConfigDataList.MultiStockEmailMaxColumnPerTable);
                htmlONeShot = new StringBuilder();
                // Outer borderless, zero-spacing table that stacks the chunks vertically, one
                // chunk per row.
                htmlONeShot.AppendLine("<table  style='border : none;border-collapse: collapse; border-spacing: 0; padding: 0; margin: 0;table-layout: fixed;'>");
                foreach (DataTable DtRebuildTransaction in broadTables)
                {
                    TransPosed = new DataTable("TransPosed");
                    htmlONeShot.AppendLine("<tr>");
                    htmlONeShot.AppendLine("<td>");
                    TransPosed = TransposeDataTable(DtRebuildTransaction);
                    // Highlight-listed bookmarks reuse DrawNormalHtmlTable and the configured
                    // formatting. All others use the fixed multi-stock layout of
                    // GetHtmlFileMultiStock.
                    if (StaticMember.LstTransposeTableBookmarksHighlightFirstColumn.Contains(OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper()))
                    {
                        OLogMessages.DebugLog("Start : DrawTransposeHtmlTable : calling DrawNormalHtmlTable() for first row highlighted first column");
                        htmlONeShot.AppendLine(DrawNormalHtmlTable(TransPosed));
                        OLogMessages.DebugLog("End : DrawTransposeHtmlTable : calling DrawNormalHtmlTable() for first row highlighted first column");
                    }
                    else
                    {
                        OLogMessages.DebugLog("Start : DrawTransposeHtmlTable : calling GetHtmlFileMultiStock() ");
                        htmlONeShot.AppendLine(GetHtmlFileMultiStock(TransPosed, null));
                        OLogMessages.DebugLog("End : GetHtmlFileMultiStock : calling DrawNormalHtmlTable() ");

                    }
                    htmlONeShot.AppendLine("</td>");
                    htmlONeShot.AppendLine("</tr>");
                    // A row holding a non-breaking space follows each chunk to separate the
                    // stacked tables vertically.
                    htmlONeShot.AppendLine("<tr>");
                    htmlONeShot.AppendLine("<td>");
                    htmlONeShot.AppendLine("&nbsp;");
                    htmlONeShot.AppendLine("</td>");
                    htmlONeShot.AppendLine("</tr>");
                }
                htmlONeShot.AppendLine("</table>");
                return htmlONeShot.ToString();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private List<DataTable> SplitTable(DataTable originalTable, int batchSize)
        {
            // Copies rows into empty clones of the source schema. A batch closes every batchSize
            // rows, and a last partial batch closes when the final row is reached. For 7 rows and
            // batchSize 3, batches close at row 3 and row 6 through the modulo test and at row 7
            // through the count test, giving Table_1 to Table_3. Six rows give two tables, and no
            // rows give an empty list. A batchSize of 0 throws DivideByZeroException at the
            // modulo.
            List<DataTable> tables = new List<DataTable>();
            int i = 0;
            int j = 1;
            try
            {
                DataTable clone = originalTable.Clone();
                clone.TableName = "Table_" + j;
                clone.Clear();
                foreach (DataRow row in originalTable.Rows)
                {
                    DataRow newRow = clone.NewRow();
                    // Copying ItemArray gives the clone its own row with the same values, so the
                    // source table is not changed.
                    newRow.ItemArray = row.ItemArray;
                    clone.Rows.Add(newRow);
                    i++;
                    if (i % batchSize == 0)
                    {
                        tables.Add(clone);
                        j++;
                        clone = originalTable.Clone();
                        clone.TableName = "Table_" + j;
                        clone.Clear();
                    }
                    else
                    {
                        if (i == originalTable.Rows.Count)
                        {
                            tables.Add(clone);
                            j++;
                            clone = originalTable.Clone();
                            clone.TableName = "Table_" + j;
                            clone.Clear();
                        }
                    }

                }
                return tables;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private string GetHtmlFileMultiStock(DataTable HtmlTable, DataTable colotTable)
        {
            // Writes a transposed chunk with fixed borders and padding. The first row uses the
            // header colours and font, and later rows use the data ones. Column 0, holding the
            // field labels, is left-aligned and kept on one line, while value columns are
            // right-aligned. A 1x1 table becomes a paragraph whose text colour is the header
            // background colour. The finally block disposes HtmlTable and colotTable, so callers
            // cannot use the tables they passed in afterwards.
            StringBuilder sbHtmlTable = null;
            string style = string.Empty;
            string BackColor = string.Empty;
            List<string> LstAlignment = null;
            List<string> LstWidth = null;
            try
            {
                sbHtmlTable = new StringBuilder();

                LstAlignment = new List<string>();
                LstWidth = new List<string>();

                GetColumnAlignment(tColumnAlignment, ref LstAlignment);
                GetColumnWidth(tColumnWidth, ref LstWidth);

                #region Output HTML

                if (HtmlTable.Rows.Count == 1 && HtmlTable.Columns.Count == 1)
                {
                    sbHtmlTable.AppendLine("<p style=\"font-family: " + tFontFamily + "; font-size: " + tFontSize.ToString() + "; color:" + tColumnHeaderBackColor + ";\">");
                    sbHtmlTable.AppendLine(HtmlTable.Rows[0][0].ToString());
                    sbHtmlTable.AppendLine(" </p>");
                }
                else
                {
                    string HeaderStyle = string.Empty;
                    string DataStyle = string.Empty;
                    #region HeaderStyle

                    // Only colours and fonts come from the formatting fields here. The 1px border
                    // colour and the padding are fixed for this layout.
                    HeaderStyle = "border: 1px solid  #4F5D68 ;padding: 0px 2px 2px 0px; background-color:" + tColumnHeaderBackColor + ";color:" + tColumnHeaderForeColor + ";font-weight: " + tColumnHeaderFontWeight + "; font-family: " + tColumnHeaderFontFamily + " ;font-size: " + tColumnHeaderFontSize.ToString() + "px;";

                    #endregion
                    #region Data Style

                    DataStyle = "border: 1px solid  #4F5D68 ;padding: 0px 2px 2px 0px;background-color: " + tRowBackColor + ";color:" + tRowForeColor + ";  font-weight: " + tFontWeight + ";font-family: " + tFontFamily + " ;font-size: " + tFontSize.ToString() + "px  ; ";

                    #endregion
                    sbHtmlTable.AppendLine("<TABLE ALIGN='LEFT' CLASS='XMLTABLE' style='border-collapse:collapse;padding:0px  ; cellspacing:0px  ; table-layout: fixed'>");

                    sbHtmlTable.AppendLine(" <TBODY>");
                    int rowCount = 0;
                    foreach (DataRow DrCurrentRow in HtmlTable.Rows)//Row
                    {
                        sbHtmlTable.AppendLine("<TR>");
                        for (int colIndex = 0; colIndex <= HtmlTable.Columns.Count - 1; colIndex++)//Cols
                        {
                            // After transposing, row 0 holds the first source column's name and
                            // values, so it is styled as the header row.
                            if (rowCount == 0)
                            {
                                if (colIndex == 0)
                                {
                                    sbHtmlTable.AppendLine("<TD width='200' align='left' nowrap style='white-space: nowrap;padding-right: 20px;" + HeaderStyle + "'> " + DrCurrentRow[colIndex].ToString() + "</TD>");
                                }
                                else
                                {
                                    sbHtmlTable.AppendLine("<TD width='200' align='right' style='" + HeaderStyle + "'> " + DrCurrentRow[colIndex].ToString() + "</TD>");
                                }
                            }
                            else
                            {
                                if (colIndex == 0)
                                {
                                    // A label exactly equal to "Coupon (% p.a.) <br/>", trailing
                                    // space and tag included, is replaced by a wider cell that
                                    // adds a fixed explanatory note under the label. Any other
                                    // spelling gets the plain label cell.
                                    if (DrCurrentRow[colIndex].ToString() == "Coupon (% p.a.) <br/>")
                                    {
                                        sbHtmlTable.AppendLine("<TD width='250' align='left' nowrap style='padding-right: 20px;white-space:nowrap; white-space:nowrap;color:" + tRowForeColor + ";" + DataStyle + "'> Coupon (% p.a.)<br/> <br/>");
                                        sbHtmlTable.AppendLine("Note: The specified coupon rate will only apply if<br/>");
                                        sbHtmlTable.AppendLine("the applicable coupon accrual conditions<br/>");
                                        sbHtmlTable.AppendLine("are fully satisfied. Please note that if such<br/>");
                                        sbHtmlTable.AppendLine("conditions are not fully satisfied, the applicable<br/>");
                                        sbHtmlTable.AppendLine("coupon rate will be lower.<br/></TD>");
                                    }
                                    else
                                    {
                                        sbHtmlTable.AppendLine("<TD width='200' align='left' nowrap style='padding-right: 20px;" + DataStyle + "'> " + DrCurrentRow[colIndex].ToString() + "</TD>");
                                    }
                                }
                                else
                                {

                                    sbHtmlTable.AppendLine("<TD width='200' align='right' style='" + DataStyle + "'> " + DrCurrentRow[colIndex].ToString() + "</TD>");
                                }
                            }

                        }
                        sbHtmlTable.AppendLine("</TR>");

                        rowCount++;
                    }
                    sbHtmlTable.AppendLine(" </TBODY>");
                    sbHtmlTable.AppendLine("</TABLE>");
                }
                #endregion

                return sbHtmlTable.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (HtmlTable != null) { HtmlTable.Dispose(); HtmlTable = null; }
                if (colotTable != null) { colotTable.Dispose(); colotTable = null; }
                sbHtmlTable = null;
                style = string.Empty;
                BackColor = string.Empty;
                LstAlignment = null;
                LstWidth = null;
            }
        }

        private DataTable TransposeDataTable(DataTable dtOld)
        {
            // Turns columns into rows. The result has one row per source column and Rows.Count + 1
            // auto-named columns: column 0 holds the source column name and column r + 1 holds the
            // value from source row r. Trace: a source with columns Stock Code1 and Spot1 and rows
            // (S0, P0) and (S1, P1) gives the rows ["Stock Code", S0, S1] and ["Spot", P0, P1].
            DataTable dtTransposed = null;
            try
            {
                /* Creating TransPosed DataTable */
                dtTransposed = new DataTable();
                // The inclusive bound yields one column per source row plus the label column.
                for (int cols = 0; cols <= dtOld.Rows.Count; cols++)
                {
                    dtTransposed.Columns.Add();
                }
                /* Inserting 1st row of original table as columns in TransPosed data table */
                for (int rows = 0; rows <= dtOld.Columns.Count - 1; rows++)
                {

                    dtTransposed.Rows.Add();
                    var s = "";
                    s = dtOld.Columns[rows].ColumnName.ToString();
                    // Numbered labels for stocks 1 to 3 lose their number, so the row labels read
                    // the same whichever stock the source column described. These are substring
                    // replacements, so any name containing one of these strings is changed as
                    // well.
                    s = s.Replace("Reference Stock1", "Reference Stock");
                    s = s.Replace("Stock Code1", "Stock Code");
                    s = s.Replace("Stock Ccy1", "Stock Ccy");
                    s = s.Replace("Spot1", "Spot");
                    s = s.Replace("Reference Stock2", "Reference Stock");
                    s = s.Replace("Stock Code2", "Stock Code");
                    s = s.Replace("Stock Ccy2", "Stock Ccy");
                    s = s.Replace("Spot2", "Spot");
                    s = s.Replace("Reference Stock3", "Reference Stock");
                    s = s.Replace("Stock Code3", "Stock Code");
                    s = s.Replace("Stock Ccy3", "Stock Ccy");
                    s = s.Replace("Spot3", "Spot");
                    dtTransposed.Rows[rows][0] = s;                                      //Hardcoded 0  as column title is always one coloumn only bur row will be multipple 
                    s = string.Empty;
                }

                /* Inserting Rows of original data table as column of transposed data table*/
                for (int cols = 0; cols <= dtOld.Columns.Count - 1; cols++)
                {
                    for (int rows = 0; rows <= dtOld.Rows.Count - 1; rows++)
                    {
                        // The first index is the source column and the second is source row + 1,
                        // where the +1 skips the label column filled above.
                        dtTransposed.Rows[cols][rows + 1] = dtOld.Rows[rows][cols];
                    }
                }
                return dtTransposed;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dtTransposed != null) { dtTransposed.Dispose(); dtTransposed = null; }
            }
        }
        /// <summary>
        /// Get Column Alignment
        /// </summary>
        /// <param name="ColumnAlignment">Column Aligment String</param>
        /// <param name="LstAlignment">Aligment Array</param>
        private void GetColumnAlignment(string[] ColumnAlignment, ref List<string> LstAlignment)
        {
            // Maps the codes L, C and R, trimmed and case-insensitive, to CSS text-align words and
            // appends them to the caller's list. Any other code adds nothing, so the list can end
            // up shorter than the number of codes. A null array throws NullReferenceException.
            const string C_WORD_VALUE_CENTER = "Center";
            const string C_WORD_VALUE_LEFT = "Left";
            const string C_WORD_VALUE_RIGHT = "Right";

            int rowCount = 0;
            try
            {
                for (rowCount = 0; rowCount <= ColumnAlignment.Length - 1; rowCount++)
                {
                    if (ColumnAlignment[rowCount].Trim().ToString().ToUpper() == "L")
                    {
                        LstAlignment.Add(C_WORD_VALUE_LEFT);
                    }

                    else if (ColumnAlignment[rowCount].Trim().ToString().ToUpper() == "C")
                    {
                        LstAlignment.Add(C_WORD_VALUE_CENTER);
                    }

                    else if (ColumnAlignment[rowCount].Trim().ToString().ToUpper() == "R")
                    {
                        LstAlignment.Add(C_WORD_VALUE_RIGHT);
                    }
                }

            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                rowCount = 0;
            }
        }
        /// <summary>
        /// Get Column Width
        /// </summary>
        /// <param name="ColumnWidth">Column width values</param>
        /// <param name="LstWidth">Width list</param>
        private void GetColumnWidth(string[] ColumnWidth, ref List<string> LstWidth)
        {
            // Copies each width entry as it is, with no trimming or numeric check. The drawing
            // methods append "px" to each entry, so "120" becomes "width:120px".
            int rowCount = 0;
            try
            {
                for (rowCount = 0; rowCount <= ColumnWidth.Length - 1; rowCount++)
                {
                    LstWidth.Add(ColumnWidth[rowCount]);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                rowCount = 0;
            }
        }

        /// <summary>
        /// Bookmark table insertion for system bookmarks
        /// </summary>
        /// <param name="HtmlContent">Html Content</param>
        /// <param name="BookmarkName">Bookmark Name</param>
        /// <param name="ODocument">Target document</param>
        /// <param name="textFormatting">Optional text formatting</param>

        internal void InsertHtmlContentAtBookMarkApose(string HtmlContent, string BookmarkName, Aspose.Words.Document ODocument, TextFormatting textFormatting = null)
        {
            // Inserts HTML at a named bookmark in the in-memory Aspose.Words document. For TABLE
            // and GRAPH bookmark types the paragraph is centred first. With a TextFormatting whose
            // UseBookmarkBuilderFormatting is set, the builder's font name, size and exact line
            // spacing are set, and InsertHtml is called with its builder-formatting flag so those
            // settings apply to the inserted content. Otherwise the HTML keeps its own styles.
            Aspose.Words.DocumentBuilder OBuilder;
            try
            {
                OBuilder = new Aspose.Words.DocumentBuilder(ODocument);
                OLogMessages.DebugLog("Start : Move to bookmark.");
                OBuilder.MoveToBookmark(BookmarkName);
                OLogMessages.DebugLog("End : Move to bookmark.");
                // BookMarkType is compared trimmed and upper-cased. The alignment is set before
                // insertion so it applies to the paragraph the content lands in.
                if (OCommonVariables.ODealLevelParameter.BookMarkType.ToUpper().Trim() == "TABLE" || OCommonVariables.ODealLevelParameter.BookMarkType.ToUpper().Trim() == "GRAPH")
                    OBuilder.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Center;


                OLogMessages.DebugLog("Start : Insert content at bookmark.");
                if (textFormatting != null && textFormatting.UseBookmarkBuilderFormatting)
                {
                    OLogMessages.DebugLog("Custom Format");
                    OBuilder.Font.Name = textFormatting.FontName;
                    OBuilder.Font.Size = textFormatting.FontSize;
                    OBuilder.ParagraphFormat.LineSpacing = textFormatting.ParagraghLineSpacing;
                    OBuilder.ParagraphFormat.LineSpacingRule = Aspose.Words.LineSpacingRule.Exactly;
                    OBuilder.InsertHtml(HtmlContent, true);
                }
                else
                {

                    OLogMessages.DebugLog("Default Format.");
                    OBuilder.InsertHtml(HtmlContent);//System Bookmark
                }
                OLogMessages.DebugLog("End :  Insert content at bookmark.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                OBuilder = null;
            }
        }


        /// <summary>
        /// Bookmark table insertion for system bookmarks
        /// </summary>
        /// <param name="HtmlContent">Html Content</param>
        /// <param name="tempTargetFile">Temp. Traget File</param>
        /// <param name="bookMarkName">Bookmark Name</param>

        internal void InsertContentAtBookMark(string HtmlContent, string tempTargetFile, string bookMarkName)
        {
            // Edits the temp .docx in place through the Open XML SDK, replacing the bookmark's
            // parent element with a paragraph plus an altChunk that carries the HTML. The only
            // bookmark replaced is one named bookMarkName whose start is directly followed by
            // another bookmark start or end, meaning it has no content of its own. If none
            // qualifies, the document is saved unchanged.
            WordprocessingDocument OWordprocessingDocument = null;
            Paragraph Oparagraph;
            IDictionary<string, BookmarkStart> bookmarkMap = null;

            try
            {
                OWordprocessingDocument = WordprocessingDocument.Open(tempTargetFile, true);//document path
                bookmarkMap = new Dictionary<string, BookmarkStart>();
                // Maps bookmark names to their start elements; when a name occurs twice, the later
                // start wins.
                foreach (BookmarkStart bookmarkStart in OWordprocessingDocument.MainDocumentPart.RootElement.Descendants<BookmarkStart>())
                {
                    bookmarkMap[(string)bookmarkStart.Name] = bookmarkStart;
                }
                foreach (BookmarkStart bookmarkStart in bookmarkMap.Values)
                {
                    OpenXmlElement nextsibling = bookmarkStart.NextSibling();

                    if (nextsibling != null)
                    {
                        if ((nextsibling is BookmarkStart || nextsibling is BookmarkEnd))
                        {
                            if ((string)bookmarkStart.Name == bookMarkName)
                            {
                                // ConvertHhmlToParagraph also adds an HTML import part to the
                                // document on each call.
                                Oparagraph = ConvertHhmlToParagraph(HtmlContent, OWordprocessingDocument);
                                // The returned paragraph holds only an altChunk and no text, so
                                // this branch runs whenever a paragraph comes back. The
                                // replacement properties hold only style and spacing, which drops
                                // the centring set by ConvertHhmlToParagraph.
                                if (Oparagraph != null && string.IsNullOrWhiteSpace(Oparagraph.InnerText))
                                {

                                    #region "For Horizontal Table"


                                    Oparagraph.ParagraphProperties = new ParagraphProperties(
                                            new ParagraphStyleId() { Val = "No Spacing" },
                                            new SpacingBetweenLines { Line = "0", LineRule = LineSpacingRuleValues.Auto, After = "0", Before = "0" });

                                    Oparagraph.ParagraphProperties.SpacingBetweenLines.AfterLines = 0; // Remove vertical line space
                                    Oparagraph.ParagraphProperties.SpacingBetweenLines.BeforeLines = 0; // Remove vertical line space

                                    Oparagraph.ParagraphProperties.SpacingBetweenLines.Line = "0";
                                    #endregion
                                }

                                var Paraspacing = new SpacingBetweenLines { Line = "0", LineRule = LineSpacingRuleValues.Auto, Before = "0", After = "0", BeforeAutoSpacing = false, AfterAutoSpacing = false };
                                Oparagraph.ParagraphProperties.SpacingBetweenLines = Paraspacing;
                                // altChunk is a block-level element in WordprocessingML, so it is
                                // taken out of the run and placed beside the paragraph in the
                                // body.
                                AltChunk OAltChunk = Oparagraph.Descendants<AltChunk>().FirstOrDefault();
                                if (OAltChunk != null) OAltChunk.Remove();
                                // Inserts the paragraph and then the altChunk before the
                                // bookmark's parent, so the chunk follows the paragraph. The
                                // parent element is then removed together with everything it
                                // contains.
                                bookmarkStart.Parent.InsertBeforeSelf(Oparagraph);
                                if (OAltChunk != null) bookmarkStart.Parent.InsertBeforeSelf(OAltChunk);
                                bookmarkStart.Parent.Remove();
                            }
                        }
                    }



                    // The main part is saved on each pass of the loop; Close below writes the
                    // package.
                    OWordprocessingDocument.MainDocumentPart.RootElement.Save();
                }
                OWordprocessingDocument.Close();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (OWordprocessingDocument != null) { OWordprocessingDocument.Dispose(); OWordprocessingDocument = null; }
                Oparagraph = null;
                bookmarkMap = null;
            }
        }

        private Paragraph ConvertHhmlToParagraph(string htmlContent, WordprocessingDocument doc)
        {
            // Registers the HTML as an AlternativeFormatImportPart of the main document part. It
            // returns a centred, zero-spacing paragraph whose run holds an altChunk that points at
            // that part. The part id is "MyID" followed by the current time formatted as
            // ddMMyyyyHHmmssffff. The same id is set on the altChunk, which is how the chunk finds
            // its part.
            Run OpRun = null;
            Paragraph OpPara = null;

            string altChunkId = string.Empty;
            AlternativeFormatImportPart OAlternativeFormatImportPart = null;
            AltChunk OAltChunk = null;
            try
            {
                string AltChunkAlternativeFormatImportPart = "MyID";
                altChunkId = Convert.ToString(AltChunkAlternativeFormatImportPart + DateTime.Now.ToString("ddMMyyyyHHmmssffff"));
                OAlternativeFormatImportPart = doc.MainDocumentPart.AddAlternativeFormatImportPart(AlternativeFormatImportPartType.Html, altChunkId);
                // The HTML is fed in as UTF-8 bytes. The stream can be disposed after FeedData
                // because the part keeps its own copy of the data.
                using (MemoryStream OMemoryStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(htmlContent)))
                {
                    OAlternativeFormatImportPart.FeedData(OMemoryStream);
                    OAltChunk = new AltChunk();
                    OAltChunk.Id = altChunkId;
                    OpRun = new Run();
                    OpRun.Append(OAltChunk);
                    OpPara = new Paragraph(
                           new ParagraphProperties(
                               new Justification { Val = JustificationValues.Center },
                               new ParagraphStyleId() { Val = "No Spacing" },
                               new SpacingBetweenLines { Line = "0", LineRule = LineSpacingRuleValues.AtLeast, Before = "0", After = "0" })
                               , OpRun
                    );
                    // With only an altChunk inside, InnerText is empty, so the properties are
                    // replaced here with style and spacing only, which removes the centring set
                    // just above.
                    if (OpPara != null && string.IsNullOrWhiteSpace(OpPara.InnerText))
                    {

                        #region "For Horizontal Table"

                        OpPara.ParagraphProperties = new ParagraphProperties(
                                new ParagraphStyleId() { Val = "No Spacing" },
                                new SpacingBetweenLines { Line = "0", LineRule = LineSpacingRuleValues.AtLeast, Before = "0", After = "0" });

                        OpPara.ParagraphProperties.SpacingBetweenLines.AfterLines = 0; // Remove vertical line space
                        OpPara.ParagraphProperties.SpacingBetweenLines.BeforeLines = 0; // Remove vertical line space

                        OpPara.ParagraphProperties.SpacingBetweenLines.Line = "0";



                        #endregion
                    }

                    // This final spacing object also turns off automatic before and after spacing,
                    // and it replaces the SpacingBetweenLines set above.
                    var Paraspacing = new SpacingBetweenLines { Line = "0", LineRule = LineSpacingRuleValues.AtLeast, Before = "0", After = "0", BeforeAutoSpacing = false, AfterAutoSpacing = false };
                    OpPara.ParagraphProperties.SpacingBetweenLines = Paraspacing;

                    return OpPara;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                OpRun = null;
                OpPara = null;

                altChunkId = string.Empty;
                OAlternativeFormatImportPart = null;
                OAltChunk = null;
            }
        }
        #endregion Graph Support Methode
    }

    #endregion Bookmark preparation
}
