/*
 * Produces simulated and internally calculated FX quotes for RFS/RFQ requests and publishes them
 * through GlobalInternalStaticMethods.PublishPrice. FXInternalPriceRFQRequest registers a live RFQ
 * in RFQRequestDetails and arms a one-shot expiry timer, which later removes it from both shared
 * dictionaries. FXInternalPriceCalculation prices a request once through the rates library and
 * records the last published near-leg rates in RFQPublishRates, publishing only when they change.
 * BroadcastRateOnLiveRFQ takes a ticker pair, finds RFQs whose recorded pairs match, reloads their
 * pending details from the database and reprices each on its own thread.
 * FXInternalStreamPrice_Calculations instead loops until the quote expires, moving the library's
 * simulator rates by a random step on each tick.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Timers;
using PelroRio.DataContracts.FXCash;
using PelroRio.DataContracts.FXCashRates;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.DataContracts;
using PelroRio.Services.DB;
using PelroRio.Services.FIX;
using PelroRio.Services.FXCashRates;
using PelroRio.Services.Helper;
using PelroRio.Services.ContractTypes;

namespace PelroRio.Services.FIXFXRFS
{
    /// <summary>
    /// This method is responsible for all price generation for simulator and internal prices.
    /// </summary>
    internal static class FXInternalStreamSimulator
    {
        /// <summary>
        /// Live RFQ subscriptions keyed by RFQ ID. FXInternalPriceRFQRequest creates this
        /// dictionary on the first registration, BroadcastRateOnLiveRFQ reads it and
        /// OnRFQExpiryTime removes entries. It stays null until the first registration, and while
        /// it is null the broadcast does nothing.
        /// </summary>
        internal static ConcurrentDictionary<string, RFQInternalQuote> RFQRequestDetails;
        /// <summary>
        /// Last published near-leg spot, forward and swap strings per RFQ ID, stored with the
        /// direct and cross currency pairs that ticker matching uses. Only
        /// CheckPreviousRFQRatePublished adds or replaces entries, and GetRFQIDSForSubscribedPairs
        /// scans them, so an RFQ receives broadcasts only after it has an entry here.
        /// </summary>
        internal static ConcurrentDictionary<string, DataContracts.RFQRatePublish> RFQPublishRates;
        /// <summary>
        /// This method returns the changed rate to be sent over in random
        /// </summary>
        /// <param name="dblSpotRate">The original rate</param>
        /// <param name="dblPointShift">The points shift to create the different rate.</param>
        /// <param name="direction">Whether the Bank is selling or buying</param>
        /// <returns>Returns the changed rate before being sent to the Channel.</returns>
        private static decimal GetChangedRate(double dblSpotRate, double dblPointShift, string direction)
        {
            // Moves the spot rate by a random step of 1 to 9 units at the given decimal shift. For
            // example, spot 1.1000 with shift 4 and a draw of 5 gives a step of 5 / 10^4 = 0.0005.
            // A bank BUY subtracts the step to give 1.0995, and any other direction adds it to
            // give 1.1005. Any exception returns the spot rate unchanged.
            Random ran = new Random();
            double nextInterval = 0.0;
            int directionMultiplier = 1;
            try
            {
                // A null direction throws inside the try, so the method falls back to the
                // unchanged rate.
                if (direction.ToUpper().Equals("BUY"))
                {
                    directionMultiplier = -1;
                }

                // Next(1, 10) excludes its upper bound, so the draw is an integer from 1 through
                // 9.
                nextInterval = ran.Next(1, 10);
                nextInterval = Convert.ToDouble(nextInterval / Math.Pow(10, dblPointShift));

                // Millisecond lies between 0 and 999 and is divided by 1000 as an integer, so the
                // bracketed factor evaluates to 1 and the step is applied unscaled.
                return Convert.ToDecimal(dblSpotRate + (nextInterval * directionMultiplier * (1 + DateTime.Now.Millisecond / 1000)));
            }
            catch (System.Exception)
            {
                return Convert.ToDecimal(dblSpotRate);
            }
        }

        /// <summary>
        /// Adds a positive random step of 10 to 19 units at the decimal shift, whatever the deal
        /// direction. For example, swap point 0.0020 with shift 4 and a draw of 15 becomes 0.0020 +
        /// 0.0015 = 0.0035. A conversion failure returns the input unchanged.
        /// </summary>
        private static decimal GetChangedRateSwapPoint(double dblSpotRate, double dblPointShift)
        {
            Random ran = new Random();
            double nextInterval = 0.0;

            try
            {
                nextInterval = ran.Next(10, 20);
                nextInterval = Convert.ToDouble(nextInterval / Math.Pow(10, dblPointShift));

                return Convert.ToDecimal(dblSpotRate + (nextInterval * (1 + DateTime.Now.Millisecond / 1000)));
            }
            catch (System.Exception)
            {
                return Convert.ToDecimal(dblSpotRate);
            }
        }
        /// <summary>
        /// This method is responsible for calculating the customised price for internal stream
        /// </summary>
        /// <param name="RFSReqMessage">RFS request from client</param>
        /// <param name="RFSMessage">Table returned from database</param>
        /// <param name="MSGTYPE">MSGTYPE</param>
        internal static void FXInternalStreamPrice_Calculations(PriceProviderRequest RFSReqMessage, RFSRequestContract RFSMessage, string MSGTYPE, ref Logger oLogger)
        {
            // Streams simulated prices for one request until its quote expires. It builds a rates
            // request from the database contract and calls GetRatesForSimulator once. On each tick
            // it moves the spot rates, derives forward rates and swap points, stores and publishes
            // the response, then sleeps. The stream ends early once the booking check reports the
            // request as booked. An EXECUTION_REPORT message type skips all of this and publishes
            // one filled acknowledgement. Exceptions are logged and not rethrown.
            FXRatesRequestDTO FXCashRatesRequest = null;
            FXRatesResponseDTO FXCashRatesResponseDTO = null;
            PriceProviderCallbackResponseDTO InternalStreamResponse = null;
            Random ran = new Random();
            DateTime tStreamExpiry;
            DBFXRFS OreachDB;
            DataTable dtbDTOPoints = null;
            // These defaults of 2 decimal places and a point shift of 2 are replaced further down
            // by the pair's database settings.
            double dblPointShift = Convert.ToDouble(2);
            int intDecimalPlaces = Convert.ToInt32(2);
            /*Loop Execution for Internal Stream*/
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                InternalStreamResponse = new PriceProviderCallbackResponseDTO();
                #region Execution Report
                // The message type is matched case-insensitively through ToUpper. PricingMode is
                // set only on this branch, so streamed quotes leave it unset.
                if (MSGTYPE.ToUpper() == "EXECUTION_REPORT")
                {
                    InternalStreamResponse.PricingMode = MSGTYPE.ToUpper();
                    InternalStreamResponse.QuoteAckStatus = "2"; // 2 - filled, 1 - Rejected
                    InternalStreamResponse.QuoteRequestId = RFSReqMessage.RFQ_Request_ID;
                    oLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(InternalStreamResponse, typeof(PriceProviderCallbackResponseDTO)));
                    // The acknowledgement is only published: no database row is written and no
                    // stream starts.
                    GlobalInternalStaticMethods.PublishPrice(InternalStreamResponse, oLogger);
                }
                #endregion
                else
                {
                    #region Constructor
                    FXCashRatesRequest = new FXRatesRequestDTO();
                    FXCashRatesRequest.NearLegDetails = new FXRatesLegWiseRequest();
                    FXCashRatesRequest.NearLegDetails = new FXRatesLegWiseRequest();
                    FXCashRatesRequest.AdditionalLegDetails = new AdditionalLegFXRatesRequest();
                    #endregion
                    #region Dates
                    // Near-leg dates start from the deal pair and trade date. FR_Trade_Date must
                    // parse as a DateTime, otherwise the whole request falls into the catch.
                    FXCashRatesRequest.NearLegDetails.PairDates = new PairDateInfoDTO(RFSMessage.FR_Deal_Pair, Convert.ToDateTime(RFSMessage.FR_Trade_Date));
                    FXCashRatesService FXCashRates = new FXCashRatesService();
                    FXCashRatesRequest.NearLegDetails.PairDates.PairDateInfo = new DateInfoDTO();
                    OreachDB = new DBFXRFS(oLogger);
                    #endregion
                    #region Direction Set
                    // Turns the client's deal direction into the bank's side. When the quoted
                    // currency equals Ccy1, a client BUY becomes a bank SELL and anything else
                    // becomes BUY; otherwise the client's direction passes through unchanged.
                    // FR_Quoted_Ccy is upper-cased but FR_Ccy1 is compared as stored, so a
                    // lower-case Ccy1 never matches.
                    if (RFSMessage.FR_Quoted_Ccy.ToUpper().Equals(RFSMessage.FR_Ccy1))
                    {
                        if (RFSMessage.FR_Deal_Dir.ToUpper().Equals("BUY"))
                        {
                            FXCashRatesRequest.BankDealDirection = "SELL";
                        }
                        else
                        {
                            FXCashRatesRequest.BankDealDirection = "BUY";
                        }
                    }
                    else
                    {
                        FXCashRatesRequest.BankDealDirection = RFSMessage.FR_Deal_Dir;
                    }
                    #endregion
                    #region Constant Values
                    // Every request carries the same booking entity, live rate source and normal
                    // rate type. Only the pair, entity, login, product and tenor come from the
                    // contract.
                    FXCashRatesRequest.bookingEntityName = "BOS";
                    FXCashRatesRequest.CurrencyPair = RFSMessage.FR_Deal_Pair;
                    FXCashRatesRequest.EntityID = RFSMessage.FR_Entity_ID;
                    FXCashRatesRequest.LoginID = RFSMessage.FR_Login_ID;
                    FXCashRatesRequest.ProductCode = RFSMessage.FR_Deal_Product;
                    FXCashRatesRequest.RateSource = "LIVE";
                    FXCashRatesRequest.AdditionalLegDetails.RateType = "NORMAL";
                    FXCashRatesRequest.NearLegDetails.TenorCode = RFSMessage.FX_opt_Soft_Tenor;

                    #endregion
                    #region Dates Calculation
                    FXCashRatesRequest.NearLegDetails.PairDates.TradeDate = Convert.ToDateTime(RFSMessage.FR_Trade_Date);
                    FXCashRatesRequest.NearLegDetails.PairDates.PairDateInfo.FixingDate = Convert.ToDateTime(RFSMessage.FR_Fixing_Date);
                    FXCashRatesRequest.NearLegDetails.PairDates.PairDateInfo.SpotDate = Convert.ToDateTime(RFSMessage.FR_Spot_Date);
                    FXCashRatesRequest.NearLegDetails.PairDates.PairDateInfo.ValueDate = Convert.ToDateTime(RFSMessage.FR_Value_Date);
                    FXCashRatesRequest.NearLegDetails.PairDates.PairDateInfo.Pair = RFSMessage.FR_Deal_Pair;
                    // A far leg is built only for FX swap products, found by comparing the product
                    // code with the enum name "FXSW". Its value date is FR_Future_Settlement_Date2
                    // and its fixing date is taken from the trade date.
                    if (RFSMessage.FR_Deal_Product == Product_Type.FXSW.ToString())
                    {
                        FXCashRatesRequest.FarLegDetails = new FXRatesLegWiseRequest();
                        FXCashRatesRequest.FarLegDetails .TenorCode= RFSMessage.FX_Opt_Far_Soft_Tenor;
                        FXCashRatesRequest.FarLegDetails.PairDates = new PairDateInfoDTO(RFSMessage.FR_Deal_Pair, Convert.ToDateTime(RFSMessage.FR_Trade_Date));
                        FXCashRatesRequest.FarLegDetails.PairDates.PairDateInfo = new DateInfoDTO();
                        FXCashRatesRequest.FarLegDetails.PairDates.TradeDate = Convert.ToDateTime(RFSMessage.FR_Trade_Date);
                        FXCashRatesRequest.FarLegDetails.PairDates.PairDateInfo.FixingDate = Convert.ToDateTime(RFSMessage.FR_Trade_Date);
                        FXCashRatesRequest.FarLegDetails.PairDates.PairDateInfo.SpotDate = Convert.ToDateTime(RFSMessage.FR_Spot_Date);
                        FXCashRatesRequest.FarLegDetails.PairDates.PairDateInfo.ValueDate = Convert.ToDateTime(RFSMessage.FR_Future_Settlement_Date2);
                    }
                    #endregion
                    #region Rates Library call
                    oLogger.LogDebugMessage("Calling Rates library.");
                    oLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(FXCashRatesRequest, typeof(FXRatesRequestDTO)));
                    #endregion
                    // The library is called once per stream, and every spot rate and swap point
                    // below derives from this single response.
                    FXCashRatesResponseDTO = FXCashRates.GetRatesForSimulator(FXCashRatesRequest);
                    oLogger.LogDebugMessage("Calling Rates library completed.");
                    #region INTERNAL STREAM PRICING
                    // FR_QuoteExpiryTime is read as seconds: a value of 30 keeps the loop running
                    // for about 30 seconds from now.
                    tStreamExpiry = DateTime.Now.AddSeconds(Convert.ToDouble(RFSMessage.FR_QuoteExpiryTime));
                    oLogger.LogDebugMessage("Internal Stream starting.");
                    // The pair's first result row supplies decimal places in column 0 and the
                    // point shift in column 1. An empty table throws here, and the catch then
                    // abandons the stream.
                    dtbDTOPoints = OreachDB.getFromDBPairDetails(FXCashRatesResponseDTO.NearLegResponse.CurrencyPairRates.CurrencyPair.ToUpper());
                    // A stored zero falls back to 2 for either setting, so a pair configured with
                    // 0 decimal places still rounds to 2.
                    intDecimalPlaces = Convert.ToInt32(dtbDTOPoints.Rows[0][0].ToString()) == 0 ? 2 : Convert.ToInt32(dtbDTOPoints.Rows[0][0].ToString());
                    dblPointShift = Convert.ToDouble(dtbDTOPoints.Rows[0][1].ToString()) == 0 ? 2 : Convert.ToDouble(dtbDTOPoints.Rows[0][1].ToString());
                    // Swap points are moved once, before the loop starts. Every tick of this
                    // stream reuses the same near and far swap points and only the spot rates
                    // change.
                    decimal? NearSwappoint = GetChangedRateSwapPoint(Convert.ToDouble(FXCashRatesResponseDTO.NearLegResponse.CurrencyPairRates.SwapPoint), dblPointShift);
                    decimal? FarSwappoint = GetChangedRateSwapPoint(Convert.ToDouble(FXCashRatesResponseDTO.FarLegResponse.CurrencyPairRates.SwapPoint), dblPointShift);
                    // Expiry is checked only before each tick, so a tick that starts just before
                    // expiry still publishes and then sleeps past it.
                    while (DateTime.Now <= tStreamExpiry)
                    {
                        // The request ID without its last character identifies the booking, so
                        // "REQ7A" is checked as "REQ7". A booked request stops the stream at once,
                        // without another publication.
                        if (FXCashDBSimulatormethods.GetBookingStatusForInternalStream(RFSReqMessage.RFQ_Request_ID.Substring(0, RFSReqMessage.RFQ_Request_ID.Length - 1)))
                        {
                            break;
                        }
                        // The external quote ID joins the trimmed request ID with the UTC time
                        // plus 200 ms, formatted as ddMMyyyyhhmmssfff. In that format hh is the
                        // 12-hour clock.
                        InternalStreamResponse.ExternalQuoteID = RFSReqMessage.RFQ_Request_ID.Substring(0, RFSReqMessage.RFQ_Request_ID.Length - 1) + "_" + DateTime.UtcNow.AddMilliseconds(200).ToString("ddMMyyyyhhmmssfff");
                        InternalStreamResponse.QuoteRequestId = RFSReqMessage.RFQ_Request_ID.Substring(0, RFSReqMessage.RFQ_Request_ID.Length - 1);
                        InternalStreamResponse.QuoteId = RFSReqMessage.RFQ_ID;
                        // Valid-till is 30 seconds from now, as a short time string, while the
                        // response time carries only the short date.
                        InternalStreamResponse.QuoteValidTill = DateTime.Now.AddSeconds(30).ToShortTimeString();
                        InternalStreamResponse.QuoteResponseAt = DateTime.Now.ToShortDateString();
                        InternalStreamResponse.PriceProviderId = RFSReqMessage.Price_Provider_ID;
                        // Rates are filled only when the direction is SELL or BUY. Any other
                        // direction publishes the response with its rate fields kept from the
                        // previous tick, or unset on the first tick.
                        if (RFSReqMessage.Direction.ToUpper() == "SELL" || RFSReqMessage.Direction.ToUpper() == "BUY")
                        {
                            // Each tick draws a new step for both spot rates in the bank's
                            // direction, then rounds them to the pair's decimal places.
                            InternalStreamResponse.NearSpotRate = Math.Round(GetChangedRate(Convert.ToDouble(FXCashRatesResponseDTO.NearLegResponse.CurrencyPairRates.SpotRate), dblPointShift, FXCashRatesRequest.BankDealDirection.ToString()), intDecimalPlaces).ToString();
                            InternalStreamResponse.FarSpotRate = Math.Round(GetChangedRate(Convert.ToDouble(FXCashRatesResponseDTO.FarLegResponse.CurrencyPairRates.SpotRate), dblPointShift, FXCashRatesRequest.BankDealDirection.ToString()), intDecimalPlaces).ToString();
                            if (RFSMessage.FR_Deal_Product == Product_Type.FXSW.ToString())
                            {
                                // For swaps, the near tenor decides the near swap point: SPOT
                                // forces 0, and TOD or TOM use the moved value. Any other tenor
                                // sets neither field here, so both keep the previous tick's values
                                // because one response object is reused across ticks.
                                if (RFSMessage.FX_opt_Soft_Tenor == "SPOT")
                                {
                                    InternalStreamResponse.NearSwapPoint = "0";
                                    InternalStreamResponse.FarSwapPoint = FarSwappoint.ToString();
                                }
                                else if (RFSMessage.FX_opt_Soft_Tenor == "TOD" || RFSMessage.FX_opt_Soft_Tenor == "TOM")
                                {
                                    InternalStreamResponse.NearSwapPoint = NearSwappoint.ToString();
                                    InternalStreamResponse.FarSwapPoint = FarSwappoint.ToString();
                                }

                                // The far tenor then overrides the far swap point: SPOT forces 0,
                                // and TOD or TOM put back the moved far value.
                                if (RFSMessage.FX_Opt_Far_Soft_Tenor == "SPOT")
                                {
                                    InternalStreamResponse.FarSwapPoint = "0";
                                }
                                else if (RFSMessage.FX_Opt_Far_Soft_Tenor == "TOD" || RFSMessage.FX_Opt_Far_Soft_Tenor == "TOM")
                                {
                                    InternalStreamResponse.FarSwapPoint = FarSwappoint.ToString();
                                }

                                // Short-dated tenors subtract the swap point and all others add
                                // it. With near spot 1.1000 and swap 0.0015, TOD gives 1.0985 and
                                // a longer tenor gives 1.1015, before rounding.
                                if (RFSMessage.FX_opt_Soft_Tenor == "TOD" || RFSMessage.FX_opt_Soft_Tenor == "TOM")
                                {
                                    InternalStreamResponse.NearForwardRate = Math.Round(Convert.ToDecimal(InternalStreamResponse.NearSpotRate) - Convert.ToDecimal(InternalStreamResponse.NearSwapPoint), intDecimalPlaces).ToString();
                                }
                                else
                                {
                                    InternalStreamResponse.NearForwardRate = Math.Round(Convert.ToDecimal(InternalStreamResponse.NearSpotRate) + Convert.ToDecimal(InternalStreamResponse.NearSwapPoint), intDecimalPlaces).ToString();
                                }

                                // The far forward rate is built from the near spot rate and the
                                // far swap point, using the same TOD/TOM rule of subtracting the
                                // swap point.
                                if (RFSMessage.FX_Opt_Far_Soft_Tenor == "TOD" || RFSMessage.FX_Opt_Far_Soft_Tenor == "TOM")
                                {
                                    InternalStreamResponse.FarForwardRate = Math.Round(Convert.ToDecimal(InternalStreamResponse.NearSpotRate) - Convert.ToDecimal(InternalStreamResponse.FarSwapPoint), intDecimalPlaces).ToString();
                                }
                                else
                                {
                                    InternalStreamResponse.FarForwardRate = Math.Round(Convert.ToDecimal(InternalStreamResponse.NearSpotRate) + Convert.ToDecimal(InternalStreamResponse.FarSwapPoint), intDecimalPlaces).ToString();
                                }

                                // All-in swap points are the near and far swap points added
                                // together and rounded to the pair's decimal places.
                                InternalStreamResponse.AllInSwapPoints = Math.Round(Convert.ToDecimal(InternalStreamResponse.NearSwapPoint) + Convert.ToDecimal(InternalStreamResponse.FarSwapPoint), intDecimalPlaces).ToString();
                            }
                            else
                            {
                                // Non-swap products have no far swap point. SPOT zeroes both
                                // points, and any other tenor uses the moved near swap point with
                                // a far point of 0.
                                if (RFSMessage.FX_opt_Soft_Tenor == "SPOT")
                                {
                                    InternalStreamResponse.NearSwapPoint = "0";
                                    InternalStreamResponse.FarSwapPoint = "0";
                                }
                                else
                                {
                                    InternalStreamResponse.NearSwapPoint = NearSwappoint.ToString();
                                    InternalStreamResponse.FarSwapPoint = "0";
                                }

                                // Forward rates here always add the swap point. Because the far
                                // swap point is 0, the far forward rate equals the rounded near
                                // spot rate.
                                InternalStreamResponse.NearForwardRate = Math.Round(Convert.ToDecimal(InternalStreamResponse.NearSpotRate) + Convert.ToDecimal(InternalStreamResponse.NearSwapPoint), intDecimalPlaces).ToString();
                                InternalStreamResponse.FarForwardRate = Math.Round(Convert.ToDecimal(InternalStreamResponse.NearSpotRate) + Convert.ToDecimal(InternalStreamResponse.FarSwapPoint), intDecimalPlaces).ToString();
                                InternalStreamResponse.AllInSwapPoints = Math.Round(Convert.ToDecimal(InternalStreamResponse.NearSwapPoint) + Convert.ToDecimal(InternalStreamResponse.FarSwapPoint), intDecimalPlaces).ToString();
                            }
                        }
                        // Each tick's price is written to the database before it is published.
                        FXCashDBSimulatormethods.UpdateInternalPriceForRFS(InternalStreamResponse, RFSMessage.FR_Deal_Pair.ToString());
                        oLogger.LogDebugMessage("Response message prepared to return to best price.");
                        oLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(InternalStreamResponse, typeof(PriceProviderCallbackResponseDTO)));
                        GlobalInternalStaticMethods.PublishPrice(InternalStreamResponse, oLogger);
                        oLogger.LogDebugMessage("Response message returned to best price.");
                        // Pauses for the configured stream interval, in milliseconds, before the
                        // next expiry check.
                        Thread.Sleep(GlobalInternalStaticMethods.FXCash_InternalPriceStreamInMilliSeconds);
                    }
                    #endregion
                }
            }
            catch (System.Exception ex)
            {
                // Only the innermost exception's message is logged. Nothing is rethrown, so
                // callers see a normal return even when streaming failed.
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
            finally
            {
                OreachDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        internal static void BroadcastRateOnLiveRFQ(string CurrencyPair, ref Logger oLogger)
        {
            // Reprices every live RFQ whose recorded pairs match the given ticker pair. Each match
            // gets its pending request details from the database and a new thread running
            // FXInternalPriceCalculation with message type QUOTE. The ref logger is replaced for
            // each RFQ found, so after the call the caller's variable holds the logger created for
            // the last one. Exceptions are rethrown unchanged.
            PriceProviderRequest RequestFromClient;
            RFSRequestContract RFSRequestContractMessage = new RFSRequestContract();
            Stopwatch stopwatch = new Stopwatch();

            /*can call the stored proc as many times..*/
            DataTable dt;
            // Set to true once at least one repricing thread has started. Despite its name, true
            // means subscribers were served.
            bool NoSubscribers = false;
            try
            {
                // Until FXInternalPriceRFQRequest has created the subscription dictionary, nothing
                // happens and nothing is logged.
                if (RFQRequestDetails != null)
                {
                    string Subscribers = GetRFQIDSForSubscribedPairs(CurrencyPair, ref oLogger);
                    if (!String.IsNullOrEmpty(Subscribers))
                    {
                        // The ID list ends with a comma, so the split yields a trailing empty
                        // string. "R1,R2," gives "R1", "R2" and "", and the empty entry fails the
                        // lookup and is skipped.
                        string[] eachsubscriber = Subscribers.Split(',');
                        foreach (string singelrfqid in eachsubscriber)
                        {
                            RFQInternalQuote rfqdetails;
                            // An ID that is still in the publish dictionary but was already
                            // removed from the subscription dictionary is skipped here.
                            if (RFQRequestDetails.TryGetValue(singelrfqid, out rfqdetails))
                            {
                                // The new logger replaces the caller's logger through the ref
                                // parameter. Each RFQ logs to its own log, named after its RFQ ID,
                                // under the SYSTEM user.
                                oLogger = null;
                                oLogger = GlobalInternalStaticMethods.InitializeLogger("FIXFXRFS_RFQID_" + rfqdetails.RFQID, "SYSTEM", false);
                                oLogger.LogInformationMessage(String.Format("Subscription found for RFQ ID: {0} and Currency Pair {1}", rfqdetails.RFQID, CurrencyPair));
                                DBFXRFS OreachDB = new DBFXRFS(oLogger);
                                // The stopwatch is started and stopped but never reset, so the
                                // logged time adds up across all subscribers handled in this call.
                                stopwatch.Start();
                                /*based on rfqid/lp id - for each subscriber --> call proc*/
                                dt = OreachDB.getFromDBPriceRequest(rfqdetails.RFQID, rfqdetails.PriceProviderID);
                                stopwatch.Stop();
                                oLogger.LogDebugMessage(String.Format("Total execution time for [usp_Get_FX_Pending_Price_RFQ_Details_WithLP_ID_RFS]" +
                                                                           " #incl network in {0} Milliseconds(s).", stopwatch.ElapsedMilliseconds));
                                // Only the first row is used. An empty result skips this
                                // subscriber and the broadcast moves on to the next one.
                                if (dt.Rows.Count == 0)
                                {
                                    oLogger.LogDebugMessage(String.Format("No pending request details found for RFQ ID: {0}", rfqdetails.RFQID));
                                    continue;
                                }
                                // Database rows are mapped to the contract type, and only the
                                // first row is used.
                                RFSRequestContractMessage = dt.ToList<RFSRequestContract>()[0];
                                // The request is rebuilt from the values cached when the RFQ was
                                // registered, not from the database row.
                                RequestFromClient = new PriceProviderRequest
                                {
                                    RFQ_ID = rfqdetails.RFQID,
                                    RFQ_Request_ID = rfqdetails.RFQRequestID,
                                    Price_Provider_ID = rfqdetails.PriceProviderID,
                                    External_Quote_ID = rfqdetails.External_Quote_ID,
                                    Direction = rfqdetails.Direction
                                };
                                // These copies are made inside the loop so that each thread gets
                                // its own request, contract and logger. A lambda cannot capture a
                                // ref parameter, and the outer variables are overwritten on the
                                // next iteration.
                                Logger oLog = oLogger;
                                PriceProviderRequest threadRequest = RequestFromClient;
                                RFSRequestContract threadContract = RFSRequestContractMessage;
                                // The thread is not joined, so the broadcast returns while pricing
                                // may still be running.
                                Thread newthread = new Thread(() => FXInternalPriceCalculation(threadRequest, threadContract, "QUOTE", ref oLog));
                                newthread.Start();
                                NoSubscribers = true;
                            }
                        }
                    }
                    // Logs when no thread was started. This also covers RFQs that matched but
                    // whose database lookup returned no rows.
                    if (!NoSubscribers && oLogger != null)
                    {
                        oLogger.LogDebugMessage(String.Format("No subscribers for the pair {0}", CurrencyPair));
                    }
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        internal static void FXInternalPriceRFQRequest(PriceProviderRequest RFSReqMessage, RFSRequestContract RFSMessage, string MSGTYPE, ref Logger oLogger)
        {
            // Registers an RFQ as a live subscription and arms its expiry. The quote details are
            // stored under the RFQ ID, and a timer set to the quote expiry later removes them
            // through OnRFQExpiryTime. This must run before any broadcast can reach the RFQ,
            // because BroadcastRateOnLiveRFQ only reprices IDs it finds in RFQRequestDetails.
            System.Timers.Timer TimerRFQExpiryTime;
            // A local copy of the logger is needed because the timer's lambda cannot capture the
            // ref parameter. The expiry message therefore goes to the logger passed in at
            // registration.
            Logger oLog = oLogger;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                /*added for quote expirytime..another thread would start separately...*/
                if (RFQRequestDetails == null)
                {
                    // The dictionary is created on first use, and later registrations add to the
                    // same instance.
                    RFQRequestDetails = new ConcurrentDictionary<string, RFQInternalQuote>();
                }
                RFQInternalQuote rfqinternalquote = new RFQInternalQuote
                {
                    CurrencyPair = RFSMessage.FR_Deal_Pair,
                    RFQID = RFSReqMessage.RFQ_ID,
                    PriceProviderID = RFSReqMessage.Price_Provider_ID,
                    RFQRequestID = RFSReqMessage.RFQ_Request_ID,
                    External_Quote_ID = RFSReqMessage.External_Quote_ID,
                    Direction = RFSReqMessage.Direction
                };
                // TryAdd keeps the existing entry when the RFQ ID is already registered, but a new
                // timer is still armed below, so whichever timer fires first removes the entry.
                RFQRequestDetails.TryAdd(RFSReqMessage.RFQ_ID, rfqinternalquote);
                oLogger.LogInformationMessage(String.Format("RFQ subscription:{0} added.", RFSReqMessage.RFQ_ID));
                TimerRFQExpiryTime = new System.Timers.Timer();
                // Expiry is given in seconds and the interval in milliseconds, so "30" gives 30000
                // ms. The Timer rejects a zero or negative interval, and that exception is
                // rethrown.
                TimerRFQExpiryTime.Interval = Convert.ToDouble(RFSMessage.FR_QuoteExpiryTime) * 1000; // elapsed after this time once.
                // The handler receives the timer itself so it can stop and close it after the
                // first firing, which makes the timer fire only once.
                TimerRFQExpiryTime.Elapsed += (sender, e) => OnRFQExpiryTime(sender, e, TimerRFQExpiryTime, RFSReqMessage.RFQ_ID, ref oLog);
                TimerRFQExpiryTime.Start();
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Ends an RFQ subscription when its timer fires: it removes the RFQ from both
        /// dictionaries, then stops and closes the timer. TryRemove ignores keys that are already
        /// gone. The removal message is logged in the finally block even if cleanup throws.
        /// </summary>
        private static void OnRFQExpiryTime(object source, ElapsedEventArgs e, System.Timers.Timer t, string RFQ_ID, ref Logger oLog)
        {
            try
            {
                RFQInternalQuote value;
                RFQRequestDetails.TryRemove(RFQ_ID, out value);

                /*remove from publish dictionary as well*/
                RFQRatePublish rfqratepublish;
                // Once removed here, the RFQ no longer matches later ticker broadcasts. The next
                // price calculation for the same ID finds no previous rate and so always
                // publishes.
                RFQPublishRates.TryRemove(RFQ_ID, out rfqratepublish);

                t.Stop();
                t.Close();
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                oLog.LogInformationMessage(String.Format("RFQ subscription: {0} removed.", RFQ_ID));               
            }
        }

        /// <summary>
        /// Returns a comma-terminated list of RFQ IDs whose direct, left or right currency pair
        /// contains the ticker pair as a substring. For example, ticker "EURUSD" matches an RFQ on
        /// "EURJPY" whose left pair is "EURUSD". Returns an empty string when nothing matches or
        /// when the publish dictionary has not been created yet.
        /// </summary>
        private static string GetRFQIDSForSubscribedPairs(string TickerCurrencyPair, ref Logger oLog)
        {
            try
            {
                oLog.WriteMethodBeginDebugSymbol();
                string strRFQIDs = String.Empty;
                if (RFQPublishRates != null)
                {
                    foreach (KeyValuePair<string, RFQRatePublish> kvp in RFQPublishRates)
                    {
                        if (kvp.Value.CurrencyPair.Contains(TickerCurrencyPair) ||
                            kvp.Value.LeftCurrencyPair.Contains(TickerCurrencyPair) ||
                            kvp.Value.RightCurrencyPair.Contains(TickerCurrencyPair)
                            )
                        {
                            strRFQIDs = strRFQIDs + kvp.Key + ",";
                        }
                    }
                    if (String.IsNullOrEmpty(strRFQIDs))
                    {
                        oLog.LogDebugMessage(String.Format("RFQ IDs not found for pair {0}.", TickerCurrencyPair));
                    }
                    else
                    {
                        oLog.LogDebugMessage(String.Format("RFQ IDs found for pair: {0} are {1}.", TickerCurrencyPair, strRFQIDs));
                    }
                }
                return strRFQIDs;
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                oLog.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Decides whether a newly calculated price must be published, and records it. A new RFQ
        /// ID, including the very first one, is stored and returns true. An existing entry returns
        /// false when the spot, forward and swap strings all match exactly; otherwise it is
        /// replaced and returns true. The comparison is on strings, so "1.10" and "1.1" count as
        /// different rates.
        /// </summary>
        private static bool CheckPreviousRFQRatePublished(string RFQID, string SpotRate, string ForwardRate, string SwapPoints, string CurrencyPair,
                                                    string LeftCurrencyPair, string RightCurrencyPair, ref Logger oLog)
        {
            try
            {
                oLog.WriteMethodBeginDebugSymbol();
                RFQRatePublish rfqratepublish;
                // The first call creates the dictionary and stores this RFQ as its first entry.
                if (RFQPublishRates == null)
                {
                    RFQPublishRates = new ConcurrentDictionary<string, RFQRatePublish>();
                    rfqratepublish = new RFQRatePublish
                    {
                        SpotRate = SpotRate,
                        ForwardRate = ForwardRate,
                        SwapPoints = SwapPoints,
                        CurrencyPair = CurrencyPair,
                        LeftCurrencyPair = LeftCurrencyPair,
                        RightCurrencyPair = RightCurrencyPair
                    };
                    RFQPublishRates.TryAdd(RFQID, rfqratepublish);
                    oLog.LogDebugMessage("RFQID: " + RFQID + " added on publish dictionary.");
                    return true;
                }
                if (RFQPublishRates.TryGetValue(RFQID, out RFQRatePublish PreviousRate))
                {
                    if (PreviousRate.SpotRate == SpotRate &&
                        PreviousRate.ForwardRate == ForwardRate &&
                        PreviousRate.SwapPoints == SwapPoints
                        )
                    {
                        oLog.LogDebugMessage("RFQID: " + RFQID + " publish = false. Same rates received/calculated.");
                        return false;
                    }
                    else
                    {
                        rfqratepublish = new RFQRatePublish
                        {
                            SpotRate = SpotRate,
                            ForwardRate = ForwardRate,
                            SwapPoints = SwapPoints,
                            CurrencyPair = CurrencyPair,
                            LeftCurrencyPair = LeftCurrencyPair,
                            RightCurrencyPair = RightCurrencyPair
                        };
                        // TryUpdate replaces the entry only while it still equals the value read
                        // above. If another thread changed it in the meantime, the newer entry
                        // stays and this call still returns true.
                        RFQPublishRates.TryUpdate(RFQID, rfqratepublish, PreviousRate);
                        oLog.LogDebugMessage("RFQID: " + RFQID + " publish = true. Rates changed.");
                        return true;
                    }
                }
                else
                {
                    rfqratepublish = new RFQRatePublish
                    {
                        SpotRate = SpotRate,
                        ForwardRate = ForwardRate,
                        SwapPoints = SwapPoints,
                        CurrencyPair = CurrencyPair,
                        LeftCurrencyPair = LeftCurrencyPair,
                        RightCurrencyPair = RightCurrencyPair
                    };
                    RFQPublishRates.TryAdd(RFQID, rfqratepublish);
                    oLog.LogDebugMessage("RFQID: " + RFQID + " added on publish dictionary.");
                    return true;
                }

            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                oLog.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Prices one request once through the rates library's GetFXRates call and uses its rounded
        /// spot and forward rates without any random step. The response is stored and published
        /// only when CheckPreviousRFQRatePublished reports a change from the last published
        /// near-leg rates for this quote ID. An EXECUTION_REPORT message type instead publishes a
        /// single filled acknowledgement. Exceptions are logged and swallowed, so a failure on a
        /// broadcast thread does not escape that thread.
        /// </summary>
        internal static void FXInternalPriceCalculation(PriceProviderRequest RFSReqMessage, RFSRequestContract RFSMessage, string MSGTYPE, ref Logger oLogger)
        {
            FXRatesRequestDTO FXCashRatesRequest = null;
            FXRatesResponseDTO FXCashRatesResponseDTO = null;
            PriceProviderCallbackResponseDTO InternalStreamResponse = null;
            Random ran = new Random();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                InternalStreamResponse = new PriceProviderCallbackResponseDTO();
                #region Execution Report
                if (MSGTYPE.ToUpper() == "EXECUTION_REPORT")
                {
                    InternalStreamResponse.PricingMode = MSGTYPE.ToUpper();
                    InternalStreamResponse.QuoteAckStatus = "2"; // 2 - filled, 1 - Rejected
                    InternalStreamResponse.QuoteRequestId = RFSReqMessage.RFQ_Request_ID;
                    oLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(InternalStreamResponse, typeof(PriceProviderCallbackResponseDTO)));
                    GlobalInternalStaticMethods.PublishPrice(InternalStreamResponse, oLogger);
                }
                #endregion
                else
                {
                    #region Constructor
                    FXCashRatesRequest = new FXRatesRequestDTO();
                    FXCashRatesRequest.NearLegDetails = new FXRatesLegWiseRequest();
                    FXCashRatesRequest.NearLegDetails = new FXRatesLegWiseRequest();
                    FXCashRatesRequest.AdditionalLegDetails = new AdditionalLegFXRatesRequest();
                    #endregion
                    #region Dates
                    FXCashRatesRequest.NearLegDetails.PairDates = new PairDateInfoDTO(RFSMessage.FR_Deal_Pair, Convert.ToDateTime(RFSMessage.FR_Trade_Date));
                    FXCashRatesService FXCashRates = new FXCashRatesService();
                    FXCashRatesRequest.NearLegDetails.PairDates.PairDateInfo = new DateInfoDTO();
                    DBFXRFS dbfxrfs = new DBFXRFS(oLogger);
                    #endregion
                    #region Direction Set
                    // The client direction is mapped to the bank's side by the same rule as in the
                    // streaming method.
                    if (RFSMessage.FR_Quoted_Ccy.ToUpper().Equals(RFSMessage.FR_Ccy1))
                    {
                        if (RFSMessage.FR_Deal_Dir.ToUpper().Equals("BUY"))
                        {
                            FXCashRatesRequest.BankDealDirection = "SELL";
                        }
                        else
                        {
                            FXCashRatesRequest.BankDealDirection = "BUY";
                        }
                    }
                    else
                    {
                        FXCashRatesRequest.BankDealDirection = RFSMessage.FR_Deal_Dir;
                    }
                    #endregion
                    #region Constant Values
                    FXCashRatesRequest.bookingEntityName = "BOS";
                    FXCashRatesRequest.CurrencyPair = RFSMessage.FR_Deal_Pair;
                    FXCashRatesRequest.EntityID = RFSMessage.FR_Entity_ID;
                    FXCashRatesRequest.LoginID = RFSMessage.FR_Login_ID;
                    FXCashRatesRequest.ProductCode = RFSMessage.FR_Deal_Product;
                    FXCashRatesRequest.RateSource = "LIVE";
                    FXCashRatesRequest.AdditionalLegDetails.RateType = "NORMAL";
                    FXCashRatesRequest.NearLegDetails.TenorCode = RFSMessage.FX_opt_Soft_Tenor;

                    #endregion
                    #region Dates Calculation
                    FXCashRatesRequest.NearLegDetails.PairDates.TradeDate = Convert.ToDateTime(RFSMessage.FR_Trade_Date);
                    FXCashRatesRequest.NearLegDetails.PairDates.PairDateInfo.FixingDate = Convert.ToDateTime(RFSMessage.FR_Fixing_Date);
                    FXCashRatesRequest.NearLegDetails.PairDates.PairDateInfo.SpotDate = Convert.ToDateTime(RFSMessage.FR_Spot_Date);
                    FXCashRatesRequest.NearLegDetails.PairDates.PairDateInfo.ValueDate = Convert.ToDateTime(RFSMessage.FR_Value_Date);
                    FXCashRatesRequest.NearLegDetails.PairDates.PairDateInfo.Pair = RFSMessage.FR_Deal_Pair;
                    // For swaps, the far leg is built as in the streaming method: its value date
                    // comes from FR_Future_Settlement_Date2 and its fixing date from the trade
                    // date.
                    if (RFSMessage.FR_Deal_Product == Product_Type.FXSW.ToString())
                    {
                        FXCashRatesRequest.FarLegDetails = new FXRatesLegWiseRequest();
                        FXCashRatesRequest.FarLegDetails.TenorCode = RFSMessage.FX_Opt_Far_Soft_Tenor;
                        FXCashRatesRequest.FarLegDetails.PairDates = new PairDateInfoDTO(RFSMessage.FR_Deal_Pair, Convert.ToDateTime(RFSMessage.FR_Trade_Date));
                        FXCashRatesRequest.FarLegDetails.PairDates.PairDateInfo = new DateInfoDTO();
                        FXCashRatesRequest.FarLegDetails.PairDates.TradeDate = Convert.ToDateTime(RFSMessage.FR_Trade_Date);
                        FXCashRatesRequest.FarLegDetails.PairDates.PairDateInfo.FixingDate = Convert.ToDateTime(RFSMessage.FR_Trade_Date);
                        FXCashRatesRequest.FarLegDetails.PairDates.PairDateInfo.SpotDate = Convert.ToDateTime(RFSMessage.FR_Spot_Date);
                        FXCashRatesRequest.FarLegDetails.PairDates.PairDateInfo.ValueDate = Convert.ToDateTime(RFSMessage.FR_Future_Settlement_Date2);
                    }
                    #endregion
                    #region Rates Library call
                    oLogger.LogDebugMessage("Rates library call.");
                    oLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(FXCashRatesRequest, typeof(FXRatesRequestDTO)));
                    // This single call supplies every rate below. Nothing is changed locally
                    // except the all-in swap sum.
                    FXCashRatesResponseDTO = FXCashRates.GetFXRates(FXCashRatesRequest);
                    oLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(FXCashRatesResponseDTO, typeof(FXRatesResponseDTO)));
                    oLogger.LogDebugMessage("Rates library completed.");

                    #endregion
                    #region Price Publish

                    // Quote identifiers and timestamps are formed as in the streaming method. The
                    // quote ID, which is the RFQ ID, becomes the key for the change check below.
                    InternalStreamResponse.ExternalQuoteID = RFSReqMessage.RFQ_Request_ID.Substring(0, RFSReqMessage.RFQ_Request_ID.Length - 1) + "_" + DateTime.UtcNow.AddMilliseconds(200).ToString("ddMMyyyyhhmmssfff");
                    InternalStreamResponse.QuoteRequestId = RFSReqMessage.RFQ_Request_ID.Substring(0, RFSReqMessage.RFQ_Request_ID.Length - 1);
                    InternalStreamResponse.QuoteId = RFSReqMessage.RFQ_ID;
                    InternalStreamResponse.QuoteValidTill = DateTime.Now.AddSeconds(30).ToShortTimeString();
                    InternalStreamResponse.QuoteResponseAt = DateTime.Now.ToShortDateString();
                    InternalStreamResponse.PriceProviderId = RFSReqMessage.Price_Provider_ID;
                    if (RFSReqMessage.Direction.ToUpper() == "SELL" || RFSReqMessage.Direction.ToUpper() == "BUY")
                    {
                        // Spot rates arrive already rounded by the library, so this method does no
                        // rounding with the pair's decimal places.
                        InternalStreamResponse.NearSpotRate = FXCashRatesResponseDTO.NearLegResponse.CurrencyPairRates.SpotRateRounded.ToString();
                        InternalStreamResponse.FarSpotRate = FXCashRatesResponseDTO.FarLegResponse.CurrencyPairRates.SpotRateRounded.ToString();
                        if (RFSMessage.FR_Deal_Product == Product_Type.FXSW.ToString())
                        {
                            // Swap points follow the same tenor rules as the streaming loop but
                            // come from the library. The response object is new on every call, so
                            // a near tenor other than SPOT, TOD or TOM leaves the swap fields
                            // unset.
                            if (RFSMessage.FX_opt_Soft_Tenor == "SPOT")
                            {
                                InternalStreamResponse.NearSwapPoint = "0";
                                InternalStreamResponse.FarSwapPoint = FXCashRatesResponseDTO.FarLegResponse.CurrencyPairRates.SwapPoint.ToString();
                            }
                            else if (RFSMessage.FX_opt_Soft_Tenor == "TOD" || RFSMessage.FX_opt_Soft_Tenor == "TOM")
                            {
                                InternalStreamResponse.NearSwapPoint = FXCashRatesResponseDTO.NearLegResponse.CurrencyPairRates.SwapPoint.ToString();
                                InternalStreamResponse.FarSwapPoint = FXCashRatesResponseDTO.FarLegResponse.CurrencyPairRates.SwapPoint.ToString();
                            }

                            if (RFSMessage.FX_Opt_Far_Soft_Tenor == "SPOT")
                            {
                                InternalStreamResponse.FarSwapPoint = "0";
                            }
                            else if (RFSMessage.FX_Opt_Far_Soft_Tenor == "TOD" || RFSMessage.FX_Opt_Far_Soft_Tenor == "TOM")
                            {
                                InternalStreamResponse.FarSwapPoint = FXCashRatesResponseDTO.FarLegResponse.CurrencyPairRates.SwapPoint.ToString();
                            }

                            if (RFSMessage.FX_opt_Soft_Tenor == "TOD" || RFSMessage.FX_opt_Soft_Tenor == "TOM")
                            {
                                InternalStreamResponse.NearForwardRate = FXCashRatesResponseDTO.NearLegResponse.CurrencyPairRates.ForwardRateRounded.ToString();
                            }
                            else
                            {
                                InternalStreamResponse.NearForwardRate = FXCashRatesResponseDTO.NearLegResponse.CurrencyPairRates.ForwardRateRounded.ToString();
                            }

                            if (RFSMessage.FX_Opt_Far_Soft_Tenor == "TOD" || RFSMessage.FX_Opt_Far_Soft_Tenor == "TOM")
                            {
                                InternalStreamResponse.FarForwardRate = FXCashRatesResponseDTO.FarLegResponse.CurrencyPairRates.ForwardRateRounded.ToString();
                            }
                            else
                            {
                                InternalStreamResponse.FarForwardRate = FXCashRatesResponseDTO.FarLegResponse.CurrencyPairRates.ForwardRateRounded.ToString();
                            }

                            // The all-in figure is the unrounded sum of the two swap point
                            // strings, and an unset field converts as 0.
                            InternalStreamResponse.AllInSwapPoints = (Convert.ToDecimal(InternalStreamResponse.NearSwapPoint) + Convert.ToDecimal(InternalStreamResponse.FarSwapPoint)).ToString();
                            
                        }
                        else
                        {
                            if (RFSMessage.FX_opt_Soft_Tenor == "SPOT")
                            {
                                InternalStreamResponse.NearSwapPoint = "0";
                                InternalStreamResponse.FarSwapPoint = "0";
                            }
                            else
                            {
                                InternalStreamResponse.NearSwapPoint = FXCashRatesResponseDTO.NearLegResponse.CurrencyPairRates.SwapPoint.ToString();
                                InternalStreamResponse.FarSwapPoint = "0";
                            }

                            // For non-swap products both forward rates still come from the
                            // library's near and far legs, even though the far swap point is
                            // forced to 0.
                            InternalStreamResponse.NearForwardRate = FXCashRatesResponseDTO.NearLegResponse.CurrencyPairRates.ForwardRateRounded.ToString();
                            InternalStreamResponse.FarForwardRate = FXCashRatesResponseDTO.FarLegResponse.CurrencyPairRates.ForwardRateRounded.ToString();
                            InternalStreamResponse.AllInSwapPoints = (Convert.ToDecimal(InternalStreamResponse.NearSwapPoint) + Convert.ToDecimal(InternalStreamResponse.FarSwapPoint)).ToString();
                        }
                    }

                    #endregion
                    // Only the near-leg spot, forward and swap point are compared, so a change
                    // limited to the far leg does not trigger a publish. The call also records the
                    // near leg's direct and cross pairs, which later ticker broadcasts match
                    // against.
                    if (CheckPreviousRFQRatePublished(InternalStreamResponse.QuoteId, InternalStreamResponse.NearSpotRate, InternalStreamResponse.NearForwardRate, InternalStreamResponse.NearSwapPoint, FXCashRatesResponseDTO.NearLegResponse.CurrencyPairRates.CurrencyPair,
                                                           FXCashRatesResponseDTO.NearLegResponse.LeftCurrencyPairRates.CurrencyPair, FXCashRatesResponseDTO.NearLegResponse.RightCurrencyPairRates.CurrencyPair, ref oLogger))
                    {
                        // Storage comes before publishing, and both are skipped when the rates are
                        // unchanged.
                        FXCashDBSimulatormethods.UpdateInternalPriceForRFS(InternalStreamResponse, RFSMessage.FR_Deal_Pair.ToString());
                        oLogger.LogDebugMessage("Response message prepared to return to best price.");
                        oLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(InternalStreamResponse, typeof(PriceProviderCallbackResponseDTO)));
                        GlobalInternalStaticMethods.PublishPrice(InternalStreamResponse, oLogger);
                    }
                }
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #region Session Manager Methods
        /// <summary>
        /// Finds the FIX integration mode for a price provider, entity, asset class, product and
        /// price order in the internal FIX session list. A session matches when its PPID and
        /// EntityID lists contain the given IDs, its asset class is equal, its price order is equal
        /// or BOTH, and its payoff code contains the product or is empty. Only the first match
        /// counts: FF, SIM and INT map to their modes, and any other value, or no match, gives
        /// NONE.
        /// </summary>
        internal static RequestResponseMode GetFXRequestResponseMethod(string PriceProviderID, string EntityID, string AssetClass, string Product, string PriceOrder, ref Logger oLogger)
        {
            RFSFIXConnectionManager instance = null;
            List<DTO.SessionDetailsDTO> sessionDetails = null;
            RequestResponseMode finalSubscription = RequestResponseMode.NONE;
            try
            {
                if (instance == null)
                {
                    instance = GlobalInternalStaticMethods.getInternalFIXSessionDetails(oLogger);
                }
                if (sessionDetails == null)
                {
                    sessionDetails = instance.GetInternalFIXSessionDetails();
                }
                // Empty items are dropped from the comma lists, so "LP1,,LP2" yields "LP1" and
                // "LP2", each compared exactly. The payoff code check is a case-insensitive
                // substring test, so "FXC,FXSW" matches product "fxsw".
                var subscribers = sessionDetails.Where(x => x.PPID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(a => a).Contains(PriceProviderID)
                                                       && x.AssetClass == AssetClass
                                                       && x.EntityID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(a => a).Contains(EntityID)
                                                       && (x.PriceOrder == PriceOrder || x.PriceOrder.ToUpper() == "BOTH")
                                                       && (x.PayOffCode.ToUpper().Contains(Product.ToUpper()) || x.PayOffCode == ""));
                // Get the Response mode for the first subscriber only.
                if (subscribers == null || subscribers.Count() == 0)
                {
                    finalSubscription = RequestResponseMode.NONE;
                }
                else
                {
                    string FIXMode = subscribers.FirstOrDefault().FIXIntegrationMode;
                    oLogger.LogDebugMessage("FIXIntegrationMode: " + FIXMode);
                    // The mode string is matched case-sensitively, so a value such as "ff" falls
                    // through and leaves NONE.
                    switch (FIXMode)
                    {
                        case "FF":
                            finalSubscription = RequestResponseMode.FF;
                            break;
                        case "SIM":
                            finalSubscription = RequestResponseMode.SIM;
                            break;
                        case "INT":
                            finalSubscription = RequestResponseMode.INT;
                            break;
                    }
                }

                return finalSubscription;
            }
            catch (System.Exception)
            {
                // Errors from the session lookup or the filter are rethrown unchanged.
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Publishes a filled execution report for the given request ID without any pricing or
        /// database access. The ID is sent as given, without the last-character trim used for
        /// streamed quotes. Failures are logged and not rethrown.
        /// </summary>
        internal static void FXInternalExecution(string RFQ_Request_ID, ref Logger oLogger)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                PriceProviderCallbackResponseDTO InternalStreamResponse = new PriceProviderCallbackResponseDTO {
                    PricingMode = "EXECUTION_REPORT",
                    QuoteAckStatus = "2",
                    QuoteRequestId = RFQ_Request_ID
                };
                // 2 - filled, 1 - Rejected
                oLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(InternalStreamResponse, typeof(PriceProviderCallbackResponseDTO)));
                GlobalInternalStaticMethods.PublishPrice(InternalStreamResponse, oLogger);
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Only the FXSW name is used in this class, through ToString comparisons with the product
        /// code. The numeric values are never read here.
        /// </summary>
        private enum Product_Type
        {
            FXC = 0,
            FXSW = 1,
            FXW = 2,
            FXNF = 3
        }

        /// <summary>
        /// The result type of GetFXRequestResponseMethod, where NONE means no matching session or
        /// an unrecognised integration mode.
        /// </summary>
        internal enum RequestResponseMode
        {
            FF = 0,
            SIM = 1,
            INT = 2,
            NONE = 3
        }
    }
}
