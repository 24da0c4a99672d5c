// Added for 094 (document generation's charts): the area's 3D style, inner plot position, background and alignment.
using System.Drawing;

namespace System.Web.UI.DataVisualization.Charting
{
    public partial class ChartArea
    {
        public ChartArea3DStyle Area3DStyle { get; set; } = new ChartArea3DStyle();
        public ElementPosition InnerPlotPosition { get; } = new ElementPosition();
        public Color BackColor { get; set; } = Color.Empty;
        public AreaAlignmentStyles AlignmentStyle { get; set; }
    }
}
