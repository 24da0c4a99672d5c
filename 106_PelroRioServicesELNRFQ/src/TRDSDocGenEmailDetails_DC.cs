/*
 * Defines two data contracts with no methods or shared state. TRDSDocGenEmailDetailsDC holds a
 * broad set of market and company figures for one RIC code: mostly strings, plus several DateTime
 * members. TRDSDocGenEmailDetailsDBDC keeps a small subset of the same string members in a fixed
 * serialized order. The two types are unrelated by inheritance, and nothing here converts between
 * them.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// No Order is given, so members serialize in ordinal name order; names starting with a
    /// lowercase letter, such as sharesOut, shareInfo and yearchngperc, are written after all
    /// capitalised ones.
    /// </summary>
    [DataContract]
    public class TRDSDocGenEmailDetailsDC
    {
        [DataMember]
        public string RICCode { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Spot { get; set; }
        /// <summary>
        /// DateTime members are value types, unlike the string members, so a date that is left
        /// unset or missing from incoming XML holds DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        public DateTime SpotLastUpdateDate { get; set; }
        [DataMember]
        public DateTime Last1YearHighDate { get; set; }
        [DataMember]
        public string Last1YearHighValue { get; set; }
        [DataMember]
        public DateTime Last1YearLowDate { get; set; }
        [DataMember]
        public string Last1YearLowValue { get; set; }
        [DataMember]
        public string YTDchngperc { get; set; }
        [DataMember]
        public string MTDchngperc { get; set; }
        [DataMember]
        public string yearchngperc { get; set; }
        [DataMember]
        public string Last20DHistVolaCurr { get; set; }
        [DataMember]
        public string Last20DHistVolaHi { get; set; }
        [DataMember]
        public string Last20DHistVolaLo { get; set; }
        [DataMember]
        public string Last60DHistVolaCurr { get; set; }
        [DataMember]
        public string Last60DHistVolaHi { get; set; }
        [DataMember]
        public string Last60DHistVolaLo { get; set; }
        [DataMember]
        public string Last250DHistVolaCurr { get; set; }
        [DataMember]
        public string Last250DHistVolaHi { get; set; }
        [DataMember]
        public string Last250DHistVolaLo { get; set; }
        [DataMember]
        public string Trailing12MPE { get; set; }
        [DataMember]
        public string Trailing12MPB { get; set; }
        [DataMember]
        public string MarketCapCcy { get; set; }
        [DataMember]
        public string MarketCapValue { get; set; }
        [DataMember]
        public string CashAndEquivCcy { get; set; }
        [DataMember]
        public string CashAndEquivValue { get; set; }
        [DataMember]
        public string TotalDebtCcy { get; set; }
        [DataMember]
        public string TotalDebtValue { get; set; }
        [DataMember]
        public string DividendYield12MonthFreq { get; set; }
        [DataMember]
        public string DividendYield12MonthValue { get; set; }
        [DataMember]
        public DateTime NextDividendDate { get; set; }
        [DataMember]
        public string PreviousEarnFreq { get; set; }
        [DataMember]
        public DateTime PreviousEarnDate { get; set; }
        [DataMember]
        public string PreviousEPS { get; set; }
        [DataMember]
        public string NextEarnFreq { get; set; }
        [DataMember]
        public DateTime NextEarnDate { get; set; }
        [DataMember]
        public DateTime Underlying1 { get; set; }
        [DataMember]
        public string ABSStrike { get; set; }
        [DataMember]
        public string ABSKO { get; set; }
        [DataMember]
        public string ABSKO_ACDC { get; set; }
        [DataMember]
        public string ABSKO_ELN { get; set; }
        [DataMember]
        public string ABSKI { get; set; }
        [DataMember]
        public string LongSpot { get; set; }
        [DataMember]
        public string AbsoluteYTDChange { get; set; }
        [DataMember]
        public string sharesOut { get; set; }
        [DataMember]
        public string RoundLotSize { get; set; }
        [DataMember]
        public string BetavsIndex { get; set; }
        [DataMember]
        public string PE { get; set; }
        [DataMember]
        public string shareInfo { get; set; }
        [DataMember]
        public string BPS { get; set; }
        /// <summary>
        /// The _GBp and _GBP members are separate strings beside ABSStrike, ABSKO and ABSKI;
        /// nothing here derives one from another, so each must be set on its own.
        /// </summary>
        [DataMember]
        public string ABSStrike_GBp { get; set; }
        [DataMember]
        public string ABSKO_GBp { get; set; }
        [DataMember]
        public string ABSKO_ELN_GBp { get; set; }
        [DataMember]
        public string ABSKO_ACDC_GBp { get; set; }
        [DataMember]
        public string ABSKI_GBP { get; set; }
        [DataMember]
        public string Free_float { get; set; }
        [DataMember]
        public string One_Y_Total_Return { get; set; }
        [DataMember]
        public string Estimate_P_E { get; set; }
        [DataMember]
        public string ABS_CouponBarrier { get; set; }
        [DataMember]
        public string ER_CashCurrency { get; set; }
        [DataMember]
        public string ABSPrice { get; set; }
        [DataMember]
        public string ABSBBG { get; set; }
    }
    /// <summary>
    /// Keeps nine of the string members of TRDSDocGenEmailDetailsDC under the same names and none
    /// of its DateTime members; with no shared base type, values reach it only by copying each
    /// member.
    /// </summary>
    [DataContract]
    public class TRDSDocGenEmailDetailsDBDC
    {
        /// <summary>
        /// Explicit Order values make the serialized sequence follow declaration order here instead
        /// of name order, so RICCode is written first and DividendYield12MonthFreq last; changing
        /// an Order value reorders the XML.
        /// </summary>
        [DataMember(Order = 0)]
        public string RICCode { get; set; }
        [DataMember(Order = 1)]
        public string Spot { get; set; }
        [DataMember(Order = 2)]
        public string Last1YearHighValue { get; set; }
        [DataMember(Order = 3)]
        public string Last1YearLowValue { get; set; }
        [DataMember(Order = 4)]
        public string YTDchngperc { get; set; }
        [DataMember(Order = 5)]
        public string MTDchngperc { get; set; }
        [DataMember(Order = 6)]
        public string yearchngperc { get; set; }
        [DataMember(Order = 7)]
        public string Trailing12MPE { get; set; }
        /// <summary>
        /// Order 9 only has to be higher than 7 to keep this member last, because Order values
        /// affect output only through their relative size.
        /// </summary>
        [DataMember(Order = 9)]
        public string DividendYield12MonthFreq { get; set; }
    }
}
