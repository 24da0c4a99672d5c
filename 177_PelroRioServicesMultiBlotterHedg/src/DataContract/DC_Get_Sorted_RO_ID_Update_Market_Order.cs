/*
 * Pairs an order number with its order amount, both as strings, for transfer through a data
 * contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class DC_Get_Sorted_RO_ID_Update_Market_Order
    {
        [DataMember]
        public string Order_No { get; set; }

        [DataMember]
        public string Order_Amount { get; set; }
    }
}
