/*
 * Request naming a product and an entity, plus a boolean that reads as false when it is absent
 * from the incoming data.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    [DataContract()]
    public class BarrierTypes_Request
    {
        [DataMember]
        public string ProductId { get; set; }
        [DataMember]
        public string EntityID { get; set; }
        [DataMember]
        public bool isGoodOrderPair { get; set; }
    }
}
