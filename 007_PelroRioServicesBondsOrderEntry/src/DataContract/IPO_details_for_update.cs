/*
 * Carries three string identifiers for an IPO order update. With no Order values they serialize
 * alphabetically: EntityId, NoteMasterId, OrderID.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.OrderEntry.DataContract
{
    [DataContract]
    public class IPO_details_for_update
    {
        [DataMember]
        public string NoteMasterId { get; set; }
        [DataMember]
        public string EntityId { get; set; }
        [DataMember]
        public string OrderID { get; set; }
    }
}
