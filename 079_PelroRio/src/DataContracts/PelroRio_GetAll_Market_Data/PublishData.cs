/*
 * Defines the contracts used to publish quote data. PublishCommonData is a generic type/value
 * pair. QuotePublishDetails and QuotePublishDetailsForPairs group arrays of it by category
 * alongside two XML strings. The other types describe notional tier spreads, strike shifts,
 * cross-pair composition, export rows and system state entries. Every scalar is a string, so
 * numeric bounds, percentages and timestamps are parsed by callers.
 */
using System.Security.Cryptography;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    /// <summary>
    /// A generic DataType/DataValue pair reused in every category array, so the array it sits in,
    /// not this type, tells what kind of entry it is.
    /// </summary>
    [DataContract()]
    public class PublishCommonData
    {
        [DataMember()]
        public string DataType { get; set; }
        [DataMember()]
        public string DataValue { get; set; }
    }
    [DataContract()]
    public class NotionalTierSpreads
    {
        [DataMember()]
        public string Tier_Name { get; set; }
        [DataMember()]
        public string Spread_Mode { get; set; }
        [DataMember()]
        public string Spread_Default { get; set; }
        [DataMember()]
        public string Spread_For_USD_Pair { get; set; }
        [DataMember()]
        public string Spread_For_LCY_Pair { get; set; }
        [DataMember()]
        public string Spread_For_Cross_Pair { get; set; }
        [DataMember()]
        public string Tier_Denomination_Ccy { get; set; }
        /// <summary>
        /// Tier bounds are text, so comparing them needs numeric parsing; a plain string comparison
        /// would order "100" before "20".
        /// </summary>
        [DataMember()]
        public string Tier_Upper_Bound { get; set; }
        [DataMember()]
        public string Tier_Lower_Bound { get; set; }
        [DataMember()]
        public string Tier_Type { get; set; }
    }
    /// <summary>
    /// Carries four PublishCommonData arrays; QuotePublishDetailsForPairs below has the same shape
    /// without Spreads and NotionalTiers.
    /// </summary>
    [DataContract()]
    public class QuotePublishDetails
    {

        /// <summary>
        /// Both XML fields are opaque strings here; nothing in this type parses or validates them.
        /// </summary>
        [DataMember()]
        public string SDetailsXML { get; set; }

        [DataMember()]
        public string RDetailsXML { get; set; }

        /// <summary>
        /// An array missing from incoming data deserializes as null rather than empty, so iterating
        /// it needs a null check.
        /// </summary>
        [DataMember()]
        public PublishCommonData[] Pairs { get; set; }

        [DataMember()]
        public PublishCommonData[] Spreads { get; set; }

        [DataMember()]
        public PublishCommonData[] NotionalTiers { get; set; }

        [DataMember()]
        public PublishCommonData[] Triggers { get; set; }

    }
    [DataContract()]
    public class QuotePublishDetailsForPairs
    {

        [DataMember()]
        public string SDetailsXML { get; set; }

        [DataMember()]
        public string RDetailsXML { get; set; }

        [DataMember()]
        public PublishCommonData[] Pairs { get; set; }

        [DataMember()]
        public PublishCommonData[] Triggers { get; set; }

    }
    [DataContract()]
    public class StrikeDetails
    {
        [DataMember()]
        public string ShiftLevel { get; set; }
        [DataMember()]
        public string StrikeMethod { get; set; }
        [DataMember()]
        public string ShiftLevelPct { get; set; }

    }
    [DataContract()]
    public class CrossPairDetails
    {
        /// <summary>
        /// Holds a left and a right USD pair name with separate bid and ask calculation method
        /// strings; the method values are free text.
        /// </summary>
        [DataMember()]
        public string Left_USD_Pair { get; set; }
        [DataMember()]
        public string Right_USD_Pair { get; set; }
        [DataMember()]
        public string Bid_Calculation_Method { get; set; }
        [DataMember()]
        public string Ask_Calculation_Method { get; set; }
    }
    [DataContract()]
    public class PublishExportDetails
    {
        [DataMember()]
        public string IndicativeYield { get; set; }
        [DataMember()]
        public string Period { get; set; }
        [DataMember()]
        public string DepositCcy { get; set; }
        [DataMember()]
        public string AlternateCcy { get; set; }
        [DataMember()]
        public string CcyPair { get; set; }
        [DataMember()]
        public string IndicativeSpotRate { get; set; }
        /// <summary>
        /// The lower-case name stays as it is, because with no Name set it is also the wire name.
        /// </summary>
        [DataMember()]
        public string pips { get; set; }
        [DataMember()]
        public string IndicativeReferenceRate { get; set; }
        [DataMember()]
        public string DayCount { get; set; }
        [DataMember()]
        public string FixingDate { get; set; }
    }
    /// <summary>
    /// Records one state entry with its current value, key, action type and prompt, and who updated
    /// it and when, all as text.
    /// </summary>
    [DataContract()]
    public class SystemState
    {

        [DataMember()]
        public string Current_Value { get; set; }
        [DataMember()]
        public string Key_Value { get; set; }
        [DataMember()]
        public string Action_Type { get; set; }
        [DataMember()]
        public string Action_Prompt { get; set; }
        [DataMember()]
        public string Key_Field { get; set; }
        [DataMember()]
        public string Updated_By { get; set; }
        [DataMember()]
        public string Updated_At { get; set; }
    }
}
