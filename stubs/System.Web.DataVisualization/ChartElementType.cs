// Replacement for System.Web.DataVisualization's ChartElementType (added for 094): the chart element that a number is formatted for.
namespace System.Web.UI.DataVisualization.Charting
{
    public enum ChartElementType
    {
        Nothing,
        DataPoint
    }
}
