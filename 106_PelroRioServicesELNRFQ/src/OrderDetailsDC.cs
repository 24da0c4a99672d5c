/*
 * Carries one order's details as a data contract of string members only, so dates, percentages,
 * quantities and limit prices arrive as text for the caller to parse. No member sets an Order, so
 * elements are written and read in alphabetical order of name rather than declaration order.
 * BarrierPercentage goes first, for example, while Share and Upfront come after every ER_ member.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class OrderDetailsDC
    {
        [DataMember]
        public string Exchange { get; set; }

        [DataMember]
        public string Share { get; set; }

        [DataMember]
        public string SolveFor { get; set; }

        [DataMember]
        public string StrikePercentage { get; set; }

        [DataMember]
        public string PricePercentage { get; set; }

        [DataMember]
        public string Upfront { get; set; }

        [DataMember]
        public string Tenor { get; set; }

        [DataMember]
        public string TenorType { get; set; }

        [DataMember]
        public string ELNType { get; set; }

        [DataMember]
        public string SettlementWeeks { get; set; }

        [DataMember]
        public string SettlementDays { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string Notional { get; set; }

        [DataMember]
        public string BarrierPercentage { get; set; }

        [DataMember]
        public string BarrierType { get; set; }

        [DataMember]
        public string TradeDate { get; set; }

        [DataMember]
        public string SettlementDate { get; set; }

        [DataMember]
        public string ExpiryDate { get; set; }

        [DataMember]
        public string MaturityDate { get; set; }

        [DataMember]
        public string ER_ExerciseType { get; set; }

        [DataMember]
        public string ER_SecuritySubType { get; set; }

        [DataMember]
        public string ER_StrikeType { get; set; }

        /// <summary>
        /// ER_BarrierPercentage sits beside the unprefixed BarrierPercentage. The two are separate
        /// elements, and nothing in this class keeps them consistent.
        /// </summary>
        [DataMember]
        public string ER_BarrierPercentage { get; set; }

        [DataMember]
        public string ER_BarrierMonitoringMode { get; set; }

        /// <summary>
        /// IsRequired = false is the serializer's default, so this member and the others marked
        /// this way behave like plain DataMember members: an absent element simply leaves the
        /// property null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ER_BuySell { get; set; }

        [DataMember(IsRequired = false)]
        public string ER_Quanto_Currency { get; set; }

        [DataMember(IsRequired = false)]
        public string ER_UnderlyingCcy { get; set; }

        [DataMember]
        public string ER_SettlementType { get; set; }

        [DataMember(IsRequired = false)]
        public string ER_EQO_Quantity_Type { get; set; }
        
        [DataMember]
        public string ER_EmailId { get; set; }

        /// <summary>
        /// RFQID and PPID also appear on the pool record contract, where they carry explicit Order
        /// values; here they take their place alphabetically instead.
        /// </summary>
        [DataMember]
        public string RFQID { get; set; }
        [DataMember]
        public string PPID { get; set; }
        [DataMember]
        public string EP_OrderType { get; set; }


        [DataMember]
        public string EP_RM_Margin { get; set; }

        [DataMember]
        public string EP_Client_Price { get; set; }

        [DataMember]
        public string EP_Client_Yield { get; set; }

        [DataMember]
        public string EP_Deal_Booking_Branch { get; set; }

        [DataMember]
        public string ER_CashOrderQuantity { get; set; }

        /// <summary>
        /// The three limit prices are independent strings, and nothing in this class requires any
        /// of them to be set.
        /// </summary>
        [DataMember]
        public string ER_LimitPrice1 { get; set; }


        [DataMember]
        public string ER_LimitPrice2 { get; set; }

        [DataMember]
        public string ER_LimitPrice3 { get; set; }

        [DataMember]
        public string ER_RMName { get; set; }

	}
}
