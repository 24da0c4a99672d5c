/*
 * Builds an in-memory spreadsheet workbook with the Open XML SDK, either from helper worksheet
 * models or from DataTable and DataSet contents. The DataTable and DataSet overloads first convert
 * each table into a helper worksheet (column headings plus one cell per column per row), and every
 * overload ends in the list overload. That overload gets a package with the requested number of
 * sheets from ExcelDocument, reopens it for editing, and fills in each sheet's name, freeze pane,
 * column definitions and rows. Cells get A1-style references from GetColumnName, and formatted
 * cells get style indexes from the shared stylesheet.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using PelroRio.NDLib.SpreadSheetUtilLib.OpenXMLExtensions;
using PelroRio.NDLib.SpreadSheetUtilLib.OpenXMLHelper;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace PelroRio.NDLib.SpreadSheetUtilLib
{
    internal class ExportHelper
    {


        /// <summary>
        /// Wraps the single model in a list so it goes through the same path as multi-sheet
        /// exports, with a one-sheet package.
        /// </summary>
        public static MemoryStream GenerateExcel(HelperClasses.Worksheet ws)
        {
            var worksheets = new List<HelperClasses.Worksheet>();
            worksheets.Add(ws);
            return GenerateExcel(worksheets, 1);
        }

        /// <summary>
        /// Precondition: nbrSheets must be at least worksheets.Count, because both the worksheet
        /// parts and the Sheet entries are indexed by position. Fewer would throw
        /// ArgumentOutOfRangeException. Extra sheets stay empty.
        /// </summary>
        public static MemoryStream GenerateExcel(List<HelperClasses.Worksheet> worksheets, int nbrSheets)
        {

            MemoryStream excelStream;

            var excel = new ExcelDocument();
            excelStream = excel.CreatePackage(nbrSheets);


            // Each package worksheet must already contain SheetData, Columns and SheetViews with a
            // SheetView, because they are dereferenced without null checks.
            using (SpreadsheetDocument ssDoc = SpreadsheetDocument.Open(excelStream, true))
            {

                //get the workbook
                WorkbookPart workbookPart = ssDoc.WorkbookPart;

                //get all the open xmls
                var workSheets = new List<WorksheetPart>();
                foreach (var sh in workbookPart.WorksheetParts)
                {
                    workSheets.Add(sh);
                }

                //get all the sheets in an array
                var sheets = new List<Sheet>();
                foreach (Sheet sheet in workbookPart.Workbook.Sheets)
                {
                    sheets.Add(sheet);
                }

                var stylesheet = workbookPart.WorkbookStylesPart.Stylesheet;

                // Models are paired with worksheet parts from the end of the part list but with
                // Sheet entries from the front. With three sheets, the first model fills part 2
                // and names Sheet entry 0, and the last fills part 0 and names entry 2.
                var i = workSheets.Count - 1;
                var s = 0;
                foreach (var worksheet in worksheets)
                {
                    var openXML = workSheets[i--];
                    //get all the SheetData from the raw Open xml worksheet
                    var sheetData = openXML.Worksheet.GetFirstChild<SheetData>();
                    var columns = openXML.Worksheet.GetFirstChild<Columns>();
                    var sheetView = ((SheetView)openXML.Worksheet.GetFirstChild<SheetViews>().GetFirstChild<SheetView>());

                    //get the related row from the new spreadsheet
                    var sheet = sheets[s++];
                    // An empty or null name keeps whatever name the package gave the sheet.
                    if (!String.IsNullOrEmpty(worksheet.SheetName))
                        sheet.Name = worksheet.SheetName;

                    //if a freezepane needs to be created
                    if (!string.IsNullOrEmpty(worksheet.FreezePaneTopLeftCell))
                    {
                        var pn = OpenXML.CreateFreezePane(worksheet.FreezePaneTopLeftCell);
                        sheetView.Append(pn);
                    }


                    //adding columns into the worksheet
                    var colIndex = 1;
                    // With no column definitions, the Columns element is removed instead of being
                    // left empty in the sheet.
                    if (worksheet.Columns == null)
                    {
                        columns.Remove();
                    }
                    else
                    {
                        foreach (DocumentFormat.OpenXml.Spreadsheet.Column col in worksheet.Columns)
                        {
                            // The model's Column elements are appended themselves, so they must
                            // not already belong to another element tree.
                            columns.Append(col);

                        }
                    }



                    //Add column headings
                    Row row1 = new DocumentFormat.OpenXml.Spreadsheet.Row();
                    // Headings take row 1 only when present; otherwise the first data row becomes
                    // row 1.
                    uint rowIndex = 1;

                    row1.RowIndex = rowIndex;

                    

                    if (worksheet.ColumnHeadings != null)
                    {

                        foreach (HelperClasses.Cell cell in worksheet.ColumnHeadings)
                        {

                            var cl = CreateCell(stylesheet, cell, colIndex, rowIndex);

                            //append cell to row
                            row1.AppendChild(cl);
                            colIndex++;
                        }

                        //append the row object with columns into the sheetData element
                        sheetData.AppendChild(row1);

                        //increment row index from the first row
                        rowIndex++;
                    }

                    //Add the rows into the sheet data
                    if (worksheet.Rows != null)
                    {
                        // Each data row restarts at column 1, so a row's cells fill A, B, C… in
                        // list order, independent of how many headings there were.
                        foreach (HelperClasses.Row row in worksheet.Rows)
                        {
                            Row rw = new DocumentFormat.OpenXml.Spreadsheet.Row();
                            rw.RowIndex = rowIndex;
                            colIndex = 1;
                            foreach (HelperClasses.Cell cell in row.Cells)
                            {

                                var cl = CreateCell(stylesheet, cell, colIndex, rowIndex);

                                //append cell to row
                                rw.AppendChild(cl);
                                colIndex++;
                            }

                            //append the row object with columns into the sheetData element
                            sheetData.AppendChild(rw);

                            //increment row index
                            rowIndex++;
                        }
                    }

                }
                // Closing saves the edited parts back into excelStream. The stream itself stays
                // usable and is returned to the caller.
                ssDoc.Close();
            }
            return excelStream;
        }

        public static MemoryStream GenerateExcel(DataTable dt)
        {
            //create a new List of Worksheets used to pass to the Helper class
            var worksheets = new List<HelperClasses.Worksheet>();

            //populate the worksheets with a Datatable
            HelperClasses.Worksheet worksheet = PopulateSpreadsheetAttributes(dt);

            //add it to the worksheet list
            worksheets.Add(worksheet);

            //generate the excel with the worksheet passed in
            return GenerateExcel(worksheets, 1);

        }

        /// <summary>
        /// Produces one sheet per table in table order, requesting exactly as many package sheets
        /// as there are tables.
        /// </summary>
        public static MemoryStream GenerateExcel(DataSet ds)
        {
            var worksheets = new List<HelperClasses.Worksheet>();
            try
            {


                for (int i = 0; i < ds.Tables.Count; i++)
                {

                    HelperClasses.Worksheet worksheet = PopulateSpreadsheetAttributes(ds.Tables[i]);
                    worksheets.Add(worksheet);
                }


                return GenerateExcel(worksheets, ds.Tables.Count);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// Only cells reporting formatting get a style. For the rest StyleIndex stays null, so no
        /// style attribute is written and the cell uses the workbook's default format.
        /// </summary>
        private static Cell CreateCell(Stylesheet styleSheet, HelperClasses.Cell cell, int columnIndex, uint rowIndex)
        {
            UInt32Value StyleIndex = null;
            if (cell.HasFormatting())
            {
                var cellFormat = OpenXML.CreateCellFormat(cell, styleSheet);
                // The built CellFormat is resolved to its position in the stylesheet's cell
                // formats, and that position is the StyleIndex the cell refers to.
                StyleIndex = cellFormat.GetCellFormatIndex(styleSheet);
            }

            var newCell = CreateCell(cell, columnIndex, rowIndex);
            newCell.StyleIndex = StyleIndex;

            return newCell;

        }
        private static Cell CreateCell(HelperClasses.Cell cell, int columnIndex, uint rowIndex)
        {
            Cell newCell;

            // Inline strings carry their text inside the cell. Every other type stores cell.Value
            // unchanged as the cell's value text.
            if (cell.CellDataType == CellValues.InlineString)
            {
                newCell = CreateInlineStringCell(cell.Value, columnIndex, rowIndex);
            }
            else
            {
                newCell = new Cell();
                // For example, column 3 in row 5 gives the reference "C5".
                newCell.CellReference = GetColumnName(columnIndex) + Convert.ToString(rowIndex);

                // Date cells get no data type attribute, so their value is read as a number. The
                // value must therefore be a serial number, and the date appearance has to come
                // from the cell's style.
                if (cell.CellDataType != CellValues.Date)
                    newCell.DataType = cell.CellDataType;


                CellValue value = new CellValue(cell.Value);

                newCell.AppendChild(value);
            }

            return newCell;
        }

        /// <summary>
        /// Used for headings and any text cell marked InlineString, so no shared string table is
        /// needed.
        /// </summary>
        private static Cell CreateInlineStringCell(string cellValue, int columnIndex, uint rowIndex)
        {
            Cell cell = new Cell();
            cell.DataType = CellValues.InlineString;
            cell.CellReference = GetColumnName(columnIndex) + Convert.ToString(rowIndex);


            InlineString inlineString = new InlineString();
            Text text = new Text(cellValue);

            inlineString.AppendChild(text);

            cell.AppendChild(inlineString);

            return cell;
        }
        /// <summary>
        /// Converts a 1-based column number to bijective base-26 letters. For 28: modifier 1 gives
        /// 'B' and dividend (28-1)/26 = 1, then modifier 0 gives 'A' and dividend 0, so the result
        /// is "AB". For 26: modifier 25 gives "Z". Zero or a negative number gives an empty string.
        /// </summary>
        private static string GetColumnName(int columnIndex)
        {
            int dividend = columnIndex;
            string columnName = string.Empty;
            int modifier;
            while (dividend > 0)
            {
                modifier = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modifier).ToString() + columnName;
                dividend = (dividend - modifier) / 26;
            }
            return columnName;
        }

        private static HelperClasses.Worksheet PopulateSpreadsheetAttributes(DataTable dt)
        {
            HelperClasses.Worksheet worksheet = new HelperClasses.Worksheet();

            //Set Worksheet Attributes
            if (string.IsNullOrEmpty(dt.TableName))
            {
                // Tables created without a name fall back to this fixed sheet name.
                worksheet.SheetName = "Data Table";
            }
            else
            {
                worksheet.SheetName = dt.TableName;
            }
            // An empty string means GenerateExcel adds no freeze pane.
            worksheet.FreezePaneTopLeftCell = "";

            //Add Column Headings
            var colHeadings = new List<HelperClasses.Cell>();
            // The columns are captured once so that every data row is built in the same order as
            // the headings.
            var dcs = new List<DataColumn>();
            foreach (DataColumn col in dt.Columns)
            {
                dcs.Add(col);

                HelperClasses.Cell colHeading = new HelperClasses.Cell();
                colHeading.Value = col.ColumnName;
                colHeading.CellDataType = CellValues.InlineString;
                // Every heading is an inline string with the font from CreateNewFont and centred
                // alignment, so headings always go through the styled CreateCell path.
                colHeading.Font = OpenXML.CreateNewFont("", null, true, false, "");
                colHeading.Alignment = new Alignment() { Horizontal = HorizontalAlignmentValues.Center };

                colHeadings.Add(colHeading);
            }
            worksheet.ColumnHeadings = colHeadings;

            //Add Rows
            var rows = new List<HelperClasses.Row>();

            foreach (DataRow row in dt.Rows)
            {
                HelperClasses.Row workSheetRow = new HelperClasses.Row();
                var cells = new List<HelperClasses.Cell>();

                foreach (System.Data.DataColumn col in dcs)
                {
                    // Each data cell is built from its column and row, giving one cell per column
                    // even when the row's value is empty.
                    HelperClasses.Cell cell = new HelperClasses.Cell(col, row);
                    cells.Add(cell);
                }
                workSheetRow.Cells = cells;
                rows.Add(workSheetRow);
            }
            worksheet.Rows = rows;

            return worksheet;
        }

    }
}
