/*
 * Carries one asset's reference record as a WCF data contract with no logic or shared state.
 * Callers fill the properties, and DataContractSerializer copies each [DataMember] property across
 * the service boundary and ignores anything unmarked. Since no Order is set, members go on the
 * wire in alphabetical order rather than source order.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace PelroRio.Services.MarketServices.DataContract
{
  /// <summary>
  /// The contract name and namespace come from the class name and CLR namespace, so renaming or
  /// moving the class breaks clients bound to the old contract.
  /// </summary>
  [DataContract()]
  public class DCGetAssetDeatils
  {
    /// <summary>
    /// ID is a long, so an absent value deserializes as 0 rather than null, while the string
    /// members around it can come back null instead.
    /// </summary>
    [DataMember()]
    public long ID { get; set; }
    [DataMember()]
    public string Code { get; set; }

    [DataMember()]
    public string LongName { get; set; }
    [DataMember()]
    public string QuotedAgainst { get; set; }
    [DataMember()]
    public string QuotationOrder { get; set; }

    /// <summary>
    /// DecimalAmount and DecimalRate are whole-number longs, unlike the double members below, so a
    /// fractional value cannot be carried in them.
    /// </summary>
    [DataMember()]
    public long DecimalAmount { get; set; }

    [DataMember()]
    public long DecimalRate { get; set; }

    [DataMember()]
    public double YearBasisShortTerm { get; set; }

    [DataMember()]
    public double YearBasisLongTerm { get; set; }
    [DataMember()]
    public string GeoCity { get; set; }
    [DataMember()]
    public string GeoCountry { get; set; }
    [DataMember()]
    public string GeoRegion { get; set; }

    /// <summary>
    /// Friday, Saturday and Sunday are longs that default to 0, whereas the Monday to Thursday
    /// members further down are strings that default to null. Code reading a whole week must handle
    /// both types.
    /// </summary>
    [DataMember()]
    public long FixedHolidayFriday { get; set; }

    [DataMember()]
    public long FixedHolidaySaturday { get; set; }

    [DataMember()]
    public long FixedHolidaySunday { get; set; }

    [DataMember()]
    public string SettlementCutoff { get; set; }

    [DataMember()]
    public string SettlementMode { get; set; }

    [DataMember()]
    public long SettlementRealTime { get; set; }

    [DataMember()]
    public string Misc1 { get; set; }

    [DataMember()]
    public string Misc2 { get; set; }


    [DataMember()]
    public string Misc3 { get; set; }

    [DataMember()]
    public string Remark { get; set; }

    /// <summary>
    /// DisplayPriority is a double here but a string in the spot-rate contracts, so values copied
    /// between them need a conversion.
    /// </summary>
    [DataMember()]
    public double DisplayPriority { get; set; }

    [DataMember()]
    public long DisplayColor { get; set; }
    [DataMember()]
    public string AlternateIdentifierAlias { get; set; }
    [DataMember()]
    public string AlternateIdentifierAmount { get; set; }

    [DataMember()]
    public double AlternateIdentifierNumeric { get; set; }
    [DataMember()]
    public string TypeMarket { get; set; }
    [DataMember()]
    public string TypeAsset { get; set; }
    [DataMember()]
    public string CategoryRisk { get; set; }
    [DataMember()]
    public string CategoryGroup { get; set; }

    [DataMember()]
    public double RiskIRVol { get; set; }

    [DataMember()]
    public double RiskFXVol { get; set; }

    [DataMember()]
    public double LotSize { get; set; }

    [DataMember()]
    public double Unit { get; set; }
    [DataMember()]
    public string QuoteType { get; set; }

    /// <summary>
    /// ActivationFlag is an int that defaults to 0. The string ActivationFlag1 further down is a
    /// separate element on the wire, and nothing in this class keeps the two in step.
    /// </summary>
    [DataMember()]
    public int ActivationFlag { get; set; }
    [DataMember()]
    public string RateInterpolationBasis { get; set; }

    [DataMember()]
    public int Restricted { get; set; }
    /// <summary>
    /// Names with underscores or lower case, such as Equity_Asset_Class and logo, are the exact
    /// element names on the wire, so changing their spelling or case breaks existing clients.
    /// </summary>
    [DataMember()]
    public string Equity_Asset_Class { get; set; }

    [DataMember()]
    public int Equity_Risk_Score { get; set; }

    [DataMember()]
    public string AlternateLongName { get; set; }
    [DataMember()]
    public string logo { get; set; }
    [DataMember()]
    public string IM { get; set; }
    [DataMember()]
    public string MM { get; set; }
    [DataMember()]
    public string CM { get; set; }
    /// <summary>
    /// Updated_At, Suspended_At and the Corporate_Action_*_At members are strings, so this contract
    /// does no date parsing or format checking. Their format is whatever the sender writes.
    /// </summary>
    [DataMember()]
    public string Updated_At { get; set; }
    [DataMember()]
    public string Updated_By { get; set; }
    [DataMember()]
    public string AD_NDF_YN { get; set; }
    [DataMember()]
    public string AlternateDenominationCurrency { get; set; }
    [DataMember()]
    public string AlternateAssetName { get; set; }
    [DataMember()]
    public string NEWLY_Listed_YN { get; set; }

    [DataMember()]
    public string Bloomberg_Code { get; set; }
    [DataMember()]
    public string ISIN_code { get; set; }

    [DataMember()]
    public string CD_NDF_YN { get; set; }

    [DataMember()]
    public string Interest_type { get; set; }

    [DataMember()]
    public string Tenor_Code { get; set; }

    [DataMember()]
    public string Suspension_YN { get; set; }

    [DataMember()]
    public string Suspended_At { get; set; }

    [DataMember()]
    public string Suspended_By { get; set; }

    [DataMember()]
    public string draft_Suspended_By { get; set; }

    [DataMember()]
    public string draft_Suspended_At { get; set; }

    [DataMember()]
    public string Asset_group { get; set; }

    [DataMember()]
    public string AssetExemption { get; set; }

    [DataMember()]
    public string YC_RateFeedDownTimeThreshold { get; set; }

    [DataMember()]
    public string FixedHolidayMonday { get; set; }

    [DataMember()]
    public string FixedHolidayTuesday { get; set; }

    [DataMember()]
    public string FixedHolidayWednesday { get; set; }

    [DataMember()]
    public string FixedHolidayThursday { get; set; }

    [DataMember()]
    public string Corporate_Action_Type { get; set; }

    [DataMember()]
    public string Corporate_Action_Status { get; set; }

    [DataMember()]
    public string Corporate_Action_Processed_At { get; set; }

    [DataMember()]
    public string Corporate_Action_Processed_By { get; set; }

    [DataMember()]
    public string Corporate_Action_Approved_At { get; set; }

    [DataMember()]
    public string Corporate_Action_Approved_By { get; set; }

    [DataMember()]
    public string Corporate_Action_Rejected_At { get; set; }

    [DataMember()]
    public string Corporate_Action_Rejected_By { get; set; }

    [DataMember()]
    public string Amendment_Ratio { get; set; }

    [DataMember()]
    public string Valoren_Id { get; set; }

    [DataMember()]
    public string Country_Flag { get; set; }

    [DataMember()]
    public string OrderPriority { get; set; }

    [DataMember()]
    public string Sector { get; set; }

    [DataMember()]
    public string Listing_Status { get; set; }

    [DataMember()]
    public string PlaceOfIncorporation { get; set; }

    [DataMember()]
    public string BNM_Purpose_Code { get; set; }

    [DataMember()]
    public string ActivationFlag1 { get; set; }

    [DataMember()]
    public string GCC { get; set; }

    [DataMember()]
    public string BuddyCurrency { get; set; }
  }
}
