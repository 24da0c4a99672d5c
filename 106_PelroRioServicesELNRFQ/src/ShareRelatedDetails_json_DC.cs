/*
 * Shapes one share's statistics record for serialization: price extremes, percentage moves,
 * historical volatility for three windows, valuation ratios, balance-sheet figures, dividend and
 * earnings dates, and timestamps of updates. All members are strings, so every figure and date
 * passes through as text, with no parsing or validation at this point. With no Order set, output
 * lists the members alphabetically; for example, CashAndEquiv_Ccy is written ahead of Code even
 * though Code is declared first. It has the same member names and IsRequired flags as
 * ShareRelatedDetails_Exchange_json_new_DC, so one payload deserializes into either class.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
	[DataContract]
	public class ShareRelatedDetails_json_DC
	{
		/// <summary>
		/// IsRequired on every member makes deserialization throw a SerializationException as soon
		/// as any name is absent from the input. A present member is accepted whatever its text.
		/// </summary>
		[DataMember(IsRequired = true)]
		public string Code { get; set; }
		/// <summary>
		/// The high and low are split into separate _Date and _Value strings, matched by name only.
		/// Nothing checks their format or that the low is below the high.
		/// </summary>
		[DataMember(IsRequired = true)]
		public string Last1YearHigh_Date { get; set; }
		[DataMember(IsRequired = true)]
		public string Last1YearHigh_Value { get; set; }
		[DataMember(IsRequired = true)]
		public string Last1YearLow_Date { get; set; }
		[DataMember(IsRequired = true)]
		public string Last1YearLow_Value { get; set; }
		[DataMember(IsRequired = true)]
		public string CurrentYearChange_Perc { get; set; }
		[DataMember(IsRequired = true)]
		public string CurrentMonthChange_Perc { get; set; }
		[DataMember(IsRequired = true)]
		public string Last365DayChange_Perc { get; set; }
		/// <summary>
		/// Each volatility window has separate current, high and low strings, and no ordering among
		/// them is enforced here.
		/// </summary>
		[DataMember(IsRequired = true)]
		public string Last20DayHistVolatility_Curr { get; set; }
		[DataMember(IsRequired = true)]
		public string Last20DayHistVolatility_High { get; set; }
		[DataMember(IsRequired = true)]
		public string Last20DayHistVolatility_Low { get; set; }
		[DataMember(IsRequired = true)]
		public string Last60DayHistVolatility_Curr { get; set; }
		[DataMember(IsRequired = true)]
		public string Last60DayHistVolatility_High { get; set; }
		[DataMember(IsRequired = true)]
		public string Last60DayHistVolatility_Low { get; set; }
		[DataMember(IsRequired = true)]
		public string Last250DayHistVolatility_Curr { get; set; }
		[DataMember(IsRequired = true)]
		public string Last250DayHistVolatility_High { get; set; }
		[DataMember(IsRequired = true)]
		public string Last250DayHistVolatility_Low { get; set; }
		[DataMember(IsRequired = true)]
		public string Trailing12MPriceToEPSRatio { get; set; }
		[DataMember(IsRequired = true)]
		public string Trailing12MPriceToBookValueRatio { get; set; }
		/// <summary>
		/// The _Ccy and _Value members are separate strings, so a consumer must read both to know
		/// the amount's currency.
		/// </summary>
		[DataMember(IsRequired = true)]
		public string MarketCapital_Ccy { get; set; }
		[DataMember(IsRequired = true)]
		public string MarketCapital_Value { get; set; }
		[DataMember(IsRequired = true)]
		public string CashAndEquiv_Ccy { get; set; }
		[DataMember(IsRequired = true)]
		public string CashAndEquiv_Value { get; set; }
		[DataMember(IsRequired = true)]
		public string TotalDebt_Ccy { get; set; }
		[DataMember(IsRequired = true)]
		public string TotalDebt_Value { get; set; }
		[DataMember(IsRequired = true)]
		public string DividendYield12Month_Freq { get; set; }
		[DataMember(IsRequired = true)]
		public string DividendYield12Month_Value { get; set; }
		[DataMember(IsRequired = true)]
		public string NextDividend_Date { get; set; }
		[DataMember(IsRequired = true)]
		public string PreviousEarn_Date { get; set; }
		[DataMember(IsRequired = true)]
		public string PreviousEarn_Freq { get; set; }
		[DataMember(IsRequired = true)]
		public string PreviousEPS { get; set; }
		[DataMember(IsRequired = true)]
		public string NextEarn_Date { get; set; }
		[DataMember(IsRequired = true)]
		public string NextEarn_Freq { get; set; }
		[DataMember(IsRequired = true)]
		public string Stock_Description { get; set; }
		[DataMember(IsRequired = true)]
		public string Consensus_Ratings { get; set; }
		[DataMember(IsRequired = true)]
		public string ISIN { get; set; }
		[DataMember(IsRequired = true)]
		public string Dividend_Flag { get; set; }
		[DataMember(IsRequired = true)]
		public string Trailing12MFreq { get; set; }
		[DataMember(IsRequired = true)]
		public string EPSLastPeriodDate { get; set; }
		[DataMember(IsRequired = true)]
		public string EPSLastFiscalYear { get; set; }
		[DataMember(IsRequired = true)]
		public string UpdatedAt { get; set; }
		[DataMember(IsRequired = true)]
		public string UpdatedBy { get; set; }
		[DataMember(IsRequired = true)]
		public string ShortTech_UpdatedAt { get; set; }
		[DataMember(IsRequired = true)]
		public string Intraday_UpdatedAt { get; set; }
		[DataMember(IsRequired = true)]
		public string Dividends_UpdatedAt { get; set; }
		[DataMember(IsRequired = true)]
		public string ActualMultiFreqEst_UpdatedAt { get; set; }
		[DataMember(IsRequired = true)]
		public string Composite_UpdatedAt { get; set; }
		[DataMember(IsRequired = true)]
		public string RoundLotSize { get; set; }
		[DataMember(IsRequired = true)]
		public string DailyBeta180Days { get; set; }
		[DataMember(IsRequired = true)]
		public string DailyBeta90Days { get; set; }
		[DataMember(IsRequired = true)]
		public string PERatio { get; set; }
		/// <summary>
		/// The wire key is the property name exactly, so this lower-case name must match the
		/// input's key character for character.
		/// </summary>
		[DataMember(IsRequired = true)]
		public string shares_outstanding { get; set; }
		[DataMember(IsRequired = true)]
		public string LatestBPS { get; set; }
	}
}
