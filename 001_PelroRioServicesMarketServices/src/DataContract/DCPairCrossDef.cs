/*
 * Carries a cross pair definition much like DCGetCrossDefDetails, but without Order values or the
 * String companion members, and with RateCurrent in place of CurrentRate. ID is an Int64 and every
 * other member is a string. Because no Order is given, the serializer emits members in ordinal
 * name order, whatever order they are declared in here.
 */
using System;


using System.Runtime.Serialization;
namespace PelroRio.Services.MarketServices.DataContract
{
    [DataContract]
    public class DCPairCrossDef
    {

        /// <summary>
        /// Although declared first, ID serializes after every member starting with A to H, such as
        /// GeoRegion, and a missing ID element deserializes as 0.
        /// </summary>
        [DataMember]
        public Int64 ID { get; set; }

        /// <summary>
        /// No Name or Order is pinned, so renaming any property changes both its element name and
        /// its position in the ordinal ordering.
        /// </summary>
        [DataMember]
        public string Code{ get; set; }
        [DataMember]
        public string LongName{ get; set; }
        [DataMember]
        public string Asset1{ get; set; }
        [DataMember]
        public string Asset2{ get; set; }
        /// <summary>
        /// Asset1ID and Asset2ID are text, unlike the Int64 ID, and nothing checks that they match
        /// Asset1 and Asset2.
        /// </summary>
        [DataMember]
        public string Asset1ID{ get; set; }
        [DataMember]
        public string Asset2ID{ get; set; }
        [DataMember]
        public string DecimalAmount{ get; set; }
        [DataMember]
        public string DecimalRate{ get; set; }
        [DataMember]
        public string PointShift{ get; set; }
        [DataMember]
        public string YearBasisShortTerm{ get; set; }
        [DataMember]
        public string YearBasisLongTerm{ get; set; }
        [DataMember]
        public string AssetCross{ get; set; }
        [DataMember]
        public string AssetOrder{ get; set; }
        [DataMember]
        public string GeoCity{ get; set; }
        [DataMember]
        public string GeoCountry{ get; set; }
        [DataMember]
        public string GeoRegion{ get; set; }
        [DataMember]
        public string FixedHolidayFriday{ get; set; }
        [DataMember]
        public string FixedHolidaySaturday{ get; set; }
        [DataMember]
        public string FixedHolidaySunday{ get; set; }
        [DataMember]
        public string SettlementCutoff{ get; set; }
        [DataMember]
        public string SettlementMode{ get; set; }
        [DataMember]
        public string SettlementRealTime{ get; set; }
        [DataMember]
        public string Misc1{ get; set; }
        [DataMember]
        public string Misc2{ get; set; }
        [DataMember]
        public string Misc3{ get; set; }
        [DataMember]
        public string Remark{ get; set; }
        [DataMember]
        public string DisplayPriority{ get; set; }
        [DataMember]
        public string DisplayColor{ get; set; }
        [DataMember]
        public string AlternateIdentifierAlias{ get; set; }
        [DataMember]
        public string AlternateIdentifierAmount{ get; set; }
        [DataMember]
        public  string AlternateIdentifierNumeric{ get; set; }
        [DataMember]
        public string TypeMarket{ get; set; }
        [DataMember]
        public string TypeAsset{ get; set; }
        [DataMember]
        public string CategoryRisk{ get; set; }
        [DataMember]
        public string CategoryGroup{ get; set; }
        [DataMember]
        public string RiskIRVol{ get; set; }
        [DataMember]
        public string RiskFXVol{ get; set; }
        [DataMember]
        public string ActivationFlag{ get; set; }
        [DataMember]
        public string LotSize{ get; set; }
        [DataMember]
        public string Unit{ get; set; }
        /// <summary>
        /// RateSave and RateCurrent are plain strings with no parsing, so rate precision and format
        /// depend on the producer. DecimalRate is a separate member and is not applied to them
        /// here.
        /// </summary>
        [DataMember]
        public string RateSave{ get; set; }
        [DataMember]
        public string RateCurrent{ get; set; }
        [DataMember]
        public string QuoteType{ get; set; }
        /// <summary>
        /// In ordinal order Left_USD_Pair serializes between ID and LongName, and Right_USD_Pair
        /// between Remark and RiskFXVol, not at the end where they are declared.
        /// </summary>
        [DataMember]
        public string Left_USD_Pair { get; set; }
        [DataMember]
        public string Right_USD_Pair { get; set; }
        [DataMember]
        public string Bid_Calculation_Method { get; set; }
        [DataMember]
        public string Ask_Calculation_Method { get; set; }
        [DataMember]
        public string Delta_Reference_Ccy { get; set; }
    }
}
