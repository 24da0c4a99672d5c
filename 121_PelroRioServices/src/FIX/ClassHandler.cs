/*
 * Routes FIX responses for two flows, logging errors and returning false or null instead of
 * rethrowing. FXCFIXResponseHandler checks a parsed DataContractForRFS, switches to a per-request
 * logger and hands QUOTE, EXECUTION_REPORT and QUOTE_ACK messages to a background task. That task
 * flattens the contract into a DataTable, looks up the deal direction, maps bid or offer prices
 * into a PriceProviderCallbackResponseDTO, publishes it and then writes the response to the
 * database. FXDFIXResponseHandler takes raw message text with its QuickFIX FIX 4.4 MsgType, maps
 * it to an internal name and stores it through DBFXDRFS, retrying execution-report updates after
 * exceptions.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using QuickFix;
using System.Threading;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.DataContracts;
using PelroRio.Services.Helper;
using PelroRio.Services.DB;
using PelroRio.Services.ContractTypes;

namespace PelroRio.Services.FIX
{
    /// <summary>
    /// Has no fields, so each call works only on its arguments and on the loggers and database
    /// objects it creates itself.
    /// </summary>
    class FXCFIXResponseHandler
    {
        /// <summary>
        /// Method to Process the Response recived from FIX
        /// </summary>
        /// <param name="ResponseMessage">FIX response contract</param>
        internal bool ProcessFIXFXResponse(DataContractForRFS ResponseMessage, Logger MsgLogger)
        {
            try
            {
                // ValidateFXResponseMessage has already logged the reason, so this branch only
                // returns false.
                if (!ValidateFXResponseMessage(ResponseMessage, MsgLogger))
                {
                    return false;
                }

                // Message types other than these three fall through the switch, and the method
                // still returns true without dispatching anything.
                switch (ResponseMessage.MSGTYPE.ToUpper())
                {
                    case "QUOTE":
                        // The caller's logger is replaced by one named after the request id with
                        // its final character dropped, e.g. "RFQ77A" gives "FIXFXRFS_RFQID_RFQ77".
                        // OnMessage_FIXInterbank trims the id the same way for the database
                        // lookup, so all messages for one request share a log. An empty id makes
                        // Substring throw, and the catch below handles it.
                        MsgLogger = GlobalInternalStaticMethods.InitializeLogger("FIXFXRFS_RFQID_" + ResponseMessage.FPRD_RFQ_Request_ID.Substring(0, ResponseMessage.FPRD_RFQ_Request_ID.Length - 1), "SYSTEM");
                        MsgLogger.WriteMethodBeginDebugSymbol();

                        // The work runs on a thread-pool task that is neither stored nor awaited,
                        // so this method returns true once the task is queued. Failures inside the
                        // task are caught and logged in OnMessage_FIXInterbank and never reach
                        // this method.
                        Task.Factory.StartNew(() =>
                        {
                            OnMessage_FIXInterbank(ResponseMessage.PP_CODE.ToUpper(), ResponseMessage, ResponseMessage.MSGTYPE.ToUpper(), MsgLogger);
                        });
                        break;

                    case "EXECUTION_REPORT":
                        // Execution reports carry their request id in FPRD_RFQ_ID rather than
                        // FPRD_RFQ_Request_ID, trimmed the same way.
                        MsgLogger = GlobalInternalStaticMethods.InitializeLogger("FIXFXRFS_RFQID_" + ResponseMessage.FPRD_RFQ_ID.Substring(0, ResponseMessage.FPRD_RFQ_ID.Length - 1), "SYSTEM");
                        MsgLogger.WriteMethodBeginDebugSymbol();
                        // A status of exactly "0" is logged under the new logger but never
                        // dispatched. Any other value, including null, goes on to processing.
                        if (ResponseMessage.FPRD_Trade_Order_Status != "0")         //If trade request send success else fail..then no need to process
                        {
                            Task.Factory.StartNew(() =>
                            {
                                OnMessage_FIXInterbank(ResponseMessage.PP_CODE.ToUpper(), ResponseMessage, ResponseMessage.MSGTYPE.ToUpper(), MsgLogger);
                            });
                        }
                        break;

                    case "QUOTE_ACK":
                        MsgLogger = GlobalInternalStaticMethods.InitializeLogger("FIXFXRFS_RFQID_" + ResponseMessage.FPRD_RFQ_Request_ID.Substring(0, ResponseMessage.FPRD_RFQ_Request_ID.Length - 1), "SYSTEM");
                        MsgLogger.WriteMethodBeginDebugSymbol();
                        Task.Factory.StartNew(() =>
                        {
                            OnMessage_FIXInterbank(ResponseMessage.PP_CODE.ToUpper(), ResponseMessage, ResponseMessage.MSGTYPE.ToUpper(), MsgLogger);
                        });
                        break;
                        
                }
                return true;

            }
            catch (Exception Ex)
            {
                // This may be the per-request logger or the caller's original one, depending on
                // whether the exception came before or after a case reassigned it. If the caller
                // passed null and no case had run yet, nothing is logged.
                if (MsgLogger != null)
                {
                    MsgLogger.LogErrorMessage(Ex.GetBaseException().Message);
                }
                return false;
            }
            finally
            {
                // The end marker goes to whichever logger is current, so for a dispatched message
                // it pairs with the begin marker on the per-request logger, even while the task
                // may still be running.
                if (MsgLogger != null)
                {
                    MsgLogger.WriteMethodEndDebugSymbol();
                }
            }
        }

        /// <summary>
        /// This method validates required fields of the response
        /// </summary>
        private bool ValidateFXResponseMessage(DataContractForRFS ResponseMessage, Logger MsgLogger)
        {
            try
            {
                // Each check throws so that the single catch below logs the message and turns it
                // into a false result. The null check comes first so that the contract's fields
                // are never read on a null reference.
                if (ResponseMessage == null)
                {
                    throw new Exception("Response message is not valid or null. Please check the Request contract.");
                }

                if (string.IsNullOrEmpty(ResponseMessage.PP_CODE))
                {
                    throw new Exception("PP Code not available on RFS response.");
                }

                if (string.IsNullOrEmpty(ResponseMessage.MSGTYPE))
                {
                    throw new Exception("Message type not available on RFS response.");
                }

                return true;
            }
            catch (Exception ex)
            {
                if (MsgLogger != null)
                {
                    MsgLogger.LogErrorMessage(ex.GetBaseException().Message);
                }
                return false;
            }
        }

        /// <summary>
        /// Runs on the background task. It logs the contract as JSON, flattens it into a DataTable
        /// and passes it, with the trimmed request id and a price mode, to
        /// RFSResponseUpdateAndCallBack. Exceptions are logged and swallowed here because nothing
        /// observes the task.
        /// </summary>
        private void OnMessage_FIXInterbank(string InterbankName, DataContractForRFS ContractforRFS, String messagetype, Logger MsgLogger)
        {
            DataTable Dt = null;
            try
            {
                if (MsgLogger != null)
                {
                    MsgLogger.LogDebugMessage(InterbankName + " " + messagetype.ToUpper() + " received for Quote ID [FPRD_RFQ_Request_ID]: " + ContractforRFS.FPRD_RFQ_Request_ID);
                }

                if (MsgLogger != null)
                {
                    MsgLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(ContractforRFS, typeof(DataContractForRFS)));
                }

                // Only these three types reach this switch, because ProcessFIXFXResponse
                // dispatches no others.
                switch (messagetype.ToUpper())
                {
                    case "QUOTE":
                        {
                            if (MsgLogger != null)
                            {
                                MsgLogger.LogDebugMessage(InterbankName + " Quote message process started.");
                            }
                            // The DataTable built here is the row data that
                            // RFSResponseUpdateAndCallBack finally writes to the database.
                            Dt = GlobalInternalStaticMethods.ConvertToDataTable<DataContractForRFS>(ContractforRFS);
                            // For quotes, the price mode stored with the database update is
                            // QUOTE_STREAMING rather than the message type itself.
                            RFSResponseUpdateAndCallBack(Dt, ContractforRFS.FPRD_RFQ_Request_ID.Substring(0, ContractforRFS.FPRD_RFQ_Request_ID.Length - 1), ContractforRFS.ToString(), ContractforRFS, "QUOTE_STREAMING", MsgLogger);
                            if (MsgLogger != null)
                            {
                                MsgLogger.LogDebugMessage(InterbankName + " Quote message process completed for Quote ID [FPRD_RFQ_Request_ID]: " + ContractforRFS.FPRD_RFQ_Request_ID);
                            }
                            break;
                        }

                    case "EXECUTION_REPORT":
                        {
                            if (MsgLogger != null)
                            {
                                MsgLogger.LogDebugMessage(InterbankName + " Execution report message process started.");
                            }
                            Dt = Dt = GlobalInternalStaticMethods.ConvertToDataTable<DataContractForRFS>(ContractforRFS);
                            RFSResponseUpdateAndCallBack(Dt, ContractforRFS.FPRD_RFQ_ID.Substring(0, ContractforRFS.FPRD_RFQ_ID.Length - 1), ContractforRFS.ToString(), ContractforRFS, "EXECUTION_REPORT", MsgLogger);
                            if (MsgLogger != null)
                            {
                                MsgLogger.LogDebugMessage(InterbankName + " Execution report process completed for Quote ID [FPRD_RFQ_Request_ID]: " + ContractforRFS.FPRD_RFQ_ID);
                            }
                            break;
                        }

                    case "QUOTE_ACK":
                        {
                            if (MsgLogger != null)
                            {
                                MsgLogger.LogDebugMessage(InterbankName + " Quote Ack message process started.");
                            }
                            if (MsgLogger != null)
                            {
                                // Both rejection reasons are logged whether the message is an
                                // acknowledgement or a rejection. Only FPRD_Quote_Rejection_Reason
                                // is carried into the published DTO.
                                MsgLogger.LogInformationMessage(InterbankName + " Quote Ack/Nack message received with Reason1: " + ContractforRFS.FPRD_Quote_Request_Rejection_Reason);
                            }
                            if (MsgLogger != null)
                            {
                                MsgLogger.LogInformationMessage(InterbankName + " Quote Ack/Nack Message received with Reason2: " + ContractforRFS.FPRD_Quote_Rejection_Reason);
                            }
                            Dt = GlobalInternalStaticMethods.ConvertToDataTable<DataContractForRFS>(ContractforRFS);
                            RFSResponseUpdateAndCallBack(Dt, ContractforRFS.FPRD_RFQ_Request_ID.Substring(0, ContractforRFS.FPRD_RFQ_Request_ID.Length - 1), ContractforRFS.ToString(), ContractforRFS, "QUOTE_ACK", MsgLogger);
                            if (MsgLogger != null)
                            {
                                MsgLogger.LogDebugMessage(InterbankName + " Quote Ack message process completed for Quote ID [FPRD_RFQ_Request_ID]: " + ContractforRFS.FPRD_RFQ_Request_ID);
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                if (MsgLogger != null)
                {
                    MsgLogger.LogErrorMessage(ex.GetBaseException().Message);
                }
            }
        }

        /// <summary>
        /// Builds the callback DTO, publishes it, then writes the DataTable to the database. The
        /// update also runs when the DTO could not be built, so a failed mapping still records the
        /// response. An exception thrown earlier, such as from the direction lookup or
        /// PublishPrice, skips the update. One Stopwatch is reset and reused to time the lookup
        /// plus mapping, the publish, and the update in turn.
        /// </summary>
        private void RFSResponseUpdateAndCallBack(DataTable Temp_table, string Quote_Request_id, string msg, DataContractForRFS ContractforRFSobj, string Price_Mode, Logger MsgLogger)
        {
            PriceProviderCallbackResponseDTO ObjPriceProviderCallbackResponseDTO = null;
            DBFXRFS DBFXRFSObj = null;
            Stopwatch SW = new Stopwatch();
            string ExecutionTime = string.Empty;

            try
            {
                if (MsgLogger != null)
                {
                    MsgLogger.WriteMethodBeginDebugSymbol();
                }

                // A single DBFXRFS built with the per-request logger serves both the direction
                // lookup and the final update.
                DBFXRFSObj = new DBFXRFS(MsgLogger);
                string jsonString = GlobalInternalStaticMethods.JSONMessageLog(Temp_table, typeof(DataTable));
                ObjPriceProviderCallbackResponseDTO = new PriceProviderCallbackResponseDTO();
                

                if (MsgLogger != null)
                {
                    MsgLogger.LogDebugMessage("START response message for: " + Quote_Request_id + ".");
                }

                SW.Reset();
                SW.Start();
                // The deal direction is read from the database by request id before mapping,
                // because it decides which side of the quote is published. The logged time covers
                // both the lookup and the mapping.
                ObjPriceProviderCallbackResponseDTO = getResponseFromContract(ContractforRFSobj, DBFXRFSObj.getDealRequestDirection(Quote_Request_id), MsgLogger);
                SW.Stop();

                if (MsgLogger != null)
                {
                    MsgLogger.LogDebugMessage("Total execution time to select direction of the deal in " + SW.ElapsedMilliseconds + " Milliseconds(s).");
                }

                // A null DTO means getResponseFromContract caught an exception, for example on a
                // null direction, so nothing is published.
                if (ObjPriceProviderCallbackResponseDTO != null)
                {
                    if (MsgLogger != null)
                    {
                        MsgLogger.LogDebugMessage("END response message for: " + Quote_Request_id + ".");
                    }

                    if (MsgLogger != null)
                    {
                        MsgLogger.LogDebugMessage(GlobalInternalStaticMethods.JSONMessageLog(ObjPriceProviderCallbackResponseDTO, typeof(PriceProviderCallbackResponseDTO)));
                    }

                    SW.Reset();
                    SW.Start();
                    GlobalInternalStaticMethods.PublishPrice(ObjPriceProviderCallbackResponseDTO, MsgLogger);
                    SW.Stop();

                    if (MsgLogger != null)
                    {
                        MsgLogger.LogDebugMessage("Message transferred successfully.");
                    }

                    if (MsgLogger != null)
                    {
                        MsgLogger.LogDebugMessage("Total execution time for price transfer to service caller in " + SW.ElapsedMilliseconds + " Milliseconds(s).");
                    }
                }
                else
                {
                    if (MsgLogger != null)
                    {
                        MsgLogger.LogErrorMessage("FIX contract to stream conversion failed.");
                    }
                }
                
                SW.Reset();
                SW.Start();
                if (MsgLogger != null)
                {
                    MsgLogger.LogDebugMessage("[usp_FX_Price_Response_Details_RFS] Update started for ");
                }
                // Price_Mode comes from OnMessage_FIXInterbank and labels what is written for this
                // request id.
                DBFXRFSObj.UpdatetoDBPriceRequest(Temp_table, Quote_Request_id, Price_Mode);
                SW.Stop();

                if (MsgLogger != null)
                {
                    MsgLogger.LogDebugMessage("Total execution time for [usp_FX_Price_Response_Details_RFS] #incl network in " + SW.ElapsedMilliseconds + " Milliseconds(s).");
                }


            }
            catch (Exception ex)
            {
                if (MsgLogger != null)
                {
                    MsgLogger.LogErrorMessage(ex.GetBaseException().Message);
                }
            }
            finally
            {
                ObjPriceProviderCallbackResponseDTO = null;
                DBFXRFSObj = null;
                if (MsgLogger != null)
                {
                    MsgLogger.WriteMethodEndDebugSymbol();
                }
            }
        }
        /// <summary>
        /// Maps one contract into a new DTO. The request id comes from FPRD_RFQ_ID for execution
        /// reports and from FPRD_RFQ_Request_ID otherwise, with its last character trimmed. Only
        /// execution reports also set QuoteAckStatus and PricingMode. Any exception, including one
        /// from a null Side or message type, is logged and the method returns null.
        /// </summary>
        private PriceProviderCallbackResponseDTO getResponseFromContract(DataContractForRFS ContractforRFSobj, string Side, Logger MsgLogger)
        {
            PriceProviderCallbackResponseDTO ObjPriceProviderCallbackResponseDTO = null;
            try
            {
                if (MsgLogger != null)
                {
                    MsgLogger.WriteMethodBeginDebugSymbol();
                }

                ObjPriceProviderCallbackResponseDTO = new PriceProviderCallbackResponseDTO();

                // An unrecognised type leaves QuoteRequestId unset, but the common fields and
                // prices below are still filled.
                switch (ContractforRFSobj.MSGTYPE.ToUpper())
                {
                    case "QUOTE":
                        ObjPriceProviderCallbackResponseDTO.QuoteRequestId = ContractforRFSobj.FPRD_RFQ_Request_ID.Substring(0, ContractforRFSobj.FPRD_RFQ_Request_ID.Length - 1);
                        break;

                    case "EXECUTION_REPORT":
                        ObjPriceProviderCallbackResponseDTO.QuoteRequestId = ContractforRFSobj.FPRD_RFQ_ID.Substring(0, ContractforRFSobj.FPRD_RFQ_ID.Length - 1);
                        ObjPriceProviderCallbackResponseDTO.QuoteAckStatus = ContractforRFSobj.FPRD_Trade_Order_Status;
                        ObjPriceProviderCallbackResponseDTO.PricingMode = ContractforRFSobj.MSGTYPE.ToUpper();
                        break;

                    case "QUOTE_ACK":
                        ObjPriceProviderCallbackResponseDTO.QuoteRequestId = ContractforRFSobj.FPRD_RFQ_Request_ID.Substring(0, ContractforRFSobj.FPRD_RFQ_Request_ID.Length - 1);
                        break;
                }
                ObjPriceProviderCallbackResponseDTO.ExternalQuoteID = ContractforRFSobj.FPRD_Quote_ID;
                ObjPriceProviderCallbackResponseDTO.QuoteId = ContractforRFSobj.FPRD_Quote_ID;
                ObjPriceProviderCallbackResponseDTO.QuoteValidTill = ContractforRFSobj.FPRD_Valid_Until_Time;
                ObjPriceProviderCallbackResponseDTO.PriceProviderCode = ContractforRFSobj.PP_CODE;

                // For SELL, the near leg and spot rates come from bid fields and the far leg from
                // offer fields. BUY takes the mirror image. Side is upper-cased first, so "sell"
                // also matches.
                if (Side.ToUpper().Equals("SELL"))
                {
                    ObjPriceProviderCallbackResponseDTO.NearSpotRate= ContractforRFSobj.FPRD_Bid_Spot_Rate;
                    ObjPriceProviderCallbackResponseDTO.NearForwardRate= ContractforRFSobj.FPRD_Bid_Price;
                    ObjPriceProviderCallbackResponseDTO.FarForwardRate = ContractforRFSobj.FPRD_Offer_Far_Price;
                    ObjPriceProviderCallbackResponseDTO.FarSpotRate = ContractforRFSobj.FPRD_Bid_Spot_Rate;
                    ObjPriceProviderCallbackResponseDTO.NearSwapPoint = ContractforRFSobj.FPRD_Bid_Forward_Points;
                    ObjPriceProviderCallbackResponseDTO.FarSwapPoint = ContractforRFSobj.FPRD_Offer_Far_Forward_Points;
                    ObjPriceProviderCallbackResponseDTO.AllInSwapPoints = ContractforRFSobj.FPRD_Offer_Swap_Points;
                }
                else if (Side.ToUpper().Equals("BUY"))
                {
                    ObjPriceProviderCallbackResponseDTO.NearSpotRate = ContractforRFSobj.FPRD_Offer_Spot_Rate;
                    ObjPriceProviderCallbackResponseDTO.NearForwardRate = ContractforRFSobj.FPRD_Offer_Price;
                    ObjPriceProviderCallbackResponseDTO.FarForwardRate = ContractforRFSobj.FPRD_Bid_Far_Price;
                    ObjPriceProviderCallbackResponseDTO.FarSpotRate = ContractforRFSobj.FPRD_Offer_Spot_Rate;
                    ObjPriceProviderCallbackResponseDTO.NearSwapPoint = ContractforRFSobj.FPRD_Offer_Forward_Points;
                    ObjPriceProviderCallbackResponseDTO.FarSwapPoint = ContractforRFSobj.FPRD_Bid_Far_Forward_Points;
                    ObjPriceProviderCallbackResponseDTO.AllInSwapPoints = ContractforRFSobj.FPRD_Bid_Swap_Points;
                }
                else
                {
                    // Any other direction, including an empty one, gets the BUY mapping, except
                    // that AllInSwapPoints stays unset.
                    ObjPriceProviderCallbackResponseDTO.NearSpotRate = ContractforRFSobj.FPRD_Offer_Spot_Rate;
                    ObjPriceProviderCallbackResponseDTO.NearForwardRate = ContractforRFSobj.FPRD_Offer_Price;
                    ObjPriceProviderCallbackResponseDTO.FarForwardRate = ContractforRFSobj.FPRD_Bid_Far_Price;
                    ObjPriceProviderCallbackResponseDTO.FarSpotRate = ContractforRFSobj.FPRD_Offer_Spot_Rate;
                    ObjPriceProviderCallbackResponseDTO.NearSwapPoint = ContractforRFSobj.FPRD_Offer_Forward_Points;
                    ObjPriceProviderCallbackResponseDTO.FarSwapPoint = ContractforRFSobj.FPRD_Bid_Far_Forward_Points;
                }

                // Unlike the switch above, this comparison does not upper-case MSGTYPE, so only
                // the exact text QUOTE_ACK attaches the rejection reason.
                if (ContractforRFSobj.MSGTYPE.Equals("QUOTE_ACK"))
                {
                    ObjPriceProviderCallbackResponseDTO.RejectionReason = ContractforRFSobj.FPRD_Quote_Rejection_Reason;
                }
                return ObjPriceProviderCallbackResponseDTO;
            }
            catch (Exception ex)
            {
                if (MsgLogger != null)
                {
                    MsgLogger.LogErrorMessage(ex.GetBaseException().Message);
                }
                return null;
            }
            finally
            {
                if (MsgLogger != null)
                {
                    MsgLogger.WriteMethodEndDebugSymbol();
                }
            }
        }

       
    }
    
    /// <summary>
    /// Stores FIX 4.4 responses that arrive as raw text plus a QuickFIX MsgType code. It keeps no
    /// state and creates a new DBFXDRFS on each call.
    /// </summary>
    class FXDFIXResponseHandler {
        
        /// <summary>
        /// Method to Process the Response recived from FIX
        /// </summary>
        internal bool ProcessFIXFXDResponse(string ResponseMesage,String QFixMessageType, Logger MsgLogger) {
            string MessageType = "";
            try {

                MsgLogger.LogDebugMessage("ProcessFIXFXDResponse parameters : ResponseMesage = " + ResponseMesage.ToString() + "QFixMessageType = " + QFixMessageType.ToString());

                // The QuickFIX MsgType constants are translated to the internal names that
                // DB_Update_Response_Details receives as its message-type argument. An unlisted
                // code sets MessageType to null, which makes the method return false below.
                switch (QFixMessageType)
                {
                    case QuickFix.FIX44.QuoteStatusReport.MsgType:
                        MessageType = "QUOTE";
                        break;
                    case QuickFix.FIX44.ExecutionReport.MsgType:
                        MessageType = "EXECUTION_REPORT";
                        break;
                    case QuickFix.FIX44.Reject.MsgType:
                        MessageType = "REJECT";
                        break;
                    case QuickFix.FIX44.QuoteRequestReject.MsgType:
                        MessageType = "QUOTEREQUESTREJECT";
                        break;
                    case QuickFix.FIX44.MassQuoteAcknowledgement.MsgType:
                        MessageType = "MASS_QUOTE_ACKNOWLEDGEMENT";
                        break;
                    case QuickFix.FIX44.QuoteCancel.MsgType:
                        MessageType = "QUOTECANCEL";
                        break;
                    case QuickFix.FIX44.BusinessMessageReject.MsgType:
                        MessageType = "BUSINESSMESSAGEREJECT";
                        break;
                    case QuickFix.FIX44.DontKnowTrade.MsgType:
                        MessageType = "DONT_KNOW_TRADE";
                        break;
                    case QuickFix.FIX44.TradeCaptureReport.MsgType:
                        MessageType = "TRADE_CAPTURE_REPORT";
                        break;
                    // MASS_QUOTE is recognised here but has no case in the second switch. It is
                    // therefore logged as not supported, and the method returns true without a
                    // database call.
                    case QuickFix.FIX44.MassQuote.MsgType:
                        MessageType = "MASS_QUOTE";
                        break;
                    default:
                        MessageType = null;
                        MsgLogger.LogDebugMessage("In default case : Unspported Msg type");
                        break;
                }


                if (MsgLogger != null)
                {
                    MsgLogger.WriteMethodBeginDebugSymbol();
                }
                if (MsgLogger != null)
                {
                    MsgLogger.LogDebugMessage(ResponseMesage);
                }
                // One DBFXDRFS is created per call and reused by every retry attempt.
                DBFXDRFS fxr = new DBFXDRFS(MsgLogger);
                if (!String.IsNullOrEmpty(MessageType))
                {
                    MsgLogger.LogDebugMessage("MessageType =" + MessageType);
                    switch (MessageType.ToUpper())
                    {
                        case "QUOTE":
                            // Makes a single attempt. An exception goes to the outer catch, which
                            // returns false; only execution reports are retried.
                            return (fxr.DB_Update_Response_Details(ResponseMesage, MessageType.ToUpper()));

                        case "EXECUTION_REPORT":
                            {
                                // Only an exception causes a retry; a false result from the update
                                // is returned at once. With RetryForTCPandDBFailureCount 3 and
                                // RetryLogic_SleepIntervalinSeconds 5, up to three attempts run,
                                // and this thread sleeps 5000 ms after each failure, including the
                                // last. A count of zero or less makes no attempt and returns
                                // false.
                                int RetryExecutionReportCount = 0;
                                while (RetryExecutionReportCount < GlobalInternalStaticMethods.RetryForTCPandDBFailureCount)
                                {
                                    try
                                    {
                                        bool val_updexerep = fxr.DB_Update_Response_Details(ResponseMesage, MessageType.ToUpper());
                                        if (MsgLogger != null)
                                        {
                                            MsgLogger.LogInformationMessage((val_updexerep ? "Update successful " : "Update failed ") + " for execution report- " + ResponseMesage);
                                        }
                                        return val_updexerep;
                                    }
                                    catch (Exception ex)
                                    {
                                        RetryExecutionReportCount++;
                                        if (MsgLogger != null)
                                        {
                                            MsgLogger.LogErrorMessage("Execution report update failed. Retry count: " + RetryExecutionReportCount);
                                        }
                                        if (MsgLogger != null)
                                        {
                                            MsgLogger.LogErrorMessage("UpdateFXDRFQResponseDetails error: " + ex.GetBaseException().Message);
                                        }
                                        Thread.Sleep((GlobalInternalStaticMethods.RetryLogic_SleepIntervalinSeconds * 1000));
                                    }
                                }
                                // Reaching the end of the loop means every attempt threw, so the
                                // method returns false.
                                return false;
                            }

                        case "QUOTECANCEL":
                            return (fxr.DB_Update_Response_Details(ResponseMesage, MessageType.ToUpper()));

                        case "QUOTEREQUESTREJECT":
                            return (fxr.DB_Update_Response_Details(ResponseMesage, MessageType.ToUpper()));

                        case "BUSINESSMESSAGEREJECT":
                            return (fxr.DB_Update_Response_Details(ResponseMesage, MessageType.ToUpper()));

                        case "REJECT":
                            return (fxr.DB_Update_Response_Details(ResponseMesage, MessageType.ToUpper()));

                        case "DONT_KNOW_TRADE":
                            return (fxr.DB_Update_Response_Details(ResponseMesage, MessageType.ToUpper()));

                        case "TRADE_CAPTURE_REPORT":
                            return (fxr.DB_Update_Response_Details(ResponseMesage, MessageType.ToUpper()));

                        case "MASS_QUOTE_ACKNOWLEDGEMENT":
                            return (fxr.DB_Update_Response_Details(ResponseMesage, MessageType.ToUpper()));

                        default:
                            if (MsgLogger != null)
                            {
                                MsgLogger.LogDebugMessage("Not Supported message type " + MessageType.ToUpper());
                            }
                            break;
                    }
                    // Reached only from the default branch above, so a mapped type without its own
                    // case still counts as handled.
                    return true;
                }
                else {
                    return false;
                }
            }
            catch (Exception ex) {
                if (MsgLogger != null) {
                    MsgLogger.LogErrorMessage(ex.GetBaseException().Message);
                }
                return false;
            }
            finally {
                if (MsgLogger != null) {
                    MsgLogger.WriteMethodEndDebugSymbol();
                }
            }
        }

       
    }
}
