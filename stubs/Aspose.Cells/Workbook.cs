// Replacement for Aspose.Cells' Workbook (see the project file): an .xlsx read with DocumentFormat.OpenXml, each sheet's
// cells kept as values (text, or a double where the cell holds a number).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using S = DocumentFormat.OpenXml.Spreadsheet;

namespace Aspose.Cells
{
    public class Workbook
    {
        /// <summary>
        /// Only OpenXML workbooks open here, while Aspose also reads .xls and other formats.
        /// </summary>
        public Workbook(string file)
        {
            Worksheets = new WorksheetCollection();
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(file, false))
            {
                WorkbookPart part = document.WorkbookPart;
                List<string> shared = part.SharedStringTablePart?.SharedStringTable.Elements<S.SharedStringItem>().Select(s => s.InnerText).ToList() ?? new List<string>();
                foreach (S.Sheet sheet in part.Workbook.Sheets.Elements<S.Sheet>())
                {
                    var cells = new Cells();
                    foreach (S.Cell cell in ((WorksheetPart)part.GetPartById(sheet.Id)).Worksheet.Descendants<S.Cell>())
                    {
                        string text = cell.CellValue?.Text ?? cell.InlineString?.InnerText;
                        if (text == null)
                        {
                            continue;
                        }
                        // Boolean cells stay as their stored text "1" or "0" here, where Aspose
                        // gives a bool.
                        object value = text;
                        if (cell.DataType?.Value == S.CellValues.SharedString)
                        {
                            value = shared[int.Parse(text, CultureInfo.InvariantCulture)];
                        }
                        else if (cell.DataType == null || cell.DataType.Value == S.CellValues.Number)
                        {
                            value = double.Parse(text, CultureInfo.InvariantCulture);
                        }
                        cells.Set(cell.CellReference.Value, value);
                    }
                    Worksheets.Items.Add(new Worksheet(cells));
                }
            }
        }

        public WorksheetCollection Worksheets { get; }
    }

    public class WorksheetCollection
    {
        internal List<Worksheet> Items { get; } = new List<Worksheet>();

        public Worksheet this[int index] => Items[index];
    }

    public class Worksheet
    {
        internal Worksheet(Cells cells)
        {
            Cells = cells;
        }

        public Cells Cells { get; }
    }
}
