using System.Collections.Generic;

namespace PelroRio.NDLib.SpreadSheetUtilLib.HelperClasses
{
    /// <summary>
    /// One sheet to be written by ExportHelper: its name, an optional freeze pane, optional column
    /// settings, the heading cells and the data rows.
    /// </summary>
    public class Worksheet
    {
        public string SheetName { get; set; }

        /// <summary>
        /// Top-left cell of the scrolling area, e.g. "A2" freezes the first row; empty for none.
        /// </summary>
        public string FreezePaneTopLeftCell { get; set; }

        public List<DocumentFormat.OpenXml.Spreadsheet.Column> Columns { get; set; }

        public List<Cell> ColumnHeadings { get; set; }

        public List<Row> Rows { get; set; }
    }
}
