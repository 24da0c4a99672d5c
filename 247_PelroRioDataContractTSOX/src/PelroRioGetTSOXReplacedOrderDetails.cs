/*
 * Describes a cancel-replace response using the same member names as the cancelled-order contract,
 * except for the response timestamp. The Order differs: here the cash quantity is second, so the
 * element sequence changes. The namespaces also differ, so XML written for one contract does not
 * deserialize as the other. All seven members are required.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXReplacedOrderDetails/")]
    public class PelroRioGetTSOXReplacedOrderDetails
    {
        [DataMember(Name = "FBORes_OrigClOrdID", IsRequired = true, Order = 1)]
        public long FBORes_OrigClOrdID { get; set; }
        [DataMember(Name = "FBORes_CashOrderQuantity", IsRequired = true, Order = 2)]
        public float FBORes_CashOrderQuantity { get; set; }
        [DataMember(Name = "FBORes_BuySell", IsRequired = true, Order = 3)]
        public string FBORes_BuySell { get; set; }
        [DataMember(Name = "FBORes_CashCurrency", IsRequired = true, Order = 4)]
        public string FBORes_CashCurrency { get; set; }
        [DataMember(Name = "FBORes_ExecutionID", IsRequired = true, Order = 5)]
        public string FBORes_ExecutionID { get; set; }
        /// <summary>
        /// This is the only element name that differs from its counterpart in the cancelled-order
        /// contract.
        /// </summary>
        [DataMember(Name = "FBORes_Order_Cancel_Replace_Response_At", IsRequired = true, Order = 6)]
        public DateTime FBORes_Order_Cancel_Replace_Response_At { get; set; }
        [DataMember(Name = "FBORes_Order_Response_By", IsRequired = true, Order = 7)]
        public string FBORes_Order_Response_By { get; set; }
    }
}
