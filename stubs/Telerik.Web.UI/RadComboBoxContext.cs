// Replacement for Telerik.Web.UI's RadComboBoxContext: what a RadComboBox sends to a web service when it
// loads items on demand (its Text, NumberOfItems and any custom keys), read by key.
using System;
using System.Collections.Generic;

namespace Telerik.Web.UI
{
    [Serializable]
    public class RadComboBoxContext : Dictionary<string, object>
    {
        public RadComboBoxContext()
        {
        }

        protected RadComboBoxContext(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
