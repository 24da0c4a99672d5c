/*
 * Computes FX spot, forward and NDF bid/ask rates for currency pairs, working on a
 * ForwardRateVariableSet that callers pass by reference. GetSpotRatesAndFactor fills the spot
 * fields first. It takes them straight from the stored spot feed or, for a pair with no USD side
 * and no active cross feed, crosses the two USD legs. CalculateForwardRates then reads those spot
 * fields and adds swap points per pair, crossing the leg forwards the same way. Swap points come
 * from a multi-pair table split by its CurrencyPair column and interpolated by tenor days or, when
 * the entity flag CalculateSwapPointsFromIR starts with Y, from two interpolated yield curves.
 * Most failures raise an exception whose message ends with a semicolon and a response code; the
 * public bool methods return true or throw.
 */
using PelroRio.DataContracts.FXCash;
using PelroRio.DataContracts.FXCashRates;
using System;
using System.Data;
using System.Linq;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.FXCashRates
{
    /// <summary>
    /// Holds no rate state of its own: each call reads and writes only the variable set or ref
    /// arguments it is given, plus the three helpers below.
    /// </summary>
    public class PrimaryFunctions
    {
        #region Private Variable

        /// <summary>
        /// Database access for spot rates, spot factors, swap points, NDF rates, yield curves and
        /// settlement types.
        /// </summary>
        DBFunctions objDBFunctions;
        /// <summary>
        /// Supplies the LinearInterpolation overloads used for swap points, NDF rates and interest
        /// rates, and AssignPairData for writing leg results back into a cross-pair set.
        /// </summary>
        UtilityFunctions objUtilityFunctions;
        PelroRio.NDLib.Core.Com.Logger oLogger;

        #endregion

        #region Constructor

        public PrimaryFunctions(PelroRio.NDLib.Core.Com.Logger oLog)
        {
            oLogger = oLog;
            // Both helpers receive the same logger instance passed to this constructor.
            objUtilityFunctions = new UtilityFunctions(oLogger);
            objDBFunctions = new DBFunctions(oLogger);
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Fills SpotBid and SpotAsk from the first row of the stored spot rate for the pair and
        /// source, and SpotFactor from a separate lookup. It is used for direct USD pairs, for
        /// cross pairs with an active feed, and for each USD leg of a calculated cross.
        /// </summary>
        public bool GetSpotRatesAndFactorforUSDPair(string USDCcypair,string RateSource, ref double SpotBid, ref double SpotAsk, ref double SpotFactor)
        {
            DataTable dtResult = new DataTable();

            try
            {
                MarketPairFunctions.GetCurrencyPairDetails(USDCcypair);
                dtResult = objDBFunctions.FetchSpotRate(USDCcypair, RateSource);
                // Only row 0 is read; any further rows for the pair are ignored.
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    SpotBid = Convert.ToDouble(dtResult.Rows[0]["BidSpot"]);
                    SpotAsk = Convert.ToDouble(dtResult.Rows[0]["AskSpot"]);
                    // The factor is looked up by pair only, so the rate source has no effect on
                    // it.
                    SpotFactor = objDBFunctions.FetchSpotFactor(USDCcypair);
                }
                else
                {
                    // A null or empty result ends the call with the spot-not-published code after
                    // the semicolon, and none of the ref outputs is written.
                    throw new Exception("Spot Rates not published or data not present for for pair " + USDCcypair + ";" + PelroRioResponseCode.SPOTRATE_NOT_PUBLISHED_OR_UPDATED.ToString());
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Combines the two USD legs' forward rates, already stored on the set, into the cross
        /// pair's forward bid and ask. It uses the bid and ask calculation method codes from the
        /// pair's details. Each code picks a product or a quotient: with LUSD forward bid 1.10 and
        /// RUSD forward ask 1.25, LBDRA gives 1.10 / 1.25 = 0.88, while LBMRB with LUSD bid 1.10
        /// and RUSD bid 150 gives 165.
        /// </summary>
        public bool GetCrossPairDataCalculation(ref ForwardRateVariableSet objVariableSet)
        {
            string strCalculationBid = "";
            string strCalculationAsk = "";

            try
            {
                PairInfo oPairInfo;
                oPairInfo = MarketPairFunctions.GetCurrencyPairDetails(objVariableSet.Ccypair);
                strCalculationBid = oPairInfo.Bid_Calculation_Method;
                strCalculationAsk = oPairInfo.Ask_Calculation_Method;

                switch (strCalculationBid)
                {
                    case "LBMRB":
                        objVariableSet.ForwardRateBid = objVariableSet.LUSDForwardRateBid * objVariableSet.RUSDForwardRateBid;
                        break;
                    case "LBDRA":
                        objVariableSet.ForwardRateBid = objVariableSet.LUSDForwardRateBid / objVariableSet.RUSDForwardRateAsk;
                        break;
                    case "RBDLA":
                        objVariableSet.ForwardRateBid = objVariableSet.RUSDForwardRateBid / objVariableSet.LUSDForwardRateAsk;
                        break;
                    default:
                        // Unlike the spot crossing below, an unrecognised bid code stops the
                        // calculation here instead of yielding zero.
                        throw new Exception("Rate Calculation failed for " + objVariableSet.Ccypair + ";1102");
                }
                // The ask side is chosen independently of the bid side. An unknown ask code throws
                // after the bid has already been written to the set.
                switch (strCalculationAsk)
                {
                    case "LAMRA":
                        objVariableSet.ForwardRateAsk = objVariableSet.LUSDForwardRateAsk * objVariableSet.RUSDForwardRateAsk;
                        break;
                    case "LADRB":
                        objVariableSet.ForwardRateAsk = objVariableSet.LUSDForwardRateAsk / objVariableSet.RUSDForwardRateBid;
                        break;
                    case "RADLB":
                        objVariableSet.ForwardRateAsk = objVariableSet.RUSDForwardRateAsk / objVariableSet.LUSDForwardRateBid;
                        break;
                    default:
                        throw new Exception("Rate Calculation failed for " + objVariableSet.Ccypair + ";1102");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Applies the same crossing rules as GetCrossPairDataCalculation to spot legs passed as
        /// arguments; the outputs come back in the order SpotAsk, SpotBid. An unrecognised code
        /// sets that side to 0 instead of throwing. The cross pair's own spot factor is looked up
        /// rather than derived from the legs.
        /// </summary>
        private bool CalculateSpotRatesAndFactorforCrossPair(string Ccypair, double LUSDSpotBid, double LUSDSpotAsk, double RUSDSpotBid, double RUSDSpotAsk, ref double SpotAsk, ref double SpotBid, ref double SpotFactor)
        {
            string strCalculationBid = "";
            string strCalculationAsk = "";

            try
            {
                PairInfo oPairInfo;
                oPairInfo = MarketPairFunctions.GetCurrencyPairDetails(Ccypair);
                strCalculationBid = oPairInfo.Bid_Calculation_Method;
                strCalculationAsk = oPairInfo.Ask_Calculation_Method;

                switch (strCalculationBid)
                {
                    case "LBMRB":
                        SpotBid = LUSDSpotBid * RUSDSpotBid;
                        break;
                    case "LBDRA":
                        SpotBid = LUSDSpotBid / RUSDSpotAsk;
                        break;
                    case "RBDLA":
                        SpotBid = RUSDSpotBid / LUSDSpotAsk;
                        break;
                    default:
                        SpotBid = 0;
                        break;
                }
                switch (strCalculationAsk)
                {
                    case "LAMRA":
                        SpotAsk = LUSDSpotAsk * RUSDSpotAsk;
                        break;
                    case "LADRB":
                        SpotAsk = LUSDSpotAsk / RUSDSpotBid;
                        break;
                    case "RADLB":
                        SpotAsk = RUSDSpotAsk / LUSDSpotBid;
                        break;
                    default:
                        SpotAsk = 0;
                        break;
                }

                SpotFactor = objDBFunctions.FetchSpotFactor(Ccypair);

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Fills the set's spot bid, ask and factor plus the per-leg spot values. It must run
        /// before CalculateForwardRates, which reads LUSDSpotBid and RUSDSpotBid from the set. A
        /// pair with USD on either side, or a cross with an active feed, takes its spot straight
        /// from the store. Otherwise the cross spot is derived from the two USD legs.
        /// </summary>
        public bool GetSpotRatesAndFactor(ref ForwardRateVariableSet objForwardVariableSet)
        {
            bool retVal = true;
            string LUSDCcypair = objForwardVariableSet.LUSDCcypair;
            string RUSDCcypair = objForwardVariableSet.RUSDCcypair;
            string RateSource = objForwardVariableSet.RateSource;
            string LeftCcy = objForwardVariableSet.LeftCcy;
            string RightCcy = objForwardVariableSet.RightCcy;
            string Ccypair = objForwardVariableSet.Ccypair;
            double SpotBid = 0.0f;
            double SpotAsk = 0.0f;
            double SpotFactor = 1.0f;
            double LUSDSpotBid = 0.0f;
            double LUSDSpotAsk = 0.0f;
            double LUSDSpotFactor = 1.0f;
            double RUSDSpotBid = 0.0f;
            double RUSDSpotAsk = 0.0f;
            double RUSDSpotFactor = 1.0f;
            // Per-leg slices of the combined swap-point table, sorted by TenorDays. They are only
            // used when a leg's spot must be moved to a different date in AdjustSpotRates. The
            // filter text is built from the leg pair codes, so each code must match the
            // CurrencyPair column exactly.
            DataTable RUSDDataTable = new DataView(objForwardVariableSet.SwapPointsTable, "CurrencyPair = '" + objForwardVariableSet.RUSDCcypair + "'", "TenorDays", DataViewRowState.CurrentRows).ToTable();
            DataTable LUSDDataTable = new DataView(objForwardVariableSet.SwapPointsTable, "CurrencyPair = '" + objForwardVariableSet.LUSDCcypair + "'", "TenorDays", DataViewRowState.CurrentRows).ToTable();
            double LUSDSpotBidTemp = 0, LUSDSpotAskTemp = 0, RUSDSpotBidTemp = 0, RUSDSpotAskTemp = 0;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // A missing or empty rate source fails before any lookup, with the null-source
                // response code.
                if (string.IsNullOrEmpty(RateSource))
                {
                    throw new Exception("Spot RateSource is NULL; " + PelroRioResponseCode.SPOTRATESOURCE_IS_NULL.ToString());
                }
                else
                {
                    // Currencies are compared uppercased and trimmed. Only a pair with no USD on
                    // either side is checked for its own feed; for USD pairs the flag keeps
                    // whatever value the set already held.
                    if (LeftCcy.ToUpper().Trim() != "USD" && RightCcy.ToUpper().Trim() != "USD")
                    {
                        objForwardVariableSet.IsSpotFeedActiveForCrossPair = objDBFunctions.CheckForFeed(Ccypair, RateSource);
                    }

                    if (LeftCcy.ToUpper().Trim() == "USD" || RightCcy.ToUpper().Trim() == "USD" || objForwardVariableSet.IsSpotFeedActiveForCrossPair)
                    {
                        oLogger.LogDebugMessage("Spot Feed Exists for Pair " + objForwardVariableSet.Ccypair);
                        retVal = GetSpotRatesAndFactorforUSDPair(Ccypair, RateSource, ref SpotBid, ref SpotAsk, ref SpotFactor);
                        // On the direct path the leg values, including the factors, are reported
                        // as zero unless the cross-feed branch below fetches both legs again.
                        LUSDSpotBid = (double)0; LUSDSpotAsk = (double)0; LUSDSpotFactor = (double)0; RUSDSpotBid = (double)0; RUSDSpotAsk = (double)0; RUSDSpotFactor = (double)0;
                        // With an active cross feed both legs are still fetched, because
                        // CalculateForwardRates splits such a pair into legs for any tenor other
                        // than SPOT and reads these leg spots.
                        if (objForwardVariableSet.IsSpotFeedActiveForCrossPair)
                        {
                            retVal = GetSpotRatesAndFactorforUSDPair(LUSDCcypair, RateSource, ref LUSDSpotBid, ref LUSDSpotAsk, ref LUSDSpotFactor);
                            retVal = GetSpotRatesAndFactorforUSDPair(RUSDCcypair, RateSource, ref RUSDSpotBid, ref RUSDSpotAsk, ref RUSDSpotFactor);
                        }
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Spot Rate is Calculated for Pair " + objForwardVariableSet.Ccypair);
                        retVal = GetSpotRatesAndFactorforUSDPair(LUSDCcypair, RateSource, ref LUSDSpotBid, ref LUSDSpotAsk, ref LUSDSpotFactor);
                        retVal = GetSpotRatesAndFactorforUSDPair(RUSDCcypair, RateSource, ref RUSDSpotBid, ref RUSDSpotAsk, ref RUSDSpotFactor);

                        // When both legs' spot tenor days are 0, the fetched leg rates are crossed
                        // as they are. Otherwise each leg with non-zero days is first moved along
                        // its own swap curve by that many days.
                        if (objForwardVariableSet.LUSDSpotTenordays == 0 && objForwardVariableSet.RUSDSpotTenordays == 0)
                        {
                            retVal = CalculateSpotRatesAndFactorforCrossPair(Ccypair, LUSDSpotBid, LUSDSpotAsk, RUSDSpotBid, RUSDSpotAsk, ref SpotAsk, ref SpotBid, ref SpotFactor);
                        }
                        else
                        {
                            // The move works on copies, so the set still stores the unmoved leg
                            // spots while the cross spot is built from the moved ones.
                            LUSDSpotBidTemp = LUSDSpotBid;
                            LUSDSpotAskTemp = LUSDSpotAsk;
                            RUSDSpotBidTemp = RUSDSpotBid;
                            RUSDSpotAskTemp = RUSDSpotAsk;
                            // Both leg tables are passed even when only one leg has non-zero days;
                            // AdjustSpotRates checks each leg's days separately.
                            AdjustSpotRates(objForwardVariableSet.EntityID, LUSDCcypair, RUSDCcypair, objForwardVariableSet.LUSDSpotTenordays, objForwardVariableSet.RUSDSpotTenordays, LUSDDataTable, RUSDDataTable, objForwardVariableSet.LUSDPointShift, objForwardVariableSet.RUSDPointShift, ref LUSDSpotBidTemp, ref LUSDSpotAskTemp, ref RUSDSpotBidTemp, ref RUSDSpotAskTemp);
                            retVal = CalculateSpotRatesAndFactorforCrossPair(Ccypair, LUSDSpotBidTemp, LUSDSpotAskTemp, RUSDSpotBidTemp, RUSDSpotAskTemp, ref SpotAsk, ref SpotBid, ref SpotFactor);
                        }
                    }

                    // The called methods return true or throw, so these writes happen on every
                    // call that does not fail.
                    if (retVal)
                    {
                        objForwardVariableSet.SpotRateBid = SpotBid;
                        objForwardVariableSet.SpotRateAsk = SpotAsk;
                        objForwardVariableSet.SpotFactor = SpotFactor;
                        objForwardVariableSet.LUSDSpotBid = LUSDSpotBid;
                        objForwardVariableSet.LUSDSpotAsk = LUSDSpotAsk;
                        objForwardVariableSet.LUSDSpotFactor = LUSDSpotFactor;
                        objForwardVariableSet.RUSDSpotBid = RUSDSpotBid;
                        objForwardVariableSet.RUSDSpotAsk = RUSDSpotAsk;
                        objForwardVariableSet.RUSDSpotFactor = RUSDSpotFactor;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

            return true;
        }

        /// <summary>
        /// Method to Get Swap Points for the Currency 
        /// </summary>
        public DataTable GetSwapPoints(ForwardRateVariableSet objForwardVariableSet)
        {
            // Fetches the swap rows needed for the pair's forward calculation and decides whether
            // an empty result is an error or is returned as it is.
            string strCcypair = string.Empty;
            DataTable SwapData = new DataTable();

            // A pair is treated as USD-based if "USD" appears anywhere in its uppercased code;
            // only that pair's rows are requested.
            if (objForwardVariableSet.Ccypair.ToUpper().Contains("USD"))
            {
                SwapData = objDBFunctions.FetchSwapPoints(objForwardVariableSet.Ccypair, objForwardVariableSet.RateSource);

                // An empty result is accepted for a zero-day tenor, because the forward path then
                // returns the spot rate unchanged.
                if ((SwapData.Rows.Count == 0 || SwapData == null) && objForwardVariableSet.Tenordays != 0)
                {
                    throw new Exception("Swap Points not updated or data not present for " + objForwardVariableSet.Ccypair + ";" + PelroRioResponseCode.RATES_NOT_AVAILABLE.ToString());

                }
            }
            else
            {
                // For a cross, the pair and both USD legs are requested together: with legs A and
                // B, the argument becomes Ccypair','A','B, passed to FetchSwapPoints as one
                // string.
                strCcypair = objForwardVariableSet.Ccypair + "," + objForwardVariableSet.LUSDCcypair + "," + objForwardVariableSet.RUSDCcypair;
                SwapData = objDBFunctions.FetchSwapPoints(strCcypair.Replace(",", "','"), objForwardVariableSet.RateSource);

                if (SwapData.Rows.Count == 0 || SwapData == null)
                {
                    // An empty result only fails when all three tenors are non-zero; if any one is
                    // zero, the empty table is returned to the caller.
                    if (objForwardVariableSet.Tenordays != 0 && objForwardVariableSet.LUSDtenordays != 0 && objForwardVariableSet.RUSDtenordays != 0)
                    {
                        throw new Exception("Swap Points not updated or data not present either Pair in " + objForwardVariableSet.LUSDCcypair + "/" + objForwardVariableSet.RUSDCcypair + "/" + objForwardVariableSet.Ccypair + ";" + PelroRioResponseCode.RATES_NOT_AVAILABLE.ToString());
                    }
                }
            }
            return SwapData;
        }

        /// <summary>
        /// Moves each leg's spot bid and ask along that leg's swap curve by its spot tenor days,
        /// using the USD-pair forward calculation on a new variable set. A leg with 0 days keeps
        /// the values passed in. The results overwrite the ref arguments, so a caller that needs
        /// the originals must keep its own copies.
        /// </summary>
        private void AdjustSpotRates(long EntityID, string LUSDCcypair, string RUSDCcypair, double LUSDSpotTenordays, double RUSDSpotTenordays, DataTable LUSDSwapPoints, DataTable RUSDSwapPoints, double LUSDPointShift, double RUSDPointShift, ref double LUSDSpotBid, ref double LUSDSpotAsk, ref double RUSDSpotBid, ref double RUSDSpotAsk)
        {
            ForwardRateVariableSet objForwardVariableSetLUSD = new ForwardRateVariableSet();
            ForwardRateVariableSet objForwardVariableSetRUSD = new ForwardRateVariableSet();

            if (LUSDSpotTenordays != 0)
            {
                oLogger.LogDebugMessage("Spot Rate Adjustment done for Pair " + LUSDCcypair);
                objForwardVariableSetLUSD.EntityID = EntityID;
                objForwardVariableSetLUSD.Ccypair = LUSDCcypair;
                objForwardVariableSetLUSD.Tenordays = LUSDSpotTenordays;
                objForwardVariableSetLUSD.PointShift = LUSDPointShift;
                // An empty SoftTenor gives the forward calculation a non-null string for its
                // ToUpper and tenor-code checks.
                objForwardVariableSetLUSD.SoftTenor = "";
                objForwardVariableSetLUSD.SpotRateBid = LUSDSpotBid;
                objForwardVariableSetLUSD.SpotRateAsk = LUSDSpotAsk;
                objForwardVariableSetLUSD.SwapPointsTable = LUSDSwapPoints;
                CalculateForwardRatesforUSDPair(ref objForwardVariableSetLUSD);
                LUSDSpotBid = objForwardVariableSetLUSD.ForwardRateBid;
                LUSDSpotAsk = objForwardVariableSetLUSD.ForwardRateAsk;
            }

            if (RUSDSpotTenordays != 0)
            {
                oLogger.LogDebugMessage("Spot Rate Adjustment done for Pair " + RUSDCcypair);
                objForwardVariableSetRUSD.EntityID = EntityID;
                objForwardVariableSetRUSD.Ccypair = RUSDCcypair;
                objForwardVariableSetRUSD.Tenordays = RUSDSpotTenordays;
                objForwardVariableSetRUSD.PointShift = RUSDPointShift;
                objForwardVariableSetRUSD.SoftTenor = "";
                objForwardVariableSetRUSD.SpotRateBid = RUSDSpotBid;
                objForwardVariableSetRUSD.SpotRateAsk = RUSDSpotAsk;
                objForwardVariableSetRUSD.SwapPointsTable = RUSDSwapPoints;
                CalculateForwardRatesforUSDPair(ref objForwardVariableSetRUSD);
                RUSDSpotBid = objForwardVariableSetRUSD.ForwardRateBid;
                RUSDSpotAsk = objForwardVariableSetRUSD.ForwardRateAsk;
            }
        }

        /// <summary>
        /// Builds the interpolation table for one pair. For a positive tenor it keeps all rows with
        /// positive TenorDays, sorted ascending, and inserts a zero-point Spot row first as the
        /// day-0 anchor. For a zero or negative tenor it takes the O/N rows, then the T/N rows, and
        /// appends the Spot row last, since the insert position is at least the row count. ccyPair
        /// is used only in the error text.
        /// </summary>
        private DataTable FilterSwapData(DataTable SwapPointsTable, double Tenordays, string ccyPair)
        {
            DataTable DataTableforTenor = new DataTable();
            if (Tenordays > 0)
            {
                DataTableforTenor = new DataView(SwapPointsTable, "TenorDays > 0", "TenorDays", DataViewRowState.CurrentRows).ToTable();

                // An empty positive-tenor slice throws, because only the Spot row would remain to
                // interpolate against.
                if (DataTableforTenor == null || DataTableforTenor.Rows.Count == 0)
                {
                    throw new Exception("Swap Points not updated or data not present for " + ccyPair + ";" + PelroRioResponseCode.RATES_NOT_AVAILABLE.ToString());
                }
            }
            else
            {
                DataTable ONData = new DataTable();
                DataTable TNData = new DataTable();
                // Both spellings of each short-dated code are accepted, and the O/N rows are
                // placed ahead of the T/N rows by the merge below.
                ONData = new DataView(SwapPointsTable, "TenorCode = 'O/N' OR TenorCode = 'ON' ", "", DataViewRowState.CurrentRows).ToTable();
                TNData = new DataView(SwapPointsTable, "TenorCode = 'T/N' OR TenorCode = 'TN' ", "", DataViewRowState.CurrentRows).ToTable();
                if (ONData != null)
                {
                    DataTableforTenor = ONData;
                    if (TNData != null)
                    {
                        DataTableforTenor.Merge(TNData);
                    }
                }
                else
                {
                    if (TNData != null)
                    {
                        DataTableforTenor = TNData;
                    }
                }
            }
            // The Spot row has zero points at day 0. It is created from the filtered table's
            // schema, so the source must carry the five columns set here.
            DataRow dr = DataTableforTenor.NewRow();
            dr["BidSwapPoints"] = 0;
            dr["AskSwapPoints"] = 0;
            dr["TenorDays"] = 0;
            dr["PointShift"] = 0;
            dr["TenorCode"] = "Spot";
            if (Tenordays > 0)
                DataTableforTenor.Rows.InsertAt(dr, 0);
            else
                DataTableforTenor.Rows.InsertAt(dr, SwapPointsTable.Rows.Count);
            // AcceptChanges marks the inserted Spot row as unchanged, so it counts as a current
            // row like the copied ones.
            DataTableforTenor.AcceptChanges();
            return DataTableforTenor;
        }

        /// <summary>
        /// Computes forward bid and ask for a single pair from the set's spot rates, Tenordays and
        /// SwapPointsTable, and writes the swap points and forward rates back to the set. The
        /// entity flag selects between the swap-point table and the interest-rate path. In either
        /// path a Tenordays of 0 returns the spot unchanged with zero points.
        /// </summary>
        private bool CalculateForwardRatesforUSDPair(ref ForwardRateVariableSet oForwardRateVariableSet)
        {
            DataTable DataTableforTenor = new DataTable();
            // The flag is read per entity on every call; only a value beginning with Y, in any
            // case, selects the interest-rate path.
            string CalculateSwapPointsFromIR = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalculateSwapPointsFromIR", oForwardRateVariableSet.EntityID, "").ToString();
            try
            {
                if (!CalculateSwapPointsFromIR.ToUpper().StartsWith("Y"))
                {
                    if (oForwardRateVariableSet.Tenordays != 0)
                    {
                        DataTableforTenor = FilterSwapData(oForwardRateVariableSet.SwapPointsTable, oForwardRateVariableSet.Tenordays, oForwardRateVariableSet.Ccypair);

                        // Points are divided by 10^PointShift as they are read: a stored 25 with
                        // PointShift 4 becomes 0.0025.
                        double[] arrayBidSwapPoints = new double[DataTableforTenor.Rows.Count];
                        double[] arrayAskSwapPoints = new double[DataTableforTenor.Rows.Count];
                        double[] arraytenordays = new double[DataTableforTenor.Rows.Count];
                        string[] arrayTenorCode = new string[DataTableforTenor.Rows.Count];
                        for (int a = 0; a < DataTableforTenor.Rows.Count; a++)
                        {
                            arraytenordays[a] = Convert.ToDouble(DataTableforTenor.Rows[a]["TenorDays"]);
                            arrayTenorCode[a] = Convert.ToString(DataTableforTenor.Rows[a]["TenorCode"]);
                            arrayBidSwapPoints[a] = Convert.ToDouble(DataTableforTenor.Rows[a]["BidSwapPoints"]) / Math.Pow(10, oForwardRateVariableSet.PointShift);
                            arrayAskSwapPoints[a] = Convert.ToDouble(DataTableforTenor.Rows[a]["AskSwapPoints"]) / Math.Pow(10, oForwardRateVariableSet.PointShift);
                        }

                        bool interpolationRequired;
                        // Interpolation is skipped only when both the tenor's day count and its
                        // SoftTenor code appear among the rows. In that case both pillar day
                        // counts are pinned to the tenor.
                        if (!arraytenordays.Contains(oForwardRateVariableSet.Tenordays) || !arrayTenorCode.Contains(oForwardRateVariableSet.SoftTenor))
                        {
                            interpolationRequired = true;
                        }
                        else
                        {
                            interpolationRequired = false;
                            oForwardRateVariableSet.UpperPillarDayCount = oForwardRateVariableSet.Tenordays;
                            oForwardRateVariableSet.LowerPillarDayCount = oForwardRateVariableSet.Tenordays;
                        }

                        // For a positive tenor the points are added to spot on the same side: spot
                        // bid 1.1000 plus bid points 0.0025 gives forward bid 1.1025.
                        if (oForwardRateVariableSet.Tenordays > 0)
                        {
                            oForwardRateVariableSet.BidSwapPoint = objUtilityFunctions.LinearInterpolation(arraytenordays, arrayBidSwapPoints, arraytenordays.Count(), arrayBidSwapPoints.Count(), oForwardRateVariableSet.Tenordays, interpolationRequired,
                                                                                    ref oForwardRateVariableSet.UpperPillarDayCount, ref oForwardRateVariableSet.LowerPillarDayCount,
                                                                                    ref oForwardRateVariableSet.UpperPillarBidSwapPoint, ref oForwardRateVariableSet.LowerPillarBidSwapPoint, oForwardRateVariableSet.FEBConfigValue);
                            oForwardRateVariableSet.AskSwapPoint = objUtilityFunctions.LinearInterpolation(arraytenordays, arrayAskSwapPoints, arraytenordays.Count(), arrayAskSwapPoints.Count(), oForwardRateVariableSet.Tenordays, interpolationRequired,
                                                                                    ref oForwardRateVariableSet.UpperPillarDayCount, ref oForwardRateVariableSet.LowerPillarDayCount,
                                                                                    ref oForwardRateVariableSet.UpperPillarAskSwapPoint, ref oForwardRateVariableSet.LowerPillarAskSwapPoint, oForwardRateVariableSet.FEBConfigValue);

                            oForwardRateVariableSet.ForwardRateBid = oForwardRateVariableSet.SpotRateBid + (oForwardRateVariableSet.BidSwapPoint);
                            oForwardRateVariableSet.ForwardRateAsk = oForwardRateVariableSet.SpotRateAsk + (oForwardRateVariableSet.AskSwapPoint);
                            

                        }
                        else if (oForwardRateVariableSet.Tenordays < 0)
                        {
                            // A TOD deal needs an O/N row. A TOM deal needs a T/N row only when
                            // the settlement type for this pair, product and entity is exactly "T
                            // + 2".
                            if (oForwardRateVariableSet.SoftTenor.ToUpper().Equals("TOD"))
                            {
                                if (!arrayTenorCode.Contains("O/N") && !arrayTenorCode.Contains("ON"))
                                {
                                    throw new Exception("Swap points data is not present for O/N." + oForwardRateVariableSet.SoftTenor + " Deal can not be booked for " + oForwardRateVariableSet.Ccypair + ";" + PelroRioResponseCode.ON_SWAPPOINTS_ABSENT.ToString());
                                }

                            }
                            else if (oForwardRateVariableSet.SoftTenor.ToUpper().Equals("TOM"))
                            {
                                var SettlementType = objDBFunctions.FetchSettlementType(oForwardRateVariableSet.Ccypair, oForwardRateVariableSet.ProductCode, Convert.ToString(oForwardRateVariableSet.EntityID));
                                if (SettlementType.Equals("T + 2") && !arrayTenorCode.Contains("T/N") && !arrayTenorCode.Contains("TN"))
                                {
                                    throw new Exception("Swap points data is not present for T/N." + oForwardRateVariableSet.SoftTenor + " Deal can not be booked for " + oForwardRateVariableSet.Ccypair + ";" + PelroRioResponseCode.TN_SWAPPOINTS_ABSENT.ToString());
                                }
                            }
                            // The arrays here are in FilterSwapData's non-positive order (O/N
                            // rows, T/N rows, then Spot), and the called method reads them by
                            // index.
                            CalulateSwapPointForTomTodDeals(oForwardRateVariableSet.Ccypair, arrayBidSwapPoints, arrayAskSwapPoints, arraytenordays, oForwardRateVariableSet.Tenordays, ref oForwardRateVariableSet.BidSwapPoint, ref oForwardRateVariableSet.AskSwapPoint, ref oForwardRateVariableSet.ONBidSwapPoint, ref oForwardRateVariableSet.ONAskSwapPoint, ref oForwardRateVariableSet.TNBidSwapPoint, ref oForwardRateVariableSet.TNAskSwapPoint, ref oForwardRateVariableSet.ONDays, ref oForwardRateVariableSet.TNDays);
                            // Before spot the sides cross over: the forward bid subtracts the ask
                            // points and the forward ask subtracts the bid points. With spot
                            // 1.1000/1.1002, bid points 0.0002 and ask points 0.0003, the forward
                            // is 1.0997/1.1000.
                            oForwardRateVariableSet.ForwardRateBid = oForwardRateVariableSet.SpotRateBid - oForwardRateVariableSet.AskSwapPoint;
                            oForwardRateVariableSet.ForwardRateAsk = oForwardRateVariableSet.SpotRateAsk - oForwardRateVariableSet.BidSwapPoint;
                            // These three lines swap BidSwapPoint and AskSwapPoint without a
                            // temporary. With bid 0.0002 and ask 0.0003, the sum 0.0005 becomes
                            // the bid, the ask becomes 0.0005 - 0.0003 = 0.0002, and the bid
                            // becomes 0.0005 - 0.0002 = 0.0003.
                            oForwardRateVariableSet.BidSwapPoint = (oForwardRateVariableSet.BidSwapPoint + oForwardRateVariableSet.AskSwapPoint);
                            oForwardRateVariableSet.AskSwapPoint = (oForwardRateVariableSet.BidSwapPoint - oForwardRateVariableSet.AskSwapPoint);
                            oForwardRateVariableSet.BidSwapPoint = (oForwardRateVariableSet.BidSwapPoint - oForwardRateVariableSet.AskSwapPoint);
                        }
                    }
                    else
                    {
                        oForwardRateVariableSet.ForwardRateBid = oForwardRateVariableSet.SpotRateBid;
                        oForwardRateVariableSet.ForwardRateAsk = oForwardRateVariableSet.SpotRateAsk;
                        oForwardRateVariableSet.BidSwapPoint = 0;
                        oForwardRateVariableSet.AskSwapPoint = 0;
                    }
                }
                else
                {

                    double midSwapPoints = 0;
                    if (oForwardRateVariableSet.Tenordays != 0)
                    {
                        // Points from this path are divided by 10^PointShift in the forward
                        // formulas below, rather than when they are loaded.
                        GetSwapPointsFromInterestRates(oForwardRateVariableSet.Ccypair, oForwardRateVariableSet.Tenordays, oForwardRateVariableSet.SpotRateBid, oForwardRateVariableSet.SpotRateAsk, ref oForwardRateVariableSet.BidSwapPoint, ref oForwardRateVariableSet.AskSwapPoint, ref midSwapPoints, oForwardRateVariableSet.FEBConfigValue);

                        //******Bid Offer Forward Rate calculation**/
                        if (oForwardRateVariableSet.Tenordays > 0)
                        {
                            oForwardRateVariableSet.ForwardRateBid = oForwardRateVariableSet.SpotRateBid + oForwardRateVariableSet.BidSwapPoint / Math.Pow(10, oForwardRateVariableSet.PointShift);
                            oForwardRateVariableSet.ForwardRateAsk = oForwardRateVariableSet.SpotRateAsk + oForwardRateVariableSet.AskSwapPoint / Math.Pow(10, oForwardRateVariableSet.PointShift);
                        }
                        else if (oForwardRateVariableSet.Tenordays < 0)
                        {
                            oForwardRateVariableSet.ForwardRateBid = oForwardRateVariableSet.SpotRateBid - oForwardRateVariableSet.AskSwapPoint / Math.Pow(10, oForwardRateVariableSet.PointShift);
                            oForwardRateVariableSet.ForwardRateAsk = oForwardRateVariableSet.SpotRateAsk - oForwardRateVariableSet.BidSwapPoint / Math.Pow(10, oForwardRateVariableSet.PointShift);
                            // As in the table path, the bid and ask points are swapped, and each
                            // also ends up divided by 10^PointShift. With bid b and ask a, the bid
                            // becomes a / 10^PointShift and the ask becomes b / 10^PointShift.
                            oForwardRateVariableSet.BidSwapPoint = (oForwardRateVariableSet.BidSwapPoint + oForwardRateVariableSet.AskSwapPoint) / Math.Pow(10, oForwardRateVariableSet.PointShift);
                            oForwardRateVariableSet.AskSwapPoint = oForwardRateVariableSet.BidSwapPoint - oForwardRateVariableSet.AskSwapPoint / Math.Pow(10, oForwardRateVariableSet.PointShift);
                            oForwardRateVariableSet.BidSwapPoint = oForwardRateVariableSet.BidSwapPoint - oForwardRateVariableSet.AskSwapPoint;
                        }
                    }
                    else
                    {
                        oForwardRateVariableSet.ForwardRateBid = oForwardRateVariableSet.SpotRateBid;
                        oForwardRateVariableSet.ForwardRateAsk = oForwardRateVariableSet.SpotRateAsk;
                        oForwardRateVariableSet.BidSwapPoint = 0;
                        oForwardRateVariableSet.AskSwapPoint = 0;
                    }
                }


                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DataTableforTenor = null;
            }
        }

        /// <summary>
        /// Method to Filter Swap Points For Currency
        /// </summary>
        public DataTable FilterSwapPointsforCurrency(ForwardRateVariableSet objForwardRateVariableSet, string currencyPair)
        {
            // Returns a new table holding only the rows whose CurrencyPair equals the given code,
            // sorted by TenorDays; the source table is not modified. No match yields an empty
            // table with the same columns.
            DataTable DataTableSwapPoints = new DataTable();
            DataTableSwapPoints = new DataView(objForwardRateVariableSet.SwapPointsTable, "CurrencyPair ='" + currencyPair + "'", "TenorDays", DataViewRowState.CurrentRows).ToTable();
            return DataTableSwapPoints;
        }

        /// <summary>
        /// Computes forward rates once GetSpotRatesAndFactor has filled the set's spot fields. A
        /// USD pair, or a cross with a live feed at the SPOT tenor, is priced as one pair on its
        /// own swap rows. Any other cross is priced as two USD legs, each with its leg's spot,
        /// tenor days, decimals, currencies, point shift and swap rows, and the leg forwards are
        /// then crossed.
        /// </summary>
        public bool CalculateForwardRates(ref ForwardRateVariableSet objForwardRateVariableSet)
        {
            string LeftCcyubox = objForwardRateVariableSet.LeftCcy;
            string RightCcyubox = objForwardRateVariableSet.RightCcy;
            string LUSDCcypair = objForwardRateVariableSet.LUSDCcypair;
            string RUSDCcypair = objForwardRateVariableSet.RUSDCcypair;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                if (LeftCcyubox.ToUpper().Trim() == "USD" || RightCcyubox.ToUpper().Trim() == "USD" || (objForwardRateVariableSet.IsSpotFeedActiveForCrossPair && objForwardRateVariableSet.SoftTenor.ToUpper() == "SPOT"))
                {
                    if (objForwardRateVariableSet.IsSpotFeedActiveForCrossPair && objForwardRateVariableSet.SoftTenor.ToUpper() == "SPOT")
                    {
                        oLogger.LogDebugMessage("Cross Pair Spot Tenor Found in Feed");
                    }
                    else
                    {
                        oLogger.LogDebugMessage("USD Pair Forward Calculation done ");
                    }

                    // SwapPointsTable is replaced by this pair's slice, so after this call the set
                    // no longer holds rows for other pairs.
                    objForwardRateVariableSet.SwapPointsTable = FilterSwapPointsforCurrency(objForwardRateVariableSet, objForwardRateVariableSet.Ccypair);
                    CalculateForwardRatesforUSDPair(ref objForwardRateVariableSet);
                }
                else
                {
                    // Each leg is priced on its own set from Copy, with the leg's fields overlaid
                    // below. The leg results reach the cross set through AssignPairData with LEFT
                    // or RIGHT.
                    ForwardRateVariableSet objForwardRateVariableSetLeft = objForwardRateVariableSet.Copy();
                    ForwardRateVariableSet objForwardRateVariableSetRight = objForwardRateVariableSet.Copy();
                    oLogger.LogDebugMessage("Cross Pair Forward Calculation done");

                    objForwardRateVariableSetLeft.Ccypair = LUSDCcypair;
                    objForwardRateVariableSetLeft.SpotRateBid = objForwardRateVariableSet.LUSDSpotBid;
                    objForwardRateVariableSetLeft.SpotRateAsk = objForwardRateVariableSet.LUSDSpotAsk;
                    objForwardRateVariableSetLeft.Tenordays = objForwardRateVariableSet.LUSDtenordays;
                    objForwardRateVariableSetLeft.DecimalPlaceRates = objForwardRateVariableSet.LUSDDecimalPlaceRates;
                    objForwardRateVariableSetLeft.LeftCcy = objForwardRateVariableSet.LUSDLeftCcy;
                    objForwardRateVariableSetLeft.RightCcy = objForwardRateVariableSet.LUSDRightCcy;
                    objForwardRateVariableSetLeft.PointShift = objForwardRateVariableSet.LUSDPointShift;
                    // Leg slices are taken from the cross set's table, so that table needs rows
                    // for both leg pairs.
                    objForwardRateVariableSetLeft.SwapPointsTable = FilterSwapPointsforCurrency(objForwardRateVariableSet, LUSDCcypair);
                    CalculateForwardRatesforUSDPair(ref objForwardRateVariableSetLeft);
                    objUtilityFunctions.AssignPairData(objForwardRateVariableSetLeft, "LEFT", ref objForwardRateVariableSet);

                    objForwardRateVariableSetRight.Ccypair = RUSDCcypair;
                    objForwardRateVariableSetRight.SpotRateBid = objForwardRateVariableSet.RUSDSpotBid;
                    objForwardRateVariableSetRight.SpotRateAsk = objForwardRateVariableSet.RUSDSpotAsk;
                    objForwardRateVariableSetRight.Tenordays = objForwardRateVariableSet.RUSDtenordays;
                    objForwardRateVariableSetRight.DecimalPlaceRates = objForwardRateVariableSet.RUSDDecimalPlaceRates;
                    objForwardRateVariableSetRight.LeftCcy = objForwardRateVariableSet.RUSDLeftCcy;
                    objForwardRateVariableSetRight.RightCcy = objForwardRateVariableSet.RUSDRightCcy;
                    objForwardRateVariableSetRight.PointShift = objForwardRateVariableSet.RUSDPointShift;
                    objForwardRateVariableSetRight.SwapPointsTable = FilterSwapPointsforCurrency(objForwardRateVariableSet, RUSDCcypair);
                    CalculateForwardRatesforUSDPair(ref objForwardRateVariableSetRight);
                    objUtilityFunctions.AssignPairData(objForwardRateVariableSetRight, "RIGHT", ref objForwardRateVariableSet);

                    // Runs last because it combines the LUSD and RUSD forward fields of the cross
                    // set.
                    GetCrossPairDataCalculation(ref objForwardRateVariableSet);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Derives swap points for a date before spot from the O/N and T/N pillars, which must sit
        /// at indexes 0 and 1 as FilterSwapData orders them. Every O/N and T/N output is reset
        /// first, so stale values from an earlier call never remain.
        /// </summary>
        public void CalulateSwapPointForTomTodDeals(string USDCcypair, double[] arrayBidSwapPoints, double[] arrayAskSwapPoints, double[] arraytenordays, double NegativeTargetTenordays, ref double BidSwapPoint, ref double AskSwapPoint, ref double ONBidPoints, ref double ONAskPoints, ref double TNBidPoints, ref double TNAskPoints, ref double ONdays, ref double TNdays)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                int counter = 0;
                int i = 0;
                ONdays = 0;
                TNdays = 0;
                ONBidPoints = 0;
                TNBidPoints = 0;
                ONAskPoints = 0;
                TNAskPoints = 0;              
                // Counts the rows with negative days; the Spot row and any rows with zero or
                // positive days are not counted.
                while (i < arrayAskSwapPoints.Length)
                {
                    if (arraytenordays[i] < 0)
                    {
                        counter++;
                    }
                    i++;
                }

                if (counter > 2) //counter is number of tenors with -ve days
                {
                    throw new Exception("ON/TN Swap Points Setup Error for " + USDCcypair + ";" + PelroRioResponseCode.ON_TN_SETUP_ERROR.ToString());
                }

                // A row with 0 days contributes no points; this is how the Spot row is ignored
                // when it lands at index 1 because no T/N row exists. With fewer than two rows in
                // total, the index 1 reads throw.
                ONdays = arraytenordays[0];
                ONBidPoints = ONdays == 0 ? 0 : arrayBidSwapPoints[0];
                ONAskPoints = ONdays == 0 ? 0 : arrayAskSwapPoints[0];
                TNdays = arraytenordays[1];
                TNBidPoints = TNdays == 0 ? 0 : arrayBidSwapPoints[1];
                TNAskPoints = TNdays == 0 ? 0 : arrayAskSwapPoints[1];

                // When index 1 is the zero-point Spot row, adding it leaves the O/N points as they
                // were.
                if (TNdays == 0) //If only O/N (i.e. TomNext) is found; then only O/N swap points are considered and expected
                {
                    ONBidPoints = arrayBidSwapPoints[0] + arrayBidSwapPoints[1];
                    ONAskPoints = arrayAskSwapPoints[0] + arrayAskSwapPoints[1];
                }
                // A target earlier than the T/N day starts from the T/N points and adds the O/N
                // points per O/N day for the extra days. Otherwise the T/N points are scaled by
                // position. With ONdays -2, TNdays -1, O/N bid 0.0004 and T/N bid 0.0002, target
                // -2 gives 0.0002 + (-1)(0.0004 / -2) = 0.0004, and target -1 gives 0.0002.
                if (NegativeTargetTenordays < TNdays)
                {
                    BidSwapPoint = TNBidPoints + (NegativeTargetTenordays - TNdays) * (ONBidPoints / ONdays);
                    AskSwapPoint = TNAskPoints + (NegativeTargetTenordays - TNdays) * (ONAskPoints / ONdays);
                }

                else
                {
                    BidSwapPoint = TNBidPoints - (TNdays - NegativeTargetTenordays) * (TNBidPoints / TNdays);
                    AskSwapPoint = TNAskPoints - (TNdays - NegativeTargetTenordays) * (TNAskPoints / TNdays);
                }
                return;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }


        }

        /// <summary>
        /// Method to fetch the NDF Quote for a currency pair
        /// </summary>
        public bool GetInterpolatedNDFRate(ref ForwardRateVariableSet objForwardVariableSet)
        {
            // Sets the forward bid and ask for a non-deliverable pair by interpolating the stored
            // NDF outright rates at Tenordays. When the entity flag CheckForSpotRatesInNDF starts
            // with Y, the current spot is placed in front of the NDF curve as a day-0 point and is
            // also stored as the set's spot and factor. Otherwise the spot is set to 0 and the NDF
            // curve alone is used.
            DataTable objRatesTable;
            double[] arrayMaturity;
            double[] arrayAskSwapPoints;
            double[] arrayBidSwapPoints;
            double[] arraytenordays;
            bool CheckForSpotRateinNDF = false;
            DataTable objSpotRate = new DataTable();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                objRatesTable = new DataTable("RatesTable");
                objRatesTable = objDBFunctions.FetchNDFRates(objForwardVariableSet.Ccypair, objForwardVariableSet.RateSource);
                oLogger.LogDebugMessage("NDF rates table count = " + objRatesTable.Rows.Count);
                // The flag is read per entity; only a value starting with Y, in any case, brings
                // the spot into the curve.
                CheckForSpotRateinNDF = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckForSpotRatesInNDF", objForwardVariableSet.EntityID, "").ToString().ToUpper().StartsWith("Y");
                oLogger.LogDebugMessage("CheckForSpotRatesInNDF config value is - " + CheckForSpotRateinNDF.ToString());
                if (CheckForSpotRateinNDF)
                {
                    objSpotRate = objDBFunctions.FetchSpotRate(objForwardVariableSet.Ccypair, objForwardVariableSet.RateSource);
                    oLogger.LogDebugMessage("Spot rate table count = " + objSpotRate.Rows.Count);
                    objForwardVariableSet.SpotFactor = objDBFunctions.FetchSpotFactor(objForwardVariableSet.Ccypair);

                    if (objRatesTable.Rows.Count > 0 && objRatesTable != null && objSpotRate.Rows.Count > 0)
                    {
                        // The NDF rows are used in the order the store returns them; they are not
                        // sorted by TenorDays here.
                        DataRow[] drarrratings = objRatesTable.Select();
                        arrayBidSwapPoints = (from row in drarrratings select Convert.ToDouble(row["BidNDFRate"].ToString())).ToArray();
                        arrayAskSwapPoints = (from row in drarrratings select Convert.ToDouble(row["AskNDFRate"].ToString())).ToArray();
                        arraytenordays = (from row in drarrratings select Convert.ToDouble(row["TenorDays"].ToString())).ToArray();

                        // Each new array is one longer than the NDF data, with the rates shifted
                        // to index 1 so index 0 can take the spot. NDF rows at 30 and 90 days with
                        // bids 83.2 and 83.5 and a spot bid of 83.0 give days [0, 30, 90] and bid
                        // rates [83.0, 83.2, 83.5].
                        arrayMaturity = new double[arrayBidSwapPoints.Length + 1];
                        double[] arrayAskSwapPointsNew = new double[arrayAskSwapPoints.Length + 1];
                        double[] arraytenordaysNew = new double[arraytenordays.Length + 1];
                        Array.Copy(arrayBidSwapPoints, 0, arrayMaturity, 1, arrayBidSwapPoints.Length);
                        Array.Copy(arrayAskSwapPoints, 0, arrayAskSwapPointsNew, 1, arrayAskSwapPoints.Length);
                        Array.Copy(arraytenordays, 0, arraytenordaysNew, 1, arraytenordays.Length);
                        arrayMaturity[0] = Convert.ToDouble(objSpotRate.Rows[0]["BidSpot"]);
                        objForwardVariableSet.SpotRateBid = arrayMaturity[0];
                        arrayAskSwapPointsNew[0] = Convert.ToDouble(objSpotRate.Rows[0]["AskSpot"]);
                        objForwardVariableSet.SpotRateAsk = arrayAskSwapPointsNew[0];
                        arraytenordaysNew[0] = 0;
                        // This shorter LinearInterpolation overload receives the set's FEB config
                        // value as its mode, unlike the no-spot branch, which passes EXTRAPOLATE.
                        objForwardVariableSet.ForwardRateBid = objUtilityFunctions.LinearInterpolation(arraytenordaysNew, arrayMaturity, arraytenordaysNew.Length, arrayMaturity.Length, objForwardVariableSet.Tenordays, objForwardVariableSet.FEBConfigValue);
                        objForwardVariableSet.ForwardRateAsk = objUtilityFunctions.LinearInterpolation(arraytenordaysNew, arrayAskSwapPointsNew, arraytenordaysNew.Length, arrayAskSwapPointsNew.Length, objForwardVariableSet.Tenordays, objForwardVariableSet.FEBConfigValue);
                    }
                    else
                    {
                        // The spot check comes first, so when both tables are empty the
                        // spot-missing code is the one reported.
                        if (objSpotRate.Rows.Count == 0)
                        {
                            throw new Exception("SPOT Rates not found for  " + objForwardVariableSet.Ccypair + "; Error code: " + Convert.ToInt32(PelroRioResponseCode.SPOTRATE_NOT_PUBLISHED_OR_UPDATED));
                        }
                        else
                        {
                            throw new Exception("NDF Rates not found for " + objForwardVariableSet.Ccypair + "; Error code: " + Convert.ToInt32(PelroRioResponseCode.NDF_DATA_NOT_PRESENT));
                        }
                    }
                }
                else
                {
                    // Without the spot anchor the curve starts at the first NDF tenor, and the
                    // mode passed is EXTRAPOLATE rather than the set's FEB value.
                    if (objRatesTable.Rows.Count > 0 && objRatesTable != null)
                    {
                        DataRow[] drarrratings = objRatesTable.Select();
                        arrayBidSwapPoints = (from row in drarrratings select Convert.ToDouble(row["BidNDFRate"].ToString())).ToArray();
                        arrayAskSwapPoints = (from row in drarrratings select Convert.ToDouble(row["AskNDFRate"].ToString())).ToArray();
                        arraytenordays = (from row in drarrratings select Convert.ToDouble(row["TenorDays"].ToString())).ToArray();
                        objForwardVariableSet.SpotRateBid = 0;
                        objForwardVariableSet.SpotRateAsk = 0;
                        objForwardVariableSet.ForwardRateBid = objUtilityFunctions.LinearInterpolation(arraytenordays, arrayBidSwapPoints, arraytenordays.Length, arrayBidSwapPoints.Length, objForwardVariableSet.Tenordays, "EXTRAPOLATE");
                        objForwardVariableSet.ForwardRateAsk = objUtilityFunctions.LinearInterpolation(arraytenordays, arrayAskSwapPoints, arraytenordays.Length, arrayAskSwapPoints.Length, objForwardVariableSet.Tenordays, "EXTRAPOLATE");
                    }
                    else
                    {
                        throw new Exception("NDF Rates not found for " + objForwardVariableSet.Ccypair + ";" + Convert.ToInt32(PelroRioResponseCode.NDF_DATA_NOT_PRESENT).ToString());
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public void GetIRData(string currency, ref DataTable yieldCurveData)
        {
            try
            {
                // Replaces the caller's table with the yield curve for one currency; the bare
                // throw rethrows any exception unchanged.
                yieldCurveData = objDBFunctions.FetchYieldCurveData(currency);                
            }
            catch (Exception)
            {
                throw;
            }

            return;
        }

        /// <summary>
        /// Get standard pair, reversing the assets if ordering is not standard
        /// </summary>
        public string GetStandardPair(string currencyPair)
        {
            try
            {
                // When the pair's AssetOrder, trimmed and uppercased, is anything but STANDARD,
                // the result is rebuilt as Asset2, space, dash, space, Asset1. A standard pair
                // comes back exactly as passed in, so the two outcomes can differ in format.
                PairInfo standardPairInformation = new PairInfo();
                standardPairInformation = MarketPairFunctions.GetCurrencyPairDetails(currencyPair);
                if (!standardPairInformation.AssetOrder.ToUpper().Trim().Equals("STANDARD"))
                {
                    currencyPair =  standardPairInformation.Asset2 + " - " + standardPairInformation.Asset1;
                }
                return currencyPair;
            }
            catch (Exception)
            {
                throw;
            }
            
        }

        /// <summary>
        /// Produces bid and ask swap points from each currency's yield curve. Both curves are
        /// interpolated at the tenor by DayCount, then spot is multiplied by the rate ratio raised
        /// to tenordays / YearBasisShortTerm, minus one. With spot bid 1.10, left rate 0.05, right
        /// rate 0.03, 365 days and a basis of 365, the points are 1.10 × (1.05 / 1.03 − 1) ≈
        /// 0.02136.
        /// </summary>
        private bool GetSwapPointsFromInterestRates(string USDCcypair, double tenordays, double SpotBid, double SpotAsk, ref double bidSwapPoint, ref double askSwapPoint, ref double midSwapPoints, string FEBConfigValue)
        {
            DataTable dtLeft, dtRight;           
            string strCcypair = USDCcypair;
            string Ccy1 = string.Empty, Ccy2 = string.Empty;
            PairInfo oPairInfo = new PairInfo();
            double irLeft = 0;
            double irRight = 0;

            try
            {
                oPairInfo = MarketPairFunctions.GetCurrencyPairDetails(strCcypair);
                Ccy1 = oPairInfo.Asset1;
                Ccy2 = oPairInfo.Asset2;
                double year_basis = Convert.ToDouble(oPairInfo.YearBasisShortTerm);
                dtLeft = objDBFunctions.FetchYieldCurveData(Ccy1);
                if (dtLeft == null)
                {
                    throw new Exception("Error while fetching Yield Curve Data for " + Ccy1 + ";1109");
                }
                dtRight = objDBFunctions.FetchYieldCurveData(Ccy2);
                if (dtRight == null || dtRight.Rows.Count == 0)
                {
                    throw new Exception("Error while fetching Yield Curve Data for " + Ccy2 + ";1109");
                }

                double[] arrayIR;
                double[] arrayDayCount;

                // Each curve is loaded into parallel arrays of day counts and rates; the right
                // curve reuses the same variables after the left rate has been taken.
                arrayIR = new double[dtLeft.Rows.Count];
                arrayDayCount = new double[dtLeft.Rows.Count];

                for (int i = 0; i < dtLeft.Rows.Count; i++)
                {
                    arrayIR[i] = Convert.ToDouble(dtLeft.Rows[i]["IR"]);
                    arrayDayCount[i] = Convert.ToDouble(dtLeft.Rows[i]["DayCount"]);
                }

                irLeft = objUtilityFunctions.LinearInterpolation(arrayDayCount, arrayIR, arrayDayCount.Count(), arrayIR.Count(), tenordays, FEBConfigValue);

                arrayIR = new double[dtRight.Rows.Count];
                arrayDayCount = new double[dtRight.Rows.Count];

                for (int i = 0; i < dtRight.Rows.Count; i++)
                {
                    arrayIR[i] = Convert.ToDouble(dtRight.Rows[i]["IR"]);
                    arrayDayCount[i] = Convert.ToDouble(dtRight.Rows[i]["DayCount"]);
                }

                irRight = objUtilityFunctions.LinearInterpolation(arrayDayCount, arrayIR, arrayDayCount.Count(), arrayIR.Count(), tenordays, FEBConfigValue);

                if (tenordays >= 0)
                {
                    bidSwapPoint = SpotBid * (Math.Pow((1 + irLeft) / (1 + irRight), ((tenordays) / year_basis)) - 1);
                    askSwapPoint = SpotAsk * (Math.Pow((1 + irLeft) / (1 + irRight), ((tenordays) / year_basis)) - 1);
                }

                // The mid is the plain average of the two sides; 0.5 is exact as a float, so the f
                // suffix does not change the result.
                midSwapPoints = (bidSwapPoint + askSwapPoint) * 0.50f;
                
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
