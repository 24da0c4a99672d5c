/*
 * Holds the full detail of one asset, combining the definition fields with update, suspension,
 * corporate action and verification members. No Order is set, so elements travel in ordinal name
 * order. Names with upper-case initials come first, and the lower-case names draft_Suspended_At,
 * draft_Suspended_By and logo come last. Numeric definition members such as ID, DecimalAmount and
 * LotSize are value types that default to zero when absent, whereas string members default to
 * null.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.MarketServices.DataContract
{
    /// <summary>
    /// The contract name and namespace come from the class name and CLR namespace, so renaming the
    /// class changes the contract name that clients must match.
    /// </summary>
    [DataContract()]
    public class DCGetAssetDeatils_EQC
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
        /// DecimalAmount and DecimalRate are long here but strings in the listing row contracts, so
        /// copying a value between them needs a conversion.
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

        /// <summary>
        /// DisplayColor is a long under this exact name, while the listing rows carry a string
        /// named displaycolor. Because names are case-sensitive, the two elements do not match.
        /// </summary>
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
        public string logo { get; set; }

        [DataMember()]
        public string IM { get; set; }

        [DataMember()]
        public string MM { get; set; }

        [DataMember()]
        public string CM { get; set; }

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

        /// <summary>
        /// Asset_group follows AssetExemption on the wire because the underscore's character code
        /// is higher than that of any upper-case letter.
        /// </summary>
        [DataMember()]
        public string Asset_group { get; set; }

        [DataMember()]
        public string AssetExemption { get; set; }


        [DataMember()]
        public string YC_RateFeedDownTimeThreshold { get; set; }

        /// <summary>
        /// The Monday to Thursday holiday members are strings, unlike the long Friday to Sunday
        /// members. A missing Monday element therefore gives null, while a missing Friday element
        /// gives 0.
        /// </summary>
        [DataMember()]
        public string FixedHolidayMonday { get; set; }

        [DataMember()]
        public string FixedHolidayTuesday { get; set; }

        [DataMember()]
        public string FixedHolidayWednesday { get; set; }

        [DataMember()]
        public string FixedHolidayThursday { get; set; }

        /// <summary>
        /// The corporate action, suspension and update timestamps are all strings, so no date
        /// parsing happens for them during deserialization.
        /// </summary>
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

        /// <summary>
        /// OrderPriority is an ordinary string member with no effect on element order; by name it
        /// is placed between NEWLY_Listed_YN and QuotationOrder.
        /// </summary>
        [DataMember()]
        public string OrderPriority { get; set; }

        [DataMember()]
        public string Industry_Sector { get; set; }

        [DataMember()]
        public string Delisted { get; set; }

        [DataMember()]
        public string IsVerify { get; set; }

        [DataMember()]
        public string Verified_By { get; set; }

        [DataMember()]
        public string IsPending { get; set; }

        /// <summary>
        /// Being a DateTime, Verified_At must arrive in the serializer's date format or
        /// deserialization fails. A missing element leaves it at DateTime.MinValue.
        /// </summary>
        [DataMember()]
        public DateTime Verified_At { get; set; }

    }
}
