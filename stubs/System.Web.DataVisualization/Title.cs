// Replacement for System.Web.DataVisualization's Title: a line of text at the top of the chart.
namespace System.Web.UI.DataVisualization.Charting
{
    public class Title
    {
        public string Text { get; set; }
    }
}
