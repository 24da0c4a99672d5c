/*
 * Describes one asset definition as a flat data contract in which each property is serialized
 * under its own exact, case-sensitive name. No member sets Order, so a data contract serializer
 * writes and expects the elements in ordinal name order rather than in declaration order. Numeric
 * members are long, int, double or float value types, so an element missing from an incoming
 * message leaves the property at zero instead of failing. String members are left null in the same
 * case. The type holds no logic or shared state and is only filled, sent and read.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.MarketServices.DataContract
{
    /// <summary>
    /// With no Name or Namespace given, the contract is named after the class and its namespace is
    /// derived from the CLR namespace, so renaming either changes the wire contract that clients
    /// bind to.
    /// </summary>
    [DataContract()]
    public class DCAssetDef_EQC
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

        /// <summary>
        /// Ordinal ordering compares character codes, and the underscore sits between upper-case
        /// and lower-case letters, so these three serialize as AssetExemption, Asset_Group,
        /// Assetname even though they are declared in another order.
        /// </summary>
        [DataMember()]
        public string Asset_Group { get; set; }

        [DataMember()]
        public string AssetExemption { get; set; }

        /// <summary>
        /// The FH members are int while the FixedHoliday members above are long; both stay at 0
        /// when their element is absent.
        /// </summary>
        [DataMember()]
        public int FHMon { get; set; }

        [DataMember()]
        public int FHTue { get; set; }

        [DataMember()]
        public int FHWed { get; set; }

        [DataMember()]
        public int FHThr { get; set; }

        /// <summary>
        /// A float keeps about seven significant digits, so a rate such as 1.23456789 round-trips
        /// as roughly 1.234568.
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

        /// <summary>
        /// Sector is declared last, yet on the wire it falls between RiskIRVol and
        /// SettlementCutoff, because only the name decides its position.
        /// </summary>
        [DataMember()]
        public string Sector { get; set; }




    }
}
