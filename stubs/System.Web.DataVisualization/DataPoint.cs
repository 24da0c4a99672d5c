// Replacement for System.Web.DataVisualization's DataPoint: one point of a series (an X value and its Y value).
namespace System.Web.UI.DataVisualization.Charting
{
    public partial class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }
}
