/*
 * Describes one tag row that joins template, alias, database table and tag attributes, as a WCF
 * data contract. All twelve members are required strings with a fixed Order. Clients must send
 * every element in that sequence for deserialization to succeed.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.DocGenTagLibarary
{
    [DataContract]
    public class ShowTagInfo_Grid_DatabaseDTO
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Template_Name { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string DTI_TAG_ID { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string Alias_ID { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string Database_Name { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string Table_Name { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string Alias_Name { get; set; }
        /// <summary>
        /// DTI_TAG_VALUE and DocgenTagValue travel as separate elements, and nothing in this
        /// contract links or derives one from the other.
        /// </summary>
        [DataMember(Order = 7, IsRequired = true)]
        public string DTI_TAG_VALUE { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string DocgenTagValue { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string DTI_DATA_TYPE { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string DTI_PRECISION { get; set; }
        [DataMember(Order = 11, IsRequired = true)]
        public string DTI_DESCRIPTION { get; set; }
        [DataMember(Order = 12, IsRequired = true)]
        public string templatecolumn { get; set; }

    }
}
