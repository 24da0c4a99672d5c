// Replacement for System.Web.DataVisualization's FormatNumberEventArgs (added for 094): the text of a number that a
// chart element shows, which a FormatNumber handler may change.
namespace System.Web.UI.DataVisualization.Charting
{
    public class FormatNumberEventArgs : EventArgs
    {
        public ChartElementType ElementType { get; set; }
        public string LocalizedValue { get; set; }
    }
}
