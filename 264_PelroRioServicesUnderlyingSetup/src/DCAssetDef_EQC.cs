/*
 * Defines two WCF data contracts for underlying asset records. DCAssetDef_EQC holds one full
 * definition with long, int, double and float fields. DCGetAllAssetDeatils_EQC holds a row where
 * nearly every value is a string, including amounts, rates and flags, and adds verification,
 * rejection, variation and entity-code fields. Neither class has logic: the DataContractSerializer
 * writes only members marked DataMember and uses each property name as the element name. Renaming
 * a property or changing its type therefore changes the wire format that clients see. Element
 * order comes from alphabetical sorting in the first class and from explicit Order values in the
 * second.
 */
using System.Data.SqlClient;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.UnderlyingSetup
{
    /// <summary>
    /// DataContract makes serialization opt-in, so only the DataMember properties below are
    /// written. None of them sets Order, so the serializer writes them in ordinal alphabetical
    /// order of their names, not in declaration order. For example, ActivationFlag comes before
    /// AlternateIdentifierAlias, and ID comes before ISINCode.
    /// </summary>
    [DataContract]
    public class DCAssetDef_EQC
    {
        /// <summary>
        /// No member sets IsRequired, so a message that omits ID deserializes with ID left at 0
        /// instead of failing. The same holds for every other numeric member here, while omitted
        /// string members stay null.
        /// </summary>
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
        /// DecimalAmount and DecimalRate are long here but strings in DCGetAllAssetDeatils_EQC, so
        /// copying values between the two classes needs a conversion in each direction.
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
        /// ActivationFlag and Restricted are int in this class, whereas the row contract below
        /// carries both as strings.
        /// </summary>
        [DataMember]
        public int ActivationFlag { get; set; }
        [DataMember]
        public string RateInterpolationBasis { get; set; }
        [DataMember]
        public int Restricted { get; set; }
        [DataMember]
        public string Equity_Asset_Class { get; set; }
        [DataMember]
        public string Equity_Risk_Score { get; set; }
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
        /// RateCurrent is a float, which keeps only about seven significant digits, so a rate of
        /// 1.23456789 is stored as roughly 1.2345679.
        /// </summary>
        [DataMember]
        public float RateCurrent { get; set; }
        [DataMember]
        public string Delisted { get; set; }
        [DataMember]
        public string MaturityDate { get; set; }
        [DataMember]
        public string Suspendedat { get; set; }
        [DataMember]
        public string Suspended { get; set; }
        [DataMember]
        public string Sector { get; set; }
        [DataMember]
        public string Rejected_YN { get; set; }
        [DataMember]
        public string Rejected_At { get; set; }
        [DataMember]
        public string Rejected_By { get; set; }
        [DataMember]
        public string PrimaryMarket { get; set; }
        [DataMember]
        public string OpenDate { get; set; }
        [DataMember]
        public string CloseDate { get; set; }
        [DataMember]
        public string MinPrice { get; set; }
        [DataMember]
        public string MaxPrice { get; set; }
        [DataMember]
        public string IssuePrice { get; set; }
        [DataMember]
        public string PriceList { get; set; }
        [DataMember]
        public string SettlementDate { get; set; }
        [DataMember]
        public string MaxLotsAllowed { get; set; }
        [DataMember]
        public string PublishToSales { get; set; }
        [DataMember]
        public string ExecutionVenue { get; set; }
        [DataMember]
        public string LTV { get; set; }
        [DataMember]
        public string Restricted_Nations { get; set; }
        [DataMember]
        public int Divide_Factor { get; set; }
        [DataMember]
        public string CreatedAt { get; set; }
        [DataMember]
        public string CreatedBy { get; set; }
        [DataMember]
        public string EditedAt { get; set; }
        [DataMember]
        public string EditedBy { get; set; }
        [DataMember]
        public string MarketCapitalisation { get; set; }
        [DataMember]
        public string SecurityType { get; set; }
        [DataMember]
        public string MurexCode { get; set; }
        [DataMember]
        public string DigitalYN { get; set; }
        [DataMember]
        public string Blacklisted { get; set; }
        [DataMember]
        public string TradingStartTime { get; set; }
        [DataMember]
        public string TradingEndTime { get; set; }
        [DataMember]
        public string Calendar { get; set; }
        [DataMember]
        public string TempBlacklisted { get; set; }
        /// <summary>
        /// As a float, MaxNotional cannot hold every whole number above 16,777,216; assigning
        /// 123456789 stores 123456792, the nearest float. The same range applies to MaxNotional in
        /// the row contract.
        /// </summary>
        [DataMember]
        public float MaxNotional { get; set; }
        [DataMember]
        public string MaxMaturity { get; set; }
        [DataMember]
        public string Underlying_Type { get; set; }
    }

    /// <summary>
    /// Every member sets an explicit Order, so the serializer emits elements by ascending Order
    /// value rather than by name. When two members share a value, they are sorted alphabetically
    /// among themselves: Rejected_By and CategoryRisk both use 26, which gives CategoryRisk before
    /// Rejected_By.
    /// </summary>
    [DataContract]
    public class DCGetAllAssetDeatils_EQC
    {
        /// <summary>
        /// Members that carry an Order are written after any members without one. A property added
        /// to this class without an Order value would therefore appear first in the message, ahead
        /// of ID.
        /// </summary>
        [DataMember(Order = 1)]
        public long ID { get; set; }   
       /// <summary>
       /// DataContractSerializer reads elements in the sequence set by Order. Elements that a
       /// sender writes out of that sequence can be skipped, leaving those properties at their
       /// defaults, so any change to an Order value has to be matched on both ends.
       /// </summary>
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
      /// DecimalAmount, DecimalRate, lotSize, Unit, ActivationFlag and Divide_Factor arrive here as
      /// text and must be parsed before any arithmetic. A null here cannot be told apart from an
      /// element that was missing.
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
     /// Element names are case-sensitive, so lotSize and displaycolor here produce different
     /// elements from LotSize and DisplayColor in DCAssetDef_EQC, and a client must use each
     /// class's exact spelling.
     /// </summary>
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
     [DataMember(Order = 20)]
        public string IsVerify { get; set; }
     [DataMember(Order = 21)]
        public string Verified_By { get; set; }
     [DataMember(Order = 22)]
        public string Verified_At { get; set; }      
    [DataMember(Order = 23)]
        public string IsPending { get; set; }     
    [DataMember(Order = 24)]
        public string Rejected_YN { get; set; }     
    [DataMember(Order = 25)]
        public string Rejected_At { get; set; }     
    [DataMember(Order = 26)]
        public string Rejected_By { get; set; }
    [DataMember(Order = 26)]
        public string CategoryRisk { get; set; }   
    [DataMember(Order = 27)]
        public string Industry_Sector { get; set; }   
     [DataMember(Order = 28)]
        public string CategoryGroup { get; set; } 
    [DataMember(Order = 29)]
        public string Equity_Risk_Score { get; set; }      
    [DataMember(Order = 30)]
        public string ISIN_code { get; set; }
     [DataMember(Order = 31)]
        public string Equity_Asset_Class { get; set; }  
    [DataMember(Order = 32)]
        public string GeoRegion { get; set; }      
    /// <summary>
    /// GeoRegion and Asset_group share Order 32, so the alphabetical tie-break writes Asset_group
    /// first, then GeoRegion, then AlternateLongName at 33.
    /// </summary>
    [DataMember(Order = 32)]
        public string Asset_group { get; set; }       
    [DataMember(Order = 33)]
        public string AlternateLongName { get; set; }      
    [DataMember(Order = 34)]
        public string Suspended_At { get; set; }     
    [DataMember(Order = 35)]
        public string draft_Suspended_At { get; set; }
    [DataMember(Order = 36)]
        public string Misc1 { get; set; }
    [DataMember(Order = 37)]
        public string YearBasisShortTerm { get; set; }
     [DataMember(Order = 38)]
        public string YearBasisLongTerm { get; set; }
     [DataMember(Order = 39)]
        public string GeoCity { get; set; }      
     [DataMember(Order = 40)]
        public string GeoCountry { get; set; }      
    [DataMember(Order = 41)]
        public string Misc2 { get; set; }
     [DataMember(Order = 42)]
        public string DisplayPriority { get; set; }     
     [DataMember(Order = 43)]
        public string Remark { get; set; }      
    [DataMember(Order = 44)]
        public string Restructured_YN { get; set; }      
   [DataMember(Order = 45)]
        public string Open_Date { get; set; }      
   [DataMember(Order = 46)]
        public string Close_Date { get; set; }      
   [DataMember(Order = 47)]
        public string IPO_Bid_Price_Lower { get; set; }      
   [DataMember(Order = 48)]
        public string IPO_Bid_Price_Upper { get; set; }      
   [DataMember(Order = 49)]
        public string Customer_Price { get; set; }      
   [DataMember(Order = 50)]
        public string Pricelist_YN { get; set; }     
  [DataMember(Order = 51)]
        public string First_Settle_Date { get; set; }      
  [DataMember(Order = 52)]
        public string Delisted { get; set; }       
  [DataMember(Order = 53)]
        public string Suspension_YN { get; set; }      
  [DataMember(Order = 54)]
        public string Restricted { get; set; }    
  [DataMember(Order = 55)]
        public string AssetExemption { get; set; }        
   [DataMember(Order = 56)]
        public string MaxLotsAllowed { get; set; }      
   [DataMember(Order = 57)]
        public string PublishToSales { get; set; }      
   [DataMember(Order = 58)]
        public string ExecutionVenue { get; set; }        
  [DataMember(Order = 59)]
        public string LTV { get; set; }      
   [DataMember(Order = 60)]
        public string Restricted_Nations { get; set; }      
   [DataMember(Order = 61)]
        public string Misc3 { get; set; }     
  [DataMember(Order = 62)]
        public string MarketCapitalisation { get; set; }      
  [DataMember(Order = 63)]
        public string Divide_Factor { get; set; }    
  [DataMember(Order = 64)]
        public string CreatedAt { get; set; }   
 [DataMember(Order = 65)]
        public string CreatedBy { get; set; }     
  [DataMember(Order = 66)]
        public string EditedAt { get; set; }     
  [DataMember(Order = 67)]
        public string EditedBy { get; set; }      
  [DataMember(Order = 68)]
        public string SecurityType { get; set; }      
 [DataMember(Order = 69)]
        public string MurexCode { get; set; }      
  [DataMember(Order = 70)]
        public string DigitalYN { get; set; }      
 [DataMember(Order = 71)]
        public string Blacklisted { get; set; }
/// <summary>
/// Order values jump from 71 to 74 here, but the serializer only compares values, so Blacklisted is
/// still followed directly by TradingStartTime.
/// </summary>
[DataMember(Order = 74)]
        public string TradingStartTime { get; set; }
[DataMember(Order = 75)]
        public string TradingEndTime { get; set; }
[DataMember(Order = 76)]
        public string Calendar { get; set; }
[DataMember(Order = 77)]
        public string TempBlacklisted { get; set; }
/// <summary>
/// MaxNotional is a float among otherwise string members, so it can never be null; an omitted
/// element yields 0.
/// </summary>
[DataMember(Order = 78)]
        public float MaxNotional { get; set; }

[DataMember(Order = 79)]
        public string MaxMaturity { get; set; }
[DataMember(Order = 80)]
        public string Underlying_Type { get; set; }
[DataMember(Order = 81)]
        public string HasVariation { get; set; }
[DataMember(Order = 82)]
        public string Blacklist_Reason { get; set; }
[DataMember(Order = 83)]
        public string Variation { get; set; }
/// <summary>
/// Variation and RowTempCount both use Order 83, so the tie-break puts RowTempCount before
/// Variation, and both precede QISUnderlyingYN at 84.
/// </summary>
[DataMember(Order = 83)]
        public string RowTempCount { get; set; }
 [DataMember(Order = 84)]
        public string QISUnderlyingYN { get; set; }
[DataMember(Order = 85)]
        public string QISBasketName { get; set; }
/// <summary>
/// EntityCodes has the highest Order, 86, so it is the last element written for each row; a member
/// added after it needs a larger value to stay at the end.
/// </summary>
[DataMember(Order = 86)]
        public string EntityCodes { get; set; }
    }
}
