// Replacement for System.Web.DataVisualization's AreaAlignmentStyles (added for 094): how chart areas are aligned.
namespace System.Web.UI.DataVisualization.Charting
{
    public enum AreaAlignmentStyles
    {
        None,
        All
    }
}
