// Replacement for System.Web.DataVisualization's MarkerStyle (added for 094): the marker drawn at a series' points.
namespace System.Web.UI.DataVisualization.Charting
{
    public enum MarkerStyle
    {
        None,
        Square,
        Circle,
        Diamond,
        Triangle,
        Cross,
        Star4,
        Star5,
        Star6,
        Star10
    }
}
