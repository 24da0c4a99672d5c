// Replacement for System.Web.DataVisualization's ChartValueType: what a series' X values are (dates are held as OLE
// automation dates).
namespace System.Web.UI.DataVisualization.Charting
{
    public enum ChartValueType
    {
        Auto,
        Double,
        DateTime
    }
}
