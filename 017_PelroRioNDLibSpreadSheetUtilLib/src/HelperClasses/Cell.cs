using System;
using System.Data;
using System.Globalization;
using DocumentFormat.OpenXml.Spreadsheet;

namespace PelroRio.NDLib.SpreadSheetUtilLib.HelperClasses
{
    /// <summary>
    /// One cell of a Worksheet: its value as text, its cell type and its optional formatting.
    /// </summary>
    public class Cell
    {
        public string Value { get; set; }

        public CellValues CellDataType { get; set; }

        public Font Font { get; set; }

        public Alignment Alignment { get; set; }

        /// <summary>
        /// Built-in number format of the cell (14 is the short date), or null for none.
        /// </summary>
        public uint? NumberFormatId { get; set; }

        public Cell()
        {
            CellDataType = CellValues.InlineString;
        }

        /// <summary>
        /// Takes the value of a column of a data row, typed after the column: numbers as numbers,
        /// dates as date serial numbers shown as dates, booleans as booleans, anything else (and
        /// null) as text.
        /// </summary>
        public Cell(DataColumn col, DataRow row) : this()
        {
            object value = row[col];

            if (value == null || value == DBNull.Value)
            {
                Value = string.Empty;
            }
            else if (value is DateTime)
            {
                CellDataType = CellValues.Date;
                Value = ((DateTime)value).ToOADate().ToString(CultureInfo.InvariantCulture);
                NumberFormatId = 14;
            }
            else if (value is bool)
            {
                CellDataType = CellValues.Boolean;
                Value = (bool)value ? "1" : "0";
            }
            else if (value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal)
            {
                CellDataType = CellValues.Number;
                Value = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            else
            {
                Value = Convert.ToString(value);
            }
        }

        public bool HasFormatting()
        {
            return Font != null || Alignment != null || NumberFormatId != null;
        }
    }
}
