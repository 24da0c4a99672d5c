/*
 * Forwards FXD RFQ, quote-cancel, order and execution-acknowledgement data to a FIX connection
 * manager as JSON. The constructor sets up the logger and, unless the internal price stream flag
 * is on, loads FIX session details into the static FIXConMgr. Every public method then follows the
 * same path: it creates the DB helper on first use, loads rows for the given id, turns them into
 * DTO lists, serializes them with JavaScriptSerializer, and passes the JSON plus routing fields to
 * a FIXConMgr send call. Send failures and exceptions are caught and logged rather than rethrown,
 * and callers get a flag or DC_Result. All methods rely on oLogger, oDB, the static flag and
 * FIXConMgr, so the constructor must have run first.
 */
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.DB;
using PelroRio.Services.Helper;
using PelroRio.Services.DTO;
using QuickFix;
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;

namespace PelroRio.Services.FIXFXD
{
    /// <summary>
    /// Each public method catches its own exceptions and reports the outcome through its return
    /// value. The instance state is the logger and the lazily created DB helper.
    /// </summary>
    public class FIXFXD : IFIXFXD
    {
        #region Class Variables

        //Database.
        DBFXDRFS oDB = null;

        /// <summary>
        /// Assigned in FIXConnect under the name "FIXFXDRFS". Every method writes to it, including
        /// in its catch and finally blocks, so it has to be set before any request method runs.
        /// </summary>
        Logger oLogger = null;

        #endregion

        #region Constructor and Class memebers
        /// <summary>
        /// Connection set-up runs at construction, so the logger and FIXConMgr are ready before any
        /// request method is called.
        /// </summary>
        public FIXFXD()
        {
            FIXConnect();
        }

        /// <summary>
        /// This functionality will take care of connetion LP using FIX.
        /// </summary>
        private void FIXConnect()
        {
            try
            {
                //Initialize logger.
                oLogger = GlobalInternalStaticMethods.InitializeLogger("FIXFXDRFS", "SYSTEM", false);
                oLogger.WriteMethodBeginDebugSymbol();

                // With the internal price stream flag on, no FIX sessions are loaded. Each request
                // method checks the same flag and only logs in that mode, so FIXConMgr is not
                // used.
                if (!GlobalInternalStaticMethods.FXD_EnableInternalPriceStream)
                {
                    // Session details are fetched here into the static FIXConMgr, which all
                    // instances share. Every send and session lookup in the request methods goes
                    // through it.
                    oLogger.LogDebugMessage("Connection check with .NET FIX and Java FIX.");
                    // Get the FIX sessions for all entity and product mapped.

                    GlobalInternalStaticMethods.FIXConMgr = GlobalInternalStaticMethods.getInternalFIXSessionDetails(oLogger);
                    oLogger.LogDebugMessage("Connection check with .NET FIX and Java FIX complete.");
                }
            }
            catch (Exception e)
            {
                // Set-up errors are only logged, so the constructor does not throw. Callers learn
                // of a failure only through the log or through later send results.
                oLogger.LogErrorMessage(e.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        #endregion
        /// <summary>
        /// This function is the wrapper function for the FIX calls.
        /// </summary>
        public Boolean FXDRFSRequest(string RFQID, string userID)

        {
            DataTable pendingRFQS = null;
            Stopwatch stopWatch = new Stopwatch();
            
            // One serializer is reused for every matching session in the loop below.
            JavaScriptSerializer ser = new JavaScriptSerializer();

            try
            {

                oLogger.WriteMethodBeginDebugSymbol();

                oLogger.LogDebugMessage("FXDRFSRequest parameters =RFQID = " + RFQID + " userID = " + userID);

                //Initialize database object if not done yet.
                if (oDB == null)
                {
                    oDB = new DBFXDRFS(oLogger);
                }

                //Get all the pending RFQS for the later of RFQS are being served.
                pendingRFQS = oDB.DB_Get_FXO_Pending_Price_RFQ_Details_WithRFQId(RFQID);

                // A null table and an empty table both return false before anything is sent. Only
                // the log message tells the two cases apart.
                if (pendingRFQS == null)
                {
                    oLogger.LogErrorMessage("RFQ Details not found for DCDRFQID : " + RFQID);
                    return false;
                }
                if (pendingRFQS.Rows.Count == 0)
                {
                    oLogger.LogErrorMessage("0 rows found for DCDRFQID : " + RFQID);
                    return false;

                }

                if (pendingRFQS != null && pendingRFQS.Rows.Count > 0)
                {
                    stopWatch.Reset();
                    stopWatch.Start();
                    oLogger.LogDebugMessage("FIX message preparation started for DCD RFQID = " + RFQID);
                   

                    stopWatch.Stop();
                    oLogger.LogDebugMessage("Total execution time for FIX message preparation in " + stopWatch.ElapsedMilliseconds + " Milliseconds(s) for DCD RFQID = " + RFQID);

                    // With the internal stream on, nothing is sent and the method still returns
                    // true.
                    if (GlobalInternalStaticMethods.FXD_EnableInternalPriceStream)
                    {
                        oLogger.LogDebugMessage("Internal 'FXD_EnableInternalPriceStream' pricing enabled.");
                    }
                    else
                    {
                        // Every session with AssetClass "FXD" is tested, so one RFQ is sent once
                        // to each session that matches. EntityID and PayOffCode hold
                        // comma-separated lists.
                        foreach (SessionDetailsDTO pp in GlobalInternalStaticMethods.FIXConMgr.GetInternalFIXSessionDetails().Where(t => t.AssetClass == "FXD"))
                        {

                            var entityList = pp.EntityID.Split(',');
                            // In the Select filter below, EntityID is spliced in as-is and
                            // PayOffCode is quoted code by code. For example, EntityID "1,2" with
                            // PayOffCode "A,B" gives "FR_Entity_ID in (1,2)" and "FR_Product_Type
                            // in ('A', 'B')". An empty PayOffCode makes "'' = ''" true, so product
                            // type is then not filtered.
                            var PayOffCode = pp.PayOffCode.Split(',');

                            // If above condition satisfied the fire FIXRFS Call.
                            if (pendingRFQS.Select("FPRD_GFPRD_ID = '" + pp.PPID + "' and FR_Entity_ID in (" + pp.EntityID + ") and('" + pp.PayOffCode + "' = '' or FR_Product_Type in ('" + string.Join("', '", PayOffCode.ToArray()) + "'))").Count() > 0)
                            {
                                // This narrower table matches rows on the trimmed FPRD_GFPRD_ID
                                // only, so entity and product type are not filtered again. If no
                                // row matches, CopyToDataTable throws InvalidOperationException,
                                // which the outer catch turns into a false result.
                                DataTable filteredPendingRFQ = pendingRFQS.AsEnumerable().Where(p => p.Field<string>("FPRD_GFPRD_ID").Trim() == pp.PPID).CopyToDataTable();

                                FXO_RFQ_Details FXO_RFQ_Details = new FXO_RFQ_Details();
                                // The wrapper object is what gets serialized, so the JSON is a
                                // single object that holds the list of row DTOs.
                                FXO_RFQ_Details.DC_FXO_RFQ_Data = filteredPendingRFQ.ToList<DC_FXO_RFQ_Data>();

                                //JSON Serailzed object of Pending RFQ Details to Java FIX Engine.
                                StringBuilder jsonMessage = new StringBuilder();

                                // Serialize appends to the builder it is given. A fresh builder is
                                // created for each matching session, so each message carries only
                                // its own rows.
                                ser.Serialize(FXO_RFQ_Details, jsonMessage);

                                oLogger.LogDebugMessage("Request message to Java FIX engine prepared for DCD RFQID = " + RFQID);

                                oLogger.LogDebugMessage(jsonMessage.ToString());
                                stopWatch.Reset();
                                stopWatch.Start();
                                // The send below takes its entity id and product type from the
                                // first row of the full pendingRFQS table. The RFQ id comes from
                                // the first row of the filtered table, the asset class comes from
                                // the session, and the message kind is "Price".
                                oLogger.LogDebugMessage("FIX message transfer started for DCD RFQID = " + RFQID);
                                /**
                                 * Firing FIXRFS Call Under Try Catch Block
                                 */
                                try
                                {
                                    /**
                                     * Checking if the FIX message has been sent successfully or not. 
                                     * NOTE: Success flag here meaning whether message has been sent using FIX protocol or not.
                                     */
                                    if (GlobalInternalStaticMethods.FIXConMgr.SendQuoteRequest(pp.PPID, pendingRFQS.Rows[0]["FR_Entity_ID"].ToString(), pp.AssetClass, pendingRFQS.Rows[0]["FR_Product_Type"].ToString(), "Price", jsonMessage.ToString(), filteredPendingRFQ.Rows[0]["FR_RFQ_ID"].ToString(), oLogger) == true)
                                    {
                                        // The result of the send is only logged. A false result
                                        // neither stops the loop nor changes the method's return
                                        // value.
                                        oLogger.LogDebugMessage("Successfully send Request message to Java Fix engine for DCD RFQID = " + RFQID);
                                    }
                                    else
                                    {
                                        oLogger.LogDebugMessage("Failed to send the Request message to Java Fix engine for DCD RFQID = " + RFQID);
                                    }
                                }
                                catch (QuickFIXException e)
                                {
                                    // QuickFIXException is caught first so it is logged with the
                                    // QuickFix prefix. Both catches let the loop go on to the
                                    // remaining sessions.
                                    oLogger.LogDebugMessage("QuickFix - Request message to Java Fix engine failed for DCD RFQID = " + RFQID);
                                    oLogger.LogErrorMessage(e.GetBaseException().Message);
                                }
                                catch (Exception e)
                                {
                                    oLogger.LogDebugMessage("Request message to Java Fix engine failed for DCD RFQID = " + RFQID);
                                    oLogger.LogErrorMessage(e.GetBaseException().Message);
                                }
                                stopWatch.Stop();
                                oLogger.LogDebugMessage("FIX message transfer ended for DCD RFQID = " + RFQID);
                                // The time logged here covers the send attempt, whether it
                                // succeeded, returned false or threw.
                                oLogger.LogDebugMessage("Total execution time in for FIX call in " + stopWatch.ElapsedMilliseconds + " Milliseconds(s) for DCD RFQID = " + RFQID);
                            }
                        }

                    }
                }

                // True means the lookup and the session loop finished. It does not mean a message
                // was sent: no matching session, internal stream mode and failed sends all still
                // return true.
                return true;
            }
            catch (Exception e)
            {
                // Exceptions from the DB lookup, the Select, CopyToDataTable or serialization end
                // the method with false.
                oLogger.LogErrorMessage(e.GetBaseException().Message);
                return false;
            }
            finally
            {
                pendingRFQS = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Each array item is sent as its own message. A null or empty array sends nothing, and the
        /// method still returns true.
        /// </summary>
        public Boolean SendQuoteCancelToLP(DC_FXO_QuoteCancel_Data[] DC_FXO_QuoteCancel_Data, string userID)
        {
            Stopwatch stopWatch = new Stopwatch();
            JavaScriptSerializer ser = new JavaScriptSerializer();
            StringBuilder jsonMessage = new StringBuilder();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                oLogger.LogErrorMessage("SendQuoteCancelToLP parameters = userID = " + userID);

                if (DC_FXO_QuoteCancel_Data != null && DC_FXO_QuoteCancel_Data.Length > 0)
                {
                    stopWatch.Reset();
                    stopWatch.Start();
                    oLogger.LogDebugMessage("FIX message preparation started.");

                    stopWatch.Stop();
                    oLogger.LogDebugMessage("Total execution time for FIX message preparation in " + stopWatch.ElapsedMilliseconds + " Milliseconds(s).");

                    if (GlobalInternalStaticMethods.FXD_EnableInternalPriceStream)
                    {
                        oLogger.LogDebugMessage("Internal 'FXD_EnableInternalPriceStream' pricing enabled.");
                    }
                    else
                    {
                        // Where is deferred, so this session query runs again each time the loop
                        // below tests it.
                        var FXO_Stream_Subject = GlobalInternalStaticMethods.FIXConMgr.GetInternalFIXSessionDetails().Where(t => t.AssetClass == "FXD");
                        for (int iCounter = 0; iCounter < DC_FXO_QuoteCancel_Data.Count(); iCounter++)
                        {
                            oLogger.LogDebugMessage("Inside DC_FXO_QuoteCancel_Data : ");
                            // A session matches only when its whole EntityID string equals the
                            // item's FR_Entity_ID and its PPID equals FPRD_GFPRD_ID. Here the
                            // EntityID list is not split.
                            if (FXO_Stream_Subject.AsEnumerable().Where(p => p.EntityID == DC_FXO_QuoteCancel_Data[iCounter].FR_Entity_ID && p.PPID == DC_FXO_QuoteCancel_Data[iCounter].FPRD_GFPRD_ID) == null)
                            {
                                oLogger.LogDebugMessage("Internal Mapping not found for PPID : " + DC_FXO_QuoteCancel_Data[iCounter].FPRD_GFPRD_ID + " and EntityID : " + DC_FXO_QuoteCancel_Data[iCounter].FR_Entity_ID);
                            }
                            else
                            {
                                // Serialize appends, so a new builder is needed for each item.
                                // Without it, each message would also carry the JSON of earlier
                                // items.
                                jsonMessage = new StringBuilder();
                                FXO_QuoteCancel_Data DC_FXO_QuoteCancel_Data_Local = new FXO_QuoteCancel_Data();
                                // The single item is wrapped in an FXO_QuoteCancel_Data list, so
                                // the JSON has the same shape as a batch with one entry.
                                DC_FXO_QuoteCancel_Data_Local.DC_FXO_QuoteCancel_Data.Add(DC_FXO_QuoteCancel_Data[iCounter]);
                                oLogger.LogDebugMessage("Request FXO_QuoteCancel_Data : " + DC_FXO_QuoteCancel_Data_Local.ToString());
                                ser.Serialize(DC_FXO_QuoteCancel_Data_Local, jsonMessage);

                                oLogger.LogDebugMessage(jsonMessage.ToString());
                                oLogger.LogDebugMessage("Request message to Java FIX engine prepared.");
                                stopWatch.Reset();
                                stopWatch.Start();
                                // The send below takes all its routing values from the item itself
                                // (FPRD_GFPRD_ID, FR_Entity_ID, FR_Product_Type, FR_RFQ_ID), with
                                // the asset class fixed to "FXD" and the message kind "Price".
                                oLogger.LogDebugMessage("FIX message transfer started.");
                                /**
                                 * Firing FXDCDRFSQuoteCancel Call Under Try Catch Block
                                 */
                                try
                                {

                                    /**
                                   * Checking if the FIX message has been sent successfully or not. 
                                   * NOTE: Success flag here meaning whether message has been sent using FIX protocol or not.
                                   */
                                    if (GlobalInternalStaticMethods.FIXConMgr.SendQuoteCancelRequest(DC_FXO_QuoteCancel_Data[iCounter].FPRD_GFPRD_ID.ToString(), DC_FXO_QuoteCancel_Data[iCounter].FR_Entity_ID.ToString(), "FXD", DC_FXO_QuoteCancel_Data[iCounter].FR_Product_Type.ToString(), "Price", jsonMessage.ToString(), DC_FXO_QuoteCancel_Data[iCounter].FR_RFQ_ID,oLogger) == true)
                                    {
                                        oLogger.LogDebugMessage("Successfully send Request message to Java Fix engine.");
                                    }
                                    else
                                    {
                                        oLogger.LogDebugMessage("Failed to send the Request message to Java Fix engine.");
                                    }
                                }
                                catch (QuickFIXException e)
                                {
                                    oLogger.LogDebugMessage("QuickFix - Request message to Java Fix engine failed.");
                                    // Errors are logged per item, and the loop moves on to the
                                    // next item.
                                    oLogger.LogErrorMessage(e.GetBaseException().Message);
                                }
                                catch (Exception e)
                                {
                                    oLogger.LogDebugMessage("Request message to Java Fix engine failed.");
                                    oLogger.LogErrorMessage(e.GetBaseException().Message);
                                }
                            }
                            stopWatch.Stop();
                            oLogger.LogDebugMessage("FIX message transfer ended.");
                            oLogger.LogDebugMessage("Total execution time in for FIX call in " + stopWatch.ElapsedMilliseconds + " Milliseconds(s).");
                        }
                    }
                }
                // This point is reached, and true returned, whatever the individual send results
                // were.
                oLogger.LogInformationMessage(" SendQuoteCancelRequest function end. ");
                return true;
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage(e.GetBaseException().Message);
                return false;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// This function is wrapper function for the Order Request FIX calls for FXD.
        /// </summary>
        public DC_Result FXDOrderRequest(string OrderID, string userID)
        {

            JavaScriptSerializer ser = new JavaScriptSerializer();
            StringBuilder jsonMessage = new StringBuilder();
            DataTable pendingOrder = null;
            // oRes carries Message and ResultFlag back to the caller. ResultFlag is set true on a
            // successful send or when the lookup finds no rows, and false on a null lookup or an
            // exception. A failed or throwing send leaves it as DC_Result initialises it.
            DC_Result oRes = new DC_Result();
            Stopwatch stopWatch = new Stopwatch();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                oLogger.LogErrorMessage("FXDOrderRequest parameters =OrderID = " + OrderID + " userID = " + userID);

                //Initialize database object if not done yet.
                if (oDB == null)
                {
                    oDB = new DBFXDRFS(oLogger);
                }

                // On the send path no later step overwrites this text, so it becomes the Message
                // the caller receives.
                oRes.Message = " SendOrderDataToLP function started for  DCDRFQID: " + OrderID;
                oLogger.LogInformationMessage(oRes.Message);

                stopWatch.Reset();
                // This timer covers the DB lookup and is stopped only after both lookup checks
                // pass.
                stopWatch.Start();

                //Get the pending for the order to place to the liquidity provider.
                pendingOrder = oDB.DB_Get_FXO_Pending_Price_Order_Details_WithRFQId(OrderID);

                // A null table returns ResultFlag false. An empty table, just below, returns
                // ResultFlag true with the same not-found message.
                if (pendingOrder == null)
                {
                    oRes.Message = "Order Details not found for DCDRFQID : " + OrderID;
                    oLogger.LogErrorMessage(oRes.Message);
                    oRes.ResultFlag = false;
                    return oRes;
                }
                if (pendingOrder.Rows.Count == 0)
                {
                    oRes.Message = "Order Details not found for DCDRFQID : " + OrderID;
                    oLogger.LogErrorMessage(oRes.Message);
                    oRes.ResultFlag = true;
                    return oRes;

                }

                stopWatch.Stop();

                oLogger.LogDebugMessage("Total execution time for usp_Get_FXO_Pending_Price_Order_Details_WithRFQId in " + stopWatch.ElapsedMilliseconds + " Milliseconds(s).");
                // In internal stream mode the result is returned without changing ResultFlag.
                if (GlobalInternalStaticMethods.FXD_EnableInternalPriceStream)
                {
                    oLogger.LogDebugMessage("Internal 'FXD_EnableInternalPriceStream' pricing enabled.");
                }
                else
                {
                    stopWatch.Reset();
                    stopWatch.Start();

                    FXO_Order_Details FXO_Order_Details = new FXO_Order_Details();
                    // All order rows go into one JSON message, unlike the quote-cancel path, which
                    // sends one message per item.
                    FXO_Order_Details.DC_FXO_Order_Data = pendingOrder.ToList<DC_FXO_Order_Data>();

                    //JSON Serailzed object of Pending Order Details to Java FIX Engine.
                    ser.Serialize(FXO_Order_Details, jsonMessage);

                    oLogger.LogDebugMessage(jsonMessage.ToString());

                    oLogger.LogDebugMessage("Request message to Java FIX engine prepared for DCD OrderID = " + OrderID);
                    /**
                    * Firing FIXFXDOrderExec Call Under Try Catch Block
                    */
                    oLogger.LogDebugMessage("FIX message transfer started.");
                    // Routing comes from the first row of pendingOrder, with asset class "FXD" and
                    // message kind "Order". Unlike the RFQ and cancel paths, no session mapping is
                    // checked here.
                    try
                    {
                        /**
                         * Checking if the FIX message has been sent successfully or not. 
                         * NOTE: Success flag here meaning whether message has been sent using FIX protocol or not.
                         */
                        if (GlobalInternalStaticMethods.FIXConMgr.SendOrderRequest(pendingOrder.Rows[0]["FPRD_GFPRD_ID"].ToString(), pendingOrder.Rows[0]["FR_Entity_ID"].ToString(), "FXD", pendingOrder.Rows[0]["FR_Product_Type"].ToString(), "Order", jsonMessage.ToString(), pendingOrder.Rows[0]["FR_RFQ_ID"].ToString(), oLogger) == true)
                        {
                            oLogger.LogDebugMessage("Successfully send Order execution to Java FIX engine for DCD OrderID = " + OrderID);
                            oRes.ResultFlag = true;
                        }
                        else
                        {
                            oLogger.LogDebugMessage("Failed to send Order execution to Java FIX engine for DCD OrderID = " + OrderID);

                        }
                    }
                    catch (QuickFIXException e)
                    {
                        // The exception is logged and oRes is left as it is, so the method still
                        // returns it normally.
                        oLogger.LogErrorMessage(e.GetBaseException().Message);
                        oLogger.LogDebugMessage("QuickFix - Request message to Java FIX engine failed for DCD OrderID = " + OrderID);
                     
                    }
                    catch (Exception e)
                    {
                        oLogger.LogErrorMessage(e.GetBaseException().Message);
                        oLogger.LogDebugMessage("Request message to Java FIX engine failed for DCD OrderID = " + OrderID);
                    
                    }
                    stopWatch.Stop();
                    oLogger.LogDebugMessage("FIX message transfer ended.");
                    oLogger.LogDebugMessage("Total execution time in for FIX call in " + stopWatch.ElapsedMilliseconds + " Milliseconds(s).");
                    stopWatch.Reset();
                }
                return oRes;
            }
            catch (Exception e)
            {
                // The caller's message uses e.Message, while the log records the base exception's
                // message.
                oRes.Message = "Error in function SendOrderDataToLP() for DCDRFQID : " + OrderID + " " + e.Message;
                oLogger.LogErrorMessage(e.GetBaseException().Message);
                oRes.ResultFlag = false;
                return oRes;
            }
            finally
            {
                pendingOrder = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// This function is the wrapper function for the FIX calls.
        /// </summary>
        public Boolean SendOrderExecAckToLP(string OrderID, string userID)

        {
            Stopwatch stopWatch = new Stopwatch();
            JavaScriptSerializer ser = new JavaScriptSerializer();
            StringBuilder jsonMessage = new StringBuilder();
            // This empty table is replaced by the lookup result below.
            DataTable pendingOrder = new DataTable();
            try
            {

                oLogger.WriteMethodBeginDebugSymbol();

                oLogger.LogErrorMessage("FXDOrderRequest parameters =OrderID = " + OrderID + " userID = " + userID);

                //Initialize database object if not done yet.
                if (oDB == null)
                {
                    oDB = new DBFXDRFS(oLogger);
                }
                oLogger.LogInformationMessage("RFQID: " + OrderID);

                //Get all the pending orders for the later of orders are being served.
                pendingOrder = oDB.DB_Get_FXO_Pending_Price_Order_ExecAck_Details_WithRFQId(OrderID);

                // A null table and an empty table are treated the same way: logged, and false
                // returned.
                if (pendingOrder == null || pendingOrder.Rows.Count == 0)
                {
                    oLogger.LogErrorMessage("Order Details not found for RFQID : " + OrderID);
                    return false;
                }

                if (pendingOrder != null && pendingOrder.Rows.Count > 0)
                {
                    stopWatch.Reset();
                    stopWatch.Start();
                    oLogger.LogDebugMessage("FIX message preparation started for DCD OrderID = " + OrderID);

                    
                    stopWatch.Stop();
                    oLogger.LogDebugMessage("Total execution time for FIX message preparation in " + stopWatch.ElapsedMilliseconds + " Milliseconds(s).");

                    if (GlobalInternalStaticMethods.FXD_EnableInternalPriceStream)
                    {
                        oLogger.LogDebugMessage("Internal 'FXD_EnableInternalPriceStream' pricing enabled.");
                    }
                    else
                    {
                        FXO_OrderExecAck_Data FXO_OrderExecAck_Data = new FXO_OrderExecAck_Data();
                        // All acknowledgement rows are serialized into one message.
                        FXO_OrderExecAck_Data.DC_FXO_OrderExecAck_Data = pendingOrder.ToList<DC_FXO_OrderExecAck_Data>();

                        ser.Serialize(FXO_OrderExecAck_Data, jsonMessage);        
                       
                        oLogger.LogDebugMessage(jsonMessage.ToString());
                        oLogger.LogDebugMessage("Request message to Java FIX engine prepared for DCD OrderID = " + OrderID);
                        stopWatch.Reset();
                        stopWatch.Start();
                        // As in the order path, routing comes from the first row, with asset class
                        // "FXD" and message kind "Order".
                        oLogger.LogDebugMessage("FIX message transfer started for DCD OrderID = " + OrderID);
                        /**
                        * Firing FIXFXDOrderExec Call Under Try Catch Block
                        */
                        try
                        {

                            /**
                             * Checking if the FIX message has been sent successfully or not. 
                             * NOTE: Success flag here meaning whether message has been sent using FIX protocol or not.
                             */
                            if (GlobalInternalStaticMethods.FIXConMgr.SendOrderExecutionAckRequest( pendingOrder.Rows[0]["FPRD_GFPRD_ID"].ToString(), pendingOrder.Rows[0]["FR_Entity_ID"].ToString(), "FXD", pendingOrder.Rows[0]["FR_Product_Type"].ToString(), "Order", jsonMessage.ToString(), pendingOrder.Rows[0]["FR_RFQ_ID"].ToString(), oLogger) == true)
                            {
                                oLogger.LogDebugMessage("Successfully send Request message to Java Fix engine for DCD OrderID = " + OrderID);
                            }
                            else
                            {
                                oLogger.LogDebugMessage("Failed to send the Request message to Java Fix engine for DCD OrderID = " + OrderID);
                            }
                        }
                        catch (QuickFIXException e)
                        {
                            oLogger.LogDebugMessage("QuickFix - Request message to Java Fix engine failed for DCD OrderID = " + OrderID);
                            oLogger.LogErrorMessage(e.GetBaseException().Message);
                        }
                        catch (Exception e)
                        {
                            oLogger.LogDebugMessage("Request message to Java Fix engine failed for DCD OrderID = " + OrderID);
                            oLogger.LogErrorMessage(e.GetBaseException().Message);
                        }
                    }
                    // These lines sit outside the else, so the transfer-ended and timing messages
                    // are also logged in internal stream mode.
                    stopWatch.Stop();
                    oLogger.LogDebugMessage("FIX message transfer ended for DCD OrderID = " + OrderID);
                    oLogger.LogDebugMessage("Total execution time in for FIX call in " + stopWatch.ElapsedMilliseconds + " Milliseconds(s).");
                }
                oLogger.LogInformationMessage(" SendOrderExecAckToLP function end for DCD OrderID = " + OrderID);
                // True is returned whenever the lookup found rows, even if the send returned false
                // or threw.
                return true;
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage(e.GetBaseException().Message);
                return false;
            }
            finally
            {
                pendingOrder = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
