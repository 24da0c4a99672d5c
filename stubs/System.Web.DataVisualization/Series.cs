// Replacement for System.Web.DataVisualization's Series: a named set of points, drawn as a line; its legend text is
// its name unless set.
using System.Drawing;

namespace System.Web.UI.DataVisualization.Charting
{
    public partial class Series
    {
        public string Name { get; set; }
        public ChartValueType XValueType { get; set; }
        public Font Font { get; set; } = new Font("Arial", 8);
        public DataPointCollection Points { get; } = new DataPointCollection();
        public SeriesChartType ChartType { get; set; }
        public string LegendText { get; set; } = "";
    }
}
