// Replacement for System.Web.DataVisualization's SeriesChartType: how a series is drawn (FastLine: its points
// joined by straight lines, without markers).
namespace System.Web.UI.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        FastLine
    }
}
