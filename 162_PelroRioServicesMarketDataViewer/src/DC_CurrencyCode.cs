/*
 * Declares data-contract classes for DataContractSerializer, each carrying only string properties,
 * so codes, dates, rates and spreads cross the wire as text with no parsing or checks here.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.MarketDataViewer
{
    [DataContract]
    public class DC_CurrencyCode
    {
        /// <summary>
        /// Order fixes each member's position in the serialized output, lowest first; changing
        /// these numbers changes the layout that existing senders and readers expect.
        /// </summary>
        [DataMember(Order = 1)]
        public string Code { get; set; }
    }
    [DataContract]
    public class DC_CurrencyPairCode
    {
        [DataMember(Order = 1)]
        public string Code { get; set; }
    }
    [DataContract]
    public class DC_MDCurrencyHeader
    {
        [DataMember(Order = 1)]
        public string RowItemText { get; set; }

        /// <summary>
        /// Paired with RowItemText so one instance holds both the shown text and the value of a
        /// single row.
        /// </summary>
        [DataMember(Order = 2)]
        public string RowItemValue { get; set; }

    }
    [DataContract]
    public class DC_HolidayDetails
    {
        /// <summary>
        /// Kept as a string, so no date format is enforced and whatever text the sender supplies
        /// passes through unchanged.
        /// </summary>
        [DataMember(Order = 1)]
        public string HolidayDate { get; set; }
        [DataMember(Order = 2)]
        public string HolidayName { get; set; }
    }
    [DataContract]
    public class DC_TenorGridDetails
    {
        [DataMember(Order = 1)]
        public string YCTenorCode { get; set; }
        [DataMember(Order = 2)]
        public string YCRateMid { get; set; }
    }
    [DataContract]
    public class DC_TenorSpreadDetails
    {
        [DataMember(Order = 1)]
        public string MoneyMaturity { get; set; }
        [DataMember(Order = 2)]
        public string MoneyYield { get; set; }
        [DataMember(Order = 3)]
        public string MoneySpread { get; set; }
    }
    [DataContract]
    public class DC_crossGridDetails
    {
        /// <summary>
        /// Without a Name on DataMember, the serialized element name is the property name exactly
        /// as spelled, so renaming code or currencyspotrate would stop existing messages from
        /// matching.
        /// </summary>
        [DataMember(Order = 1)]
        public string code { get; set; }
        [DataMember(Order = 2)]
        public string AssetOrder { get; set; }
        [DataMember(Order = 3)]
        public string DecimalRate { get; set; }
        [DataMember(Order = 4)]
        public string PointShift { get; set; }
        [DataMember(Order = 5)]
        public string Misc2 { get; set; }
        [DataMember(Order = 6)]
        public string Misc3 { get; set; }
        [DataMember(Order = 7)]
        public string currencyspotrate { get; set; }
        [DataMember(Order = 8)]
        public string currencyBidspotrate { get; set; }
    }
    [DataContract]
    public class DC_volGridDetails
    {
        [DataMember(Order = 1)]
        public string SoftMaturity { get; set; }
        /// <summary>
        /// Members are read in the Order given, not the order written in source.
        /// </summary>
        [DataMember(Order = 2)]
        public string s10dP { get; set; }
        [DataMember(Order = 3)]
        public string s25dP { get; set; }
        [DataMember(Order = 4)]
        public string ATM { get; set; }
        [DataMember(Order = 5)]
        public string s25dC { get; set; }
        [DataMember(Order = 6)]
        public string s10dC { get; set; }
    }
    [DataContract]
    public class DC_SalesDetails
    {
        [DataMember(Order = 1)]
        public string SalesMaturity { get; set; }
        [DataMember(Order = 2)]
        public string SalesSpread { get; set; }
    }
    [DataContract]
    public class DC_OptionDetails
    {
        [DataMember(Order = 1)]
        public string OptionMaturity { get; set; }
        [DataMember(Order = 2)]
        public string OptionSpread { get; set; }
    }

    [DataContract]
    public class DC_HolidayCalendarCurrency
    {
        /// <summary>
        /// Reuses the HolidayDate name from DC_HolidayDetails, but the two stay separate contracts
        /// and do not share a type.
        /// </summary>
        [DataMember(Order = 1)]
        public string HolidayCcy { get; set; }
        [DataMember(Order = 2)]
        public string HolidayDate { get; set; }
    }

}
