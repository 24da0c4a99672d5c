/*
 * Handles a price-provider response for one RFQ and sends it to a callback web service.
 * PublishEQPriceToSubscriber looks up the RFQ's entity and reads IsRepriceEnabled from the entity
 * config. If repricing is on and the RFQ reads back as repriced, it hands off to note master
 * generation; otherwise it takes the first price row, serializes it to JSON and sends it through
 * the callback client. InitializeLogger builds a logger from the LOG section of the INI reader and
 * retries with fixed DEBUG/INTERNAL settings if the first attempt throws. ParseToJSONMessage is a
 * standalone DataContract JSON helper.
 */
using System;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PelroRio.Services.ELNRFQ;
using System.Runtime.Serialization.Json;
using System.Web.Script.Serialization;

using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data;

namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// #VERYIMP#ImplementationCheck
    /// </summary>
    internal class ELNRFQResponse : IELNRFQResponse
    {
        #region oLogger definition
        /// <summary>
        /// Set once in the constructor and then used for the begin/end markers and debug messages
        /// in PublishEQPriceToSubscriber.
        /// </summary>
        PelroRio.NDLib.Core.Com.Logger oLogger = null; //#GLOBALLOGGING# Imports PelroRio.NDLib.Core.Com and oLogger initialisation has been declared here.
        #endregion

        #region<SERVICE_CONSTRUCTOR>
        /// <summary>
        /// Uses this class's own InitializeLogger rather than the shared helper. There is no
        /// try/catch here, so an exception from the fallback path of InitializeLogger makes
        /// construction fail.
        /// </summary>
        public ELNRFQResponse()
        {
            //#INITIALIZATION# Declaring oLogger globally in Constructor.
            oLogger = InitializeLogger("ELNRFQResponse");



        }
        #endregion

        #region ConverttoJson generic
        //#TOPLEVEL SUPPORT FUNCTION FOR PARSE
        internal static String ParseToJSONMessage(object oMessage, Type type)
        {
            MemoryStream ms;
            DataContractJsonSerializer ser;
            StreamReader sr;
            try
            {
                // The serializer writes into the stream, which leaves its position at the end. The
                // rewind to 0 is needed so that ReadToEnd returns the JSON rather than an empty
                // string.
                ms = new MemoryStream();
                ser = new DataContractJsonSerializer(type);
                ser.WriteObject(ms, oMessage);
                ms.Position = 0;
                sr = new StreamReader(ms);
                return sr.ReadToEnd();
            }
            catch (Exception)
            {
                // Any serialization exception is swallowed, and the caller receives an empty
                // string instead.
                return string.Empty;
            }
            finally
            {
                ms = null;
                ser = null;
                sr = null;

            }
        }
        #endregion

        #region #TOPLEVEL SUPPORT FUNCTIONS - <PublishEQPriceToSubscriber>
        public void PublishEQPriceToSubscriber(string strRFQID)
        {
            PelroRio.Services.EQCWSCallback.EQCWSCallback oWSClient = null; //#INST# Web Service Instance       
            PelroRio.DataContracts.EQCWSCallback.WSResponseDTO oEPResponse = null;
            string jEPRespose = string.Empty;
            DB_ELNRFQ oDB = null;
            DataTable dtResponse = null;
            List<ELNPriceDetails> ListEPData;
            string strParentRFQ;
            string strRepriced = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol(); //#INMET# Logging method Name
                oLogger.LogDebugMessage("RFQ Response received in F2F.");
                oDB = new DB_ELNRFQ();
                // The entity ID is looked up from the RFQ ID before the config read, so the
                // reprice switch is decided per entity. When the switch is off, the else branch
                // publishes without checking for repricing.
                if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("IsRepriceEnabled", oDB.DB_GetEntityIDFromRFQID(strRFQID), ""))
                {
                    // The ToUpper comparison makes "repriced" match in any case. A null result is
                    // treated as not repriced, and the price is published.
                    strRepriced = oDB.DB_Check_Repriced_RFQ(strRFQID);
                    if (strRepriced != null && strRepriced.ToUpper() == "REPRICED")
                    {
                        //Generate Notemaster for the repriced RFQ
                        ELNRFQ oELNRFQ = new ELNRFQ();
                        // A repriced RFQ sends no callback from this method; the work is passed to
                        // GenerateNotemasterAndMoveToken.
                        oELNRFQ.GenerateNotemasterAndMoveToken(strRFQID);
                    }
                    else
                    {
                        // Price rows are fetched for the RFQ and mapped to ELNPriceDetails. This
                        // block is duplicated in the else branch below, so any change must be made
                        // in both places.
                        dtResponse = oDB.DB_CheckForAsyncPriceResponsewithMailForSolo(strRFQID, "300");
                        ListEPData = dtResponse.ToList<ELNPriceDetails>();

                        // Only the first row is published, and an empty result sends nothing.
                        if (ListEPData.Count > 0)
                        {
                            ELNPriceDetails oPriceDetails = ListEPData.First();
                            jEPRespose = new JavaScriptSerializer().Serialize(oPriceDetails);
                            oLogger.LogDebugMessage("MessageContent : " + jEPRespose);

                            // A non-empty EP_Remark2 becomes the parent RFQ ID. For example, with
                            // EP_Remark2 "" and strRFQID "R1", both ParentRFQID and strChildRFQID
                            // are "R1".
                            strParentRFQ = oPriceDetails.EP_Remark2 != "" ? oPriceDetails.EP_Remark2 : strRFQID;
                            oEPResponse = new PelroRio.DataContracts.EQCWSCallback.WSResponseDTO();
                            oEPResponse.strChildRFQID = strRFQID;
                            oEPResponse.ParentRFQID = strParentRFQ;
                            oEPResponse.MesssageType = "PriceProviderResponse";
                            oEPResponse.MessageContent = jEPRespose;
                            //<TRACE>
                            oLogger.LogDebugMessage("Response Callback.");
                            //</TRACE>
                            oWSClient = new PelroRio.Services.EQCWSCallback.EQCWSCallback();
                            // The DTO carries the serialized price row as MessageContent, with
                            // MesssageType "PriceProviderResponse".
                            oWSClient.InvokeWSCallback(oEPResponse);
                            //<TRACE>
                            oLogger.LogDebugMessage("Succeeded Response Callback.");
                            //</TRACE>
                        }
                    }
                }
                else
                {
                    // Same publish path as the non-repriced case above, used when repricing is
                    // disabled for the entity.
                    dtResponse = oDB.DB_CheckForAsyncPriceResponsewithMailForSolo(strRFQID, "300");
                    ListEPData = dtResponse.ToList<ELNPriceDetails>();

                    if (ListEPData.Count > 0)
                    {
                        ELNPriceDetails oPriceDetails = ListEPData.First();
                        jEPRespose = new JavaScriptSerializer().Serialize(oPriceDetails);
                        oLogger.LogDebugMessage("MessageContent : " + jEPRespose);

                        strParentRFQ = oPriceDetails.EP_Remark2 != "" ? oPriceDetails.EP_Remark2 : strRFQID;
                        oEPResponse = new PelroRio.DataContracts.EQCWSCallback.WSResponseDTO();
                        oEPResponse.strChildRFQID = strRFQID;
                        oEPResponse.ParentRFQID = strParentRFQ;
                        oEPResponse.MesssageType = "PriceProviderResponse";
                        oEPResponse.MessageContent = jEPRespose;
                        //<TRACE>
                        oLogger.LogDebugMessage("Response Callback.");
                        //</TRACE>
                        oWSClient = new PelroRio.Services.EQCWSCallback.EQCWSCallback();
                        oWSClient.InvokeWSCallback(oEPResponse);
                        //<TRACE>
                        oLogger.LogDebugMessage("Succeeded Response Callback.");
                        //</TRACE>
                    }
                }
            }
            catch (Exception err)
            {
                //<TRACE>
                oLogger.LogDebugMessage("Failed Response Callback.");
                //</TRACE>
                throw new PelroRioServiceException(err, "PublishEQPriceToSubscriber");
            }
            finally
            {
                // Runs on success and also when a failure is wrapped in PelroRioServiceException,
                // so the begin/end markers stay paired.
                oLogger.WriteMethodEndDebugSymbol(); //#INMET# Logging Methdod End
            }
        }
        #endregion

        /// <summary>
        /// Both paths return a logger, and the second path is tried only if the first one throws.
        /// LoginID defaults to "SYSTEM".
        /// </summary>
        internal static NDLib.Core.Com.Logger InitializeLogger(string SystemName, string LoginID = "SYSTEM", bool AppendUID = false)
        {
            PelroRio.NDLib.Core.Com.Logger oLogger;
            string sLogBaseDir;
            string sLogLevel;
            string sLogWriter;
            bool selLogSizeControl;
            try
            {
                // Only the directory part of ServiceLogPath is used as the log base directory.
                sLogBaseDir = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
                sLogLevel = PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "");
                sLogWriter = PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "");

                oLogger = new PelroRio.NDLib.Core.Com.Logger(LoginID, SystemName, "", sLogBaseDir, false, sLogLevel, sLogWriter, AppendUID);
                // Log growth control is enabled only by the exact values "YES" or "Y"; other
                // casing, such as "yes", leaves it off.
                selLogSizeControl = PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y";
                // Convert.ToInt32 throws on a non-numeric size, which sends control to the catch
                // block and rebuilds the logger with the fallback settings.
                if (selLogSizeControl) oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                return oLogger;
            }
            catch (Exception)
            {
                // The path is read again here. If this read throws, the exception leaves the
                // method.
                sLogBaseDir = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
                sLogLevel = "DEBUG";
                sLogWriter = "INTERNAL";

                // AppendUID is not passed on this path, unlike the first constructor call.
                oLogger = new PelroRio.NDLib.Core.Com.Logger(LoginID, SystemName, "", sLogBaseDir, false, sLogLevel, sLogWriter);
                selLogSizeControl = PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y";
                int maxSizeKb;
                // TryParse keeps the fallback from throwing on a bad size. For example, "abc"
                // gives a limit of 1024 KB.
                if (selLogSizeControl) oLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                return oLogger;
            }
        }

    }
}
