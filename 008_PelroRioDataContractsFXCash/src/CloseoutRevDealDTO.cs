/*
 * Describes the CloseoutRevDeal side of a closeout request: amounts, customer and bank rates,
 * spread, remark, last-action stamp, price provider and quote identifiers, pricing and booking
 * types, tenor, dates, pair, product and reason code. It travels next to CloseoutParentDealDTO
 * under the request header.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class CloseoutRevDealDTO
	{
        [DataMember(Order = 1)]
        public long Deal_No { get; set; }
        [DataMember(Order = 2)]
        public string Deal_Status { get; set; }
        [DataMember(Order = 3)]
        public double? CCY1Amount { get; set; }
        [DataMember(Order = 4)]
        public double? CCY2Amount { get; set; }
        [DataMember(Order = 5)]
        public double? CustRate { get; set; }
        [DataMember(Order = 6)]
        public double? BankRate { get; set; }
        [DataMember(Order = 7)]
        public double? CustomerSpread { get; set; }
        [DataMember(Order = 8)]
        public string Remark { get; set; }
        [DataMember(Order = 9)]
        public string LastAction_By { get; set; }
        [DataMember(Order = 10)]
        public string LastAction_At { get; set; }
        [DataMember(Order = 11)]
        public string PriceProviderId { get; set; }
        [DataMember(Order = 12)]
        public string ExternalQuoteID { get; set; }
        /// <summary>
        /// PelroRioPriceQuoteId is a non-nullable long, so a missing value arrives as 0.
        /// ExternalQuoteID and PriceQuoteRef are separate string identifiers.
        /// </summary>
        [DataMember(Order = 13)]
        public long PelroRioPriceQuoteId { get; set; }
        /// <summary>
        /// PricingType and BookingType are enums from the Enums namespace. They are serialized by
        /// member name, so both ends need matching enum definitions for a value to deserialize.
        /// </summary>
        [DataMember(Order = 14)]
        public PelroRio.DataContracts.FXCash.Enums.PelroRioPricingType PricingType { get; set; }
        [DataMember(Order = 15)]
        public PelroRio.DataContracts.FXCash.Enums.PelroRioBookingType BookingType { get; set; }
        [DataMember(Order = 16)]
        public string TenorCode { get; set; }
        /// <summary>
        /// ValueDate, FixingDate, TradeDate and SpotDate are strings, so the contract enforces no
        /// date format; producer and consumer must agree on one.
        /// </summary>
        [DataMember(Order = 17)]
        public string ValueDate { get; set; }
        [DataMember(Order = 18)]
        public string FixingDate { get; set; }
        [DataMember(Order = 19)]
        public string TradeDate { get; set; }
        [DataMember(Order = 20)]
        public string SpotDate { get; set; }
        [DataMember(Order = 21)]
        public string CurrencyPair { get; set; }
        [DataMember(Order = 22)]
        public string ProductCode { get; set; }
        [DataMember(Order = 23)]
        public string PriceQuoteRef { get; set; }
        [DataMember(Order = 24)]
        public string Reason_Code { get; set; }
    }
}
