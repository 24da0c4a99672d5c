using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;

namespace PelroRio.NDLib.SpreadSheetUtilLib.OpenXMLExtensions
{
    public static class CellFormatExtensions
    {
        /// <summary>
        /// The index of the cell format in the style sheet's cell formats, the one already there
        /// when an equal format exists, else the format is added at the end.
        /// </summary>
        public static UInt32Value GetCellFormatIndex(this CellFormat cellFormat, Stylesheet styleSheet)
        {
            var cellFormats = styleSheet.CellFormats;
            uint index = 0;
            foreach (CellFormat cf in cellFormats.Elements<CellFormat>())
            {
                if (cf.OuterXml == cellFormat.OuterXml)
                    return index;
                index++;
            }

            cellFormats.Append(cellFormat);
            cellFormats.Count = index + 1;
            return index;
        }
    }
}
