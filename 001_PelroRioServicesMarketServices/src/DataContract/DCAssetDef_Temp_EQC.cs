/*
 * Repeats the asset definition contract member for member with the same types, adds five string
 * members at the end, and marks DecimalAmount as required. As in that contract no Order is set, so
 * the wire order is ordinal by name. The five added members therefore interleave with the rest
 * instead of trailing them. Optional value-type members fall back to zero and strings to null when
 * absent, and only DecimalAmount is checked for presence. The type carries data only and keeps no
 * state.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.MarketServices.DataContract
{
    /// <summary>
    /// The contract name comes from the class name, so this is a separate contract on the wire from
    /// DCAssetDef_EQC despite the shared members.
    /// </summary>
    [DataContract()]
    public class DCAssetDef_Temp_EQC
    {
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
        /// IsRequired makes deserialization throw a SerializationException when the DecimalAmount
        /// element is missing, where any other member here would silently stay at its default.
        /// Without it, an omitted amount would arrive as 0 and could not be told apart from a 0
        /// that was actually sent.
        /// </summary>
        [DataMember(IsRequired = true)]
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

        [DataMember()]
        public int ActivationFlag { get; set; }

        [DataMember()]
        public string RateInterpolationBasis { get; set; }

        [DataMember()]
        public int Restricted { get; set; }

        [DataMember()]
        public string Equity_Asset_Class { get; set; }

        [DataMember()]
        public int Equity_Risk_Score { get; set; }

        [DataMember()]
        public string AlternateLongName { get; set; }

        [DataMember()]
        public string NDF { get; set; }

        [DataMember()]
        public string Denominationcurrency { get; set; }

        [DataMember()]
        public string Assetname { get; set; }

        [DataMember()]
        public string NewlyCreated { get; set; }

        [DataMember()]
        public string BloombergCode { get; set; }

        [DataMember()]
        public string ISINCode { get; set; }

        [DataMember()]
        public string Asset_Group { get; set; }

        [DataMember()]
        public string AssetExemption { get; set; }

        [DataMember()]
        public int FHMon { get; set; }

        [DataMember()]
        public int FHTue { get; set; }

        [DataMember()]
        public int FHWed { get; set; }

        [DataMember()]
        public int FHThr { get; set; }

        /// <summary>
        /// A float field stores roughly seven significant digits, so a value with more digits is
        /// rounded on assignment, before it is ever serialized.
        /// </summary>
        [DataMember()]
        public float RateCurrent { get; set; }

        [DataMember()]
        public string Delisted { get; set; }

        [DataMember()]
        public string MaturityDate { get; set; }

        [DataMember()]
        public string Suspendedat { get; set; }

        [DataMember()]
        public string Suspended { get; set; }

        [DataMember()]
        public string Sector { get; set; }

        /// <summary>
        /// PlaceOfIncorporation and the four members after it appear only in this contract. Ordinal
        /// ordering places them by name, for example BNMPurposeCode right after Assetname, then
        /// BloombergCode, then BuddyCurrency, and Listing_Status before LongName.
        /// </summary>
        [DataMember()]
        public string PlaceOfIncorporation { get; set; }

        [DataMember()]
        public string Listing_Status { get; set; }

        [DataMember()]
        public string BNMPurposeCode { get; set; }

        /// <summary>
        /// GCC sorts before GeoCity because the upper-case C has a lower character code than the
        /// lower-case e.
        /// </summary>
        [DataMember()]
        public string GCC { get; set; }

        [DataMember()]
        public string BuddyCurrency { get; set; }



    }
}
