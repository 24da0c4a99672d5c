/*
 * Defines the serializable message shapes for asset and asset-pair data handled by the market
 * services. Each class is a plain property bag marked for DataContractSerializer, with no behavior
 * or shared state. DCAssetDef and DCAssetDef_Coll carry the same asset fields, except that
 * DCAssetDef_Coll has no Delisted member. DCGetAllAssetDeatils and DCGetAssetDeatilsWithFilter
 * carry a narrower, mostly string-typed view with a fixed member order, and the filter variant
 * adds eleven members after the shared nineteen. No DataMember sets a Name, so each property name
 * is its wire element name, and the CLR namespace feeds the default contract namespace; renaming a
 * property or moving a class changes what callers send and read.
 */
namespace PelroRio.Services.MarketServices.DataContract
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Full asset definition with native numeric types. None of its DataMember attributes sets
    /// Order, so DataContractSerializer writes the members in alphabetical order of their names,
    /// not in declaration order. Rearranging the properties here does not change the wire format,
    /// but renaming one does.
    /// </summary>
    [DataContract]
    public class DCAssetDef
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string LongName { get; set; }

        [DataMember]
        public string QuotedAgainst { get; set; }

        [DataMember]
        public string QuotationOrder { get; set; }

        /// <summary>
        /// Held as long here but as string in DCGetAllAssetDeatils and DCGetAssetDeatilsWithFilter,
        /// so filling those views from this class needs an explicit conversion and a chosen format.
        /// </summary>
        [DataMember]
        public long DecimalAmount { get; set; }

        [DataMember]
        public long DecimalRate { get; set; }

        [DataMember]
        public double YearBasisShortTerm { get; set; }

        [DataMember]
        public double YearBasisLongTerm { get; set; }

        [DataMember]
        public string GeoCity { get; set; }

        [DataMember]
        public string GeoCountry { get; set; }

        [DataMember]
        public string GeoRegion { get; set; }

        /// <summary>
        /// These three holiday members are long, while the FH members near the end of the class are
        /// int. Copying a value from here into one of those needs an explicit cast, which succeeds
        /// only when the value fits in int.
        /// </summary>
        [DataMember]
        public long FixedHolidayFriday { get; set; }

        [DataMember]
        public long FixedHolidaySaturday { get; set; }

        [DataMember]
        public long FixedHolidaySunday { get; set; }

        [DataMember]
        public string SettlementCutoff { get; set; }

        [DataMember]
        public string SettlementMode { get; set; }

        [DataMember]
        public long SettlementRealTime { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

        [DataMember]
        public string Misc3 { get; set; }

        [DataMember]
        public string Remark { get; set; }

        [DataMember]
        public double DisplayPriority { get; set; }

        [DataMember]
        public long DisplayColor { get; set; }

        [DataMember]
        public string AlternateIdentifierAlias { get; set; }

        [DataMember]
        public string AlternateIdentifierAmount { get; set; }

        [DataMember]
        public double AlternateIdentifierNumeric { get; set; }

        [DataMember]
        public string TypeMarket { get; set; }

        [DataMember]
        public string TypeAsset { get; set; }

        [DataMember]
        public string CategoryRisk { get; set; }

        [DataMember]
        public string CategoryGroup { get; set; }

        [DataMember]
        public double RiskIRVol { get; set; }

        [DataMember]
        public double RiskFXVol { get; set; }

        [DataMember]
        public double LotSize { get; set; }

        [DataMember]
        public double Unit { get; set; }

        [DataMember]
        public string QuoteType { get; set; }

        /// <summary>
        /// Typed int here, long in DCAssetCrossPrioOrderDetails and string in both detail views. A
        /// value moved between these classes must be converted at each step.
        /// </summary>
        [DataMember]
        public int ActivationFlag { get; set; }

        [DataMember]
        public string RateInterpolationBasis { get; set; }

        [DataMember]
        public int Restricted { get; set; }

        /// <summary>
        /// The underscores are part of the serialized element name, so a client must match
        /// Equity_Asset_Class exactly, including case.
        /// </summary>
        [DataMember]
        public string Equity_Asset_Class { get; set; }

        /// <summary>
        /// DCEquityClassMaster holds its score as float. Storing that score here needs an explicit
        /// cast, which truncates toward zero: 2.7 becomes 2 and -2.7 becomes -2.
        /// </summary>
        [DataMember]
        public int Equity_Risk_Score { get; set; }

        [DataMember]
        public string AlternateLongName { get; set; }

        [DataMember]
        public string NDF { get; set; }

        [DataMember]
        public string Denominationcurrency { get; set; }

        [DataMember]
        public string Assetname { get; set; }

        [DataMember]
        public string NewlyCreated { get; set; }

        [DataMember]
        public string BloombergCode { get; set; }

        [DataMember]
        public string ISINCode { get; set; }

        [DataMember]
        public string Asset_Group { get; set; }

        [DataMember]
        public string AssetExemption { get; set; }

        /// <summary>
        /// The FH members are int, unlike the long Friday–Sunday holiday members above, and there
        /// is no member for every weekday under this naming.
        /// </summary>
        [DataMember]
        public int FHMon { get; set; }
        [DataMember]
        public int FHTue { get; set; }
        [DataMember]
        public int FHWed { get; set; }
        [DataMember]
        public int FHThr { get; set; }
        /// <summary>
        /// Held as float, which keeps about seven significant digits. A rate of 1.23456789 is
        /// stored as about 1.2345679, while DCAssetCrossPrioOrderDetails keeps RateCurrent as
        /// double.
        /// </summary>
        [DataMember]
        public float RateCurrent { get; set; }
        /// <summary>
        /// Only DCAssetDef has this member. Copying a DCAssetDef into a DCAssetDef_Coll therefore
        /// drops the value.
        /// </summary>
        [DataMember]
        public string Delisted { get; set; }
    }

    /// <summary>
    /// Repeats the members and types of DCAssetDef without Delisted. The two are separate types
    /// with separate contract names, so data moves between them only by copying each member, and a
    /// change to one class is not reflected in the other.
    /// </summary>
    [DataContract]
    public class DCAssetDef_Coll
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string LongName { get; set; }

        [DataMember]
        public string QuotedAgainst { get; set; }

        [DataMember]
        public string QuotationOrder { get; set; }

        [DataMember]
        public long DecimalAmount { get; set; }

        [DataMember]
        public long DecimalRate { get; set; }

        [DataMember]
        public double YearBasisShortTerm { get; set; }

        [DataMember]
        public double YearBasisLongTerm { get; set; }

        [DataMember]
        public string GeoCity { get; set; }

        [DataMember]
        public string GeoCountry { get; set; }

        [DataMember]
        public string GeoRegion { get; set; }

        [DataMember]
        public long FixedHolidayFriday { get; set; }

        [DataMember]
        public long FixedHolidaySaturday { get; set; }

        [DataMember]
        public long FixedHolidaySunday { get; set; }

        [DataMember]
        public string SettlementCutoff { get; set; }

        [DataMember]
        public string SettlementMode { get; set; }

        [DataMember]
        public long SettlementRealTime { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

        [DataMember]
        public string Misc3 { get; set; }

        [DataMember]
        public string Remark { get; set; }

        [DataMember]
        public double DisplayPriority { get; set; }

        [DataMember]
        public long DisplayColor { get; set; }

        [DataMember]
        public string AlternateIdentifierAlias { get; set; }

        [DataMember]
        public string AlternateIdentifierAmount { get; set; }

        [DataMember]
        public double AlternateIdentifierNumeric { get; set; }

        [DataMember]
        public string TypeMarket { get; set; }

        [DataMember]
        public string TypeAsset { get; set; }

        [DataMember]
        public string CategoryRisk { get; set; }

        [DataMember]
        public string CategoryGroup { get; set; }

        [DataMember]
        public double RiskIRVol { get; set; }

        [DataMember]
        public double RiskFXVol { get; set; }

        [DataMember]
        public double LotSize { get; set; }

        [DataMember]
        public double Unit { get; set; }

        [DataMember]
        public string QuoteType { get; set; }

        [DataMember]
        public int ActivationFlag { get; set; }

        [DataMember]
        public string RateInterpolationBasis { get; set; }

        [DataMember]
        public int Restricted { get; set; }

        [DataMember]
        public string Equity_Asset_Class { get; set; }

        [DataMember]
        public int Equity_Risk_Score { get; set; }

        [DataMember]
        public string AlternateLongName { get; set; }

        [DataMember]
        public string NDF { get; set; }

        [DataMember]
        public string Denominationcurrency { get; set; }

        [DataMember]
        public string Assetname { get; set; }

        [DataMember]
        public string NewlyCreated { get; set; }

        [DataMember]
        public string BloombergCode { get; set; }

        [DataMember]
        public string ISINCode { get; set; }

        [DataMember]
        public string Asset_Group { get; set; }

        [DataMember]
        public string AssetExemption { get; set; }

        [DataMember]
        public int FHMon { get; set; }
        [DataMember]
        public int FHTue { get; set; }
        [DataMember]
        public int FHWed { get; set; }
        [DataMember]
        public int FHThr { get; set; }
        /// <summary>
        /// Float here as well, matching DCAssetDef.
        /// </summary>
        [DataMember]
        public float RateCurrent { get; set; }
    }

    /// <summary>
    /// Read-oriented asset view whose members are all strings except ID. Order 1 through 19 fixes
    /// the element sequence, so inserting a member means choosing an Order value, not just a
    /// position in the file. Any members with equal Order would fall back to alphabetical order
    /// among themselves.
    /// </summary>
    [DataContract]
    public class DCGetAllAssetDeatils
    {
        [DataMember(Order = 1)]
        public long ID { get; set; }

        [DataMember(Order = 2)]
        public string Code { get; set; }

        [DataMember(Order = 3)]
        public string LongName { get; set; }

        [DataMember(Order = 4)]
        public string QuotedAgainst { get; set; }

        [DataMember(Order = 5)]
        public string TypeMarket { get; set; }

        [DataMember(Order = 6)]
        public string TypeAsset { get; set; }

        /// <summary>
        /// A string, so whatever fills it decides the text form of the number, such as "2" or
        /// "2.0"; the serializer applies no numeric format.
        /// </summary>
        [DataMember(Order = 7)]
        public string DecimalAmount { get; set; }

        [DataMember(Order = 8)]
        public string DecimalRate { get; set; }

        [DataMember(Order = 9)]
        public string SettlementMode { get; set; }

        [DataMember(Order = 10)]
        public string QuoteType { get; set; }

        [DataMember(Order = 11)]
        public string AlternateIdentifierAlias { get; set; }

        /// <summary>
        /// The lower-case first letter makes the element name lotSize, which differs from LotSize
        /// in the other classes because element names are case-sensitive.
        /// </summary>
        [DataMember(Order = 12)]
        public string lotSize { get; set; }

        [DataMember(Order = 13)]
        public string Unit { get; set; }

        [DataMember(Order = 14)]
        public string ActivationFlag { get; set; }

        /// <summary>
        /// displaycolor and displaycolor1 at Order 19 are separate members, and each is serialized
        /// on its own.
        /// </summary>
        [DataMember(Order = 15)]
        public string displaycolor { get; set; }

        [DataMember(Order = 16)]
        public string Bloomberg_Code { get; set; }

        /// <summary>
        /// Carries the value as text, so the serializer imposes no fixed set of values.
        /// </summary>
        [DataMember(Order = 17)]
        public string NEWLY_Listed_YN { get; set; }

        [DataMember(Order = 18)]
        public string AD_NDF_YN { get; set; }

        [DataMember(Order = 19)]
        public string displaycolor1 { get; set; }

    }

    /// <summary>
    /// Filtered variant whose first nineteen members match DCGetAllAssetDeatils in name, type and
    /// Order, so both emit those elements in the same sequence. The two classes are not related by
    /// inheritance, so code cannot pass one where the other is expected.
    /// </summary>
    [DataContract]
    public class DCGetAssetDeatilsWithFilter
    {
        [DataMember(Order = 1)]
        public long ID { get; set; }

        [DataMember(Order = 2)]
        public string Code { get; set; }

        [DataMember(Order = 3)]
        public string LongName { get; set; }

        [DataMember(Order = 4)]
        public string QuotedAgainst { get; set; }

        [DataMember(Order = 5)]
        public string TypeMarket { get; set; }

        [DataMember(Order = 6)]
        public string TypeAsset { get; set; }

        [DataMember(Order = 7)]
        public string DecimalAmount { get; set; }

        [DataMember(Order = 8)]
        public string DecimalRate { get; set; }

        [DataMember(Order = 9)]
        public string SettlementMode { get; set; }

        [DataMember(Order = 10)]
        public string QuoteType { get; set; }

        [DataMember(Order = 11)]
        public string AlternateIdentifierAlias { get; set; }

        [DataMember(Order = 12)]
        public string lotSize { get; set; }

        [DataMember(Order = 13)]
        public string Unit { get; set; }

        [DataMember(Order = 14)]
        public string ActivationFlag { get; set; }

        [DataMember(Order = 15)]
        public string displaycolor { get; set; }

        [DataMember(Order = 16)]
        public string Bloomberg_Code { get; set; }

        [DataMember(Order = 17)]
        public string NEWLY_Listed_YN { get; set; }

        [DataMember(Order = 18)]
        public string AD_NDF_YN { get; set; }

        [DataMember(Order = 19)]
        public string displaycolor1 { get; set; }
        /// <summary>
        /// Named ISIN_code here and ISINCode in DCAssetDef, so the two produce different element
        /// names for the same kind of data.
        /// </summary>
        [DataMember(Order = 20)]
        public string ISIN_code { get; set; }
        [DataMember(Order = 21)]
        public string Sector { get; set; }
        [DataMember(Order = 22)]
        public string Listing_Status { get; set; }
        [DataMember(Order = 23)]
        public string PlaceOfIncorporation { get; set; }
        /// <summary>
        /// A string here but a double in DCAssetDef. Filling it requires formatting the number, and
        /// reading it back requires parsing.
        /// </summary>
        [DataMember(Order = 24)]
        public string YearBasisShortTerm { get; set; }
        [DataMember(Order = 25)]
        public string YearBasisLongTerm { get; set; }
        /// <summary>
        /// A separate member from ActivationFlag at Order 14, and both are serialized.
        /// </summary>
        [DataMember(Order = 26)]
        public string ActivationFlag1 { get; set; }
        [DataMember(Order = 27)]
        public string RateInterpolationBasis { get; set; }
        [DataMember(Order = 28)]
        public string Misc1 { get; set; }
        /// <summary>
        /// Orders 28 to 30 end the sequence. A new member placed after them needs an Order above 30
        /// to appear last.
        /// </summary>
        [DataMember(Order = 29)]
        public string GCC { get; set; }
        [DataMember(Order = 30)]
        public string BuddyCurrency { get; set; }
    }

    /// <summary>
    /// Pairs an equity class name with a float risk score. It has no Order settings, so
    /// ECM_Class_Name is written before ECM_Risk_Score by alphabetical order.
    /// </summary>
    [DataContract]
    public class DCEquityClassMaster
    {
        [DataMember]
        public string ECM_Class_Name { get; set; }

        [DataMember]
        public float ECM_Risk_Score { get; set; }
    }

    /// <summary>
    /// Describes a pair of assets, with Asset1 and Asset2 alongside their numeric IDs, plus pricing
    /// and settlement settings. No member sets Order, so the whole class serializes in alphabetical
    /// order of member names.
    /// </summary>
    [DataContract]
    public class DCAssetCrossPrioOrderDetails
    {
        /// <summary>
        /// Declared first, but because no Order is set it is serialized in its alphabetical
        /// position among the other members.
        /// </summary>
        [DataMember]
        public string TRDS_YN { get; set; }

        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string LongName { get; set; }

        [DataMember]
        public string Asset1 { get; set; }

        [DataMember]
        public string Asset2 { get; set; }

        /// <summary>
        /// Asset1ID and Asset2ID are long, while Asset1 and Asset2 are strings. Nothing in this
        /// class keeps each ID consistent with its string.
        /// </summary>
        [DataMember]
        public long Asset1ID { get; set; }

        [DataMember]
        public long Asset2ID { get; set; }

        [DataMember]
        public long DecimalAmount { get; set; }

        [DataMember]
        public long DecimalRate { get; set; }

        [DataMember]
        public double PointShift { get; set; }

        [DataMember]
        public double YearBasisShortTerm { get; set; }

        [DataMember]
        public double YearBasisLongTerm { get; set; }

        [DataMember]
        public string AssetCross { get; set; }

        [DataMember]
        public string AssetOrder { get; set; }

        [DataMember]
        public string GeoCity { get; set; }

        [DataMember]
        public string GeoCountry { get; set; }

        [DataMember]
        public string GeoRegion { get; set; }

        [DataMember]
        public long FixedHolidayFriday { get; set; }

        [DataMember]
        public long FixedHolidaySaturday { get; set; }

        [DataMember]
        public long FixedHolidaySunday { get; set; }

        [DataMember]
        public string SettlementCutoff { get; set; }

        [DataMember]
        public string SettlementMode { get; set; }

        [DataMember]
        public long SettlementRealTime { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

        [DataMember]
        public string Misc3 { get; set; }

        [DataMember]
        public string Remark { get; set; }

        [DataMember]
        public double DisplayPriority { get; set; }

        /// <summary>
        /// A double here but a long in DCAssetDef. A long converts to double implicitly, but
        /// converting back needs an explicit cast that drops any fraction.
        /// </summary>
        [DataMember]
        public double DisplayColor { get; set; }

        [DataMember]
        public string AlternateIdentifierAlias { get; set; }

        [DataMember]
        public string AlternateIdentifierAmount { get; set; }

        [DataMember]
        public double AlternateIdentifierNumeric { get; set; }

        [DataMember]
        public string TypeMarket { get; set; }

        [DataMember]
        public string TypeAsset { get; set; }

        [DataMember]
        public string CategoryRisk { get; set; }

        [DataMember]
        public string CategoryGroup { get; set; }

        [DataMember]
        public double RiskIRVol { get; set; }

        [DataMember]
        public double RiskFXVol { get; set; }

        [DataMember]
        public double LotSize { get; set; }

        [DataMember]
        public double Unit { get; set; }

        [DataMember]
        public string RateSave { get; set; }

        /// <summary>
        /// A double here, while both asset definition classes use float, so copying this value into
        /// either class can lose digits.
        /// </summary>
        [DataMember]
        public double RateCurrent { get; set; }

        [DataMember]
        public string QuoteType { get; set; }

        /// <summary>
        /// A long here and an int in DCAssetDef, so assigning this value there needs an explicit
        /// cast.
        /// </summary>
        [DataMember]
        public long ActivationFlag { get; set; }

        [DataMember]
        public string Bid_Calc_Method { get; set; }

        [DataMember]
        public string Ask_Calc_Method { get; set; }

        [DataMember]
        public string Delta_Reference_Ccy { get; set; }

        [DataMember]
        public string Left_USD_Pair { get; set; }

        [DataMember]
        public string Right_USD_Pair { get; set; }

        [DataMember]
        public string NDF { get; set; }

        [DataMember]
        public string UsePairLevelDeltaHedgeSpotSpread { get; set; }

        [DataMember]
        public string ExternalOptionPositionSystemStaticField1Value { get; set; }

        [DataMember]
        public string CCY1BasisExtCode { get; set; }

        [DataMember]
        public string CCY2BasisExtCode { get; set; }

        /// <summary>
        /// The lower-case g makes the element name Asset_group, which differs from Asset_Group in
        /// DCAssetDef.
        /// </summary>
        [DataMember]
        public string Asset_group { get; set; }

        [DataMember]
        public string Trade_Time_Start { get; set; }

        [DataMember]
        public string Trade_Time_End { get; set; }

        [DataMember]
        public string Spot_Factor { get; set; }

        [DataMember]
        public string Spot_Factor_RevalRate { get; set; }

        [DataMember]
        public string Ext_Ref_location { get; set; }

        [DataMember]
        public string strSource_Smile_Input { get; set; }

        [DataMember]
        public string strSource_Delta_Type { get; set; }

        [DataMember]
        public string strSource_Atm_Type { get; set; }

        /// <summary>
        /// Held as a string, unlike the long DecimalRate in this same class, so the two can carry
        /// differently formatted values.
        /// </summary>
        [DataMember]
        public string FX_Spot_DecimalRate { get; set; }

        [DataMember]
        public string FX_Swap_DecimalRate { get; set; }

        [DataMember]
        public string FX_Spot_Factor { get; set; }

        /// <summary>
        /// The last declared member, though with no Order it is serialized in its alphabetical
        /// position, not last.
        /// </summary>
        [DataMember]
        public string FX_Swap_Factor { get; set; }

    }
}
