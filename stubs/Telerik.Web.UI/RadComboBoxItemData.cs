// Replacement for Telerik.Web.UI's RadComboBoxItemData: one item a web service sends back to a
// RadComboBox (its text, value and custom attributes).
using System.Collections.Generic;

namespace Telerik.Web.UI
{
    public class RadComboBoxItemData
    {
        public string Text { get; set; }

        public string Value { get; set; }

        public Dictionary<string, object> Attributes { get; set; }
    }
}
