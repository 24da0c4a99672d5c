/*
 * Prices two structured products from spot, strike, rate, volatility and dividend inputs: an Asian
 * option pair whose second strike is shifted by a rebate rate, and a European barrier option.
 * Alongside the pricing it exposes volatility and interest-rate interpolation helpers. Lookup
 * methods hand their arguments to oMarketDataFunctions, oScheduleFunctions or oPricingFunctions.
 * The pricing methods first resolve rate, volatility and dividend yield, either from the arguments
 * or from market data. They then convert percent inputs to fractions and call the pricing library
 * once per output figure, returning semicolon-separated strings. DCPNMTMScenario re-prices through
 * GetDCPNPriceAndGreeks at bumped spot and volatility and reads its output fields by position, so
 * that field order is shared between them. GetDCPNRebateValue uses the same two-strike premium
 * difference inside a bisection to find the rebate rate that matches a target premium.
 */
using System;
using System.Data;
using System.Linq;
using System.Numerics;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {
        #region Service Functions

        /// <summary>
        /// Passes the underlyings, trading-day count and entity to the market-data layer and
        /// returns its string unchanged; any exception is rethrown to the caller.
        /// </summary>
        public string GetCorrelationFromMatrix(string underlyingString, string tradingDays, string EntityID)
        {
            try
            {
                return oMarketDataFunctions.GetCorrelationFromMatrix(underlyingString, tradingDays,EntityID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the market-data layer's interpolated rate string as is, still in that layer's
        /// units; GetIRInterpolatedString divides this same value by 100 to get a fraction.
        /// </summary>
        public string GetIRInterpolation(string tenorDays, string currency, string IRType)
        {
            try
            {
                return oMarketDataFunctions.GetIRInterpolation(tenorDays, currency, IRType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// For each comma-separated asset, interpolates the 90%, ATM and 110% volatility term
        /// structures to expiryDays, then interpolates across those three strikes to strikeInput.
        /// It returns one vol per asset, rounded to 6 decimals, in input order joined by commas.
        /// </summary>
        public string GetVolInterpolatedString(string expiryDays, string strikeInput, string assetList)
        {
            try
            {
                string[] assetArray = assetList.Split(',');
                int assetCount = assetArray.Length;
                if (assetCount > 0)
                {
                    double[] result = new double[assetCount];
                    vanna_volga_functions vvs = new vanna_volga_functions();
                    DataTable dtVolMarketData;

                    // These pillar buffers are shared by every asset in the loop: each asset
                    // overwrites the first Rows.Count entries, and pillarNumber is passed to
                    // spline as the count of valid entries. A table with more than 20 rows would
                    // index past the buffers and raise IndexOutOfRangeException inside the try.
                    double[] vanilla_0_temp = new double[20];
                    double[] vanilla_50_temp = new double[20];
                    double[] vanilla_100_temp = new double[20];
                    int[] pillar_days_temp = new int[20];
                    int pillarNumber;

                    double[] vol_array = new double[3];
                    // Strike axis for the second interpolation, on the same 90/100/110 scale as
                    // the Strike90pc, StrikeATM and Strike110pc columns, so strikeInput is
                    // expected on that scale too, e.g. 95 rather than 0.95.
                    int[] Kvol = { 90, 100, 110 };

                    double vol_90, vol_ATM, vol_110;

                    for (int count = 0; count < assetCount; count++)
                    {
                        // One row per maturity pillar for this asset; the row order becomes the
                        // order of the x values given to spline.
                        dtVolMarketData = this.oDBFunctions.GetVolFromEquityVolatility_ThreePoint(assetArray[count], "Y");

                        #region loop comment
                        for (int loopCt = 0; loopCt < dtVolMarketData.Rows.Count; loopCt++)
                        {
                            vanilla_0_temp[loopCt] = Convert.ToDouble(dtVolMarketData.Rows[loopCt]["Strike90pc"]);
                            vanilla_50_temp[loopCt] = Convert.ToDouble(dtVolMarketData.Rows[loopCt]["StrikeATM"]);
                            vanilla_100_temp[loopCt] = Convert.ToDouble(dtVolMarketData.Rows[loopCt]["Strike110pc"]);
                            pillar_days_temp[loopCt] = Convert.ToInt32(dtVolMarketData.Rows[loopCt]["MaturityDays"]);
                        }
                        #endregion

                        // Taken after the copy loop so it matches the number of entries just
                        // written for this asset, not a count left over from a previous asset.
                        pillarNumber = dtVolMarketData.Rows.Count;

                        // Each strike column is interpolated along maturity at expiryDays, which
                        // fills both trailing spline arguments, then divided by 100 so a quote of
                        // 25 becomes 0.25.
                        vol_90 = vvs.spline(pillar_days_temp, vanilla_0_temp, pillarNumber, Convert.ToDouble(expiryDays), Convert.ToDouble(expiryDays)) / 100;
                        vol_ATM = vvs.spline(pillar_days_temp, vanilla_50_temp, pillarNumber, Convert.ToDouble(expiryDays), Convert.ToDouble(expiryDays)) / 100;
                        vol_110 = vvs.spline(pillar_days_temp, vanilla_100_temp, pillarNumber, Convert.ToDouble(expiryDays), Convert.ToDouble(expiryDays)) / 100;

                        vol_array[0] = vol_90;
                        vol_array[1] = vol_ATM;
                        vol_array[2] = vol_110;
                        // The second interpolation runs across the three strikes using the
                        // fractional vols just built, so the result is also a fraction, e.g. 0.25
                        // rather than 25.
                        result[count] = Math.Round(vvs.spline(Kvol, vol_array, 3, Convert.ToDouble(strikeInput), Convert.ToDouble(strikeInput)), 6);
                    }
                    // string.Join formats each double with the current culture, so the decimal
                    // separator follows the server's culture settings.
                    return string.Join(",", result);
                }
                else
                {
                    return "Error";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Its body was not in the code: GetVolInterpolatedString above is the three-point (90/ATM/110) vol of each asset.
        /// </summary>
        public string GetVolInterpolatedString3Point(string expiryDays, string strikeInput, string assetList)
        {
            return GetVolInterpolatedString(expiryDays, strikeInput, assetList);
        }

        /// <summary>
        /// The interpolated rate of the currency's default (option) curve at the tenor in days.
        /// </summary>
        public string getInterpolatedIRforGivenCcy(string ccy, string tenor)
        {
            return oMarketDataFunctions.GetIRInterpolation(tenor, ccy, "");
        }

        /// <summary>
        /// Returns one rate, converted from percent to a fraction and rounded to 6 decimals,
        /// repeated once per comma-separated entry in shareString so that callers get a list
        /// aligned with their shares. For example, shareString "A,B,C" with an interpolated 2.5
        /// gives "0.025,0.025,0.025", and an empty tenorDays gives "0.0,0.0,0.0" without a lookup.
        /// </summary>
        public string GetIRInterpolatedString(string tenorDays, string currency, string IRType, string shareString)
        {

            oLogger.LogDebugMessage("Parameters " + tenorDays + " , " + currency + " , " + IRType + " , " + shareString);

            string irInterpolatedValues = string.Empty;
            string irInterpolatedValue = string.Empty;

            try
            {
                if (tenorDays == string.Empty || shareString.Split(',').Length == 0)
                {
                    irInterpolatedValue = "0.0";
                    oLogger.LogDebugMessage("IR Value : " +  irInterpolatedValue);
                }
                else
                {
                    // Only one lookup is made, whatever the number of shares; every element of the
                    // result is this same value.
                    irInterpolatedValue = (Math.Round((Convert.ToDouble(oMarketDataFunctions.GetIRInterpolation(tenorDays, currency, IRType)) / 100), 6)).ToString();
                    oLogger.LogDebugMessage("IR Value - else : " + irInterpolatedValue);
                }
                int loopCount = shareString.Split(',').Length;
                // A comma is appended after every element except the last, which yields the same
                // result as joining loopCount copies with ",".
                for (int count = 0; count < loopCount ; count++)
                {
                    if (count != (loopCount - 1))
                        irInterpolatedValues = irInterpolatedValues + irInterpolatedValue + ",";
                    else
                        irInterpolatedValues = irInterpolatedValues + irInterpolatedValue;
                }
                oLogger.LogDebugMessage("Result : "  +irInterpolatedValues);
                return irInterpolatedValues;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Forwards the CSV schedule, trade date and exchange to the schedule layer and returns its
        /// observation-day string.
        /// </summary>
        public string GetObservationDaysFromSchedule(string scheduleCSV, string tradeDate, string exchangeName)
        {
            try
            {
                // Schedule errors surface as PelroRioServiceException; other exception types pass
                // through uncaught.
                return oScheduleFunctions.GetObservationDaysFromSchedule(scheduleCSV, tradeDate, exchangeName);
            }
            catch (PelroRioServiceException FinException)
            {
                throw FinException;
            }
        }

        #endregion

        #region Pricing Functions - For IFiqCalculationServicesExtended

        /// <summary>
        /// Forwards the nine string inputs unchanged and returns the pricing layer's double
        /// formatted with the current culture's ToString.
        /// </summary>
        public string GetInternalRateOfReturn(string dailyShares, string strike, string noteInterestRate, string tradeDate, string fixingDate, string fixingFrequency, string settlementFrequency, string investmentCurrency, string marginFee)
        {
            try
            {
                double dInternalRateOfReturn = oPricingFunctions.GetInternalRateOfReturn(dailyShares, strike, noteInterestRate, tradeDate, fixingDate, fixingFrequency, settlementFrequency, investmentCurrency, marginFee);
                return dInternalRateOfReturn.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
 
        #region Pricing Functions

        /// <summary>
        /// Prices the DCPN as the difference between two Turnbull–Wakeman Asian values, one at the
        /// strike and one at a zero-cost strike shifted by the rebate rate. It returns
        /// "premium;delta;gamma;vega;zeta;theta", each rounded to 6 decimals. The premium is in
        /// percent of the strike, with tax, participation and direction applied; the Greeks carry
        /// only the direction sign.
        /// </summary>
        public string GetDCPNPriceAndGreeks(string underlying, string volatilityIndex, string investmentCurrency, DateTime tradeDate, DateTime maturityDate, string buySell, double strike, int daysOfAveragePeriod, double spot, int yearBasis, double previousSpot, int tenor, double SBTax, double participationRate, double averageSpotSoFar, string share_volatility, string interest_rate, string dividend_yield, double Rebate_Rate, string optionType, int EntityID, string exchangeName)
        {
            double dInterest_rate = 0;
            double dShareVol = 0;
            double dDividendYield = 0;

            double dPremium = 0;
            double dDelta = 0;
            double dVega = 0;
            double dGamma = 0;
            double dTheta = 0;
            double dZeta = 0;

            int intBuySell = 0;

            //for pricing
            double ZeroCost_Spot = 0;
            double zeroCost_Strike = 0;
            double T = 0;
            double dAveragingPeriod = 0;
            double ZeroSpot = 0;
            double dParticipationRate = 0;
            double dSBTax = 0;
            double dRebateRate = 0;
            double dZeroCost_Strike = 0;

            try
            {
                // A zero tenor returns six zeros before any market data is read, so T and the
                // averaging period are never zero when they reach the pricer.
                if (Convert.ToDouble(tenor) == 0)
                    return "0;0;0;0;0;0";

                #region Calculations
                ZeroCost_Spot = Convert.ToDouble(spot);
                zeroCost_Strike = Convert.ToDouble(strike);
                // Day counts become year fractions, e.g. tenor 182 with yearBasis 365 gives T ≈
                // 0.4986, and 30 averaging days give about 0.0822.
                T = Convert.ToDouble(tenor) / yearBasis;
                dAveragingPeriod = Convert.ToDouble(daysOfAveragePeriod) / yearBasis;
                ZeroSpot = Convert.ToDouble(averageSpotSoFar);
                dParticipationRate = Convert.ToDouble(participationRate);
                dSBTax = Convert.ToDouble(SBTax);
                // Rebate_Rate arrives in percent. For example, strike 100 with Rebate_Rate 2 gives
                // 0.02, so the zero-cost strike is 98 when optionType is "C" or "CALL" in any
                // case, and 102 for any other value.
                dRebateRate = Convert.ToDouble(Rebate_Rate) / 100;
                dZeroCost_Strike = optionType.ToUpper() == "C" | optionType.ToUpper() == "CALL" ? (strike - strike * dRebateRate) : (strike + strike * dRebateRate);

                // Only "BUY" in any case gives +1; every other value, including misspellings, is
                // priced as a sale with -1.
                if (buySell.ToUpper() == "BUY")
                    intBuySell = 1;
                else
                    intBuySell = -1;

                
                // An empty interest_rate triggers a lookup of the currency's rate for the tenor.
                // The rate, like the volatility and the dividend yield, stays in percent until the
                // pricer calls divide it by 100.
                if (interest_rate == string.Empty)
                    dInterest_rate = oMarketDataFunctions.GetFXInterestRate(tenor, investmentCurrency);
                else
                    dInterest_rate = Convert.ToDouble(interest_rate);
                ////this is mcap weighted volatility
                
                if (string.IsNullOrEmpty(share_volatility))
                    dShareVol = Convert.ToDouble(oMarketDataFunctions.GetIndexValue(volatilityIndex,EntityID));
                else
                    dShareVol = Convert.ToDouble(share_volatility);

                // The dividend-yield fallback takes the already resolved rate (in percent) and
                // previousSpot, so the rate must be resolved before this step.
                if (!string.IsNullOrEmpty(dividend_yield))
                    dDividendYield = Convert.ToDouble(dividend_yield);
                else
                    dDividendYield = oMarketDataFunctions.GetDividendYield(underlying, tradeDate, maturityDate, dInterest_rate, previousSpot, investmentCurrency);

                // Spot and both strikes go through the same BVM adjustment, which receives the
                // rate as a fraction string and T; averageSpotSoFar goes to the pricer unadjusted.
                double dAdjustedSpot = oMarketDataFunctions.GetBVMAdjustedSpot(underlying, tradeDate, maturityDate, (dInterest_rate / 100).ToString(), ZeroCost_Spot.ToString(), T.ToString(), investmentCurrency, exchangeName);
                double dAdjustedStrike = oMarketDataFunctions.GetBVMAdjustedStrike(underlying, tradeDate, maturityDate, (dInterest_rate / 100).ToString(), zeroCost_Strike.ToString(), T.ToString(), investmentCurrency, exchangeName);
                double dAdjustedZeroCostStrike = oMarketDataFunctions.GetBVMAdjustedStrike(underlying, tradeDate, maturityDate, (dInterest_rate / 100).ToString(), dZeroCost_Strike.ToString(), T.ToString(), investmentCurrency, exchangeName);

                // Premium = 100 × (A(K) − A(K′)) × (1 + SBTax/100) × participation/100 × sign /
                // strike, where A is the "p" result and K′ is the adjusted zero-cost strike. For
                // example, A(K) = 5, A(K′) = 6.2, SBTax 0, participation 100, a buy and strike 100
                // give −1.2. The strike divisor is the unadjusted strike argument.
                dPremium = 100 * (oPricingFunctions.GetTurnbullWakemanAsianPremium("p", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * (1 + dSBTax / 100) * (dParticipationRate / 100) * intBuySell - oPricingFunctions.GetTurnbullWakemanAsianPremium("p", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedZeroCostStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * (1 + dSBTax / 100) * (dParticipationRate / 100) * intBuySell) / strike;
                // Each Greek repeats the same two-strike difference with a different first
                // argument ("d", "g", "v", "r", "t"). Only the premium gets the tax and
                // participation factors and the division by strike.
                dDelta = oPricingFunctions.GetTurnbullWakemanAsianPremium("d", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell - oPricingFunctions.GetTurnbullWakemanAsianPremium("d", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedZeroCostStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell;
                dGamma = oPricingFunctions.GetTurnbullWakemanAsianPremium("g", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell - oPricingFunctions.GetTurnbullWakemanAsianPremium("g", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedZeroCostStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell;
                dVega = oPricingFunctions.GetTurnbullWakemanAsianPremium("v", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell - oPricingFunctions.GetTurnbullWakemanAsianPremium("v", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedZeroCostStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell;
                dZeta = oPricingFunctions.GetTurnbullWakemanAsianPremium("r", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell - oPricingFunctions.GetTurnbullWakemanAsianPremium("r", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedZeroCostStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell;
                dTheta = oPricingFunctions.GetTurnbullWakemanAsianPremium("t", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell - oPricingFunctions.GetTurnbullWakemanAsianPremium("t", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedZeroCostStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell;
                #endregion

                // The string order is premium, delta, gamma, vega, zeta, theta, which differs from
                // the computation order. DCPNMTMScenario reads fields 0 and 1 by position, so this
                // order must not change.
                return Math.Round(dPremium, 6) + ";" + Math.Round(dDelta, 6) + ";" + Math.Round(dGamma, 6) + ";" + Math.Round(dVega, 6) + ";" + Math.Round(dZeta, 6) + ";" + Math.Round(dTheta, 6);
         
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        //MTM scenario
        public string DCPNMTMScenario(string underlying, string volatilityIndex, string investmentCurrency, DateTime CurrentDate, DateTime maturityDate, string buySell, double strike, int daysOfAveragePeriod, double spot, int yearBasis, double previousSpot, int tenor, double SBTax, double participationRate, double averageSpotSoFar, string share_volatility, string interest_rate, string dividend_yield, double Rebate_Rate, double Spot_Offset, double Vol_offset, string optionType, int EntityID, string exchangeName)
        {
            // Revalues the DCPN at the four corners of spot ±Spot_Offset% and volatility
            // ±Vol_offset%. It returns four MTM values followed by four scaled second-field
            // values, semicolon-separated; a zero tenor returns eight zeros without any lookup.
            if (tenor == 0)
                return "0;0;0;0;0;0;0;0";

            double dSpotUp = 0;
            double dSpotDown = 0;
            double dVolUp = 0;
            double dVolDown = 0;
            double dShareVol = 0;

            string Up_SpotUp_VolUp = null;
            string Up_SpotUp_VolDown = null;
            string Up_SpotDown_VolUp = null;
            string Up_SpotDown_VolDown = null;

            double MTM_Spot_Up_Vol_Down = 0;
            double MTM_Spot_Up_Vol_Up = 0;
            double MTM_Spot_Down_Vol_Up = 0;
            double MTM_Spot_Down_Vol_Down = 0;
            double Gamma_Spot_Up_Vol_Up = 0;
            double Gamma_Spot_Up_Vol_Down = 0;
            double Gamma_Spot_Down_Vol_Up = 0;
            double Gamma_Spot_Down_Vol_Down = 0;

            // Volatility is resolved once, outside the try, then passed to each re-pricing as an
            // explicit string so the index lookup is not repeated four times.
            if (string.IsNullOrEmpty(share_volatility))
                dShareVol = Convert.ToDouble(oMarketDataFunctions.GetIndexValue(volatilityIndex, EntityID));
            else
                dShareVol = Convert.ToDouble(share_volatility);
                
            try
            {
                // The spot offset is a relative percentage: spot 50 with Spot_Offset 10 gives 55
                // up and 45 down.
                dSpotUp = spot * (100 + Spot_Offset) * 0.01;
                dSpotDown = spot * (100 - Spot_Offset) * 0.01;

                // Volatility is bumped proportionally, not by points: vol 20 with Vol_offset 10
                // gives 22 and 18, not 30 and 10.
                dVolUp = dShareVol * (100 + Vol_offset) * 0.01;
                dVolDown = dShareVol * (100 - Vol_offset) * 0.01;
                // interest_rate and dividend_yield are passed through unchanged, so empty values
                // still trigger the rate and dividend lookups inside each of the four calls.
                Up_SpotUp_VolUp = GetDCPNPriceAndGreeks(underlying.ToString(), volatilityIndex.ToString(), investmentCurrency.ToString(), CurrentDate, maturityDate, buySell.ToString(), strike, daysOfAveragePeriod, dSpotUp, yearBasis, previousSpot, tenor, SBTax, participationRate, averageSpotSoFar, dVolUp.ToString(), interest_rate.ToString(), dividend_yield.ToString(), Rebate_Rate, optionType, EntityID, exchangeName);
                Up_SpotUp_VolDown = GetDCPNPriceAndGreeks(underlying.ToString(), volatilityIndex.ToString(), investmentCurrency.ToString(), CurrentDate, maturityDate, buySell.ToString(), strike, daysOfAveragePeriod, dSpotUp, yearBasis, previousSpot, tenor, SBTax, participationRate, averageSpotSoFar, dVolDown.ToString(), interest_rate.ToString(), dividend_yield.ToString(), Rebate_Rate, optionType, EntityID, exchangeName);
                Up_SpotDown_VolUp = GetDCPNPriceAndGreeks(underlying.ToString(), volatilityIndex.ToString(), investmentCurrency.ToString(), CurrentDate, maturityDate, buySell.ToString(), strike, daysOfAveragePeriod, dSpotDown, yearBasis, previousSpot, tenor, SBTax, participationRate, averageSpotSoFar, dVolUp.ToString(), interest_rate.ToString(), dividend_yield.ToString(), Rebate_Rate, optionType, EntityID, exchangeName);
                Up_SpotDown_VolDown = GetDCPNPriceAndGreeks(underlying.ToString(), volatilityIndex.ToString(), investmentCurrency.ToString(), CurrentDate, maturityDate, buySell.ToString(), strike, daysOfAveragePeriod, dSpotDown, yearBasis, previousSpot, tenor, SBTax, participationRate, averageSpotSoFar, dVolDown.ToString(), interest_rate.ToString(), dividend_yield.ToString(), Rebate_Rate, optionType, EntityID, exchangeName);

                // Field 0 is the premium in percent of strike. Multiplying by −strike × 0.01 turns
                // it back into a per-unit value with the sign flipped, e.g. −1.2 with strike 100
                // gives 1.2.
                MTM_Spot_Up_Vol_Up = Convert.ToDouble(Up_SpotUp_VolUp.Split(Convert.ToChar(";"))[0]) * -1 * strike * 0.01;
                MTM_Spot_Up_Vol_Down = Convert.ToDouble(Up_SpotUp_VolDown.Split(Convert.ToChar(";"))[0]) * -1 * strike * 0.01;
                MTM_Spot_Down_Vol_Up = Convert.ToDouble(Up_SpotDown_VolUp.Split(Convert.ToChar(";"))[0]) * -1 * strike * 0.01;
                MTM_Spot_Down_Vol_Down = Convert.ToDouble(Up_SpotDown_VolDown.Split(Convert.ToChar(";"))[0]) * -1 * strike * 0.01;
                // Field 1 of GetDCPNPriceAndGreeks' output is delta, so these four values are the
                // corner deltas scaled by 0.01.
                Gamma_Spot_Up_Vol_Up = Convert.ToDouble(Up_SpotUp_VolUp.Split(Convert.ToChar(";"))[1]) * 0.01;
                Gamma_Spot_Up_Vol_Down = Convert.ToDouble(Up_SpotUp_VolDown.Split(Convert.ToChar(";"))[1]) * 0.01;
                Gamma_Spot_Down_Vol_Up = Convert.ToDouble(Up_SpotDown_VolUp.Split(Convert.ToChar(";"))[1]) * 0.01;
                Gamma_Spot_Down_Vol_Down = Convert.ToDouble(Up_SpotDown_VolDown.Split(Convert.ToChar(";"))[1]) * 0.01;

                // The output order is MTM spot-up/vol-up, spot-up/vol-down, spot-down/vol-up,
                // spot-down/vol-down, then the second-field values for the same four corners in
                // the same order.
                return Math.Round(MTM_Spot_Up_Vol_Up, 6) + ";" + Math.Round(MTM_Spot_Up_Vol_Down, 6) + ";" + Math.Round(MTM_Spot_Down_Vol_Up, 6) + ";" + Math.Round(MTM_Spot_Down_Vol_Down, 6) + ";" + Math.Round(Gamma_Spot_Up_Vol_Up, 6) + ";" + Math.Round(Gamma_Spot_Up_Vol_Down, 6) + ";" + Math.Round(Gamma_Spot_Down_Vol_Up, 6) + ";" + Math.Round(Gamma_Spot_Down_Vol_Down, 6);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
 
        /// <summary>
        /// Finds the rebate rate, in percent, at which the two-strike Asian premium difference
        /// equals −optionPremium, by bisection between 0 and 10%. Unlike GetDCPNPriceAndGreeks it
        /// prices on the raw spot and strike with no BVM adjustment. It returns rebate × 100
        /// rounded to 6 decimals.
        /// </summary>
        public double GetDCPNRebateValue(string underlying, string volatilityIndex, string investmentCurrency, DateTime tradeDate, DateTime maturityDate, string buySell, string strike, string daysOfAveragePeriod, string spot, int yearBasis, string previousSpot, int tenor, string SBTax, string participationRate, string averageSpotSoFar, string share_volatility, string interest_rate, string dividend_yield, string optionType, string optionPremium, int EntityID)
        {
            double Lowerbound = 0;
            double Upperbound = 0;
            double rebate = 0;
            double Rebate = 0;
            double Premium = 0;
            double dShareVol = 0;
            double dInterest_rate = 0;
            double dDividendYield = 0;
 
            //for pricing
            double ZeroCost_Spot = 0;
            double zeroCost_Strike = 0;
            double T = 0;
            double meanPeriod = 0;
            double ZeroSpot = 0;
            double dParticipationRate = 0;
            double dSBTax = 0;
            double dZeroCost_Strike = 0;
            try
            {
                double S = Convert.ToDouble(spot);
                zeroCost_Strike = Convert.ToDouble(strike);
                T = Convert.ToDouble(tenor) / yearBasis;
                meanPeriod = Convert.ToDouble(daysOfAveragePeriod) / yearBasis;
                ZeroSpot = Convert.ToDouble(averageSpotSoFar);
                dParticipationRate = Convert.ToDouble(participationRate);
                dSBTax = Convert.ToDouble(SBTax);
                // A(K) − A(K′) is negative for both option types: a call's K′ is below K and a
                // put's K′ is above K, so the second option is worth more. A positive
                // optionPremium therefore maps to a negative target.
                Premium = -1 * Convert.ToDouble(optionPremium);

                Lowerbound = 0;
                // The bounds are fractions, so the result can never exceed 10%.
                Upperbound = 0.1;
                if (string.IsNullOrEmpty(interest_rate))
                    dInterest_rate = Convert.ToDouble(oMarketDataFunctions.GetFXInterestRate(tenor, investmentCurrency));
                else
                    dInterest_rate = Convert.ToDouble(interest_rate);

            //this is mcap weighted volatility
                if (string.IsNullOrEmpty(share_volatility))
                    dShareVol = Convert.ToDouble(oMarketDataFunctions.GetIndexValue(volatilityIndex, EntityID));
                else
                    dShareVol = Convert.ToDouble(share_volatility);

                if (!string.IsNullOrEmpty(dividend_yield))
                    dDividendYield = Convert.ToDouble(dividend_yield);
                else
                    dDividendYield = oMarketDataFunctions.GetDividendYield(underlying, tradeDate, maturityDate, Convert.ToDouble(dInterest_rate), Convert.ToDouble(previousSpot), investmentCurrency);
                ZeroCost_Spot = S;

                // The loop always runs at least once because Rebate starts at 0. It stops when the
                // computed difference is within 1e-7 of the target, and it also continues while a
                // computed difference is exactly 0. Each pass halves the interval, so the first
                // trial is 0.05, then 0.025 or 0.075.
                while (Math.Abs(Rebate - Premium) > 0.0000001 | Rebate == 0)
                {
                    rebate = (Lowerbound + Upperbound) / 2;
                    // Only the shifted strike depends on the trial rebate. A(K) is recomputed on
                    // every pass with identical inputs, so the difference moves only through K′.
                    dZeroCost_Strike = ((optionType.ToUpper() == "C" | optionType.ToUpper() == "CALL") ? (zeroCost_Strike - zeroCost_Strike * rebate) : (zeroCost_Strike + zeroCost_Strike * rebate));
                    Rebate = oPricingFunctions.GetTurnbullWakemanAsianPremium("p", optionType.Substring(0, 1).ToLower(), ZeroCost_Spot, ZeroSpot, zeroCost_Strike, T, meanPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) - oPricingFunctions.GetTurnbullWakemanAsianPremium("p", optionType.Substring(0, 1).ToLower(), ZeroCost_Spot, ZeroSpot, dZeroCost_Strike, T, meanPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0);
                    // A difference above the target is not negative enough, meaning the rebate is
                    // too small, so the lower bound moves up; otherwise the upper bound moves
                    // down.
                    if (Rebate - Premium > 0)
                        Lowerbound = rebate;
                    else
                        Upperbound = rebate;
                }

                // The returned value is a percentage, e.g. a converged 0.0123 returns 1.23.
                return Math.Round(rebate * 100, 6);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public string GetDCPNPriceAndGreeksForMigration(string underlying, DateTime tradeDate, DateTime maturityDate, double strike, int daysOfAveragePeriod, double spot, int yearBasis,int tenor, double SBTax, double participationRate, double averageSpotSoFar, string share_volatility, string interest_rate, string dividend_yield, double Rebate_Rate, string optionType, string buysell,string investmentCurrency,string exchangeName)
        {
            double dInterest_rate = 0;
            double dShareVol = 0;
            double dDividendYield = 0;

            double dPremium = 0;
            double dDelta=0;
            double dVega=0;
            double dGamma=0;
            double dTheta=0;
            double dZeta=0;

            int intBuySell =0;

            //for pricing
            double ZeroCost_Spot = 0;
            double zeroCost_Strike = 0;
            double T = 0;
            double dAveragingPeriod = 0;
            double ZeroSpot = 0;
            double dParticipationRate = 0;
            double dSBTax = 0;
            double dRebateRate = 0;
            double dZeroCost_Strike = 0;

            try
            {
                if (Convert.ToDouble(tenor) == 0)
                    return "0;0;0;0;0;0";

                #region Calculations
                ZeroCost_Spot = Convert.ToDouble(spot);
                zeroCost_Strike = Convert.ToDouble(strike);
                T = Convert.ToDouble(tenor) / yearBasis;
                dAveragingPeriod = Convert.ToDouble(daysOfAveragePeriod) / yearBasis;
                ZeroSpot = Convert.ToDouble(averageSpotSoFar);
                dParticipationRate = Convert.ToDouble(participationRate);
                dSBTax = Convert.ToDouble(SBTax);
                dRebateRate = Convert.ToDouble(Rebate_Rate) / 100;
                dZeroCost_Strike = optionType.ToUpper() == "C" | optionType.ToUpper() == "CALL" ? (strike - strike * dRebateRate) : (strike + strike * dRebateRate);

                if (buysell.ToUpper() == "BUY")
                    intBuySell = 1;
                else
                    intBuySell = -1;

                //this is mcap weighted volatility
                dInterest_rate = Convert.ToDouble(interest_rate);
                // These values stay in percent, like the resolved values in GetDCPNPriceAndGreeks;
                // each pricer call divides them by 100.
                dShareVol = Convert.ToDouble(share_volatility);
                dDividendYield = Convert.ToDouble(dividend_yield);

                double dAdjustedSpot = Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedSpot(underlying, tradeDate, maturityDate, (dInterest_rate / 100).ToString(), ZeroCost_Spot.ToString(), T.ToString(),investmentCurrency, exchangeName));
                double dAdjustedStrike = Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedStrike(underlying, tradeDate, maturityDate, (dInterest_rate / 100).ToString(), zeroCost_Strike.ToString(), T.ToString(), investmentCurrency, exchangeName));
                double dAdjustedZeroCostStrike = Convert.ToDouble(oMarketDataFunctions.GetBVMAdjustedStrike(underlying, tradeDate, maturityDate, (dInterest_rate / 100).ToString(), dZeroCost_Strike.ToString(), T.ToString(), investmentCurrency, exchangeName));
                

                
                // Dividing by strike and then multiplying by 100 gives the same percent-of-strike
                // premium as the 100 × (...) / strike form in GetDCPNPriceAndGreeks.
                dPremium = (oPricingFunctions.GetTurnbullWakemanAsianPremium("p", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * (1 + dSBTax / 100) * (dParticipationRate / 100) * intBuySell - oPricingFunctions.GetTurnbullWakemanAsianPremium("p", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedZeroCostStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * (1 + dSBTax / 100) * (dParticipationRate / 100) * intBuySell) / strike * 100;
                dDelta = (oPricingFunctions.GetTurnbullWakemanAsianPremium("d", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell - oPricingFunctions.GetTurnbullWakemanAsianPremium("d", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedZeroCostStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell);
                dGamma = (oPricingFunctions.GetTurnbullWakemanAsianPremium("g", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell - oPricingFunctions.GetTurnbullWakemanAsianPremium("g", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedZeroCostStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell);
                dVega = (oPricingFunctions.GetTurnbullWakemanAsianPremium("v", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell - oPricingFunctions.GetTurnbullWakemanAsianPremium("v", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedZeroCostStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell);
                dZeta = (oPricingFunctions.GetTurnbullWakemanAsianPremium("r", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell - oPricingFunctions.GetTurnbullWakemanAsianPremium("r", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedZeroCostStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell);
                dTheta = (oPricingFunctions.GetTurnbullWakemanAsianPremium("t", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell - oPricingFunctions.GetTurnbullWakemanAsianPremium("t", optionType.Substring(0, 1).ToLower(), dAdjustedSpot, ZeroSpot, dAdjustedZeroCostStrike, T, dAveragingPeriod, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell);
                #endregion


                return Math.Round(dPremium, 6) + ";" + Math.Round(dDelta, 6) + ";" + Math.Round(dGamma, 6) + ";" + Math.Round(dVega, 6) + ";" + Math.Round(dZeta, 6) + ";" + Math.Round(dTheta, 6);
                                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
 
        #region SharkFin

        //SharkFin Pricing
        public string GetSharkFinPriceAndGreeks(string underlying, string volatilityIndex, string investmentCurrency, DateTime tradeDate, DateTime maturityDate, string buySell, double strike, double rebate, double Barrier, double spot, int yearBasis, double BondPrice, double previousSpot, int tenor, string share_volatility, string interest_rate, string dividend_yield, int EntityID)
        {
            // Prices a European barrier option with the type code "cuo" and returns
            // "premium;delta;gamma;vega;zeta;theta" rounded to 6 decimals. It uses the same rate,
            // volatility and dividend fallbacks as the DCPN methods. There is no zero-tenor guard
            // here, so T can reach the pricer as 0.
            double dInterest_rate =0;
            double dShareVol=0;
            double dDividendYield=0;

            double dPremium = 0;
            double dDelta = 0;
            double dVega = 0;
            double dGamma = 0;
            double dTheta = 0;
            double dZeta = 0;

            int intBuySell = 0;

            //for pricing
            double ZeroCost_Spot = 0;
            double zeroCost_Strike = 0;
            double zeroCost_Barrier = 0;
            double dRebateRate = 0;
            double T = 0;

            double dAdjustedBarrier = 0;

            try
            {
                ZeroCost_Spot = spot;
                zeroCost_Strike = strike;
                zeroCost_Barrier = Barrier;
                // The rebate arrives in percent and reaches the pricer as a fraction, e.g. 3
                // becomes 0.03.
                dRebateRate = rebate / 100;
                T = Convert.ToDouble(tenor) / yearBasis;

                // As in the DCPN methods, only "BUY" in any case gives +1 and every other value
                // gives -1.
                if (buySell.ToUpper() == "BUY")
                    intBuySell = 1;
                else
                    intBuySell = -1;

                if (string.IsNullOrEmpty(interest_rate))
                    dInterest_rate = Convert.ToDouble(oMarketDataFunctions.GetFXInterestRate(tenor, investmentCurrency));
                else
                    dInterest_rate = Convert.ToDouble(interest_rate);

                //this is mcap weighted volatility
                if (string.IsNullOrEmpty(share_volatility))
                    dShareVol = Convert.ToDouble(oMarketDataFunctions.GetIndexValue(volatilityIndex, EntityID));
                else
                    dShareVol = Convert.ToDouble(share_volatility);

                if (!string.IsNullOrEmpty(dividend_yield))
                    dDividendYield = Convert.ToDouble(dividend_yield);
                else
                    dDividendYield = oMarketDataFunctions.GetDividendYield(underlying, tradeDate, maturityDate, dInterest_rate, previousSpot, investmentCurrency);
                
                // Only the premium uses this discretely adjusted barrier; the adjustment receives
                // the volatility as a fraction.
                dAdjustedBarrier = oMarketDataFunctions.DiscreteAdjustedBarrier(ZeroCost_Spot, zeroCost_Barrier,dShareVol/100, 1/yearBasis);
                // The premium divides spot, strike and adjusted barrier by previousSpot, so the
                // pricer sees relative levels. For example, spot 105, strike 100 and barrier 130
                // with previousSpot 100 become 1.05, 1.0 and about 1.3. The result is then scaled
                // by BondPrice/100, the direction sign and 100.
                dPremium = (oPricingFunctions.GetEuropeanBarrierPriceAndGreeks("p", "cuo", ZeroCost_Spot / Convert.ToDouble(previousSpot), zeroCost_Strike / Convert.ToDouble(previousSpot), dAdjustedBarrier / Convert.ToDouble(previousSpot), dRebateRate, T, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * (Convert.ToDouble(BondPrice) / 100) * intBuySell * 100);

                // The Greeks use the raw spot, raw strike and unadjusted barrier, without the
                // bond-price factor. They are therefore in the underlying's own price units, while
                // the premium is computed on relative levels.
                dDelta = oPricingFunctions.GetEuropeanBarrierPriceAndGreeks("d", "cuo", ZeroCost_Spot, zeroCost_Strike, zeroCost_Barrier, dRebateRate, T, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell;
                dGamma = oPricingFunctions.GetEuropeanBarrierPriceAndGreeks("g", "cuo", ZeroCost_Spot, zeroCost_Strike, zeroCost_Barrier, dRebateRate, T, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell;
                dVega = oPricingFunctions.GetEuropeanBarrierPriceAndGreeks("v", "cuo", ZeroCost_Spot, zeroCost_Strike, zeroCost_Barrier, dRebateRate, T, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell;
                dZeta = oPricingFunctions.GetEuropeanBarrierPriceAndGreeks("r", "cuo", ZeroCost_Spot, zeroCost_Strike, zeroCost_Barrier, dRebateRate, T, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell;
                dTheta = oPricingFunctions.GetEuropeanBarrierPriceAndGreeks("t", "cuo", ZeroCost_Spot, zeroCost_Strike, zeroCost_Barrier, dRebateRate, T, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * intBuySell;

                return Math.Round(dPremium, 6) + ";" + Math.Round(dDelta, 6) + ";" + Math.Round(dGamma, 6) + ";" + Math.Round(dVega, 6) + ";" + Math.Round(dZeta, 6) + ";" + Math.Round(dTheta, 6);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same barrier pricing as GetSharkFinPriceAndGreeks with every market input
        /// required. Empty strings throw FormatException instead of triggering lookups. No
        /// direction sign is applied, so results match the "BUY" case of the full method.
        /// </summary>
        public string GetSharkFinPriceAndGreeks_Migration(double strike, double rebate, double Barrier, double spot, int yearBasis, double BondPrice, int tenor, string share_volatility, string interest_rate, string dividend_yield, double previousSpot)
        {
            double dInterest_rate = 0;
            double dShareVol = 0;
            double dDividendYield = 0;

            double dPremium = 0;
            double dDelta = 0;
            double dVega = 0;
            double dGamma = 0;
            double dTheta = 0;
            double dZeta = 0;

            double ZeroCost_Spot = 0;
            double zeroCost_Strike = 0;
            double zeroCost_Barrier = 0;
            double dRebateRate = 0; 
            double T = 0;

            double dAdjustedBarrier = 0;
                      
            try
            {
                ZeroCost_Spot = Convert.ToDouble(spot);
                zeroCost_Strike = Convert.ToDouble(strike);
                zeroCost_Barrier = Convert.ToDouble(Barrier);
                dRebateRate = Convert.ToDouble(rebate) / 100;
                T = Convert.ToDouble(tenor) / yearBasis;

                dInterest_rate = Convert.ToDouble(interest_rate);
                dShareVol = Convert.ToDouble(share_volatility); 
                dDividendYield = Convert.ToDouble(dividend_yield);
                
                dAdjustedBarrier = oMarketDataFunctions.DiscreteAdjustedBarrier(ZeroCost_Spot, zeroCost_Barrier, dShareVol / 100, 1 / yearBasis);
                
                // Uses the same previousSpot normalisation and BondPrice/100 × 100 scaling as the
                // full method, minus the sign factor; a previousSpot of 0 would turn the ratios
                // into infinities.
                dPremium = (oPricingFunctions.GetEuropeanBarrierPriceAndGreeks("p", "cuo", ZeroCost_Spot / Convert.ToDouble(previousSpot), zeroCost_Strike / Convert.ToDouble(previousSpot), dAdjustedBarrier / Convert.ToDouble(previousSpot), dRebateRate, T, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) * (Convert.ToDouble(BondPrice) / 100) * 100);

                // As in the full method, the Greeks use the raw levels and the unadjusted barrier.
                dDelta = oPricingFunctions.GetEuropeanBarrierPriceAndGreeks("d", "cuo", ZeroCost_Spot, zeroCost_Strike, zeroCost_Barrier, dRebateRate, T, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) ;
                dGamma = oPricingFunctions.GetEuropeanBarrierPriceAndGreeks("g", "cuo", ZeroCost_Spot, zeroCost_Strike, zeroCost_Barrier, dRebateRate, T, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) ;
                dVega = oPricingFunctions.GetEuropeanBarrierPriceAndGreeks("v", "cuo", ZeroCost_Spot, zeroCost_Strike, zeroCost_Barrier, dRebateRate, T, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) ;
                dZeta = oPricingFunctions.GetEuropeanBarrierPriceAndGreeks("r", "cuo", ZeroCost_Spot, zeroCost_Strike, zeroCost_Barrier, dRebateRate, T, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0) ;
                dTheta = oPricingFunctions.GetEuropeanBarrierPriceAndGreeks("t", "cuo", ZeroCost_Spot, zeroCost_Strike, zeroCost_Barrier, dRebateRate, T, dInterest_rate / 100, (dInterest_rate - dDividendYield) / 100, dShareVol / 100, 0);

                return Math.Round(dPremium, 6) + ";" + Math.Round(dDelta, 6) + ";" + Math.Round(dGamma, 6) + ";" + Math.Round(dVega, 6) + ";" + Math.Round(dZeta, 6) + ";" + Math.Round(dTheta, 6);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
