/*
 * Holds one product search result, which is serialized as seven members in a fixed order, all of
 * them required.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_ProductSearch
{
    [DataContract]
    public class ProductDetails
    {
        /// <summary>
        /// Order fixes the element sequence on the wire, and IsRequired makes deserialization fail
        /// when the member is missing.
        /// </summary>
        [DataMember(IsRequired = true, Order = 1)]
        public int NoteMasterId { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public String ProductName { get; set; }
        [DataMember(IsRequired = true, Order = 3)]
        public String Asset { get; set; }
        [DataMember(IsRequired = true, Order = 4)]
        public String RiderCode { get; set; }
        [DataMember(IsRequired = true, Order = 5)]
        public String RiderType { get; set; }
        [DataMember(IsRequired = true, Order = 6)]
        public String RiderName { get; set; }
        [DataMember(IsRequired = true, Order = 7)]
        public String RiderID { get; set; }
    }
}
