// Added for 094 (document generation's charts): a series' line and marker settings, its data binding members
// (XValueMember, YValueMembers, filled by Chart.DataBind) and its custom attributes by name. The drawing stays that of
// Chart.cs (a line a series).
using System.Collections.Generic;
using System.Drawing;

namespace System.Web.UI.DataVisualization.Charting
{
    public partial class Series
    {
        private readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();

        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; } = 5;
        public int MarkerStep { get; set; } = 1;
        public int MarkerBorderWidth { get; set; } = 1;
        public int BorderWidth { get; set; } = 1;
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public ChartDashStyle LabelBorderDashStyle { get; set; }
        public Color Color { get; set; } = Color.Empty;
        public SmartLabelStyle SmartLabelStyle { get; } = new SmartLabelStyle();
        public bool IsVisibleInLegend { get; set; } = true;
        public bool IsValueShownAsLabel { get; set; }
        public string XValueMember { get; set; } = "";
        public string YValueMembers { get; set; } = "";
        public ChartValueType YValueType { get; set; }

        public string this[string name]
        {
            get => customProperties.TryGetValue(name, out string value) ? value : null;
            set => customProperties[name] = value;
        }
    }
}
