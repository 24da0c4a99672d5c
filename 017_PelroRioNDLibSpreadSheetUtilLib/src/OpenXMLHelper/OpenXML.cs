using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;

namespace PelroRio.NDLib.SpreadSheetUtilLib.OpenXMLHelper
{
    /// <summary>
    /// Builds the Open XML elements that ExportHelper puts into a sheet or its style sheet.
    /// </summary>
    public static class OpenXML
    {
        /// <summary>
        /// A frozen pane whose scrolling area starts at topLeftCell: the rows above it and the
        /// columns left of it stay in place, e.g. "B2" freezes the first row and the first column.
        /// </summary>
        public static Pane CreateFreezePane(string topLeftCell)
        {
            string letters = new string(topLeftCell.TakeWhile(char.IsLetter).ToArray()).ToUpper();
            string digits = topLeftCell.Substring(letters.Length);

            int column = 0;
            foreach (char c in letters)
                column = column * 26 + (c - 'A' + 1);
            int row = int.Parse(digits);

            var pane = new Pane() { TopLeftCell = topLeftCell, State = PaneStateValues.Frozen };
            if (column > 1)
                pane.HorizontalSplit = column - 1;
            if (row > 1)
                pane.VerticalSplit = row - 1;

            if (column > 1 && row > 1)
                pane.ActivePane = PaneValues.BottomRight;
            else if (row > 1)
                pane.ActivePane = PaneValues.BottomLeft;
            else
                pane.ActivePane = PaneValues.TopRight;

            return pane;
        }

        /// <summary>
        /// A font with the given name, size, weight, slant and ARGB colour; an empty name, a null
        /// size or an empty colour leaves that setting out.
        /// </summary>
        public static Font CreateNewFont(string fontName, double? fontSize, bool isBold, bool isItalic, string color)
        {
            var font = new Font();
            if (isBold)
                font.Append(new Bold());
            if (isItalic)
                font.Append(new Italic());
            if (!string.IsNullOrEmpty(color))
                font.Append(new Color() { Rgb = color });
            if (fontSize != null)
                font.Append(new FontSize() { Val = fontSize.Value });
            if (!string.IsNullOrEmpty(fontName))
                font.Append(new FontName() { Val = fontName });
            return font;
        }

        /// <summary>
        /// The cell format for the cell's font, alignment and number format. The font is added to
        /// the style sheet unless an equal one is there already; the format itself is not added
        /// (GetCellFormatIndex does that).
        /// </summary>
        public static CellFormat CreateCellFormat(HelperClasses.Cell cell, Stylesheet styleSheet)
        {
            var cellFormat = new CellFormat() { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0, FormatId = 0 };

            if (cell.NumberFormatId != null)
            {
                cellFormat.NumberFormatId = cell.NumberFormatId.Value;
                cellFormat.ApplyNumberFormat = true;
            }

            if (cell.Font != null)
            {
                cellFormat.FontId = GetFontIndex(cell.Font, styleSheet);
                cellFormat.ApplyFont = true;
            }

            if (cell.Alignment != null)
            {
                cellFormat.Append((Alignment)cell.Alignment.CloneNode(true));
                cellFormat.ApplyAlignment = true;
            }

            return cellFormat;
        }

        private static uint GetFontIndex(Font font, Stylesheet styleSheet)
        {
            var fonts = styleSheet.Fonts;
            uint index = 0;
            foreach (Font f in fonts.Elements<Font>())
            {
                if (f.OuterXml == font.OuterXml)
                    return index;
                index++;
            }

            fonts.Append((Font)font.CloneNode(true));
            fonts.Count = index + 1;
            return index;
        }
    }
}
