// Replacement for System.Web.DataVisualization's Docking: the side of the chart that a legend stands on.
namespace System.Web.UI.DataVisualization.Charting
{
    public enum Docking
    {
        Top,
        Right,
        Bottom,
        Left
    }
}
