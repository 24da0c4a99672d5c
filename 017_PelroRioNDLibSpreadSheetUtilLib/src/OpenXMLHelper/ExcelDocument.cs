using System.Collections.Generic;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace PelroRio.NDLib.SpreadSheetUtilLib.OpenXMLHelper
{
    /// <summary>
    /// Makes the empty workbook that ExportHelper fills in.
    /// </summary>
    public class ExcelDocument
    {
        /// <summary>
        /// Returns a stream holding a new .xlsx package with nbrSheets empty worksheets (each with a
        /// sheet view, an empty column list and empty sheet data) and a default style sheet. The
        /// workbook lists its sheets in the reverse order of the worksheet parts, as ExportHelper
        /// pairs them.
        /// </summary>
        public MemoryStream CreatePackage(int nbrSheets)
        {
            MemoryStream stream = new MemoryStream();

            using (SpreadsheetDocument ssDoc = SpreadsheetDocument.Create(stream, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = ssDoc.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();

                WorkbookStylesPart stylesPart = workbookPart.AddNewPart<WorkbookStylesPart>();
                stylesPart.Stylesheet = new Stylesheet(
                    new Fonts(new Font()) { Count = 1 },
                    new Fills(new Fill(new PatternFill() { PatternType = PatternValues.None }),
                              new Fill(new PatternFill() { PatternType = PatternValues.Gray125 })) { Count = 2 },
                    new Borders(new Border(new LeftBorder(), new RightBorder(), new TopBorder(), new BottomBorder(), new DiagonalBorder())) { Count = 1 },
                    new CellStyleFormats(new CellFormat() { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0 }) { Count = 1 },
                    new CellFormats(new CellFormat() { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0, FormatId = 0 }) { Count = 1 });

                var parts = new List<WorksheetPart>();
                for (int i = 0; i < nbrSheets; i++)
                {
                    WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                    worksheetPart.Worksheet = new Worksheet(
                        new SheetViews(new SheetView() { WorkbookViewId = 0 }),
                        new Columns(),
                        new SheetData());
                    parts.Add(worksheetPart);
                }

                Sheets sheets = workbookPart.Workbook.AppendChild(new Sheets());
                for (int s = 0; s < nbrSheets; s++)
                {
                    sheets.Append(new Sheet()
                    {
                        Id = workbookPart.GetIdOfPart(parts[nbrSheets - 1 - s]),
                        SheetId = (uint)(s + 1),
                        Name = "Sheet" + (s + 1)
                    });
                }
            }

            stream.Position = 0;
            return stream;
        }
    }
}
