/*
 * Carries market and fundamental data for an underlying together with absolute strike and barrier
 * levels, all as one flat data contract. The data covers spot, one-year high and low, change
 * percentages, historical volatility over three windows, valuation ratios, balance-sheet figures,
 * dividend and earnings dates. Every member is a string, so numbers and dates pass through as
 * preformatted text, and nothing here computes or checks them.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class QuoteEmailDetailsDC
    {
        [DataMember]
        public String RICCode { get; set; }
        [DataMember]
        public String Description { get; set; }
        [DataMember]
        public String Spot { get; set; }
        [DataMember]
        public String SpotLastUpdateDate { get; set; }
        [DataMember]
        public String Last1YearHighDate { get; set; }
        [DataMember]
        public String Last1YearHighValue { get; set; }
        [DataMember]
        public String Last1YearLowDate { get; set; }
        [DataMember]
        public String Last1YearLowValue { get; set; }
        [DataMember]
        public String YTDchngperc { get; set; }
        [DataMember]
        public String MTDchngperc { get; set; }
        [DataMember]
        public String yearchngperc { get; set; }
        /// <summary>
        /// Volatility comes in three windows, each with Curr, Hi and Lo members, giving nine
        /// separate strings.
        /// </summary>
        [DataMember]
        public String Last20DHistVolaCurr { get; set; }
        [DataMember]
        public String Last20DHistVolaHi { get; set; }
        [DataMember]
        public String Last20DHistVolaLo { get; set; }
        [DataMember]
        public String Last60DHistVolaCurr { get; set; }
        [DataMember]
        public String Last60DHistVolaHi { get; set; }
        [DataMember]
        public String Last60DHistVolaLo { get; set; }
        [DataMember]
        public String Last250DHistVolaCurr { get; set; }
        [DataMember]
        public String Last250DHistVolaHi { get; set; }
        [DataMember]
        public String Last250DHistVolaLo { get; set; }
        [DataMember]
        public String Trailing12MPE { get; set; }
        [DataMember]
        public String Trailing12MPB { get; set; }
        /// <summary>
        /// Monetary figures are split into a Ccy member and a Value member, so reading an amount
        /// needs both, and neither is checked against the other.
        /// </summary>
        [DataMember]
        public String MarketCapCcy { get; set; }
        [DataMember]
        public String MarketCapValue { get; set; }
        [DataMember]
        public String CashAndEquivCcy { get; set; }
        [DataMember]
        public String CashAndEquivValue { get; set; }
        [DataMember]
        public String TotalDebtCcy { get; set; }
        [DataMember]
        public String TotalDebtValue { get; set; }
        [DataMember]
        public String DividendYield12MonthFreq { get; set; }
        [DataMember]
        public String DividendYield12MonthValue { get; set; }
        [DataMember]
        public String NextDividendDate { get; set; }
        [DataMember]
        public String PreviousEarnFreq { get; set; }
        [DataMember]
        public String PreviousEarnDate { get; set; }
        [DataMember]
        public String PreviousEPS { get; set; }
        [DataMember]
        public String NextEarnFreq { get; set; }
        [DataMember]
        public String NextEarnDate { get; set; }
        [DataMember]
        public String Underlying1 { get; set; }
        /// <summary>
        /// ABSKO, ABSKO_ACDC and ABSKO_ELN are three separate strings, and each has a matching _GBp
        /// member further down. Which of them gets filled is decided by the code that builds the
        /// object.
        /// </summary>
        [DataMember]
        public String ABSStrike { get; set; }
        [DataMember]
        public String ABSKO { get; set; }
        [DataMember]
        public String ABSKO_ACDC { get; set; }
        [DataMember]
        public String ABSKO_ELN { get; set; }
        [DataMember]
        public String ABSKI { get; set; }
        [DataMember]
        public String LongSpot { get; set; }
        [DataMember]
        public String AbsoluteYTDChange { get; set; }
        /// <summary>
        /// sharesOut, shareInfo and yearchngperc start with lowercase letters, and their serialized
        /// element names keep that exact casing.
        /// </summary>
        [DataMember]
        public String sharesOut { get; set; }
        [DataMember]
        public String RoundLotSize { get; set; }
        [DataMember]
        public String BetavsIndex { get; set; }
        [DataMember]
        public String PE { get; set; }
        [DataMember]
        public String shareInfo { get; set; }
        [DataMember]
        public String BPS { get; set; }
        [DataMember]
        public String ABSStrike_GBp { get; set; }
        [DataMember]
        public String ABSKO_GBp { get; set; }
        [DataMember]
        public String ABSKO_ELN_GBp { get; set; }
        [DataMember]
        public String ABSKO_ACDC_GBp { get; set; }
       /// <summary>
       /// ABSKI_GBP ends in uppercase GBP, while the other members of this group end in GBp.
       /// Serialized names are case-sensitive, so the suffix must match exactly what peers expect.
       /// </summary>
       [DataMember]
        public String ABSKI_GBP { get; set; }
       [DataMember]
       public String ABS_CouponBarrier { get; set; }
       [DataMember]
       public String ObservationFrequency_inMonths { get; set; }
    }
}
