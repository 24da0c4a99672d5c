/*
 * Sends quote and order responses, and e-mail notifications, back to the price provider that a
 * note was priced with. SendResponse reads the first response row for a NoteMasterID and RFQID,
 * derives a message category from ResponseType, looks up the internal mapping, and hands off to
 * ResponseBasedOnIntegrationMode. That method queues a configurable FIX message for "FF", sends
 * through the shared FIXConMgr for "EM", and does nothing for "API". When a row is found,
 * SendEmailNotification serializes the request to JSON and sends it through FIXConMgr without any
 * mapping lookup. Both public methods reassign the oLogger and oDB fields first, so the private
 * method and the catch and finally blocks use the current call's logger.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.DB;
using PelroRio.Services.DataContracts;
using PelroRio.Services.Helper;
using PelroRio.Services.DTO;
using System;
using System.Data;
using System.Linq;
using System.Web.Script.Serialization;
using System.Text;

namespace PelroRio.Services.FIXResponseAndNotification
{
    public class FIXResponseAndNotification : IFIXResponseAndNotification
    {
        /// <summary>
        /// Set at the start of each public call and read by ResponseBasedOnIntegrationMode and by
        /// the catch and finally blocks.
        /// </summary>
        private Logger oLogger;
        private DBFIXResponse oDB;

        /// <summary>
        /// Take NoteMasterID as parameter and Send Quote/Order response.
        /// </summary>
        /// <param name="NoteMasterID"></param>
        public void SendResponse(string NoteMasterID, string RFQID, string UserID)
        {
            ResponseDetails oResponseDetails = new ResponseDetails();
            // Despite its name, this holds the message category, "Price" or "Order", that the
            // mapping lookup expects. The row's real asset class goes into
            // oResponseDetails.AssetClass. It stays "" when ResponseType matches neither group.
            string AssetClass = "";
            try
            {
                oLogger = GlobalInternalStaticMethods.InitializeLogger(
                    "FIXResponseAndNotification"

                    , "SYSTEM");
                oLogger.WriteMethodBeginDebugSymbol();

                oDB = new DBFIXResponse(oLogger);
                // Only the first returned row is used. A null table and an empty table are both
                // logged as errors, and nothing is sent.
                DataTable dt = oDB.DB_GetResponseDetails(NoteMasterID, RFQID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Populate the response detail DTO
                        oResponseDetails.NoteMasterID = NoteMasterID;

                        // DBNull values become "" through ToString, so these fields are empty
                        // rather than null. A missing column throws, and the outer catch logs it.
                        oResponseDetails.Payoff = dt.Rows[0]["PayOff"].ToString();
                        oResponseDetails.AssetClass = dt.Rows[0]["AssetClass"].ToString();
                        oResponseDetails.EntityID = dt.Rows[0]["EntityID"].ToString();
                        oResponseDetails.PPID = dt.Rows[0]["PP_ID"].ToString();
                        oResponseDetails.PPCode = dt.Rows[0]["PP_CODE"].ToString();
                        oResponseDetails.Response = dt.Rows[0]["QuoteXML"].ToString();
                        oResponseDetails.ResponseType = dt.Rows[0]["ResponseType"].ToString();
                        oResponseDetails.RFQID = dt.Rows[0]["RFQID"].ToString();
                        oResponseDetails.SubTemplateCode = dt.Rows[0]["SubTemplateCode"].ToString();
                        oResponseDetails.TemplateID = dt.Rows[0]["TemplateID"].ToString();
                        oResponseDetails.UserID = dt.Rows[0]["UserID"].ToString();
                        oResponseDetails.QuoteID = dt.Rows[0]["QuoteID"].ToString();
                        oResponseDetails.ExtOrderID = dt.Rows[0]["ExtOrderID"].ToString();

                        // Set the asset class to "Price" for the quote response type
                        if (oResponseDetails.ResponseType.ToUpper().Contains("QUOTE") || oResponseDetails.ResponseType.ToUpper().Contains("QUOTE_REJECT"))
                        {
                            // Any ResponseType containing "QUOTE" maps to "Price". For example,
                            // "QUOTE_REJECT" matches on the first test.
                            AssetClass = "Price";
                        }
                        // Set the asset class to "Order" for the order execution report
                        else if (oResponseDetails.ResponseType.ToUpper().Contains("EXECUTION_REPORT") || oResponseDetails.ResponseType.ToUpper().Contains("EXECUTION_REPORT_TERMSHEET")
                            || oResponseDetails.ResponseType.ToUpper().Contains("ORDER_CANCEL_ACCEPTED") || oResponseDetails.ResponseType.ToUpper().Contains("ORDER_CANCEL_REJECT"))
                        {
                            // For example, "EXECUTION_REPORT_TERMSHEET" contains
                            // "EXECUTION_REPORT" and maps to "Order", as do both cancel types.
                            AssetClass = "Order";
                        }

                        SessionDetailsDTO IntMappingDTO = GlobalInternalStaticMethods.GetInternalMappingDetails(oResponseDetails.PPID, oResponseDetails.AssetClass
                            , oResponseDetails.EntityID, AssetClass, oResponseDetails.Payoff.ToUpper(), oLogger);
                        // With an unmatched ResponseType the category passed is "", and a null
                        // result here ends the call after logging.
                        if (IntMappingDTO == null)
                        {
                            oLogger.LogDebugMessage("No mapping found for PP ID: " + oResponseDetails.PPID + ".");
                            // Returning inside the try still runs the finally, so the method end
                            // is logged.
                            return;
                        }
                        ResponseBasedOnIntegrationMode(oResponseDetails, IntMappingDTO, oLogger);
                    }
                    else
                    {
                        oLogger.LogErrorMessage("No response details found for NoteMasterID: " + NoteMasterID + ".");
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("No response details found for NoteMasterID: " + NoteMasterID + ".");
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in SendResponse function : " + ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Sends response details based on integration mode.
        /// </summary>
        /// <param name="ResponseDetails"></param>
        /// <param name="SessionDetails"></param>
        /// <param name="OLog"></param>
        private void ResponseBasedOnIntegrationMode(ResponseDetails ResponseDetails, SessionDetailsDTO SessionDetails, Logger OLog)
        {
            string IntegrationMedium = SessionDetails.FIXIntegrationMode;
            OLog.LogDebugMessage("FIXIntegrationMode: " + IntegrationMedium);
            // The "FF" lambda captures this variable, so the handler's ref writes land on it after
            // this method has already returned.
            string MessageSentYN = "N";
            try
            {
                switch (IntegrationMedium)
                {
                    // Configurable FIX
                    case "FF":
                        // The ResponseType is passed as the message type. The work is only queued,
                        // so the outcome is not known when this method returns.
                        System.Threading.ThreadPool.QueueUserWorkItem(unused => FIX.ConfigurableFIXHandler.CallConfigurableFIXMessageGeneration(ResponseDetails.PPCode, ResponseDetails.PPID
                            , ResponseDetails.EntityID, ResponseDetails.AssetClass, ResponseDetails.Payoff, ResponseDetails.SubTemplateCode
                            , ResponseDetails.ResponseType
                            , ResponseDetails.RFQID, ResponseDetails.NoteMasterID, ResponseDetails.UserID, ref MessageSentYN));
                        break;
                    // Email FIX mode
                    case "EM":
                        OLog.LogDebugMessage("EM FIX message transfer started for RFQID = " + ResponseDetails.RFQID);
                        try
                        {
                            // Call FIX Session method
                            if (GlobalInternalStaticMethods.FIXConMgr.SendResponse(ResponseDetails.PPID, ResponseDetails.EntityID, ResponseDetails.AssetClass
                                , ResponseDetails.SubTemplateCode, ResponseDetails.ResponseType, ResponseDetails.Response, ResponseDetails.RFQID
                                , ResponseDetails.QuoteID, ResponseDetails.ExtOrderID, OLog))
                            {
                                MessageSentYN = "Y";
                                OLog.LogDebugMessage("Successfully send response message to Java Fix engine for RFQID = " + ResponseDetails.RFQID);
                            }
                            else
                            {
                                OLog.LogDebugMessage("Failed to send the response message to Java Fix engine for RFQID = " + ResponseDetails.RFQID);
                            }
                        }
                        catch (QuickFix.QuickFIXException qfixex)
                        {
                            OLog.LogErrorMessage("Quickfix - response message to Java Fix engine failed for RFQID : " + ResponseDetails.RFQID
                                + ". Exception: " + qfixex.GetBaseException().Message);
                        }
                        catch (Exception ex)
                        {
                            OLog.LogDebugMessage("Email response message to Java Fix engine failed for RFQID = " + ResponseDetails.RFQID);
                            OLog.LogErrorMessage(ex.GetBaseException().Message);
                        }
                        OLog.LogDebugMessage("EM FIX message completed for RFQID = " + ResponseDetails.RFQID);
                        break;
                    // Responses are not sent for API-mode providers.
                    case "API":
                        break;
                    default:
                        OLog.LogDebugMessage("No Integration Mode found for PP ID = " + ResponseDetails.PPID);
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
        /// Take EmailNotificationDetails as parameter and Send notifications.
        /// </summary>
        /// <param name="EmailNotificationDetails"></param>
        public void SendEmailNotification(EmailNotificationDetails EmailNotificationDetails)
        {
            try
            {
                // Uses a separate logger name from SendResponse, although it writes to the same
                // oLogger field.
                oLogger = GlobalInternalStaticMethods.InitializeLogger(
                    "FIXRFSEmailNotification"

                    , "SYSTEM");
                oLogger.WriteMethodBeginDebugSymbol();

                oDB = new DBFIXResponse(oLogger);

                JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
                ResponseDetails oResponseDetails = new ResponseDetails();
                StringBuilder sbEmailDetails = new StringBuilder();

                // Looks up the note by NoteMasterID only. If no row is found, nothing is sent and
                // nothing is logged.
                DataTable dt = oDB.DB_GetEmailNotiticationDetailsFromNotemasterID(EmailNotificationDetails.NoteMasterID);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Populate the response detail DTO
                    oResponseDetails.Payoff = dt.Rows[0]["PayOff"].ToString();
                    oResponseDetails.AssetClass = dt.Rows[0]["AssetClass"].ToString();
                    oResponseDetails.EntityID = dt.Rows[0]["EntityID"].ToString();
                    oResponseDetails.PPID = dt.Rows[0]["PP_ID"].ToString();
                    oResponseDetails.PPCode = dt.Rows[0]["PP_CODE"].ToString();
                    oResponseDetails.RFQID = dt.Rows[0]["RFQID"].ToString();
                    oResponseDetails.SubTemplateCode = dt.Rows[0]["SubTemplateCode"].ToString();
                    oResponseDetails.TemplateID = dt.Rows[0]["TemplateID"].ToString();
                    oResponseDetails.UserID = dt.Rows[0]["UserID"].ToString();

                    // Serialize appends the JSON of the whole notification request to the builder,
                    // and that string becomes the e-mail payload.
                    javaScriptSerializer.Serialize(EmailNotificationDetails, sbEmailDetails);
                    oResponseDetails.EmailDetails = sbEmailDetails.ToString();

                    // EM FIX message
                    oLogger.LogDebugMessage("EM Notification FIX message transfer started for RFQID = " + oResponseDetails.RFQID);
                    // There is no mapping lookup or integration-mode switch here; the notification
                    // always goes through FIXConMgr as a "Notification" message. ResponseType is
                    // not filled from this row, so whatever value the DTO holds is passed on.
                    try
                    {
                        // Call FIX Session method
                        if (GlobalInternalStaticMethods.FIXConMgr.SendEmailNotification(oResponseDetails.PPID, oResponseDetails.EntityID, oResponseDetails.AssetClass
                            , oResponseDetails.SubTemplateCode, oResponseDetails.ResponseType, oResponseDetails.RFQID
                            , "Notification", oResponseDetails.EmailDetails, EmailNotificationDetails.EmailSubject, oLogger))
                        {
                            oLogger.LogDebugMessage("Successfully send Notification message to Java Fix engine for RFQID = " + oResponseDetails.RFQID);
                        }
                        else
                        {
                            oLogger.LogDebugMessage("Failed to send the Notification message to Java Fix engine for RFQID = " + oResponseDetails.RFQID);
                        }
                    }
                    catch (QuickFix.QuickFIXException qfixex)
                    {
                        oLogger.LogErrorMessage("Quickfix - Notification message to Java Fix engine failed for RFQID : " + oResponseDetails.RFQID
                            + ". Exception: " + qfixex.GetBaseException().Message);
                    }
                    catch (Exception ex)
                    {
                        oLogger.LogDebugMessage("Email Notification message to Java Fix engine failed for RFQID = " + oResponseDetails.RFQID);
                        oLogger.LogErrorMessage(ex.GetBaseException().Message);
                    }
                    oLogger.LogDebugMessage("EM Notification FIX message completed for RFQID = " + oResponseDetails.RFQID);
                }
            }
            catch (Exception ex)
            {
                // Errors from the database or serializer land here. A FIX send failure is caught
                // by the inner handlers instead.
                oLogger.LogErrorMessage("Error in function SendEmailNotification : " + ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
