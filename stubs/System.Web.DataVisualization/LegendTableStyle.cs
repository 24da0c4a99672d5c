// Replacement for System.Web.DataVisualization's LegendTableStyle: the shape of a table legend.
namespace System.Web.UI.DataVisualization.Charting
{
    public enum LegendTableStyle
    {
        Auto,
        Wide,
        Tall
    }
}
