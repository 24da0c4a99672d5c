/*
 * Defines a serializable record of currency or note reference data for the ELNRFQ services. Every
 * property is a string marked as a required data member, so the type carries all values as text
 * and leaves parsing of numbers, flags and timestamps to the code that reads it. With the data
 * contract serializers, an incoming payload that lacks any of these members fails to deserialize.
 * Each property name, exactly as written, is the key used on the wire.
 */
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.Services.ELNRFQ {
    /// <summary>
    /// Marking the class as a data contract means only members that carry DataMember are
    /// serialized, so a new property added without that attribute is silently left out of every
    /// payload.
    /// </summary>
    [DataContract]
    public class Ralvotia_NoteCcy_DC {
        /// <summary>
        /// IsRequired makes the serializer throw a SerializationException when this member is
        /// absent from the input. A member that is present with a null value still passes, so
        /// callers cannot assume the string is non-null.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string  ID { get; set; }
        [DataMember(IsRequired = true)]
        public string Code { get; set; }
        [DataMember(IsRequired = true)]
        public string LongName { get; set; }
        [DataMember(IsRequired = true)]
        public string  QuotedAgainst { get; set; }
        [DataMember(IsRequired = true)]
        public string  QuotationOrder { get; set; }
        /// <summary>
        /// Decimal places are held as text, so a value such as "2" must be parsed by the consumer,
        /// and a non-numeric string is accepted here unchanged.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string  DecimalAmount { get; set; }
        [DataMember(IsRequired = true)]
        public string  DecimalRate { get; set; }
        /// <summary>
        /// Short-term and long-term year basis are separate strings, and nothing here checks their
        /// content or that the two agree.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string  YearBasisShortTerm { get; set; }
        [DataMember(IsRequired = true)]
        public string  YearBasisLongTerm { get; set; }
        [DataMember(IsRequired = true)]
        public string  GeoCity { get; set; }
        [DataMember(IsRequired = true)]
        public string  GeoCountry { get; set; }
        [DataMember(IsRequired = true)]
        public string  GeoRegion { get; set; }
        /// <summary>
        /// The weekday holiday flags are split into two groups in this class, Friday to Sunday here
        /// and Monday to Thursday further down. The order of members in source does not set the
        /// order in serialized output, because no Order is given and the serializer then sorts
        /// members by name.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string  FixedHolidayFriday { get; set; }
        [DataMember(IsRequired = true)]
        public string  FixedHolidaySaturday { get; set; }
        [DataMember(IsRequired = true)]
        public string  FixedHolidaySunday { get; set; }
        [DataMember(IsRequired = true)]
        public string  SettlementCutoff { get; set; }
        [DataMember(IsRequired = true)]
        public string  SettlementMode { get; set; }
        [DataMember(IsRequired = true)]
        public string  SettlementRealTime { get; set; }
        [DataMember(IsRequired = true)]
        public string  Misc1 { get; set; }
        [DataMember(IsRequired = true)]
        public string  Misc2 { get; set; }
        [DataMember(IsRequired = true)]
        public string  Misc3 { get; set; }
        [DataMember(IsRequired = true)]
        public string  Remark { get; set; }
        [DataMember(IsRequired = true)]
        public string  DisplayPriority { get; set; }
        [DataMember(IsRequired = true)]
        public string  DisplayColor { get; set; }
        [DataMember(IsRequired = true)]
        public string  AlternateIdentifierAlias { get; set; }
        [DataMember(IsRequired = true)]
        public string  AlternateIdentifierAmount { get; set; }
        [DataMember(IsRequired = true)]
        public string  AlternateIdentifierNumeric { get; set; }
        [DataMember(IsRequired = true)]
        public string  TypeMarket { get; set; }
        [DataMember(IsRequired = true)]
        public string  TypeAsset { get; set; }
        [DataMember(IsRequired = true)]
        public string  CategoryRisk { get; set; }
        [DataMember(IsRequired = true)]
        public string  CategoryGroup { get; set; }
        [DataMember(IsRequired = true)]
        public string  RiskIRVol { get; set; }
        [DataMember(IsRequired = true)]
        public string  RiskFXVol { get; set; }
        [DataMember(IsRequired = true)]
        public string  ActivationFlag { get; set; }
        [DataMember(IsRequired = true)]
        public string  LotSize { get; set; }
        [DataMember(IsRequired = true)]
        public string  Unit { get; set; }
        [DataMember(IsRequired = true)]
        public string  QuoteType { get; set; }
        [DataMember(IsRequired = true)]
        public string  RateInterpolationBasis { get; set; }
        [DataMember(IsRequired = true)]
        public string  FixedHolidayMonday { get; set; }
        [DataMember(IsRequired = true)]
        public string  FixedHolidayTuesday { get; set; }
        [DataMember(IsRequired = true)]
        public string  FixedHolidayWednesday { get; set; }
        [DataMember(IsRequired = true)]
        public string  FixedHolidayThursday { get; set; }
        [DataMember(IsRequired = true)]
        public string  Logo { get; set; }
        [DataMember(IsRequired = true)]
        public string  AlternateLongName { get; set; }
        [DataMember(IsRequired = true)]
        public string  Restricted { get; set; }
        /// <summary>
        /// Names with underscores or unusual casing, such as this one, are sent exactly as spelled
        /// because no Name is set on the DataMember. Renaming the property therefore changes the
        /// contract and breaks peers that still use the old key.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string  Equity_Asset_Class { get; set; }
        [DataMember(IsRequired = true)]
        public string  Equity_Risk_Score { get; set; }
        [DataMember(IsRequired = true)]
        public string  AlternateDenominationCurrency { get; set; }
        [DataMember(IsRequired = true)]
        public string  AlternateAssetName { get; set; }
        [DataMember(IsRequired = true)]
        public string  AD_NDF_YN { get; set; }
        [DataMember(IsRequired = true)]
        public string  NEWLY_Listed_YN { get; set; }
        [DataMember(IsRequired = true)]
        public string  YC_RateFeedDownTimeThreshold { get; set; }
        [DataMember(IsRequired = true)]
        public string  Economic_Sector { get; set; }
        [DataMember(IsRequired = true)]
        public string  Industry { get; set; }
        [DataMember(IsRequired = true)]
        public string  DefaultNotional { get; set; }
        [DataMember(IsRequired = true)]
        public string  Underlying_Risk_Rating { get; set; }
        [DataMember(IsRequired = true)]
        public string  AdvisoryFlag_YN { get; set; }
        [DataMember(IsRequired = true)]
        public string  AssetExemption { get; set; }
        [DataMember(IsRequired = true)]
        public string  Business_Sector { get; set; }
        [DataMember(IsRequired = true)]
        public string  Asset_group { get; set; }
        [DataMember(IsRequired = true)]
        public string  External_Currency_Code { get; set; }
        [DataMember(IsRequired = true)]
        public string  Suspension_YN { get; set; }
        /// <summary>
        /// These three members follow the same rule as the rest: each is required, string-typed and
        /// keyed by its exact name.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string  IM { get; set; }
        [DataMember(IsRequired = true)]
        public string  MM { get; set; }
        [DataMember(IsRequired = true)]
        public string  CM { get; set; }
        /// <summary>
        /// Timestamps and user fields are plain strings, so no date format is enforced and any text
        /// is kept as received.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string  Updated_At { get; set; }
        [DataMember(IsRequired = true)]
        public string  Updated_By { get; set; }
        /// <summary>
        /// The draft suspension fields sit beside the live Suspended_By and Suspended_At members as
        /// separate required keys, so a payload must supply all four.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string  draft_Suspended_At { get; set; }
        [DataMember(IsRequired = true)]
        public string  draft_Suspended_By { get; set; }
        [DataMember(IsRequired = true)]
        public string  Suspended_By { get; set; }
        [DataMember(IsRequired = true)]
        public string  Suspended_At { get; set; }
        [DataMember(IsRequired = true)]
        public string  Bloomberg_Code { get; set; }
        [DataMember(IsRequired = true)]
        public string  ISIN_code { get; set; }
        [DataMember(IsRequired = true)]
        public string  CD_NDF_YN { get; set; }
        [DataMember(IsRequired = true)]
        public string  Interest_type { get; set; }
        [DataMember(IsRequired = true)]
        public string  Tenor_Code { get; set; }
        [DataMember(IsRequired = true)]
        public string  company_description { get; set; }
        /// <summary>
        /// Any new required member, such as this last one, makes payloads that lack it fail to
        /// deserialize, so the sender and the receiver must change together.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Actual_Ccy { get; set; }
    }
}
