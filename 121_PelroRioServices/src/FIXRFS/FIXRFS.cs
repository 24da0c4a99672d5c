/*
 * Routes quote (RFQ) and order requests to each price provider over the channel that the
 * provider's internal mapping names, and keeps the internal FIX session alive. RFQRequest and
 * OrderRequest look up session details for a provider, then the matching *BasedOnIntegrationMode
 * method switches on FIXIntegrationMode. "FF" and "API" queue the work on the thread pool and
 * return, "EM" sends synchronously through the shared GlobalInternalStaticMethods.FIXConMgr, and
 * "SIM" (quotes only) sends nothing. For the EQC asset class a Y/N flag is then written to the
 * database, either inline or by the queued work through UpdateQuoteRequestYN and
 * UpdateOrderRequestedYN. Every catch block logs the innermost exception message and does not
 * rethrow.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.DB;
using PelroRio.Services.DTO;
using System;
using PelroRio.Services.DataContracts;
using PelroRio.Services.Helper;
using PelroRio.Services.FIX;
using QuickFix;
using System.Threading;

namespace PelroRio.Services.FIXRFS
{
    /// <summary>
    /// Holds no fields. Every call builds its own logger, and the only state shared between calls
    /// is the static FIXConMgr, which InitializeFIXConnection recreates and the EM branches use.
    /// </summary>
    public class FIXRFS : IFIXRFS
    {
        /// <summary>
        /// Service to check FIX Connection status.
        /// </summary>
        public void InitializeFIXConnection()
        {
            Logger oLog = null;
            try
            {
                // Logs under "FIXRFSHeartBeat", so these periodic checks are kept apart from the
                // "FIXRFS" logger that the request methods use.
                oLog = GlobalInternalStaticMethods.InitializeLogger("FIXRFSHeartBeat", "SYSTEM"

                    );
                oLog.WriteMethodBeginDebugSymbol();
                // Keep the internal FIX session up when any asset class is not enabled for internal price streaming.
                if (!GlobalInternalStaticMethods.FXD_EnableInternalPriceStream || !GlobalInternalStaticMethods.EQC_EnableInternalPriceStream || !GlobalInternalStaticMethods.FXCash_EnableInternalPriceStream)
                {
                    // A null FIXConMgr is taken to mean the session is down. The rebuilt manager
                    // is stored back in the shared static, so later EM sends in this class and in
                    // FIXResponseAndNotification use it.
                    if (GlobalInternalStaticMethods.FIXConMgr == null)
                    {
                        oLog.LogDebugMessage("Session down. Trying to reconnect again.");
                        GlobalInternalStaticMethods.FIXConMgr = GlobalInternalStaticMethods.getInternalFIXSessionDetails(oLog);
                        oLog.LogDebugMessage("FIX Session connected.");
                    }
                    else
                    {
                        // A non-null manager is not probed here; it is only logged as alive.
                        oLog.LogDebugMessage("FIX Session IsAlive.");
                    }
                    // Handle the unprocessed execution reports
                    ExecutionReportParser.saveExecutionReport(oLog);
                }
                else
                {
                    // Reached only when FXD, EQC and FXCash all stream prices internally. In that
                    // case the session is neither checked nor rebuilt, and pending execution
                    // reports are not processed on this call.
                    oLog.LogDebugMessage("Session connected.");
                }
            }
            catch (Exception ex)
            {
                // GetBaseException reports the innermost exception, which is usually the one that
                // names the real cause.
                oLog.LogErrorMessage(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Take RFQRequest as parameter, Determines the domain interface and send the quote/order request.
        /// </summary>
        /// <param name="RFQRequestDetails"></param>
        public void RFQRequest(RFQRequestDetails RFQRequestDetails)
        {
            Logger oLog = GlobalInternalStaticMethods.InitializeLogger("FIXRFS"

                , "SYSTEM");
            // A null RFQRequestDetails makes the logging or list check throw, and the catch below
            // logs it, so nothing is sent.
            try
            {
                oLog.WriteMethodBeginDebugSymbol();
                // Serialize and log the object to logger file.
                oLog.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(RFQRequestDetails, typeof(RFQRequestDetails)));

                // PP Details
                if (RFQRequestDetails.PriceProviderDetails != null && RFQRequestDetails.PriceProviderDetails.Count > 0)
                {
                    // Each provider is handled on its own. RFQBasedOnIntegrationMode catches its
                    // own exceptions, but an exception from the mapping lookup ends the loop for
                    // the remaining providers, because the catch sits outside it. A null or empty
                    // provider list sends nothing.
                    foreach (PriceProviderDetails PPDetails in RFQRequestDetails.PriceProviderDetails)
                    {
                        // Internal mapping details
                        SessionDetailsDTO IntMappingDTO = GlobalInternalStaticMethods.GetInternalMappingDetails(PPDetails.PPID, RFQRequestDetails.AssetClass
                            , RFQRequestDetails.EntityID, "Price", PPDetails.SubtemplateCode, oLog);
                        // Null means no session details exist for this PPID, asset class, entity,
                        // "Price" and subtemplate code, so this provider is skipped and the loop
                        // moves on.
                        if (IntMappingDTO == null)
                        {
                            oLog.LogDebugMessage("No mapping found for PP ID: " + PPDetails.PPID + ".");
                            continue;
                        }
                        RFQBasedOnIntegrationMode(RFQRequestDetails, IntMappingDTO, PPDetails, oLog);
                    }
                }
            }
            catch (Exception ex)
            {
                oLog.LogErrorMessage(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Sends RFQ details based on integration mode.
        /// </summary>
        /// <param name="RFQRequestDetails"></param>
        /// <param name="SessionDetails"></param>
        /// <param name="PPDetails"></param>
        /// <param name="OLog"></param>
        private void RFQBasedOnIntegrationMode(RFQRequestDetails RFQRequestDetails, SessionDetailsDTO SessionDetails, PriceProviderDetails PPDetails, Logger OLog)
        {
            // The mapping's mode picks the branch. Any other value, including null, falls to
            // default and sends nothing.
            string IntegrationMedium = SessionDetails.FIXIntegrationMode;
            // The quote flag starts at "Y", and only a successful EM send turns it to "N". For
            // example, if an EM send returns false, the EQC record is written "Y".
            string QuoteRequestYN = "Y";
            if (OLog != null) OLog.LogDebugMessage("FIXIntegrationMode: " + IntegrationMedium);
            try
            {
                OLog.WriteMethodBeginDebugSymbol();
                switch (IntegrationMedium)
                {
                    // Configurable FIX
                    case "FF":
                        try
                        {
                            // The work is queued and runs later on a pool thread. This method does
                            // not wait for it, so the queued work writes the EQC flag itself once
                            // the call has finished. When the provider has no
                            // subtemplate code, the payoff is passed in its place.
                            ThreadPool.QueueUserWorkItem(unused =>
                            {
                                // Each queued item has its own flag variable. The handler may
                                // change it through ref, and whatever value it leaves is what
                                // UpdateQuoteRequestYN writes.
                                string QueuedQuoteRequestYN = "Y";
                                ConfigurableFIXHandler.CallConfigurableFIXMessageGeneration(PPDetails.PPCode, PPDetails.PPID,
                                RFQRequestDetails.EntityID, RFQRequestDetails.AssetClass, RFQRequestDetails.Payoff
                                , PPDetails.SubtemplateCode != null ? PPDetails.SubtemplateCode : RFQRequestDetails.Payoff, "RFQ"
                                , PPDetails.RFQID, RFQRequestDetails.NoteMasterID, RFQRequestDetails.UserID, ref QueuedQuoteRequestYN);
                                UpdateQuoteRequestYN(RFQRequestDetails, PPDetails, QueuedQuoteRequestYN, OLog);
                            });
                            // Returning skips the synchronous EQC update below, which would
                            // otherwise write a flag before the handler has run. The finally block
                            // still logs the method end, usually before the queued work has
                            // started.
                            return;
                        }
                        catch (NotSupportedException nsex)
                        {
                            if (OLog != null) OLog.LogErrorMessage("CallConfigurableFIXMessageGeneration thread queue failed. Exception: " + nsex.GetBaseException().Message);
                        }
                        // Reached only when queueing throws NotSupportedException. Control then
                        // falls to the EQC update below with the flag still "Y", because nothing
                        // was sent.
                        break;
                    // API
                    case "API":
                        try
                        {
                            // Same pattern as "FF", but through the API handler. It passes
                            // TemplateID instead of a subtemplate code and adds the mapping's
                            // SenderComPID and TargetComPID.
                            ThreadPool.QueueUserWorkItem(unused =>
                            {
                                string QueuedQuoteRequestYN = "Y";
                                APIHandler.CallINTMAPService(RFQRequestDetails.AssetClass, PPDetails.PPID, "Price"
                                , RFQRequestDetails.Payoff, RFQRequestDetails.TemplateID, RFQRequestDetails.EntityID
                                , PPDetails.RFQID, SessionDetails.SenderComPID, SessionDetails.TargetComPID, ref QueuedQuoteRequestYN);
                                UpdateQuoteRequestYN(RFQRequestDetails, PPDetails, QueuedQuoteRequestYN, OLog);
                            });
                            return;
                        }
                        catch (NotSupportedException nsex)
                        {
                            if (OLog != null) OLog.LogErrorMessage("CallINTMAPService thread queue failed. Exception: " + nsex.GetBaseException().Message);
                        }
                        break;
                    // Email FIX mode
                    case "EM":
                        OLog.LogDebugMessage("EM FIX message started for RFQID = " + PPDetails.RFQID);
                        // FIXConMgr is the shared static. If it is null, the call throws
                        // NullReferenceException, the general catch logs it, and the flag stays
                        // "Y". The provider's PPXML is sent as the request payload.
                        try
                        {
                            // Call FIX Session method
                            if (GlobalInternalStaticMethods.FIXConMgr.SendQuoteRequest(PPDetails.PPID, RFQRequestDetails.EntityID, RFQRequestDetails.AssetClass
                                , PPDetails.SubtemplateCode, "Price", PPDetails.PPXML, PPDetails.RFQID, OLog))
                            {
                                // "N" records that the request reached the FIX engine.
                                QuoteRequestYN = "N";
                                OLog.LogDebugMessage("Successfully send Request message to Java Fix engine for RFQID = " + PPDetails.RFQID);
                            }
                            else
                            {
                                OLog.LogDebugMessage("Failed to send the Request message to Java Fix engine for RFQID = " + PPDetails.RFQID);
                            }
                        }
                        catch (QuickFIXException qfixex)
                        {
                            OLog.LogErrorMessage("Quickfix - Request message to Java Fix engine failed for RFQID : " + PPDetails.RFQID
                                + ". Exception: " + qfixex.GetBaseException().Message);
                        }
                        catch (Exception ex)
                        {
                            OLog.LogErrorMessage("Email - Request message to Java Fix engine failed for RFQID : " + PPDetails.RFQID
                                + ". Exception: " + ex.GetBaseException().Message);
                        }
                        OLog.LogDebugMessage("EM FIX message completed for RFQID = " + PPDetails.RFQID);
                        break;
                    // Simulator 
                    case "SIM":
                        OLog.LogDebugMessage("Simulator pricing is enabled  for RFQID = " + PPDetails.RFQID);
                        // The simulator sends nothing and leaves the flag at "Y" on purpose.
                        QuoteRequestYN = "Y";
                        break;
                    default:
                        OLog.LogDebugMessage("No Integration Mode found for PP ID = " + PPDetails.PPID);
                        break;
                }

                // Reached for EM, SIM, an unknown mode or failed queueing. Only EQC writes the
                // flag; FXD, FXC and any other asset class write nothing.
                switch (RFQRequestDetails.AssetClass)
                {
                    case "EQC":
                        // A new DB helper is built for each update and writes its own log through
                        // the same logger.
                        DBEQCRFS oDBRFS = new DBEQCRFS(OLog);
                        oDBRFS.DB_Update_Quote_Request_YN(PPDetails.RFQID, QuoteRequestYN);
                        OLog.LogDebugMessage("Quote request yn flag updated to " + QuoteRequestYN + " for RFQID : " + PPDetails.RFQID);
                        break;
                    case "FXD":
                    case "FXC":
                        break;
                }
            }
            catch (Exception ex)
            {
                OLog.LogErrorMessage(ex.GetBaseException().Message);
            }
            finally
            {
                OLog.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Take OrderRequest as parameter, Determines the domain interface and send the order request.
        /// </summary>
        /// <param name="OrderRequestDetails"></param>
        public void OrderRequest(OrderRequestDetails OrderRequestDetails)
        {
            // Each order call builds its own logger, just as RFQRequest does.
            Logger oLog = GlobalInternalStaticMethods.InitializeLogger("FIXRFS"

                , "SYSTEM");
            try
            {
                oLog.WriteMethodBeginDebugSymbol();
                // Serialize and log the object to logger file.
                oLog.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(OrderRequestDetails, typeof(OrderRequestDetails)));

                // Internal mapping details
                SessionDetailsDTO IntMappingDTO = GlobalInternalStaticMethods.GetInternalMappingDetails(OrderRequestDetails.PPID
                    , OrderRequestDetails.AssetClass, OrderRequestDetails.EntityID, "Order", OrderRequestDetails.Payoff.ToUpper(), oLog);
                // The lookup above uses "Order" and the upper-cased Payoff, where RFQRequest
                // passes the provider's subtemplate code. A null Payoff throws in ToUpper, the
                // catch logs it, and no mapping is read.
                if (IntMappingDTO == null)
                {
                    oLog.LogDebugMessage("No mapping found for PP ID: " + OrderRequestDetails.PPID + ".");
                    return;
                }
                OrderBasedOnIntegrationMode(OrderRequestDetails, IntMappingDTO, oLog);
            }
            catch (Exception ex)
            {
                oLog.LogErrorMessage(ex.GetBaseException().Message);
            }
            finally
            {
                oLog.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Sends Order details based on integration mode.
        /// </summary>
        /// <param name="OrderRequestDetails"></param>
        /// <param name="SessionDetails"></param>
        /// <param name="OLog"></param>
        private void OrderBasedOnIntegrationMode(OrderRequestDetails OrderRequestDetails, SessionDetailsDTO SessionDetails,
            Logger OLog)
        {
            string IntegrationMedium = SessionDetails.FIXIntegrationMode;
            OLog.LogDebugMessage("FIXIntegrationMode: " + IntegrationMedium);
            // The order flag has the opposite sense to the quote flag: it starts at "N" and
            // becomes "Y" only after a successful EM send.
            string MessageSentYN = "N";
            try
            {
                switch (IntegrationMedium)
                {
                    // Configurable FIX
                    case "FF":
                        // Unlike the RFQ branch, queueing has no inner try here. A
                        // NotSupportedException therefore reaches the outer catch, and no order
                        // flag is written.
                        ThreadPool.QueueUserWorkItem(unused =>
                        {
                            // The handler sets the flag to "N" once the order went out (the quote
                            // flag's sense), so it starts at "Y" and is turned round for the order flag.
                            string QueuedMessageSentYN = "Y";
                            ConfigurableFIXHandler.CallConfigurableFIXMessageGeneration(OrderRequestDetails.PPCode, OrderRequestDetails.PPID,
                           OrderRequestDetails.EntityID, OrderRequestDetails.AssetClass, OrderRequestDetails.Payoff
                           , OrderRequestDetails.SubTemplateCode, "Order"
                           , OrderRequestDetails.RFQID, OrderRequestDetails.NoteMasterID, OrderRequestDetails.UserID, ref QueuedMessageSentYN);
                            // Worked case: if the handler sets its flag to "N", the record is
                            // written "Y"; if it leaves the starting "Y", the record is written
                            // "N".
                            UpdateOrderRequestedYN(OrderRequestDetails, QueuedMessageSentYN == "N" ? "Y" : "N", OLog);
                        });
                        // Returning skips the synchronous EQC write; the queued work writes the
                        // flag once the handler finishes.
                        return;
                    // API
                    case "API":
                        ThreadPool.QueueUserWorkItem(unused =>
                        {
                            // The API handler's value is written exactly as it leaves it, with no
                            // inversion, so it starts from the order flag's own "N".
                            string QueuedMessageSentYN = "N";
                            APIHandler.CallINTMAPService(OrderRequestDetails.AssetClass, OrderRequestDetails.PPID, "Order"
                            , OrderRequestDetails.Payoff, OrderRequestDetails.TemplateID, OrderRequestDetails.EntityID
                            , OrderRequestDetails.RFQID, SessionDetails.SenderComPID, SessionDetails.TargetComPID, ref QueuedMessageSentYN);
                            UpdateOrderRequestedYN(OrderRequestDetails, QueuedMessageSentYN, OLog);
                        });
                        return;
                    // Email FIX mode
                    case "EM":
                        OLog.LogDebugMessage("EM FIX message transfer started for RFQID = " + OrderRequestDetails.RFQID);
                        // This is the same shared manager as in the RFQ path. If it is null, the
                        // call throws, the general catch logs it, and the flag stays "N". The
                        // payload here is OrderDetails.
                        try
                        {
                            // Call FIX Session method
                            if (GlobalInternalStaticMethods.FIXConMgr.SendOrderRequest(OrderRequestDetails.PPID, OrderRequestDetails.EntityID, OrderRequestDetails.AssetClass
                                , OrderRequestDetails.SubTemplateCode, "Order", OrderRequestDetails.OrderDetails, OrderRequestDetails.RFQID, OLog))
                            {
                                MessageSentYN = "Y";

                                OLog.LogDebugMessage("Successfully send Request message to Java Fix engine for RFQID = " + OrderRequestDetails.RFQID);
                            }
                            else
                            {
                                OLog.LogDebugMessage("Failed to send the Request message to Java Fix engine for RFQID = " + OrderRequestDetails.RFQID);
                            }
                        }
                        catch (QuickFIXException qfixex)
                        {
                            OLog.LogErrorMessage("Quickfix - Request message to Java Fix engine failed for RFQID : " + OrderRequestDetails.RFQID
                                + ". Exception: " + qfixex.GetBaseException().Message);
                        }
                        catch (Exception ex)
                        {
                            OLog.LogDebugMessage("Email Request message to Java Fix engine failed for RFQID = " + OrderRequestDetails.RFQID);
                            OLog.LogErrorMessage(ex.GetBaseException().Message);
                        }
                        OLog.LogDebugMessage("EM FIX message completed for RFQID = " + OrderRequestDetails.RFQID);
                        break;
                    default:
                        OLog.LogDebugMessage("No Integration Mode found for PP ID = " + OrderRequestDetails.PPID);
                        break;
                }
                // Only EQC records whether the order request went out. For queued modes the
                // queued work writes the flag after it finishes.
                switch (OrderRequestDetails.AssetClass)
                {
                    // Reached only for EM or an unknown mode. The record is written "N" unless the
                    // EM send succeeded.
                    case "EQC":
                        DBEQCRFS oDBRFS = new DBEQCRFS(OLog);
                        oDBRFS.DB_Update_ELN_Order_Requested_YN(OrderRequestDetails.RFQID, MessageSentYN);
                        OLog.LogDebugMessage("Order request yn flag updated to " + MessageSentYN + " for RFQID : " + OrderRequestDetails.RFQID);
                        break;
                    case "FXD":
                    case "FXC":
                        break;
                }

            }
            catch (Exception ex)
            {
                OLog.LogErrorMessage(ex.GetBaseException().Message);
            }
            finally
            {
                OLog.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread from the queued RFQ work. It catches everything itself,
        /// because an exception escaping a thread-pool work item would end the process. Only EQC
        /// stores the flag.
        /// </summary>
        private static void UpdateQuoteRequestYN(RFQRequestDetails RFQRequestDetails, PriceProviderDetails PPDetails, string QuoteRequestYN, Logger OLog)
        {
            try
            {
                if (RFQRequestDetails.AssetClass == "EQC")
                {
                    new DBEQCRFS(OLog).DB_Update_Quote_Request_YN(PPDetails.RFQID, QuoteRequestYN);
                    OLog.LogDebugMessage("Quote request yn flag updated to " + QuoteRequestYN + " for RFQID : " + PPDetails.RFQID);
                }
            }
            catch (Exception ex)
            {
                OLog.LogErrorMessage(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The order counterpart of UpdateQuoteRequestYN. It is called from pool threads, swallows
        /// and logs its own exceptions, and writes the flag only for EQC.
        /// </summary>
        private static void UpdateOrderRequestedYN(OrderRequestDetails OrderRequestDetails, string MessageSentYN, Logger OLog)
        {
            try
            {
                if (OrderRequestDetails.AssetClass == "EQC")
                {
                    new DBEQCRFS(OLog).DB_Update_ELN_Order_Requested_YN(OrderRequestDetails.RFQID, MessageSentYN);
                    OLog.LogDebugMessage("Order request yn flag updated to " + MessageSentYN + " for RFQID : " + OrderRequestDetails.RFQID);
                }
            }
            catch (Exception ex)
            {
                OLog.LogErrorMessage(ex.GetBaseException().Message);
            }
        }
    }
}
