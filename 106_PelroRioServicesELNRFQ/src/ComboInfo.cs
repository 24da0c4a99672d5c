/*
 * Text and value pair exposed through a data contract; only the two public fields are serialized.
 */
using System.Collections.Generic;
using Telerik.Web.UI;
using System.Web.UI;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract()]
    public class ComboInfo
    {
        [DataMember()]
        public string Text;
        [DataMember()]
        public string Value;

        /// <summary>
        /// Not a DataMember, so it is never serialized, and DataContractSerializer skips this
        /// initializer on deserialized instances, leaving it null.
        /// </summary>
        private IDictionary<string, object> _attributes = new Dictionary<string, object>();
    }
}
