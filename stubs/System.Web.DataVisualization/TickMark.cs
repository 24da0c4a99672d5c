// Replacement for System.Web.DataVisualization's TickMark: an axis' tick marks, drawn when enabled.
namespace System.Web.UI.DataVisualization.Charting
{
    public class TickMark
    {
        public bool Enabled { get; set; } = true;
    }
}
