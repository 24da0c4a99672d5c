/*
 * Two data contracts for a tranche lookup: DC_TracheLookupOutput_DTO holds results as strings, and
 * DC_TracheLookupRFQDetails holds details with a typed TradeDate. Both fix member order with
 * Order, which sets the element order DataContractSerializer writes and, for XML, the order it
 * expects when reading.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELI_Flexi_Pricer
{
    [DataContract()]
    public class  DC_TracheLookupOutput_DTO
    {
        /// <summary>
        /// Order values rise from 1, and members that share an Order value are placed
        /// alphabetically.
        /// </summary>
        [DataMember(Order = 1)]
        public string IB_Price { get; set; }
        [DataMember(Order = 2)]
        public string CouponPerc { get; set; }
        [DataMember(Order = 3)]
        public string KO { get; set; }
        [DataMember(Order = 4)]
        public string KI { get; set; }
        [DataMember(Order = 5)]
        public string SolveFor { get; set; }
        [DataMember(Order = 6)]
        public string Asset { get; set; }
        [DataMember(Order = 7)]
        public string Soft_Tenor { get; set; }
        [DataMember(Order = 8)]
        public string EQCKOFreq { get; set; }
        [DataMember(Order = 9)]
        public string EQCKIFreq { get; set; }
        [DataMember(Order = 10)]
        public string CouponFreqEQC{ get; set; }
        /// <summary>
        /// Trade_Date is text here, while the details type below uses DateTime for TradeDate.
        /// </summary>
        [DataMember(Order = 11)]
        public string Trade_Date { get; set; }
        [DataMember(Order = 12)]
        public string Currency { get; set; }
        [DataMember(Order = 13)]
        public string RFQ_Id { get; set; }
        [DataMember(Order = 14)]
        public string Tranche_Number { get; set; }
        [DataMember(Order = 15)]
        public string Strike_Price { get; set; }
        [DataMember(Order = 16)]
        public string Upfront { get; set; }
        [DataMember(Order = 17)]
        public string Product_Name { get; set; }
        [DataMember(Order = 18)]
        public string Issuer { get; set; }
        [DataMember(Order = 19)]
        public string LowCouponPerc { get; set; }

        /// <summary>
        /// This shares Order 19 with LowCouponPerc, so the two are ranked by name: LowCouponPerc
        /// comes first, then Note_Master_Id, then CouponBarrier at 20.
        /// </summary>
        [DataMember(Order = 19)]
        public string Note_Master_Id { get; set; }
        [DataMember(Order = 20)]
        public string CouponBarrier { get; set; }
    }

    /// <summary>
    /// Every member except TradeDate is a string, so percentages and tranche numbers pass through
    /// as text.
    /// </summary>
    [DataContract()]
    public class DC_TracheLookupRFQDetails
    {
        /// <summary>
        /// DateTime is a value type, so an absent TradeDate reads back as DateTime.MinValue, not
        /// null.
        /// </summary>
        [DataMember(Order = 1)]
        public DateTime TradeDate { get; set; }
        [DataMember(Order = 2)]
        public string ProductType { get; set; }
        [DataMember(Order = 3)]
        public string Currency { get; set; }
        [DataMember(Order = 4)]
        public string Asset { get; set; }
        [DataMember(Order = 5)]
        public string Tenor { get; set; }
        [DataMember(Order = 6)]
        public string KO_Type { get; set; }
        [DataMember(Order = 7)]
        public string KI_Type { get; set; }
        [DataMember(Order = 8)]
        public string ObservationFreq { get; set; }
        [DataMember(Order = 9)]
        public string CouponPerc { get; set; }
        [DataMember(Order = 10)]
        public string LowCouponPerc { get; set; }
        [DataMember(Order = 11)]
        public string Issuer { get; set; }
        [DataMember(Order = 12)]
        public string KOPerc { get; set; }
        [DataMember(Order = 13)]
        public string KIPerc { get; set; }
        [DataMember(Order = 14)]
        public string Tranche_Number { get; set; }
        [DataMember(Order = 15)]
        public string StrikePerc { get; set; }
        [DataMember(Order = 16)]
        public string UpfrontPerc { get; set; }
        /// <summary>
        /// Order 17 places CouponBarrier last, matching its position in the declaration.
        /// </summary>
        [DataMember(Order = 17)]
        public string CouponBarrier { get; set; }
    }

}
