/*
 * Keeps one static, process-wide map from login ID to the WCF duplex callback channel of a
 * WebSocket client, and pushes JSON text frames over those channels. Clients register or drop
 * themselves by sending pipe-delimited commands to ExchangeWSMessage; any other command is relayed
 * to every open channel. Server code calls InvokeWSCallback to push to exact login IDs, or
 * ResponseAfterPlacingRFQ to broadcast. There is no saved-request map and no send gate, and
 * channels found closed are skipped but left in the map.
 */
using PelroRio.DataContracts.WSCallback.SpreadEngine;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.IO;
using System.Net.WebSockets;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Linq;

namespace PelroRio.Services.WSCallback.SpreadEngine
{
    /// <summary>
    /// The logger is per instance; the channel map is static and shared by every instance.
    /// </summary>
    public class WSCallback : IWSCallback
    {
        /// <summary>
        /// Login ID to callback channel, created lazily by ExchangeWSMessage or Subscribe; a repeat
        /// MASTERSUBSCRIBE replaces the stored channel.
        /// </summary>
        internal static ConcurrentDictionary<string, IWS> oSubscriptionDictionary;
        internal WSResponseDTO[] oServiceResponse;
        internal Logger oLogger;
        public WSCallback()
        {
            oLogger = InitializeLogger("WSCallbackService");
        }

        /// <summary>
        /// Decodes the body as UTF-8 and splits it on '|'; the trimmed, upper-cased first field
        /// picks the command and the second is the login ID or payload. Exceptions, including a
        /// body with no '|', are logged and swallowed.
        /// </summary>
        public async Task ExchangeWSMessage(Message msg)
        {
            IWS callbackMaster;   
            try
            {
                oLogger.LogInformationMessage("Start of ExchangeWSMessage method");
                callbackMaster = OperationContext.Current.GetCallbackChannel<IWS>();
                oLogger.LogInformationMessage("callback object for LoginID " + callbackMaster.ToString() + ". Connection state: " + ((IChannel)callbackMaster).State.ToString());

                if (msg.IsEmpty)
                {
                    // An empty message returns before the map is created.
                    return;
                }
                if (oSubscriptionDictionary == null)
                {
                    oSubscriptionDictionary = new ConcurrentDictionary<string, IWS>();
                }

                byte[] bodyBytes = msg.GetBody<byte[]>();
                string body = System.Text.Encoding.UTF8.GetString(bodyBytes);
                String[] MessageData = body.Split('|');
                if (MessageData != null && MessageData.Length > 0)
                {
                    switch (MessageData[0].Trim().ToUpper())
                    {
                        case "MASTERSUBSCRIBE":
                            {
                                oLogger.LogInformationMessage("User added for 5555master....." + MessageData[1]);
                                // New login: the caller's channel is stored and a SUBSCRIBE reply
                                // is sent whether or not TryAdd succeeded.
                                if (!oSubscriptionDictionary.ContainsKey(MessageData[1]))
                                {
                                    if (!oSubscriptionDictionary.TryAdd(MessageData[1], OperationContext.Current.GetCallbackChannel<IWS>()))
                                    {
                                        oLogger.LogInformationMessage("Error while subscribing call back for LoginId " + MessageData[1]);
                                    }
                                    else
                                    {
                                        oLogger.LogInformationMessage("Subscribed call back for LoginId " + MessageData[1]);
                                    }
                                    await OperationContext.Current.GetCallbackChannel<IWS>().ExchangeWSMessage(CreateMessage("Subscribed for LoginID : " + MessageData[1], "SUBSCRIBE"));
                                }
                                else
                                {
                                    // Known login: the old channel is removed and the caller's
                                    // added, so the latest connection wins; if either step fails
                                    // the method returns without replying.
                                    if (!oSubscriptionDictionary.TryRemove(MessageData[1], out callbackMaster))
                                    {
                                        oLogger.LogErrorMessage("Error in Unsubscribe for Closed connenction.");
                                        return;
                                    }
                                    oLogger.LogDebugMessage("User Unsubscribed for Closed connenction in Order Response.....");
                                    if (!oSubscriptionDictionary.TryAdd(MessageData[1], OperationContext.Current.GetCallbackChannel<IWS>()))
                                    {
                                        oLogger.LogErrorMessage("Error while subscribing call back for Login Id " + MessageData[1] + ".");
                                        return;
                                    }
                                    oLogger.LogDebugMessage("User subscribed.");
                                    oLogger.LogInformationMessage("Subscribed|Subscribed for master LoginID : " + MessageData[1]);
                                    await OperationContext.Current.GetCallbackChannel<IWS>().ExchangeWSMessage(CreateMessage("Subscribed for LoginID : " + MessageData[1], "SUBSCRIBE"));
                                }
                            }
                            break;

                        case "MASTERUNSUBSCRIBE":
                            {
                                oLogger.LogInformationMessage("Master UnSUBSCRIBE");
                                // An unknown login gets no reply; for a known one the reply goes
                                // to the stored channel, not necessarily the caller's.
                                if (oSubscriptionDictionary.ContainsKey(MessageData[1]))
                                {
                                    if (!oSubscriptionDictionary.TryRemove(MessageData[1], out callbackMaster))
                                    {
                                        await callbackMaster.ExchangeWSMessage(CreateMessage("Error while unsubscribing call back for LoginID " + MessageData[1] + ".", "NOTIFICATION"));
                                    }
                                    await callbackMaster.ExchangeWSMessage(CreateMessage("Unsubscribed for LoginID : " + MessageData[1], "UNSUBSCRIBE"));
                                }
                            }
                            break;

                        default:
                            // Any other command is relayed to every open channel, using the
                            // untrimmed first field as the type and the second as content:
                            // "PRICE|1.25" sends type "PRICE" with content "1.25". Text after a
                            // further '|' is not sent. Keys is read afresh on each pass.
                            for (int iCount = 0; iCount < oSubscriptionDictionary.Keys.Count; iCount++)
                            {
                                // Channels not in the Opened state are skipped but stay in the
                                // map.
                                if (oSubscriptionDictionary.TryGetValue(oSubscriptionDictionary.Keys.ElementAt(iCount), out callbackMaster) && ((IChannel)callbackMaster).State == CommunicationState.Opened)
                                {
                                    await callbackMaster.ExchangeWSMessage(CreateMessage(MessageData[1], MessageData[0]));
                                }
                            }
                            break;
                    }
                }
                else
                {
                    return;
                }     
                oLogger.LogInformationMessage("End of ExchangeWSMessage method");
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                oLogger.LogErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// async void, so callers cannot await it. Login IDs are matched exactly, with no '#'
        /// stripping. Missing or closed logins are skipped without removal, and a failed send is
        /// logged and the loop continues.
        /// </summary>
        public async void InvokeWSCallback(WSResponseDTO oCallbackData)
        {
            IWS callback = null;
            try
            {
                for (int ic = 0; ic < oCallbackData.LoginID.Length; ic++)
                {
                    oLogger.LogInformationMessage("Start of InvokeWSCallback method : " + oCallbackData.LoginID[ic]);
                    // If the map was never created, the NullReferenceException falls to the outer
                    // catch and ends the whole loop.
                    if (!oSubscriptionDictionary.TryGetValue(oCallbackData.LoginID[ic], out callback))
                    {
                        oLogger.LogInformationMessage(" User [ " + oCallbackData.LoginID[ic] + " ] is not subscribed");
                        continue;
                    }
                    if (((IChannel)callback).State != CommunicationState.Opened)
                    {
                        oLogger.LogInformationMessage(" Connection state closed for " + oCallbackData.LoginID[ic]);
                        continue;
                    }
                    try
                    {
                        await callback.ExchangeWSMessage(CreateMessage(oCallbackData.MessageContent, oCallbackData.MesssageType));
                    }
                    catch (Exception exSend)
                    {
                        oLogger.LogErrorMessage("Error while sending data to " + oCallbackData.LoginID[ic] + " -> " + exSend.GetBaseException().Message);
                    }
                }
                oLogger.LogInformationMessage("End of InvokeWSCallback method.");
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Broadcasts one message to every Opened channel; returns at once if no subscription has
        /// ever been made.
        /// </summary>
        public async void ResponseAfterPlacingRFQ(WSResponseDTO oCallbackData)
        {
            IWS callback = null;
            if (oSubscriptionDictionary == null) { return; }
            try
            {
                // Keys is read afresh on each pass and element i is taken from that snapshot.
                for (int i = 0; i < oSubscriptionDictionary.Keys.Count; i++)
                {
                    if (oSubscriptionDictionary.TryGetValue((oSubscriptionDictionary.Keys).ElementAt<string>(i), out callback) && ((IChannel)callback).State == CommunicationState.Opened)
                    {
                        // Each send has its own try so one failing channel does not end the
                        // broadcast.
                        try
                        {
                            await callback.ExchangeWSMessage(CreateMessage(oCallbackData.MessageContent, oCallbackData.MesssageType));
                        }
                        catch (Exception exSend)
                        {
                            oLogger.LogErrorMessage("Message while sending data -> " + exSend.GetBaseException().Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Message while sending data -> " + ex.GetBaseException().Message);
            }
        }

        #region Local Functions

        #region CreateMessage
        /// <summary>
        /// CreateMessage - Creates the message to be sent to client
        /// </summary>
        /// <param name="msgText"></param>
        /// <returns></returns>
        private Message CreateMessage(string msgText, string MessageType = "NOTIFICATION")
        {
            // Returns null if building fails, since the exception is swallowed; callers pass that
            // straight to ExchangeWSMessage.
            Message msg = null;
            WSClientResponseDTO oResponseMSG = null;
            try
            {
                oResponseMSG = new WSClientResponseDTO();
                oResponseMSG.MessageContent = msgText;
                oResponseMSG.MesssageType = MessageType;
                // UTF-8 bytes of the JSON text become a raw byte-stream body; if serialisation
                // failed the body is empty.
                msg = ByteStreamMessage.CreateMessage(new ArraySegment<byte>(System.Text.Encoding.UTF8.GetBytes(ParseToJSONMessage(oResponseMSG, typeof(WSClientResponseDTO)))));
                // Marks the frame as WebSocket text rather than binary.
                msg.Properties["WebSocketMessageProperty"] = new WebSocketMessageProperty { MessageType = WebSocketMessageType.Text };

            }
            catch (Exception)
            {
            }
            return msg;
        }
        #endregion

        #region ParseToJSONMessage
        /// <summary>
        /// ParseToMessage - Convert the passed Object to JSON format
        /// </summary>
        /// <param name="oMessage"></param>
        /// <returns></returns>
        internal string ParseToJSONMessage(Object oMessage, Type type)
        {
            // Serialises with DataContractJsonSerializer for the given type, rewinds, and reads
            // the stream back as a string; any failure yields an empty string.
            MemoryStream stream1 = null;
            try
            {

                stream1 = new MemoryStream();
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(type);
                serializer.WriteObject(stream1, oMessage);
                // Without rewinding, the reader would start at the end and return an empty string.
                stream1.Position = 0;
                StreamReader sr = new StreamReader(stream1);
                return sr.ReadToEnd();
            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                stream1 = null;
            }
        }
        #endregion

        #region Subscribe
        /// <summary>
        /// Subscribe - Add user to the Subscription list if not existed
        /// </summary>
        /// <param name="LoginID"></param>
        public void Subscribe(string LoginID)
        {
            // Stores the caller's channel only if the login is absent, keeping an existing entry
            // and sending no reply; OperationContext.Current must be set.
            try
            {
                oLogger.LogInformationMessage("Start of Subscribe method");
                if (oSubscriptionDictionary == null)
                {
                    oSubscriptionDictionary = new ConcurrentDictionary<string, IWS>();
                }
                if (!oSubscriptionDictionary.ContainsKey(LoginID))
                {
                    if (!oSubscriptionDictionary.TryAdd(LoginID, OperationContext.Current.GetCallbackChannel<IWS>()))
                    {
                        oLogger.LogInformationMessage("Error while subscribing call back for Login Id " + LoginID + ".");
                    }
                }
                oLogger.LogInformationMessage("End of Subscribe method");
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region UnSubscribe
        /// <summary>
        /// UnSubscribe - Remove user from the subscription list if existed
        /// </summary>
        /// <param name="LoginID"></param>
        public void UnSubscribe(string LoginID)
        {
            // If the map was never created, the exception from ContainsKey is logged and nothing
            // else happens.
            IWS sValue = null;
            try
            {
                oLogger.LogInformationMessage("Start of UnSubscribe method");
                if (oSubscriptionDictionary.ContainsKey(LoginID))
                {
                    if (!oSubscriptionDictionary.TryRemove(LoginID, out sValue))
                    {
                        oLogger.LogInformationMessage("Error while Unsubscribing call back for Login Id " + LoginID + ".");
                    }
                }
                oLogger.LogInformationMessage("End of UnSubscribe method");
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region InitializeLogger
        /// <summary>
        /// InitializeLogger - Creates a new Logger based on the configuration settings including ing
        /// </summary>
        /// <returns></returns>
        internal static Logger InitializeLogger(string SystemName, string LoginID = "Auto")
        {
            // Static, unlike the instance version in StreamingWSCallback. It reads the LOG
            // section, and if construction fails it rebuilds with level DEBUG and format INTERNAL.
            // In that fallback a non-numeric size falls back to 1024 KB, and size control is on
            // only for exactly "YES" or "Y".
            Logger objLogger = null;
            try
            {

                objLogger = new Logger(LoginID, SystemName, string.Empty, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", string.Empty)), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", string.Empty), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", string.Empty));
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    objLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                return objLogger;
            }
            catch (Exception)
            {
                objLogger = new Logger(LoginID, SystemName, string.Empty, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", string.Empty)), false, "DEBUG", "INTERNAL");
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    objLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return objLogger;
            }
        }
        #endregion


        #endregion

    }
}
