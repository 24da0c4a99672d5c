/*
 * Prices FX cash, swap, non-deliverable forward and rollover requests. Each public entry point
 * first calls an Initializations overload, which builds the logger and the helper objects into
 * instance fields. The entry point then pre-allocates the response legs and hands off to a private
 * pricing routine. Every pricing routine runs one pipeline on a ForwardRateVariableSet per leg:
 * load request data, attach a swap-points table, fetch spot rates and spot factor, compute forward
 * rates, and copy the result into a response leg. Swap and rollover pricing fetch spot once for
 * the near leg and copy it onto the far leg, so both legs price off one spot snapshot. The public
 * methods wrap failures in PelroRioServiceException; three of them first pass the exception and
 * the error-code map to GenerateResponseDetails.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using PelroRio.DataContracts.FXCashRates;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Util;
using PelroRioServiceException = PelroRio.SVCLib.Core.Com.PelroRioServiceException;
using PelroRioResponseCode = PelroRio.DataContracts.FXCash.PelroRioResponseCode;

namespace PelroRio.Services.FXCashRates
{
    /// <summary>
    /// Service implementation whose helpers and logger are instance fields. Every public call
    /// overwrites them through Initializations, so a helper is only valid after that call has run
    /// in the current request.
    /// </summary>
    public class FXCashRatesService : IFXCashRatesService
    {
        /// <summary>
        /// Helper objects rebuilt by Initializations on each public call. Each one receives the
        /// current oLogger, so replacing the logger first is what routes helper logging to it.
        /// </summary>
        PrimaryFunctions objPrimaryFunctions;

        /// <summary>
        /// Built only by the FXRatesRequestDTO overload of Initializations. The RollOverCostRequest
        /// overload leaves it as it was.
        /// </summary>
        getInitialData objgetInitialData;

        /// <summary>
        /// Shared variable set used by GetSpotRatesAndSpotFactor and GetNDFRate. getFXRates and the
        /// swap routines declare local sets instead, so their legs never share this one.
        /// </summary>
        ForwardRateVariableSet objForwardVariableSet;

        UtilityFunctions objUtilityFunctions;

        DBFunctions objDBFunctions;

        /// <summary>
        /// Error-code lookup filled by CreateResponseDetailDictionary at the start of GetFXRates
        /// and GetRolloverRates. It is passed into AssignInputData and GenerateResponseDetails.
        /// </summary>
        private Dictionary<string, string> dictErrorCodeMapping;
        /// <summary>
        /// Main service log, created in the constructor. Initializations may replace it per call.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Second log under the RV service name. Only the constructor sets it up here.
        /// </summary>
        private Logger oLoggerRV;
        /// <summary>
        /// Timestamped log file path built by the constructor. It holds a directory taken from the
        /// LOG/LogPath setting plus a name like yyyyMMdd_hhmmss_FX_MTM.Log.
        /// </summary>
        String strLogfilepath = "";

        /// <summary>
        /// Static tables shared by every instance of the service in the process, since they belong
        /// to the type and not to one instance.
        /// </summary>
        internal static DataTable static_dtSpotRate = new DataTable();
        internal static DataTable static_dtSwapPoints = new DataTable();
        internal static DataTable static_dtNDF = new DataTable();
        /// <summary>
        /// Static nested concurrent dictionaries, keyed by string, so threads serving different
        /// requests can read and write entries without extra locking.
        /// </summary>
        internal static ConcurrentDictionary<string, ConcurrentDictionary<string, string>> static_spotDict =
            new ConcurrentDictionary<string, ConcurrentDictionary<string, string>>();
        /// <summary>
        /// Swap dictionary keyed by a pair of strings. Tuple compares by value, so two tuples
        /// holding equal strings find the same entry.
        /// </summary>
        internal static
            ConcurrentDictionary<Tuple<string, string>, ConcurrentDictionary<string, string>> static_swapDict =
            new ConcurrentDictionary<Tuple<string, string>, ConcurrentDictionary<string, string>>();
        /// <summary>
        /// NDF dictionary with the same keying as the swap dictionary: a pair of strings compared
        /// by value.
        /// </summary>
        internal static
            ConcurrentDictionary<Tuple<string, string>, ConcurrentDictionary<string, string>> static_NDFDict =
            new ConcurrentDictionary<Tuple<string, string>, ConcurrentDictionary<string, string>>();

        /// <summary>
        /// Lock object held per instance, not static. Locking on it only serializes code running on
        /// the same service instance.
        /// </summary>
        internal object balanceLock = new object();

        public FXCashRatesService()
        {
            // Reads the configured log path. An empty string is returned when the key is missing.
            strLogfilepath = PELRORIO_INI_READER.Instance().Read("LOG", "LogPath", "");
            // GetDirectoryName drops the file name, so a setting such as C:\Logs\svc.log yields
            // C:\Logs, and only the folder is kept.
            strLogfilepath = Path.GetDirectoryName(strLogfilepath);
            // The hh specifier is the 12-hour clock, so the name carries no AM/PM marker.
            strLogfilepath = strLogfilepath + "\\" + DateTime.Now.ToString("yyyyMMdd_hhmmss") + "_FX_MTM.Log";
            InitializeClassObject();
        }

        /// <summary>
        /// Creates both loggers only when their fields are still null, so calling it again keeps
        /// existing loggers. Each logger is built inside its own try block, so a failure in one
        /// does not stop the other.
        /// </summary>
        private void InitializeClassObject()
        {
            if (oLogger == null)
            {
                try
                {
                    // Uses the configured level and file format. The user field is NOUSER and the
                    // directory comes from LOG/ServiceLogPath.
                    oLogger = new Logger("NOUSER", "PelroRio_FXCashRates_Service", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // Size control switches on only for the exact strings YES or Y. The comparison
                    // is case-sensitive, so yes or y leaves growth unchecked.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // The size limit is given in kilobytes and defaults to 1024. A non-numeric
                        // value makes Convert.ToInt32 throw, which sends control to the fallback
                        // below.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                }
                catch (Exception)
                {
                    // Fallback used when building or configuring the logger throws. It is forced
                    // to DEBUG level and INTERNAL format, replacing any logger created before the
                    // exception.
                    oLogger = new Logger("NOUSER", "PelroRio_FXCashRates_Service", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
            }

            if (oLoggerRV == null)
            {
                try
                {
                    // Same setup as the main logger, but under the RV service name with an empty
                    // user field.
                    oLoggerRV = new Logger("", "PelroRio_FXCashRates_RV_Service", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        oLoggerRV.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                }
                catch (Exception)
                {
                    // Fallback for the RV logger, again with DEBUG level and INTERNAL format.
                    oLoggerRV = new Logger("", "PelroRio_FXCashRates_RV_Service", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
            }
        }

        /// <summary>
        /// Rebuilds the helper objects for FX rate requests. Each helper is constructed with
        /// oLogger, so whichever logger the field holds at this point becomes the helpers' logger.
        /// </summary>
        private void Initializations(FXRatesRequestDTO oFXRatesRequest)
        {
            // A fresh SYSTEM logger is created only when the request carries none. Otherwise the
            // field keeps its current logger, and the request's own logger is not copied into it.
            if (oFXRatesRequest.oLogger == null)
            {
                oLogger = GlobalInternalStaticMethods.InitializeLogger("FXCashRates", "SYSTEM", false);
            }
            objgetInitialData = new getInitialData(oLogger);

            objPrimaryFunctions = new PrimaryFunctions(oLogger);
            objForwardVariableSet = new ForwardRateVariableSet();
            objUtilityFunctions = new UtilityFunctions(oLogger);
            objDBFunctions = new DBFunctions(oLogger);
        }

        /// <summary>
        /// Overload for rollover cost requests. It always replaces the logger and builds every
        /// helper except getInitialData.
        /// </summary>
        private void Initializations(RollOverCostRequest oFXRatesRequest)
        {
            oLogger = GlobalInternalStaticMethods.InitializeLogger("FXCashRates", "SYSTEM", false);

            objPrimaryFunctions = new PrimaryFunctions(oLogger);
            objForwardVariableSet = new ForwardRateVariableSet();
            objUtilityFunctions = new UtilityFunctions(oLogger);

            objDBFunctions = new DBFunctions(oLogger);
        }

        /// <summary>
        /// Main pricing entry point. It allocates every leg object, builds the error map,
        /// dispatches on ProductCode, and then records streaming subscriptions for RFS requests.
        /// </summary>
        public FXRatesResponseDTO GetFXRates(FXRatesRequestDTO oFXRatesRequest)
        {
            FXRatesResponseDTO oFXRatesResponse;

            try
            {
                Initializations(oFXRatesRequest);

                oLogger.WriteMethodBeginDebugSymbol();
                oFXRatesResponse = new FXRatesResponseDTO();
                // Near and far legs are each given three FXPairRatesDTO objects up front.
                // Downstream code can then assign fields such as ForwardRate and SwapPoint without
                // null checks.
                oFXRatesResponse.NearLegResponse = new FXRatesLegWiseResponseDTO();
                oFXRatesResponse.NearLegResponse.CurrencyPairRates = new FXPairRatesDTO();
                oFXRatesResponse.NearLegResponse.LeftCurrencyPairRates = new FXPairRatesDTO();
                oFXRatesResponse.NearLegResponse.RightCurrencyPairRates = new FXPairRatesDTO();

                oFXRatesResponse.FarLegResponse = new FXRatesLegWiseResponseDTO();
                oFXRatesResponse.FarLegResponse.CurrencyPairRates = new FXPairRatesDTO();
                oFXRatesResponse.FarLegResponse.LeftCurrencyPairRates = new FXPairRatesDTO();
                oFXRatesResponse.FarLegResponse.RightCurrencyPairRates = new FXPairRatesDTO();

                // A new map is built per call, so codes from an earlier request on this instance
                // never leak into this one.
                dictErrorCodeMapping = new Dictionary<string, string>();
                objUtilityFunctions.CreateResponseDetailDictionary(ref dictErrorCodeMapping);

                string strChildRateType;
                // Product codes are matched exactly and case-sensitively. FXW and FXC share one
                // branch, NDF and FXNF share another, and any other code throws.
                switch (oFXRatesRequest.ProductCode)
                {
                    case "FXW":
                    case "FXC":
                        // Cash products default to NORMAL pricing. When no AdditionalLegDetails
                        // object is present, that default is final.
                        strChildRateType = "NORMAL";
                        if (oFXRatesRequest.AdditionalLegDetails != null)
                        {
                            // TIMEOPTION is matched exactly before the tenor is checked, so it
                            // takes effect for any near-leg tenor.
                            if (oFXRatesRequest.AdditionalLegDetails.RateType == "TIMEOPTION")
                            {
                                strChildRateType = "TIMEOPTION";
                            }
                            else if (oFXRatesRequest.NearLegDetails.TenorCode.ToUpper().Trim() == "TOD")
                            {
                                // Upper-casing lets best, Best and BEST all match in the
                                // comparisons below.
                                strChildRateType = oFXRatesRequest.AdditionalLegDetails.RateType.ToUpper();
                            }
                            else
                            {
                                strChildRateType = "NORMAL";
                            }
                        }

                        // BEST and WORST go to GetBestRate. Any other child rate type, including
                        // unknown ones, falls through to plain getFXRates.
                        if (strChildRateType.Equals("BEST") || strChildRateType.Equals("WORST"))
                        {
                            // GetBestRate may replace oFXRatesResponse with one of its own
                            // response objects. When it does, the caller receives that object and
                            // not the legs allocated above.
                            if (GetBestRate(oFXRatesRequest, ref oFXRatesResponse))
                            {
                                oFXRatesResponse.RequestStatus = true;
                            }
                            else
                            {
                                oFXRatesResponse.RequestStatus = false;
                            }
                        }
                        else if (strChildRateType.Equals("TIMEOPTION"))
                        {
                            if (GetTimeOptionRate(oFXRatesRequest, ref oFXRatesResponse))
                            {
                                oFXRatesResponse.RequestStatus = true;
                            }
                            else
                            {
                                oFXRatesResponse.RequestStatus = false;
                            }
                        }
                        else
                        {
                            if (getFXRates(oFXRatesRequest, ref oFXRatesResponse))
                            {
                                oFXRatesResponse.RequestStatus = true;
                            }
                            else
                            {
                                oFXRatesResponse.RequestStatus = false;
                            }
                        }
                        break;

                    case "FXSW":
                        // Swap pricing computes both legs and fills both near and far responses.
                        if (GetFXSwapRates(oFXRatesRequest, ref oFXRatesResponse))
                        {
                            oFXRatesResponse.RequestStatus = true;
                        }
                        else
                        {
                            oFXRatesResponse.RequestStatus = false;
                        }
                        break;

                    case "NDF":
                    case "FXNF":
                        // NDF and FXNF codes go through the same single-leg pipeline as cash, not
                        // through GetNDFRate.
                        if (getFXRates(oFXRatesRequest, ref oFXRatesResponse))
                        {
                            oFXRatesResponse.RequestStatus = true;
                        }
                        else
                        {
                            oFXRatesResponse.RequestStatus = false;
                        }
                        break;

                    default:
                        oFXRatesResponse.RequestStatus = false;
                        // RequestStatus is set just before the throw, but the catch below
                        // rethrows, so the response never reaches the caller.
                        throw new Exception("Error in Product Code;" + PelroRioResponseCode.REQUEST_PROCESSING_FAILED.ToString());
                }
                // LoginID must be non-null here; ToString on a null value throws and turns the
                // whole call into a service exception.
                string loginID = oFXRatesRequest.LoginID.ToString();
                // Request and response are serialized after pricing, so the stored response JSON
                // holds the computed rates.
                string strRequestObject = GlobalInternalStaticMethods.ParseToJSONMessage(oFXRatesRequest, typeof(FXRatesRequestDTO));
                string strResponseObject = GlobalInternalStaticMethods.ParseToJSONMessage(oFXRatesResponse, typeof(FXRatesResponseDTO));
                if (oFXRatesRequest.IsRFS)
                {
                    // Only RFS requests are stored for streaming, keyed by login ID together with
                    // the request and response JSON.
                    PelroRio.Services.WSCallback.StreamingWSCallback.setSubscriptionRequestInDictionary(loginID, strRequestObject, strResponseObject);
                    oLogger.LogInformationMessage("Subscription request object added in subscriptionRequestDictionary for login - " + loginID);
                }
                else
                {
                    oLogger.LogInformationMessage("Subscription request object not added in subscriptionRequestDictionary for login:->" + loginID + " as ISRFS:->" + oFXRatesRequest.IsRFS);
                }
            }
            catch (Exception oException)
            {
                // Maps the exception through the per-call error dictionary before wrapping it. If
                // Initializations failed, the dictionary is whatever the field held before this
                // call.
                objUtilityFunctions.GenerateResponseDetails(oException, dictErrorCodeMapping);
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                // The end marker is written on every path, including after a throw.
                oLogger.WriteMethodEndDebugSymbol();
            }
            return oFXRatesResponse;
        }

        /// <summary>
        /// Rollover entry point. It pre-allocates the legs like GetFXRates; the far leg's
        /// CurrencyPairRates object must exist because GetFXRolloverSwapRates writes ForwardRate
        /// and SwapPoint straight into it.
        /// </summary>
        public FXRatesResponseDTO GetRolloverRates(FXRatesRequestDTO oFXRatesRequest)
        {
            FXRatesResponseDTO oFXRatesResponse;

            try
            {
                Initializations(oFXRatesRequest);

                oLogger.WriteMethodBeginDebugSymbol();
                oFXRatesResponse = new FXRatesResponseDTO();
                oFXRatesResponse.NearLegResponse = new FXRatesLegWiseResponseDTO();
                oFXRatesResponse.NearLegResponse.CurrencyPairRates = new FXPairRatesDTO();
                oFXRatesResponse.NearLegResponse.LeftCurrencyPairRates = new FXPairRatesDTO();
                oFXRatesResponse.NearLegResponse.RightCurrencyPairRates = new FXPairRatesDTO();

                oFXRatesResponse.FarLegResponse = new FXRatesLegWiseResponseDTO();
                oFXRatesResponse.FarLegResponse.CurrencyPairRates = new FXPairRatesDTO();
                oFXRatesResponse.FarLegResponse.LeftCurrencyPairRates = new FXPairRatesDTO();
                oFXRatesResponse.FarLegResponse.RightCurrencyPairRates = new FXPairRatesDTO();

                dictErrorCodeMapping = new Dictionary<string, string>();
                objUtilityFunctions.CreateResponseDetailDictionary(ref dictErrorCodeMapping);

                // GetFXRolloverSwapRates reports false only when the near-leg spot lookup fails.
                // Other failures arrive as exceptions.
                if (GetFXRolloverSwapRates(oFXRatesRequest, ref oFXRatesResponse))
                {
                    oFXRatesResponse.RequestStatus = true;
                }
                else
                {
                    oFXRatesResponse.RequestStatus = false;
                }
            }
            catch (Exception oException)
            {
                objUtilityFunctions.GenerateResponseDetails(oException, dictErrorCodeMapping);
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            return oFXRatesResponse;
        }

        /// <summary>
        /// Prices a rollover from liquidity-provider inputs with no rate lookup. It shifts the
        /// close rate by a midpoint adjustment and derives a profit-or-loss amount from the
        /// original and new amounts.
        /// </summary>
        public RollOverCostResponse GetRollOverRatesFromLPs(RollOverCostRequest oRollOverCostRequest)
        {
            RollOverCostResponse oRollOverCostResponse;
            try
            {
                decimal midPointAdj = 0;
                decimal rollOverCostRate = 0;

                Initializations(oRollOverCostRequest);
                // Pair details supply PointShift for the adjustment and Asset1 for choosing the
                // P&L formula.
                PairInfo oPairInfo = MarketPairFunctions.GetCurrencyPairDetails(oRollOverCostRequest.StandardCcyPair);

                oLogger.WriteMethodBeginDebugSymbol();
                oRollOverCostResponse = new RollOverCostResponse();

                // calculate midpointadjustment
                midPointAdj = (oRollOverCostRequest.CoverSwap + oRollOverCostRequest.Spread) / Convert.ToDecimal(Math.Pow(10, oPairInfo.PointShift));

                // calculte DealRate+Midpoint adjustment
                decimal OrgRate = oRollOverCostRequest.DealRate + midPointAdj;

                // calculte CloseRate + Midpoint adjustment
                rollOverCostRate = oRollOverCostRequest.CloseRate + midPointAdj;

                // assign response value
                oRollOverCostResponse.NewRate = rollOverCostRate;

                // Caculate PL Amount
                if (oRollOverCostRequest.PLCcy == oPairInfo.Asset1)
                {
                    if (oRollOverCostRequest.PLCcy == oRollOverCostRequest.BuyCcy)
                    {
                        // For example, OrgBuyAmt 1,000,000 minus BuyAmount 998,500 gives a
                        // PLAmount of 1,500.
                        oRollOverCostResponse.PLAmount = oRollOverCostRequest.OrgBuyAmt - oRollOverCostRequest.BuyAmount;
                    }
                    else
                    {
                        // P&L in Asset1 on the sold side: the new sell amount minus the original.
                        oRollOverCostResponse.PLAmount = oRollOverCostRequest.SellAmount - oRollOverCostRequest.OrgSellAmt;
                    }
                }
                else if (oRollOverCostRequest.PLCcy == oRollOverCostRequest.SellCcy)
                {
                    // PLCcy is not Asset1 but equals SellCcy: again new sell amount minus
                    // original.
                    oRollOverCostResponse.PLAmount = oRollOverCostRequest.SellAmount - oRollOverCostRequest.OrgSellAmt;
                }
                else
                {
                    // Any remaining currency falls here and takes original sell amount minus new
                    // buy amount.
                    oRollOverCostResponse.PLAmount = oRollOverCostRequest.OrgSellAmt - oRollOverCostRequest.BuyAmount;
                }
            }
            catch (Exception oException)
            {
                // This path never builds dictErrorCodeMapping, so the map passed here is the one
                // left on the field from an earlier call, or null.
                objUtilityFunctions.GenerateResponseDetails(oException, dictErrorCodeMapping);
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            return oRollOverCostResponse;
        }

        /// <summary>
        /// Returns only spot rates and spot factor for the near leg, with no forward calculation.
        /// It works on the shared objForwardVariableSet field that Initializations has just
        /// recreated.
        /// </summary>
        public FXRatesResponseDTO GetSpotRatesAndSpotFactor(FXRatesRequestDTO oFXRatesRequest)
        {
            FXRatesResponseDTO oFXRatesResponse;

            try
            {
                // This begin marker goes to whatever logger the field holds before Initializations
                // may replace it.
                oLogger.WriteMethodBeginDebugSymbol();
                Initializations(oFXRatesRequest);
                oFXRatesResponse = new FXRatesResponseDTO();

                // The map passed in is whatever the field currently holds; this method does not
                // rebuild it.
                objUtilityFunctions.AssignInputData(oFXRatesRequest, oFXRatesRequest.NearLegDetails, dictErrorCodeMapping, ref objForwardVariableSet);
                // The swap-points table is attached before the spot step, matching the order used
                // by every other pricing path.
                objForwardVariableSet.SwapPointsTable = objPrimaryFunctions.GetSwapPoints(objForwardVariableSet);
                if (objPrimaryFunctions.GetSpotRatesAndFactor(ref objForwardVariableSet))
                {
                    // AssignOutputData receives the response by reference and its return value
                    // becomes the near leg.
                    oFXRatesResponse.NearLegResponse = objUtilityFunctions.AssignOutputData(objForwardVariableSet, ref oFXRatesResponse);
                    oFXRatesResponse.RequestStatus = true;
                }
                else
                {
                    oFXRatesResponse.RequestStatus = false;
                }

                oLogger.WriteMethodEndDebugSymbol();
            }
            catch (Exception oException)
            {
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            return oFXRatesResponse;
        }

        /// <summary>
        /// Simulator entry point. For pairs without USD it recalculates the near-leg dates, and the
        /// far-leg dates for swaps, through the database. It writes them into the request, then
        /// runs the normal GetFXRates flow.
        /// </summary>
        public FXRatesResponseDTO GetRatesForSimulator(FXRatesRequestDTO oFXRatesRequest)
        {
            FXRatesResponseDTO oFXRatesResponse = new FXRatesResponseDTO();

            try
            {
                Initializations(oFXRatesRequest);
                oLogger.WriteMethodBeginDebugSymbol();

                // Date recalculation for pairs without USD
                DataTable dtTemp = new DataTable();
                // The USD test runs on the upper-cased pair string. For example, EURUSD skips
                // recalculation, while EURGBP is recalculated.
                if (!oFXRatesRequest.CurrencyPair.ToUpper().Contains("USD"))
                {
                    // The literal SGD and the empty last two arguments are fixed inputs to the
                    // date calculation. Leg-specific inputs are the trade date and the tenor code.
                    dtTemp = objDBFunctions.CalculateDates(oFXRatesRequest.CurrencyPair, "SGD", oFXRatesRequest.NearLegDetails.PairDates.TradeDate, oFXRatesRequest.NearLegDetails.TenorCode, oFXRatesRequest.EntityID, oFXRatesRequest.ProductCode, "", "");

                    // A single row means one set of dates covers the pair, so spot, value and
                    // fixing dates are copied to both the LHS and RHS sides.
                    if (dtTemp.Rows.Count == 1)
                    {
                        oFXRatesRequest.NearLegDetails.PairDates.LHSPairDateInfo.SpotDate = Convert.ToDateTime(dtTemp.Rows[0].GetRecordValue("Spot Date"));
                        oFXRatesRequest.NearLegDetails.PairDates.LHSPairDateInfo.ValueDate = Convert.ToDateTime(dtTemp.Rows[0].GetRecordValue("Adjusted Date"));
                        oFXRatesRequest.NearLegDetails.PairDates.LHSPairDateInfo.FixingDate = Convert.ToDateTime(dtTemp.Rows[0].GetRecordValue("Expiry Date"));

                        oFXRatesRequest.NearLegDetails.PairDates.RHSPairDateInfo.SpotDate = Convert.ToDateTime(dtTemp.Rows[0].GetRecordValue("Spot Date"));
                        oFXRatesRequest.NearLegDetails.PairDates.RHSPairDateInfo.ValueDate = Convert.ToDateTime(dtTemp.Rows[0].GetRecordValue("Adjusted Date"));
                        oFXRatesRequest.NearLegDetails.PairDates.RHSPairDateInfo.FixingDate = Convert.ToDateTime(dtTemp.Rows[0].GetRecordValue("Expiry Date"));
                    }
                    else if (dtTemp.Rows.Count == 3)
                    {
                        foreach (DataRow dr in dtTemp.Rows)
                        {
                            switch (dr.GetRecordValue("Identifier").ToString().ToUpper())
                            {
                                case "MAIN CURRENCY PAIR":
                                    // The main row sets the pair name and the shared value date on
                                    // both sides. Spot and fixing dates come from the LHS and RHS
                                    // rows.
                                    oFXRatesRequest.NearLegDetails.PairDates.PairDateInfo.Pair = dr.GetRecordValue("Currency Pair").ToString();
                                    oFXRatesRequest.NearLegDetails.PairDates.LHSPairDateInfo.ValueDate = Convert.ToDateTime(dr.GetRecordValue("Adjusted Date"));
                                    oFXRatesRequest.NearLegDetails.PairDates.RHSPairDateInfo.ValueDate = Convert.ToDateTime(dr.GetRecordValue("Adjusted Date"));
                                    break;

                                case "LHS CURRENCY PAIR":
                                    oFXRatesRequest.NearLegDetails.PairDates.LHSPairDateInfo.Pair = dr.GetRecordValue("Currency Pair").ToString();
                                    oFXRatesRequest.NearLegDetails.PairDates.LHSPairDateInfo.SpotDate = Convert.ToDateTime(dr.GetRecordValue("Spot Date"));
                                    oFXRatesRequest.NearLegDetails.PairDates.LHSPairDateInfo.FixingDate = Convert.ToDateTime(dr.GetRecordValue("Expiry Date"));
                                    break;

                                case "RHS CURRENCY PAIR":
                                    oFXRatesRequest.NearLegDetails.PairDates.RHSPairDateInfo.Pair = dr.GetRecordValue("Currency Pair").ToString();
                                    oFXRatesRequest.NearLegDetails.PairDates.RHSPairDateInfo.SpotDate = Convert.ToDateTime(dr.GetRecordValue("Spot Date"));
                                    oFXRatesRequest.NearLegDetails.PairDates.RHSPairDateInfo.FixingDate = Convert.ToDateTime(dr.GetRecordValue("Expiry Date"));
                                    break;

                                default:
                                    // An unrecognised identifier aborts with
                                    // DATE_CALCULATION_FAILED. Rows already processed have changed
                                    // the request by then.
                                    throw new Exception("Error in date calculation ;" + PelroRioResponseCode.DATE_CALCULATION_FAILED.ToString());
                            }
                        }
                    }
                    // Far-leg dates are recalculated only for FXSW, and only inside the non-USD
                    // branch, so USD swaps keep the caller's far-leg dates.
                    if (oFXRatesRequest.ProductCode.ToUpper().Equals("FXSW"))
                    {
                        // Same calculation as the near leg, using the far leg's trade date and
                        // tenor code.
                        dtTemp = objDBFunctions.CalculateDates(oFXRatesRequest.CurrencyPair, "SGD", oFXRatesRequest.FarLegDetails.PairDates.TradeDate, oFXRatesRequest.FarLegDetails.TenorCode, oFXRatesRequest.EntityID, oFXRatesRequest.ProductCode, "", "");
                        if (dtTemp.Rows.Count == 1)
                        {
                            oFXRatesRequest.FarLegDetails.PairDates.LHSPairDateInfo.SpotDate = Convert.ToDateTime(dtTemp.Rows[0].GetRecordValue("Spot Date"));
                            oFXRatesRequest.FarLegDetails.PairDates.LHSPairDateInfo.ValueDate = Convert.ToDateTime(dtTemp.Rows[0].GetRecordValue("Adjusted Date"));
                            oFXRatesRequest.FarLegDetails.PairDates.LHSPairDateInfo.FixingDate = Convert.ToDateTime(dtTemp.Rows[0].GetRecordValue("Expiry Date"));

                            oFXRatesRequest.FarLegDetails.PairDates.RHSPairDateInfo.SpotDate = Convert.ToDateTime(dtTemp.Rows[0].GetRecordValue("Spot Date"));
                            oFXRatesRequest.FarLegDetails.PairDates.RHSPairDateInfo.ValueDate = Convert.ToDateTime(dtTemp.Rows[0].GetRecordValue("Adjusted Date"));
                            oFXRatesRequest.FarLegDetails.PairDates.RHSPairDateInfo.FixingDate = Convert.ToDateTime(dtTemp.Rows[0].GetRecordValue("Expiry Date"));
                        }
                        else if (dtTemp.Rows.Count == 3)
                        {
                            foreach (DataRow dr in dtTemp.Rows)
                            {
                                switch (dr.GetRecordValue("Identifier").ToString().ToUpper())
                                {
                                    case "MAIN CURRENCY PAIR":
                                        oFXRatesRequest.FarLegDetails.PairDates.PairDateInfo.Pair = dr.GetRecordValue("Currency Pair").ToString();
                                        oFXRatesRequest.FarLegDetails.PairDates.LHSPairDateInfo.ValueDate = Convert.ToDateTime(dr.GetRecordValue("Adjusted Date"));
                                        oFXRatesRequest.FarLegDetails.PairDates.RHSPairDateInfo.ValueDate = Convert.ToDateTime(dr.GetRecordValue("Adjusted Date"));
                                        break;

                                    case "LHS CURRENCY PAIR":
                                        oFXRatesRequest.FarLegDetails.PairDates.LHSPairDateInfo.Pair = dr.GetRecordValue("Currency Pair").ToString();
                                        oFXRatesRequest.FarLegDetails.PairDates.LHSPairDateInfo.SpotDate = Convert.ToDateTime(dr.GetRecordValue("Spot Date"));
                                        oFXRatesRequest.FarLegDetails.PairDates.LHSPairDateInfo.FixingDate = Convert.ToDateTime(dr.GetRecordValue("Expiry Date"));
                                        break;

                                    case "RHS CURRENCY PAIR":
                                        oFXRatesRequest.FarLegDetails.PairDates.RHSPairDateInfo.Pair = dr.GetRecordValue("Currency Pair").ToString();
                                        oFXRatesRequest.FarLegDetails.PairDates.RHSPairDateInfo.SpotDate = Convert.ToDateTime(dr.GetRecordValue("Spot Date"));
                                        oFXRatesRequest.FarLegDetails.PairDates.RHSPairDateInfo.FixingDate = Convert.ToDateTime(dr.GetRecordValue("Expiry Date"));
                                        break;

                                    default:
                                        throw new Exception("Error in date calculation ;" + PelroRioResponseCode.DATE_CALCULATION_FAILED.ToString());
                                }
                            }
                        }
                    }
                }

                // Continue with regular FXCash process
                oFXRatesResponse = GetFXRates(oFXRatesRequest);

                oLogger.WriteMethodEndDebugSymbol();
            }
            catch (Exception oException)
            {
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            return oFXRatesResponse;
        }

        /// <summary>
        /// Prices a rollover as a near leg at the original deal rate and a far leg at that rate
        /// plus or minus database-computed swap points. The points are derived from the customer
        /// amounts, the leg dates and the bank spot rate.
        /// </summary>
        private bool GetFXRolloverSwapRates(FXRatesRequestDTO oFXSwapRequest, ref FXRatesResponseDTO oFXSwapResponse)
        {
            oLogger.WriteMethodBeginDebugSymbol();
            ForwardRateVariableSet objsetFarLegForwardRateVariableSet;
            ForwardRateVariableSet objsetNearLegForwardRateVariableSet;
            bool blnReturnValue = false;
            string strErrorDetails = string.Empty;
            decimal decOutrightRate;

            string strBuy = string.Empty;
            string strSell = string.Empty;

            // The customer buy and sell amounts and the P&L currency all come from the rollover
            // leg details. They are passed straight into the database calculation.
            decimal decBuyAmount = oFXSwapRequest.RolloverLegDetails.CustBuyAmount;
            decimal decSellAmount = oFXSwapRequest.RolloverLegDetails.CustSellAmount;
            string strPLCcy = oFXSwapRequest.RolloverLegDetails.PLCcy;

            double dblBankRate = 0;
            // Pair details give the asset order for buy and sell currencies and the decimal places
            // for rounding the points.
            PairInfo oPairInfo = MarketPairFunctions.GetCurrencyPairDetails(oFXSwapRequest.CurrencyPair);

            try
            {
                objsetNearLegForwardRateVariableSet = new ForwardRateVariableSet();
                objsetFarLegForwardRateVariableSet = new ForwardRateVariableSet();

                objUtilityFunctions.AssignInputData(oFXSwapRequest, oFXSwapRequest.NearLegDetails, dictErrorCodeMapping, ref objsetNearLegForwardRateVariableSet);
                objUtilityFunctions.AssignInputData(oFXSwapRequest, oFXSwapRequest.FarLegDetails, dictErrorCodeMapping, ref objsetFarLegForwardRateVariableSet);

                objsetNearLegForwardRateVariableSet.SwapPointsTable = objPrimaryFunctions.GetSwapPoints(objsetNearLegForwardRateVariableSet);
                objsetFarLegForwardRateVariableSet.SwapPointsTable = objPrimaryFunctions.GetSwapPoints(objsetFarLegForwardRateVariableSet);

                // Spot is fetched only for the near leg; the far leg receives copies of these
                // values below.
                blnReturnValue = objPrimaryFunctions.GetSpotRatesAndFactor(ref objsetNearLegForwardRateVariableSet);
                if (!blnReturnValue)
                {
                    return blnReturnValue;
                }

                // A near-leg BUY takes the spot ask as the bank rate, flips the far leg to SELL,
                // and maps buy and sell to Asset1 and Asset2. SELL does the reverse with the bid.
                // Any other direction leaves the rate at 0 and both currencies empty.
                if (objsetNearLegForwardRateVariableSet.BankDealDirection.ToUpper().Equals("BUY"))
                {
                    dblBankRate = objsetNearLegForwardRateVariableSet.SpotRateAsk;
                    objsetFarLegForwardRateVariableSet.BankDealDirection = "SELL";
                    strBuy = oPairInfo.Asset1;
                    strSell = oPairInfo.Asset2;
                }
                else if (objsetNearLegForwardRateVariableSet.BankDealDirection.ToUpper().Equals("SELL"))
                {
                    dblBankRate = objsetNearLegForwardRateVariableSet.SpotRateBid;
                    objsetFarLegForwardRateVariableSet.BankDealDirection = "BUY";
                    strBuy = oPairInfo.Asset2;
                    strSell = oPairInfo.Asset1;
                }

                // Copies the near leg's spot, USD-leg spot and cross-feed flag onto the far set,
                // so both legs carry the same spot snapshot.
                objsetFarLegForwardRateVariableSet.SpotRateBid = objsetNearLegForwardRateVariableSet.SpotRateBid;
                objsetFarLegForwardRateVariableSet.SpotRateAsk = objsetNearLegForwardRateVariableSet.SpotRateAsk;
                objsetFarLegForwardRateVariableSet.SpotFactor = objsetNearLegForwardRateVariableSet.SpotFactor;

                objsetFarLegForwardRateVariableSet.LUSDSpotBid = objsetNearLegForwardRateVariableSet.LUSDSpotBid;
                objsetFarLegForwardRateVariableSet.LUSDSpotAsk = objsetNearLegForwardRateVariableSet.LUSDSpotAsk;
                objsetFarLegForwardRateVariableSet.LUSDSpotFactor = objsetNearLegForwardRateVariableSet.LUSDSpotFactor;

                objsetFarLegForwardRateVariableSet.RUSDSpotBid = objsetNearLegForwardRateVariableSet.RUSDSpotBid;
                objsetFarLegForwardRateVariableSet.RUSDSpotAsk = objsetNearLegForwardRateVariableSet.RUSDSpotAsk;
                objsetFarLegForwardRateVariableSet.RUSDSpotFactor = objsetNearLegForwardRateVariableSet.RUSDSpotFactor;

                objsetFarLegForwardRateVariableSet.IsSpotFeedActiveForCrossPair = objsetNearLegForwardRateVariableSet.IsSpotFeedActiveForCrossPair;

                // Bid and ask are both overwritten with the deal rate, so the near leg reported to
                // the caller shows the original deal rate, not a market forward.
                objsetNearLegForwardRateVariableSet.ForwardRateAsk = Convert.ToDouble(oFXSwapRequest.RolloverLegDetails.DealRate);
                objsetNearLegForwardRateVariableSet.ForwardRateBid = Convert.ToDouble(oFXSwapRequest.RolloverLegDetails.DealRate);
                oFXSwapResponse.NearLegResponse = objUtilityFunctions.AssignOutputData(objsetNearLegForwardRateVariableSet, ref oFXSwapResponse);

                // Dates are converted with Core_Date.PelroRioDate before the call. The spot and
                // near value dates come from the near leg, and the far value date from the far
                // leg.
                decOutrightRate = objDBFunctions.CalculateCustomerFXRolloverSwapPoints(strBuy, decBuyAmount, strSell, decSellAmount,
                    Core_Date.PelroRioDate(Convert.ToDateTime(oFXSwapRequest.NearLegDetails.PairDates.PairDateInfo.SpotDate)),
                    Core_Date.PelroRioDate(Convert.ToDateTime(oFXSwapRequest.NearLegDetails.PairDates.PairDateInfo.ValueDate)),
                    Core_Date.PelroRioDate(Convert.ToDateTime(oFXSwapRequest.FarLegDetails.PairDates.PairDateInfo.ValueDate)), oPairInfo.Asset2,
                                 dblBankRate, Convert.ToDouble(oFXSwapRequest.RolloverLegDetails.DealRate), strPLCcy, "1");

                // Rounds to the pair's FX_Swap_DecimalRate places. For example, 0.001234 with 4
                // places becomes 0.0012.
                decOutrightRate = Convert.ToDecimal(Math.Round(decOutrightRate, Convert.ToInt32(oPairInfo.FX_Swap_DecimalRate)));
                // Tenor codes are matched exactly against TOD and TOM. Those short far legs
                // subtract the points, and all other tenors add them.
                if (oFXSwapRequest.FarLegDetails.TenorCode == "TOD" || oFXSwapRequest.FarLegDetails.TenorCode == "TOM")
                {
                    // For example, deal rate 1.3500 with points 0.0012 gives 1.3488 for a TOM far
                    // leg. A 1W far leg takes the other branch and gets 1.3512.
                    oFXSwapResponse.FarLegResponse.CurrencyPairRates.ForwardRate = oFXSwapRequest.RolloverLegDetails.DealRate - decOutrightRate;
                    oFXSwapResponse.FarLegResponse.CurrencyPairRates.SwapPoint = decOutrightRate;

                }
                else
                {
                    oFXSwapResponse.FarLegResponse.CurrencyPairRates.ForwardRate = oFXSwapRequest.RolloverLegDetails.DealRate + decOutrightRate;
                    oFXSwapResponse.FarLegResponse.CurrencyPairRates.SwapPoint = decOutrightRate;
                }
            }
            catch (Exception oException)
            {
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            // Returns true whenever no exception occurred and spot was found. The only false
            // result is the early return after the spot lookup.
            return true;
        }

        /// <summary>
        /// Single-leg pricing pipeline shared by cash, NDF, best/worst and time-option requests. It
        /// fills only NearLegResponse and returns false as soon as the spot or forward step reports
        /// failure.
        /// </summary>
        private bool getFXRates(FXRatesRequestDTO objgetRatesRequest, ref FXRatesResponseDTO objFXRatesResponseDTO)
        {
            oLogger.WriteMethodBeginDebugSymbol();
            string strErrorDescription = string.Empty;
            ForwardRateVariableSet objForwardVariableSet;

            bool blnReturnValue = true;
            try
            {
                // The local set hides the field of the same name, so repeated calls, such as the
                // two made by GetBestRate, never share state.
                objForwardVariableSet = new ForwardRateVariableSet();

                objUtilityFunctions.AssignInputData(objgetRatesRequest, objgetRatesRequest.NearLegDetails, dictErrorCodeMapping, ref objForwardVariableSet);

                objForwardVariableSet.SwapPointsTable = objPrimaryFunctions.GetSwapPoints(objForwardVariableSet);

                // When spot lookup fails the method returns false before forward calculation, and
                // NearLegResponse is not assigned.
                blnReturnValue = objPrimaryFunctions.GetSpotRatesAndFactor(ref objForwardVariableSet);
                if (!blnReturnValue)
                {
                    return blnReturnValue;
                }

                blnReturnValue = objPrimaryFunctions.CalculateForwardRates(ref objForwardVariableSet);
                if (!blnReturnValue)
                {
                    return blnReturnValue;
                }

                objFXRatesResponseDTO.NearLegResponse = objUtilityFunctions.AssignOutputData(objForwardVariableSet, ref objFXRatesResponseDTO);
            }
            catch (Exception)
            {
                // Rethrows unchanged; callers wrap the exception themselves.
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            return blnReturnValue;
        }

        /// <summary>
        /// Prices a swap. Both legs get forward rates, then the far leg is rebuilt as the near-leg
        /// bank spot rate plus the far leg's forward points. The chosen side of those points
        /// becomes the far-leg swap point.
        /// </summary>
        private bool GetFXSwapRates(FXRatesRequestDTO oFXSwapRequest, ref FXRatesResponseDTO oFXSwapResponse)
        {
            oLogger.WriteMethodBeginDebugSymbol();
            ForwardRateVariableSet objsetFarLegForwardRateVariableSet;
            ForwardRateVariableSet objsetNearLegForwardRateVariableSet;
            bool blnReturnValue = false;
            string strErrorDetails = string.Empty;

            try
            {
                objsetNearLegForwardRateVariableSet = new ForwardRateVariableSet();
                objsetFarLegForwardRateVariableSet = new ForwardRateVariableSet();

                objUtilityFunctions.AssignInputData(oFXSwapRequest, oFXSwapRequest.NearLegDetails, dictErrorCodeMapping, ref objsetNearLegForwardRateVariableSet);
                objUtilityFunctions.AssignInputData(oFXSwapRequest, oFXSwapRequest.FarLegDetails, dictErrorCodeMapping, ref objsetFarLegForwardRateVariableSet);

                // Each leg gets its own swap-points table from its own dates and tenor.
                objsetNearLegForwardRateVariableSet.SwapPointsTable = objPrimaryFunctions.GetSwapPoints(objsetNearLegForwardRateVariableSet);
                objsetFarLegForwardRateVariableSet.SwapPointsTable = objPrimaryFunctions.GetSwapPoints(objsetFarLegForwardRateVariableSet);

                blnReturnValue = objPrimaryFunctions.GetSpotRatesAndFactor(ref objsetNearLegForwardRateVariableSet);
                if (!blnReturnValue)
                {
                    return blnReturnValue;
                }

                double dblBankRate = 0;
                // Unlike the rollover path, a near-leg BUY uses the spot bid and a SELL uses the
                // spot ask. The far-leg direction is set to the opposite side. Any other direction
                // leaves the rate at 0 and the far direction as loaded.
                if (objsetNearLegForwardRateVariableSet.BankDealDirection.ToUpper().Equals("BUY"))
                {
                    dblBankRate = objsetNearLegForwardRateVariableSet.SpotRateBid;
                    objsetFarLegForwardRateVariableSet.BankDealDirection = "SELL";
                }
                else if (objsetNearLegForwardRateVariableSet.BankDealDirection.ToUpper().Equals("SELL"))
                {
                    dblBankRate = objsetNearLegForwardRateVariableSet.SpotRateAsk;
                    objsetFarLegForwardRateVariableSet.BankDealDirection = "BUY";
                }

                // Copies all spot data onto the far set before its forward calculation, so the far
                // forward is built off the near leg's spot.
                objsetFarLegForwardRateVariableSet.SpotRateBid = objsetNearLegForwardRateVariableSet.SpotRateBid;
                objsetFarLegForwardRateVariableSet.SpotRateAsk = objsetNearLegForwardRateVariableSet.SpotRateAsk;
                objsetFarLegForwardRateVariableSet.SpotFactor = objsetNearLegForwardRateVariableSet.SpotFactor;

                objsetFarLegForwardRateVariableSet.LUSDSpotBid = objsetNearLegForwardRateVariableSet.LUSDSpotBid;
                objsetFarLegForwardRateVariableSet.LUSDSpotAsk = objsetNearLegForwardRateVariableSet.LUSDSpotAsk;
                objsetFarLegForwardRateVariableSet.LUSDSpotFactor = objsetNearLegForwardRateVariableSet.LUSDSpotFactor;

                objsetFarLegForwardRateVariableSet.RUSDSpotBid = objsetNearLegForwardRateVariableSet.RUSDSpotBid;
                objsetFarLegForwardRateVariableSet.RUSDSpotAsk = objsetNearLegForwardRateVariableSet.RUSDSpotAsk;
                objsetFarLegForwardRateVariableSet.RUSDSpotFactor = objsetNearLegForwardRateVariableSet.RUSDSpotFactor;

                objsetFarLegForwardRateVariableSet.IsSpotFeedActiveForCrossPair = objsetNearLegForwardRateVariableSet.IsSpotFeedActiveForCrossPair;

                blnReturnValue = objPrimaryFunctions.CalculateForwardRates(ref objsetNearLegForwardRateVariableSet);
                if (!blnReturnValue)
                {
                    return blnReturnValue;
                }
               

                blnReturnValue = objPrimaryFunctions.CalculateForwardRates(ref objsetFarLegForwardRateVariableSet);
                if (!blnReturnValue)
                {
                    return blnReturnValue;
                }

                double dblNearTENORFORWARDRatesbid = 0;
                double dblNearTENORFORWARDRatesask = 0;

                // Far-leg forward points per side, calculated in decimal.
                // Convert.ToDecimal(double) keeps at most 15 significant digits, which removes
                // binary rounding noise. For example, forward bid 1.3520 minus spot bid 1.3500
                // gives 0.0020.
                dblNearTENORFORWARDRatesbid = Convert.ToDouble(Convert.ToDecimal(objsetFarLegForwardRateVariableSet.ForwardRateBid) - Convert.ToDecimal(objsetFarLegForwardRateVariableSet.SpotRateBid));
                dblNearTENORFORWARDRatesask = Convert.ToDouble(Convert.ToDecimal(objsetFarLegForwardRateVariableSet.ForwardRateAsk) - Convert.ToDecimal(objsetFarLegForwardRateVariableSet.SpotRateAsk));

                // For a TOM far leg the ask points go onto the bid and the bid points onto the
                // ask. For example, bank rate 1.3500 with points 0.0020 and 0.0023 gives bid
                // 1.3523 and ask 1.3520; other tenors give bid 1.3520 and ask 1.3523.
                if (objsetFarLegForwardRateVariableSet.SoftTenor.ToUpper().Equals("TOM"))
                {
                    objsetFarLegForwardRateVariableSet.ForwardRateBid = Convert.ToDouble(Convert.ToDecimal(dblBankRate) + Convert.ToDecimal(dblNearTENORFORWARDRatesask));
                    objsetFarLegForwardRateVariableSet.ForwardRateAsk = Convert.ToDouble(Convert.ToDecimal(dblBankRate) + Convert.ToDecimal(dblNearTENORFORWARDRatesbid));
                }
                else
                {
                    objsetFarLegForwardRateVariableSet.ForwardRateBid = Convert.ToDouble(Convert.ToDecimal(dblBankRate) + Convert.ToDecimal(dblNearTENORFORWARDRatesbid));
                    objsetFarLegForwardRateVariableSet.ForwardRateAsk = Convert.ToDouble(Convert.ToDecimal(dblBankRate) + Convert.ToDecimal(dblNearTENORFORWARDRatesask));
                }

                // Both legs are written into the same response object, one after the other.
                oFXSwapResponse.NearLegResponse = objUtilityFunctions.AssignOutputData(objsetNearLegForwardRateVariableSet, ref oFXSwapResponse);
                oFXSwapResponse.FarLegResponse = objUtilityFunctions.AssignOutputData(objsetFarLegForwardRateVariableSet, ref oFXSwapResponse);

                // The far-leg direction and TOM status together pick which side's points to
                // report. A far BUY reports the ask points on TOM and the bid points otherwise;
                // anything else reports the opposite.
                if (objsetFarLegForwardRateVariableSet.BankDealDirection.ToUpper().Equals("BUY"))
                {
                    if (objsetFarLegForwardRateVariableSet.SoftTenor.ToUpper().Equals("TOM"))
                    {
                        oFXSwapResponse.FarLegResponse.CurrencyPairRates.SwapPoint = Convert.ToDecimal(dblNearTENORFORWARDRatesask);
                    }
                    else
                    {
                        oFXSwapResponse.FarLegResponse.CurrencyPairRates.SwapPoint = Convert.ToDecimal(dblNearTENORFORWARDRatesbid);
                    }
                }
                else
                {
                    if (objsetFarLegForwardRateVariableSet.SoftTenor.ToUpper().Equals("TOM"))
                    {
                        oFXSwapResponse.FarLegResponse.CurrencyPairRates.SwapPoint = Convert.ToDecimal(dblNearTENORFORWARDRatesbid);
                    }
                    else
                    {
                        oFXSwapResponse.FarLegResponse.CurrencyPairRates.SwapPoint = Convert.ToDecimal(dblNearTENORFORWARDRatesask);
                    }
                }
            }
            catch (Exception oException)
            {
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

            return true;
        }

        /// <summary>
        /// Prices an NDF by interpolation on the shared objForwardVariableSet field. Unlike
        /// getFXRates, it attaches no swap-points table and runs no spot step before
        /// GetInterpolatedNDFRate.
        /// </summary>
        private bool GetNDFRate(FXRatesRequestDTO oGetRatesRequest, ref FXRatesResponseDTO oNDFRatesResponse)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // Assigning Input Data to ForwardVariableSet
                objUtilityFunctions.AssignInputData(oGetRatesRequest, oGetRatesRequest.NearLegDetails, dictErrorCodeMapping, ref objForwardVariableSet);

                // On failure the response is left untouched and false is returned.
                if (objPrimaryFunctions.GetInterpolatedNDFRate(ref objForwardVariableSet))
                {
                    oNDFRatesResponse.NearLegResponse = objUtilityFunctions.AssignOutputData(objForwardVariableSet, ref oNDFRatesResponse);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception oException)
            {
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Prices BEST or WORST cash requests. It runs getFXRates once for the requested value date
        /// and once with value dates moved to the spot dates, then returns one of the two responses
        /// by comparing their near-leg forward rates.
        /// </summary>
        private bool GetBestRate(FXRatesRequestDTO objgetRatesRequest, ref FXRatesResponseDTO objFXRatesResponseDTO)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                DateTime lval;
                DateTime rval;
                DateTime main;
                FXRatesResponseDTO objRemainingTimeResponseDTO = new FXRatesResponseDTO();
                FXRatesResponseDTO objResponseDTO = new FXRatesResponseDTO();

                // First pass at the requested value date; a false result stops the method here.
                if (!getFXRates(objgetRatesRequest, ref objRemainingTimeResponseDTO))
                {
                    return false;
                }
                // Saves the requested value dates so they can be restored after the spot pass.
                // Calling .Value throws if any of the three dates is null, so all three must be
                // set.
                lval = objgetRatesRequest.NearLegDetails.PairDates.LHSPairDateInfo.ValueDate.Value;
                rval = objgetRatesRequest.NearLegDetails.PairDates.RHSPairDateInfo.ValueDate.Value;
                main = objgetRatesRequest.NearLegDetails.PairDates.PairDateInfo.ValueDate.Value;

                // Moves the main, LHS and RHS value dates onto their spot dates, so the second
                // pass prices at spot.
                objgetRatesRequest.NearLegDetails.PairDates.LHSPairDateInfo.ValueDate = objgetRatesRequest.NearLegDetails.PairDates.LHSPairDateInfo.SpotDate;
                objgetRatesRequest.NearLegDetails.PairDates.RHSPairDateInfo.ValueDate = objgetRatesRequest.NearLegDetails.PairDates.RHSPairDateInfo.SpotDate;
                objgetRatesRequest.NearLegDetails.PairDates.PairDateInfo.ValueDate = objgetRatesRequest.NearLegDetails.PairDates.PairDateInfo.SpotDate;

                bool blnSpotRateFound = getFXRates(objgetRatesRequest, ref objResponseDTO);

                // Restores the original dates before the spot-pass result is checked, so a false
                // return still leaves the request with its requested dates.
                objgetRatesRequest.NearLegDetails.PairDates.LHSPairDateInfo.ValueDate = lval;
                objgetRatesRequest.NearLegDetails.PairDates.RHSPairDateInfo.ValueDate = rval;
                objgetRatesRequest.NearLegDetails.PairDates.PairDateInfo.ValueDate = main;

                if (!blnSpotRateFound)
                {
                    return false;
                }

                oLogger.LogDebugMessage("Date of request object " + objgetRatesRequest.NearLegDetails.PairDates.PairDateInfo.ValueDate.ToString());

                // WORST with a SELL returns the larger forward rate. A tie keeps the
                // requested-date response.
                if (objgetRatesRequest.AdditionalLegDetails.RateType.ToUpper().Equals("WORST") && objgetRatesRequest.BankDealDirection.ToUpper().Equals("SELL"))
                {
                    if (objRemainingTimeResponseDTO.NearLegResponse.CurrencyPairRates.ForwardRate >= objResponseDTO.NearLegResponse.CurrencyPairRates.ForwardRate)
                    {
                        objFXRatesResponseDTO = objRemainingTimeResponseDTO;
                    }
                    else
                    {
                        objFXRatesResponseDTO = objResponseDTO;
                    }
                }
                else if (objgetRatesRequest.AdditionalLegDetails.RateType.ToUpper().Equals("WORST") && objgetRatesRequest.BankDealDirection.ToUpper().Equals("BUY"))
                {
                    if (objRemainingTimeResponseDTO.NearLegResponse.CurrencyPairRates.ForwardRate >= objResponseDTO.NearLegResponse.CurrencyPairRates.ForwardRate)
                    {
                        objFXRatesResponseDTO = objResponseDTO;
                    }
                    else
                    {
                        objFXRatesResponseDTO = objRemainingTimeResponseDTO;
                    }
                }
                else if (objgetRatesRequest.AdditionalLegDetails.RateType.ToUpper().Equals("BEST") && objgetRatesRequest.BankDealDirection.ToUpper().Equals("SELL"))
                {
                    if (objRemainingTimeResponseDTO.NearLegResponse.CurrencyPairRates.ForwardRate <= objResponseDTO.NearLegResponse.CurrencyPairRates.ForwardRate)
                    {
                        objFXRatesResponseDTO = objRemainingTimeResponseDTO;
                    }
                    else
                    {
                        objFXRatesResponseDTO = objResponseDTO;
                    }
                }
                else if (objgetRatesRequest.AdditionalLegDetails.RateType.ToUpper().Equals("BEST") && objgetRatesRequest.BankDealDirection.ToUpper().Equals("BUY"))
                {
                    if (objRemainingTimeResponseDTO.NearLegResponse.CurrencyPairRates.ForwardRate <= objResponseDTO.NearLegResponse.CurrencyPairRates.ForwardRate)
                    {
                        objFXRatesResponseDTO = objResponseDTO;
                    }
                    else
                    {
                        objFXRatesResponseDTO = objRemainingTimeResponseDTO;
                    }
                }
            }
            catch (Exception oException)
            {
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            return true;
        }

        /// <summary>
        /// Prices a time-option request with the same two passes as GetBestRate, requested date and
        /// then spot date. It ignores both getFXRates results and always returns true unless an
        /// exception occurs.
        /// </summary>
        private bool GetTimeOptionRate(FXRatesRequestDTO objgetRatesRequest, ref FXRatesResponseDTO objFXRatesResponseDTO)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                DateTime lval;
                DateTime rval;
                DateTime main;
                FXRatesResponseDTO objRemainingTimeResponseDTO = new FXRatesResponseDTO();
                FXRatesResponseDTO objResponseDTO = new FXRatesResponseDTO();

                getFXRates(objgetRatesRequest, ref objRemainingTimeResponseDTO);
                // Saves the requested value dates; each must be non-null because .Value is read.
                lval = objgetRatesRequest.NearLegDetails.PairDates.LHSPairDateInfo.ValueDate.Value;
                rval = objgetRatesRequest.NearLegDetails.PairDates.RHSPairDateInfo.ValueDate.Value;
                main = objgetRatesRequest.NearLegDetails.PairDates.PairDateInfo.ValueDate.Value;

                // Prices the second pass at spot by moving the value dates onto the spot dates,
                // then restores the originals once that pass returns.
                objgetRatesRequest.NearLegDetails.PairDates.LHSPairDateInfo.ValueDate = objgetRatesRequest.NearLegDetails.PairDates.LHSPairDateInfo.SpotDate;
                objgetRatesRequest.NearLegDetails.PairDates.RHSPairDateInfo.ValueDate = objgetRatesRequest.NearLegDetails.PairDates.RHSPairDateInfo.SpotDate;
                objgetRatesRequest.NearLegDetails.PairDates.PairDateInfo.ValueDate = objgetRatesRequest.NearLegDetails.PairDates.PairDateInfo.SpotDate;
                getFXRates(objgetRatesRequest, ref objResponseDTO);

                objgetRatesRequest.NearLegDetails.PairDates.LHSPairDateInfo.ValueDate = lval;
                objgetRatesRequest.NearLegDetails.PairDates.RHSPairDateInfo.ValueDate = rval;
                objgetRatesRequest.NearLegDetails.PairDates.PairDateInfo.ValueDate = main;

                // A BUY returns the smaller forward rate of the two passes. A tie keeps the
                // requested-date response.
                if (objgetRatesRequest.BankDealDirection.ToUpper().Equals("BUY"))
                {
                    if (objRemainingTimeResponseDTO.NearLegResponse.CurrencyPairRates.ForwardRate <= objResponseDTO.NearLegResponse.CurrencyPairRates.ForwardRate)
                    {
                        objFXRatesResponseDTO = objRemainingTimeResponseDTO;
                    }
                    else
                    {
                        objFXRatesResponseDTO = objResponseDTO;
                    }
                }
                else if (objgetRatesRequest.BankDealDirection.ToUpper().Equals("SELL"))
                {
                    if (objRemainingTimeResponseDTO.NearLegResponse.CurrencyPairRates.ForwardRate >= objResponseDTO.NearLegResponse.CurrencyPairRates.ForwardRate)
                    {
                        objFXRatesResponseDTO = objRemainingTimeResponseDTO;
                    }
                    else
                    {
                        objFXRatesResponseDTO = objResponseDTO;
                    }
                }
            }
            catch (Exception oException)
            {
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            return true;
        }
    }
}
