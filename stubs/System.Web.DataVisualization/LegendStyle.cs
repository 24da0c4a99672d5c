// Replacement for System.Web.DataVisualization's LegendStyle: how a legend lays out its items.
namespace System.Web.UI.DataVisualization.Charting
{
    public enum LegendStyle
    {
        Column,
        Row,
        Table
    }
}
