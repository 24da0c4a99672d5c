/*
 * Exposes spot-rate, swap-point, yield-curve and holiday-calendar operations of the market spread
 * engine as thin pass-throughs to data-access singletons. Each method gets its data object through
 * GetInstance(), forwards its arguments unchanged, and for reads converts the returned DataTable
 * into a typed contract array with the ToList<T> extension followed by ToArray. Most readers
 * return null when the table has no rows, and several also return null for a null table first; a
 * few convert the table with no row check at all. Every method catches any exception and rethrows
 * it wrapped in PelroRioServiceException. No fields are shared, and no method here depends on
 * another being called first.
 */
using System;
using System.Data;
using System.ServiceModel;

using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.Services.MarketServices.SpreadEngine.DB;
using PelroRio.NDLib.Core;
using PelroRio.DataContracts.CVP;

using PelroRio.SVCLib.Core.Com;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;

using DB_YieldCurve = PelroRio.Services.MarketServices.DB.DB_YieldCurve;

namespace PelroRio.Services.MarketServices.SpreadEngine
{
    public partial class MarketSpreadEngine : IMarketSpreadEngine
    {
        /// <summary>
        /// Reads price history for one pair. Returns null for both a null table and a table with no
        /// rows, so callers cannot tell "no data" from "no table"; any failure is rethrown wrapped
        /// in PelroRioServiceException.
        /// </summary>
        public DCUSDGetSpotRatesCrossDetails_Fund[] GetPriceHistory(string I_PairCode)
        {
            try
            {
                // Range Breakout Indicator: Get Price History Function

                DataTable OA_dtPriceHistory = new DataTable();

                // Rows come from the DB_SpotRates singleton, and the pair code is passed through
                // unchanged; no validation of the pair code happens in this method.
                OA_dtPriceHistory = DB_SpotRates.GetInstance().DB_GetPriceHistory(I_PairCode);

                if (OA_dtPriceHistory == null)
                {
                    return null;
                }
                if (OA_dtPriceHistory.Rows.Count > 0)
                {
                    // Rows map onto DCUSDGetSpotRatesCrossDetails_Fund, the same contract type
                    // GetSpotRatesCrossDetails_SpotRate_Fund returns, so price history and the
                    // fund grid share one row shape.
                    return OA_dtPriceHistory.ToList<DCUSDGetSpotRatesCrossDetails_Fund>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Every operation wraps any exception, including null dereferences in this layer,
                // in PelroRioServiceException, so callers only ever see that fault type.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the spot-rate cross grid for a search string. The filter types, the display
        /// flags for additional columns, subtracted bid/ask and two-way quotes, and the rateset
        /// name all arrive as strings and are forwarded without parsing. Null means either no table
        /// or a table with no rows.
        /// </summary>
        public DCUSDGetSpotRatesCrossDetails[] GetSpotRatesCrossDetails_SpotRate(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset)
        {
            try
            {
                DataTable OA_drSpotRatesCrossDetails = new DataTable();

                // All seven arguments are positional strings, so swapping two of them would still
                // compile and silently send the wrong flag to the data layer; keep this order in
                // step with DB_SpotRatesCrossDetails.
                OA_drSpotRatesCrossDetails = DB_SpotRates.GetInstance().DB_SpotRatesCrossDetails(I_SearchString, P_strAssetFilterType, P_strPairFilterType, strUseAdditionalColumnsInRealTimeSpotRate, strShowSubstactedBidAskOnSpotRate, UseSpotTwoWayQuote, strrateset);

                if (OA_drSpotRatesCrossDetails == null)
                {
                    return null;
                }
                if (OA_drSpotRatesCrossDetails.Rows.Count > 0)
                {
                    return OA_drSpotRatesCrossDetails.ToList<DCUSDGetSpotRatesCrossDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Follows the same null-or-no-rows-to-null rule as the spot-rate grid. It differs from
        /// GetHistoricalRatesViewerDetails_SpotRate only in taking a long entity id instead of a
        /// closing date and in calling DB_RatesViewerDetails.
        /// </summary>
        public DCGetRatesViewerDetails[] GetRatesViewerDetails_SpotRate(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string UseSpotTwoWayQuote, long strEntityID)
        {
            try
            {
                DataTable OA_drSpotRatesCrossDetails = new DataTable();

                OA_drSpotRatesCrossDetails = DB_SpotRates.GetInstance().DB_RatesViewerDetails(I_SearchString, P_strAssetFilterType, P_strPairFilterType, UseSpotTwoWayQuote, strEntityID);

                if (OA_drSpotRatesCrossDetails == null)
                {
                    return null;
                }
                if (OA_drSpotRatesCrossDetails.Rows.Count > 0)
                {
                    return OA_drSpotRatesCrossDetails.ToList<DCGetRatesViewerDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Historical counterpart of the rates viewer: ClosingDate is passed on as a string, and no
        /// parsing or format check of the date happens here.
        /// </summary>
        public DCGetRatesViewerDetails[] GetHistoricalRatesViewerDetails_SpotRate(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string UseSpotTwoWayQuote, string ClosingDate)
        {
            try
            {
                DataTable OA_drSpotRatesCrossDetails = new DataTable();

                OA_drSpotRatesCrossDetails = DB_SpotRates.GetInstance().DB_HistoricalRatesViewerDetails(I_SearchString, P_strAssetFilterType, P_strPairFilterType, UseSpotTwoWayQuote, ClosingDate);

                if (OA_drSpotRatesCrossDetails == null)
                {
                    return null;
                }
                if (OA_drSpotRatesCrossDetails.Rows.Count > 0)
                {
                    // Both viewer methods map rows to DCGetRatesViewerDetails, so live and
                    // historical results share one row shape and one client-side handling path.
                    return OA_drSpotRatesCrossDetails.ToList<DCGetRatesViewerDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Fund variant of the spot-rate grid: only the search string is forwarded, none of the
        /// filter or display flags that GetSpotRatesCrossDetails_SpotRate passes.
        /// </summary>
        public DCUSDGetSpotRatesCrossDetails_Fund[] GetSpotRatesCrossDetails_SpotRate_Fund(string I_SearchString)
        {
            try
            {
                //fund

                DataTable OA_drSpotRatesCrossDetails = new DataTable();

                OA_drSpotRatesCrossDetails = DB_SpotRates.GetInstance().DB_SpotRatesCrossDetails_Fund(I_SearchString);

                if (OA_drSpotRatesCrossDetails == null)
                {
                    return null;
                }
                if (OA_drSpotRatesCrossDetails.Rows.Count > 0)
                {
                    return OA_drSpotRatesCrossDetails.ToList<DCUSDGetSpotRatesCrossDetails_Fund>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Writes a close rate for a share; the rate arrives as a string, and the bool from the
        /// data layer is returned unchanged, so a false result reaches the caller as false rather
        /// than as an exception.
        /// </summary>
        public bool DB_UpdateIndexTableTHBDetails(string strShareName, string strCloseRate, string strUserName)
        {
            try
            {
                // The fully qualified name pins this call to the MarketServices.DB class, whatever
                // the unqualified DB_SpotRates used by the read methods above resolves to through
                // the usings.
                return MarketServices.DB.DB_SpotRates.GetInstance().DB_UpdateIndexTableTHBDetails(strShareName, strCloseRate, strUserName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Writes a batch of THB rate rows. intCount travels separately from OA_udfSpotRate, and
        /// nothing here compares it with the array length, so how a mismatch is handled is left to
        /// the data layer.
        /// </summary>
        public bool InsertUpdateSpotRatesTHBDetails_SpotRate(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strRatesetName, long strEntityID, string strUserID)
        {
            try
            {
                //' This function is used to modify the rates

                return MarketServices.DB.DB_SpotRates.GetInstance().DB_InsertUpdateSpotRatesTHBDetails(OA_udfSpotRate, intCount, strRatesetName, strEntityID, strUserID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The general, fund and collateral writes share one signature and differ only in which
        /// DB_InsertUpdateSpotRatesDetails variant they call; the caller's host IP address is
        /// forwarded alongside the user id.
        /// </summary>
        public bool InsertUpdateSpotRatesDetails(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strRatesetName, long strEntityID, string strUserID, string strUseAdditionalColumnsInRealTimeSpotRate, string StrCurrentHostIPAddress)
        {
            try
            {
                //' This function is used to modify the rates

                return MarketServices.DB.DB_SpotRates.GetInstance().DB_InsertUpdateSpotRatesDetails(OA_udfSpotRate, intCount, strRatesetName, strEntityID, strUserID, strUseAdditionalColumnsInRealTimeSpotRate, StrCurrentHostIPAddress);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Fund variant of the rate write; arguments go to DB_InsertUpdateSpotRatesDetails_Fund in
        /// the same order as the general write.
        /// </summary>
        public bool InsertUpdateSpotRatesDetails_Fund(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strRatesetName, long strEntityID, string strUserID, string strUseAdditionalColumnsInRealTimeSpotRate, string StrCurrentHostIPAddress)
        {
            try
            {
                //' This function is used to modify the rates
                return MarketServices.DB.DB_SpotRates.GetInstance().DB_InsertUpdateSpotRatesDetails_Fund(OA_udfSpotRate, intCount, strRatesetName, strEntityID, strUserID, strUseAdditionalColumnsInRealTimeSpotRate, StrCurrentHostIPAddress);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Collateral variant; same arguments and order, sent to
        /// DB_InsertUpdateSpotRatesDetails_Collateral.
        /// </summary>
        public bool InsertUpdateSpotRatesDetails_Collateral(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strRatesetName, long strEntityID, string strUserID, string strUseAdditionalColumnsInRealTimeSpotRate, string StrCurrentHostIPAddress)
        {
            try
            {
                //' This function is used to modify the rates
                return MarketServices.DB.DB_SpotRates.GetInstance().DB_InsertUpdateSpotRatesDetails_Collateral(OA_udfSpotRate, intCount, strRatesetName, strEntityID, strUserID, strUseAdditionalColumnsInRealTimeSpotRate, StrCurrentHostIPAddress);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Swap codes come back as CVPair items, the pair type also used by the yield-curve and
        /// calendar lookups below; a null table or one with no rows yields null.
        /// </summary>
        public CVPair[] GetSwapCodeDetails_SwapPoint()
        {
            try
            {
                DataTable OA_drGetSwapCodeDetails = new DataTable();

                OA_drGetSwapCodeDetails = DB_SwapPointSetup.GetInstance().DB_GetSwapCodeDetails();

                if (OA_drGetSwapCodeDetails != null)
                {
                    if (OA_drGetSwapCodeDetails.Rows.Count > 0)
                    {
                        return OA_drGetSwapCodeDetails.ToList<CVPair>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Saves one NDF swap-point row from thirteen positional string arguments. Rates, spots,
        /// tenor days and ids are all strings, so no numeric or date checks happen in this method,
        /// and the order must match DB_InsertRatesNDFRateSwapPointDetails exactly.
        /// </summary>
        public bool InsertRatesNDFRate_SwapPoint(string strCCy, string strMaturity, string strRate, string strMode, string strBidSpot, string strAskSpot, string strBidAskFwd, string I_Id, string I_Pair, string StrTenorCode, string strRSPSwapPointsCode, string strTenorDays, string strUserID)
        {
            try
            {
                // This function is used to modify the NDF rates
                return DB_SwapPointSetup.GetInstance().DB_InsertRatesNDFRateSwapPointDetails(strCCy, strMaturity, strRate, strMode, strBidSpot, strAskSpot, strBidAskFwd, I_Id, I_Pair, StrTenorCode, strRSPSwapPointsCode, strTenorDays, strUserID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Spreads for one swap code filtered by strMM_LIBOR; both strings are forwarded untouched.
        /// </summary>
        public DCGetSwapCcyPairSpreadsDetails[] GetSwapCcyPairSpreadsDetails_SwapPoint(string strMM_LIBOR, string strSwapCode)
        {
            try
            {
                DataTable OA_drGetSwapCcyPairSpreadsDetails = new DataTable();

                OA_drGetSwapCcyPairSpreadsDetails = DB_SwapPointSetup.GetInstance().DB_GetSwapCcyPairSpreadsDetails(strMM_LIBOR, strSwapCode);
                if (OA_drGetSwapCcyPairSpreadsDetails != null)
                {
                    if (OA_drGetSwapCcyPairSpreadsDetails.Rows.Count > 0)
                    {
                        // Reached only when the table is non-null and has rows; the nested checks
                        // give the same null results as the flat checks used by the spot-rate
                        // reads.
                        return OA_drGetSwapCcyPairSpreadsDetails.ToList<DCGetSwapCcyPairSpreadsDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Only the row count decides between a converted array and null here; there is no separate
        /// null-table branch as in the swap-code and spread reads.
        /// </summary>
        public DCGETUpdateDayCountCcyPairSpreadsDetails[] GetUpdateDayCountCcyPairSpreadsDetails_SwapPoint(bool blnSoft_Maturity_MODE)
        {
            try
            {
                DataTable OA_drGetCcyPairSpreadsDetails = new DataTable();

                OA_drGetCcyPairSpreadsDetails = DB_SwapPointSetup.GetInstance().DB_GETUpdateDayCountCcyPairSpreadsDetails(blnSoft_Maturity_MODE);

                if (OA_drGetCcyPairSpreadsDetails.Rows.Count > 0)
                {
                    return OA_drGetCcyPairSpreadsDetails.ToList<DCGETUpdateDayCountCcyPairSpreadsDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool DB_UpdateDayCountNewDetails(string strUserID)
        {
            try
            {
                // Runs the day-count update attributed to strUserID; the bool result from the data
                // layer is passed through unchanged.
                return DB_SwapPointSetup.GetInstance().DB_UpdateDayCountNewDetails(strUserID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The whole RatesSwapPoint array goes to the data layer in a single call, so any per-row
        /// handling, including of an empty array, happens there.
        /// </summary>
        public bool DB_InsertTenureINRatesSwapPointDetails(RatesSwapPoint[] I_RatesSwapPoint)
        {
            try
            {
                return DB_SwapPointSetup.GetInstance().DB_InsertTenureINRatesSwapPointDetails(I_RatesSwapPoint);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public CVPair[] GetRatesetRatesMoneyCcyDetails_YieldCurve()
        {
            try
            {
                DataTable OA_drGetRatesetRates = new DataTable();

                // The using alias binds DB_YieldCurve to MarketServices.DB.DB_YieldCurve, and an
                // alias takes precedence over types brought in by the namespace usings, so every
                // yield-curve call in this file goes to that class.
                OA_drGetRatesetRates = DB_YieldCurve.GetInstance().DB_RatesetRatesMoneyCcyDetails();

                if (OA_drGetRatesetRates.Rows.Count > 0)
                {
                    return OA_drGetRatesetRates.ToList<CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// I_blnCloseDbCon and blnSoft_Maturity_MODE are forwarded unchanged; this method opens and
        /// closes no connection itself.
        /// </summary>
        public CVPair[] GetCheckForCommomDataDetails_YieldCurve(bool I_blnCloseDbCon, bool blnSoft_Maturity_MODE)
        {
            try
            {
                DataTable OA_drCheckForCommomData = new DataTable();

                OA_drCheckForCommomData = DB_YieldCurve.GetInstance().DB_CheckForCommomDataDetails(I_blnCloseDbCon, blnSoft_Maturity_MODE);
                if (OA_drCheckForCommomData.Rows.Count > 0)
                {
                    return OA_drCheckForCommomData.ToList<CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public CVPair[] GetQuotedDaysDetails_YieldCurve(bool blnSoft_Maturity_MODE)
        {
            try
            {
                DataTable OA_drGetQuotedDays = new DataTable();

                // The soft-maturity flag is the only input; rows become CVPair items, and a table
                // with no rows gives null.
                OA_drGetQuotedDays = DB_YieldCurve.GetInstance().DB_GetQuotedDaysDetails(blnSoft_Maturity_MODE);

                if (OA_drGetQuotedDays.Rows.Count > 0)
                {
                    return OA_drGetQuotedDays.ToList<CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Calls the three-argument (string, string, bool) overload of
        /// DB_GetYieldCurveCcyPairSpreadsDetails and maps rows to
        /// DCGetYieldCurveCcyPairSpreadsDetails2.
        /// </summary>
        public DCGetYieldCurveCcyPairSpreadsDetails2[] GetCcyPairSpreadsDetails_YieldCurve(string strYcType, string strViewData, bool isMakerModeON)
        {
            try
            {
                DataTable OA_drGetCcyPairSpreadsDetails = new DataTable();

                OA_drGetCcyPairSpreadsDetails = DB_YieldCurve.GetInstance().DB_GetYieldCurveCcyPairSpreadsDetails(strYcType, strViewData, isMakerModeON);

                if (OA_drGetCcyPairSpreadsDetails.Rows.Count > 0)
                {
                    return OA_drGetCcyPairSpreadsDetails.ToList<DCGetYieldCurveCcyPairSpreadsDetails2>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Saves one yield-curve NDF row from sixteen positional arguments: fifteen strings and the
        /// isMakerModeON flag. Compared with the swap-point write, it carries strMid in place of
        /// strMode and adds the maker-mode flag, the checker value and the host IP address, all
        /// sent in this order.
        /// </summary>
        public bool InsertRatesNDFRate_YieldCurve(string strCCy, string strMaturity, string strRate, string strMid, string strBidSpot, string strAskSpot, string strBidAskFwd, string I_Id, string I_Pair, string StrTenorCode, string strYieldCurveCode, string strTenorDays, bool isMakerModeON, string strYCchecker_YN, string StrUserID, string strCurrentHostIPAddress)
        {
            try
            {
                // This function is used to modify the NDF rates
                return DB_YieldCurve.GetInstance().DB_InsertRatesNDFRateYieldCurveDetails(strCCy, strMaturity, strRate, strMid, strBidSpot, strAskSpot, strBidAskFwd, I_Id, I_Pair, StrTenorCode, strYieldCurveCode, strTenorDays, isMakerModeON, strYCchecker_YN, StrUserID, strCurrentHostIPAddress);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The four-argument (string, bool, bool, bool) call selects a different overload of
        /// DB_GetYieldCurveCcyPairSpreadsDetails by argument types, and its rows map to
        /// DCGetYieldCurveCcyPairSpreadsDetails, not the ...2 type used by the three-argument form.
        /// </summary>
        public DCGetYieldCurveCcyPairSpreadsDetails[] GetCcyPairSpreadsDetailsViewData_YieldCurve(string strviewdata, bool blnMultiEntityFlag, bool isMakerModeON, bool blnSoft_Maturity_MODE)
        {
            try
            {
                DataTable OA_drGetCcyPairSpreadsDetails = new DataTable();

                OA_drGetCcyPairSpreadsDetails = DB_YieldCurve.GetInstance().DB_GetYieldCurveCcyPairSpreadsDetails(strviewdata, blnMultiEntityFlag, isMakerModeON, blnSoft_Maturity_MODE);

                if (OA_drGetCcyPairSpreadsDetails.Rows.Count > 0)
                {
                    return OA_drGetCcyPairSpreadsDetails.ToList<DCGetYieldCurveCcyPairSpreadsDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Body is identical to GetCcyPairSpreadsDetails_YieldCurve, with the same overload,
        /// mapping and null rule, so a change to one needs the same change in the other to keep
        /// both operations in agreement.
        /// </summary>
        public DCGetYieldCurveCcyPairSpreadsDetails2[] DB_GetYieldCurveCcyPairSpreadsDetails(string strYcType, string strViewData, bool isMakerModeON)
        {
            try
            {
                DataTable OA_drGetCcyPairSpreadsDetails = new DataTable();

                OA_drGetCcyPairSpreadsDetails = DB_YieldCurve.GetInstance().DB_GetYieldCurveCcyPairSpreadsDetails(strYcType, strViewData, isMakerModeON);

                if (OA_drGetCcyPairSpreadsDetails.Rows.Count > 0)
                {
                    return OA_drGetCcyPairSpreadsDetails.ToList<DCGetYieldCurveCcyPairSpreadsDetails2>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Adds a tenor for one currency and maturity; strTenureDays stays a string and
        /// isMakerModeON is forwarded as given.
        /// </summary>
        public bool InsertTenureINRates_YieldCurve(string strCCy, string strMaturity, string strTenureDays, bool isMakerModeON)
        {
            try
            {
                return DB_YieldCurve.GetInstance().DB_InsertTenureINRatesYieldCurveDetails(strCCy, strMaturity, strTenureDays, isMakerModeON);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DCReadHolidayCalendar[] ReadHolidayCalendar_CalenderFunctions(string strFromdate, string strTodate, string strweekend, bool blnchkstate, string strcurrency)
        {
            try
            {
                DataTable OA_drReadHolidayCalendar = new DataTable();

                // Dates, weekend definition and currency are strings passed straight to the
                // calendar data object; no date parsing happens here.
                OA_drReadHolidayCalendar = DB_PelroRioCalenderFunction.GetInstance().DB_ReadHolidayCalendar(strFromdate, strTodate, strweekend, blnchkstate, strcurrency);

                if (OA_drReadHolidayCalendar == null)
                {
                    return null;
                }

                // Only a null table yields null; a table with no rows still goes through ToList,
                // so the result for an empty table is whatever that conversion returns rather than
                // null.
                return OA_drReadHolidayCalendar.ToList<DCReadHolidayCalendar>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// RowsPerPage and PageNumber reach the data layer unchecked, so zero or negative values
        /// are not caught in this method.
        /// </summary>
        public DCReadHolidayCalendarPageing[] ReadHolidayCalendar_CalenderFunctionsPeging(string strFromdate, string strTodate, string strweekend, bool blnchkstate, string strcurrency, int RowsPerPage, int PageNumber)
        {
            try
            {
                DataTable OA_drReadHolidayCalendar = new DataTable();

                OA_drReadHolidayCalendar = DB_PelroRioCalenderFunction.GetInstance().DB_ReadHolidayCalendarPeging(strFromdate, strTodate, strweekend, blnchkstate, strcurrency, RowsPerPage, PageNumber);
                if (OA_drReadHolidayCalendar == null)
                {
                    return OA_drReadHolidayCalendar.ToList<DCReadHolidayCalendarPageing>().ToArray();
                }

                // No row count is checked; the converted table is returned for any page, including
                // a page with no rows.
                return OA_drReadHolidayCalendar.ToList<DCReadHolidayCalendarPageing>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// calendarIDs carries the ids to delete as a single string, which is not split, parsed or
        /// checked here.
        /// </summary>
        public bool DB_DeleteHolidayCalendar(string Global_Server_Date, string userID, string CurrentHostIPAddress, string calendarIDs, int EntityID)
        {
            try
            {
                return DB_PelroRioCalenderFunction.GetInstance().DB_DeleteHolidayCalendar(Global_Server_Date, userID, CurrentHostIPAddress, calendarIDs, EntityID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DCLoadPairHolidayVolatility[] LoadPairHolidayVolatility_CalenderFunctions(string strHolidayType, string strHoliday, bool blnHolidayDate, bool chkLoadActive)
        {
            try
            {
                // The table is converted in one expression with no null or row check, so the
                // null-for-empty rule of the grids above does not apply to this result.
                return DB_PelroRioCalenderFunction.GetInstance().DB_LoadPairHolidayVolatility(strHolidayType, strHoliday, blnHolidayDate, chkLoadActive).ToList<DCLoadPairHolidayVolatility>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DCLoadPairHolidayVolatilityPaging[] LoadPairHolidayVolatility_CalenderFunctionsPaging(string strHolidayType, string strHoliday, bool blnHolidayDate, bool chkLoadActive, int RowsPerPage, int PageNumber)
        {
            try
            {
                // Paging counterpart of the load above; RowsPerPage and PageNumber are forwarded
                // as given, and the result is converted without a row check.
                return DB_PelroRioCalenderFunction.GetInstance().DB_LoadPairHolidayVolatilityPaging(strHolidayType, strHoliday, blnHolidayDate, chkLoadActive, RowsPerPage, PageNumber).ToList<DCLoadPairHolidayVolatilityPaging>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DCGetAllDateLookupDetails[] GetAllDateLookupDetails_CalenderFunctions(int int_EntityID, bool chkTrasactionDate, string I_TransFrom_Date, string I_TransTo_Date, string I_strPubDates, string I_strSort)
        {
            try
            {
                // The transaction-date flag, date range, published dates and sort string are all
                // forwarded unchanged, and the result is converted without a null or row check.
                return DB_PelroRioCalenderFunction.GetInstance().DB_GetAllDateLookupDetails(int_EntityID, chkTrasactionDate, I_TransFrom_Date, I_TransTo_Date, I_strPubDates, I_strSort).ToList<DCGetAllDateLookupDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public CVPair[] GetEntity_CalenderFunctions()
        {
            try
            {
                DataTable OA_drEntity = new DataTable();

                // Entities come back as CVPair items; a null table or one with no rows gives null.
                OA_drEntity = DB_PelroRioCalenderFunction.GetInstance().DB_GetEntity();

                if (OA_drEntity == null)
                {
                    return null;
                }
                else
                {
                    if (OA_drEntity.Rows.Count > 0)
                    {
                        return OA_drEntity.ToList<CVPair>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DCReadAllCurrencyHoliday[] ReadAllCurrencyHoliday_CalenderFunctions(int month, int year)
        {
            try
            {
                DataTable OA_drEntity = new DataTable();

                // month and year go through as ints with no range check, so a value such as month
                // 13 reaches the data layer unchanged.
                OA_drEntity = DB_PelroRioCalenderFunction.GetInstance().DB_ReadAllCurrencyHoliday(month, year);
                if (OA_drEntity == null)
                {
                    return null;
                }
                else
                {
                    if (OA_drEntity.Rows.Count > 0)
                    {
                        return OA_drEntity.ToList<DCReadAllCurrencyHoliday>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DCReadAllPairCurrency[] ReadAllPairCurrency_CalenderFunctions(int month, int year)
        {
            try
            {
                // Takes the same month and year inputs as ReadAllCurrencyHoliday_CalenderFunctions
                // but converts the table without a null or row check.
                return DB_PelroRioCalenderFunction.GetInstance().DB_ReadAllPairCurrency(month, year).ToList<DCReadAllPairCurrency>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DCHolidayReturnValue UpdateInsertHolidayDef_CalenderFunctions(int EntityID, string UserID, string CurrentHostIPAddress, string globalServerDate, DCHoliday[] grdHolidayDef, DCCheckBox[] dtCheckBox)
        {
            try
            {
                // Holiday definitions and checkbox rows go to the data layer together in one call,
                // and the DCHolidayReturnValue built there is returned as is; this layer adds
                // nothing to it.
                return DB_PelroRioCalenderFunction.GetInstance().DB_UpdateInsertHolidayDef(EntityID, UserID, CurrentHostIPAddress, globalServerDate, grdHolidayDef, dtCheckBox);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DCFillHolidayCalendarAuditTrailGrid[] FillHolidayCalendarAuditTrailGrid_CalenderFunctions(string I_strFromDate, string I_strToDate, string I_strCurrency)
        {
            try
            {
                DataTable OA_drAuditTrail = new DataTable();

                // Audit rows are read for a string date range and a currency; a null table or one
                // with no rows gives null.
                OA_drAuditTrail = DB_PelroRioCalenderFunction.GetInstance().DB_FillHolidayCalendarAuditTrailGrid(I_strFromDate, I_strToDate, I_strCurrency);

                if (OA_drAuditTrail == null)
                {
                    return null;
                }

                if (OA_drAuditTrail.Rows.Count > 0)
                {
                    return OA_drAuditTrail.ToList<DCFillHolidayCalendarAuditTrailGrid>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The parentheses around the new exception change nothing; it is wrapped and
                // rethrown like every other failure in this file.
                throw (new PelroRioServiceException(ex));
            }
        }

        public DCGetDateLookUpAuditTrail[] GetDateLookUpAuditTrail_CalenderFunctions(string strEntityID)
        {
            try
            {
                DataTable OA_drAuditTrail = new DataTable();

                // The entity id arrives here as a string and is forwarded without conversion,
                // unlike the long id taken by GetRatesViewerDetails_SpotRate.
                OA_drAuditTrail = MarketServices.DB.DB_PelroRioCalenderFunction.GetInstance().DB_GetDateLookUpAuditTrail(strEntityID);

                if (OA_drAuditTrail.Rows.Count > 0)
                {
                    return OA_drAuditTrail.ToList<DCGetDateLookUpAuditTrail>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public CVPair[] FillCurrency_CalenderFunctions()
        {
            try
            {
                DataTable OA_dtGetCurrency = new DataTable();

                // Currencies come back as CVPair items; only the row count decides between an
                // array and null.
                OA_dtGetCurrency = MarketServices.DB.DB_PelroRioCalenderFunction.GetInstance().DB_FillCurrency();

                if (OA_dtGetCurrency.Rows.Count > 0)
                {
                    return OA_dtGetCurrency.ToList<CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The date range arrives as DateTime values rather than strings, so the data layer gets
        /// typed dates; the result is converted with no null or row check.
        /// </summary>
        public DCFillDaysHoliday[] FillDaysHoliday_CalenderFunctions(DateTime strStartDate, DateTime strEndDate, string strccy, string strHolidayType)
        {
            try
            {
                return MarketServices.DB.DB_PelroRioCalenderFunction.GetInstance().DB_FillDaysHoliday(strStartDate, strEndDate, strccy, strHolidayType).ToList<DCFillDaysHoliday>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
