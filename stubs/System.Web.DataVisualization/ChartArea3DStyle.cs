// Replacement for System.Web.DataVisualization's ChartArea3DStyle (added for 094): a chart area's 3D view.
namespace System.Web.UI.DataVisualization.Charting
{
    public class ChartArea3DStyle
    {
        public bool Enable3D { get; set; }
        public int Inclination { get; set; } = 30;
        public int Rotation { get; set; } = 30;
    }
}
