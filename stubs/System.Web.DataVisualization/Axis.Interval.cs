// Added for 094 (document generation's charts): the interval between an axis' labels (0: automatic).
namespace System.Web.UI.DataVisualization.Charting
{
    public partial class Axis
    {
        public double Interval { get; set; }
    }
}
