// Replacement for System.Web.DataVisualization's Axis: title, labels, grid, ticks and range of a chart area's axis.
// Minimum and Maximum are NaN (from the data) until set.
using System.Drawing;

namespace System.Web.UI.DataVisualization.Charting
{
    public partial class Axis
    {
        public string Title { get; set; } = "";
        public Color TitleForeColor { get; set; } = Color.Black;
        public Font TitleFont { get; set; } = new Font("Arial", 8);
        public LabelStyle LabelStyle { get; set; } = new LabelStyle();
        public bool IsStartedFromZero { get; set; } = true;
        public Grid MajorGrid { get; set; } = new Grid();
        public TickMark MajorTickMark { get; set; } = new TickMark();
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
    }
}
