// Replacement for System.Web.DataVisualization's IntervalAutoMode: a fixed number of axis intervals, or a number
// that follows the axis' length.
namespace System.Web.UI.DataVisualization.Charting
{
    public enum IntervalAutoMode
    {
        FixedCount,
        VariableCount
    }
}
