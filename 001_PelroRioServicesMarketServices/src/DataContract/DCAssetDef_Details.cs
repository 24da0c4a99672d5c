/*
 * Carries one asset definition record through DataContractSerializer as 44 string members with
 * explicit Order values 1 to 44, so elements go on the wire in that numeric sequence rather than
 * in source order. Every value is carried as text, including numeric-looking ones such as
 * DecimalRate, LotSize and ID. The class does no parsing or validation, and an absent element
 * leaves its property null.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.DataContract
{
    /// <summary>
    /// Only members marked DataMember are serialized, and all 44 properties here carry it, so a new
    /// property added without the attribute stays off the wire.
    /// </summary>
    [DataContract]
    public class DCAssetDef_Details
    {
        /// <summary>
        /// Receivers read elements in Order sequence, and an element arriving out of that sequence
        /// is not matched to its member. Existing numbers should therefore stay fixed, and new
        /// members should take 45 and above rather than be slotted between current values.
        /// </summary>
        [DataMember(Order = 1)]
        public string Code { get; set; }
        [DataMember(Order = 2)]
        public string LongName { get; set; }
        [DataMember(Order = 3)]
        public string QuotedAgainst { get; set; }
        [DataMember(Order = 4)]
        public string QuotationOrder { get; set; }
        [DataMember(Order = 5)]
        public string DecimalAmount { get; set; }
        [DataMember(Order = 6)]
        public string DecimalRate { get; set; }
        /// <summary>
        /// YearBasisShortTerm and YearBasisShortTermString are independent members, and nothing
        /// here keeps one consistent with the other. The same holds for the long-term pair and the
        /// three FixedHoliday pairs.
        /// </summary>
        [DataMember(Order = 7)]
        public string YearBasisShortTerm { get; set; }
        [DataMember(Order = 8)]
        public string YearBasisShortTermString { get; set; }
        [DataMember(Order = 9)]
        public string YearBasisLongTerm { get; set; }
        [DataMember(Order = 10)]
        public string YearBasisLongTermString { get; set; }
        [DataMember(Order = 11)]
        public string TypeMarket { get; set; }
        [DataMember(Order = 12)]
        public string TypeAsset { get; set; }
        [DataMember(Order = 13)]
        public string GeoCity { get; set; }
        [DataMember(Order = 14)]
        public string GeoCountry { get; set; }
        [DataMember(Order = 15)]
        public string GeoRegion { get; set; }
        [DataMember(Order = 16)]
        public string FixedHolidayFriday { get; set; }
        [DataMember(Order = 17)]
        public string FixedHolidayFridayString { get; set; }
        [DataMember(Order = 18)]
        public string FixedHolidaySaturday { get; set; }
        [DataMember(Order = 19)]
        public string FixedHolidaySaturdayString { get; set; }
        [DataMember(Order = 20)]
        public string FixedHolidaySunday { get; set; }
        [DataMember(Order = 21)]
        public string FixedHolidaySundayString { get; set; }
        [DataMember(Order = 22)]
        public string SettlementCutoff { get; set; }
        [DataMember(Order = 23)]
        public string SettlementMode { get; set; }
        [DataMember(Order = 24)]
        public string SettlementRealTime { get; set; }
        [DataMember(Order = 25)]
        public string Misc1 { get; set; }
        [DataMember(Order = 26)]
        public string Misc2 { get; set; }
        [DataMember(Order = 27)]
        public string Misc3 { get; set; }
        [DataMember(Order = 28)]
        public string Remark { get; set; }
        [DataMember(Order = 29)]
        public string AlternateIdentifierAlias { get; set; }
        [DataMember(Order = 30)]
        public string AlternateIdentifierAmount { get; set; }
        [DataMember(Order = 31)]
        public string AlternateIdentifierNumeric { get; set; }
        [DataMember(Order = 32)]
        public string CategoryRisk { get; set; }
        [DataMember(Order = 33)]
        public string CategoryGroup { get; set; }
        [DataMember(Order = 34)]
        public string RiskIRVol { get; set; }
        [DataMember(Order = 35)]
        public string RiskFXVol { get; set; }
        [DataMember(Order = 36)]
        public string ActivationFlag { get; set; }
        [DataMember(Order = 37)]
        public string LotSize { get; set; }
        [DataMember(Order = 38)]
        public string Unit { get; set; }
        [DataMember(Order = 39)]
        public string QuoteType { get; set; }
        [DataMember(Order = 40)]
        public string Rate_Interpolation_Basis { get; set; }
        /// <summary>
        /// ID is a string here, while DCGetCrossDefDetails and DCPairCrossDef declare ID as Int64,
        /// so values copied between these contracts need an explicit conversion.
        /// </summary>
        [DataMember(Order = 41)]
        public string ID { get; set; }
        [DataMember(Order = 42)]
        public string DisplayPriority { get; set; }
        [DataMember(Order = 43)]
        public string DisplayColor { get; set; }
        [DataMember(Order = 44)]
        public string RateSave { get; set; }
    }
}
