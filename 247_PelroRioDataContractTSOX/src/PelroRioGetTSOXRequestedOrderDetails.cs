/*
 * Describes a submitted order request as a data contract whose ten members are all required, so
 * deserializing XML that omits any element throws. Identifiers are long, amounts are float, and
 * the trade, request and settlement times are DateTime. Each is written as an XML element in
 * ascending Order.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXRequestedOrderDetails/")]
    public class PelroRioGetTSOXRequestedOrderDetails
    {
        /// <summary>
        /// Order 0 puts FBM_ID ahead of every other element. The members run from 0 through 9 with
        /// no gaps or duplicates.
        /// </summary>
        [DataMember(Name = "FBM_ID", IsRequired = true, Order = 0)]
        public long FBM_ID { get; set; }
        [DataMember(Name = "FBOReq_InternalOrderID", IsRequired = true, Order = 1)]
        public long FBOReq_InternalOrderID { get; set; }
        [DataMember(Name = "FBOReq_BuySell", IsRequired = true, Order = 2)]
        public string FBOReq_BuySell { get; set; }
        [DataMember(Name = "FBOReq_CashCurrency", IsRequired = true, Order = 3)]
        public string FBOReq_CashCurrency { get; set; }
        [DataMember(Name = "FBOReq_CashOrderQuantity", IsRequired = true, Order = 4)]
        public float FBOReq_CashOrderQuantity { get; set; }
        [DataMember(Name = "FBOReq_Price", IsRequired = true, Order = 5)]
        public float FBOReq_Price { get; set; }
        [DataMember(Name = "FBOReq_TradeDate", IsRequired = true, Order = 6)]
        public DateTime FBOReq_TradeDate { get; set; }
        [DataMember(Name = "FBOReq_Order_Requested_At", IsRequired = true, Order = 7)]
        public DateTime FBOReq_Order_Requested_At { get; set; }
        [DataMember(Name = "FBOReq_Order_Requested_By", IsRequired = true, Order = 8)]
        public string FBOReq_Order_Requested_By { get; set; }
        /// <summary>
        /// Element names are matched exactly and case-sensitively, so incoming XML must use
        /// FBOReq_SettlmentDate as written here.
        /// </summary>
        [DataMember(Name = "FBOReq_SettlmentDate", IsRequired = true, Order = 9)]
        public DateTime FBOReq_SettlmentDate { get; set; }
    }
}
