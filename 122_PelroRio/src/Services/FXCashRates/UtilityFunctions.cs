/*
 * Works out and passes along FX forward rate data for one deal leg. It interpolates a y value for
 * a target x over pillar arrays, with three behaviours past the last pillar. It fills a shared
 * ForwardRateVariableSet from the request, the leg dates and the pair setup, and copies per-leg
 * USD-pair results into it. It then builds a leg response, choosing bid or ask by deal direction
 * and rounding as the entity config says. The variable set is the shared state: AssignInputData
 * and AssignPairData write into it and AssignOutputData reads from it. Errors travel as exceptions
 * whose message is "text;code", and GenerateResponseDetails splits that message back into a
 * response.
 */
using PelroRio.DataContracts.FXCashRates;
using System;
using System.Collections.Generic;

using PelroRio.SVCLib.Core.LSS;
using PelroRio.Services.WSCallback;
using PelroRio.DataContracts.FXCash;
using PelroRio.NDLib.Core.Com;


namespace PelroRio.Services.FXCashRates
{
    /// <summary>
    /// Holds no state apart from the logger; every method works on the objects passed in, through
    /// ref parameters or returned DTOs.
    /// </summary>
    public class UtilityFunctions
    {
        /// <summary>
        /// Used only by AssignInputData, for begin and end markers and debug dumps of the derived
        /// fields.
        /// </summary>
        private Logger oLogger;

        /// <summary>
        /// Only stores the logger, so a new instance is ready for any method at once.
        /// </summary>
        public UtilityFunctions(Logger oLogger)
        {
            this.oLogger = oLogger;
        }

        /// <summary>
        /// Expects x in ascending order and returns the y value at tgtValue, with the bracketing
        /// pillars passed back by ref. Returns -1 when the counts differ or both arrays have fewer
        /// than two points. At or before the first pillar it uses the slope of the first two
        /// pillars. At or past the last pillar FEBConfig decides: "EXTRAPOLATE" uses the last
        /// segment, "BLOCK" throws and "FLAT" returns the last y. When returnPillarValues is false,
        /// only the Y outputs are written and the X refs keep the caller's values.
        /// </summary>
        public double LinearInterpolation(double[] x, double[] y, int xCount, int yCount, double tgtValue, bool returnPillarValues, ref double upperPillarX, ref double lowerPillarX, ref double upperPillarY, ref double lowerPillarY, string FEBConfig)
        {
            double interpolatedValue = 0;
            try
            {
                // The pillar pair used by the slope formula; each branch below sets all four
                // before the formula can run.
                double x1 = 0, y1 = 0, x2 = 0, y2 = 0;
                int i = 0, k = 0;
                // Checked before any indexing, so mismatched counts give -1 rather than an
                // exception.
                if (xCount != yCount || (x.Length < 2 && y.Length < 2))
                    return -1;
                // Targets at or before the first pillar reuse the first segment, so they are
                // extrapolated backwards. Example: x={30,60,90}, y={10,20,40}, tgt=15 gives
                // 10+(10/30)*(15-30)=5, and tgt=30 gives exactly 10.
                if (tgtValue <= x[0])
                {
                    x1 = x[0];
                    y1 = y[0];
                    x2 = x[1];
                    y2 = y[1];
                }
                else if (tgtValue >= x[xCount - 1])
                {
                    // Compared case-sensitively, so only these exact upper-case strings select a
                    // behaviour.
                    switch (FEBConfig)
                    {
                        case "EXTRAPOLATE":
                            {
                                // Extrapolates with the slope of the last segment. With the arrays
                                // above and tgt=120, x1=60, y1=20, x2=90 and y2=40 give
                                // 20+(20/30)*(120-60)=60.
                                x1 = x[xCount - 2];
                                y1 = y[yCount - 2];
                                x2 = x[xCount - 1];
                                y2 = y[yCount - 1];
                                break;
                            }
                        case "BLOCK":
                            {
                                // Uses the "text;code" message shape that GenerateResponseDetails
                                // splits into message and response code.
                                throw new Exception("Deal Blocked. Tenor for deal exceeds the maximum tenor" + ";" + PelroRioResponseCode.MAX_TENOR_BREACHED);
                            }
                        case "FLAT":
                            {
                                // Both pillars are set to the last point, so the pillar outputs
                                // report a zero-width segment. The slope formula is never applied
                                // here, because it is skipped past the last pillar for "FLAT".
                                x2 = x[xCount - 1];
                                y2 = y[yCount - 1];
                                x1 = x[xCount - 1];
                                y1 = y[yCount - 1];
                                interpolatedValue = y2;
                                break;
                            }
                    }
                }
                else
                {
                    // Counts the pillars that lie strictly below the target. With ascending x, the
                    // count k ends as the index of the first pillar at or above tgt. An exact
                    // match sets k=i, which equals the count already reached, and stops the loop.
                    // This branch only runs for x[0] < tgt < x[last], so k is between 1 and
                    // xCount-1 and both k-1 and k stay in range. Example: tgt=45 over x={30,60,90}
                    // has only 30 below it, so k=1.
                    for (i = 0; i < xCount; i++)
                    {
                        if (tgtValue > x[i])
                        {
                            k++;
                            continue;
                        }

                        else if (tgtValue == x[i])
                        {
                            k = i;
                            break;
                        }
                    }

                    // Lower pillar at k-1 and upper pillar at k. For tgt=45 these are (30,10) and
                    // (60,20), giving 10+(10/30)*15=15. When tgt equals a pillar, x2 equals tgt
                    // and the formula returns y2 exactly.
                    x1 = x[k - 1];
                    y1 = y[k - 1];
                    x2 = x[k];
                    y2 = y[k];
                }
                // The formula is skipped when FEBConfig is "FLAT" only for targets at or past the
                // last pillar.
                if (FEBConfig != "FLAT" || tgtValue < x[xCount - 1])
                {
                    // The value is y1 plus the slope times the distance from x1. Under "FLAT" past
                    // the end, the value set in the switch is kept instead.
                    interpolatedValue = y1 + ((((y2 - y1) / (x2 - x1)) * (tgtValue - x1)));
                }
                // The lower and upper Y refs are written on every path that gets here; the X refs
                // are written only on request. Callers use them to report the segment the value
                // came from.
                if (returnPillarValues)
                {
                    upperPillarX = x2;
                    lowerPillarX = x1;
                    upperPillarY = y2;
                    lowerPillarY = y1;
                }
                else
                {
                    upperPillarY = y2;
                    lowerPillarY = y1;
                }
            }
            catch (Exception ex)
            {
                // Any failure in the body, including index errors from short arrays, becomes this
                // message. It carries the target and the interpolation-failed code after a
                // semicolon.
                throw new Exception("Error in Linear Interopolation for tenor" + " " + tgtValue.ToString() + ";" + PelroRioResponseCode.LINEAR_INTERPOLATION_FAILED);
            }
            return interpolatedValue;
        }

        /// <summary>
        /// Same interpolation without the pillar outputs. At or past the last pillar, the last two
        /// pillars are loaded after the switch whatever FEBConfig holds. So any value other than
        /// "BLOCK" or "FLAT" extrapolates from the last segment.
        /// </summary>
        public double LinearInterpolation(double[] x, double[] y, int xCount, int yCount, double tgtValue, string FEBConfig)
        {
            double interpolatedValue = 0;
            try
            {

                double x1 = 0, y1 = 0, x2 = 0, y2 = 0;
                int i = 0, k = 0;
                // Same -1 guard as the other overload, returned before any array access.
                if (xCount != yCount || (x.Length < 2 && y.Length < 2))
                    return -1;
                if (tgtValue <= x[0])
                {

                    x1 = x[0];
                    y1 = y[0];
                    x2 = x[1];
                    y2 = y[1];
                }
                else if (tgtValue >= x[xCount - 1])
                {
                    switch (FEBConfig)
                    {
                        case "EXTRAPOLATE":
                            {
                                x1 = x[xCount - 2];
                                y1 = y[yCount - 2];
                                x2 = x[xCount - 1];
                                y2 = y[yCount - 1];
                                break;
                            }
                        case "BLOCK":
                            {
                                throw new Exception("Deal Blocked. Tenor for deal exceeds the maximum tenor" + ";" + PelroRioResponseCode.MAX_TENOR_BREACHED);

                            }
                        case "FLAT":
                            {
                                // The last y is the result. The pillar assignments below do not
                                // change it, because the formula is skipped for "FLAT" in this
                                // range.
                                interpolatedValue = y[yCount - 1];
                                break;
                            }
                    }
                    // Runs after each case that does not throw, so the pillars are the last
                    // segment here.
                    x1 = x[xCount - 2];
                    y1 = y[yCount - 2];
                    x2 = x[xCount - 1];
                    y2 = y[yCount - 1];


                }
                else
                {
                    //interpolation code
                    for (i = 0; i < xCount; i++)
                    {
                        // Same count-below search as the other overload; for ascending x, k ends
                        // at the first pillar not below tgt and is at least 1 here.
                        if (tgtValue > x[i])
                        {
                            k++;
                            continue;
                        }

                        else if (tgtValue == x[i])
                        {
                            k = i;
                            break;
                        }
                    }

                    x1 = x[k - 1];
                    y1 = y[k - 1];
                    x2 = x[k];
                    y2 = y[k];
                }
                // Skipped only for "FLAT" at or past the last pillar, where interpolatedValue
                // already holds y[last]. At exactly the last pillar, the other configs get y[last]
                // from the formula anyway.
                if (FEBConfig != "FLAT" || tgtValue < x[xCount - 1])
                {
                    interpolatedValue = y1 + ((((y2 - y1) / (x2 - x1)) * (tgtValue - x1)));
                }
            }


            catch (Exception ex)
            {
                // Same "text;code" wrapping as the other overload, with the target in the text.
                throw new Exception("Error in Linear Interopolation for tenor" + " " + tgtValue.ToString() + ";" + PelroRioResponseCode.LINEAR_INTERPOLATION_FAILED);
            }
            return interpolatedValue;
        }

        /// <summary>
        /// Fills the shared variable set for one leg from the request, the leg dates and the pair
        /// details. For pairs without USD in their name, it also fills the left and right USD legs.
        /// The set is passed by ref, and fields not assigned here keep their values.
        /// </summary>
        public void AssignInputData(FXRatesRequestDTO objFXRatesRequest,
                                            FXRatesLegWiseRequest objFXRatesLegWiseRequest, Dictionary<string, string> dictErrorCodeMapping,
                                            ref ForwardRateVariableSet objForwardVariableSet)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The pair details supply decimal places, the two currency sides, point shift, the
                // bid and ask calculation methods and the names of the USD leg pairs.
                PairInfo objPairInformation = MarketPairFunctions.GetCurrencyPairDetails(objFXRatesRequest.CurrencyPair);
                double tenorDays;
                // Tenor in whole calendar days from spot to value; .Date drops any time part.
                // Example: spot on day 2 and value on day 32 gives 30.
                tenorDays = (Convert.ToDateTime(objFXRatesLegWiseRequest.PairDates.PairDateInfo.ValueDate).Date - Convert.ToDateTime(objFXRatesLegWiseRequest.PairDates.PairDateInfo.SpotDate).Date).TotalDays;

                // Days from trade date to value date. Unlike tenorDays this keeps the time parts,
                // so it can be fractional, and .Value throws if either date is null.
                objForwardVariableSet.ValueDays = (objFXRatesLegWiseRequest.PairDates.PairDateInfo.ValueDate - objFXRatesLegWiseRequest.PairDates.TradeDate).Value.TotalDays;
                objForwardVariableSet.Ccypair = objFXRatesRequest.CurrencyPair;
                objForwardVariableSet.SoftTenor = objFXRatesLegWiseRequest.TenorCode;
                objForwardVariableSet.Tenordays = tenorDays;
                objForwardVariableSet.BankDealDirection = objFXRatesRequest.BankDealDirection;
                objForwardVariableSet.EntityID = objFXRatesRequest.EntityID;
                objForwardVariableSet.RateSource = objFXRatesRequest.RateSource;
                // These decimal places later drive the spot and forward rounding of the main pair
                // in AssignOutputData.
                objForwardVariableSet.DecimalPlaceRates = objPairInformation.RateDecimalPlaces;
                objForwardVariableSet.LeftCcy = objPairInformation.Asset1;
                objForwardVariableSet.RightCcy = objPairInformation.Asset2;
                objForwardVariableSet.PointShift = objPairInformation.PointShift;
                // Stored so later steps can map error names to codes; this method does not read
                // it.
                objForwardVariableSet.dictResponseCodeMapping = dictErrorCodeMapping;
                objForwardVariableSet.ProductCode = objFXRatesRequest.ProductCode;
                // The two calculation methods later decide which side of each USD leg
                // AssignOutputData reports.
                objForwardVariableSet.BidCalculationMethod = objPairInformation.Bid_Calculation_Method;
                objForwardVariableSet.AskCalculationMethod = objPairInformation.Ask_Calculation_Method;
                oLogger.LogDebugMessage("Ccypair: " + objForwardVariableSet.Ccypair + ",Tenordays: " + objForwardVariableSet.Tenordays.ToString() + ",BankDealDirection: " + objForwardVariableSet.BankDealDirection + ",RateSource: " + objForwardVariableSet.RateSource + ",PointShift: " + objForwardVariableSet.PointShift.ToString());

                // A case-insensitive substring test. Any pair whose name contains "USD" is treated
                // as direct, and the USD leg fields are left as they were.
                if (!objFXRatesRequest.CurrencyPair.ToUpper().Contains("USD"))
                {
                    // The USD leg pair details are looked up by the leg pair names set on the
                    // cross pair.
                    PairInfo objLUSDPairInformation = MarketPairFunctions.GetCurrencyPairDetails(objPairInformation.Left_USD_Pair);
                    PairInfo objRUSDPairInformation = MarketPairFunctions.GetCurrencyPairDetails(objPairInformation.Right_USD_Pair);
                    // Each USD leg's tenor runs from that leg's own spot date to the deal's value
                    // date, so legs with different spot dates get different day counts. Example:
                    // value on day 32 and left spot on day 1 gives 31.
                    double tenordaysleft = (objFXRatesLegWiseRequest.PairDates.PairDateInfo.ValueDate - objFXRatesLegWiseRequest.PairDates.LHSPairDateInfo.SpotDate).Value.TotalDays;
                    double tenordaysright = (objFXRatesLegWiseRequest.PairDates.PairDateInfo.ValueDate - objFXRatesLegWiseRequest.PairDates.RHSPairDateInfo.SpotDate).Value.TotalDays;
                    // The gap between the cross pair's spot date and the leg's spot date. It is
                    // zero when they share a spot date and negative when the leg's spot is later.
                    objForwardVariableSet.LUSDSpotTenordays = (objFXRatesLegWiseRequest.PairDates.PairDateInfo.SpotDate - objFXRatesLegWiseRequest.PairDates.LHSPairDateInfo.SpotDate).Value.TotalDays;
                    objForwardVariableSet.RUSDSpotTenordays = (objFXRatesLegWiseRequest.PairDates.PairDateInfo.SpotDate - objFXRatesLegWiseRequest.PairDates.RHSPairDateInfo.SpotDate).Value.TotalDays;
                    // Inside this branch the pair name holds no USD, so the configured left USD
                    // pair is the value stored.
                    objForwardVariableSet.LUSDCcypair = objFXRatesRequest.CurrencyPair.ToUpper().Contains("USD") ? " " : objPairInformation.Left_USD_Pair;
                    objForwardVariableSet.LUSDtenordays = tenordaysleft;
                    objForwardVariableSet.LUSDDecimalPlaceRates = objLUSDPairInformation.RateDecimalPlaces;
                    objForwardVariableSet.LUSDLeftCcy = objLUSDPairInformation.Asset1;
                    objForwardVariableSet.LUSDRightCcy = objLUSDPairInformation.Asset2;
                    objForwardVariableSet.LUSDPointShift = objLUSDPairInformation.PointShift;
                    objForwardVariableSet.RUSDCcypair = objFXRatesRequest.CurrencyPair.ToUpper().Contains("USD") ? " " : objPairInformation.Right_USD_Pair;
                    objForwardVariableSet.RUSDtenordays = tenordaysright;
                    objForwardVariableSet.RUSDDecimalPlaceRates = objRUSDPairInformation.RateDecimalPlaces;
                    objForwardVariableSet.RUSDLeftCcy = objRUSDPairInformation.Asset1;
                    objForwardVariableSet.RUSDRightCcy = objRUSDPairInformation.Asset2;
                    objForwardVariableSet.RUSDPointShift = objRUSDPairInformation.PointShift;
                    oLogger.LogDebugMessage("LUSDCcypair: " + objForwardVariableSet.LUSDCcypair + ",LUSDtenordays: " + objForwardVariableSet.LUSDtenordays.ToString() + ",LUSDSpotTenordays: " + objForwardVariableSet.LUSDSpotTenordays.ToString() + ",LUSDPointShift: " + objForwardVariableSet.LUSDPointShift.ToString());

                    oLogger.LogDebugMessage("RUSDCcypair: " + objForwardVariableSet.RUSDCcypair + ",RUSDtenordays: " + objForwardVariableSet.RUSDtenordays.ToString() + ",RUSDSpotTenordays: " + objForwardVariableSet.RUSDSpotTenordays.ToString() + ",RUSDPointShift: " + objForwardVariableSet.RUSDPointShift.ToString());
                }
            }
            catch (Exception Ex)
            {
                // The same exception object goes back to the caller, so a "text;code" message from
                // a lookup keeps its shape. The finally block still logs the method end.
                throw Ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
                // Clears only this method's copy of the reference. The parameter is not ref, so
                // the caller's request object is not affected.
                objFXRatesLegWiseRequest = null;
            }
        }

        /// <summary>
        /// Builds the leg response from a filled variable set. It computes mid rates for the pair
        /// and both USD legs, copies pillar day counts, spot factors and ON/TN days, then sets
        /// direction-based rates and swap points, then the rounded spot and forward rates. The
        /// three FXPairRatesDTO objects are created here before anything writes into them.
        /// </summary>
        public FXRatesLegWiseResponseDTO AssignOutputData(ForwardRateVariableSet objForwardVariableSet, ref FXRatesResponseDTO objFXRatesResponse)
        {
            FXRatesLegWiseResponseDTO objFXRatesLegWiseResponse;
            try
            {
                objFXRatesLegWiseResponse = new FXRatesLegWiseResponseDTO();
                objFXRatesLegWiseResponse.CurrencyPairRates = new FXPairRatesDTO();
                objFXRatesLegWiseResponse.LeftCurrencyPairRates = new FXPairRatesDTO();
                objFXRatesLegWiseResponse.RightCurrencyPairRates = new FXPairRatesDTO();
                // Entity config flags: a value starting with Y, in any case, switches rounding
                // from Math.Round to Core_Number.RoundDown at each pair's decimal places. The spot
                // flag and the forward flag are read separately.
                int roundSpotRateForUpDown = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("RoundSpotRateUpDown", objForwardVariableSet.EntityID).ToString().ToUpper().StartsWith("Y") ? 1 : 0;
                bool roundForwardOutput = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("RoundForwardRateUpDown", objForwardVariableSet.EntityID).ToString().ToUpper().StartsWith("Y");
                objFXRatesLegWiseResponse.CurrencyPairRates.CurrencyPair = objForwardVariableSet.Ccypair;
                objFXRatesLegWiseResponse.LeftCurrencyPairRates.CurrencyPair = objForwardVariableSet.LUSDCcypair;
                objFXRatesLegWiseResponse.RightCurrencyPairRates.CurrencyPair = objForwardVariableSet.RUSDCcypair;

                // Mid is the plain average of bid and ask, taken in double before the decimal
                // conversion. Example: bid 1.1000 and ask 1.1004 give 1.1002. Convert.ToDecimal
                // throws OverflowException for NaN or infinite values.
                objFXRatesLegWiseResponse.CurrencyPairRates.MidForwardRate = Convert.ToDecimal((objForwardVariableSet.ForwardRateBid + objForwardVariableSet.ForwardRateAsk) / 2);
                objFXRatesLegWiseResponse.LeftCurrencyPairRates.MidForwardRate = Convert.ToDecimal((objForwardVariableSet.LUSDForwardRateBid + objForwardVariableSet.LUSDForwardRateAsk) / 2);
                objFXRatesLegWiseResponse.RightCurrencyPairRates.MidForwardRate = Convert.ToDecimal((objForwardVariableSet.RUSDForwardRateBid + objForwardVariableSet.RUSDForwardRateAsk) / 2);

                // The leg values come from the USD-prefixed fields that AssignPairData fills; the
                // pair's own values come from the unprefixed fields.
                objFXRatesLegWiseResponse.LeftCurrencyPairRates.lowerPillarDayCount = Convert.ToDecimal(objForwardVariableSet.LUSDLowerPillarDayCount);
                objFXRatesLegWiseResponse.LeftCurrencyPairRates.upperPillarDayCount = Convert.ToDecimal(objForwardVariableSet.LUSDUpperPillarDayCount);
                objFXRatesLegWiseResponse.RightCurrencyPairRates.lowerPillarDayCount = Convert.ToDecimal(objForwardVariableSet.RUSDLowerPillarDayCount);
                objFXRatesLegWiseResponse.RightCurrencyPairRates.upperPillarDayCount = Convert.ToDecimal(objForwardVariableSet.RUSDUpperPillarDayCount);
                objFXRatesLegWiseResponse.CurrencyPairRates.lowerPillarDayCount = Convert.ToDecimal(objForwardVariableSet.LowerPillarDayCount);
                objFXRatesLegWiseResponse.CurrencyPairRates.upperPillarDayCount = Convert.ToDecimal(objForwardVariableSet.UpperPillarDayCount);

                objFXRatesLegWiseResponse.CurrencyPairRates.SpotFactor = Convert.ToInt32(objForwardVariableSet.SpotFactor);
                objFXRatesLegWiseResponse.CurrencyPairRates.ONDays = Convert.ToDecimal(objForwardVariableSet.ONDays);
                objFXRatesLegWiseResponse.CurrencyPairRates.TNDays = Convert.ToDecimal(objForwardVariableSet.TNDays);
                objFXRatesLegWiseResponse.LeftCurrencyPairRates.SpotFactor = Convert.ToInt32(objForwardVariableSet.LUSDSpotFactor);
                objFXRatesLegWiseResponse.LeftCurrencyPairRates.ONDays = Convert.ToDecimal(objForwardVariableSet.LUSDONDays);
                objFXRatesLegWiseResponse.LeftCurrencyPairRates.TNDays = Convert.ToDecimal(objForwardVariableSet.LUSDTNDays);
                objFXRatesLegWiseResponse.RightCurrencyPairRates.SpotFactor = Convert.ToInt32(objForwardVariableSet.RUSDSpotFactor);
                objFXRatesLegWiseResponse.RightCurrencyPairRates.ONDays = Convert.ToDecimal(objForwardVariableSet.RUSDONDays);
                objFXRatesLegWiseResponse.RightCurrencyPairRates.TNDays = Convert.ToDecimal(objForwardVariableSet.RUSDTNDays);
                // Direction is matched case-insensitively. "BUY" takes the bid side of the pair,
                // "SELL" the ask side, and any other value throws the invalid-direction error.
                if (objForwardVariableSet.BankDealDirection.ToUpper().Equals("BUY"))
                {
                    objFXRatesLegWiseResponse.CurrencyPairRates.ForwardRate = Convert.ToDecimal(objForwardVariableSet.ForwardRateBid);
                    objFXRatesLegWiseResponse.CurrencyPairRates.SpotRate = Convert.ToDecimal(objForwardVariableSet.SpotRateBid);
                    // Swap point is derived in decimal as forward minus spot, not read from the
                    // set. Example: forward 1.1050 and spot 1.1000 give 0.0050.
                    objFXRatesLegWiseResponse.CurrencyPairRates.SwapPoint = objFXRatesLegWiseResponse.CurrencyPairRates.ForwardRate - objFXRatesLegWiseResponse.CurrencyPairRates.SpotRate;
                    objFXRatesLegWiseResponse.CurrencyPairRates.lowerPillarSwapPoints = Convert.ToDecimal(objForwardVariableSet.LowerPillarBidSwapPoint);
                    objFXRatesLegWiseResponse.CurrencyPairRates.upperPillarSwapPoints = Convert.ToDecimal(objForwardVariableSet.UpperPillarBidSwapPoint);
                    // On a BUY, the ON and TN swap points come from the ask side, while the
                    // forward, spot and pillar values come from the bid side. The SELL branch
                    // mirrors this.
                    objFXRatesLegWiseResponse.CurrencyPairRates.ONSwapPoint = Convert.ToDecimal(objForwardVariableSet.ONAskSwapPoint);
                    objFXRatesLegWiseResponse.CurrencyPairRates.TNSwapPoint = Convert.ToDecimal(objForwardVariableSet.TNAskSwapPoint);
                    // The pair's bid calculation method picks which side of each USD leg is
                    // reported. "LBMRB" and any unmatched value pass bid for both legs, "LBDRA"
                    // passes left bid with right ask, and "RBDLA" passes left ask with right bid.
                    // Within each leg, the ON/TN values come from the side opposite the forward
                    // and spot.
                    if (objForwardVariableSet.BidCalculationMethod.ToUpper().Equals("LBMRB"))
                    {
                        AssignDataUsed(objForwardVariableSet.LUSDForwardRateBid, objForwardVariableSet.LUSDSpotBid, objForwardVariableSet.LUSDBidSwapPoint, objForwardVariableSet.LUSDLowerPillarBidSwapPoint, objForwardVariableSet.LUSDUpperPillarBidSwapPoint, objForwardVariableSet.LUSDONAskSwapPoint, objForwardVariableSet.LUSDTNAskSwapPoint,
                                        objForwardVariableSet.RUSDForwardRateBid, objForwardVariableSet.RUSDSpotBid, objForwardVariableSet.RUSDBidSwapPoint, objForwardVariableSet.RUSDLowerPillarBidSwapPoint, objForwardVariableSet.RUSDUpperPillarBidSwapPoint, objForwardVariableSet.RUSDONAskSwapPoint, objForwardVariableSet.RUSDTNAskSwapPoint, ref objFXRatesLegWiseResponse);
                    }
                    else if (objForwardVariableSet.BidCalculationMethod.ToUpper().Equals("LBDRA"))
                    {
                        AssignDataUsed(objForwardVariableSet.LUSDForwardRateBid, objForwardVariableSet.LUSDSpotBid, objForwardVariableSet.LUSDBidSwapPoint, objForwardVariableSet.LUSDLowerPillarBidSwapPoint, objForwardVariableSet.LUSDUpperPillarBidSwapPoint, objForwardVariableSet.LUSDONAskSwapPoint, objForwardVariableSet.LUSDTNAskSwapPoint,
                                       objForwardVariableSet.RUSDForwardRateAsk, objForwardVariableSet.RUSDSpotAsk, objForwardVariableSet.RUSDAskSwapPoint, objForwardVariableSet.RUSDLowerPillarAskSwapPoint, objForwardVariableSet.RUSDUpperPillarAskSwapPoint, objForwardVariableSet.RUSDONBidSwapPoint, objForwardVariableSet.RUSDTNBidSwapPoint, ref objFXRatesLegWiseResponse);
                    }
                    else if (objForwardVariableSet.BidCalculationMethod.ToUpper().Equals("RBDLA"))
                    {
                        AssignDataUsed(objForwardVariableSet.LUSDForwardRateAsk, objForwardVariableSet.LUSDSpotAsk, objForwardVariableSet.LUSDAskSwapPoint, objForwardVariableSet.LUSDLowerPillarAskSwapPoint, objForwardVariableSet.LUSDUpperPillarAskSwapPoint, objForwardVariableSet.LUSDONBidSwapPoint, objForwardVariableSet.LUSDTNBidSwapPoint,
                                       objForwardVariableSet.RUSDForwardRateBid, objForwardVariableSet.RUSDSpotBid, objForwardVariableSet.RUSDBidSwapPoint, objForwardVariableSet.RUSDLowerPillarBidSwapPoint, objForwardVariableSet.RUSDUpperPillarBidSwapPoint, objForwardVariableSet.RUSDONAskSwapPoint, objForwardVariableSet.RUSDTNAskSwapPoint, ref objFXRatesLegWiseResponse);
                    }
                    else
                    {
                        AssignDataUsed(objForwardVariableSet.LUSDForwardRateBid, objForwardVariableSet.LUSDSpotBid, objForwardVariableSet.LUSDBidSwapPoint, objForwardVariableSet.LUSDLowerPillarBidSwapPoint, objForwardVariableSet.LUSDUpperPillarBidSwapPoint, objForwardVariableSet.LUSDONAskSwapPoint, objForwardVariableSet.LUSDTNAskSwapPoint,
                                       objForwardVariableSet.RUSDForwardRateBid, objForwardVariableSet.RUSDSpotBid, objForwardVariableSet.RUSDBidSwapPoint, objForwardVariableSet.RUSDLowerPillarBidSwapPoint, objForwardVariableSet.RUSDUpperPillarBidSwapPoint, objForwardVariableSet.RUSDONAskSwapPoint, objForwardVariableSet.RUSDTNAskSwapPoint, ref objFXRatesLegWiseResponse);
                    }

                }
                else if (objForwardVariableSet.BankDealDirection.ToUpper().Equals("SELL"))
                {
                    objFXRatesLegWiseResponse.CurrencyPairRates.ForwardRate = Convert.ToDecimal(objForwardVariableSet.ForwardRateAsk);
                    objFXRatesLegWiseResponse.CurrencyPairRates.SpotRate = Convert.ToDecimal(objForwardVariableSet.SpotRateAsk);
                    objFXRatesLegWiseResponse.CurrencyPairRates.SwapPoint = objFXRatesLegWiseResponse.CurrencyPairRates.ForwardRate - objFXRatesLegWiseResponse.CurrencyPairRates.SpotRate;
                    objFXRatesLegWiseResponse.CurrencyPairRates.lowerPillarSwapPoints = Convert.ToDecimal(objForwardVariableSet.LowerPillarAskSwapPoint);
                    objFXRatesLegWiseResponse.CurrencyPairRates.upperPillarSwapPoints = Convert.ToDecimal(objForwardVariableSet.UpperPillarAskSwapPoint);
                    objFXRatesLegWiseResponse.CurrencyPairRates.ONSwapPoint = Convert.ToDecimal(objForwardVariableSet.ONBidSwapPoint);
                    objFXRatesLegWiseResponse.CurrencyPairRates.TNSwapPoint = Convert.ToDecimal(objForwardVariableSet.TNBidSwapPoint);

                    // The ask choice mirrors the bid one. "LAMRA" and any unmatched value pass ask
                    // for both legs, "LADRB" passes left ask with right bid, and "RADLB" passes
                    // left bid with right ask.
                    if (objForwardVariableSet.AskCalculationMethod.ToUpper().Equals("LAMRA"))
                    {
                        AssignDataUsed(objForwardVariableSet.LUSDForwardRateAsk, objForwardVariableSet.LUSDSpotAsk, objForwardVariableSet.LUSDAskSwapPoint, objForwardVariableSet.LUSDLowerPillarAskSwapPoint, objForwardVariableSet.LUSDUpperPillarAskSwapPoint, objForwardVariableSet.LUSDONBidSwapPoint, objForwardVariableSet.LUSDTNBidSwapPoint,
                                  objForwardVariableSet.RUSDForwardRateAsk, objForwardVariableSet.RUSDSpotAsk, objForwardVariableSet.RUSDAskSwapPoint, objForwardVariableSet.RUSDLowerPillarAskSwapPoint, objForwardVariableSet.RUSDUpperPillarAskSwapPoint, objForwardVariableSet.RUSDONBidSwapPoint, objForwardVariableSet.RUSDTNBidSwapPoint, ref objFXRatesLegWiseResponse);
                    }
                    else if (objForwardVariableSet.AskCalculationMethod.ToUpper().Equals("LADRB"))
                    {
                        AssignDataUsed(objForwardVariableSet.LUSDForwardRateAsk, objForwardVariableSet.LUSDSpotAsk, objForwardVariableSet.LUSDAskSwapPoint, objForwardVariableSet.LUSDLowerPillarAskSwapPoint, objForwardVariableSet.LUSDUpperPillarAskSwapPoint, objForwardVariableSet.LUSDONBidSwapPoint, objForwardVariableSet.LUSDTNBidSwapPoint,
                                    objForwardVariableSet.RUSDForwardRateBid, objForwardVariableSet.RUSDSpotBid, objForwardVariableSet.RUSDBidSwapPoint, objForwardVariableSet.RUSDLowerPillarBidSwapPoint, objForwardVariableSet.RUSDUpperPillarBidSwapPoint, objForwardVariableSet.RUSDONAskSwapPoint, objForwardVariableSet.RUSDTNAskSwapPoint, ref objFXRatesLegWiseResponse);
                    }
                    else if (objForwardVariableSet.AskCalculationMethod.ToUpper().Equals("RADLB"))
                    {
                        AssignDataUsed(objForwardVariableSet.LUSDForwardRateBid, objForwardVariableSet.LUSDSpotBid, objForwardVariableSet.LUSDBidSwapPoint, objForwardVariableSet.LUSDLowerPillarBidSwapPoint, objForwardVariableSet.LUSDUpperPillarBidSwapPoint, objForwardVariableSet.LUSDONAskSwapPoint, objForwardVariableSet.LUSDTNAskSwapPoint,
                                    objForwardVariableSet.RUSDForwardRateAsk, objForwardVariableSet.RUSDSpotAsk, objForwardVariableSet.RUSDAskSwapPoint, objForwardVariableSet.RUSDLowerPillarAskSwapPoint, objForwardVariableSet.RUSDUpperPillarAskSwapPoint, objForwardVariableSet.RUSDONBidSwapPoint, objForwardVariableSet.RUSDTNBidSwapPoint, ref objFXRatesLegWiseResponse);
                    }
                    else
                    {
                        AssignDataUsed(objForwardVariableSet.LUSDForwardRateAsk, objForwardVariableSet.LUSDSpotAsk, objForwardVariableSet.LUSDAskSwapPoint, objForwardVariableSet.LUSDLowerPillarAskSwapPoint, objForwardVariableSet.LUSDUpperPillarAskSwapPoint, objForwardVariableSet.LUSDONBidSwapPoint, objForwardVariableSet.LUSDTNBidSwapPoint,
                                   objForwardVariableSet.RUSDForwardRateAsk, objForwardVariableSet.RUSDSpotAsk, objForwardVariableSet.RUSDAskSwapPoint, objForwardVariableSet.RUSDLowerPillarAskSwapPoint, objForwardVariableSet.RUSDUpperPillarAskSwapPoint, objForwardVariableSet.RUSDONBidSwapPoint, objForwardVariableSet.RUSDTNBidSwapPoint, ref objFXRatesLegWiseResponse);
                    }
                }
                else
                {
                    // Thrown before any rounding, in the "text;code" shape; the catch passes it on
                    // to the caller.
                    throw new Exception("Invalid Deal Direction" + ";" + PelroRioResponseCode.INVALID_DEAL_DIRECTION);
                }
                // Rounding reads the leg SpotRate and ForwardRate values that AssignDataUsed set
                // above, so it must stay after the direction branch. Each pair rounds to its own
                // decimal places.
                if (roundSpotRateForUpDown != 0)
                {
                    // RoundDown gets the string form of the decimal. With the flag off, Math.Round
                    // on a double rounds midpoints to the even digit by default.
                    objFXRatesLegWiseResponse.CurrencyPairRates.SpotRateRounded = Convert.ToDecimal(Core_Number.RoundDown(objFXRatesLegWiseResponse.CurrencyPairRates.SpotRate.ToString(), objForwardVariableSet.DecimalPlaceRates));
                    objFXRatesLegWiseResponse.LeftCurrencyPairRates.SpotRateRounded = Convert.ToDecimal(Core_Number.RoundDown(objFXRatesLegWiseResponse.LeftCurrencyPairRates.SpotRate.ToString(), objForwardVariableSet.LUSDDecimalPlaceRates));
                    objFXRatesLegWiseResponse.RightCurrencyPairRates.SpotRateRounded = Convert.ToDecimal(Core_Number.RoundDown(objFXRatesLegWiseResponse.RightCurrencyPairRates.SpotRate.ToString(), objForwardVariableSet.RUSDDecimalPlaceRates));
                }
                else
                {
                    objFXRatesLegWiseResponse.CurrencyPairRates.SpotRateRounded = Convert.ToDecimal(Math.Round(Convert.ToDouble(objFXRatesLegWiseResponse.CurrencyPairRates.SpotRate), Convert.ToInt32(objForwardVariableSet.DecimalPlaceRates)));
                    objFXRatesLegWiseResponse.LeftCurrencyPairRates.SpotRateRounded = Convert.ToDecimal(Math.Round(Convert.ToDouble(objFXRatesLegWiseResponse.LeftCurrencyPairRates.SpotRate), Convert.ToInt32(objForwardVariableSet.LUSDDecimalPlaceRates)));
                    objFXRatesLegWiseResponse.RightCurrencyPairRates.SpotRateRounded = Convert.ToDecimal(Math.Round(Convert.ToDouble(objFXRatesLegWiseResponse.RightCurrencyPairRates.SpotRate), Convert.ToInt32(objForwardVariableSet.RUSDDecimalPlaceRates)));
                }
                // Forward rates use the same choice under their own flag, which can differ from
                // the spot flag for the same entity.
                if (roundForwardOutput)
                {
                    objFXRatesLegWiseResponse.CurrencyPairRates.ForwardRateRounded = Convert.ToDecimal(Core_Number.RoundDown(objFXRatesLegWiseResponse.CurrencyPairRates.ForwardRate.ToString(), objForwardVariableSet.DecimalPlaceRates));
                    objFXRatesLegWiseResponse.LeftCurrencyPairRates.ForwardRateRounded = Convert.ToDecimal(Core_Number.RoundDown(objFXRatesLegWiseResponse.LeftCurrencyPairRates.ForwardRate.ToString(), objForwardVariableSet.LUSDDecimalPlaceRates));
                    objFXRatesLegWiseResponse.RightCurrencyPairRates.ForwardRateRounded = Convert.ToDecimal(Core_Number.RoundDown(objFXRatesLegWiseResponse.RightCurrencyPairRates.ForwardRate.ToString(), objForwardVariableSet.RUSDDecimalPlaceRates));
                }
                else
                {
                    objFXRatesLegWiseResponse.CurrencyPairRates.ForwardRateRounded = Convert.ToDecimal(Math.Round(Convert.ToDouble(objFXRatesLegWiseResponse.CurrencyPairRates.ForwardRate), Convert.ToInt32(objForwardVariableSet.DecimalPlaceRates)));
                    objFXRatesLegWiseResponse.LeftCurrencyPairRates.ForwardRateRounded = Convert.ToDecimal(Math.Round(Convert.ToDouble(objFXRatesLegWiseResponse.LeftCurrencyPairRates.ForwardRate), Convert.ToInt32(objForwardVariableSet.LUSDDecimalPlaceRates)));
                    objFXRatesLegWiseResponse.RightCurrencyPairRates.ForwardRateRounded = Convert.ToDecimal(Math.Round(Convert.ToDouble(objFXRatesLegWiseResponse.RightCurrencyPairRates.ForwardRate), Convert.ToInt32(objForwardVariableSet.RUSDDecimalPlaceRates)));
                }
                // The return value is captured before the finally block runs, so clearing the
                // local there does not change what the caller receives.
                return objFXRatesLegWiseResponse;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                objFXRatesLegWiseResponse = null;
            }
        }

        /// <summary>
        /// Copies seven values per USD leg into the Left and Right pair rate DTOs, converting each
        /// double to decimal. The caller chooses which bid or ask values go in. Both DTOs must
        /// already exist, as AssignOutputData creates them first. Convert.ToDecimal throws
        /// OverflowException for NaN, infinite or out-of-range values.
        /// </summary>
        public void AssignDataUsed(double LUSDForwardRate, double LUSDSpotRate, double LUSDSwapPoint, double LUSDlowerPillarSwapPoints, double LUSDupperPillarSwapPoints, double LUSDONSwapPoint, double LUSDTNSwapPoint,
            double RUSDForwardRate, double RUSDSpotRate, double RUSDSwapPoint, double RUSDlowerPillarSwapPoints, double RUSDupperPillarSwapPoints, double RUSDONSwapPoint, double RUSDTNSwapPoint, ref FXRatesLegWiseResponseDTO objFXRatesLegWiseResponse)
        {
            objFXRatesLegWiseResponse.LeftCurrencyPairRates.ForwardRate = Convert.ToDecimal(LUSDForwardRate);
            objFXRatesLegWiseResponse.LeftCurrencyPairRates.SpotRate = Convert.ToDecimal(LUSDSpotRate);
            objFXRatesLegWiseResponse.LeftCurrencyPairRates.SwapPoint = Convert.ToDecimal(LUSDSwapPoint);
            objFXRatesLegWiseResponse.LeftCurrencyPairRates.lowerPillarSwapPoints = Convert.ToDecimal(LUSDlowerPillarSwapPoints);
            objFXRatesLegWiseResponse.LeftCurrencyPairRates.upperPillarSwapPoints = Convert.ToDecimal(LUSDupperPillarSwapPoints);
            objFXRatesLegWiseResponse.LeftCurrencyPairRates.ONSwapPoint = Convert.ToDecimal(LUSDONSwapPoint);
            objFXRatesLegWiseResponse.LeftCurrencyPairRates.TNSwapPoint = Convert.ToDecimal(LUSDTNSwapPoint);
            objFXRatesLegWiseResponse.RightCurrencyPairRates.ForwardRate = Convert.ToDecimal(RUSDForwardRate);
            objFXRatesLegWiseResponse.RightCurrencyPairRates.SpotRate = Convert.ToDecimal(RUSDSpotRate);
            objFXRatesLegWiseResponse.RightCurrencyPairRates.SwapPoint = Convert.ToDecimal(RUSDSwapPoint);
            objFXRatesLegWiseResponse.RightCurrencyPairRates.lowerPillarSwapPoints = Convert.ToDecimal(RUSDlowerPillarSwapPoints);
            objFXRatesLegWiseResponse.RightCurrencyPairRates.upperPillarSwapPoints = Convert.ToDecimal(RUSDupperPillarSwapPoints);
            objFXRatesLegWiseResponse.RightCurrencyPairRates.ONSwapPoint = Convert.ToDecimal(RUSDONSwapPoint);
            objFXRatesLegWiseResponse.RightCurrencyPairRates.TNSwapPoint = Convert.ToDecimal(RUSDTNSwapPoint);
        }

        /// <summary>
        /// Copies one pair's computed results into the LUSD or RUSD fields of the output set: swap
        /// points, forward rates, pillar swap points, pillar day counts and ON/TN data. "LEFT" or
        /// "RIGHT" picks the side, in any case. Spot rates are not copied here. Any other position
        /// leaves objOutput unchanged, and a null position throws.
        /// </summary>
        public void AssignPairData(ForwardRateVariableSet objInput, string currencyPosition, ref ForwardRateVariableSet objOutput)
        {
            try
            {

                switch (currencyPosition.ToUpper())
                {
                    case "LEFT":
                        {
                            objOutput.LUSDAskSwapPoint = objInput.AskSwapPoint;
                            objOutput.LUSDBidSwapPoint = objInput.BidSwapPoint;
                            objOutput.LUSDForwardRateAsk = objInput.ForwardRateAsk;
                            objOutput.LUSDForwardRateBid = objInput.ForwardRateBid;
                            objOutput.LUSDUpperPillarBidSwapPoint = objInput.UpperPillarBidSwapPoint;
                            objOutput.LUSDUpperPillarAskSwapPoint = objInput.UpperPillarAskSwapPoint;
                            objOutput.LUSDLowerPillarBidSwapPoint = objInput.LowerPillarBidSwapPoint;
                            objOutput.LUSDLowerPillarAskSwapPoint = objInput.LowerPillarAskSwapPoint;
                            objOutput.LUSDUpperPillarDayCount = objInput.UpperPillarDayCount;
                            objOutput.LUSDLowerPillarDayCount = objInput.LowerPillarDayCount;
                            objOutput.LUSDTNAskSwapPoint = objInput.TNAskSwapPoint;
                            objOutput.LUSDTNBidSwapPoint = objInput.TNBidSwapPoint;
                            objOutput.LUSDONAskSwapPoint = objInput.ONAskSwapPoint;
                            objOutput.LUSDONBidSwapPoint = objInput.ONBidSwapPoint;
                            objOutput.LUSDONDays = objInput.ONDays;
                            objOutput.LUSDTNDays = objInput.TNDays;
                            break;
                        }
                    case "RIGHT":
                        {
                            objOutput.RUSDAskSwapPoint = objInput.AskSwapPoint;
                            objOutput.RUSDBidSwapPoint = objInput.BidSwapPoint;
                            objOutput.RUSDForwardRateAsk = objInput.ForwardRateAsk;
                            objOutput.RUSDForwardRateBid = objInput.ForwardRateBid;
                            objOutput.RUSDUpperPillarBidSwapPoint = objInput.UpperPillarBidSwapPoint;
                            objOutput.RUSDUpperPillarAskSwapPoint = objInput.UpperPillarAskSwapPoint;
                            objOutput.RUSDLowerPillarBidSwapPoint = objInput.LowerPillarBidSwapPoint;
                            objOutput.RUSDLowerPillarAskSwapPoint = objInput.LowerPillarAskSwapPoint;
                            objOutput.RUSDUpperPillarDayCount = objInput.UpperPillarDayCount;
                            objOutput.RUSDLowerPillarDayCount = objInput.LowerPillarDayCount;
                            objOutput.RUSDTNAskSwapPoint = objInput.TNAskSwapPoint;
                            objOutput.RUSDTNBidSwapPoint = objInput.TNBidSwapPoint;
                            objOutput.RUSDONAskSwapPoint = objInput.ONAskSwapPoint;
                            objOutput.RUSDONBidSwapPoint = objInput.ONBidSwapPoint;
                            objOutput.RUSDONDays = objInput.ONDays;
                            objOutput.RUSDTNDays = objInput.TNDays;
                            break;
                        }
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Splits the exception message on ';': part 0 becomes the response message, part 1 the
        /// code, and any later parts are ignored. Example: "Invalid Deal Direction;X" gives message
        /// "Invalid Deal Direction" and code "X". A message with no semicolon fails on index 1 and
        /// falls to the catch.
        /// </summary>
        public ResponseDetails GenerateResponseDetails(Exception serviceException, Dictionary<string, string> dictErrorCodeMapping)
        {
            ResponseDetails response;
            string sResponseCode = string.Empty;
            string sResponseMessage = string.Empty;
            try
            {
                sResponseCode = serviceException.Message.Split(';')[1];
                sResponseMessage = serviceException.Message.Split(';')[0];
                response = new ResponseDetails() { ResponseCode = sResponseCode, ResponseMessage = sResponseMessage, ExceptionDetails = serviceException.StackTrace };
            }
            catch (Exception Ex)
            {
                // The fallback response carries the exception-generation code and the stack trace
                // of the split failure, not that of the original exception.
                response = new ResponseDetails() { ResponseCode = PelroRioResponseCode.ERROR_WHILE_EXCEPTION_GENERATION.ToString(), ResponseMessage = "Error occured in GenerateResponseDetails", ExceptionDetails = Ex.StackTrace };
            }
            return response;
        }

        /// <summary>
        /// Adds fifteen name-to-code entries, creating the dictionary first when it is null; since
        /// it is passed by ref, the caller receives the new instance. Dictionary.Add throws
        /// ArgumentException for an existing key, so a second call on the same dictionary fails at
        /// the first entry.
        /// </summary>
        public void CreateResponseDetailDictionary(ref Dictionary<string, string> dictErrorCodeMapping)
        {
            try
            {
                if (dictErrorCodeMapping == null)
                {
                    dictErrorCodeMapping = new Dictionary<string, string>();
                }
                dictErrorCodeMapping.Add("RATES_NOT_AVAILABLE", PelroRioResponseCode.RATES_NOT_AVAILABLE.ToString());
                dictErrorCodeMapping.Add("RATES_CALCULATION_FAILED", PelroRioResponseCode.RATES_CALCULATION_FAILED.ToString());
                dictErrorCodeMapping.Add("ON_SWAPPOINTS_ABSENT", PelroRioResponseCode.ON_SWAPPOINTS_ABSENT.ToString());
                dictErrorCodeMapping.Add("TN_SWAPPOINTS_ABSENT", PelroRioResponseCode.TN_SWAPPOINTS_ABSENT.ToString());
                dictErrorCodeMapping.Add("TOMTOD_CALCUALTION_FAILED", PelroRioResponseCode.TOMTOD_CALCUALTION_FAILED.ToString());
                dictErrorCodeMapping.Add("INVALID_DEAL_DIRECTION", PelroRioResponseCode.INVALID_DEAL_DIRECTION.ToString());
                dictErrorCodeMapping.Add("PAIR_DETAILS_NOT_FOUND", PelroRioResponseCode.PAIR_DETAILS_NOT_FOUND.ToString());
                dictErrorCodeMapping.Add("LINEAR_INTERPOLATION_FAILED", PelroRioResponseCode.LINEAR_INTERPOLATION_FAILED.ToString());
                dictErrorCodeMapping.Add("YIELDCURVE_DATA_NOT_PRESENT", PelroRioResponseCode.YIELDCURVE_DATA_NOT_PRESENT.ToString());
                dictErrorCodeMapping.Add("NDF_DATA_NOT_PRESENT", PelroRioResponseCode.NDF_DATA_NOT_PRESENT.ToString());
                dictErrorCodeMapping.Add("SPOTRATE_NOT_PUBLISHED_OR_UPDATED", PelroRioResponseCode.SPOTRATE_NOT_PUBLISHED_OR_UPDATED.ToString());
                dictErrorCodeMapping.Add("ERROR_WHILE_EXCEPTION_GENERATION", PelroRioResponseCode.ERROR_WHILE_EXCEPTION_GENERATION.ToString());
                dictErrorCodeMapping.Add("SPOTRATESOURCE_IS_NULL", PelroRioResponseCode.SPOTRATESOURCE_IS_NULL.ToString());
                dictErrorCodeMapping.Add("ON_TN_SETUP_ERROR", PelroRioResponseCode.ON_TN_SETUP_ERROR.ToString());
                dictErrorCodeMapping.Add("MAX_TENOR_BREACHED", PelroRioResponseCode.MAX_TENOR_BREACHED.ToString());

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Picks the lowest of the three rates for "BUY" and the highest for "SELL", matched
        /// case-insensitively. Example: TOD 1.1010, TOM 1.1005 and spot 1.1000 give 1.1000 for BUY
        /// and 1.1010 for SELL. Any other direction returns 0, and a null direction throws.
        /// </summary>
        public double GetDirectionBasedOptimalRate(double TODRate, double TOMRate, double spotRate, String bankDealDirection)
        {
            double optRate = 0;
            try
            {
                switch (bankDealDirection.ToUpper())
                {
                    case "BUY":
                        optRate = Math.Min(Math.Min(TODRate, TOMRate), spotRate);
                        break;
                    case "SELL":
                        optRate = Math.Max(Math.Max(TODRate, TOMRate), spotRate);
                        break;
                }

                return optRate;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
