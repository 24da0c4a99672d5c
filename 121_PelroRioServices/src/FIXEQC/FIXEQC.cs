/*
 * Sends equity RFQ, order, order-cancel, suitability and order-ack requests to a FIX connection
 * manager or to a simulator. It reads the request details from the database, picks a routing mode
 * from the first row returned, and then either hands the rows to sendRequestToInternalFIX or
 * starts simulator pricing. The FIX connection lives in the static
 * GlobalInternalStaticMethods.FIXConMgr, which the constructor sets up, so every request method
 * depends on construction having run first. Instance state is one logger and a database helper
 * created on first use. Errors are logged rather than rethrown: the bool methods return false, and
 * the void methods just return.
 */
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.DataContracts;
using PelroRio.Services.DB;
using PelroRio.Services.FIX;
using PelroRio.Services.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace PelroRio.Services.FIXEQC
{
    /// <summary>
    /// Every call on one instance shares the same logger and database helper. The FIX connection is
    /// static, so it is shared across instances and replaced each time an instance connects.
    /// </summary>
    public class FIXEQC : IFIXEQC
    {
        #region "Managed Variables"

        /// <summary>
        /// Null until a request method first needs it, then reused by later calls on this instance.
        /// The bulk EQCRFQRequest overload uses its own local helper instead.
        /// </summary>
        DBEQCRFS oDB;
        /// <summary>
        /// Assigned in FIXConnect during construction. It is passed by ref to
        /// GetEQCRequestResponseMethod, so that call is able to replace it.
        /// </summary>
        Logger oLogger;

        #endregion

        #region "Custom Functions"

        /// <summary>
        /// Connecting happens eagerly, so FIXConMgr is ready (or the failure has been logged)
        /// before any request method can be called.
        /// </summary>
        public FIXEQC()
        {
            FIXConnect();
        }

        /// <summary>
        /// Any exception during setup is logged and swallowed, so the constructor still completes
        /// after a failed connection, and later sends use whatever state FIXConMgr has.
        /// </summary>
        private void FIXConnect()
        {
            try
            {
                oLogger = GlobalInternalStaticMethods.InitializeLogger("FIXEQC", "SYSTEM", false);
                oLogger.WriteMethodBeginDebugSymbol();
                // With the internal price stream enabled, FIX setup is skipped entirely and
                // FIXConMgr keeps its previous value.
                if (!GlobalInternalStaticMethods.EQC_EnableInternalPriceStream)
                {
                    oLogger.LogDebugMessage(string.Format("Connection with .NET FIX and Java FIX check."));
                    // Overwrites the shared static manager, so the most recently constructed
                    // instance decides the connection that every instance uses.
                    GlobalInternalStaticMethods.FIXConMgr = GlobalInternalStaticMethods.getInternalFIXSessionDetails(oLogger);
                    // Runs only after the manager has been assigned, and only on the path that
                    // performs the connection check.
                    ExecutionReportParser.saveExecutionReport(oLogger);
                    oLogger.LogDebugMessage(string.Format("Connection check with .NET FIX and Java FIX complete."));
                }
            }
            catch (Exception ex)
            {
                // The error is only logged, so the caller of the constructor never sees the
                // failure.
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///     To sen suitability request to LP
        /// </summary>
        public bool SendSuitabilityRequestToLP(string RFQID, string userID)
        {
            // Returns true when pending details exist and either the internal suitability check is
            // enabled (nothing is sent) or the FIX send succeeds. Returns false when no rows are
            // found, when the send reports failure, or on any exception.
            DataTable dtTable;
            Stopwatch stopWatch = new Stopwatch();
            JavaScriptSerializer js = new JavaScriptSerializer();
            StringBuilder stringJSON = new StringBuilder();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The DB helper is created on first use and then kept in the field for later
                // calls.
                if (oDB == null)
                {
                    oDB = new DBEQCRFS(oLogger);
                }
                oLogger.LogDebugMessage(" SendSuitabilityRequestToLP function started for  RFQID: " + RFQID);
                stopWatch.Reset();
                stopWatch.Start();
                // This is the only database read. Its elapsed time is logged separately from the
                // FIX call's time.
                dtTable = oDB.DB_Get_EQC_Pending_Suitability_Request_Details_WithRFQId(RFQID);
                // A null table and an empty table both end the method with false and the same
                // message. The second check needs the first, because Rows on null would throw.
                if (dtTable == null)
                {
                    oLogger.LogErrorMessage("Suitabililty request Details not found for RFQID : " + RFQID);
                    return false;
                }
                if (dtTable.Rows.Count == 0)
                {
                    oLogger.LogErrorMessage("Suitabililty request Details not found for RFQID : " + RFQID);
                    return false;
                }
                stopWatch.Stop();
                oLogger.LogDebugMessage("Total execution time for DB_Get_EQC_Pending_Suitability_Request_Details_WithRFQId in " + stopWatch.ElapsedMilliseconds.ToString() + " Milliseconds(s).");

                // With the internal check on, the method returns true without sending anything, so
                // true alone does not mean a FIX message went out.
                if (GlobalInternalStaticMethods.EQC_EnableInternalSuitabilityCheck)
                {
                    oLogger.LogDebugMessage(string.Format("Internal 'EQC_EnableInternalSuitabilityCheck' pricing enabled."));
                }
                else
                {
                    stopWatch.Reset();
                    stopWatch.Start();
                    // Every returned row is mapped into the list and serialized as one payload,
                    // while the routing IDs passed below come from the first row only. For
                    // example, three pending rows give one JSON message holding three entries.
                    EQC_Suitability_Details eQC_Suitability_Details = new EQC_Suitability_Details()
                    {
                        DC_EQC_Suitability_Data = dtTable.ToList<DC_SuitabilityRequest>(),
                    };
                    // Serialize writes into the existing StringBuilder, so stringJSON holds
                    // exactly this one payload.
                    js.Serialize(eQC_Suitability_Details, stringJSON);
                    oLogger.LogDebugMessage(stringJSON.ToString());
                    oLogger.LogDebugMessage("Request message to Java FIX engine prepared.");
                    oLogger.LogDebugMessage("FIX message transfer started.");
                    try
                    {
                        // Takes its PP ID from the DownStream_PP_ID column, not ER_PP_ID as the
                        // RFQ paths do. "EQ" is the asset class, and RFQID is passed for
                        // correlation.
                        if (GlobalInternalStaticMethods.FIXConMgr.SendSuitabilityCheckRequest(dtTable.Rows[0]["DownStream_PP_ID"].ToString(), dtTable.Rows[0]["ER_Entity_ID"].ToString(), "EQ", "", "", stringJSON.ToString(), RFQID, oLogger))
                        {
                            oLogger.LogDebugMessage("Successfully send suitability check request to Java FIX engine.");
                        }
                        else
                        {
                            oLogger.LogDebugMessage("Failed to send suitability check request to Java FIX engine.");
                            return false;
                        }
                    }
                    catch (QuickFix.QuickFIXException quickFIXEx)
                    {
                        oLogger.LogDebugMessage("Request message to Java FIX engine failed.");
                        oLogger.LogErrorMessage(quickFIXEx.GetBaseException().Message);
                        return false;
                    }
                    stopWatch.Stop();
                    oLogger.LogDebugMessage("FIX message transfer ended.");
                    oLogger.LogDebugMessage("Total execution time in for FIX call in " + stopWatch.ElapsedMilliseconds.ToString() + " Milliseconds(s).");
                    stopWatch.Reset();
                }
                return true;
            }
            catch (Exception exception)
            {
                oLogger.LogErrorMessage(exception.GetBaseException().Message);
                return false;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///     to send Order Ack to LP
        /// </summary>
        public bool SendOrderAckToLP(string RFQID)
        {
            // Same flow and return rules as SendSuitabilityRequestToLP. The payload is sent
            // through SendOrderExecution instead of SendSuitabilityCheckRequest.
            DataTable dtTable;
            Stopwatch stopWatch = new Stopwatch();
            JavaScriptSerializer js = new JavaScriptSerializer();
            StringBuilder stringJSON = new StringBuilder();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                if (oDB == null)
                {
                    oDB = new DBEQCRFS(oLogger);
                }
                oLogger.LogInformationMessage(" SendOrderRequestAckToLP function started for  RFQID: " + RFQID);
                stopWatch.Reset();
                stopWatch.Start();
                // Reads the same pending-suitability query as the suitability request, so the ack
                // payload has the same shape and the same missing-row rules.
                dtTable = oDB.DB_Get_EQC_Pending_Suitability_Request_Details_WithRFQId(RFQID);
                if (dtTable == null)
                {
                    oLogger.LogErrorMessage("Suitabililty request Details not found for RFQID : " + RFQID);
                    return false;
                }
                if (dtTable.Rows.Count == 0)
                {
                    oLogger.LogErrorMessage("Suitabililty request Details not found for RFQID : " + RFQID);
                    return false;
                }
                stopWatch.Stop();
                oLogger.LogDebugMessage("Total execution time for DB_Get_EQC_Pending_Suitability_Request_Details_WithRFQId in " + stopWatch.ElapsedMilliseconds.ToString() + " Milliseconds(s).");

                // The same flag gates this path: when the internal suitability check is on, true
                // is returned and no ack is sent.
                if (GlobalInternalStaticMethods.EQC_EnableInternalSuitabilityCheck)
                {
                    oLogger.LogDebugMessage(string.Format("Internal 'EQC_EnableInternalSuitabilityCheck' pricing enabled."));
                }
                else
                {
                    stopWatch.Reset();
                    stopWatch.Start();
                    EQC_Suitability_Details eQC_Suitability_Details = new EQC_Suitability_Details()
                    {
                        DC_EQC_Suitability_Data = dtTable.ToList<DC_SuitabilityRequest>(),
                    };
                    js.Serialize(eQC_Suitability_Details, stringJSON);
                    oLogger.LogDebugMessage(stringJSON.ToString());
                    oLogger.LogDebugMessage("Request message to Java FIX engine prepared.");
                    oLogger.LogDebugMessage("FIX message transfer started.");

                    try
                    {
                        // Routing again uses DownStream_PP_ID and ER_Entity_ID from the first row,
                        // even though all rows are serialized into the payload.
                        if (GlobalInternalStaticMethods.FIXConMgr.SendOrderExecution(dtTable.Rows[0]["DownStream_PP_ID"].ToString(), dtTable.Rows[0]["ER_Entity_ID"].ToString(), "EQ", "", "", stringJSON.ToString(), RFQID, oLogger))
                        {
                            oLogger.LogDebugMessage("Successfully sent Order Ack to Java FIX engine.");
                        }
                        else
                        {
                            oLogger.LogDebugMessage("Failed to send Order Ack to Java FIX engine.");
                            return false;
                        }
                    }
                    catch (QuickFix.QuickFIXException quickFIXEx)
                    {
                        oLogger.LogDebugMessage("Request message to Java FIX engine failed.");
                        oLogger.LogErrorMessage(quickFIXEx.GetBaseException().Message);
                        return false;
                    }
                    stopWatch.Stop();
                    oLogger.LogDebugMessage("FIX message transfer ended.");
                    oLogger.LogDebugMessage("Total execution time in for FIX call in " + stopWatch.ElapsedMilliseconds.ToString() + " Milliseconds(s).");
                    stopWatch.Reset();
                }
                return true;
            }
            catch (Exception exception)
            {
                oLogger.LogErrorMessage(exception.GetBaseException().Message);
                return false;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///     To send rfq request for Bulk
        /// </summary>
        public void EQCRFQRequest(List<EQCBulkRFQRequest> BulkRFQRequest, string product)
        {
            // Processes each bulk entry separately. Each entry's RFQIDS gets its own query and its
            // own routing decision, and the work is handed to new threads that are not awaited, so
            // the method returns before any send finishes.
            DataTable rfqRequestDataTable = null;
            EQCInternalPricingCalculation.RequestResponseMode fixIntegrationMode;
            DBEQCRFS objDBEQCRFS = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogInformationMessage(string.Format("Quote request started for: {0} with Product: {1}",
                                                               GlobalInternalStaticMethods.JSONMessageLog(BulkRFQRequest, typeof(EQCBulkRFQRequest)), product));
                // objDBEQCRFS is always null at this point, so a fresh local helper is made for
                // each call, apart from the oDB field.
                if (objDBEQCRFS == null)
                {
                    objDBEQCRFS = new DBEQCRFS(oLogger);
                }
                //To get RFQ details by RFQ ID's
                foreach (EQCBulkRFQRequest BulkR in BulkRFQRequest)
                {
                    // The product is upper-cased before the query, for example "eln" becomes
                    // "ELN". The router setup value picks which routing rows are joined in.
                    rfqRequestDataTable = objDBEQCRFS.GetRFQRequestDetails(BulkR.RFQIDS, product.ToUpper(), GlobalInternalStaticMethods.EQC_ROUTER_Setup);
                    // If any entry throws, for example because a null table was returned, the
                    // outer catch ends the loop and later entries are not processed.
                    if (rfqRequestDataTable.Rows.Count > 0)
                    {
                        // The mode is resolved for the "Price" request kind from the first row's
                        // PP, entity and ER_Type.
                        fixIntegrationMode = EQCInternalPricingCalculation.GetEQCRequestResponseMethod(rfqRequestDataTable.Rows[0]["ER_PP_ID"].ToString(), rfqRequestDataTable.Rows[0]["ER_Entity_ID"].ToString(), "Price", rfqRequestDataTable.Rows[0]["ER_Type"].ToString(), ref oLogger);
                        oLogger.LogDebugMessage(string.Format("FIXIntegrationMode = {0} for PP ID: {1}.", fixIntegrationMode.ToString(), rfqRequestDataTable.Rows[0]["ER_PP_ID"].ToString()));

                        // Modes not listed here pass through the switch with no action and no log
                        // line.
                        switch (fixIntegrationMode)
                        {
                            case EQCInternalPricingCalculation.RequestResponseMode.FF:
                                //to pass RFQ details to to FIX engine
                                Dictionary<string, string> rfqDict = new Dictionary<string, string>();
                                    
                                // In bulk mode only the first row of each entry is sent. Column
                                // names are unique within a DataTable, so Add cannot hit a
                                // duplicate key.
                                foreach (DataColumn col in rfqRequestDataTable.Columns)
                                {
                                    rfqDict.Add(col.ColumnName, rfqRequestDataTable.Rows[0][col].ToString());
                                }
                                // ER_Type is copied into a local before the thread starts, so the
                                // lambda captures a string rather than reading the table from
                                // another thread. It arrives as the product argument.
                                string erType = rfqRequestDataTable.Rows[0]["ER_Type"].ToString();
                                // Each entry gets its own foreground thread. Such threads keep the
                                // process alive until they finish, and any outcome is seen only
                                // through their own logging.
                                Thread internalFIXThread = new Thread(() =>
                                sendRequestToInternalFIX(rfqDict, erType, "Price"));
                                internalFIXThread.Start();
                                break;
                            case EQCInternalPricingCalculation.RequestResponseMode.SIM:
                                // Since C# 5 the foreach variable is fresh on each iteration, so
                                // each simulator thread gets its own BulkR and not the last one.
                                Thread simulatorPriceThread = new Thread(() =>
                                EQCInternalPricingCalculation.EQCSimulatorPricing(BulkR.RFQIDS, product));
                                simulatorPriceThread.Start();
                                break;
                            case EQCInternalPricingCalculation.RequestResponseMode.NONE:
                                oLogger.LogInformationMessage("No PP mapped for pricing.");
                                break;
                        }
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Details not available for RFQ ID's: " + BulkR.RFQIDS);
                    }
                }
            }
            catch (Exception exception)
            {
                oLogger.LogErrorMessage(exception.GetBaseException().Message);
            }
            finally
            {
                // Drops the local helper so it is not kept past this call.
                objDBEQCRFS = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///     TO send RFQ request for single ID's
        /// </summary>
        /// <param name="RFQID">String</param>
        /// <param name="product">String</param>
        public void EQCRFQRequest(string RFQID, string product)
        {
            // Unlike the bulk overload, FF mode here sends every returned row on its own thread.
            // The mode from row 0 is applied to all rows, so two rows start two threads routed the
            // same way.
            DataTable rfqRequestDataTable = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogInformationMessage(string.Format("RFQ sent for Quote request: {0} with Product: {1}", RFQID, product));
                //To get RFQ details by RFQ ID's
                if (oDB == null)
                {
                    // Creates the shared helper only once per instance, the same pattern as the
                    // other single-request methods.
                    oDB = new DBEQCRFS(oLogger);
                }
                // The product is upper-cased for the query but passed unchanged to simulator
                // pricing below.
                rfqRequestDataTable = oDB.GetRFQRequestDetails(RFQID, product.ToUpper(), GlobalInternalStaticMethods.EQC_ROUTER_Setup);
                // A null table would throw here and be logged by the catch. An empty table logs
                // "Details not available" and sends nothing.
                if (rfqRequestDataTable.Rows.Count > 0)
                {
                    EQCInternalPricingCalculation.RequestResponseMode fixIntegrationMode = EQCInternalPricingCalculation.GetEQCRequestResponseMethod(rfqRequestDataTable.Rows[0]["ER_PP_ID"].ToString(), rfqRequestDataTable.Rows[0]["ER_Entity_ID"].ToString(), "Price", rfqRequestDataTable.Rows[0]["ER_Type"].ToString(), ref oLogger);
                    oLogger.LogDebugMessage(string.Format("FIXIntegrationMode = {0} for PP ID: {1}.", fixIntegrationMode.ToString(), rfqRequestDataTable.Rows[0]["ER_PP_ID"].ToString()));
                    switch (fixIntegrationMode)
                    {
                        case EQCInternalPricingCalculation.RequestResponseMode.FF:
                            //to pass RFQ details to to FIX engine
                            foreach (DataRow row in rfqRequestDataTable.Rows)
                            {
                                // A new dictionary is made per row so each thread owns its data
                                // and no thread sees another row's values.
                                Dictionary<string, string> rfqDict = new Dictionary<string, string>();
                                foreach (DataColumn col in rfqRequestDataTable.Columns)
                                {
                                    rfqDict.Add(col.ColumnName, row[col].ToString());
                                }
                                Thread internalFIXThread = new Thread(() =>
                                sendRequestToInternalFIX(rfqDict, row["ER_Type"].ToString(), "Price"));
                                internalFIXThread.Start();
                            }
                            break;
                        case EQCInternalPricingCalculation.RequestResponseMode.SIM:
                            // The simulator gets the raw RFQID string and the product as given,
                            // not the upper-cased value.
                            Thread simulatorPriceThread = new Thread(() =>
                            EQCInternalPricingCalculation.EQCSimulatorPricing(RFQID, product));
                            simulatorPriceThread.Start();
                            break;
                        case EQCInternalPricingCalculation.RequestResponseMode.NONE:
                            oLogger.LogInformationMessage("No PP mapped for pricing.");
                            break;
                    }
                }
                else
                {
                    oLogger.LogDebugMessage("Details not available for RFQ ID's: " + RFQID);
                }
            }
            catch (Exception exception)
            {
                oLogger.LogErrorMessage(exception.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///     To send Order request to LP
        /// </summary>
        public void EQCOrderRequest(string RFQIDs)
        {
            // Unlike the RFQ paths, there is no SIM case, so a SIM mode does nothing here. The
            // send runs on the calling thread, so the sell-side email step starts only after the
            // send attempt has returned.
            DataTable neworderDataTable = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Order request started for RFQ ID's: " + RFQIDs);
                if (oDB == null)
                {
                    oDB = new DBEQCRFS(oLogger);
                }
                // Order details are loaded with the router setup, and the method works from the
                // first row.
                neworderDataTable = oDB.GetNewOrderDetails(RFQIDs, GlobalInternalStaticMethods.EQC_ROUTER_Setup);
                // The inner catch logs failures after loading. The outer catch covers creating the
                // helper and the query itself.
                try
                {
                    if (neworderDataTable.Rows.Count > 0)
                    {
                        // The mode is resolved for the "Order" request kind, which may differ from
                        // the mode used for pricing the same PP.
                        EQCInternalPricingCalculation.RequestResponseMode fixIntegrationMode = EQCInternalPricingCalculation.GetEQCRequestResponseMethod(neworderDataTable.Rows[0]["ER_PP_ID"].ToString(), neworderDataTable.Rows[0]["ER_Entity_ID"].ToString(), "Order", neworderDataTable.Rows[0]["ER_Type"].ToString(), ref oLogger);
                        oLogger.LogDebugMessage(string.Format("FIXIntegrationMode = {0} for PP ID: {1}.", fixIntegrationMode.ToString(), neworderDataTable.Rows[0]["ER_PP_ID"].ToString()));
                        switch (fixIntegrationMode)
                        {
                            case EQCInternalPricingCalculation.RequestResponseMode.FF:
                                //to pass RFQ details to to FIX engine
                                Dictionary<string, string> rfqDict = new Dictionary<string, string>();
                                foreach (DataColumn col in neworderDataTable.Columns)
                                {
                                    rfqDict.Add(col.ColumnName, neworderDataTable.Rows[0][col].ToString());
                                }
                                // Passes an empty product. sendRequestToInternalFIX returns
                                // nothing and swallows its own errors, so the email step below
                                // runs whether or not the order was sent.
                                sendRequestToInternalFIX(rfqDict, "", "Order");

                                // The sell-side notification is queued only when the global flag
                                // is on. Otherwise the skip is logged at information level.
                                if (GlobalInternalStaticMethods.EQC_EnableSellSideOrderNotification)
                                {
                                    if (oDB == null)
                                    {
                                        oDB = new DBEQCRFS(oLogger);
                                    }
                                    oLogger.LogDebugMessage(string.Format("Sell side Email insert started for RFQID {0} and Type 'Order Placed'.", neworderDataTable.Rows[0]["ER_QuoteRequestId"].ToString()));
                                    // A false return covers both a skipped insert and a failed
                                    // one, and the message logged does not tell them apart.
                                    if (oDB.DBInsertSellSideEmail(neworderDataTable.Rows[0]["ER_QuoteRequestId"].ToString(), "Order Placed"))
                                    {
                                        oLogger.LogInformationMessage(string.Format("Sell side email inserted successfully for RFQID {0}.", neworderDataTable.Rows[0]["ER_QuoteRequestId"].ToString()));
                                    }
                                    else
                                    {
                                        oLogger.LogInformationMessage(string.Format("Sell side email insert skipped/unsuccessful for RFQID {0}.", neworderDataTable.Rows[0]["ER_QuoteRequestId"].ToString()));
                                    }
                                }
                                else
                                {
                                    oLogger.LogInformationMessage("EQC_EnableSellSideOrderNotification is disabled. Sell side email skipped.");
                                }
                                break;
                            case EQCInternalPricingCalculation.RequestResponseMode.NONE:
                                oLogger.LogInformationMessage("No PP mapped for order.");
                                break;
                        }
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Details not available for RFQ ID's: " + RFQIDs);
                    }
                }
                catch (Exception exception)
                {
                    oLogger.LogErrorMessage(exception.GetBaseException().Message);
                }
            }
            catch (Exception exception)
            {
                oLogger.LogErrorMessage(exception.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///     To Call method to send Order Cancel request to LP
        /// </summary>
        public void EQCOrderCancelRequest(string RFQIDs)
        {
            // Mirrors EQCOrderRequest, but it loads cancel details, sends with the "OrderCancel"
            // kind and queues a "Cancellation Requested" email. As in the order path, there is no
            // SIM case.
            DataTable neworderDataTable = null;
            EQCInternalPricingCalculation.RequestResponseMode fixIntegrationMode;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Order cancel request started for RFQ ID's: " + RFQIDs);
                if (oDB == null)
                {
                    oDB = new DBEQCRFS(oLogger);
                }
                // Cancel details come from their own query, and only the first row is used for
                // routing and payload.
                neworderDataTable = oDB.GetNewOrderCancelDetails(RFQIDs, GlobalInternalStaticMethods.EQC_ROUTER_Setup);
                try
                {
                    if (neworderDataTable.Rows.Count > 0)
                    {
                        // Cancels are routed with the "Order" request kind, the same as new
                        // orders.
                        fixIntegrationMode = EQCInternalPricingCalculation.GetEQCRequestResponseMethod(neworderDataTable.Rows[0]["ER_PP_ID"].ToString(), neworderDataTable.Rows[0]["ER_Entity_ID"].ToString(), "Order", neworderDataTable.Rows[0]["ER_Type"].ToString(), ref oLogger);
                        oLogger.LogDebugMessage(string.Format("FIXIntegrationMode = {0} for PP ID: {1}.", fixIntegrationMode.ToString(), neworderDataTable.Rows[0]["ER_PP_ID"].ToString()));
                        switch (fixIntegrationMode)
                        {
                            case EQCInternalPricingCalculation.RequestResponseMode.FF:
                                //to pass RFQ details to to FIX engine
                                Dictionary<string, string> rfqDict = new Dictionary<string, string>();
                                foreach (DataColumn col in neworderDataTable.Columns)
                                {
                                    rfqDict.Add(col.ColumnName, neworderDataTable.Rows[0][col].ToString());
                                }
                                // Runs on the calling thread, as new orders do, so the email
                                // insert follows the send attempt.
                                sendRequestToInternalFIX(rfqDict, "", "OrderCancel");

                                if (GlobalInternalStaticMethods.EQC_EnableSellSideOrderNotification)
                                {
                                    if (oDB == null)
                                    {
                                        oDB = new DBEQCRFS(oLogger);
                                    }
                                    oLogger.LogDebugMessage(string.Format("Sell side Email insert started for RFQID {0} and Type 'Cancellation Requested'.", neworderDataTable.Rows[0]["ER_QuoteRequestId"].ToString()));
                                    // The email is keyed by ER_QuoteRequestId from the first row,
                                    // the same ID sent in the cancel message.
                                    if (oDB.DBInsertSellSideEmail(neworderDataTable.Rows[0]["ER_QuoteRequestId"].ToString(), "Cancellation Requested"))
                                    {
                                        oLogger.LogInformationMessage(string.Format("Sell side email inserted successfully for RFQID {0}.", neworderDataTable.Rows[0]["ER_QuoteRequestId"].ToString()));
                                    }
                                    else
                                    {
                                        oLogger.LogInformationMessage(string.Format("Sell side email insert skipped/unsuccessful for RFQID {0}.", neworderDataTable.Rows[0]["ER_QuoteRequestId"].ToString()));
                                    }
                                }
                                else
                                {
                                    oLogger.LogInformationMessage("EQC_EnableSellSideOrderNotification is disabled. Sell side email skipped.");
                                }
                                break;
                            case EQCInternalPricingCalculation.RequestResponseMode.NONE:
                                oLogger.LogInformationMessage("No PP mapped for order cancel.");
                                break;
                        }
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Details not available for RFQ ID's: " + RFQIDs);
                    }
                }
                catch (Exception exception)
                {
                    oLogger.LogErrorMessage(exception.GetBaseException().Message);
                }
            }
            catch (Exception exception)
            {
                oLogger.LogErrorMessage(exception.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///     To Send Request through internal FIX
        /// </summary>
        /// <param name="dataDict">Dictionary of string to string</param>
        /// <param name="product">String</param>
        /// <param name="PriceOrder">String</param>
        private void sendRequestToInternalFIX(Dictionary<string, string> dataDict, string product, string PriceOrder)
        {
            // Builds its own logger and DB helper on each call rather than using the instance
            // fields. It runs on worker threads for RFQs and on the calling thread for orders and
            // cancels.
            Logger logger = null;
            try
            {
                logger = GlobalInternalStaticMethods.InitializeLogger("FIXEQC", "SYSTEM", false);
                logger.WriteMethodBeginDebugSymbol();
                StringBuilder stringJSON = new StringBuilder();
                JavaScriptSerializer js = new JavaScriptSerializer();

                DBEQCRFS objDBFXRFS = new DBEQCRFS(logger);
                // The indexer throws KeyNotFoundException if the dictionary has no
                // ER_QuoteRequestId column, and that lands in the outer catch.
                if (dataDict["ER_QuoteRequestId"] == null)
                {
                    logger.LogDebugMessage(string.Format("RFQID in dataDict is null"));
                }
                else
                {
                    try
                    {
                        // Also reads ER_PP_ID and ER_Entity_ID below, so the dictionary must hold
                        // those columns as well.
                        logger.LogDebugMessage("FIX message transfer started for RFQID : " + dataDict["ER_QuoteRequestId"].ToString() + " and PP ID: " + dataDict["ER_PP_ID"] + " for PriceOrder: " + PriceOrder);
                        // Serializes the whole row as a JSON object whose property names are
                        // column names and whose values are strings.
                        js.Serialize(dataDict, stringJSON);
                        // Matching is case-insensitive through ToUpper, and callers pass "Price",
                        // "Order" or "OrderCancel". Any other value sends nothing but still logs
                        // completion.
                        if (PriceOrder.ToUpper().Equals("PRICE"))
                        {
                            // product carries ER_Type for price requests and an empty string for
                            // orders and cancels. PriceOrder is forwarded as given.
                            if (GlobalInternalStaticMethods.FIXConMgr.SendQuoteRequest(dataDict["ER_PP_ID"].ToString(), dataDict["ER_Entity_ID"].ToString(), "EQ", product, PriceOrder, stringJSON.ToString(), dataDict["ER_QuoteRequestId"].ToString(), logger))
                            {
                                logger.LogDebugMessage("Successfully sent Quote Request message to Java Fix engine for RFQID : " + dataDict["ER_QuoteRequestId"].ToString());
                            }
                            else
                            {
                                logger.LogDebugMessage("Failed to send the Quote Request message to Java Fix engine for RFQID : " + dataDict["ER_QuoteRequestId"].ToString());
                                // Only a false return resets the quote-request flag to "N". A
                                // thrown exception skips this reset and is only logged.
                                objDBFXRFS.DB_Update_Quote_Request_YN(dataDict["ER_QuoteRequestId"].ToString(), "N");
                                logger.LogDebugMessage("Quote request yn flag updated to N for RFQID : " + dataDict["ER_QuoteRequestId"].ToString());
                            }
                        }
                        else if (PriceOrder.ToUpper().Equals("ORDER"))
                        {
                            if (GlobalInternalStaticMethods.FIXConMgr.SendOrderRequest(dataDict["ER_PP_ID"].ToString(), dataDict["ER_Entity_ID"].ToString(), "EQ", product, PriceOrder, stringJSON.ToString(), dataDict["ER_QuoteRequestId"].ToString(), logger))
                            {
                                logger.LogDebugMessage("Successfully sent Order Request message to Java Fix engine for RFQID : " + dataDict["ER_QuoteRequestId"].ToString());
                            }
                            else
                            {
                                // Resets the order-requested flag to "N" when the manager reports
                                // failure, before logging the failure.
                                objDBFXRFS.DB_Update_ELN_Order_Requested_YN(dataDict["ER_QuoteRequestId"].ToString(), "N");
                                logger.LogDebugMessage("Failed to send the Order Request message to Java Fix engine for RFQID : " + dataDict["ER_QuoteRequestId"].ToString());
                            }
                        }
                        else if (PriceOrder.ToUpper().Equals("ORDERCANCEL"))
                        {
                            if (GlobalInternalStaticMethods.FIXConMgr.SendOrderCancelRequest(dataDict["ER_PP_ID"].ToString(), dataDict["ER_Entity_ID"].ToString(), "EQ", product, PriceOrder, stringJSON.ToString(), dataDict["ER_QuoteRequestId"].ToString(), logger))
                            {
                                logger.LogDebugMessage("Successfully sent Order Cancel Request message to Java Fix engine for RFQID : " + dataDict["ER_QuoteRequestId"].ToString());
                            }
                            else
                            {
                                // Resets the cancel-request flag to "N" when the manager reports
                                // failure. As with the other kinds, an exception skips this reset.
                                objDBFXRFS.DB_Update_ELN_Order_Cancel_Request_YNR(dataDict["ER_QuoteRequestId"].ToString(), "N");
                                logger.LogDebugMessage("Failed to send the Order Cancel Request message to Java Fix engine for RFQID : " + dataDict["ER_QuoteRequestId"].ToString());
                            }
                        }
                        logger.LogDebugMessage("FIX message transfer completed for RFQID : " + dataDict["ER_QuoteRequestId"].ToString() + " and PP ID: " + dataDict["ER_PP_ID"] + " for PriceOrder: " + PriceOrder);
                    }
                    catch (QuickFix.QuickFIXException quickFIXEx)
                    {
                        // QuickFIX failures are logged at error level. Other exceptions, including
                        // ones from the flag updates, are logged only at debug level below.
                        logger.LogErrorMessage("Quickfix - Request message to Java Fix engine failed for RFQID : " + dataDict["ER_QuoteRequestId"].ToString() + ". Exception: " + quickFIXEx.GetBaseException().Message);
                    }
                    catch (Exception ex)
                    {
                        logger.LogDebugMessage("Request message to Java Fix engine failed for RFQID : " + dataDict["ER_QuoteRequestId"].ToString() + ". Exception: " + ex.GetBaseException().Message);
                    }
                }
            }
            catch (Exception exception)
            {
                // The logger is null only when InitializeLogger itself threw, and in that case the
                // error is not recorded anywhere.
                if (logger != null)
                {
                    logger.LogErrorMessage(exception.GetBaseException().Message);
                }
            }
            finally
            {
                if (logger != null)
                {
                    // Writes the end marker whenever a logger was created, on success and on
                    // failure.
                    logger.WriteMethodEndDebugSymbol();
                }
            }
        }


        #endregion
    }
}
