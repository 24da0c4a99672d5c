/*
 * Declares two WCF data contracts: one table alias record with five required members in fixed
 * order, and one required data type string.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.DocGenTagLibarary
{
    [DataContract]
    public class DocgenTableAliasDTO
    {
        /// <summary>
        /// Order values fix the element sequence on the wire, so renumbering these members changes
        /// the serialized contract even when the names stay the same.
        /// </summary>
        [DataMember(IsRequired = true, Order = 1)]
        public string Alias_ID { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string Database_Name { get; set; }
        [DataMember(IsRequired = true, Order = 3)]
        public string Table_Name { get; set; }
        [DataMember(IsRequired = true, Order = 4)]
        public string Alias_Name { get; set; }
        [DataMember(IsRequired = true, Order = 5)]
        public string Schema_Name { get; set; }

    }

    [DataContract]
    public class DocgenTagDataTypeDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string DATA_TYPE { get; set; }

    }
}
