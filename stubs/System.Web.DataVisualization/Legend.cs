// Replacement for System.Web.DataVisualization's Legend: the box naming each series, docked on a side of the chart.
using System.Drawing;

namespace System.Web.UI.DataVisualization.Charting
{
    public class Legend
    {
        public string Name { get; set; }
        public LegendStyle LegendStyle { get; set; }
        public LegendTableStyle TableStyle { get; set; }
        public Docking Docking { get; set; } = Docking.Right;
        public StringAlignment Alignment { get; set; }
        public Font Font { get; set; } = new Font("Arial", 8);
    }
}
