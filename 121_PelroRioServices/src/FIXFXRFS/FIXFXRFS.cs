/*
 * Receives FX request-for-stream calls (quotes, quick orders, orders, quote cancels and rate
 * updates) and sends each to an in-process pricing simulator or to a FIX connection. Quote and
 * order handlers load the pending record from the database (quick orders arrive complete) and
 * rewrite settlement dates as yyyy-MM-dd. Next they branch. If the global internal price stream
 * flag is on, work goes straight to FXInternalStreamSimulator. If it is off,
 * GetFXRequestResponseMethod picks FF (JSON over the shared FIX connection manager), SIM or INT
 * (simulator calls), or NONE (log only). The single oLogger field is shared across calls on one
 * instance and passed by reference to background threads. Request handlers log exceptions instead
 * of rethrowing them.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.DataContracts;
using PelroRio.Services.DB;
using PelroRio.Services.DTO;
using PelroRio.Services.FIX;
using PelroRio.Services.Helper;
using QuickFix;
using System.Web.Script.Serialization;
using System.Threading;

namespace PelroRio.Services.FIXFXRFS
{
    public class FIXFXRFS : IFIXFXRFS
    {
        /// <summary>
        /// FXRFSRequest, FXQuickOrderRequest and FXOrderRequest overwrite this with a logger named
        /// for their RFQ. FXQuoteCancelRequest and the rate publishers use whatever it last held.
        /// Threads started here receive the field by ref, so a later reassignment changes the
        /// logger those threads write to.
        /// </summary>
        Logger oLogger;

        /// <summary>
        /// Runs FIXConnect during construction, so any needed setup of the shared FIX connection
        /// finishes before a handler on this instance runs.
        /// </summary>
        public FIXFXRFS()
        {
            FIXConnect();
        }

        /// <summary>
        /// Builds the process-wide FIX connection manager only when the internal price stream is
        /// off and the FX session is flagged as off. Errors are logged with the innermost exception
        /// message and not rethrown; the finally block still writes the end marker.
        /// </summary>
        void FIXConnect()
        {
            try
            {
                oLogger = GlobalInternalStaticMethods.InitializeLogger("FIXFXRFS", "SYSTEM");
                oLogger.WriteMethodBeginDebugSymbol();
                if (!(GlobalInternalStaticMethods.FXCash_EnableInternalPriceStream))
                {
                    oLogger.LogDebugMessage("Connection check with .NET FIX and FIX.");
                    // First check if the FIX session is off
                    if (GlobalInternalStaticMethods.IsInternalFIXSessionOffForFXC)
                    {
                        oLogger.LogDebugMessage("No connections found. Intializing connections.");
                        GlobalInternalStaticMethods.FIXConMgr = GlobalInternalStaticMethods.getInternalFIXSessionDetails(oLogger);
                        // The flag is cleared only after the manager is assigned. A failure in
                        // getInternalFIXSessionDetails therefore leaves it set and the next
                        // instance tries again, while success makes later instances skip the
                        // setup.
                        GlobalInternalStaticMethods.IsInternalFIXSessionOffForFXC = false;
                        oLogger.LogDebugMessage("Connection check with .NET FIX and FIX complete.");
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Handles a quote request. If the database returns no table or no rows, nothing is priced
        /// or sent; otherwise only the first row is used.
        /// </summary>
        public void FXRFSRequest(PriceProviderRequest RequestFromClient)
        {
            RFSRequestContract RFSRequestContractMessage = new RFSRequestContract();
            JavaScriptSerializer jsonMessage = new JavaScriptSerializer();
            StringBuilder messageOutput = new StringBuilder();
            DateTime d;
            DataTable DTRFSQuoteRequest = null;

            Stopwatch timerDB = new Stopwatch();

            try
            {
                oLogger = null;
                // The logger name embeds the RFQ ID, for example RFQ_ID 42 gives
                // FIXFXRFS_RFQID_42. Every later log line in this call, and every thread started
                // from it, writes there.
                oLogger = GlobalInternalStaticMethods.InitializeLogger(string.Format("FIXFXRFS_RFQID_{0}", RequestFromClient.RFQ_ID), "SYSTEM");
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Request message from deal entry for Quote.");
                oLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(RequestFromClient, typeof(PriceProviderRequest)));


                DBFXRFS objFXRFSdb = new DBFXRFS(oLogger);
                // One stopwatch times each phase in turn; it is reset before every later phase, so
                // each logged figure covers only that phase.
                timerDB.Start();
                DTRFSQuoteRequest = objFXRFSdb.getFromDBPriceRequest(RequestFromClient.RFQ_ID, RequestFromClient.Price_Provider_ID);
                timerDB.Stop();
                oLogger.LogDebugMessage("Total execution time for [usp_Get_FX_Pending_Price_RFQ_Details_WithLP_ID_RFS] #incl network in " + timerDB.ElapsedMilliseconds.ToString() + " Milliseconds(s).");


                if (DTRFSQuoteRequest != null)
                {
                    if (DTRFSQuoteRequest.Rows.Count > 0)
                    {
                        timerDB.Reset();
                        timerDB.Start();
                        oLogger.LogDebugMessage("FIX message preparation started.");
                        // Only the first row is mapped into the contract; any extra rows are
                        // ignored.
                        RFSRequestContractMessage = DTRFSQuoteRequest.ToList<RFSRequestContract>()[0];
                        // Date1 is converted unconditionally, so an unparsable value throws and
                        // the outer catch ends the request before anything is sent. Date2 is
                        // rewritten only when TryParse succeeds, so a blank or unreadable value
                        // passes on unchanged.
                        RFSRequestContractMessage.FR_Future_Settlement_Date1 = Convert.ToDateTime(RFSRequestContractMessage.FR_Future_Settlement_Date1).ToString("yyyy-MM-dd");
                        if (DateTime.TryParse(RFSRequestContractMessage.FR_Future_Settlement_Date2, out d))
                        {
                            RFSRequestContractMessage.FR_Future_Settlement_Date2 = Convert.ToDateTime(RFSRequestContractMessage.FR_Future_Settlement_Date2).ToString("yyyy-MM-dd");
                        }
                        oLogger.LogDebugMessage("FIX message preparation ended.");
                        timerDB.Stop();
                        oLogger.LogDebugMessage("Total execution time for FIX message preparation in " + timerDB.ElapsedMilliseconds.ToString() + " Milliseconds(s).");



                        // llok for the internal FX stream broadcast flag
                        if (GlobalInternalStaticMethods.FXCash_EnableInternalPriceStream)
                        {
                            oLogger.LogDebugMessage("Internal 'FXCash_EnableInternalPriceStream' pricing enabled.");
                            Thread tPricing = new Thread(() => FXInternalStreamSimulator.FXInternalStreamPrice_Calculations(RequestFromClient, RFSRequestContractMessage, "", ref oLogger));
                            tPricing.Start();
                        }
                        else
                        {
                            oLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(RFSRequestContractMessage, typeof(RFSRequestContract)));

                            // The mode is looked up by provider, entity, the fixed asset class
                            // FXC, deal product and the request type Price; orders use Order, so
                            // one provider can route quotes and orders differently.
                            FXInternalStreamSimulator.RequestResponseMode oFIXIntegrationMode = FXInternalStreamSimulator.GetFXRequestResponseMethod(RequestFromClient.Price_Provider_ID, RFSRequestContractMessage.FR_Entity_ID.ToString(), "FXC", RFSRequestContractMessage.FR_Deal_Product, "Price", ref oLogger);
                            oLogger.LogDebugMessage(string.Format("FIXIntegrationMode = {0}.", oFIXIntegrationMode.ToString()));
                            switch (oFIXIntegrationMode)
                            {
                                case FXInternalStreamSimulator.RequestResponseMode.FF:
                                    // Only the FF branch serializes the contract to JSON; the
                                    // other branches leave messageOutput empty.
                                    jsonMessage.Serialize(RFSRequestContractMessage, messageOutput);
                                    oLogger.LogDebugMessage("Request message to FIX engine prepared.");
                                    timerDB.Reset();
                                    timerDB.Start();
                                    oLogger.LogDebugMessage("FIX message transfer started.");
                                    try
                                    {
                                        // A false return and a QuickFIXException are both only
                                        // logged. Any other exception leaves the switch, skips the
                                        // timing lines and reaches the outer catch.
                                        if (GlobalInternalStaticMethods.FIXConMgr.SendQuoteRequest(RequestFromClient.Price_Provider_ID, RFSRequestContractMessage.FR_Entity_ID.ToString(), "FXC", RFSRequestContractMessage.FR_Deal_Product, "Price", messageOutput.ToString(), RFSRequestContractMessage.FR_RFQ_ID, oLogger))
                                        {
                                            oLogger.LogDebugMessage("Successfully send Request message to Fix engine.");
                                        }
                                        else
                                        {
                                            oLogger.LogDebugMessage("Failed to send the Request message to Fix engine.");
                                        }
                                    }
                                    catch (QuickFIXException exFICXEx)
                                    {
                                        oLogger.LogDebugMessage("Request message to Fix engine failed.");
                                        oLogger.LogErrorMessage(exFICXEx.GetBaseException().Message);
                                    }
                                    timerDB.Stop();
                                    oLogger.LogDebugMessage("FIX message transfer ended.");
                                    oLogger.LogDebugMessage("Total execution time in for FIX call in " + timerDB.ElapsedMilliseconds.ToString() + " Milliseconds(s).");
                                    break;
                                case FXInternalStreamSimulator.RequestResponseMode.SIM:
                                    oLogger.LogDebugMessage("FIXIntegrationMode = 'SIM' pricing enabled.");
                                    // simulator internal stream here
                                    Thread tSIMPricing = new Thread(() => FXInternalStreamSimulator.FXInternalStreamPrice_Calculations(RequestFromClient, RFSRequestContractMessage, "", ref oLogger));
                                    tSIMPricing.Start();
                                    break;
                                case FXInternalStreamSimulator.RequestResponseMode.INT:
                                    oLogger.LogDebugMessage("FIXIntegrationMode = 'Internal' pricing enabled.");
                                    // Step 1 : request_id 
                                    FXInternalStreamSimulator.FXInternalPriceRFQRequest(RequestFromClient, RFSRequestContractMessage, "QUOTE", ref oLogger);
                                    // Step 2 : pricing
                                    Thread tInternalPricing = new Thread(() => FXInternalStreamSimulator.FXInternalPriceCalculation(RequestFromClient, RFSRequestContractMessage, "QUOTE", ref oLogger));
                                    tInternalPricing.Start();
                                    break;
                                case FXInternalStreamSimulator.RequestResponseMode.NONE:
                                    oLogger.LogDebugMessage("No PP mapped for pricing.");
                                    break;
                                default:
                                    break;
                            }
                        } // Internal pricing
                    }
                }
            }
            catch (Exception ex)
            {
                // Date conversion, database and lookup errors all end here, logged by innermost
                // message and not rethrown; threads already started keep running.
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Handles a quick order whose contract comes complete from the caller, so no database read
        /// is done. The date fields are rewritten in place on the object passed in.
        /// </summary>
        public void FXQuickOrderRequest(RFSOrderContract oOrderRequest)
        {
            JavaScriptSerializer jsonMessage = new JavaScriptSerializer();
            StringBuilder messageOutput = new StringBuilder();
            DateTime d;

            Stopwatch timerDB = new Stopwatch();

            DBFXRFS objFXRFSdb;
            try
            {
                oLogger = null;
                oLogger = GlobalInternalStaticMethods.InitializeLogger(string.Format("FIXFXRFS_RFQID_{0}", oOrderRequest.RFQ_ID), "SYSTEM");
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(oOrderRequest, typeof(RFSOrderContract)));
                // The database object is used only for the booking update in the FF branch.
                objFXRFSdb = new DBFXRFS(oLogger);

                timerDB.Start();
                oOrderRequest.FR_Future_Settlement_Date1 = Convert.ToDateTime(oOrderRequest.FR_Future_Settlement_Date1).ToString("yyyy-MM-dd");
                if (DateTime.TryParse(oOrderRequest.FR_Future_Settlement_Date2, out d))
                {
                    oOrderRequest.FR_Future_Settlement_Date2 = Convert.ToDateTime(oOrderRequest.FR_Future_Settlement_Date2).ToString("yyyy-MM-dd");
                }
                timerDB.Stop();
                oLogger.LogDebugMessage("Total execution time for FIX message preparation in " + timerDB.ElapsedMilliseconds.ToString() + " Milliseconds(s).");

                // Internal stream on: the trade is executed in the simulator by RFQ_Request_ID
                // first, then the RFS booking is updated by RFQ_ID and External_Quote_ID.
                if (GlobalInternalStaticMethods.FXCash_EnableInternalPriceStream)
                {
                    oLogger.LogDebugMessage("Internal 'FXCash_EnableInternalPriceStream' pricing enabled.");
                    oLogger.LogDebugMessage("Booking trade for Quote ID: " + oOrderRequest.RFQ_Request_ID);
                    FXInternalStreamSimulator.FXInternalExecution(oOrderRequest.RFQ_Request_ID, ref oLogger);
                    FXCashDBSimulatormethods.UpdateInternalBookingForRFS(oOrderRequest.RFQ_ID, oOrderRequest.External_Quote_ID);
                    oLogger.LogDebugMessage("Trade booked for Quote ID: " + oOrderRequest.RFQ_Request_ID);
                }
                else
                {
                    oLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(oOrderRequest, typeof(RFSOrderContract)));

                    FXInternalStreamSimulator.RequestResponseMode oFIXIntegrationMode = FXInternalStreamSimulator.GetFXRequestResponseMethod(oOrderRequest.Price_Provider_ID, oOrderRequest.FR_Entity_ID.ToString(), "FXC", oOrderRequest.FR_Deal_Product, "Order", ref oLogger);
                    switch (oFIXIntegrationMode)
                    {
                        case FXInternalStreamSimulator.RequestResponseMode.FF:
                            jsonMessage.Serialize(oOrderRequest, messageOutput);
                            oLogger.LogInformationMessage("Order execution to FIX Engine : " + messageOutput.ToString());
                            timerDB.Reset();
                            timerDB.Start();
                            oLogger.LogDebugMessage("FIX message transfer started.");
                            bool bQuickOrderSent = false;
                            try
                            {
                                // Quick orders key the FIX message by RFQ_Request_ID, whereas
                                // FXOrderRequest passes the contract's RFQ_ID.
                                if (GlobalInternalStaticMethods.FIXConMgr.SendOrderRequest(oOrderRequest.Price_Provider_ID, oOrderRequest.FR_Entity_ID.ToString(), "FXC", oOrderRequest.FR_Deal_Product, "Order", messageOutput.ToString(), oOrderRequest.RFQ_Request_ID, oLogger))
                                {
                                    bQuickOrderSent = true;
                                    oLogger.LogDebugMessage("Successfully send Order execution to FIX engine.");
                                }
                                else
                                {
                                    oLogger.LogDebugMessage("Failed to send Order execution to FIX engine.");
                                }
                            }
                            catch (QuickFIXException exFICXEx)
                            {
                                oLogger.LogErrorMessage(exFICXEx.GetBaseException().Message);
                                oLogger.LogDebugMessage("Request message to FIX engine failed.");
                            }
                            timerDB.Stop();
                            oLogger.LogDebugMessage("FIX message transfer ended.");
                            oLogger.LogDebugMessage("Total execution time in for FIX call in " + timerDB.ElapsedMilliseconds.ToString() + " Milliseconds(s).");
                            timerDB.Reset();
                            timerDB.Start();
                            // The booking record is updated only when the send succeeded.
                            if (bQuickOrderSent)
                            {
                                objFXRFSdb.UpdateOrderBookingRequest(oOrderRequest.RFQ_ID, oOrderRequest.Price_Provider_ID, oOrderRequest.External_Quote_ID);
                            }
                            timerDB.Stop();
                            // This timing line is written whether or not the booking update ran.
                            oLogger.LogDebugMessage("Total execution time for [usp_Update_PriceRequestedAt_Order_Details_WithLP] #incl network in " + timerDB.ElapsedMilliseconds.ToString() + " Milliseconds(s).");
                            oLogger.LogInformationMessage("Order execution to FIX Engine : " + messageOutput.ToString());
                            break;
                        case FXInternalStreamSimulator.RequestResponseMode.SIM:
                            // messageOutput is filled only in the FF branch, so this line logs an
                            // empty message body.
                            oLogger.LogInformationMessage("Order execution to simulator: " + messageOutput.ToString());
                            FXInternalStreamSimulator.FXInternalExecution(oOrderRequest.RFQ_Request_ID, ref oLogger);
                            FXCashDBSimulatormethods.UpdateInternalBookingForRFS(oOrderRequest.RFQ_ID, oOrderRequest.External_Quote_ID);
                            break;
                        // INT books exactly as SIM does: a synchronous simulator execution
                        // followed by the booking update, with no FIX call.
                        case FXInternalStreamSimulator.RequestResponseMode.INT:
                            oLogger.LogInformationMessage("Order execution to internal: " + messageOutput.ToString());
                            FXInternalStreamSimulator.FXInternalExecution(oOrderRequest.RFQ_Request_ID, ref oLogger);
                            FXCashDBSimulatormethods.UpdateInternalBookingForRFS(oOrderRequest.RFQ_ID, oOrderRequest.External_Quote_ID);
                            break;
                        case FXInternalStreamSimulator.RequestResponseMode.NONE:
                            oLogger.LogDebugMessage("No PP mapped for pricing.");
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
            finally
            {
                objFXRFSdb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }




        /// <summary>
        /// Handles a full order. The order row is read from the database by RFQ ID, provider ID and
        /// external quote ID, then routed as in FXQuickOrderRequest.
        /// </summary>
        public void FXOrderRequest(PriceProviderRequest PriceProviderOrderBooking)
        {
            RFSOrderContract RFSOrderContractMessage = new RFSOrderContract();
            JavaScriptSerializer jsonMessage = new JavaScriptSerializer();
            StringBuilder messageOutput = new StringBuilder();
            DateTime d;

            Stopwatch timerDB = new Stopwatch();

            DBFXRFS objFXRFSdb;
            try
            {
                oLogger = null;
                oLogger = GlobalInternalStaticMethods.InitializeLogger(string.Format("FIXFXRFS_RFQID_{0}", PriceProviderOrderBooking.RFQ_ID), "SYSTEM");
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(PriceProviderOrderBooking, typeof(PriceProviderRequest)));
                objFXRFSdb = new DBFXRFS(oLogger);

                timerDB.Start();
                DataTable DataTableOrderMessage = objFXRFSdb.getFromDBPriceOrderRequest(PriceProviderOrderBooking.RFQ_ID, PriceProviderOrderBooking.Price_Provider_ID, PriceProviderOrderBooking.External_Quote_ID);
                timerDB.Stop();
                oLogger.LogDebugMessage("Total execution time for [usp_Get_FX_Pending_Price_Order_Details_WithLP_ID_RFS] #incl network in " + timerDB.ElapsedMilliseconds.ToString() + " Milliseconds(s).");

                timerDB.Reset();
                timerDB.Start();
                // An empty result makes the [0] access throw; the outer catch logs it, and nothing
                // is executed or booked.
                RFSOrderContractMessage = DataTableOrderMessage.ToList<RFSOrderContract>()[0];
                RFSOrderContractMessage.FR_Future_Settlement_Date1 = Convert.ToDateTime(RFSOrderContractMessage.FR_Future_Settlement_Date1).ToString("yyyy-MM-dd");
                if (DateTime.TryParse(RFSOrderContractMessage.FR_Future_Settlement_Date2, out d))
                {
                    RFSOrderContractMessage.FR_Future_Settlement_Date2 = Convert.ToDateTime(RFSOrderContractMessage.FR_Future_Settlement_Date2).ToString("yyyy-MM-dd");
                }
                timerDB.Stop();
                oLogger.LogDebugMessage("Total execution time for FIX message preparation in " + timerDB.ElapsedMilliseconds.ToString() + " Milliseconds(s).");

                // llok for the internal FX stream broadcast flag
                if (GlobalInternalStaticMethods.FXCash_EnableInternalPriceStream)
                {
                    oLogger.LogDebugMessage("Internal 'FXCash_EnableInternalPriceStream' pricing enabled.");

                    oLogger.LogDebugMessage("Booking trade for Quote ID: " + PriceProviderOrderBooking.RFQ_Request_ID);
                    FXInternalStreamSimulator.FXInternalExecution(PriceProviderOrderBooking.RFQ_Request_ID, ref oLogger);
                    FXCashDBSimulatormethods.UpdateInternalBookingForRFS(PriceProviderOrderBooking.RFQ_ID, PriceProviderOrderBooking.External_Quote_ID);
                    // Pauses this call for a random 1000 to 2999 milliseconds (Random.Next
                    // excludes its upper bound) after booking and before returning.
                    System.Threading.Thread.Sleep(new Random().Next(1000, 3000));
                    oLogger.LogDebugMessage("Trade booked for Quote ID: " + PriceProviderOrderBooking.RFQ_Request_ID);
                }
                else
                {
                    oLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(RFSOrderContractMessage, typeof(RFSOrderContract)));

                    FXInternalStreamSimulator.RequestResponseMode oFIXIntegrationMode = FXInternalStreamSimulator.GetFXRequestResponseMethod(PriceProviderOrderBooking.Price_Provider_ID, RFSOrderContractMessage.FR_Entity_ID.ToString(), "FXC", RFSOrderContractMessage.FR_Deal_Product, "Order", ref oLogger);
                    oLogger.LogDebugMessage(string.Format("FIXIntegrationMode = {0}.", oFIXIntegrationMode.ToString()));

                    switch (oFIXIntegrationMode)
                    {
                        case FXInternalStreamSimulator.RequestResponseMode.FF:
                            jsonMessage.Serialize(RFSOrderContractMessage, messageOutput);
                            oLogger.LogInformationMessage("Order execution to FIX Engine : " + messageOutput.ToString());
                            timerDB.Reset();
                            timerDB.Start();
                            oLogger.LogDebugMessage("FIX message transfer started.");
                            bool bOrderSent = false;
                            try
                            {
                                // The FIX message is keyed by the database row's RFQ_ID, not by
                                // RFQ_Request_ID as in FXQuickOrderRequest.
                                if (GlobalInternalStaticMethods.FIXConMgr.SendOrderRequest(PriceProviderOrderBooking.Price_Provider_ID, RFSOrderContractMessage.FR_Entity_ID.ToString(), "FXC", RFSOrderContractMessage.FR_Deal_Product, "Order", messageOutput.ToString(), RFSOrderContractMessage.RFQ_ID, oLogger))
                                {
                                    bOrderSent = true;
                                    oLogger.LogDebugMessage("Successfully send Order execution to FIX engine.");
                                }
                                else
                                {
                                    oLogger.LogDebugMessage("Failed to send Order execution to FIX engine.");
                                }
                            }
                            catch (QuickFIXException exFICXEx)
                            {
                                oLogger.LogErrorMessage(exFICXEx.GetBaseException().Message);
                                oLogger.LogDebugMessage("Request message to FIX engine failed.");
                            }
                            timerDB.Stop();
                            oLogger.LogDebugMessage("FIX message transfer ended.");
                            oLogger.LogDebugMessage("Total execution time in for FIX call in " + timerDB.ElapsedMilliseconds.ToString() + " Milliseconds(s).");
                            timerDB.Reset();
                            timerDB.Start();
                            // As with quick orders, the booking update runs only when the FIX
                            // send succeeded.
                            if (bOrderSent)
                            {
                                // The update keys on the incoming request's RFQ, provider and
                                // external quote IDs, not on the database row's values.
                                objFXRFSdb.UpdateOrderBookingRequest(PriceProviderOrderBooking.RFQ_ID, PriceProviderOrderBooking.Price_Provider_ID, PriceProviderOrderBooking.External_Quote_ID);
                            }
                            timerDB.Stop();
                            oLogger.LogDebugMessage("Total execution time for [usp_Update_PriceRequestedAt_Order_Details_WithLP] #incl network in " + timerDB.ElapsedMilliseconds.ToString() + " Milliseconds(s).");
                            oLogger.LogInformationMessage("Order execution to FIX Engine : " + messageOutput.ToString());
                            break;
                        case FXInternalStreamSimulator.RequestResponseMode.SIM:
                            oLogger.LogInformationMessage("Order execution to simulator: " + messageOutput.ToString());
                            FXInternalStreamSimulator.FXInternalExecution(PriceProviderOrderBooking.RFQ_Request_ID, ref oLogger);
                            FXCashDBSimulatormethods.UpdateInternalBookingForRFS(PriceProviderOrderBooking.RFQ_ID, PriceProviderOrderBooking.External_Quote_ID);
                            break;
                        case FXInternalStreamSimulator.RequestResponseMode.INT:
                            oLogger.LogInformationMessage("Order execution to internal: " + messageOutput.ToString());
                            FXInternalStreamSimulator.FXInternalExecution(PriceProviderOrderBooking.RFQ_Request_ID, ref oLogger);
                            FXCashDBSimulatormethods.UpdateInternalBookingForRFS(PriceProviderOrderBooking.RFQ_ID, PriceProviderOrderBooking.External_Quote_ID);
                            break;
                        case FXInternalStreamSimulator.RequestResponseMode.NONE:
                            oLogger.LogDebugMessage("No PP mapped for pricing.");
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
            finally
            {
                objFXRFSdb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Sends a quote cancel straight to the FIX connection manager, with no internal-stream or
        /// integration-mode check. It does not replace the logger, so it writes to the one set by
        /// the constructor or by the last handler on this instance.
        /// </summary>
        public void FXQuoteCancelRequest(PriceProviderRequest PriceProviderQuoteCancel)
        {
            RFSOrderContract RFSOrderContractMessage = new RFSOrderContract();
            JavaScriptSerializer jsonMessage = new JavaScriptSerializer();
            StringBuilder messageOutput = new StringBuilder();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(PriceProviderQuoteCancel, typeof(PriceProviderRequest)));

                DBFXRFS objFXRFSdb = new DBFXRFS(oLogger);
                // Reuses the order lookup to fetch the quote; an empty result throws on [0] and
                // the error is only logged.
                RFSOrderContractMessage = objFXRFSdb.getFromDBPriceOrderRequest(PriceProviderQuoteCancel.RFQ_ID, PriceProviderQuoteCancel.Price_Provider_ID, PriceProviderQuoteCancel.External_Quote_ID).ToList<RFSOrderContract>()[0];
                oLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(RFSOrderContractMessage, typeof(RFSOrderContract)));

                #region FIXengineCall

                jsonMessage.Serialize(RFSOrderContractMessage, messageOutput);
                oLogger.LogInformationMessage("Quote Cancel Request to FIX Engine : " + messageOutput.ToString());
                try
                {
                    // Sent with blank entity and product, asset class FX (not FXC) and request
                    // type Price, keyed by the request's RFQ_ID.
                    if (GlobalInternalStaticMethods.FIXConMgr.SendOrderCancelRequest(PriceProviderQuoteCancel.Price_Provider_ID.ToString(), "", "FX", "", "Price", messageOutput.ToString(), PriceProviderQuoteCancel.RFQ_ID, oLogger))
                    {
                        oLogger.LogDebugMessage("Successfully send Quote Cancel Request to FIX engine.");
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Failed to send Quote Cancel Request to FIX engine.");
                    } 
                }
                catch (QuickFIXException exFICXEx)
                {
                    oLogger.LogErrorMessage(exFICXEx.GetBaseException().Message);
                    oLogger.LogDebugMessage("Quote Cancel Request to FIX engine failed.");
                }
                #endregion

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public void PublishSpotRate(RateSpotRate RSpotRate)
        {
            try
            {
                // Starts a thread that broadcasts to live RFQs for this pair and returns at once.
                // The try covers only creating and starting the thread, so errors inside the
                // broadcast never reach this method.
                Thread tRatePublisher = new Thread(() => FXInternalStreamSimulator.BroadcastRateOnLiveRFQ(RSpotRate.Pair, ref oLogger));
                tRatePublisher.Start();
            }
            catch (Exception)
            {
                throw;
            }
        }


        public void PublishSwapPoints(RateSwapPoints RSwapPoints)
        {
            try
            {
                // Same as PublishSpotRate, except the broadcast is keyed by the swap-point
                // currency instead of a pair.
                Thread tRatePublisher = new Thread(() => FXInternalStreamSimulator.BroadcastRateOnLiveRFQ(RSwapPoints.Currency, ref oLogger));
                tRatePublisher.Start();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
