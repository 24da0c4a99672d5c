// Replacement for System.Web.DataVisualization's ChartArea: the plotting area with its X and Y axes.
namespace System.Web.UI.DataVisualization.Charting
{
    public partial class ChartArea
    {
        public string Name { get; set; }
        public Axis AxisX { get; set; } = new Axis();
        public Axis AxisY { get; set; } = new Axis();
    }
}
