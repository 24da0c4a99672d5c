/*
 * Declares the serializable data contracts used by the market services layer. These are plain
 * property bags with no behavior, so their shape alone decides what is written and read on the
 * wire. Most members are strings, which means numeric, date and flag values travel as text and any
 * parsing happens outside these types; a few contracts use long, int, float, double, decimal or
 * DateTime instead. Contracts that set Order fix their element sequence. The others fall back to
 * the serializer's alphabetical order by property name. Two contracts mark every member
 * IsRequired, so a payload missing any of their elements fails to deserialize.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.Services.MarketServices.DataContract
{
    /// <summary>
    /// Each member has an explicit Order from 1 to 44, with no gaps and no repeats.
    /// DataContractSerializer therefore writes and expects the elements in that numbered sequence
    /// rather than alphabetically. A new member should take the next free number. Renumbering
    /// existing members changes the sequence, and elements that arrive out of the expected sequence
    /// are not read, so those properties stay null.
    /// </summary>
    [DataContract]
    public class DCGetAssetDefDetails
    {
        [DataMember(Order = 1)]
        public string Code { get; set; }

        [DataMember(Order = 2)]
        public string LongName { get; set; }

        [DataMember(Order = 3)]
        public string QuotedAgainst { get; set; }

        [DataMember(Order = 4)]
        public string QuotationOrder { get; set; }

        /// <summary>
        /// DecimalAmount and DecimalRate are text like every member of this contract. A caller that
        /// needs a number must parse it, and must handle null when the element was absent.
        /// </summary>
        [DataMember(Order = 5)]
        public string DecimalAmount { get; set; }

        [DataMember(Order = 6)]
        public string DecimalRate { get; set; }

        [DataMember(Order = 7)]
        public string YearBasisShortTerm { get; set; }

        /// <summary>
        /// YearBasisShortTerm and YearBasisShortTermString are two independent strings, and nothing
        /// here keeps them consistent, so whoever fills the object sets both. The same holds for
        /// the long-term pair and for each FixedHoliday pair below.
        /// </summary>
        [DataMember(Order = 8)]
        public string YearBasisShortTermString { get; set; }

        [DataMember(Order = 9)]
        public string YearBasisLongTerm { get; set; }

        [DataMember(Order = 10)]
        public string YearBasisLongTermString { get; set; }

        [DataMember(Order = 11)]
        public string TypeMarket { get; set; }

        [DataMember(Order = 12)]
        public string TypeAsset { get; set; }

        [DataMember(Order = 13)]
        public string GeoCity { get; set; }

        [DataMember(Order = 14)]
        public string GeoCountry { get; set; }

        [DataMember(Order = 15)]
        public string GeoRegion { get; set; }

        [DataMember(Order = 16)]
        public string FixedHolidayFriday { get; set; }

        [DataMember(Order = 17)]
        public string FixedHolidayFridayString { get; set; }

        [DataMember(Order = 18)]
        public string FixedHolidaySaturday { get; set; }

        [DataMember(Order = 19)]
        public string FixedHolidaySaturdayString { get; set; }

        [DataMember(Order = 20)]
        public string FixedHolidaySunday { get; set; }

        [DataMember(Order = 21)]
        public string FixedHolidaySundayString { get; set; }

        [DataMember(Order = 22)]
        public string SettlementCutoff { get; set; }

        [DataMember(Order = 23)]
        public string SettlementMode { get; set; }

        [DataMember(Order = 24)]
        public string SettlementRealTime { get; set; }

        /// <summary>
        /// Misc1 to Misc3 are free text slots with no type or constraint at this level.
        /// </summary>
        [DataMember(Order = 25)]
        public string Misc1 { get; set; }

        [DataMember(Order = 26)]
        public string Misc2 { get; set; }

        [DataMember(Order = 27)]
        public string Misc3 { get; set; }

        [DataMember(Order = 28)]
        public string Remark { get; set; }

        [DataMember(Order = 29)]
        public string AlternateIdentifierAlias { get; set; }

        [DataMember(Order = 30)]
        public string AlternateIdentifierAmount { get; set; }

        [DataMember(Order = 31)]
        public string AlternateIdentifierNumeric { get; set; }

        [DataMember(Order = 32)]
        public string CategoryRisk { get; set; }

        [DataMember(Order = 33)]
        public string CategoryGroup { get; set; }

        [DataMember(Order = 34)]
        public string RiskIRVol { get; set; }

        [DataMember(Order = 35)]
        public string RiskFXVol { get; set; }

        [DataMember(Order = 36)]
        public string ActivationFlag { get; set; }

        [DataMember(Order = 37)]
        public string LotSize { get; set; }

        [DataMember(Order = 38)]
        public string Unit { get; set; }

        [DataMember(Order = 39)]
        public string QuoteType { get; set; }

        [DataMember(Order = 40)]
        public string RateInterpolationBasis { get; set; }
        /// <summary>
        /// Like the members above, RateInterpolationBasis through RateSave carry consecutive Orders
        /// 40 to 44, so their place in the sequence is fixed even though they sit without blank
        /// lines.
        /// </summary>
        [DataMember(Order = 41)]
        public string ID { get; set; }
        [DataMember(Order = 42)]
        public string DisplayPriority { get; set; }
        [DataMember(Order = 43)]
        public string DisplayColor { get; set; }
        [DataMember(Order = 44)]
        public string RateSave { get; set; }
    }

    /// <summary>
    /// Wraps a single string. With no Name or Order set, its one element is named Maturity after
    /// the property.
    /// </summary>
    [DataContract]
    public class DCMaturity
    {
        [DataMember]
        public string Maturity { get; set; }

    }
    /// <summary>
    /// Same single-member shape as DCMaturity, with one text element named Strike.
    /// </summary>
    [DataContract]
    public class DCStrike
    {
        [DataMember]
        public string Strike { get; set; }

    }
    /// <summary>
    /// No member sets Order, so DataContractSerializer writes and expects the elements in
    /// alphabetical order of the property names, not in declaration order; for example, ATM,
    /// ATM_ASK and ATM_BID come out in that order wherever they are declared. Moving a property in
    /// source changes nothing on the wire. Renaming one changes its element name and can move its
    /// position.
    /// </summary>
    [DataContract]
    public class DCGetVolsWithSmile
    {
        [DataMember]
        public string SoftMaturity { get; set; }

        [DataMember]
        public string Maturity { get; set; }

        [DataMember]
        public string FixingDate { get; set; }

        /// <summary>
        /// The _Bid members, the _Ask members and the unsuffixed members are separate strings.
        /// Nothing in this contract derives one from another, so each must be set by the code that
        /// fills it.
        /// </summary>
        [DataMember]
        public string s10DP_Bid { get; set; }

        [DataMember]
        public string s25DP_Bid { get; set; }

        [DataMember]
        public string ATM_BID { get; set; }

        [DataMember]
        public string s25DC_Bid { get; set; }

        [DataMember]
        public string s10DC_Bid { get; set; }

        [DataMember]
        public string s10DP_Ask { get; set; }

        [DataMember]
        public string s25DP_Ask { get; set; }

        [DataMember]
        public string ATM_ASK { get; set; }

        [DataMember]
        public string s25DC_Ask { get; set; }

        [DataMember]
        public string s10DC_Ask { get; set; }

        [DataMember]
        public string s10dP { get; set; }

        [DataMember]
        public string s25dP { get; set; }

        [DataMember]
        public string ATM { get; set; }

        [DataMember]
        public string s25dC { get; set; }

        [DataMember]
        public string s10dC { get; set; }

        [DataMember]
        public string N10dStrangle { get; set; }

        [DataMember]
        public string N25dStrangle { get; set; }

        [DataMember]
        public string N10dRiskRev { get; set; }

        [DataMember]
        public string N25dRiskRev { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Premium_Spread_Pc_Bid { get; set; }

        [DataMember]
        public string Premium_Spread_Pc_Ask { get; set; }

        [DataMember]
        public string Premium_Spread_To_Use { get; set; }

        /// <summary>
        /// LastUpdatedAt and Str_updated_at are both plain text here, unlike the DateTime
        /// LastUpdatedAt in DCGetVolsWithSmile2. Any date format is whatever the producer wrote.
        /// </summary>
        [DataMember]
        public string LastUpdatedAt { get; set; }

        [DataMember]
        public string Absolute10dPut { get; set; }

        [DataMember]
        public string Absolute25dPut { get; set; }

        [DataMember]
        public string AbsoluteATM { get; set; }

        [DataMember]
        public string Absolute25dCall { get; set; }

        [DataMember]
        public string Absolute10dCall { get; set; }

        [DataMember]
        public string DecimalRate { get; set; }

        /// <summary>
        /// ID is text here, as it is in DCGetAssetDefDetails, so it is compared as a string, not as
        /// a number.
        /// </summary>
        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string Str_updated_at { get; set; }
    }

    /// <summary>
    /// Members carry Order 1 to 10, so the element sequence follows these numbers. This contract
    /// mixes text members with one DateTime member.
    /// </summary>
    [DataContract]
    public class DCGetVolsWithSmile2
    {
        [DataMember(Order = 1)]
        public string Pair { get; set; }

        [DataMember(Order = 2)]
        public string Fixing_Code { get; set; }

        [DataMember(Order = 3)]
        public string Fixing_days { get; set; }

        [DataMember(Order = 4)]
        public string Puts10d { get; set; }

        [DataMember(Order = 5)]
        public string Puts25d { get; set; }

        [DataMember(Order = 6)]
        public string ATM { get; set; }

        [DataMember(Order = 7)]
        public string Calls25d { get; set; }

        [DataMember(Order = 8)]
        public string Calls10d { get; set; }

        /// <summary>
        /// A DateTime cannot be null, so when the element is absent on deserialization this keeps
        /// default(DateTime), which is DateTime.MinValue. A reader cannot tell a missing timestamp
        /// from that value.
        /// </summary>
        [DataMember(Order = 9)]
        public DateTime LastUpdatedAt { get; set; }

        [DataMember(Order = 10)]
        public string LastVolUpdated_BY { get; set; }
    }

    /// <summary>
    /// Members carry Order 1 to 13. The two timestamps are DateTime, while the identifiers, strike
    /// and volatilities are strings that a caller must parse.
    /// </summary>
    [DataContract]
    public class DCGetVolatility
    {
        [DataMember(Order = 1)]
        public string EVS_ID { get; set; }

        [DataMember(Order = 2)]
        public string EVS_AD_ID { get; set; }

        [DataMember(Order = 3)]
        public string EVS_Ticker { get; set; }

        [DataMember(Order = 4)]
        public string EVS_Soft_Maturity { get; set; }

        [DataMember(Order = 5)]
        public string EVS_Expiry_Days { get; set; }

        [DataMember(Order = 6)]
        public string EVS_Strike { get; set; }

        [DataMember(Order = 7)]
        public string EVS_Volatility_Ask { get; set; }

        [DataMember(Order = 8)]
        public string EVS_Volatility_Bid { get; set; }

        /// <summary>
        /// As with every non-nullable DateTime in these contracts, an absent element leaves
        /// DateTime.MinValue rather than null.
        /// </summary>
        [DataMember(Order = 9)]
        public DateTime EVS_Updated_At { get; set; }

        [DataMember(Order = 10)]
        public string EVS_Updated_By { get; set; }

        [DataMember(Order = 11)]
        public string EVS_Entity_ID { get; set; }

        [DataMember(Order = 12)]
        public DateTime CreatedAt { get; set; }

        [DataMember(Order = 13)]
        public string CreatedBy { get; set; }
    }

    /// <summary>
    /// Both members are IsRequired, so DataContractSerializer throws a SerializationException when
    /// either element is missing from incoming data. A null string is still written as a nil
    /// element and is accepted when read back, so IsRequired checks that the element is present,
    /// not that it has content.
    /// </summary>
    [DataContract]
    public class EntityDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string entity_id { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string entity_name { get; set; }
    }

    /// <summary>
    /// All eight members are IsRequired and ordered 1 to 8. A payload must therefore carry every
    /// element in this sequence, or deserialization fails.
    /// </summary>
    [DataContract]
    public class GetSpreadTableDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string Code { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string AssetOrder { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public string TypeAsset { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public string CurrencyPairMnemonic { get; set; }

        /// <summary>
        /// OptionMaturity and OptionSpread are double. Element text that is not a valid number
        /// fails deserialization instead of arriving as a string, and an empty element does not
        /// become zero.
        /// </summary>
        [DataMember(IsRequired = true, Order = 5)]
        public double OptionMaturity { get; set; }

        [DataMember(IsRequired = true, Order = 6)]
        public double OptionSpread { get; set; }

        [DataMember(IsRequired = true, Order = 7)]
        public string Entity_Name { get; set; }

        /// <summary>
        /// ROS_Entity_ID is an int, whereas EntityDTO carries entity_id as a string, so joining the
        /// two needs an explicit conversion.
        /// </summary>
        [DataMember(IsRequired = true, Order = 8)]
        public int ROS_Entity_ID { get; set; }
    }

    /// <summary>
    /// Has the same layout as GetSpreadTableDTO: eight IsRequired members in the same Order slots,
    /// with SalesMaturity, SalesSpread and RSS_Entity_ID in the places of the option and ROS
    /// members.
    /// </summary>
    [DataContract]
    public class GetSalesSpreadTableDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string Code { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string AssetOrder { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public string TypeAsset { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public string CurrencyPairMnemonic { get; set; }

        [DataMember(IsRequired = true, Order = 5)]
        public double SalesMaturity { get; set; }

        [DataMember(IsRequired = true, Order = 6)]
        public double SalesSpread { get; set; }

        [DataMember(IsRequired = true, Order = 7)]
        public string Entity_Name { get; set; }

        [DataMember(IsRequired = true, Order = 8)]
        public int RSS_Entity_ID { get; set; }
    }

    /// <summary>
    /// No member sets Order, so the elements follow alphabetical order of the property names. Every
    /// value, including the _YN flags and Limit_Amount, is text, so comparisons and arithmetic
    /// depend on the caller parsing it.
    /// </summary>
    [DataContract]
    public class DC_GetRegulatoryLimit
    {
        [DataMember]
        public string Limit_ID { get; set; }
        [DataMember]
        public string Purpose_Code { get; set; }
        [DataMember]
        public string Customer_Type { get; set; }
        [DataMember]
        public string CCY_Pair { get; set; }
        [DataMember]
        public string Underlying_YN { get; set; }
        [DataMember]
        public string Direction { get; set; }
        [DataMember]
        public string Value_Date_Check { get; set; }
        [DataMember]
        public string Value_Date_Convention { get; set; }
        [DataMember]
        public string Limit_Type { get; set; }
        [DataMember]
        public string Limit_Applicable_YN { get; set; }
        [DataMember]
        public string Limit_CCY { get; set; }
        [DataMember]
        public string Limit_Amount { get; set; }
        [DataMember]
        public string Limit_Against_Ccy1 { get; set; }
        [DataMember]
        public string Frequency { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string Misc4 { get; set; }
        [DataMember]
        public string Misc5 { get; set; }
        [DataMember]
        public string Misc6 { get; set; }
        [DataMember]
        public string ActiveYN { get; set; }
    }

    /// <summary>
    /// None of its fourteen members is named for Limit_Against_Ccy1 or Misc1 to Misc6 of
    /// DC_GetRegulatoryLimit. With no Order set, Limit_Type sorts ahead of all the Str_ prefixed
    /// members on the wire, because L comes before S.
    /// </summary>
    [DataContract]
    public class DC_SaveRegulatoryLimit
    {
        [DataMember]
        public string Str_Limit_ID { get; set; }
        [DataMember]
        public string Str_Purpose_Code { get; set; }
        [DataMember]
        public string Str_Customer_Type { get; set; }
        [DataMember]
        public string Str_Ccy_Pair { get; set; }
        [DataMember]
        public string Str_Underlying { get; set; }
        [DataMember]
        public string Str_Bank_Direction_FCY { get; set; }
        [DataMember]
        public string Str_Value_Date_Chk { get; set; }
        [DataMember]
        public string Str_Value_Date { get; set; }
        [DataMember]
        public string Limit_Type { get; set; }
        [DataMember]
        public string Str_Limit_Applicable { get; set; }
        [DataMember]
        public string Str_Limit_CCY { get; set; }
        [DataMember]
        public string Str_Limit_Amount { get; set; }
        [DataMember]
        public string Str_Frequency { get; set; }
        [DataMember]
        public string Str_ActiveYN { get; set; }
    }

    /// <summary>
    /// Members carry Order 1 to 15. The identifiers are long, the amounts are float and the
    /// validity bounds are DateTime, so malformed numeric or date text fails deserialization.
    /// </summary>
    [DataContract]
    public class GetLimitDetailsResponse
    {

        [DataMember(Order = 1)]
        public long Limit_Id { get; set; }

        [DataMember(Order = 2)]
        public string Account_Type { get; set; }

        [DataMember(Order = 3)]
        public long Id { get; set; }

        [DataMember(Order = 4)]
        public long Rule_Id { get; set; }

        [DataMember(Order = 5)]
        public string Limit_CCY { get; set; }

        /// <summary>
        /// Limit_Amount, Limit_Usage and Limit_AvailableAmount are float, which holds about seven
        /// significant digits. An amount such as 12345678.9 is therefore stored as 12345679. The
        /// three values are independent here, and nothing checks that amount minus usage equals
        /// available.
        /// </summary>
        [DataMember(Order = 6)]
        public float Limit_Amount { get; set; }

        [DataMember(Order = 7)]
        public float Limit_Usage { get; set; }

        [DataMember(Order = 8)]
        public float Limit_AvailableAmount { get; set; }

        [DataMember(Order = 9)]
        public string Account_Field { get; set; }

        [DataMember(Order = 10)]
        public string Account_Check { get; set; }

        [DataMember(Order = 11)]
        public string Account_Value { get; set; }

        [DataMember(Order = 12)]
        public string Frequency { get; set; }

        /// <summary>
        /// Valid_From and Valid_till default to DateTime.MinValue when absent. Code that tests a
        /// date against this range sees such a bound as the earliest possible date.
        /// </summary>
        [DataMember(Order = 13)]
        public DateTime Valid_From { get; set; }

        [DataMember(Order = 14)]
        public DateTime Valid_till { get; set; }

        [DataMember(Order = 15)]
        public string Limit_On { get; set; }
    }

    /// <summary>
    /// Amounts here are decimal, so they keep exact base-ten values, unlike the float amounts in
    /// GetLimitDetailsResponse. No member sets Order, so the elements follow alphabetical order of
    /// the property names.
    /// </summary>
    [DataContract]
    public class GetRegulatoryLimitResponse
    {
        [DataMember]
        public long Deal_Id { get; set; }

        [DataMember]
        public long Customer_Id { get; set; }

        [DataMember]
        public DateTime Transaction_Date { get; set; }

        [DataMember]
        public string Limit_Id { get; set; }

        [DataMember]
        public string Limit_CCY { get; set; }

        [DataMember]
        public decimal Limit_Amount { get; set; }

        /// <summary>
        /// The pre-deal, current-deal and post-deal figures are separate members. Nothing in this
        /// contract computes one from the others, so the producer must supply each.
        /// </summary>
        [DataMember]
        public decimal Pre_Deal_Limit_Usage { get; set; }

        [DataMember]
        public decimal Pre_Deal_Limit_Available { get; set; }

        [DataMember]
        public decimal Current_Deal_Limit_Usge { get; set; }

        [DataMember]
        public decimal Post_Deal_Limit_Usge { get; set; }

        [DataMember]
        public decimal Post_Deal_Limit_Available { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string Bank_Direction { get; set; }

        [DataMember]
        public string Limit_Type { get; set; }

        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

        [DataMember]
        public string Misc3 { get; set; }

        [DataMember]
        public string Misc4 { get; set; }

        [DataMember]
        public long Agg_Id { get; set; }

        [DataMember]
        public string Trade_Type { get; set; }

        [DataMember]
        public string Limit_Event { get; set; }

        [DataMember]
        public string Limit_Released { get; set; }

        [DataMember]
        public string Limit_Released_By { get; set; }

        /// <summary>
        /// Limit_Released_At is a non-nullable DateTime, so a limit that was never released still
        /// carries a value, DateTime.MinValue when the element is absent.
        /// </summary>
        [DataMember]
        public DateTime Limit_Released_At { get; set; }
    }

    /// <summary>
    /// Its members have the same names and types as those of GetRegulatoryLimitResponse, and
    /// neither contract sets Order, so both produce the same element layout. A member added to or
    /// renamed in one does not change the other.
    /// </summary>
    [DataContract]
    public class GetRegulatoryLimitResponse_Log
    {
        [DataMember]
        public long Deal_Id { get; set; }

        [DataMember]
        public long Customer_Id { get; set; }

        [DataMember]
        public DateTime Transaction_Date { get; set; }

        [DataMember]
        public string Limit_Id { get; set; }

        [DataMember]
        public string Limit_CCY { get; set; }

        [DataMember]
        public decimal Limit_Amount { get; set; }

        [DataMember]
        public decimal Pre_Deal_Limit_Usage { get; set; }

        [DataMember]
        public decimal Pre_Deal_Limit_Available { get; set; }

        [DataMember]
        public decimal Current_Deal_Limit_Usge { get; set; }

        [DataMember]
        public decimal Post_Deal_Limit_Usge { get; set; }

        [DataMember]
        public decimal Post_Deal_Limit_Available { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string Bank_Direction { get; set; }

        [DataMember]
        public string Limit_Type { get; set; }

        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

        [DataMember]
        public string Misc3 { get; set; }

        [DataMember]
        public string Misc4 { get; set; }

        [DataMember]
        public long Agg_Id { get; set; }

        [DataMember]
        public string Trade_Type { get; set; }

        [DataMember]
        public string Limit_Event { get; set; }

        [DataMember]
        public string Limit_Released { get; set; }

        [DataMember]
        public string Limit_Released_By { get; set; }

        [DataMember]
        public DateTime Limit_Released_At { get; set; }
    }

    /// <summary>
    /// Start_Date and End_Date are strings here, unlike the DateTime validity bounds in
    /// GetLimitDetailsResponse, so no date format is enforced on deserialization. Id, Rule_Id and
    /// Map_Id are long, and they default to zero when their elements are missing.
    /// </summary>
    [DataContract]
    public class GetTypeDetailsResponse
    {

        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public long Rule_Id { get; set; }

        [DataMember]
        public long Map_Id { get; set; }

        [DataMember]
        public string Limit_On { get; set; }

        [DataMember]
        public string Cust_Field { get; set; }

        [DataMember]
        public string Cust_Condition { get; set; }

        [DataMember]
        public string Condition_Value { get; set; }

        [DataMember]
        public string Start_Date { get; set; }

        [DataMember]
        public string End_Date { get; set; }

        [DataMember]
        public string Account_Type { get; set; }
    }
}
