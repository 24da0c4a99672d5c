// Replacement for System.Web.DataVisualization's ElementPosition (added for 094): whether an element is placed
// automatically.
namespace System.Web.UI.DataVisualization.Charting
{
    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
    }
}
