/*
 * Defines three serializable data contracts that carry asset and currency-pair definition records
 * between service and client. None of them holds logic, so every rule lives in the attributes.
 * DataContractSerializer turns each public property marked DataMember into an element named
 * exactly after the property, and orders those elements by their Order value where one is set.
 * Nearly every value travels as a string, so numbers, dates and flags arrive as text that callers
 * must parse. The three types share no state and are not linked in code; they only repeat several
 * property names.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.UnderlyingSetup
{
    /// <summary>
    /// Flat asset row with an explicit wire order from 1 to 83. Only properties marked DataMember
    /// are serialized, so a property added without the attribute stays local. Elements are matched
    /// by name and sequence, so renaming a property or changing its Order alters the contract that
    /// existing clients expect.
    /// </summary>
    [DataContract]
    public class DCGetAssetDeatilsWithFilter_EQC
    {
        /// <summary>
        /// ID is Int64 and is not nullable. If the element is missing on deserialization, the
        /// property keeps its default of 0, so a missing ID and an ID of zero look the same to the
        /// caller.
        /// </summary>
        [DataMember(Order = 1)]
        public Int64 ID { get; set; }
        [DataMember(Order = 2)]
        public String Code { get; set; }
        [DataMember(Order = 3)]
        public String LongName { get; set; }
        [DataMember(Order = 4)]
        public String QuotedAgainst { get; set; }
        [DataMember(Order = 5)]
        public String TypeMarket { get; set; }
        [DataMember(Order = 6)]
        public String TypeAsset { get; set; }
        [DataMember(Order = 7)]
        public String DecimalAmount { get; set; }
        [DataMember(Order = 8)]
        public String DecimalRate { get; set; }
        [DataMember(Order = 9)]
        public String SettlementMode { get; set; }
        [DataMember(Order = 10)]
        public String QuoteType { get; set; }
        [DataMember(Order = 11)]
        public String AlternateIdentifierAlias { get; set; }
        /// <summary>
        /// The element name is copied verbatim from the property, so this member goes over the wire
        /// as lotSize in lower case, while DCAssetDef_Details sends LotSize. Matching is
        /// case-sensitive, so the two types do not exchange this value by name.
        /// </summary>
        [DataMember(Order = 12)]
        public String lotSize { get; set; }
        [DataMember(Order = 13)]
        public String Unit { get; set; }
        [DataMember(Order = 14)]
        public String ActivationFlag { get; set; }
        [DataMember(Order = 15)]
        public String displaycolor { get; set; }

        [DataMember(Order = 16)]
        public String Bloomberg_Code { get; set; }
        [DataMember(Order = 17)]
        public String NEWLY_Listed_YN { get; set; }
        [DataMember(Order = 18)]
        public String AD_NDF_YN { get; set; }
        [DataMember(Order = 19)]
        public String displaycolor1 { get; set; }
        [DataMember(Order = 20)]
        public String IsVerify { get; set; }
        [DataMember(Order = 21)]
        public String Verified_By { get; set; }
        [DataMember(Order = 22)]
        public String Verified_At { get; set; }
        [DataMember(Order = 23)]
        public String IsPending { get; set; }
        [DataMember(Order = 24)]
        public String Rejected_YN { get; set; }
        [DataMember(Order = 25)]
        public String Rejected_At { get; set; }
        [DataMember(Order = 26)]
        public String Rejected_By { get; set; }
        /// <summary>
        /// Rejected_By and CategoryRisk both carry Order 26. DataContractSerializer sorts members
        /// that share an Order by ordinal name comparison, so CategoryRisk is written before
        /// Rejected_By.
        /// </summary>
        [DataMember(Order = 26)]
        public String CategoryRisk { get; set; }
        [DataMember(Order = 27)]
        public String Industry_Sector { get; set; }
        [DataMember(Order = 28)]
        public String CategoryGroup { get; set; }
        [DataMember(Order = 29)]
        public String Equity_Risk_Score { get; set; }
        [DataMember(Order = 30)]
        public String ISIN_code { get; set; }
        [DataMember(Order = 31)]
        public String Equity_Asset_Class { get; set; }
        [DataMember(Order = 32)]
        public String GeoRegion { get; set; }
        /// <summary>
        /// Asset_group shares Order 32 with GeoRegion. Ordinal name sorting puts Asset_group first,
        /// because A sorts before G.
        /// </summary>
        [DataMember(Order = 32)]
        public String Asset_group { get; set; }

        [DataMember(Order = 33)]
        public String AlternateLongName { get; set; }
        [DataMember(Order = 34)]
        public String Suspended_At { get; set; }
        [DataMember(Order = 35)]
        public String draft_Suspended_At { get; set; }
        [DataMember(Order = 36)]
        public String Misc1 { get; set; }
        [DataMember(Order = 37)]
        public String YearBasisShortTerm { get; set; }
        [DataMember(Order = 38)]
        public String YearBasisLongTerm { get; set; }
        [DataMember(Order = 39)]
        public String GeoCity { get; set; }
        [DataMember(Order = 40)]
        public String GeoCountry { get; set; }
        [DataMember(Order = 41)]
        public String Misc2 { get; set; }
        [DataMember(Order = 42)]
        public String DisplayPriority { get; set; }
        [DataMember(Order = 43)]
        public String Remark { get; set; }
        [DataMember(Order = 44)]
        public String Restructured_YN { get; set; }
        [DataMember(Order = 45)]
        public String Open_Date { get; set; }
        [DataMember(Order = 46)]
        public String Close_Date { get; set; }
        [DataMember(Order = 47)]
        public String IPO_Bid_Price_Lower { get; set; }
        [DataMember(Order = 48)]
        public String IPO_Bid_Price_Upper { get; set; }
        [DataMember(Order = 49)]
        public String Customer_Price { get; set; }
        [DataMember(Order = 50)]
        public String Pricelist_YN { get; set; }
        [DataMember(Order = 51)]
        public String First_Settle_Date { get; set; }
        [DataMember(Order = 52)]
        public String Delisted { get; set; }
        [DataMember(Order = 53)]
        public String Suspension_YN { get; set; }
        [DataMember(Order = 54)]
        public String Restricted { get; set; }
        [DataMember(Order = 55)]
        public String AssetExemption { get; set; }
        [DataMember(Order = 56)]
        public String MaxLotsAllowed { get; set; }
        [DataMember(Order = 57)]
        public String PublishToSales { get; set; }
        [DataMember(Order = 58)]
        public String ExecutionVenue { get; set; }
        [DataMember(Order = 59)]
        public String LTV { get; set; }
        [DataMember(Order = 60)]
        public String Restricted_Nations { get; set; }
        [DataMember(Order = 61)]
        public String Misc3 { get; set; }
        [DataMember(Order = 62)]
        public String MarketCapitalisation { get; set; }
        [DataMember(Order = 63)]
        public String Divide_Factor { get; set; }
        [DataMember(Order = 64)]
        public String CreatedAt { get; set; }
        [DataMember(Order = 65)]
        public String CreatedBy { get; set; }
        [DataMember(Order = 66)]
        public String EditedAt { get; set; }
        [DataMember(Order = 67)]
        public String EditedBy { get; set; }
        [DataMember(Order = 68)]
        public String SecurityType { get; set; }
        [DataMember(Order = 69)]
        public String MurexCode { get; set; }
        [DataMember(Order = 70)]
        public String DigitalYN { get; set; }
        [DataMember(Order = 71)]
        public String Blacklisted { get; set; }
        /// <summary>
        /// Order jumps from 71 to 74. Order values only sort the members, so the gap produces no
        /// empty elements. A member added later at 72 or 73 would be written between Blacklisted
        /// and TradingStartTime.
        /// </summary>
        [DataMember(Order = 74)]
        public String TradingStartTime { get; set; }
        [DataMember(Order = 75)]
        public String TradingEndTime { get; set; }
        [DataMember(Order = 76)]
        public String Calendar { get; set; }
        [DataMember(Order = 77)]
        public String TempBlacklisted { get; set; }
        /// <summary>
        /// MaxNotional is a float, which holds about seven significant decimal digits. A value such
        /// as 123456789 is stored as 123456792, so large notionals lose precision when they pass
        /// through this contract. A missing element leaves it at 0.
        /// </summary>
        [DataMember(Order = 78)]
        public float MaxNotional { get; set; }
        [DataMember(Order = 79)]
        public String MaxMaturity { get; set; }

        /// <summary>
        /// Underlying_Type, HasVariation, Blacklist_Reason and Variation close the sequence at 80
        /// to 83. A new member given an Order above 83 is written after all existing elements and
        /// leaves their positions unchanged.
        /// </summary>
        [DataMember(Order = 80)]
        public String Underlying_Type { get; set; }
        [DataMember(Order = 81)]
        public String HasVariation { get; set; }
        [DataMember(Order = 82)]
        public String Blacklist_Reason { get; set; }
        [DataMember(Order = 83)]
        public String Variation { get; set; }
    }

    /// <summary>
    /// Asset definition record with its own Order sequence from 1 to 44. This sequence is
    /// independent of DCGetAssetDeatilsWithFilter_EQC, even for members with the same name.
    /// </summary>
    [DataContract]
    public class DCAssetDef_Details
    {
        [DataMember(Order = 1)]
        public String Code { get; set; }
        [DataMember(Order = 2)]
        public String LongName { get; set; }
        [DataMember(Order = 3)]
        public String QuotedAgainst { get; set; }
        [DataMember(Order = 4)]
        public String QuotationOrder { get; set; }
        [DataMember(Order = 5)]
        public String DecimalAmount { get; set; }
        [DataMember(Order = 6)]
        public String DecimalRate { get; set; }
        [DataMember(Order = 7)]
        public String YearBasisShortTerm { get; set; }
        /// <summary>
        /// Several settings appear twice, once as a value and once as a matching String member,
        /// such as YearBasisShortTerm and YearBasisShortTermString. Both are plain properties, and
        /// nothing in this class keeps the pair consistent, so whoever fills the object must set
        /// each one.
        /// </summary>
        [DataMember(Order = 8)]
        public String YearBasisShortTermString { get; set; }
        [DataMember(Order = 9)]
        public String YearBasisLongTerm { get; set; }
        [DataMember(Order = 10)]
        public String YearBasisLongTermString { get; set; }
        [DataMember(Order = 11)]
        public String TypeMarket { get; set; }
        [DataMember(Order = 12)]
        public String TypeAsset { get; set; }
        [DataMember(Order = 13)]
        public String GeoCity { get; set; }
        [DataMember(Order = 14)]
        public String GeoCountry { get; set; }
        [DataMember(Order = 15)]
        public String GeoRegion { get; set; }
        [DataMember(Order = 16)]
        public String FixedHolidayFriday { get; set; }
        /// <summary>
        /// The fixed-holiday flags for Friday, Saturday and Sunday follow the same value-and-String
        /// pattern, and each half is serialized on its own.
        /// </summary>
        [DataMember(Order = 17)]
        public String FixedHolidayFridayString { get; set; }
        [DataMember(Order = 18)]
        public String FixedHolidaySaturday { get; set; }
        [DataMember(Order = 19)]
        public String FixedHolidaySaturdayString { get; set; }
        [DataMember(Order = 20)]
        public String FixedHolidaySunday { get; set; }
        [DataMember(Order = 21)]
        public String FixedHolidaySundayString { get; set; }
        [DataMember(Order = 22)]
        public String SettlementCutoff { get; set; }
        [DataMember(Order = 23)]
        public String SettlementMode { get; set; }
        [DataMember(Order = 24)]
        public String SettlementRealTime { get; set; }
        [DataMember(Order = 25)]
        public String Misc1 { get; set; }
        [DataMember(Order = 26)]
        public String Misc2 { get; set; }
        [DataMember(Order = 27)]
        public String Misc3 { get; set; }
        [DataMember(Order = 28)]
        public String Remark { get; set; }
        [DataMember(Order = 29)]
        public String AlternateIdentifierAlias { get; set; }
        [DataMember(Order = 30)]
        public String AlternateIdentifierAmount { get; set; }
        [DataMember(Order = 31)]
        public String AlternateIdentifierNumeric { get; set; }
        [DataMember(Order = 32)]
        public String CategoryRisk { get; set; }
        [DataMember(Order = 33)]
        public String CategoryGroup { get; set; }
        [DataMember(Order = 34)]
        public String RiskIRVol { get; set; }
        [DataMember(Order = 35)]
        public String RiskFXVol { get; set; }
        [DataMember(Order = 36)]
        public String ActivationFlag { get; set; }
        [DataMember(Order = 37)]
        public String LotSize { get; set; }
        [DataMember(Order = 38)]
        public String Unit { get; set; }
        [DataMember(Order = 39)]
        public String QuoteType { get; set; }
        [DataMember(Order = 40)]
        public String Rate_Interpolation_Basis { get; set; }
        /// <summary>
        /// ID is a string here, at Order 41. A value copied from the Int64 ID of the other two
        /// types must be converted to text and back, and a non-numeric string would fail that
        /// conversion.
        /// </summary>
        [DataMember(Order = 41)]
        public String ID { get; set; }
        [DataMember(Order = 42)]
        public String DisplayPriority { get; set; }
        [DataMember(Order = 43)]
        public String DisplayColor { get; set; }
        /// <summary>
        /// RateSave closes this type at Order 44. DCPairCrossDef carries RateSave as well as
        /// RateCurrent, which this type lacks.
        /// </summary>
        [DataMember(Order = 44)]
        public String RateSave { get; set; }
    }

    /// <summary>
    /// Currency pair or cross definition whose DataMember attributes set no Order.
    /// DataContractSerializer then writes the members in ordinal alphabetical order of their names,
    /// not in declaration order, so Ask_Calculation_Method comes before Asset1 and ID comes after
    /// GeoRegion. Moving a property in source therefore changes nothing on the wire, but renaming
    /// one changes where it is written.
    /// </summary>
    [DataContract]
    public class DCPairCrossDef
    {
        /// <summary>
        /// ID is Int64 here, as in DCGetAssetDeatilsWithFilter_EQC, while DCAssetDef_Details holds
        /// it as a string.
        /// </summary>
        [DataMember]
        public Int64 ID { get; set; }
        [DataMember]
        public String Code { get; set; }
        [DataMember]
        public String LongName { get; set; }
        [DataMember]
        public String Asset1 { get; set; }
        [DataMember]
        public String Asset2 { get; set; }
        /// <summary>
        /// Asset1ID and Asset2ID are strings that are independent of Asset1 and Asset2. No code
        /// here ties an ID to its name or checks that the two sides differ.
        /// </summary>
        [DataMember]
        public String Asset1ID { get; set; }
        [DataMember]
        public String Asset2ID { get; set; }
        [DataMember]
        public String DecimalAmount { get; set; }
        [DataMember]
        public String DecimalRate { get; set; }
        [DataMember]
        public String PointShift { get; set; }
        [DataMember]
        public String YearBasisShortTerm { get; set; }
        [DataMember]
        public String YearBasisLongTerm { get; set; }
        [DataMember]
        public String AssetCross { get; set; }
        [DataMember]
        public String AssetOrder { get; set; }
        [DataMember]
        public String GeoCity { get; set; }
        [DataMember]
        public String GeoCountry { get; set; }
        [DataMember]
        public String GeoRegion { get; set; }
        [DataMember]
        public String FixedHolidayFriday { get; set; }
        [DataMember]
        public String FixedHolidaySaturday { get; set; }
        [DataMember]
        public String FixedHolidaySunday { get; set; }
        [DataMember]
        public String SettlementCutoff { get; set; }
        [DataMember]
        public String SettlementMode { get; set; }
        [DataMember]
        public String SettlementRealTime { get; set; }

        [DataMember]
        public String Misc1 { get; set; }
        [DataMember]
        public String Misc2 { get; set; }
        [DataMember]
        public String Misc3 { get; set; }
        [DataMember]
        public String Remark { get; set; }
        [DataMember]
        public String DisplayPriority { get; set; }
        [DataMember]
        public String DisplayColor { get; set; }

        [DataMember]
        public String AlternateIdentifierAlias { get; set; }
        [DataMember]
        public String AlternateIdentifierAmount { get; set; }
        [DataMember]
        public String AlternateIdentifierNumeric { get; set; }
        [DataMember]
        public String TypeMarket { get; set; }
        [DataMember]
        public String TypeAsset { get; set; }
        [DataMember]
        public String CategoryRisk { get; set; }
        [DataMember]
        public String CategoryGroup { get; set; }
        [DataMember]
        public String RiskIRVol { get; set; }
        [DataMember]
        public String RiskFXVol { get; set; }
        [DataMember]
        public String ActivationFlag { get; set; }
        [DataMember]
        public String LotSize { get; set; }
        [DataMember]
        public String Unit { get; set; }
        /// <summary>
        /// RateSave and RateCurrent are separate text values, and nothing in this type derives one
        /// from the other.
        /// </summary>
        [DataMember]
        public String RateSave { get; set; }
        [DataMember]
        public String RateCurrent { get; set; }

        [DataMember]
        public String QuoteType { get; set; }
        /// <summary>
        /// Left_USD_Pair and Right_USD_Pair, like the bid and ask calculation methods below, are
        /// free strings. The serializer neither validates them nor relates them to Asset1 and
        /// Asset2, so any such rule must be kept by the code that fills this object.
        /// </summary>
        [DataMember]
        public String Left_USD_Pair { get; set; }
        [DataMember]
        public String Right_USD_Pair { get; set; }
        [DataMember]
        public String Bid_Calculation_Method { get; set; }
        [DataMember]
        public String Ask_Calculation_Method { get; set; }
        /// <summary>
        /// Delta_Reference_Ccy is declared last, but alphabetical ordering writes it between
        /// DecimalRate and DisplayColor. Ordinal comparison puts Decimal before Delta and Delta
        /// before Display.
        /// </summary>
        [DataMember]
        public String Delta_Reference_Ccy { get; set; }
    }
}
