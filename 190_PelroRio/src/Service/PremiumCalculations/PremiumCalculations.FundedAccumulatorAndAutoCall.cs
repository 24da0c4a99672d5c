/*
 * Prices funded accumulators and autocall structures as string-in, string-out service calls of the
 * PremiumCalculations partial class. The accumulator methods build fixing schedules through the
 * schedule services. They fetch volatility, interest and dividend inputs from the market-data
 * functions and price each fixing row with barrier and binary-barrier formulas from
 * oPricingFunctions. They return semicolon-joined results. The strike solver brackets and bisects
 * a strike by repeatedly calling FundedAccumulatorPricer. The autocall methods bisect a level fed
 * into GenerateInitForAutocall, re-running the Monte Carlo engine until its premium lands within a
 * tolerance of a reference premium. Every numeric input arrives as a string and is parsed with
 * Convert, so malformed input surfaces as an exception from the catch blocks.
 */
using PelroRio.DataContract.PremiumCalculations;
using PelroRio.DataContract.ScheduleGeneration;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.Services.Market;
using PelroRio.Services.ScheduleGeneration;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {
        #region Accumulator
        /// <summary>
        /// Returns "premium;balance;mtm", each rounded to 2 decimals, or an empty string when the
        /// accumulator schedule has no rows. spotSensitivityFactor scales the spot used for pricing
        /// and for valuing the accumulated shares, so "1.05" on a spot of 100 prices at 105.
        /// volatilitySensitivityFactor scales the interpolated volatility. The defaults of "1"
        /// leave both unchanged.
        /// </summary>
        public string FundedAccumulatorPricerScenario(string scheduleCSV, string currentDate, string tradeDate, string asset, string buySell, string strike, string dailySettlementShares, string Barrier, string accumulatedShares, string settlementFrequency, string investmentCurrency, string exchangeName, string spot, string yearBasis, string ParValue, string outstandingNotional, string IRR, string participationRate, string paymentLag, string accumTradingDays, string EntityID, string spotSensitivityFactor = "1", string volatilitySensitivityFactor = "1")
        {
            DataTable dt = new DataTable();
            String[] volatility = null; String[] irRates = null; String[] blendedIRRates = null;
            double dividendYield = 0; double accumulatorPremium = 0; double year = 365;
            string productType = "ACCUMULATOR"; double knockInAccumPrice = 0; double knockOutAccumPrice = 0;
            double mtmValue = 0; double accruedPremium = 0; double balanceValue = 0;
            DataTable dtMTMSch = new DataTable(); int principalIndx = 0; int maturityDays = 0;
            DateTime currentmaturity = DateTime.Now; DataTable dtSettlingSch = new DataTable(); double outStandingNotional = 0; int tenorDays = 0;
            double strikePercent;
            TimeSpan tSpan;
            string interest = string.Empty;
            DateTime maturityDate = currentmaturity;
            string endDate;
            string startDate;
            string q = null;
            double finalAccumAmt;
            try
            {
                 oAssetFunctions.GetAssetPair(asset);
                
                // year is the divisor that turns each row's FixingDays into a time in years, for
                // example 30 / 245 ≈ 0.1224. An empty yearBasis falls back to 245.
                if (!string.IsNullOrEmpty(yearBasis))
                    year = Convert.ToDouble(yearBasis);
                else
                    year = 245;
                // scheduleCSV is read as semicolon-separated fields. Field 0 is the start date,
                // field 1 the current maturity and field 2 the end date, so it must hold at least
                // three fields or indexing throws.
                startDate = scheduleCSV.Split(Convert.ToChar(";"))[0];
                Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(startDate, paymentLag, exchangeName));
                  endDate = scheduleCSV.Split(Convert.ToChar(";"))[2];
                 // The end date is rolled forward by paymentLag business days on the exchangeName
                 // calendar.
                 maturityDate = Convert.ToDateTime(oScheduleGeneration.GetMaturityDateUsingBusinessDays(endDate, paymentLag, exchangeName));
                 // currentmaturity is taken straight from field 1 with no lag. It is used only as
                 // the tenor end in the full-notional balance branch.
                 currentmaturity = Convert.ToDateTime(scheduleCSV.Split(';')[1].ToString());              
                // Regenerates a schedule between the start and end dates, using
                // settlementFrequency for both frequency arguments and exchangeName for all three
                // calendar arguments. This becomes the MTM schedule that principalIndx walks
                // through.
                q = oDBFunctions.GenerateScheduleCSV(scheduleCSV.Split(Convert.ToChar(";"))[0],scheduleCSV.Split(Convert.ToChar(";"))[2], settlementFrequency, settlementFrequency, exchangeName, exchangeName,exchangeName);
               IList<ScheduleText> scheduleList =oScheduleGeneration.GenerateScheduleFromCSV(q);
                dtMTMSch = scheduleList.ToDataTable();
                // Reduces the MTM schedule relative to the current date. Its rows are consumed in
                // order by principalIndx, one per fixing whose FixingDate matches.
                dtMTMSch =oScheduleFunctions.GetAccumulatorMTMSchedule(dtMTMSch, Convert.ToDateTime(Core_Date.PelroRioDate(currentDate)));
                //Get the Accumulator Schedule here.
                dt = oScheduleFunctions.GetAccumulatorSchedule(scheduleCSV, Convert.ToDateTime(Core_Date.PelroRioDate(currentDate)),
                  productType, buySell, 1, 0, "N", 0);
                //Get the Schedule here
                scheduleList =oScheduleGeneration.GenerateScheduleFromCSV(scheduleCSV);
                // The raw schedule parsed from scheduleCSV. It is used only to count rows sharing
                // a settlement date when the outstanding notional is reduced.
                dtSettlingSch = scheduleList.ToDataTable();              
                outStandingNotional = Convert.ToDouble(outstandingNotional);
                // With no remaining fixing rows, nothing is priced and the method returns an empty
                // string.
                if (dt.Rows.Count > 0)
                {
                    // The number of remaining fixing rows is the tenor passed to the volatility
                    // and IR interpolations. For example, 120 rows are looked up as "120".
                    tenorDays = dt.Rows.Count;
                    interest = tenorDays.ToString();
                    // Moneyness for the volatility lookup, for example strike 90 on spot 100 gives
                    // 90. It is computed before the spot shock, so it always uses the unshocked
                    // spot.
                    strikePercent = Convert.ToDouble(strike) / Convert.ToDouble(spot) * 100;
                    // Each interpolation returns a comma-separated string. Only element 0 is used
                    // afterwards.
                    volatility = oMarketDataFunctions.GetVolatilityInterpolation(interest, strikePercent.ToString(), asset).Split(',');
                    irRates = oMarketDataFunctions.GetIRInterpolation(interest, investmentCurrency, "Option").Split(',');
                    // The blended rate is looked up for accumTradingDays rather than the row
                    // count. It is used only to discount the notional in the full-notional branch.
                    blendedIRRates = oMarketDataFunctions.GetIRInterpolation(accumTradingDays, investmentCurrency, "Option").Split(',');
                    // The spot shock is applied after the market lookups. It therefore affects
                    // dividend yields, option prices and the value of accumulated shares, but not
                    // the moneyness used for volatility.
                    spot = (Convert.ToDouble(spot) * Convert.ToDouble(spotSensitivityFactor)).ToString();
                    if (volatility.Length != 0 && irRates.Length != 0)
                    {
                        for (int i = 0; i <= dt.Rows.Count - 1; i++)
                        {
                            // The dividend yield is fetched per row for that row's
                            // StartDate–EndDate window, using the unscaled rate and the shocked
                            // spot.
                            dividendYield = oMarketDataFunctions.GetDividendYield(asset,
                            Convert.ToDateTime(dt.Rows[i]["StartDate"]),
                            Convert.ToDateTime(dt.Rows[i]["EndDate"]),
                            Convert.ToDouble(irRates[0]),
                            Convert.ToDouble(spot), investmentCurrency, Convert.ToDouble(yearBasis));
                            volatility[0] = (Convert.ToDouble(volatility[0]) * Convert.ToDouble(volatilitySensitivityFactor)).ToString();
                            // Per row, the up-and-out call minus the up-and-out put at the same
                            // strike and barrier (rebate 0) is accumulated into knockInAccumPrice.
                            // Percent market inputs are divided by 100 first. For example, rate 3
                            // and dividend 1 give r = 0.03 and carry 0.02.
                            knockInAccumPrice += oPricingFunctions.StandardBarrier("cuo",
                            Convert.ToDouble(spot), Convert.ToDouble(strike), Convert.ToDouble(Barrier), 0,
                            (Convert.ToDouble(dt.Rows[i]["FixingDays"]) / Convert.ToDouble(year)),
                            (Convert.ToDouble(irRates[0])) / 100,
                            (Convert.ToDouble(irRates[0]) - dividendYield) / 100,
                            (Convert.ToDouble(volatility[0])) / 100)
                            -
                            oPricingFunctions.StandardBarrier("puo",
                            Convert.ToDouble(spot), Convert.ToDouble(strike), Convert.ToDouble(Barrier), 0,
                            (Convert.ToDouble(dt.Rows[i]["FixingDays"]) / Convert.ToDouble(year)),
                            (Convert.ToDouble(irRates[0])) / 100,
                            (Convert.ToDouble(irRates[0]) - dividendYield) / 100,
                            (Convert.ToDouble(volatility[0])) / 100);
                            // Two binary-barrier values are added per row and accumulated into
                            // knockOutAccumPrice. Both use the strike as the cash amount and the
                            // same time, rates and volatility as the knock-in leg, and differ only
                            // in their type number and trailing flags.
                            knockOutAccumPrice += oPricingFunctions.SBinaryBarrier(2,
                            Convert.ToDouble(spot), Convert.ToDouble(strike), Convert.ToDouble(Barrier), Convert.ToDouble(strike),
                            (Convert.ToDouble(dt.Rows[i]["FixingDays"]) / Convert.ToDouble(year)),
                            (Convert.ToDouble(irRates[0])) / 100,
                            (Convert.ToDouble(irRates[0]) - dividendYield) / 100,
                            (Convert.ToDouble(volatility[0])) / 100, -1, 0) +
                            oPricingFunctions.SBinaryBarrier(10,
                            Convert.ToDouble(spot), Convert.ToDouble(strike), Convert.ToDouble(Barrier), Convert.ToDouble(strike),
                            (Convert.ToDouble(dt.Rows[i]["FixingDays"]) / Convert.ToDouble(year)),
                            (Convert.ToDouble(irRates[0])) / 100,
                            (Convert.ToDouble(irRates[0]) - dividendYield) / 100,
                            (Convert.ToDouble(volatility[0])) / 100, -1, -1);
                            // When this fixing row's FixingDate matches the next unconsumed MTM
                            // row, one accrual period is booked and the notional is reduced. The
                            // MTM schedule therefore needs a row for every matching fixing;
                            // otherwise Rows[principalIndx] throws.
                            if ((Convert.ToDateTime(dt.Rows[i]["FixingDate"]) == Convert.ToDateTime(dtMTMSch.Rows[principalIndx]["FixingDate"])))
                            {
                                tSpan = Convert.ToDateTime(dtMTMSch.Rows[principalIndx]["EndDate"]) - Convert.ToDateTime(dtMTMSch.Rows[principalIndx]["StartDate"]);
                                maturityDays = tSpan.Days;
                                // Simple interest on the current notional over the MTM period. For
                                // example, 1,000,000 at IRR 5 over 31 days adds 1,000,000 × 0.05 ×
                                // 31 / 365 ≈ 4,246.58. The 365.0 keeps the day ratio in floating
                                // point.
                                accruedPremium = accruedPremium + (outStandingNotional * (Convert.ToDouble(IRR) / 100) * (maturityDays / 365.0));
                                // The notional drops by daily shares × strike × the number of
                                // settling-schedule rows with this row's SettlementDate. For
                                // example, 1,000 shares × 90 × 1 row takes 1,000,000 down to
                                // 910,000. dailySettlementShares must parse as an integer.
                                outStandingNotional = outStandingNotional - Convert.ToInt32(dailySettlementShares) * Convert.ToDouble(strike) * dtSettlingSch.Select("SettlementDate = '" + dt.Rows[i]["SettlementDate"]?.ToString() + "'").Length;
                                principalIndx = principalIndx + 1;
                            }

                        }

                        // The legs are summed per share across all rows and then multiplied by the
                        // daily share count. If the market-data guard is skipped, the premium
                        // stays 0.
                        accumulatorPremium = (knockInAccumPrice + knockOutAccumPrice) * Convert.ToInt32(dailySettlementShares);
                    }
                    // Compares the parsed input strings, not the reduced outStandingNotional.
                    // Equality selects the branch where the whole par value is still outstanding.
                    if ((Convert.ToDouble(ParValue) == Convert.ToDouble(outstandingNotional)))
                    {
                        tSpan = currentmaturity - Convert.ToDateTime(tradeDate);
                        tenorDays = tSpan.Days;
                        tSpan = Convert.ToDateTime(Core_Date.PelroRioDate(currentDate)) - Convert.ToDateTime(Core_Date.PelroRioDate(tradeDate));
                        maturityDays = tSpan.Days;
                        // Compounding factor at the blended rate over calendar days from trade
                        // date to current maturity. For example, 4% over 365 days gives 1.04, so a
                        // notional of 1,000,000 discounts to about 961,538.46. Simple IRR interest
                        // since the trade date is then added.
                        finalAccumAmt = Math.Pow((1 + (Convert.ToDouble(blendedIRRates[0]) / 100)), (Convert.ToDouble(tenorDays) / 365));
                        balanceValue = ((Convert.ToDouble(outstandingNotional) / finalAccumAmt) + (Convert.ToDouble(outstandingNotional) * (Convert.ToDouble(IRR) / 100) * (Convert.ToDouble(maturityDays) / 365)));
                    }
                    else
                    {
                        // Otherwise the interest runs from the cycle start date chosen by
                        // GetCycleStartDate for this entity. The notional is also reduced by the
                        // accrued premium summed in the loop.
                        tSpan = Convert.ToDateTime(Core_Date.PelroRioDate(currentDate)) - oUtilityFunctions.GetCycleStartDate(dtMTMSch, Convert.ToInt32(EntityID));
                        maturityDays = tSpan.Days;
                       // Evaluation goes left to right starting from a double, so maturityDays /
                       // 365 is never integer division.
                       balanceValue = ((Convert.ToDouble(outstandingNotional) - accruedPremium) + Convert.ToDouble(outstandingNotional) * (Convert.ToDouble(IRR) / 100) * maturityDays / 365);

                    }
                    // MTM is the option value plus the accumulated shares marked at the shocked
                    // spot, minus the funding balance.
                    mtmValue = (accumulatorPremium + (Convert.ToDouble(spot) * Convert.ToInt32(accumulatedShares))) - balanceValue;                
                    StringBuilder strBuilder = new StringBuilder();
                    strBuilder.Append(Math.Round(accumulatorPremium,2)).Append(";").Append(Math.Round(balanceValue,2)).Append(";").Append(Math.Round(mtmValue,2));
                    return strBuilder.ToString();

                }
                else return "";

            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception carrying only the original message; the
                // original exception type is not kept.
                throw new Exception(ex.Message);

            }
        }
        /// <summary>
        /// Returns the value in the form "cashflow;delta,gamma", using a semicolon and then a
        /// comma, each rounded to 6 decimals. It returns an empty string when the schedule has no
        /// rows. Delta and gamma come from repricing every fixing row with the spot bumped by ±1%.
        /// </summary>
        public string FundedAccumulatorPremiumAndGreeks(string scheduleCSV, string valueDate, string asset, string buySell, string strike, string parValue, string Barrier, string guaranteedYN, string guaranteedPeriod, string spot, string yearBasis, string BondPrice, string accumTradingDays, string bondCalendarDays, string participationRate, string investmentCurrency, string EntityID)
        {
            DataTable dt = new DataTable(); string interest = string.Empty; double dividendYield = 0; double year = 0; double accumulatorCashFlowAmt = 0;
            double q = 0; double sigma = 0; string productType = "ACCUMULATOR"; double knockInAccumPrice = 0; double knockOutAccumPrice = 0; double cashIn = 0;
            double r = 0; double knockInAccumPricePlusOnePercent; double knockOutAccumPricePlusOnePercent;
            double knockInAccumPriceMinusOnePercent; double knockOutAccumPriceMinusOnePercent; double dd; double deltaSenstvStrkPlus1per; double accumulatedCompoundPremium; double guaranteedAccumulatedPremium;
            // S is the par value, which is discounted as a bond redemption over bondCalendarDays.
            double bondPriceIntoTenor; double S = Convert.ToDouble(parValue); double gammaAccumSensitivity = 0; double N = 0; double strikePercent;
            double gammaSum = 0; double deltaAccumSensitivity = 0; StringBuilder tempVariable = new StringBuilder();

            try
            {
                oAssetFunctions.GetAssetPair(asset);
                if (!string.IsNullOrEmpty(yearBasis))
                    year = Convert.ToDouble(yearBasis);
                else
                    year = 0;
                // Unlike the scenario pricer, this schedule call receives the par value, the
                // guaranteed flag and the guaranteed period.
                dt = oScheduleFunctions.GetAccumulatorSchedule(scheduleCSV, Convert.ToDateTime(Core_Date.PelroRioDate(valueDate)),
                             productType, buySell, 1, Convert.ToDouble(parValue), guaranteedYN, Convert.ToInt32(guaranteedPeriod));
                // The row count is used as the interpolation tenor, and the market lookups below
                // run before the empty-schedule check.
                interest = dt.Rows.Count.ToString();
                strikePercent = Convert.ToDouble(strike) / Convert.ToDouble(spot) * 100;
                sigma = Convert.ToDouble(oMarketDataFunctions.GetVolatilityInterpolation(interest, strikePercent.ToString(), asset).Split(',')[0]);
                r = Convert.ToDouble(oMarketDataFunctions.GetIRInterpolation(interest, investmentCurrency, "Option").Split(',')[0]);
                // q here is an interest rate interpolated for accumTradingDays, in percent. It
                // feeds the bond discount, not a dividend.
                q = Convert.ToDouble(oMarketDataFunctions.GetIRInterpolation(accumTradingDays, investmentCurrency, "Option").Split(',')[0]);
                if (dt.Rows.Count > 0)
                {
                    // Compounding factor for the bond leg. For example, q = 4 over 730 days gives
                    // 1.04² = 1.0816, so an S of 1,000,000 becomes about 924,556 in
                    // bondPriceIntoTenor.
                    cashIn = Math.Pow((1 + (Convert.ToDouble(q) / 100)), (Convert.ToDouble(bondCalendarDays) / 365));
                    bondPriceIntoTenor = S / cashIn;

                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        dividendYield = oMarketDataFunctions.GetDividendYield(asset,
                        Convert.ToDateTime(dt.Rows[i]["StartDate"]),
                        Convert.ToDateTime(dt.Rows[i]["EndDate"]),
                        Convert.ToDouble(r),
                        Convert.ToDouble(spot), investmentCurrency, Convert.ToDouble(yearBasis));

                        // Unbumped per-row value: the up-and-out call minus the up-and-out put,
                        // with the same formula inputs as the scenario pricer.
                        knockInAccumPrice = oPricingFunctions.StandardBarrier("cuo",
                        Convert.ToDouble(spot), Convert.ToDouble(strike), Convert.ToDouble(Barrier), 0,
                        (Convert.ToDouble(dt.Rows[i]["FixingDays"]) / Convert.ToDouble(year)), (r) / 100, (r - dividendYield) / 100, (sigma) / 100)
                        -
                        oPricingFunctions.StandardBarrier("puo",
                        Convert.ToDouble(spot), Convert.ToDouble(strike), Convert.ToDouble(Barrier), 0,
                        (Convert.ToDouble(dt.Rows[i]["FixingDays"]) / Convert.ToDouble(year)), (r) / 100, (r - dividendYield) / 100, (sigma) / 100);
                        knockOutAccumPrice = oPricingFunctions.SBinaryBarrier(2,
                        Convert.ToDouble(spot), Convert.ToDouble(strike), Convert.ToDouble(Barrier), Convert.ToDouble(strike),
                        (Convert.ToDouble(dt.Rows[i]["FixingDays"]) / Convert.ToDouble(year)), (r) / 100, (r - dividendYield) / 100, (sigma) / 100, -1, 0) +
                        oPricingFunctions.SBinaryBarrier(10,
                        Convert.ToDouble(spot), Convert.ToDouble(strike), Convert.ToDouble(Barrier), Convert.ToDouble(strike),
                        (Convert.ToDouble(dt.Rows[i]["FixingDays"]) / Convert.ToDouble(year)), (r) / 100, (r - dividendYield) / 100, (sigma) / 100, -1, -1);
                        // The same two legs repriced with spot × 1.01 give the up-bumped value for
                        // the finite-difference Greeks.
                        knockInAccumPricePlusOnePercent = oPricingFunctions.StandardBarrier("cuo",
                        Convert.ToDouble(spot) * 1.010, Convert.ToDouble(strike), Convert.ToDouble(Barrier), 0,
                        (Convert.ToDouble(dt.Rows[i]["FixingDays"]) / Convert.ToDouble(year)), (r) / 100, (r - dividendYield) / 100, (sigma) / 100)
                        -
                        oPricingFunctions.StandardBarrier("puo",
                        Convert.ToDouble(spot) * 1.010, Convert.ToDouble(strike), Convert.ToDouble(Barrier), 0,
                        (Convert.ToDouble(dt.Rows[i]["FixingDays"]) / Convert.ToDouble(year)), (r) / 100, (r - dividendYield) / 100, (sigma) / 100);
                        knockOutAccumPricePlusOnePercent = oPricingFunctions.SBinaryBarrier(2,
                        Convert.ToDouble(spot) * 1.01, Convert.ToDouble(strike), Convert.ToDouble(Barrier), Convert.ToDouble(strike),
                        (Convert.ToDouble(dt.Rows[i]["FixingDays"]) / Convert.ToDouble(year)), (r) / 100, (r - dividendYield) / 100, (sigma) / 100, -1, 0) +
                        oPricingFunctions.SBinaryBarrier(10,
                        Convert.ToDouble(spot) * 1.010, Convert.ToDouble(strike), Convert.ToDouble(Barrier), Convert.ToDouble(strike),
                        (Convert.ToDouble(dt.Rows[i]["FixingDays"]) / Convert.ToDouble(year)), (r) / 100, (r - dividendYield) / 100, (sigma) / 100, -1, -1);
                        // The same legs repriced with spot × 0.99 give the down-bumped value.
                        knockInAccumPriceMinusOnePercent = oPricingFunctions.StandardBarrier("cuo",
                        Convert.ToDouble(spot) * 0.990, Convert.ToDouble(strike), Convert.ToDouble(Barrier), 0,
                        (Convert.ToDouble(dt.Rows[i]["FixingDays"]) / Convert.ToDouble(year)), (r) / 100, (r - dividendYield) / 100, (sigma) / 100)
                        -
                        oPricingFunctions.StandardBarrier("puo",
                        Convert.ToDouble(spot) * 0.990, Convert.ToDouble(strike), Convert.ToDouble(Barrier), 0,
                        (Convert.ToDouble(dt.Rows[i]["FixingDays"]) / Convert.ToDouble(year)), (r) / 100, (r - dividendYield) / 100, (sigma) / 100);
                        knockOutAccumPriceMinusOnePercent = oPricingFunctions.SBinaryBarrier(2,
                        Convert.ToDouble(spot) * 0.990, Convert.ToDouble(strike), Convert.ToDouble(Barrier), Convert.ToDouble(strike),
                        (Convert.ToDouble(dt.Rows[i]["FixingDays"]) / Convert.ToDouble(year)), (r) / 100, (r - dividendYield) / 100, (sigma) / 100, -1, 0) +
                        oPricingFunctions.SBinaryBarrier(10,
                        Convert.ToDouble(spot) * 0.990, Convert.ToDouble(strike), Convert.ToDouble(Barrier), Convert.ToDouble(strike),
                        (Convert.ToDouble(dt.Rows[i]["FixingDays"]) / Convert.ToDouble(year)), (r) / 100, (r - dividendYield) / 100, (sigma) / 100, -1, -1);
                        accumulatedCompoundPremium = knockInAccumPrice + knockOutAccumPrice;
                        dd = knockInAccumPricePlusOnePercent + knockOutAccumPricePlusOnePercent;
                        guaranteedAccumulatedPremium = knockInAccumPriceMinusOnePercent + knockOutAccumPriceMinusOnePercent;
                        // Forward-difference delta per row, (V+ − V0) / (1% of spot). For example,
                        // V0 = 10, V+ = 10.5 and spot 100 give 0.5 / 1 = 0.5.
                        deltaSenstvStrkPlus1per = (dd - accumulatedCompoundPremium) / (0.01 * Convert.ToDouble(spot));
                        // Central second difference per row, (V+ + V− − 2·V0) / (0.01·S)². For
                        // example, 10.5 + 9.6 − 20 = 0.1, divided by 0.0001 × 100² = 1, gives 0.1.
                        gammaAccumSensitivity = (dd + guaranteedAccumulatedPremium - 2 * accumulatedCompoundPremium) / (0.0001 * Math.Pow(Convert.ToDouble(spot), 2));
                        gammaSum = gammaSum + gammaAccumSensitivity;
                        deltaAccumSensitivity = deltaAccumSensitivity + deltaSenstvStrkPlus1per;
                    }
                    accumulatorCashFlowAmt = knockInAccumPrice + knockOutAccumPrice - (dt.Rows.Count) * Convert.ToDouble(strike) * Convert.ToDouble(BondPrice);
                    accumulatorCashFlowAmt = (accumulatorCashFlowAmt / (Convert.ToDouble(strike) * (dt.Rows.Count))) * N - bondPriceIntoTenor;
                    accumulatorCashFlowAmt = accumulatorCashFlowAmt * (Convert.ToDouble(participationRate) / 100);
                    accumulatorCashFlowAmt = accumulatorCashFlowAmt / N;
                    // The per-row delta and gamma sums are averaged over the row count. This is
                    // reached only when rows exist, so the divisor is never zero here.
                    deltaAccumSensitivity = deltaAccumSensitivity / dt.Rows.Count;
                    gammaSum = gammaSum / dt.Rows.Count;
                    tempVariable.Append(Math.Round(accumulatorCashFlowAmt,6)).Append(";").Append(Math.Round(deltaAccumSensitivity,6)) .Append(",").Append(Math.Round(gammaSum,6));

                    return  tempVariable.ToString();
                }
                else return "";
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Bisects the strike between 70% of spot and the barrier, seeking a price where the option
        /// value plus fee minus the notional falls in (−30, 0]. The notional is strike × daily
        /// shares × trading days, passed as both par value and outstanding notional. It returns the
        /// strike as a percent of spot, rounded to 1 decimal.
        /// </summary>
        public string GetFundedAccumulatorStrike(string scheduleCSV, string strTradingDays, string currentDate, string tradeDate, string asset, string buySell, string dailySettlementShares, string Barrier, string settlementFrequency, string investmentCurrency, string exchangeName, string spot, string yearBasis, string IRR, string participationRate, string strFee, string paymentLag, string EntityID)
        {
            double max; double low; double mid; string impliedstrike = string.Empty; double premium;
            double bidPrice; double midPrice; double askPrice; double mtmFee; double feeRate; int tenorDays; double mtmValue;

            try
            {
                // For example, spot 100 and barrier 105 give an initial bracket of [70, 105].
                max = Convert.ToDouble(Barrier);
                low = Convert.ToDouble(spot) * 0.7;
                tenorDays = Convert.ToInt32(strTradingDays);
                feeRate = Convert.ToDouble(strFee);
                // Notional at the upper end. For example, 105 × 1,000 shares × 250 days =
                // 26,250,000. Accumulated shares are passed as "0", so only field 0 of the result,
                // the option value, is used.
                premium = max * Convert.ToInt32(dailySettlementShares) * tenorDays;

                bidPrice = Convert.ToDouble(FundedAccumulatorPricer(scheduleCSV, currentDate, tradeDate, asset, buySell,
                 max.ToString(), dailySettlementShares, Barrier, "0", settlementFrequency, investmentCurrency, exchangeName, spot, yearBasis,
                  premium.ToString(), (premium).ToString(), IRR, participationRate, paymentLag, strTradingDays, EntityID).Split(';')[0]);
                // The fee is a percent of that notional. mtmValue is the target function evaluated
                // at the upper end.
                mtmFee = (premium * Convert.ToDouble(feeRate)) / 100;
                mtmValue = bidPrice + mtmFee - premium;

                premium = low * Convert.ToInt32(dailySettlementShares) * tenorDays;
                midPrice = Convert.ToDouble(FundedAccumulatorPricer(scheduleCSV, currentDate, tradeDate, asset, buySell,
                low.ToString(), dailySettlementShares, Barrier, "0", settlementFrequency, investmentCurrency, exchangeName, spot, yearBasis,
                premium.ToString(), (premium).ToString(), IRR, participationRate, paymentLag, strTradingDays, EntityID).Split(';')[0]);

                mtmFee = (premium * Convert.ToDouble(feeRate)) / 100;
                // askPrice holds the target function at the lower end.
                askPrice = midPrice + mtmFee - premium;

                // A root is bracketed only when the two ends have opposite signs.
                if (mtmValue * askPrice < 0)
                {
                    mid = (max + low) / 2;
                    premium = (mid) * Convert.ToInt32(dailySettlementShares) * tenorDays;
                    bidPrice = Convert.ToDouble(FundedAccumulatorPricer(scheduleCSV, currentDate, tradeDate, asset, buySell, mid.ToString(), dailySettlementShares, Barrier, "0", settlementFrequency, investmentCurrency, exchangeName, spot, yearBasis, premium.ToString(), (premium).ToString(), IRR, participationRate, paymentLag, strTradingDays, EntityID).Split(';')[0]);
                    mtmFee = (premium) * feeRate / 100;
                    midPrice = bidPrice + mtmFee - premium;

                    // Iterates until the mid value lies in (−30, 0], a tolerance in currency units
                    // rather than in strike.
                    while ((midPrice > 0) | (midPrice<= -30))
                    {

                        // If the upper end and mid differ in sign, the root lies in [mid, max], so
                        // the lower end moves up to mid. Otherwise, a sign change between mid and
                        // the lower end moves the upper end down.
                        if (mtmValue * midPrice < 0)
                        {
                            low = mid;
                            mid = (max + low) / 2;
                            // After narrowing, all three points are repriced, so each iteration
                            // makes three FundedAccumulatorPricer calls.
                            premium = (max) * Convert.ToInt32(dailySettlementShares) * tenorDays;
                            bidPrice = Convert.ToDouble(FundedAccumulatorPricer(scheduleCSV, currentDate, tradeDate, asset, buySell, max.ToString(), dailySettlementShares, Barrier, "0", settlementFrequency, investmentCurrency, exchangeName, spot, yearBasis, premium.ToString(), (premium).ToString(), IRR, participationRate, paymentLag, strTradingDays, EntityID).Split(';')[0]);
                            mtmFee = (premium) * feeRate / 100;
                            mtmValue = bidPrice + mtmFee - premium;

                            premium = (low) * Convert.ToInt32(dailySettlementShares) * tenorDays;
                            midPrice = Convert.ToDouble(FundedAccumulatorPricer(scheduleCSV, currentDate, tradeDate, asset, buySell, low.ToString(), dailySettlementShares, Barrier, "0", settlementFrequency, investmentCurrency, exchangeName, spot, yearBasis, premium.ToString(), (premium).ToString(), IRR, participationRate, paymentLag, strTradingDays, EntityID).Split(';')[0]);
                            mtmFee = (premium) * feeRate / 100;
                            askPrice = midPrice + mtmFee - premium;

                            premium = (mid) * Convert.ToInt32(dailySettlementShares) * tenorDays;
                            bidPrice = Convert.ToDouble(FundedAccumulatorPricer(scheduleCSV, currentDate, tradeDate, asset, buySell, mid.ToString(), dailySettlementShares, Barrier, "0", settlementFrequency, investmentCurrency, exchangeName, spot, yearBasis, premium.ToString(), (premium).ToString(), IRR, participationRate, paymentLag, strTradingDays, EntityID).Split(';')[0]);
                            mtmFee = (premium) * feeRate / 100;
                            midPrice = bidPrice + mtmFee - premium;


                        }

                        else if (midPrice * askPrice < 0)
                        {
                            max = mid;
                            mid = (max + low) / 2;
                            premium = (max) * Convert.ToInt32(dailySettlementShares) * tenorDays;
                            bidPrice = Convert.ToDouble(FundedAccumulatorPricer(scheduleCSV, currentDate, tradeDate, asset, buySell, max.ToString(), dailySettlementShares, Barrier, "0", settlementFrequency, investmentCurrency, exchangeName, spot, yearBasis, premium.ToString(), (premium).ToString(), IRR, participationRate, paymentLag, strTradingDays, EntityID).Split(';')[0]);
                            mtmFee = (premium) * feeRate / 100;
                            mtmValue = bidPrice + mtmFee - premium;

                            premium = (low) * Convert.ToInt32(dailySettlementShares) * tenorDays;
                            midPrice = Convert.ToDouble(FundedAccumulatorPricer(scheduleCSV, currentDate, tradeDate, asset, buySell, low.ToString(), dailySettlementShares, Barrier, "0", settlementFrequency, investmentCurrency, exchangeName, spot, yearBasis, premium.ToString(), (premium).ToString(), IRR, participationRate, paymentLag, strTradingDays, EntityID).Split(';')[0]);
                            mtmFee = (premium) * feeRate / 100;
                            askPrice = midPrice + mtmFee - premium;
                            premium = (mid) * Convert.ToInt32(dailySettlementShares) * tenorDays;
                            bidPrice = Convert.ToDouble(FundedAccumulatorPricer(scheduleCSV, currentDate, tradeDate, asset, buySell, mid.ToString(), dailySettlementShares, Barrier, "0", settlementFrequency, investmentCurrency, exchangeName, spot, yearBasis, premium.ToString(), (premium).ToString(), IRR, participationRate, paymentLag, strTradingDays, EntityID).Split(';')[0]);
                            mtmFee = (premium) * feeRate / 100;
                            midPrice = bidPrice + mtmFee - premium;

                        }

                    }
                    // The solved strike is returned as a percent of spot. For example, mid 94.5 on
                    // spot 100 gives "94.5".
                    impliedstrike = ((mid * 100) / Convert.ToDouble(spot)).ToString();
                }
                else
                    impliedstrike = "";
                return Math.Round(Convert.ToDouble(impliedstrike), 1).ToString();

            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception object but restarts its stack trace at this
                // point.
                throw ex;
            }
        }

        #endregion
        
        #region AutoCall
        /// <summary>
        /// Delegates to the knock-in back-solve with a premium tolerance of "1" and returns the
        /// solved level as a string.
        /// </summary>
        public string GetAutoCallPrice(string referencePremium, string initialSpot, string strikeList, string tenor, string init_Expressions, string path_Expression,
            string payoff_Expression, string output_Expression, string numSimulation, string startDay, string templateName, string currency, string shareList, string dayBasis,
            string greekSelect, string strikePerc, string couponValue, string KOPerc, string couponFrequency, string KOFlag, string KIFlag,
            string accruedCoupon, string paymentType, string EntityID)
        {
            string strikeCollection;
            try
            {
                strikeCollection = GetAutoCallKIBacksolve(referencePremium, "1", initialSpot, strikeList, tenor, init_Expressions, path_Expression, payoff_Expression, numSimulation, startDay, templateName, currency,
                   shareList, dayBasis, strikePerc, couponValue, KOPerc, couponFrequency, KOFlag, KIFlag, accruedCoupon, paymentType, EntityID);

                return strikeCollection;
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// Back-solves the level with a tighter tolerance of 0.3. It then prices once with the
        /// supplied volatility, rate and dividend strings. The result is "solvedLevel|" followed by
        /// the migration pricer's output.
        /// </summary>
        public string AutoCallPrice_Migration(string referencePremium, string initialSpot, string strikeList, string tenor, string volString, string interestRateString, string dividendYieldString, string init_Expressions, string path_Expression,
            string payoff_Expression, string output_Expression, string numSimulation, string startDay, string templateName, string currency, string shareList, string dayBasis,
            string greekSelect, string strikePerc, string couponValue, string KOPerc, string couponFrequency, string KOFlag, string KIFlag,
            string accruedCoupon, string paymentType, string EntityID)
        {
            string output=""; string strikeCollection;
            try
            {
                strikeCollection = GetAutoCallKIBacksolve( referencePremium,"0.3",initialSpot, strikeList, tenor, init_Expressions, path_Expression, payoff_Expression, numSimulation, startDay, templateName, currency,
                   shareList, dayBasis, strikePerc, couponValue, KOPerc, couponFrequency, KOFlag, KIFlag, accruedCoupon, paymentType, EntityID);
                
                // The caller's init_Expressions is replaced, so the final pricing run uses the
                // solved level in the same argument position the back-solve varies.
                init_Expressions = oDBFunctions.GenerateInitForAutocall(strikePerc, couponValue, dayBasis, strikeList, strikeCollection, KOPerc, couponFrequency, KOFlag, KIFlag, accruedCoupon, paymentType);
                output= strikeCollection + "|" + GetPremiumAndGreeksUsingGMCMigration(initialSpot, strikeList, tenor, volString, interestRateString, dividendYieldString, init_Expressions, path_Expression, payoff_Expression, output_Expression, numSimulation, startDay, templateName, currency,
                   shareList, dayBasis, greekSelect, EntityID);
                return output;

            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// Bisects a level passed as the fifth argument of GenerateInitForAutocall. The bracket
        /// starts at [70, 200], and each probe runs the Monte Carlo engine until its premium lies
        /// within ±errorFactor of referencePremium. It returns the last midpoint rounded to 2
        /// decimals.
        /// </summary>
        public string GetAutoCallKIBacksolve(string referencePremium,string errorFactor, string initialSpot, string strikeList, string tenor, string init_Expressions, string path_Expression,
            string payoff_Expression, string numSimulation, string startDay, string templateName, string currency, string shareList, string dayBasis,
            string strikePerc, string couponValue, string KOPerc, string couponFrequency, string KOFlag, string KIFlag,
            string accruedCoupon, string paymentType, string EntityID)
        {
         
            string[] spots = null; string[] shares = null; string[] strikes = null; string[] allMIVols = null;string[] allInterestRates = null;
            double[] dividends = null; string k = string.Empty;
            string startDate = null;string endDate=null; string qMatrix = string.Empty; string dividendYield=string.Empty;
            string gmcStrikes = string.Empty; string gmcSpot = string.Empty; int n = 1; string premGreeks = string.Empty;
            double kBasket = 0, TARF = 0,initPremGuess=200; double initPremGuessLowerRange = 70;
            double midStrikePerc = 0; double midPremGuess = 0; double midPrem = 0;
            // errorFactor is the absolute premium tolerance. For example, "1" with a reference of
            // 100 accepts any premium from 99 to 101.
            double bacsolvePremium = Convert.ToDouble(errorFactor);
            try
            {
                // Each call builds its own Monte Carlo engine, logging to the entity's configured
                // path.
                oGMCDLL = new MonteCarloThreadingClass(oConfigs.GetLogFilePath(Convert.ToInt32(EntityID)),EntityID);
                // spots holds the shareList entries, used as asset keys for volatility, dividend
                // and previous-value lookups. shares holds the initialSpot levels used as
                // moneyness denominators.
                spots = shareList.Split(',');
                shares = initialSpot.Split(',');
                strikes = strikeList.Split(',');
                n = shareList.Split(',').Length;
                // Remaining tenor in days, tenor − startDay + 1. For example, 365 and 1 give 365.
                TARF = Convert.ToDouble(tenor) - Convert.ToDouble(startDay) + 1;
                // startDate is filled by reference with the entity's business date and anchors the
                // dividend window.
                oUtilityFunctions.GetBusinessDate(Convert.ToInt32(EntityID), ref startDate);

                endDate = oScheduleGeneration.GetMaturityForGivenTenor(startDate, TARF.ToString(),currency).ToString();
                            allMIVols = new string[n];
                            allInterestRates = new string[n];
                            for (int cnt = 0; cnt <= n - 1; cnt++)
                            {
                                // Volatility for each underlying at its own moneyness, converted
                                // from percent. For example, strike 95 on spot 100 looks up "95",
                                // and a result of 25 becomes 0.25. The whole interpolation string
                                // must parse as one number.
                                allMIVols[cnt] = (Convert.ToDouble(GetVolatilityInterpolation(TARF.ToString(), ((Convert.ToDouble(strikes[cnt]) / Convert.ToDouble(shares[cnt])) * 100).ToString(), spots[cnt]).ToString().Trim()) / 100).ToString();
                                // The same currency rate is looked up for every underlying and
                                // converted from percent to a decimal.
                                allInterestRates[cnt] = (Convert.ToDouble(GetIRInterpolation(TARF.ToString(), currency, "OPTION").ToString().Trim()) / 100).ToString();

                            }
                            // gmcStrikes carries the volatilities and gmcSpot carries the rates as
                            // comma lists. They are passed in those positions to getPremiumOnly.
                            gmcStrikes = string.Join(",", allMIVols);
                            gmcSpot = string.Join(",", allInterestRates);

                qMatrix = GetCorrelationFromMatrix(shareList, tenor, EntityID);
                // The first underlying's rate is the rate used in every dividend-yield lookup.
                kBasket =Convert.ToDouble(allInterestRates[0]);
                dividends = new double[spots.Length];
                for (int cnt = 0; cnt <= n - 1; cnt++)
                {
                    // The dividend yield over startDate–endDate is based on each underlying's
                    // previous index value.
                    dividends[cnt] = Convert.ToDouble(oMarketDataFunctions.GetDividendYield(spots[cnt], Convert.ToDateTime(startDate), Convert.ToDateTime(endDate), kBasket, Convert.ToDouble(oMarketDataFunctions.GetPreviousIndexValue(spots[cnt], Convert.ToInt32(EntityID), startDate)), currency));

                }
                dividendYield = string.Join(",", dividends);
                // midPremGuess starts at 0, so the loop runs at least once unless the reference is
                // within tolerance of zero.
                while ((Convert.ToDouble(referencePremium) - bacsolvePremium) > midPremGuess || (Convert.ToDouble(referencePremium) + bacsolvePremium) < midPremGuess)
                {
                    // Prices at the lower bracket end. Only a successful parse matters here,
                    // because midPrem is overwritten by the later probes.
                    k = oDBFunctions.GenerateInitForAutocall(strikePerc, couponValue, dayBasis, strikeList, initPremGuessLowerRange.ToString(), KOPerc, couponFrequency, KOFlag, KIFlag, accruedCoupon, paymentType);
                    premGreeks = oGMCDLL.getPremiumOnly("True", initialSpot, startDay, gmcSpot, dividendYield, gmcStrikes, tenor, n.ToString(), qMatrix, numSimulation, k, path_Expression, payoff_Expression);
                    // An engine reply containing "ERROR" becomes "-1", which parses, so it counts
                    // as a premium of −1 rather than stopping the loop. The premium is the field
                    // before the first '~'.
                    premGreeks = premGreeks.Contains("ERROR") ? "-1" : premGreeks;
                    // An unparseable reply exits the loop, and the method returns the current
                    // midStrikePerc, which is 0 on the first pass.
                    if (!double.TryParse(premGreeks.Split('~')[0], out midPrem))
                        break;
                    k = oDBFunctions.GenerateInitForAutocall(strikePerc, couponValue, dayBasis, strikeList, initPremGuess.ToString(), KOPerc, couponFrequency, KOFlag, KIFlag, accruedCoupon, paymentType);
                    premGreeks = oGMCDLL.getPremiumOnly("True", initialSpot, startDay, gmcSpot, dividendYield, gmcStrikes, tenor, n.ToString(), qMatrix, numSimulation, k, path_Expression, payoff_Expression);
                    premGreeks = premGreeks.Contains("ERROR") ? "-1" : premGreeks;
                    if (!double.TryParse(premGreeks.Split('~')[0], out midPrem))
                        break;
                    // For example, a bracket of [70, 200] gives a midpoint of 135.
                    midStrikePerc = (initPremGuessLowerRange + initPremGuess) * 0.5;
                    k = oDBFunctions.GenerateInitForAutocall(strikePerc, couponValue, dayBasis, strikeList, midStrikePerc.ToString() , KOPerc, couponFrequency, KOFlag, KIFlag, accruedCoupon, paymentType);
                    premGreeks = oGMCDLL.getPremiumOnly("True", initialSpot, startDay, gmcSpot, dividendYield, gmcStrikes, tenor, n.ToString(), qMatrix, numSimulation, k, path_Expression, payoff_Expression);
                    premGreeks = premGreeks.Contains("ERROR") ? "-1" : premGreeks;
                    if (!double.TryParse(premGreeks.Split('~')[0], out midPrem))
                        break;
                    midPremGuess = midPrem;
                    // A premium above the reference raises the lower end, so the premium is
                    // treated as falling as the level rises. For example, 110 > 100 at 135 moves
                    // the bracket to [135, 200].
                    if (midPremGuess > Convert.ToDouble(referencePremium))
                    {
                        initPremGuessLowerRange = midStrikePerc;
                    }
                    else
                        initPremGuess = midStrikePerc;
                     // The loop also stops once the bracket ends match to 2 decimals, even if the
                     // premium is still outside tolerance.
                     if (Math.Round(initPremGuessLowerRange, 2) == Math.Round(initPremGuess, 2))
                        break;

                    
                }
                return Math.Round(midStrikePerc,2).ToString();

            }
            catch (PelroRioServiceException ex)
            {
                throw ex;
            }
        }
        #endregion
        /// <summary>
        /// Forwards to the market-data interpolation and returns its raw string. The back-solve
        /// parses that string as a single number.
        /// </summary>
        public string GetVolatilityInterpolation(string expiryDays, string strikeInput, string asset)
        {
            try
            {

            return oMarketDataFunctions.GetVolatilityInterpolation(expiryDays, strikeInput, asset);
          
           
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
