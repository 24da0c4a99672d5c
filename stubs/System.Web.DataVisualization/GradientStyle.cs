// Replacement for System.Web.DataVisualization's GradientStyle (added for 094): a point's background gradient.
namespace System.Web.UI.DataVisualization.Charting
{
    public enum GradientStyle
    {
        None,
        LeftRight,
        TopBottom,
        Center,
        DiagonalLeft,
        DiagonalRight,
        HorizontalCenter,
        VerticalCenter
    }
}
