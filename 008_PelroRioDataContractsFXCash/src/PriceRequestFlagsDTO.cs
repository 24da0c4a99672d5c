using System;
using PelroRio.DataContracts.FXCash.Enums;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// Enum members must match a value defined on the receiving side, or deserialization fails.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/27/JUN/2018/PriceRequestFlagsDTO")]
    public class PriceRequestFlagsDTO
    {
        /// <summary>
        /// Attribute <para>This parameter identifies the entry mode that is to be used for the price quote being/to be requested.</para> <para>This Parameter is Mandatory</para><para>Accepted value: "Amount", "CounterAmount", "TradeCurrency" and "SettlementCurrency".</para>
        /// </summary>
        [DataMember(Order = 1)]
        public FinTELREREXEntryMode EntryMode { get; set; }
        /// <summary>
        /// <para> This parameter identifies the pricing type for which the quote is being booked.</para> <para>This Parameter is Mandatory </para> <para>Accepted values: "INTERNAL/EXTERNAL/BEST</para>
        /// </summary>
        [DataMember(Order = 2)]
        public PelroRioPricingType PricingType { get; set; }
        /// <summary>
        /// <para>Attribute This parameter identifies whether it's a Booking Quote or a First Price Query.</para> <para>This Parameter is Mandatory.</para> <para>Accepted value: "True", "False"</para>
        /// </summary>
        [DataMember(Order = 3)]
        public Boolean IsBookingQuote { get; set; }

        /// <summary>
        /// <para>Attribute This parameter identitfies whether client exception,currency exception and limits rules are ignored with or without overrides.</para> 
        ///<para> This parameter is ignored in case of booking quotes</para>
        /// </summary>
        [DataMember(Order = 4)]
        public Boolean OverrideExceptionRules { get; set; }

    }
}
