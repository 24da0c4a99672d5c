/*
 * Holds seven tab settings that have no Order or IsRequired, so DataContractSerializer writes them
 * in ordinal name order, from CA_Inter_Inward to CA_UCP_Clone_XML_Field, and leaves any absent
 * ones null or zero.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class CustomTabCount
    {
        [DataMember]
        public string CA_TabName { get; set; }

        [DataMember]
        public string CA_MainCaption { get; set; }

        [DataMember]
        public string CA_Inter_Outward { get; set; }

        [DataMember]
        public string CA_Inter_Inward { get; set; }

        [DataMember]
        public string CA_UCP_Clone_XML_Field { get; set; }

        [DataMember]
        public int CA_MaxCustomRowCount { get; set; }

        [DataMember]
        public string CA_TabSequence { get; set; }
    }
}
