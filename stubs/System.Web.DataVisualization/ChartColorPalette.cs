// Replacement for System.Web.DataVisualization's ChartColorPalette (added for 094): the chart's series colours.
namespace System.Web.UI.DataVisualization.Charting
{
    public enum ChartColorPalette
    {
        None
    }
}
