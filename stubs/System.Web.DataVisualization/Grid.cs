// Replacement for System.Web.DataVisualization's Grid: an axis' grid lines, drawn when enabled.
namespace System.Web.UI.DataVisualization.Charting
{
    public class Grid
    {
        public bool Enabled { get; set; } = true;
    }
}
