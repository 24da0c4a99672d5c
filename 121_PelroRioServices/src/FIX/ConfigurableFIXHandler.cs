/*
 * Builds an outbound FIX request from a mapping stored in the database and hands it to the shared
 * FIX connection manager. The mapping row for the price provider, entity, product, sub-product,
 * asset class and event type supplies the template text, function names and table names. These
 * feed a MessageGenRequest, and the generated text is sent as a quote request for RFQ events or as
 * an order request for ORDER events. The caller learns of a successful send only through the ref
 * flag QuoteRequestYN, which is then set to "N".
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.ConfigurableFixMessageGen;
using PelroRio.Services.ConfigurableFixMessageGen.DataContracts;
using PelroRio.Services.DB;
using PelroRio.Services.Helper;
using QuickFix;
using System;

namespace PelroRio.Services.FIX
{
    static class ConfigurableFIXHandler
    {
        /// <summary>
        /// QuoteRequestYN keeps the value the caller passed in on every path except a successful
        /// send. EntityID must parse as an Int32; otherwise Convert.ToInt32 throws and the outer
        /// catch logs the error before any message is built.
        /// </summary>
        internal static void CallConfigurableFIXMessageGeneration(string PriceProviderCode, string PriceProviderID, string EntityID, string AssetClass, string Product, 
            string SubProduct, string EventType, string RFQID, string NoteMasterID, string UserID, ref string QuoteRequestYN)
        {
            // The log name is derived from "FIXCFG" plus the asset class through GetLogName, so
            // AssetClass "EQ" passes "FIXCFGEQ".
            Logger oLogger = GlobalInternalStaticMethods.InitializeLogger(GlobalInternalStaticMethods.GetLogName("FIXCFG" + AssetClass), "SYSTEM", false);
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DBFIXRFS oDBFIXRFS = new DBFIXRFS(oLogger);
                oLogger.LogInformationMessage("Configurable FIX message started for RFQID = " + RFQID);
                oLogger.LogInformationMessage("Get Configurable FIX message mapping for PriceProviderCode = " + PriceProviderCode + " EntityID  " + EntityID + " Product  " + Product 
                    + " SubProduct  " + SubProduct + " AssetClass  " + AssetClass + " EventType  " + EventType);
                // Only the first row is used when the mapping query returns several.
                System.Data.DataTable dt = oDBFIXRFS.DB_Get_FIXMessageMapping(PriceProviderCode, EntityID, Product, SubProduct, AssetClass, EventType);
                if (dt.Rows.Count > 0)
                {
                    // The template text is required: without it, no generation is attempted and an
                    // error is logged.
                    if (dt.Rows[0]["ModifiedDataDict"] != null && !string.IsNullOrEmpty(dt.Rows[0]["ModifiedDataDict"].ToString()))
                    {
                        if (dt.Rows[0]["FunctionName"] != null || !string.IsNullOrEmpty(dt.Rows[0]["FunctionName"].ToString()) 
                            || dt.Rows[0]["AppTableName"] != null || !string.IsNullOrEmpty(dt.Rows[0]["AppTableName"].ToString()))
                        {
                            string MessageForParsing = dt.Rows[0]["ModifiedDataDict"].ToString();
                            // A DBNull column becomes an empty string through ToString.
                            string FunctionNames = dt.Rows[0]["FunctionName"].ToString();
                            string AppTableNames = dt.Rows[0]["AppTableName"].ToString();

                            IMessageGeneration oIFIXMessageGen = new MessageGeneration();
                            MessageGenRequest oRequest = new MessageGenRequest();
                            MessageGenResponse oMessageGenResponse = new MessageGenResponse();
                            oRequest.LoginEntityId = Convert.ToInt32(EntityID);
                            oRequest.LoginUser = UserID;
                            oRequest.MessageForParsing = MessageForParsing;
                            oRequest.FunctionNames = FunctionNames;
                            oRequest.TransactionNumber = RFQID;
                            oRequest.NoteMasterID = NoteMasterID;
                            oRequest.AppTableNames = AppTableNames;
                            oRequest.ResponseFormat = "TEXT";
                            // The session key is a plain concatenation with no separators: "PP" +
                            // "7" + "EQ" + "SN" + "RFQ" gives "PP7EQSNRFQ". SubProduct is not part
                            // of it.
                            oRequest.FIXSessionId = PriceProviderCode + EntityID + AssetClass + Product + EventType;
                            oLogger.LogInformationMessage("GenerateMessage for LoginEntityId = " + oRequest.LoginEntityId.ToString() + " oRequest.LoginUser  " + oRequest.LoginUser + " oRequest.MessageForParsing  " + oRequest.MessageForParsing + " oRequest.FunctionNames  "
                                + oRequest.FunctionNames + " oRequest.TransactionNumber  " + oRequest.TransactionNumber + " oRequest.NoteMasterID  " + oRequest.NoteMasterID + " oRequest.AppTableNames  " + oRequest.AppTableNames + " oRequest.NoteMasterID  " + oRequest.NoteMasterID
                                + " oRequest.ResponseFormat  " + oRequest.ResponseFormat + " oRequest.FIXSessionId  " + oRequest.FIXSessionId);
                            // Generation runs synchronously; a null or empty MessageResponse
                            // counts as failure and nothing is sent.
                            oMessageGenResponse = oIFIXMessageGen.GenerateMessage(oRequest);
                            if (oMessageGenResponse.MessageResponse != null && oMessageGenResponse.MessageResponse != "")
                            {
                                try
                                {
                                    // EventType is matched case-insensitively through ToUpper. Any
                                    // value other than RFQ or ORDER produces a message that is
                                    // neither sent nor reported.
                                    if (EventType.ToUpper().Equals("RFQ"))
                                    {
                                        oLogger.LogDebugMessage("send Request message to Java Fix engine for  RFQ ID : " + RFQID + " and Product " + Product + " started.");
                                        // The "Price" argument marks this as a price request, in
                                        // contrast to the "Order" value passed to SendOrderRequest
                                        // below.
                                        if (GlobalInternalStaticMethods.FIXConMgr.SendQuoteRequest(PriceProviderID, EntityID, AssetClass, Product, "Price", oMessageGenResponse.MessageResponse, RFQID, oLogger))
                                        {
                                            // The flag is set only when the manager reports
                                            // success.
                                            QuoteRequestYN = "N";
                                            oLogger.LogDebugMessage("Successfully send Request message to Java Fix engine for RFQID = " + RFQID);
                                        }
                                        else
                                        {
                                            oLogger.LogDebugMessage("Failed to send the Request message to Java Fix engine for RFQID = " + RFQID);
                                        }
                                    }
                                    else if (EventType.ToUpper().Equals("ORDER"))
                                    {
                                        oLogger.LogDebugMessage("send Order Request message to Java Fix engine for  RFQ ID : " + RFQID + " and Product " + Product + " started.");
                                        if (GlobalInternalStaticMethods.FIXConMgr.SendOrderRequest(PriceProviderID, EntityID, AssetClass, Product, "Order", oMessageGenResponse.MessageResponse, RFQID, oLogger))
                                        {
                                            QuoteRequestYN = "N";
                                            oLogger.LogDebugMessage("Successfully send Order Request message to Java Fix engine for RFQID = " + RFQID);
                                        }
                                        else
                                        {
                                            oLogger.LogDebugMessage("Failed to send Order Request message to Java Fix engine for RFQID = " + RFQID);
                                        }
                                    }
                                }
                                catch (QuickFIXException Qe)
                                {
                                    oLogger.LogDebugMessage("QuickFix - Request message to Java Fix engine failed for RFQID = " + RFQID);
                                    oLogger.LogErrorMessage(Qe.GetBaseException().Message);
                                }
                                catch (Exception ex)
                                {
                                    oLogger.LogDebugMessage("Configurable FIX Request message to Java Fix engine failed for RFQID = " + RFQID);
                                    oLogger.LogErrorMessage(ex.GetBaseException().Message);
                                }
                            }
                            else
                            {
                                oLogger.LogErrorMessage("Configurable FIX Message generation failed for RFQ ID : " + RFQID );
                            }
                        }
                        else
                        {
                            oLogger.LogErrorMessage("ModifiedDataDict or FunctionName missing for PPCode: " + PriceProviderCode + " Event Type: " + EventType + " Product: " + Product + " Asset Class:" + AssetClass + ".");
                        }
                    }
                    else
                    {
                        oLogger.LogErrorMessage("ModifiedDataDict or FunctionName missing for PPCode: " + PriceProviderCode + " Event Type: " + EventType + " Product: " + Product + " Asset Class:" + AssetClass + ".");
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("No record found for PPCode: " + PriceProviderCode + " Event Type: " + EventType + " Product: " + Product + " Asset Class:" + AssetClass + ".");
                }

            }
            catch (Exception ex)
            {
                // Errors from the mapping lookup, the entity-id conversion or the generation call
                // end up here.
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
            finally
            {
                // The completion line and end symbol are written on every path, including failures
                // and early exits.
                oLogger.LogInformationMessage("Configurable FIX message completed for RFQID = " + RFQID);
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

    }
}
