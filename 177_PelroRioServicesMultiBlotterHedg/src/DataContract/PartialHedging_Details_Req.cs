/*
 * Request for partial hedging of a note: note and order IDs, who entered the order, the filled
 * amount, the allocation method, underlying type and per-unit amount.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class PartialHedging_Details_Req
    {
        [DataMember]
        public string I_Note_Master_ID { get; set; }

        [DataMember]
        public string I_PO_ID { get; set; }

        [DataMember]
        public string I_OrderEntryBy { get; set; }

        [DataMember]
        public string I_filled { get; set; }

        [DataMember]
        public string I_AllocationMethod { get; set; }

        /// <summary>
        /// A plain string, so the serializer enforces no flag values and passes through whatever
        /// text the caller sends.
        /// </summary>
        [DataMember]
        public string I_UpdateYN { get; set; }

        [DataMember]
        public string ProductUnderlyingType { get; set; }

        [DataMember]
        public string PerUnitEquivalentAmount { get; set; }

        [DataMember]
        public string I_RO_ID { get; set; }

        [DataMember]
        public string UserID { get; set; }
    }
}
