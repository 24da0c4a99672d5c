// Added for 094 (document generation's charts): a point's colour, gradient and custom attributes by name.
using System.Collections.Generic;
using System.Drawing;

namespace System.Web.UI.DataVisualization.Charting
{
    public partial class DataPoint
    {
        private readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();

        public Color Color { get; set; } = Color.Empty;
        public GradientStyle BackGradientStyle { get; set; }

        public string this[string name]
        {
            get => customProperties.TryGetValue(name, out string value) ? value : null;
            set => customProperties[name] = value;
        }
    }
}
