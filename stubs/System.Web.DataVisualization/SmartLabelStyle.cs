// Replacement for System.Web.DataVisualization's SmartLabelStyle (added for 094): whether a series' labels are kept
// from overlapping.
namespace System.Web.UI.DataVisualization.Charting
{
    public class SmartLabelStyle
    {
        public bool Enabled { get; set; } = true;
    }
}
