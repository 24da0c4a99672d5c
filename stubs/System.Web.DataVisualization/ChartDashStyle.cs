// Replacement for System.Web.DataVisualization's ChartDashStyle: the style of a chart's border line.
namespace System.Web.UI.DataVisualization.Charting
{
    public enum ChartDashStyle
    {
        NotSet,
        Solid,
        Dash,
        DashDot,
        DashDotDot,
        Dot
    }
}
