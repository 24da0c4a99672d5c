// Replacement for Aspose.Cells' Cells (see the project file): a sheet's values by zero-based row and column.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace Aspose.Cells
{
    public class Cells
    {
        private readonly Dictionary<(int Row, int Column), object> values = new Dictionary<(int Row, int Column), object>();

        internal void Set(string reference, object value)
        {
            System.Text.RegularExpressions.Match m = Regex.Match(reference, "^([A-Z]+)([0-9]+)$");
            int column = m.Groups[1].Value.Aggregate(0, (n, c) => n * 26 + (c - 'A' + 1)) - 1;
            values[(int.Parse(m.Groups[2].Value) - 1, column)] = value;
        }

        /// <summary>The index of the last row holding data (-1 when none).</summary>
        public int MaxDataRow => values.Count == 0 ? -1 : values.Keys.Max(k => k.Row);

        /// <summary>The index of the last column holding data (-1 when none).</summary>
        public int MaxDataColumn => values.Count == 0 ? -1 : values.Keys.Max(k => k.Column);

        /// <summary>The block of cells from (firstRow, firstColumn), as rows of a table whose columns are Column1...</summary>
        public DataTable ExportDataTable(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            var table = new DataTable();
            for (int c = 0; c < totalColumns; c++)
            {
                table.Columns.Add("Column" + (c + 1), typeof(object));
            }
            for (int r = 0; r < totalRows; r++)
            {
                DataRow row = table.NewRow();
                for (int c = 0; c < totalColumns; c++)
                {
                    object value;
                    row[c] = values.TryGetValue((firstRow + r, firstColumn + c), out value) ? value : System.DBNull.Value;
                }
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
