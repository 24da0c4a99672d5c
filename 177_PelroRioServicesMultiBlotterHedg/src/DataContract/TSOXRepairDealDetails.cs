/*
 * Holds one deal's execution, settlement and order fields as strings. Explicit Order values fix
 * the element sequence on the wire instead of leaving it alphabetical.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class TSOXRepairDealDetails
    {
        /// <summary>
        /// Members with an Order value are written after any member without one, in ascending
        /// Order. A new field needs a number that keeps the existing positions intact.
        /// </summary>
        [DataMember(Order = 1)]
        public string Amount { get; set; }
        [DataMember(Order = 2)]
        public string CounterPartyName { get; set; }
        [DataMember(Order = 3)]
        public string ExternalOrderID { get; set; }
        [DataMember(Order = 4)]
        public string Price { get; set; }
        [DataMember(Order = 5)]
        public string TradeDate { get; set; }
        [DataMember(Order = 6)]
        public string SettlDate { get; set; }
        [DataMember(Order = 7)]
        public string AccIntrst { get; set; }
        [DataMember(Order = 8)]
        public string SettleAmt { get; set; }
        [DataMember(Order = 9)]
        public string YTM { get; set; }
        [DataMember(Order = 10)]
        public string FXRate { get; set; }
        [DataMember(Order = 11)]
        public string SettlementAmtInAlternateCcy { get; set; }
        [DataMember(Order = 12)]
        public string ExecTime { get; set; }
        [DataMember(Order = 13)]
        public string OrderNo { get; set; }
        [DataMember(Order = 14)]
        public string OrderHedgedAmt { get; set; }
        [DataMember(Order = 15)]
        public string Status { get; set; }
        [DataMember(Order = 16)]
        public string FxOps { get; set; }
        [DataMember(Order = 17)]
        public string OrderType { get; set; }
        [DataMember(Order = 18)]
        public string Units { get; set; }
        [DataMember(Order = 19)]
        public string DealerPortfolio { get; set; }
        
        /// <summary>
        /// MOID has no Order, so the serializer writes it first, ahead of Amount and every other
        /// ordered member, not last as declared.
        /// </summary>
        [DataMember]
        public string MOID { get; set; }
        
    }
}
