/*
 * Defines a WCF data contract for one entity master record. Every field, including timestamps, the
 * tax rate and the YN flags, is carried as a string, so nothing is parsed or checked at this
 * layer.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.TwoWayMap.DataContract
{
    /// <summary>
    /// Every member is IsRequired, so DataContractSerializer throws a SerializationException for
    /// any incoming message that leaves out one of these elements. An element that is present but
    /// null still passes.
    /// </summary>
    [DataContract]
    internal class Entity_Master_DTO
    {
        [DataMember(IsRequired = true)]
        public string entity_id { get; set; }
        [DataMember(IsRequired = true)]
        public string entity_code { get; set; }
        [DataMember(IsRequired = true)]
        public string entity_name { get; set; }
        [DataMember(IsRequired = true)]
        public string entity_name_ccy { get; set; }
        [DataMember(IsRequired = true)]
        public string entity_alias { get; set; }
        [DataMember(IsRequired = true)]
        public string map_type { get; set; }
        [DataMember(IsRequired = true)]
        public string Registration_On { get; set; }
        [DataMember(IsRequired = true)]
        public string Tax_Rate { get; set; }
        [DataMember(IsRequired = true)]
        public string ActiveYN { get; set; }
        [DataMember(IsRequired = true)]
        public string VerifyYN { get; set; }
        [DataMember(IsRequired = true)]
        public string CreatedBy { get; set; }
        [DataMember(IsRequired = true)]
        public string CreatedAt { get; set; }
        [DataMember(IsRequired = true)]
        public string VerifiedBy { get; set; }
        /// <summary>
        /// Wire names default to property names, so the uppercase BY spelling is part of the
        /// contract and must match on both sides.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string DeactivatedBY { get; set; }
        [DataMember(IsRequired = true)]
        public string DeactivatedAt { get; set; }
        [DataMember(IsRequired = true)]
        public string RateSet_Name { get; set; }
    }
}
