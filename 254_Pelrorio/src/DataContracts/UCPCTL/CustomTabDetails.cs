/*
 * Describes one custom tab field as seven members that must all be present when read, because each
 * is IsRequired; the wire order follows Order 1 to 7, not the names.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class CustomTabDetails
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string CT_TabId { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string CT_UCP_CloneInward { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string Tab_Type { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string CT_Tab_Field_Name { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public string CT_UCP_CloneOutward { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public string UCPFieldValue { get; set; }

        /// <summary>
        /// An int cannot be null, so if this element is absent, deserialization fails instead of
        /// defaulting to 0.
        /// </summary>
        [DataMember(Order = 7, IsRequired = true)]
        public int CT_MaxRowCount { get; set; }

    }
}
