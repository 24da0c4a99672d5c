/*
 * Prices and back-solves structured equity payoffs by Monte Carlo simulation, and returns either a
 * single premium or a three-slot result string. The ELI path builds fixed per-asset parameter
 * lists and tenors, has the database helper generate the init, path and payoff expressions, and
 * runs them through the parser. It then either prices the product once or bisects the high coupon
 * or strike until the simulated premium meets a target. The public BackSolve variants send PRICE
 * to a single premium run and other solve targets to Newton-Raphson solvers, using either flat
 * volatility or a Dupire local-vol surface. That surface is read from the database or supplied by
 * the caller.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.SVCLib.Core.Util;
using System.IO;
using System.Collections;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {
        public string PricingforELI_DD(string SolveFor, string SoftTenorCountInMonths, string UnderlyingCode, string StrikePerc, string KOBarrierPerc,
                                      string KOType, string KIBarrierPerc, string IsKIPresent, string KIType, string GuaranteedDurationinMonths,
                                      string KIFrequency, string LowCoupon, string HighCoupon, string CouponFreqInMonths, string interBankPrice, string EntityID)
        {
            // Scratch strings for the comma-separated per-asset lists and the three generated
            // expressions; each list is built by appending "value," and trimming the final comma.
            string sResult = string.Empty;
            string sFinalResult = string.Empty;
            string sCorrelationString = string.Empty;
            string sDivYield = string.Empty;
            string sDivYieldString = string.Empty;
            string sVolatility = string.Empty;
            string sVolatilityString = string.Empty;
            string sInitString = string.Empty;
            string sPathString = string.Empty;
            string sPayoffString = string.Empty;
            // Fixed value handed to the init generator as its environment-strikes argument; no
            // caller input changes it.
            string ENV_Strikes = "360.0";
            string tnrMod = string.Empty;
            double dHardTenor = 0.0;
            double dSoftTenor = 0.0;
            int iBasketSize = 0;
            double dPairsCount = 0.0;
            try
            {
                oParser = new BeltaBexLtoCS_GMC_Pricing.PelriVo_GMCParser();
                // A zero soft tenor skips the tenor lookup and leaves 0. Convert.ToInt32 throws on
                // a non-numeric value, and that exception propagates to the caller.
                if (Convert.ToInt32(SoftTenorCountInMonths) != 0)
                {
                    // getHardTenor turns a month count such as "12M", measured from the current
                    // date, into a tenor written back through the ref argument.
                    getHardTenor(DateTime.Now.ToString(), SoftTenorCountInMonths + "M", ref dSoftTenor);
                }
                else
                {
                    dSoftTenor = 0;
                }

                // Unlike the soft tenor, a blank or non-numeric guaranteed duration does not
                // throw; TryParse fails and the hard tenor falls back to 0.
                if (int.TryParse(GuaranteedDurationinMonths, out int guaranteedMonths) && guaranteedMonths != 0)
                {
                    getHardTenor(DateTime.Now.ToString(), GuaranteedDurationinMonths + "M", ref dHardTenor);
                }
                else
                {
                    dHardTenor = 0;
                }

                // The basket size is the number of comma-separated codes, so "A,B,C" gives 3. An
                // empty string still gives 1, because Split returns one element.
                iBasketSize = UnderlyingCode.Split(',').Length;
                // Number of unordered pairs in the basket, n(n-1)/2. For 3 underlyings this is
                // 3*2*0.5 = 3, and for a single underlying it is 0, which leaves the pair list
                // empty.
                dPairsCount = iBasketSize * (iBasketSize - 1) * 0.5;
                // The inter-bank price becomes the target premium for the back-solve; a null or
                // empty value falls back to "99".
                if (!string.IsNullOrEmpty(interBankPrice))
                    tnrMod = interBankPrice;
                else
                    tnrMod = "99";
                // Fixed model inputs repeated once per underlying. Caller market data never
                // reaches these lists.
                string beta = "0.2";
                string spot = "100.01";
                string rho = "0.0";
                string divYield = "0.0";
                string payoffMod = "0.99987";
                string initCouponFreq = String.Empty;
                string initKIFreq = String.Empty;
                string initKNFreq = String.Empty;
                              

                // With two underlyings, each list becomes two copies of its constant, such as
                // "100.01,100.01," before trimming.
                for (int index = 0; index < iBasketSize; index++)
                {
                    sVolatilityString = sVolatilityString + spot + ",";
                    sDivYieldString = sDivYieldString + beta + ",";
                    sCorrelationString = sCorrelationString + rho + ",";
                    sDivYield = sDivYield + divYield + ",";
                }

                // One payoffMod entry per pair, so three underlyings give
                // "0.99987,0.99987,0.99987". This list is later passed in the correlation-string
                // position of the solver calls.
                for (int index = 0; index < dPairsCount; index++)
                {
                    sResult = sResult + payoffMod + ",";
                }
                // Appends ".0" to whole-number inputs so each value carries a decimal point, for
                // example 85 becomes "85.0". Values that already contain a point are left as they
                // are.
                if (!HighCoupon.Contains('.')) { HighCoupon += ".0"; }
                if (!StrikePerc.Contains('.')) { StrikePerc += ".0"; }
                if (!KOBarrierPerc.Contains('.')) { KOBarrierPerc += ".0"; }
                if (!KIBarrierPerc.Contains('.')) { KIBarrierPerc += ".0"; }
                 // Trimming happens only after both loops finish, so every list ends without a
                 // trailing comma. An empty pair list stays empty.
                 sVolatilityString = sVolatilityString.TrimEnd(',');
                
                sDivYieldString = sDivYieldString.TrimEnd(',');
                sCorrelationString = sCorrelationString.TrimEnd(',');
                sDivYield = sDivYield.TrimEnd(',');
                sResult = sResult.TrimEnd(',');
                // American knock-out sets the coupon-observation frequency to "1". Any other type,
                // compared case-insensitively, maps the coupon frequency through the database
                // helper.
                if (KOType.ToUpper() == "AMERICAN")
                {
                    initCouponFreq = "1";
                    
                }
                else
                {
                    initCouponFreq = oDBFunctions.GetTenorFromFrequency(CouponFreqInMonths.Trim());
                }

                // American knock-in likewise uses "1"; any other type passes the soft tenor value
                // as the knock-in frequency.
                if (KIType.ToUpper() == "AMERICAN")
                {
                    initKIFreq = "1";
                }
                else
                {
                    initKIFreq = dSoftTenor.ToString();
                }

                // The knock-on frequency always comes from the coupon frequency, whatever the
                // knock-out type.
                initKNFreq = oDBFunctions.GetTenorFromFrequency(CouponFreqInMonths.Trim());

                // The hard tenor, taken from the guaranteed duration, goes only into the init
                // expression. The simulator calls below receive the soft tenor.
                sInitString = oDBFunctions.GenerateInitForELI_DD(StrikePerc, HighCoupon, LowCoupon, ENV_Strikes, KIBarrierPerc, KOBarrierPerc,
                    initKNFreq, initKIFreq, initCouponFreq, IsKIPresent, sVolatilityString, dHardTenor.ToString());

                sPathString = oDBFunctions.GeneratePathForELI_DD();
                sPayoffString = oDBFunctions.GeneratePayoffForELI_DD();

                // Each generated expression is rewritten by the parser, and only the rewritten
                // text reaches the simulator. The init text must therefore still contain the
                // StrikePerc and HighCouponpercPA assignments that the back-solve regexes replace.
                sInitString = oParser.Get_GMC_CS(sInitString);
                sPathString = oParser.Get_GMC_CS(sPathString);
                sPayoffString = oParser.Get_GMC_CS(sPayoffString);

                // Matching ignores case and surrounding spaces. Any value other than PRICE, COUPON
                // or CONVERSION_STRIKE leaves the result empty, and an empty string is returned.
                switch (SolveFor.ToUpper().Trim())
                {

                    case "PRICE":
                        sFinalResult = GetELIPremium(sInitString, sPathString, sPayoffString, sResult, sCorrelationString, sVolatilityString, sDivYieldString, dSoftTenor.ToString(), iBasketSize.ToString());
                        // The premium result can hold several ';'-separated fields; only the first
                        // is returned.
                        sFinalResult = sFinalResult.Split(';')[0];
                        break;

                    case "COUPON":
                    case "CONVERSION_STRIKE":
                        // The back-solve receives the basket size as an int, and the inter-bank
                        // price (or "99") as the premium to hit.
                        sFinalResult = GetELIBacksolve(sInitString, sPathString, sPayoffString, sResult, sCorrelationString, sVolatilityString, sDivYieldString, dSoftTenor.ToString(), iBasketSize, SolveFor, tnrMod);
                        break;

                }

                return sFinalResult;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                // Both shared fields are cleared after every call, whether it returned or threw.
                oParser = null;
                oDBFunctions = null;
            }
        }

        #region "SOLVER FUNCTIONS"

        /// <summary>
        /// Runs one 20,000-path simulation with the given expressions and returns its raw text,
        /// trimmed, with any trailing ';' removed.
        /// </summary>
        private string GetELIPremium(string initExpression, string pathExpression, string payoffExpression,
            string correlationString, string riskFreeRateString, string spotList, string volatility, string hardTenor, string basketSize)
        {
            string sResult = String.Empty;

            try
            {
                // The simulator instance logs into the directory of the ServiceLogPath setting
                // from the LOG section of the INI file, and is released in finally.
                oGMCDLL = new MonteCarloThreadingClass(Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), "NO_USER");
                // The riskFreeRateString argument fills two simulator slots. The literal "1"
                // arguments are passed unchanged on every call.
                sResult = (oGMCDLL.getPremiumOnly("1", spotList, "1", riskFreeRateString, riskFreeRateString, volatility, hardTenor,
                    basketSize, correlationString, "20000", initExpression, pathExpression, payoffExpression)).Trim().TrimEnd(';');
                return sResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oGMCDLL = null;
            }
        }

        /// <summary>
        /// Bisects a single init input, either the conversion strike or the high coupon, until the
        /// 10,000-path premium at the midpoint lies within 0.004 of targetPremium, or the iteration
        /// cap is reached. It returns the final midpoint as a string.
        /// </summary>
        private string GetELIBacksolve(string initExpression, string pathExpression, string payoffExpression, string correlationString,
             string riskFreeRateString, string spotList, string volatility, string hardTenor, int basketSize, string solveFor, string targetPremium)
        {
            double sUpperPremium = 0;
            double sLowerPremium = 0;
            double sRange = 0;
            double sMidPremium = 0;
            // Convergence tolerance on the premium, in the same units as targetPremium.
            double dAccuracyPoint = 0.004;
            string sbasketSize;
            string tmpInit = string.Empty;
            string tmpInitUp = string.Empty;
            string tmpInitDown = string.Empty;
            int index = 0;
            string sResult = String.Empty;

            try
            {
                sbasketSize = (basketSize).ToString();
                oGMCDLL = new MonteCarloThreadingClass(Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), "NO_USER");

                // Starting bracket: strike searches run between 50 and 100; coupon searches, and
                // any other solveFor, run between 10 and 80.
                if (solveFor.ToUpper() == "CONVERSION_STRIKE")
                {
                    sUpperPremium = 100;
                    sLowerPremium = 50;
                }
                else
                {
                    sUpperPremium = 80;
                    sLowerPremium = 10;
                }

                // The first trial value is the bracket midpoint: (100+50)/2 = 75 for strike, or
                // (80+10)/2 = 45 for coupon.
                sRange = (sUpperPremium + sLowerPremium) * 0.5;

                // For a positive target above 0.004, the loop stops only once the midpoint premium
                // lies strictly between target−0.004 and target+0.004. Because index is checked
                // before it is incremented, the body runs at most 11 times. sMidPremium starts at
                // 0, so a target of 99 always enters the loop.
                while ((Math.Abs(Convert.ToDouble(targetPremium) - dAccuracyPoint) >= sMidPremium ||
                     Math.Abs(Convert.ToDouble(targetPremium) + dAccuracyPoint) <= sMidPremium) && (index <= 10))
                {
                    index++;
                    switch (solveFor.ToUpper())
                    {
                        case "CONVERSION_STRIKE":
                            // The regex replaces the "StrikePerc =" assignment and the digits
                            // right after it with the trial value. The rest of the init text is
                            // left unchanged.
                            tmpInit = System.Text.RegularExpressions.Regex.Replace(initExpression, @"StrikePerc = *[0-9]*", "StrikePerc = " + sUpperPremium.ToString());
                            Convert.ToDouble((oGMCDLL.getPremiumOnly("1", spotList, "1", riskFreeRateString, riskFreeRateString, volatility, hardTenor,
                                basketSize.ToString(), correlationString, "10000", tmpInit, pathExpression, payoffExpression)));
                            tmpInitDown = System.Text.RegularExpressions.Regex.Replace(initExpression, @"StrikePerc = *[0-9]*", "StrikePerc = " + sLowerPremium.ToString());
                            Convert.ToDouble((oGMCDLL.getPremiumOnly("1", spotList, "1", riskFreeRateString, riskFreeRateString, volatility, hardTenor,
                                basketSize.ToString(), correlationString, "10000", tmpInitDown, pathExpression, payoffExpression)));
                            tmpInitUp = System.Text.RegularExpressions.Regex.Replace(initExpression, @"StrikePerc = *[0-9]*", "StrikePerc = " + sRange.ToString());
                            sMidPremium = Convert.ToDouble((oGMCDLL.getPremiumOnly("1", spotList, "1", riskFreeRateString, riskFreeRateString, volatility, hardTenor,
                                basketSize.ToString(), correlationString, "10000", tmpInitUp, pathExpression, payoffExpression)));
                            //To check convergence towards UpperPremium
                            if (sMidPremium > Convert.ToDouble(targetPremium))
                            {
                                sLowerPremium = sRange;
                            }
                            else
                            {
                                sUpperPremium = sRange;
                            }
                            break;

                        case "COUPON":
                            // The same three-run pattern, but the regex rewrites the
                            // HighCouponpercPA assignment instead.
                            tmpInit = System.Text.RegularExpressions.Regex.Replace(initExpression, @"HighCouponpercPA = *[0-9]*", "HighCouponpercPA = " + sUpperPremium.ToString());
                            Convert.ToDouble(oGMCDLL.getPremiumOnly("1", spotList, "1", riskFreeRateString, riskFreeRateString, volatility, hardTenor,
                                basketSize.ToString(), correlationString, "10000", tmpInit, pathExpression, payoffExpression));
                            tmpInitDown = System.Text.RegularExpressions.Regex.Replace(initExpression, @"HighCouponpercPA = *[0-9]*", "HighCouponpercPA = " + sLowerPremium.ToString());
                            Convert.ToDouble(oGMCDLL.getPremiumOnly("1", spotList, "1", riskFreeRateString, riskFreeRateString, volatility, hardTenor,
                                basketSize.ToString(), correlationString, "10000", tmpInitDown, pathExpression, payoffExpression));
                            tmpInitUp = System.Text.RegularExpressions.Regex.Replace(initExpression, @"HighCouponpercPA = *[0-9]*", "HighCouponpercPA = " + sRange.ToString());
                            sMidPremium = Convert.ToDouble(oGMCDLL.getPremiumOnly("1", spotList, "1", riskFreeRateString, riskFreeRateString, volatility, hardTenor,
                                basketSize.ToString(), correlationString, "10000", tmpInitUp, pathExpression, payoffExpression));
                            //To check convergence towards UpperPremium
                            if (sMidPremium > Convert.ToDouble(targetPremium))
                            {
                                sUpperPremium = sRange;
                            }
                            else
                            {
                                sLowerPremium = sRange;
                            }
                            break;

                        // For an unrecognised solveFor, the bounds never change, so the loop
                        // repeats until the cap and returns the first midpoint.
                        default:

                            break;
                    }

                    // The midpoint is recomputed after the bounds move. After the loop, this last
                    // midpoint, not the last value tested, is what gets returned.
                    sRange = (sUpperPremium + sLowerPremium) * 0.5;
                }
                sResult = sRange.ToString();
                return sResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oGMCDLL = null;
            }
        }

        #endregion
    }

    public partial class PremiumCalculations
    {
        /// <summary>
        /// Returns "price,strike,other" as three comma-separated slots, with only the slot matching
        /// solveFor filled. For example, STRIKE giving 92.5 returns "0, 92.5 ,0".
        /// </summary>
        public string BackSolve(string initExpression, string pathExpression, string payoffExpression,
             string correlationString, string riskFreeRateString, string divYield, string spotList, string volatility, string hardTenor,
             string basketSize, string solveFor, string targetPremium, string Numsims, string varName, string flatVolYN, string assetList,
             string solveForRoot, string maxIterations)
        {
            // This local simulator instance, logging as "TEST_USER", hides the class field of the
            // same name for the whole method.
            MonteCarloThreadingClass oGMCDLL = new MonteCarloThreadingClass(Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), "TEST_USER");
            try
            {
                string returnresult = "0,0,0";
                // The comparisons are case-sensitive, so "price" or "strike" fall through to the
                // last branch and go into the third slot.
                if (solveFor == "PRICE")
                {
                    returnresult = oGMCDLL.getPremiumOnly("Y", spotList, "1", riskFreeRateString, divYield, volatility, hardTenor,
                                basketSize, correlationString, Numsims, initExpression, pathExpression, payoffExpression) + " ,0 ,0";

                }
                else if (solveFor == "STRIKE")
                {
                    // maxIterations and Numsims must parse as integers; otherwise Convert.ToInt32
                    // throws before the solver runs.
                    returnresult = "0, " + oGMCDLL.SolveforUsingNewtonRaphson(initExpression, pathExpression, payoffExpression,
                        correlationString, riskFreeRateString, divYield, spotList, volatility, hardTenor, basketSize, solveFor, targetPremium, varName, flatVolYN, assetList, solveForRoot, Convert.ToInt32(maxIterations), Convert.ToInt32(Numsims)) + " ,0";
                }
                else
                {
                    returnresult = "0, 0, " + oGMCDLL.SolveforUsingNewtonRaphson(initExpression, pathExpression, payoffExpression,
                        correlationString, riskFreeRateString, divYield, spotList, volatility, hardTenor, basketSize, solveFor, targetPremium, varName, flatVolYN, assetList, solveForRoot, Convert.ToInt32(maxIterations), Convert.ToInt32(Numsims));
                }
                return returnresult;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oGMCDLL = null;
            }
        }

        /// <summary>
        /// Same slot layout as BackSolve. Only a STRIKE target goes to BackSolveUsingNewtonRaphson;
        /// every other non-PRICE target goes to SolveforUsingNewtonRaphson.
        /// </summary>
        public string BackSolveForTarf(string initExpression, string pathExpression, string payoffExpression,
                                   string correlationString, string riskFreeRateString, string divYield, string spotList, string volatility, string hardTenor,
                                   string basketSize, string solveFor, string targetPremium, string Numsims, string varName, string flatVolYN, string assetList,
                                   string solveForRoot, string maxIterations)
        {
            MonteCarloThreadingClass oGMCDLL = new MonteCarloThreadingClass(Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), "TEST_USER");
            try
            {
                string returnresult = "0,0,0";
                if (solveFor == "PRICE")
                {
                    returnresult = oGMCDLL.getPremiumOnly("Y", spotList, "1", riskFreeRateString, divYield, volatility, hardTenor,
                                basketSize, correlationString, Numsims, initExpression, pathExpression, payoffExpression) + " ,0 ,0";

                }
                else if (solveFor == "STRIKE")
                {
                    returnresult = "0, " + oGMCDLL.BackSolveUsingNewtonRaphson(initExpression, pathExpression, payoffExpression,
                        correlationString, riskFreeRateString, divYield, spotList, volatility, hardTenor, basketSize, solveFor, targetPremium, varName, flatVolYN, assetList, solveForRoot, Convert.ToInt32(maxIterations), Convert.ToInt32(Numsims)) + " ,0";
                }
                else
                {
                    returnresult = "0, 0, " + oGMCDLL.SolveforUsingNewtonRaphson(initExpression, pathExpression, payoffExpression,
                        correlationString, riskFreeRateString, divYield, spotList, volatility, hardTenor, basketSize, solveFor, targetPremium, varName, flatVolYN, assetList, solveForRoot, Convert.ToInt32(maxIterations), Convert.ToInt32(Numsims));
                }
                return returnresult;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oGMCDLL = null;
            }
        }

        /// <summary>
        /// Same three-slot layout as BackSolve, but strike-like targets are matched ignoring case
        /// and all go into the second slot.
        /// </summary>
        public string BackSolveForPivot(string initExpression, string pathExpression, string payoffExpression,
                                   string correlationString, string riskFreeRateString, string divYield, string spotList, string volatility, string hardTenor,
                                   string basketSize, string solveFor, string targetPremium, string Numsims, string varName, string flatVolYN, string assetList,
                                   string solveForRoot, string maxIterations)
        {
            MonteCarloThreadingClass oGMCDLL = new MonteCarloThreadingClass(Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), "TEST_USER");
            try
            {
                String result;
                result = "0,0,0";
                // PRICE is still matched case-sensitively here, so "price" goes to the final
                // branch rather than the premium run.
                if (solveFor == "PRICE")
                {
                    result = oGMCDLL.getPremiumOnly("Y", spotList, "1", riskFreeRateString, divYield, volatility, hardTenor,
                                basketSize, correlationString, Numsims, initExpression, pathExpression, payoffExpression) + " ,0 ,0";

                }
                else if (solveFor.ToUpper() == "STRIKE" || solveFor.ToUpper() == "UPPERSTRIKE" || solveFor.ToUpper() == "LOWERSTRIKE" || solveFor.ToUpper() == "PIVOT")
                {
                    result = "0, " + oGMCDLL.BackSolveUsingNewtonRaphson(initExpression, pathExpression, payoffExpression,
                        correlationString, riskFreeRateString, divYield, spotList, volatility, hardTenor, basketSize, solveFor, targetPremium, varName, flatVolYN, assetList,
                        solveForRoot, Convert.ToInt32(maxIterations), Convert.ToInt32(Numsims)) + " ,0";
                }
                else
                {
                    result = "0, 0, " + oGMCDLL.SolveforUsingNewtonRaphson(initExpression, pathExpression, payoffExpression,
                        correlationString, riskFreeRateString, divYield, spotList, volatility, hardTenor, basketSize, solveFor, targetPremium, varName, flatVolYN, assetList,
                        solveForRoot, Convert.ToInt32(maxIterations), Convert.ToInt32(Numsims));
                }
                return result;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oGMCDLL = null;
            }
        }

        #region "SOLVE FOR DUPIRE"


        /// <summary>
        /// Builds one local-volatility grid per underlying from database data, then prices or
        /// solves on it. The three-slot result matches BackSolve. Early exits return "0,0,0" when
        /// the asset list or maturities are empty, or when solveFor is empty.
        /// </summary>
        public string BackSolveDupire(string initExpression, string pathExpression, string payoffExpression,
             string correlationString, string riskFreeRateString, string divYieldString, string spotList,  string hardTenor,
             string basketSize, string solveFor, string targetPremium, string Numsims, string varName, string assetList,
             string solveForRoot, string maxIterations)
        {
            MonteCarloThreadingClass oGMCDLL = new MonteCarloThreadingClass(Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), "TEST_USER");
            // Grid layout is [asset, row, column]. Row 0 holds the strike pillars, and each later
            // row holds one data row from that asset's vol table.
            double[,,] volSurfMatrix;
            string[] assetListArray = null;
            int basketSizeInt = 0;
            string returnResult = string.Empty;
            string volatilityMaturities = string.Empty;
            DataTable[] volsurfDataArray;
            DataTable volsurfMaturities = null;

            // Both counts are parsed before the try block, so bad input throws before anything is
            // logged.
            int iMaxIterations = Convert.ToInt32(maxIterations);
            int iNumsims = Convert.ToInt32(Numsims);
            try
            {
                this.oGMCDLL  = new MonteCarloThreadingClass(oConfigs.GetLogFilePath(Convert.ToInt32("4")), "4");
                objLog.LogDebugMessage("Fetching Database Vol Pillars");
                DataTable dt = oDBFunctions.GetVolPillarsFromCommonData();
                objLog.LogDebugMessage("Fetching strikePoints Vol Pillars");
                // colCnt is the number of pillar rows read from common data, and that number sets
                // the strike count along the grid's column axis.
                int colCnt = dt.Rows.Count;

                ArrayList strikePoints = new ArrayList();
                // A leading 0.0 fills column 0 of the header row, so with 12 pillars the strike
                // array has 13 entries.
                strikePoints.Add(0.0);
                for (int strikePointsCount = 0; strikePointsCount < colCnt; strikePointsCount++)
                {
                    strikePoints.Add(Convert.ToDouble(dt.Rows[strikePointsCount]["Data_Value"]));
                    objLog.LogDebugMessage(dt.Rows[strikePointsCount]["Data_Value"].ToString());
                }
                // OfType<double> keeps only boxed doubles, and every entry added above is one.
                double[] strikePointArray = strikePoints.OfType<double>().ToArray();
                objLog.LogDebugMessage("BacksolveDupireCalled");
                oDBFunctions = new DatabaseFunctions();
                // Split and basket-size parsing happen before the empty-asset check. A non-numeric
                // basketSize therefore throws even when the asset list is empty.
                assetListArray = assetList.Split(',');
                basketSizeInt = Convert.ToInt32(basketSize);
                volsurfDataArray = new DataTable[basketSizeInt];

                if (assetList == string.Empty)
                {
                    objLog.LogDebugMessage("NO asset list found");
                    return "0,0,0";
                }
                volsurfMaturities = oDBFunctions.GetMaturities_ForDupire(assetList, hardTenor.ToString());
                foreach (DataRow row in volsurfMaturities.Rows)
                {
                    // A null MaturityDays value adds only a comma. Trimming afterwards turns a
                    // table with no values into an empty list.
                    volatilityMaturities = volatilityMaturities + row["MaturityDays"]?.ToString() + ",";
                }
                volatilityMaturities = volatilityMaturities.TrimEnd(',');
                if (volatilityMaturities == string.Empty)
                {
                    objLog.LogDebugMessage("NO maturities found for " + assetList);
                    return "0,0,0";
                }

                objLog.LogDebugMessage("Maturities found for Shares " + assetList + " as " + volatilityMaturities);

                if (volsurfMaturities != null)
                {
                    // Sized as basket × (maturities + 1) × (pillars + 1): 5 maturities and 12
                    // pillars give 6 × 13 cells per underlying.
                    volSurfMatrix = new double[basketSizeInt, (volsurfMaturities.Rows.Count) + 1, colCnt + 1];
                }
                else
                {
                    volSurfMatrix = null;
                    objLog.LogDebugMessage("Volsurf Data not found for Shares " + assetList + " and maturities " + volatilityMaturities);
                    return "0,0,0";
                }

                objLog.LogDebugMessage("Volsurf Data fetched for Shares " + assetList + " and maturities " + volatilityMaturities);
                for (int basketCount = 0; basketCount < basketSizeInt; basketCount++)
                {
                    // Assets are paired with vol tables by position, so the list must contain at
                    // least basketSize codes; otherwise indexing the split array throws.
                    volsurfDataArray[basketCount] = oDBFunctions.GetEQVolFromDB_ForDupire12Point(assetListArray[basketCount].Trim(), volatilityMaturities);
                    objLog.LogDebugMessage("For underlying no " + (basketCount + 1).ToString());
                    objLog.LogDebugMessage("Vol Data rows " + volsurfDataArray[basketCount].Rows.Count.ToString());
                    objLog.LogDebugMessage("Vol Data col size " + colCnt.ToString());
                    // Row index 0 is the header, and index r ≥ 1 reads data row r−1. That is
                    // Rows.Count + 1 passes in total.
                    for (int rowCount = 0; rowCount <= volsurfDataArray[basketCount].Rows.Count; rowCount++)
                    {
                        objLog.LogDebugMessage("Rows " + rowCount.ToString());
                        // Column c reads field c of the data row directly, so each vol table needs
                        // at least colCnt + 1 columns, and every value must convert to double.
                        for (int colCount = 0; colCount <= colCnt; colCount++)
                        {
                            objLog.LogDebugMessage("Cols " + colCount.ToString());
                            if (rowCount == 0)
                            {
                                objLog.LogDebugMessage("Strike value " + strikePointArray[colCount].ToString());
                                volSurfMatrix[basketCount, rowCount, colCount] = strikePointArray[colCount];
                            }
                            else
                            {
                                objLog.LogDebugMessage("Strike value " + volsurfDataArray[basketCount].Rows[rowCount - 1][colCount]?.ToString());
                                volSurfMatrix[basketCount, rowCount, colCount] = Convert.ToDouble(volsurfDataArray[basketCount].Rows[rowCount - 1][colCount]);
                            }
                        }
                    }

                }
                // Reset so that any solveFor other than PRICE, COUPON or STRIKE returns the empty
                // three-slot result.
                returnResult = "0,0,0";

                if (solveFor.ToUpper() == string.Empty)
                {
                    objLog.LogDebugMessage("No solve for passed");
                    return "0,0,0";
                }
                objLog.LogDebugMessage("SOLVING FOR " + solveFor.ToUpper());
                if (solveFor.ToUpper() == "PRICE")
                {
                    // The grid's column and row counts are passed as pillars + 1 and the first
                    // asset's data rows + 1. The other assets' tables are assumed to have the same
                    // shape.
                    returnResult = oGMCDLL.getPremiumUsingDupire("Y", spotList, "1", riskFreeRateString, divYieldString, hardTenor,
                                basketSize, correlationString, Numsims, initExpression, pathExpression, payoffExpression, volSurfMatrix, colCnt+1, volsurfDataArray[0].Rows.Count + 1, "EQ");
                    returnResult = returnResult + ",0 ,0";

                }
                else if (solveFor.ToUpper() == "COUPON")
                {
                    // A COUPON result goes into the third slot, and a STRIKE result goes into the
                    // second slot below.
                    returnResult = oGMCDLL.SolveforUsingNewtonRaphsonDupire(initExpression, pathExpression, payoffExpression,
                        correlationString, riskFreeRateString, divYieldString, spotList,hardTenor, basketSize, solveFor, targetPremium, varName, assetList, solveForRoot, iMaxIterations, iNumsims, volSurfMatrix, colCnt + 1, volsurfDataArray[0].Rows.Count + 1);
                    returnResult = "0, 0, " + returnResult;
                }
                else if (solveFor.ToUpper() == "STRIKE")
                {
                    returnResult = oGMCDLL.SolveforUsingNewtonRaphsonDupire(initExpression, pathExpression, payoffExpression,
                        correlationString, riskFreeRateString, divYieldString, spotList, hardTenor, basketSize, solveFor, targetPremium, varName, assetList, solveForRoot, iMaxIterations, iNumsims, volSurfMatrix, colCnt + 1, volsurfDataArray[0].Rows.Count + 1);
                    returnResult = "0, " + returnResult + ",0";
                }
                objLog.LogDebugMessage(returnResult);
                return returnResult;
            }
            catch (Exception Ex)
            {
                // The full exception text is logged before it is rethrown to the caller.
                objLog.LogErrorMessage(Ex.ToString());
                throw Ex;
            }
            finally
            {
                oGMCDLL = null;
            }
        }

        /// <summary>
        /// BackSolveDupire on the caller's surface (externalData, rows x cols) in place of the stored one; the same
        /// three slots: price, strike, any other solved quantity.
        /// </summary>
        public string BackSolveDupireUsingExternalData(string initExpression, string pathExpression, string payoffExpression, string correlationString,
                      string riskFreeRateString, string divYieldString, string spotList, string hardTenor, string basketSize, string solveFor,
                      string targetPremium, string Numsims, string varName, string assetList, string solveForRoot, string maxIterations,
                      string externalData, string rows, string cols)
        {
            // There is no try block or cleanup here. Exceptions from parsing rows, cols,
            // maxIterations or Numsims, or from the simulator, reach the caller unlogged.
            MonteCarloThreadingClass oGMCDLL = new MonteCarloThreadingClass(Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), "TEST_USER");
            if (solveFor.ToUpper() == "PRICE")
            {
                // externalData is passed to the simulator as given, with cols given before rows,
                // matching the Dupire call order above.
                return oGMCDLL.getPremiumUsingDupireExternalData("Y", spotList, "1", riskFreeRateString, divYieldString, hardTenor, basketSize, correlationString, Numsims,
                    initExpression, pathExpression, payoffExpression, externalData, Convert.ToInt32(cols), Convert.ToInt32(rows)) + ",0 ,0";
            }
            string root = oGMCDLL.SolveforUsingNewtonRaphsonDupireExternalData(initExpression, pathExpression, payoffExpression, correlationString, riskFreeRateString, divYieldString,
                spotList, hardTenor, basketSize, solveFor, targetPremium, varName, assetList, solveForRoot, Convert.ToInt32(maxIterations), Convert.ToInt32(Numsims), externalData, Convert.ToInt32(cols), Convert.ToInt32(rows));
            // Only STRIKE, matched case-insensitively, goes into the second slot. Every other
            // solved target, for example COUPON, goes into the third.
            return solveFor.ToUpper() == "STRIKE" ? "0, " + root + ",0" : "0, 0, " + root;
        }

        #endregion
    }
}
