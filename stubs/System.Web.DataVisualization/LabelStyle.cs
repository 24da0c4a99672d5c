// Replacement for System.Web.DataVisualization's LabelStyle: the font, format string and angle of an axis' labels,
// and whether the labels at the axis' ends are drawn.
using System.Drawing;

namespace System.Web.UI.DataVisualization.Charting
{
    public class LabelStyle
    {
        public Font Font { get; set; } = new Font("Arial", 8);
        public string Format { get; set; } = "";
        public bool IsEndLabelVisible { get; set; } = true;
        public int Angle { get; set; }
    }
}
