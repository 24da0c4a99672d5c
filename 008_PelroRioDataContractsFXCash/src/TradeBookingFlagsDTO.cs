using System;
using PelroRio.DataContracts.FXCash.Enums;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// The class name differs from the file name, while the namespace uses the class name, so the
    /// wire contract follows the class.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/26/JUN/2018/TradeBookingFlagsDTO")]
    public class TradeBookingFlagsDTO
    {
        /// <summary>
        /// Attribute This parameter identifies the entry mode that is to be used for the price quote being/to be requested. This Parameter is Mandatory. Accepted values are: Amount, CounterAmount, TradeCurrency and SettlementCurrency.
        /// </summary>
        [DataMember(Order = 1)]
        public FinTELREREXEntryMode EntryMode { get; set; }

        /// <summary>
        /// Attribute <para>This parameter identifies the pricing type for which the quote is being booked. This Parameter is Mandatory</para> <para>Accepted values: "INTERNAL/EXTERNAL/BEST</para>
        /// </summary>
        [DataMember(Order = 2)]
        public PelroRioPricingType PricingType { get; set; }

        /// <summary>
        /// Attribute <para>This parameter identifies the Booking type for the trade booking.</para> <para>This Parameter is Mandatory. Accepted values: "TRADE" for trade execution without payment and "PAY" for trade execution with payment booking</para>
        /// </summary>
        [DataMember(Order = 3)]
        public PelroRioBookingType BookingType { get; set; }

        /// <summary>
        /// Attribute Dealer RFQ Booking or Normal Booking
        /// </summary>
        [DataMember(Order = 4)]
        public Boolean DealerRFQBooking { get; set; }

        /// <summary>
        /// Attribute This parameter identifies whether currency exception and limits rules are ignored with or without overrides.
        /// </summary>
        [DataMember(Order = 5)]
        public Boolean OverrideExceptionRules { get; set; }

        /// <summary>
        /// Attribute This parameter identifies whether Market Variation Check exception rules are ignored with or without overrides.
        /// </summary>
        [DataMember(Order = 6)]
        public Boolean OverrideMinSpreadRules { get; set; }

    }
}
