// Added for 094 (document generation's charts): the palette, the FormatNumber event and DataBind, which fills each
// series that names its members (XValueMember, YValueMembers, comma-separated) from the rows of the DataSource
// (a DataTable or DataView).
using System.Data;
using System.Drawing;
using System.Linq;

namespace System.Web.UI.DataVisualization.Charting
{
    public partial class Chart
    {
        public bool SuppressExceptions { get; set; }
        public ChartColorPalette Palette { get; set; }
        public Color[] PaletteCustomColors { get; set; } = new Color[0];

        public event EventHandler<FormatNumberEventArgs> FormatNumber;

        public void DataBind()
        {
            DataView rows = DataSource is DataTable table ? table.DefaultView : DataSource as DataView;
            if (rows == null)
            {
                return;
            }
            foreach (Series series in Series.Where(s => !string.IsNullOrEmpty(s.YValueMembers)))
            {
                string[] members = series.YValueMembers.Split(',').Select(m => m.Trim()).ToArray();
                series.Points.DataBindXY(rows.Cast<DataRowView>().Select(r => string.IsNullOrEmpty(series.XValueMember) ? (object)(series.Points.Count + 1) : r[series.XValueMember]).ToList(),
                    members.Select(m => rows.Cast<DataRowView>().Select(r => r[m]).ToList()).ToArray());
            }
        }
    }
}
