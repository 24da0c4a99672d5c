/*
 * Prices structured products and builds market-data strings for the premium calculation service,
 * returning results as delimited strings. It reprices shark fins under shifted spot and
 * volatility, values FX accumulator-style products by summing option values over the remaining
 * fixings, and joins pairwise share correlations into comma-separated lists. Both FX pricers build
 * a schedule, derive the remaining-fixing table and an MTM history table, then walk the two
 * together with cursor j, which advances only when fixing dates match. Soft tenor codes are parsed
 * the same way in getHardTenor and FXFPBlackScholesPricer. The remaining methods pass their
 * arguments straight to oDBFunctions.
 */
using System.Data;
using System;
#region Using derectives
using System.Data.SqlClient;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using PelroRio.DataContract.ScheduleGeneration;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using static System.Convert;
using static System.DateTime;
using static System.Double;
using static System.Math;
#endregion
namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {
        /// <summary>
        /// Reprices the shark fin four times through GetSharkFinPriceAndGreeks. The first two calls
        /// use the raised spot with raised and then lowered volatility, and the last two use the
        /// lowered spot in the same order. Each call's result is read as "price;greek", and the
        /// eight values are returned rounded to 6 places in the order SU, SD, VU, VD.
        /// </summary>
        public string GetSharkFinScenarioPriceAndGreeks(string underlying, string volatilityIndex, string investmentCurrency, DateTime MTMDate, DateTime maturityDate, string buySell, double strike, double rebate, double Barrier, double spot, int yearBasis
            , double BondPrice, double previousSpot, int tenor, string interest_rate, string dividend_yield, string Spot_offset, string vol_offset, string share_volatility, int EntityID)
        {
            StringBuilder strRetun = new StringBuilder();
            double dSpotUp = 0, dSpotDown = 0, dVolUp = 0, dVolDown = 0;
            string strResultSU = null, strResultSD = null, strResultVU = null, strResultVD = null;
            string strPrice_SU = null, strPrice_SD = null, strPrice_VU = null, strPrice_VD = null;
            string strGreeks_SU = null, strGreeks_SD = null, strGreeks_VU = null, strGreeks_VD = null;

            double volatility = 0;
            try
            {
                // Spot_offset is a percentage. With spot 100 and Spot_offset "5", dSpotUp is 105
                // and dSpotDown is 95. A null offset string converts to 0, which leaves both equal
                // to spot.
                dSpotUp = ToDouble(spot) * (1 + ToDouble(Spot_offset) / 100);
                dSpotDown = ToDouble(spot) * (1 - ToDouble(Spot_offset) / 100);
                // An explicit share_volatility takes precedence. Only when it is null or empty is
                // the volatility read from the market index named by volatilityIndex for this
                // entity.
                if (string.IsNullOrEmpty(share_volatility))
                {
                    volatility = ToDouble(oMarketDataFunctions.GetIndexValue(volatilityIndex, EntityID));
                }
                else
                {
                    volatility = ToDouble(share_volatility);
                }
                // vol_offset is a percentage of the volatility itself, not volatility points.
                // Volatility 20 with vol_offset "10" gives 22 and 18.
                dVolUp = ToDouble(volatility) * (1 + ToDouble(vol_offset) / 100);
                dVolDown = ToDouble(volatility) * (1 - ToDouble(vol_offset) / 100);

                strResultSU = GetSharkFinPriceAndGreeks(underlying, volatilityIndex, investmentCurrency, MTMDate, maturityDate, buySell, strike, rebate, Barrier, dSpotUp, yearBasis, BondPrice, previousSpot, tenor, dVolUp.ToString(), interest_rate, dividend_yield, EntityID);
                strResultSD = GetSharkFinPriceAndGreeks(underlying, volatilityIndex, investmentCurrency, MTMDate, maturityDate, buySell, strike, rebate, Barrier, dSpotUp, yearBasis, BondPrice, previousSpot, tenor, dVolDown.ToString(), interest_rate, dividend_yield, EntityID);

                strResultVU = GetSharkFinPriceAndGreeks(underlying, volatilityIndex, investmentCurrency, MTMDate, maturityDate, buySell, strike, rebate, Barrier, dSpotDown, yearBasis, BondPrice, previousSpot, tenor, dVolUp.ToString(), interest_rate, dividend_yield, EntityID);
                strResultVD = GetSharkFinPriceAndGreeks(underlying, volatilityIndex, investmentCurrency, MTMDate, maturityDate, buySell, strike, rebate, Barrier, dSpotDown, yearBasis, BondPrice, previousSpot, tenor, dVolDown.ToString(), interest_rate, dividend_yield, EntityID);

                // Each pricing result must contain at least two ';'-separated fields. A result
                // with fewer fields throws IndexOutOfRangeException when field 1 is read, and the
                // catch rethrows it.
                strPrice_SU = strResultSU.Split(ToChar(";"))[0];
                strPrice_SD = strResultSD.Split(ToChar(";"))[0];
                strPrice_VU = strResultVU.Split(ToChar(";"))[0];
                strPrice_VD = strResultVD.Split(ToChar(";"))[0];

                strGreeks_SU = strResultSU.Split(ToChar(";"))[1];
                strGreeks_SD = strResultSD.Split(ToChar(";"))[1];
                strGreeks_VU = strResultVU.Split(ToChar(";"))[1];
                strGreeks_VD = strResultVD.Split(ToChar(";"))[1];


                // The output is eight ';'-separated values, price then greek for SU, SD, VU and
                // VD. Each value is parsed back to double and rounded to 6 decimals.
                strRetun.Append(Round(ToDouble(strPrice_SU), 6)).Append(";")
                       .Append(Round(ToDouble(strGreeks_SU), 6)).Append(";")
                       .Append(Round(ToDouble(strPrice_SD), 6)).Append(";")
                       .Append(Round(ToDouble(strGreeks_SD), 6)).Append(";")
                       .Append(Round(ToDouble(strPrice_VU), 6)).Append(";")
                       .Append(Round(ToDouble(strGreeks_VU), 6)).Append(";")
                       .Append(Round(ToDouble(strPrice_VD), 6)).Append(";")
                       .Append(Round(ToDouble(strGreeks_VD), 6));

                return strRetun.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// Returns "LPrice;expectedPotentialAccumAmount;expectedValue", each rounded to 2 places,
        /// or an empty string when no accumulator schedule rows remain. scheduleCSV is split on
        /// ';', and fields 0 and 2 are used as the first and last schedule dates.
        /// </summary>
        public string FXFPPricer(string scheduleCSV, DateTime currentDate, string assetPair, string buySell, double conversionRate, double referenceRate, double returnRate, double barrierRate, double fixingAmountA, double fixingAmountB, string settlementFrequency, string investmentCurrency, string yearBasis, string strVolatility, string strInterestRate, double ParValue, double outstandingNotional, int EntityID)
        {
            DataTable dt = new DataTable();
            double[] dFixingValue = null;
            double[] InterestRate = null;
            double[] dVolatility = null;
            double LPrice = 0;
            double extrapolateBasis;
            string productType = "ACCUMULATOR";
            double Price1 = 0;
            double Price2 = 0;
            string scheduleCSV1;
            DataTable dtHistory = new DataTable();
            int j = 0;
            double ExpectedAccumAmount = 0;
            int noOfDays;
            DateTime firstFixing = new DateTime();
            DateTime LastFixing = new DateTime();
            DataTable dtOriginalSchedule = new DataTable();
            double tempOutstandingNotional = 0;
            int forwardStartDays;
            int fixingDays;
            // This is the ratio B/A, used as a multiplier below. With fixingAmountA 100 and
            // fixingAmountB 50, finalRate is 0.5.
            double finalRate = (fixingAmountB / fixingAmountA);
            double expectedPotentialAccumAmount;
            double expectedValue;
            try
            {
                // yearBasis converts FixingDays into year fractions and defaults to 245 when
                // absent. For example, 49 fixing days on a 245 basis give 0.2 years.
                if (!String.IsNullOrEmpty(yearBasis))
                {
                    extrapolateBasis = ToDouble(yearBasis);
                }
                else
                {
                    extrapolateBasis = 245;
                }
                // The first and last fixings are the T+3 dates of schedule fields 0 and 2,
                // computed on the investment-currency calendar. Their span is used only in the
                // par-equals-outstanding branch.
                firstFixing = ToDateTime(oScheduleGeneration.GetTPlus3Date(scheduleCSV.Split(ToChar(";"))[0], investmentCurrency));
                LastFixing = ToDateTime(oScheduleGeneration.GetTPlus3Date(scheduleCSV.Split(ToChar(";"))[2], investmentCurrency));

                // The schedule is regenerated with settlementFrequency for both frequency
                // arguments and then reduced to its MTM view as of currentDate. The resulting
                // dtHistory rows are matched in order against dt by their Fixing column.
                scheduleCSV1 = oDBFunctions.GenerateScheduleCSV(scheduleCSV.Split(ToChar(";"))[0], scheduleCSV.Split(ToChar(";"))[2], settlementFrequency, settlementFrequency, investmentCurrency, investmentCurrency, investmentCurrency);

                dtHistory = oScheduleGeneration.GenerateScheduleFromCSV(scheduleCSV1).ToDataTable<ScheduleText>();
                dtHistory = oScheduleFunctions.GetAccumulatorMTMSchedule(dtHistory, ToDateTime(Core_Date.PelroRioDate(currentDate)));

                // dt holds the accumulator fixings still to price as of currentDate. The loop and
                // the empty-result check both depend on its row count.
                dt = oScheduleFunctions.GetAccumulatorSchedule(scheduleCSV, ToDateTime(Core_Date.PelroRioDate(currentDate)), productType, buySell, 1, 0, "N", 0);

                // The full original schedule is kept so that the notional step can count how many
                // of its rows share a given Settlement value.
                dtOriginalSchedule = oScheduleGeneration.GenerateScheduleFromCSV(scheduleCSV).ToDataTable<ScheduleText>();
                tempOutstandingNotional = ToDouble(outstandingNotional);

                if (dt.Rows.Count > 0)
                {
                    dFixingValue = new double[dt.Rows.Count + 1];
                    InterestRate = new double[dt.Rows.Count + 1];
                    dVolatility = new double[dt.Rows.Count + 1];
                    for (int tenorCount = 0; tenorCount <= dt.Rows.Count - 1; tenorCount++)
                    {

                        // Each fixing adds a "cuo" barrier value minus a "puo" barrier value, with
                        // time to fixing equal to FixingDays / extrapolateBasis. Rate and
                        // volatility inputs are divided by 100, so they are expected in percent.
                        Price1 = Price1 + oPricingFunctions.StandardBarrier("cuo", ToDouble(referenceRate), ToDouble(conversionRate), ToDouble(barrierRate), 0, (ToDouble(dt.Rows[tenorCount]["FixingDays"]) / extrapolateBasis), (dVolatility[tenorCount] / 100), ((dVolatility[tenorCount] - InterestRate[tenorCount]) / 100), (dFixingValue[tenorCount] / 100)) -
                            oPricingFunctions.StandardBarrier("puo", ToDouble(referenceRate), ToDouble(conversionRate), ToDouble(barrierRate), 0, (ToDouble(dt.Rows[tenorCount]["FixingDays"]) / extrapolateBasis), (dVolatility[tenorCount] / 100), ((dVolatility[tenorCount] - InterestRate[tenorCount]) / 100), (dFixingValue[tenorCount] / 100));

                        // Each fixing also adds two binary barrier values, built from the same
                        // time fraction and percent-scaled inputs as Price1.
                        Price2 = Price2 + oPricingFunctions.SBinaryBarrier(2, ToDouble(referenceRate), ToDouble(conversionRate), ToDouble(barrierRate), ToDouble(conversionRate), (ToDouble(dt.Rows[tenorCount]["FixingDays"]) / extrapolateBasis), (dVolatility[tenorCount] / 100), ((dVolatility[tenorCount] - InterestRate[tenorCount]) / 100), (dFixingValue[tenorCount] / 100), -1, 0) +
                            oPricingFunctions.SBinaryBarrier(10, ToDouble(referenceRate), ToDouble(conversionRate), ToDouble(barrierRate), ToDouble(conversionRate), (ToDouble(dt.Rows[tenorCount]["FixingDays"]) / extrapolateBasis), (dVolatility[tenorCount] / 100), ((dVolatility[tenorCount] - InterestRate[tenorCount]) / 100), (dFixingValue[tenorCount] / 100), -1, -1);


                        // j advances only on a matching Fixing date, so dtHistory must list the
                        // remaining fixings in the same order as dt. If dt has more matching rows
                        // than dtHistory, reading Rows[j] throws IndexOutOfRangeException.
                        if (ToDateTime(dt.Rows[tenorCount]["Fixing"]) == ToDateTime(dtHistory.Rows[j]["Fixing"]))
                        {
                            // The accrual uses actual days over 365. A notional of 1,000,000 at
                            // returnRate 4 for a 30-day period adds 1,000,000 × 0.04 × 30/365 ≈
                            // 3,287.67.
                            noOfDays = (ToDateTime(dtHistory.Rows[j]["End_Date"]) - ToDateTime(dtHistory.Rows[j]["Start_Date"])).Days;
                            ExpectedAccumAmount = ExpectedAccumAmount + (tempOutstandingNotional * (returnRate / 100) * (noOfDays / 365d));
                            // The expression (A + B/(B/A)) × (B/A) simplifies to 2B per matching
                            // settlement row. With A 100, B 50 and one row, the notional falls by
                            // 100.
                            tempOutstandingNotional = tempOutstandingNotional - (ToDouble(fixingAmountA) + (ToDouble(fixingAmountB) / (fixingAmountB / fixingAmountA))) * (fixingAmountB / fixingAmountA) * dtOriginalSchedule.Select("Settlement = '" + dt.Rows[tenorCount]["Settlement"] + "'").Length;

                            j++;
                        }

                    }

                    // The factor ((B / finalRate) + A) × finalRate also equals 2B. With B 50 and
                    // 12 history rows, the summed option values are multiplied by 1,200.
                    LPrice = (Price1 + Price2) * (dtHistory.Rows.Count) * ((fixingAmountB / finalRate) + fixingAmountA) * finalRate;

                    // When par equals outstanding, the expected amount discounts the notional over
                    // the first-to-last fixing span and adds accrual since the schedule start.
                    // Otherwise it subtracts the accrued sum and adds accrual since the cycle
                    // start that GetCycleStartDate returns.
                    if (ToDouble(ParValue) == ToDouble(outstandingNotional))
                    {
                        forwardStartDays = (LastFixing - firstFixing).Days;
                        fixingDays = (ToDateTime(Core_Date.PelroRioDate(currentDate)) - ToDateTime(scheduleCSV.Split(ToChar(";"))[0])).Days;
                        // Worked example: notional 1,000,000, strInterestRate 3, 365 forward days
                        // and returnRate 4 over 73 days give 970,873.79 + 8,000 = 978,873.79.
                        expectedPotentialAccumAmount = ToDouble(outstandingNotional) / (1 + (ToDouble(strInterestRate) / 100 * (forwardStartDays / 365d))) + (ToDouble(outstandingNotional) * (returnRate / 100) * (fixingDays / 365d));

                    }
                    else
                    {
                        fixingDays = (ToDateTime(Core_Date.PelroRioDate(currentDate)) - oUtilityFunctions.GetCycleStartDate(dtHistory, EntityID)).Days;
                        expectedPotentialAccumAmount = ToDouble(outstandingNotional) - (ExpectedAccumAmount) + (ToDouble(outstandingNotional) * (returnRate / 100) * (fixingDays / 365d));
                    }

                    // expectedValue is the option value plus 2B per history row, minus the
                    // expected potential accumulated amount.
                    expectedValue = LPrice + ((fixingAmountB / finalRate) + fixingAmountA) * finalRate * (dtHistory.Rows.Count) - expectedPotentialAccumAmount + 0;

                    StringBuilder strRetun = new StringBuilder();
                    strRetun.Append(Round(LPrice, 2)).Append(";")
                           .Append(Round(expectedPotentialAccumAmount, 2)).Append(";")
                           .Append(Round(expectedValue, 2));
                    return strRetun.ToString();
                }
                else
                {
                    // With no remaining fixings the method returns an empty string rather than
                    // zeros, so callers must handle an empty result.
                    return "";
                }
            }

            catch (Exception ex)
            {
                // Callers receive a plain Exception that carries only the original message.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Builds a comma-separated list of return-based correlations for every pair (i, j) with i
        /// &lt; j, in list order. For "A,B,C" the output is corr(A,B),corr(A,C),corr(B,C). A single
        /// share yields an empty string.
        /// </summary>
        public string GetCorrelationString(string shareList, string historyDays, string EntityID)
        {
            string correlationString = string.Empty;
            try
            {
                string[] underlying_share_list = shareList.Split(',');
                for (int i = 0; i < underlying_share_list.Length; i++)
                {
                    for (int j = 0; j < underlying_share_list.Length; j++)
                    {
                        if (i < j)
                        {
                            // The pair (n-2, n-1) is always the last one visited, so omitting the
                            // comma only there avoids a trailing separator.
                            if ((j == (underlying_share_list.Length - 1)) && ((j - 1) == i))
                            {
                                // historyDays and EntityID are parsed with ToInt32. Non-numeric
                                // text throws FormatException, which reaches the caller wrapped in
                                // PelroRioServiceException.
                                correlationString += GetCorrelationFromReturns(underlying_share_list[i].Trim(), underlying_share_list[j].Trim(), ToInt32(historyDays), ToInt32(EntityID));
                            }
                            else
                            {
                                correlationString += GetCorrelationFromReturns(underlying_share_list[i].Trim(), underlying_share_list[j].Trim(), ToInt32(historyDays), ToInt32(EntityID)) + ",";
                            }
                        }
                    }
                }

                return correlationString;

            }
            catch (Exception exception)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(exception);
            }
        }


        /// <summary>
        /// An interpolateYN value starting with "N" (case-insensitive) reads each pair's
        /// correlation from the database at the yearTradingDays tenor, joined exactly as in
        /// GetCorrelationString. Any other value delegates the whole share list to
        /// GetCorrelationFromMatrix at tenorDays.
        /// </summary>
        public string GetCorrelationStringUCP(string shareList, string tenorDays, string interpolateYN, string yearTradingDays, string EntityID)
        {
            string correlationString = string.Empty;

            try
            {

                string[] underlying_share_list = shareList.Split(',');

                if (interpolateYN.ToUpper().StartsWith("N"))
                {
                    // In the non-interpolated case the tenorDays argument is ignored and replaced
                    // by yearTradingDays before the database lookups.
                    tenorDays = yearTradingDays;
                    
                        for (int i = 0; i < underlying_share_list.Length; i++)
                        {
                            for (int j = 0; j < underlying_share_list.Length; j++)
                            {
                                if (i < j)
                                {
                                    if ((j == (underlying_share_list.Length - 1)) && ((j - 1) == i))
                                    {
                                        correlationString += oDBFunctions.GetCorrelationFromDB(underlying_share_list[i].Trim(),
                                            underlying_share_list[j].Trim(), tenorDays);
                                    }
                                    else
                                    {
                                        correlationString += oDBFunctions.GetCorrelationFromDB(underlying_share_list[i].Trim(),
                                           underlying_share_list[j].Trim(), tenorDays) + ",";
                                    }
                                }
                            }
                        }
                }
                else
                {
                    correlationString = GetCorrelationFromMatrix(shareList, tenorDays, EntityID);

                }

                return correlationString;

            }
            catch (Exception exception)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Fetches history for both indices as of the entity's business date, converts each series
        /// to returns with GetReturns, and returns their correlation rounded to 6 places away from
        /// zero. For example, 0.1234565 becomes 0.123457.
        /// </summary>
        public string GetCorrelationFromReturns(string index1, string index2, int historyDays, int EntityID)
        {
            DataTable dtHistorySharkFin = new DataTable();
            string[] arHistory = null;
            DataTable dt = new DataTable();
            string DataDate = string.Empty;
            double[] arReturns1 = null;
            double[] arReturns2 = null;
            double[] arFloat = null;
            string sharkfin_Correlation = null;

            try
            {

                // DataDate is filled through ref and must be set before either history lookup,
                // because both lookups use it.
                oUtilityFunctions.GetBusinessDate(EntityID, ref DataDate);

                dt = oDBFunctions.GetIndexHistory(index1, DataDate, historyDays);
                if (dt.Rows.Count == 0)
                {
                    // If either index has no history, the method returns zero as a string instead
                    // of a correlation, held in a one-cell table.
                    dtHistorySharkFin.Rows.Add();
                    dtHistorySharkFin.Columns.Add();
                    dtHistorySharkFin.Rows[0][0] = Decimal.Round(Decimal.Zero, 6, MidpointRounding.AwayFromZero);
                    return dtHistorySharkFin.Rows[0][0].ToString();
                }
                arHistory = new string[dt.Rows.Count];
                oUtilityFunctions.GetArrayFromDatatable(dt, ref arHistory);
                // History values are parsed with double.Parse under the current culture. Any
                // non-numeric entry throws FormatException.
                arFloat = Array.ConvertAll(arHistory, double.Parse);
                arReturns1 = oMarketDataFunctions.GetReturns(arFloat);



                dt = oDBFunctions.GetIndexHistory(index2, DataDate, historyDays);
                if (dt.Rows.Count == 0)
                {
                    dtHistorySharkFin.Rows.Add();
                    dtHistorySharkFin.Columns.Add();
                    dtHistorySharkFin.Rows[0][0] = Decimal.Round(Decimal.Zero, 6, MidpointRounding.AwayFromZero);
                    return dtHistorySharkFin.Rows[0][0].ToString();
                }
                arHistory = new string[dt.Rows.Count];
                oUtilityFunctions.GetArrayFromDatatable(dt, ref arHistory);
                arFloat = Array.ConvertAll(arHistory, double.Parse);
                arReturns2 = oMarketDataFunctions.GetReturns(arFloat);

                sharkfin_Correlation = Decimal.Round(ToDecimal(oMathFunctions.GetCorrelation(arReturns1, arReturns2)), 6, MidpointRounding.AwayFromZero).ToString();
                return sharkfin_Correlation;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The call is passed straight to the database layer, and the bare throw rethrows with the
        /// original stack trace.
        /// </summary>
        public string GetCorrelationString_SQL(string shareList, string historyDays, string EntityID)
        {
            try
            {
                return oDBFunctions.DB_GetCorrelationString_SQL(shareList, historyDays, EntityID);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Day-count resolution for the soft tenor is done entirely by DB_GetDaysFromSoftTenor.
        /// </summary>
        public string GetDaysFromSoftTenor(string date, string softTenor)
        {
            try
            {
                return oDBFunctions.DB_GetDaysFromSoftTenor(date, softTenor);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// The share list and noUnderlyings are passed to DB_GetDividend unchanged.
        /// </summary>
        public string GetDividendString_SQL(string shareList, string noUnderlyings)
        {
            try
            {
                return oDBFunctions.DB_GetDividend(shareList, noUnderlyings);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Clone copies the schema without any rows, and ImportRow copies the first count rows. A
        /// count above the row count throws IndexOutOfRangeException, and zero or a negative count
        /// returns an empty table.
        /// </summary>
        public DataTable SelectTopDataRow(DataTable dt, int count)
        {
            DataTable tempDT = dt.Clone();
            for (int i = 0; i < count; i++)
            {
                tempDT.ImportRow(dt.Rows[i]);
            }
            return tempDT;
        }
        /// <summary>
        /// Converts a soft tenor such as "2W" or "3M" into calendar days from currentDate and
        /// writes the result to hardTenor. If no unit letter is found, hardTenor is left as the
        /// caller passed it.
        /// </summary>
        public void getHardTenor(string currentDate, string SoftTenorCode, ref double hardTenor)
        {
            DateTime forwardMaturity = new DateTime();
            int SoftTenor = 0;
            double ToValue = 0;

            // A bare number is treated as days, so "10" becomes "10D". "1.5" also parses as a
            // double, becomes "1.5D", and then fails in ToInt32 with FormatException.
            if (double.TryParse(SoftTenorCode, out ToValue))
            {
                SoftTenorCode += "D";
            }

            // The number is the text before the first w/d/m/y letter and the unit is that letter.
            // "2W" gives 2 and W, and "1Y6M" gives 1 and Y.
            if (System.Text.RegularExpressions.Regex.IsMatch(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]"))
            {
                //  Splits out the soft tenor
                SoftTenor = ToInt32(System.Text.RegularExpressions.Regex.Split(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]")[0]);
                //  Splits out the tenor period
                string TenorPeriod = System.Text.RegularExpressions.Regex.Match(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]").ToString();
                // Values of zero or below throw before any date arithmetic.
                if (SoftTenor <= 0)
                    throw new Exception("Tenor value cannot be zero.");

                switch (TenorPeriod.ToUpper())
                {
                    case "D":
                        forwardMaturity = ToDateTime(currentDate).AddDays(SoftTenor);
                        hardTenor = (forwardMaturity - ToDateTime(currentDate)).Days;
                        break;
                    case "W":
                        forwardMaturity = ToDateTime(currentDate).AddDays(SoftTenor * 7);
                        hardTenor = (forwardMaturity - ToDateTime(currentDate)).Days;
                        break;
                    // Month tenors count actual calendar days through AddMonths, so "1M" yields
                    // between 28 and 31 days depending on currentDate.
                    case "M":
                        forwardMaturity = ToDateTime(currentDate).AddMonths(SoftTenor);
                        hardTenor = (forwardMaturity - ToDateTime(currentDate)).Days;
                        break;
                    // Years are computed as 12 × n months, so "1Y" gives 365 or 366 days.
                    case "Y":
                        forwardMaturity = ToDateTime(currentDate).AddMonths(SoftTenor * 12);
                        hardTenor = (forwardMaturity - ToDateTime(currentDate)).Days;
                        break;
                }
            }
        }

        public string GetSpotFromIndex(string shareName, string tradeDate, string ccy)
        {
            try
            {
                return oDBFunctions.DB_GetSpotFromIndex(shareName, tradeDate, ccy);
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Derives the tenor in days from the soft tenor code, builds a schedule to the resulting
        /// maturity, and sums vanna-volga barrier premiums over the remaining fixings. It returns
        /// that sum plus accumulatedAmount as an unrounded string, or an empty string when no
        /// fixings remain.
        /// </summary>
        public string FXFPBlackScholesPricer(string SoftTenorCode, string currentDate, string assetPair, string buySell, string conversionRate, string referenceRate, string returnRate, string barrierRate, string fixingAmountA, string fixingAmountB, string settlementFrequency, string fixingFrequency, string investmentCurrency, string yearBasis, string ParValue, string outstandingNotional, string EntityID, string accumulatedAmount)
        {
            int SoftTenor = 0;
            double ToValue = 0;
            double tenor = 0;
            // The tenor is parsed as in getHardTenor. An unmatched code leaves tenor at 0, which
            // is then passed to GetMaturityForGivenTenor.
            if (double.TryParse(SoftTenorCode, out ToValue))
            {
                SoftTenorCode += "D";
            }
            if (System.Text.RegularExpressions.Regex.IsMatch(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]"))
            {
                //  Splits out the soft tenor
                SoftTenor = ToInt32(System.Text.RegularExpressions.Regex.Split(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]")[0]);
                //  Splits out the tenor period
                string TenorPeriod = System.Text.RegularExpressions.Regex.Match(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]").ToString();
                if (SoftTenor <= 0)
                    throw new Exception("Tenor value cannot be zero.");
                switch (TenorPeriod.ToUpper())
                {
                    case "D":
                        tenor = (ToDateTime(currentDate).AddDays(SoftTenor) - ToDateTime(currentDate)).Days;
                        break;
                    case "W":
                        tenor = (ToDateTime(currentDate).AddDays(SoftTenor * 7) - ToDateTime(currentDate)).Days;
                        break;
                    case "M":
                        tenor = (ToDateTime(currentDate).AddMonths(SoftTenor) - ToDateTime(currentDate)).Days;
                        break;
                    case "Y":
                        tenor = (ToDateTime(currentDate).AddMonths(SoftTenor * 12) - ToDateTime(currentDate)).Days;
                        break;
                }

            }

            DateTime Convert_CurrentDate = ToDateTime(currentDate);
            DateTime strMaturity = new DateTime();
            // The maturity comes from the tenor day count and the investment-currency calendar.
            // The schedule CSV spans currentDate to that maturity, using separate settlement and
            // fixing frequencies.
            strMaturity = ToDateTime(oScheduleGeneration.GetMaturityForGivenTenor(currentDate, (tenor).ToString(), investmentCurrency));
            String ScheduleString = oDBFunctions.GenerateScheduleCSV(currentDate, (strMaturity).ToString(), settlementFrequency, fixingFrequency, investmentCurrency, investmentCurrency, investmentCurrency);
            DataTable dt = new DataTable(); ;

            vanna_volga_functions oVannaVolgaFunctions = new vanna_volga_functions();
            Dupire_functions oDupireFunctions = new Dupire_functions();

            double extrapolateBasis = 0;
            bool isValidData = false;
            string productType = "ACCUMULATOR";
            double Price1 = 0;

            string lbFXFPStormScheduleCSV = null;
            DataTable dtScheduleHistory = new DataTable();
            int j = 0;
            double ExpectedAccumAmount = 0;
            double noOfDays = 0;
            DataTable dtOriginalSchedule = new DataTable();

            string strReturn;
            try
            {
                if (!String.IsNullOrEmpty(yearBasis))
                {
                    extrapolateBasis = ToDouble(yearBasis);
                }
                else
                {
                    extrapolateBasis = 245;
                }

                DateTime dtFirstFixingdate = ToDateTime(oScheduleGeneration.GetTPlus3Date(ScheduleString.Split(ToChar(";"))[0], investmentCurrency));
                DateTime dtLastFixingdate = ToDateTime(oScheduleGeneration.GetTPlus3Date(ScheduleString.Split(ToChar(";"))[2], investmentCurrency));

                lbFXFPStormScheduleCSV = oDBFunctions.GenerateScheduleCSV(ScheduleString.Split(ToChar(";"))[0], ScheduleString.Split(ToChar(";"))[2], settlementFrequency, settlementFrequency, investmentCurrency, investmentCurrency, investmentCurrency);
                dtScheduleHistory = oScheduleGeneration.GenerateScheduleFromCSV(lbFXFPStormScheduleCSV).ToDataTable<ScheduleText>();
                dtScheduleHistory = oScheduleFunctions.GetAccumulatorMTMSchedule(dtScheduleHistory, ToDateTime(Core_Date.PelroRioDate(currentDate)));
                dt = oScheduleFunctions.GetFXFPAccumulatorSchedule(ScheduleString, ToDateTime(Core_Date.PelroRioDate(currentDate)), productType, buySell, 1, 0, "N", 0);
                dtOriginalSchedule = oScheduleGeneration.GenerateScheduleFromCSV(ScheduleString).ToDataTable<ScheduleText>();
                // outstandingNotional is replaced by fixingAmountB times the number of remaining
                // fixings. The running notional for accrual starts from ParValue instead.
                outstandingNotional = (ToDouble(fixingAmountB) * dt.Rows.Count).ToString();
                double tempOutstandingNotional = ToDouble(ParValue);

                if (dt.Rows.Count > 0)
                {
                    isValidData = true;
                    // Each row of the volatility surface supplies one maturity point, and the
                    // arrays below are filled from the columns named on each line.
                    DataTable dtFxVol = oDBFunctions.GetFXVolFromDB(assetPair); // vol surface

                    double[] Atm_Vol = new double[dtFxVol.Rows.Count];
                    double[] ten_delta_call = new double[dtFxVol.Rows.Count];
                    double[] ten_delta_put = new double[dtFxVol.Rows.Count];
                    int[] Maturity = new int[dtFxVol.Rows.Count];

                    for (int forward_redownload_counter = 0; forward_redownload_counter < dtFxVol.Rows.Count; forward_redownload_counter++)
                    {
                        Atm_Vol[forward_redownload_counter] = ToDouble(dtFxVol.Rows[forward_redownload_counter]["ATM Vol"]);
                        ten_delta_call[forward_redownload_counter] = ToDouble(dtFxVol.Rows[forward_redownload_counter]["25 Delta Put"]);
                        ten_delta_put[forward_redownload_counter] = ToDouble(dtFxVol.Rows[forward_redownload_counter]["25 Delta Call"]);
                        Maturity[forward_redownload_counter] = ToInt32(dtFxVol.Rows[forward_redownload_counter]["Maturity"]);
                    }

                    double[] RightAssetInterestRates = new double[dtFxVol.Rows.Count];
                    double[] LeftAssetInterestRates = new double[dtFxVol.Rows.Count];
                    int i;
                    for (i = 0; i < dtFxVol.Rows.Count; i++)
                    {
                        // The left and right asset rates are looked up at each surface maturity so
                        // they can be interpolated on the same grid as the volatilities.
                        LeftAssetInterestRates[i] = oMarketDataFunctions.GetFXInterestRate(Maturity[i], oAssetFunctions.GetLeftAsset(assetPair));
                        RightAssetInterestRates[i] = oMarketDataFunctions.GetFXInterestRate(Maturity[i], oAssetFunctions.GetRightAsset(assetPair));
                    }
                    double[] FixingValueArray = new double[dt.Rows.Count];
                    double[] InterestRateArray = new double[dt.Rows.Count];
                    double[] AtmArray = new double[dt.Rows.Count];
                    double[] TenDeltaCallArray = new double[dt.Rows.Count];
                    double[] TenDeltaPutArray = new double[dt.Rows.Count];
                    double[] LeftInterestRateArray = new double[dt.Rows.Count];

                    // i is reused as the count of surface points passed to spline.
                    i = Maturity.Length;
                    for (int i2 = 0; i2 < dt.Rows.Count; i2++)
                    {
                        // For each fixing, the year fraction is FixingDays / basis. Volatilities
                        // and rates are spline-interpolated at FixingDays and divided by 100, so
                        // an ATM of 12 becomes 0.12.
                        FixingValueArray[i2] = ToDouble(dt.Rows[i2]["FixingDays"]) / ToDouble(extrapolateBasis); // extrapolateBasis = yearBasis
                        AtmArray[i2] = oVannaVolgaFunctions.spline(Maturity, Atm_Vol, i, ToDouble(dt.Rows[i2]["FixingDays"]), dt.Rows.Count) / 100;
                        TenDeltaCallArray[i2] = oVannaVolgaFunctions.spline(Maturity, ten_delta_call, i, ToDouble(dt.Rows[i2]["FixingDays"]), dt.Rows.Count) / 100;
                        TenDeltaPutArray[i2] = oVannaVolgaFunctions.spline(Maturity, ten_delta_put, i, ToDouble(dt.Rows[i2]["FixingDays"]), dt.Rows.Count) / 100;
                        InterestRateArray[i2] = oVannaVolgaFunctions.spline(Maturity, RightAssetInterestRates, i, ToDouble(dt.Rows[i2]["FixingDays"]), dt.Rows.Count) / 100;
                        LeftInterestRateArray[i2] = oVannaVolgaFunctions.spline(Maturity, LeftAssetInterestRates, i, ToDouble(dt.Rows[i2]["FixingDays"]), dt.Rows.Count) / 100;
                    }

                    DataRow myNewRow = dtFxVol.NewRow();
                    myNewRow["Maturity"] = 0;
                    myNewRow["10 Delta Put"] = 10;
                    myNewRow["25 Delta Put"] = 25;
                    myNewRow["ATM Vol"] = 50;
                    myNewRow["25 Delta Call"] = 75;
                    myNewRow["10 Delta Call"] = 90;

                    dtFxVol.Rows.InsertAt(myNewRow, 0);
                    if (isValidData == true)
                    {
                        // Each fixing adds a "Reverse UAOC" premium scaled by fixingAmountB and
                        // subtracts a "Standard UAOP" premium scaled by fixingAmountA. Both use
                        // the interpolated rates and ATM volatility for that fixing, with 0.25 ×
                        // referenceRate passed as an argument.
                        for (int barrier_Monitor_Loop = 0; barrier_Monitor_Loop < dt.Rows.Count; barrier_Monitor_Loop++)
                        {

                            //product price
                            Price1 = Price1 + oVannaVolgaFunctions.premium("Reverse UAOC", ToDouble(referenceRate), InterestRateArray[barrier_Monitor_Loop], LeftInterestRateArray[barrier_Monitor_Loop], ToDouble(conversionRate), ToDouble(dt.Rows[barrier_Monitor_Loop]["FixingDays"]) / ToDouble(extrapolateBasis), AtmArray[barrier_Monitor_Loop],
                                   ToDouble(barrierRate), 0.25 * ToDouble(referenceRate), "") * ToDouble(fixingAmountB) -
                                   oVannaVolgaFunctions.premium("Standard UAOP", ToDouble(referenceRate), InterestRateArray[barrier_Monitor_Loop], LeftInterestRateArray[barrier_Monitor_Loop], ToDouble(conversionRate), ToDouble(dt.Rows[barrier_Monitor_Loop]["FixingDays"]) / ToDouble(extrapolateBasis), AtmArray[barrier_Monitor_Loop],
                                   ToDouble(barrierRate), 0.25 * ToDouble(referenceRate), "") * ToDouble(fixingAmountA);

                            // This uses the same ordered cursor matching as FXFPPricer, on the
                            // FixingDate columns. With notional 1,000,000, an interpolated rate of
                            // 0.03 and 92 days, the accrual adds about 7,561.64, and noOfDays
                            // being a double keeps the fraction.
                            if (ToDateTime(dt.Rows[barrier_Monitor_Loop]["FixingDate"]) == ToDateTime(dtScheduleHistory.Rows[j]["FixingDate"]))
                            {
                                noOfDays = (ToDateTime(dtScheduleHistory.Rows[j]["EndDate"]) - ToDateTime(dtScheduleHistory.Rows[j]["StartDate"])).Days;
                                ExpectedAccumAmount = ExpectedAccumAmount + (tempOutstandingNotional * InterestRateArray[barrier_Monitor_Loop] * (noOfDays / 365));
                                tempOutstandingNotional = tempOutstandingNotional - ToDouble(fixingAmountB) * dtOriginalSchedule.Select("SettlementDate = '" + dt.Rows[barrier_Monitor_Loop]["SettlementDate"] + "'").Length;
                                j++;
                            }


                        }

                        // The result is the summed premium plus the already accumulated amount. It
                        // is not rounded and is formatted with the current culture.
                        double expectedAccumAmt = Price1 + ToDouble(accumulatedAmount) + 0;

                        StringBuilder strReturn_new = new StringBuilder();
                        strReturn_new.Append(expectedAccumAmt);
                        strReturn = strReturn_new.ToString();
                        return strReturn;
                    }
                    else
                    {
                        return "";
                    }

                }
                else
                {
                    return "";
                }
            }

            catch (Exception ex)
            {
                // Callers again receive a plain Exception that carries only the original message.
                throw new Exception(ex.Message);
            }
        }
    }
}
