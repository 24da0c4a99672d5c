/*
 * Requests product types for an entity, with two boolean switches that read as false when they are
 * omitted from incoming data.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    [DataContract()]
    public class ProductTypes_Request
    {
        [DataMember]
        public string EntityID { get; set; }
        [DataMember]
        public bool AllowDynamicCustomerProductMapping { get; set; }
        [DataMember]
        public bool DCDDEN_CheckForProductAutoSubscriptionFlag { get; set; }
    }
}
