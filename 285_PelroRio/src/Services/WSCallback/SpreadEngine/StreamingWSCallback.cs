/*
 * Keeps a process-wide map from login ID to the WCF duplex callback channel of a WebSocket client,
 * and a second map from login ID to a saved request/response string pair, and pushes JSON text
 * frames over those channels. Clients register or drop themselves by sending pipe-delimited text
 * commands that arrive in ExchangeWSMessage. Server code then calls InvokeWSCallback to push to
 * named logins, or ResponseAfterPlacingRFQ to broadcast to every open channel. Both maps are
 * static, so every instance shares them, and they are created lazily when the first non-empty
 * command arrives; Subscribe creates only the channel map. Every outgoing message goes through
 * CreateMessage, which wraps ParseToJSONMessage output as a WebSocket text frame.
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
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

namespace PelroRio.Services.WSCallback.SpreadEngine
{
    /// <summary>
    /// Each instance builds its own logger, but all subscription state lives in static fields that
    /// every instance shares.
    /// </summary>
    public class StreamingWSCallback : IWSCallback
    {
        /// <summary>
        /// Login ID to callback channel; a repeat MASTERSUBSCRIBE for the same login replaces the
        /// stored channel with the caller's.
        /// </summary>
        internal static ConcurrentDictionary<string, IWS> oSubscriptionDictionarySR;
        /// <summary>
        /// Login ID to (request, response) pair stored by setSubscriptionRequestInDictionary; the
        /// pair is dropped when the login unsubscribes, re-subscribes, or is found missing or
        /// closed during InvokeWSCallback.
        /// </summary>
        internal static ConcurrentDictionary<string, Tuple<string, string>> oSubscriptionRequestDictionarySR;
        internal WSResponseDTO[] oServiceResponse;
        internal Logger oLoggerSR;
        /// <summary>
        /// One-slot gate shared by all instances, so pushes made through InvokeWSCallback go out
        /// one at a time; ResponseAfterPlacingRFQ does not take it.
        /// </summary>
        internal static SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);
        public StreamingWSCallback()
        {
            oLoggerSR = InitializeLogger("WSCallbackServiceSR");
        }

        /// <summary>
        /// Handles an inbound client frame. The body is read as bytes, decoded as UTF-8 and split
        /// on '|'; the first field, trimmed and upper-cased, picks the command and the second is
        /// the login ID, so " masterSubscribe|u1" runs MASTERSUBSCRIBE for "u1". Unknown commands
        /// do nothing. Any exception, including an IndexOutOfRangeException when a body has no '|',
        /// is logged and swallowed.
        /// </summary>
        public async Task ExchangeWSMessage(Message msg)
        {
            IWS callbackMaster;
            try
            {
                oLoggerSR.LogInformationMessage("Start of ExchangeWSMessage method");
                // Captured before anything else; the MASTERUNSUBSCRIBEM branch replies on this
                // channel.
                callbackMaster = OperationContext.Current.GetCallbackChannel<IWS>();
                oLoggerSR.LogInformationMessage("callback object for LoginID " + callbackMaster.ToString() + ". Connection state: "+ ((IChannel)callbackMaster).State.ToString());

                // An empty message returns before the maps are created.
                if (msg.IsEmpty)
                {
                    return;
                }
                if (oSubscriptionDictionarySR == null)
                {
                    oLoggerSR.LogInformationMessage("oSubscriptionDictionarySR object null initialising");
                    oSubscriptionDictionarySR = new ConcurrentDictionary<string, IWS>();
                    oLoggerSR.LogInformationMessage("oSubscriptionDictionarySR object initialised");
                }
                // The request map is created only here, so setSubscriptionRequestInDictionary
                // needs at least one non-empty command to have arrived first.
                if (oSubscriptionRequestDictionarySR == null)
                {
                    oLoggerSR.LogInformationMessage("oSubscriptionRequestDictionarySR object is null initialising...");
                    oSubscriptionRequestDictionarySR = new ConcurrentDictionary<string, Tuple<string, string>>();
                    oLoggerSR.LogInformationMessage("oSubscriptionRequestDictionarySR  object initialised.");
                }
                Tuple<string, string> value;
                byte[] bodyBytes = msg.GetBody<byte[]>();
                string body = System.Text.Encoding.UTF8.GetString(bodyBytes);
                String[] MessageData = body.Split('|');
                if (MessageData != null && MessageData.Length > 0)
                {
                    switch (MessageData[0].Trim().ToUpper())
                    {
                        case "MASTERSUBSCRIBE":
                            {
                                oLoggerSR.LogInformationMessage("User added for master....." + MessageData[1]);
                                // New login: the caller's channel is stored and a SUBSCRIBE reply
                                // is sent whether or not TryAdd succeeded.
                                if (!oSubscriptionDictionarySR.ContainsKey(MessageData[1]))
                                {
                                    if (!oSubscriptionDictionarySR.TryAdd(MessageData[1], OperationContext.Current.GetCallbackChannel<IWS>()))
                                    {
                                        oLoggerSR.LogInformationMessage("Error while subscribing call back for LoginId " + MessageData[1]);
                                    }
                                    else
                                    {
                                        oLoggerSR.LogInformationMessage("Subscribed call back for LoginId " + MessageData[1]);
                                    }
                                    await OperationContext.Current.GetCallbackChannel<IWS>().ExchangeWSMessage(CreateMessage("Subscribed for LoginID : " + MessageData[1], "SUBSCRIBE"));
                                }
                                else
                                {
                                    // Known login: the old channel and its saved request are
                                    // removed, then the caller's channel is added, so the most
                                    // recent connection wins. If either step fails the method
                                    // returns without replying.
                                    if (!oSubscriptionDictionarySR.TryRemove(MessageData[1], out callbackMaster))
                                    {
                                        oLoggerSR.LogErrorMessage("Error in Unsubscribe for Closed connenction.");
                                        return;
                                    }

                                    // The saved request goes with the old channel, so the new
                                    // connection starts without one.
                                    oSubscriptionRequestDictionarySR.TryRemove(MessageData[1], out value);

                                    oLoggerSR.LogDebugMessage("User Unsubscribed for Closed connenction in Order Response.....");
                                    if (!oSubscriptionDictionarySR.TryAdd(MessageData[1], OperationContext.Current.GetCallbackChannel<IWS>()))
                                    {
                                        oLoggerSR.LogErrorMessage("Error while subscribing call back for Login Id " + MessageData[1] + ".");
                                        return;
                                    }
                                    oLoggerSR.LogDebugMessage("User subscribed.");
                                    oLoggerSR.LogInformationMessage("Subscribed|Subscribed for master LoginID : " + MessageData[1]);
                                    await OperationContext.Current.GetCallbackChannel<IWS>().ExchangeWSMessage(CreateMessage("Subscribed for LoginID : " + MessageData[1], "SUBSCRIBE"));
                                }
                            }
                            break;

                        case "MASTERUNSUBSCRIBE":
                            {
                                oLoggerSR.LogInformationMessage("Master UnSUBSCRIBE");
                                // An unknown login is ignored with no reply.
                                if (oSubscriptionDictionarySR.ContainsKey(MessageData[1]))
                                {
                                    if (!oSubscriptionDictionarySR.TryRemove(MessageData[1], out callbackMaster))
                                    {
                                        await callbackMaster.ExchangeWSMessage(CreateMessage("Error while unsubscribing call back for LoginID " + MessageData[1] + ".", "NOTIFICATION"));
                                    }
                                    oSubscriptionRequestDictionarySR.TryRemove(MessageData[1], out value);
                                    oLoggerSR.LogDebugMessage("User Unsubscribed for Closed connenction in Order Response....." + MessageData[1]);
                                    // The reply goes to the channel that was stored for the login,
                                    // which may differ from the caller's.
                                    await callbackMaster.ExchangeWSMessage(CreateMessage("Unsubscribed for LoginID : " + MessageData[1], "UNSUBSCRIBE"));
                                }
                            }
                            break;

                        case "MASTERUNSUBSCRIBEM"://Master Unsubscribe with remove subscription request but keep connection.
                            oLoggerSR.LogInformationMessage("Master MasterUNsubscribeM remove only reqeust but keep connection.");
                            // The channel entry stays; only the saved request is removed, and the
                            // reply goes to the calling channel with the default NOTIFICATION
                            // type.
                            if (oSubscriptionDictionarySR.ContainsKey(MessageData[1]))
                            {
                                oSubscriptionRequestDictionarySR.TryRemove(MessageData[1], out value);
                                oLoggerSR.LogDebugMessage("Subscription reqest for LoginID : " + MessageData[1] + ", removed successfully, connection still open.");

                                await callbackMaster.ExchangeWSMessage(CreateMessage("Subscription reqest for LoginID : " + MessageData[1] + ", removed successfully, connection still open."));
                            }
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    return;
                }
                oLoggerSR.LogInformationMessage("End of ExchangeWSMessage method");
            }
            catch (Exception ex)
            {
                // Both the innermost and the outer exception messages are logged.
                oLoggerSR.LogErrorMessage(ex.GetBaseException().Message);
                oLoggerSR.LogErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// async void, so callers cannot await it or see failures; each entry in LoginID is handled
        /// in its own try, so one failing login does not stop the rest. A '#' and anything after it
        /// are stripped before lookup: "u1#7" looks up "u1". A missing login loses its saved
        /// request; a login whose channel is not Opened loses both entries, so later pushes skip it
        /// straight away.
        /// </summary>
        public async void InvokeWSCallback(WSResponseDTO oCallbackData)
        {
            IWS callback = null;
            Tuple<string, string> value;
            string inputLoginID = string.Empty;
            try
            {
                for (int ic = 0; ic < oCallbackData.LoginID.Length; ic++)
                {
                    try
                    {
                    // No '#' means the whole entry is the login ID.
                    if (oCallbackData.LoginID[ic].IndexOf('#') < 0)
                    {
                        inputLoginID = oCallbackData.LoginID[ic].ToString();
                    }
                    else
                    {
                        inputLoginID = oCallbackData.LoginID[ic].Substring(0, oCallbackData.LoginID[ic].IndexOf('#'));
                    }
                    oLoggerSR.LogInformationMessage("Start of InvokeWSCallback method : " + inputLoginID);
                    // If no command has arrived yet the map is null; the NullReferenceException is
                    // caught per login and the loop moves on.
                    if (!oSubscriptionDictionarySR.TryGetValue(inputLoginID, out callback))
                    {
                        oLoggerSR.LogInformationMessage(" User [ " + inputLoginID + " ] is not subscribed");
                        oSubscriptionRequestDictionarySR.TryRemove(inputLoginID, out value);
                        oLoggerSR.LogInformationMessage(" User [ " + inputLoginID + " ] is not subscribed, removed from request oSubscriptionRequestDictionary");
                    }
                    else if (((IChannel)callback).State != CommunicationState.Opened)
                    {
                        // A channel in any state other than Opened (closing, closed, faulted)
                        // counts as gone.
                        oLoggerSR.LogInformationMessage(" Connection state closed for " + inputLoginID);
                        oSubscriptionRequestDictionarySR.TryRemove(inputLoginID, out value);
                        oLoggerSR.LogInformationMessage(" User [ " + inputLoginID + " ] is subscribed, but connection closed, removed from request oSubscriptionRequestDictionary");
                        oSubscriptionDictionarySR.TryRemove(inputLoginID, out callback);
                        oLoggerSR.LogInformationMessage(" User [ " + inputLoginID + " ] is subscribed, but connection closed, removed from request oSubscriptionDictionary");
                    }
                    else
                    {
                        // Taken before the try, so Release runs only after the slot was actually
                        // acquired.
                        await semaphoreSlim.WaitAsync();
                        try
                        {                       
                            await callback.ExchangeWSMessage(CreateMessage(oCallbackData.MessageContent, oCallbackData.MesssageType));
                            // Logs the original entry, suffix included.
                            oLoggerSR.LogInformationMessage(" User [" + oCallbackData.LoginID[ic] + "] is subscribed, new message successfully exchanged");
                        }
                        finally
                        {
                            semaphoreSlim.Release();
                        }
                    }
                    oLoggerSR.LogInformationMessage("End of InvokeWSCallback method.");
                    }
                    catch (Exception exLogin)
                    {
                        oLoggerSR.LogErrorMessage(exLogin.GetBaseException().Message);
                    }
                }
            }
            catch (Exception ex)
            {
                oLoggerSR.LogErrorMessage(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Broadcasts one message to every login whose channel is Opened. Closed channels are
        /// skipped but, unlike in InvokeWSCallback, not removed, and the shared semaphore is not
        /// used. Returns at once if no subscription has ever been made.
        /// </summary>
        public async void ResponseAfterPlacingRFQ(WSResponseDTO oCallbackData)
        {
            IWS callback = null; 
                oLoggerSR.LogInformationMessage("------------------ResponseAfterPlacingRFQ response start---------------");
                if (oSubscriptionDictionarySR == null) { return; }

                // The current keys are logged with their index for tracing before sending.
                var subscribedKeys = oSubscriptionDictionarySR.Keys;
                oLoggerSR.LogInformationMessage("Number of users present in Dict : " + subscribedKeys.Count.ToString());
                for (int x = 0; x < subscribedKeys.Count; x++)
                {
                    oLoggerSR.LogInformationMessage("User : " + x.ToString() + " " + subscribedKeys.ElementAt<string>(x));
                }
                try
                {
                       // Keys is read afresh on each pass and element i is taken from that
                       // snapshot.
                       for (int i = 0; i < oSubscriptionDictionarySR.Keys.Count; i++)
                       {
                        oLoggerSR.LogInformationMessage("Start of InvokeWSCallback method : " + (oSubscriptionDictionarySR.Keys).ElementAt<string>(i));
                            // The lookup can fail if the key was removed after Keys was read.
                            if (!oSubscriptionDictionarySR.TryGetValue((oSubscriptionDictionarySR.Keys).ElementAt<string>(i), out callback))
                        {
                            oLoggerSR.LogInformationMessage("Checking index value for exception INSIDE IF :-> " + i.ToString());
                            oLoggerSR.LogInformationMessage(" User [ " + (oSubscriptionDictionarySR.Keys).ElementAt<string>(i) + " ] is not subscribed");
                            continue;
                        }
                        if (((IChannel)callback).State != CommunicationState.Opened)
                        {
                            oLoggerSR.LogInformationMessage("Checking index value for exception INSIDE ELSE IF :-> " + i.ToString());
                            oLoggerSR.LogInformationMessage(" Connection state closed for " + (oSubscriptionDictionarySR.Keys).ElementAt<string>(i));
                            continue;
                        }
                        oLoggerSR.LogInformationMessage("Successfully sent :-> " + i.ToString());
                        // Each send has its own try so one failing channel does not end the
                        // broadcast.
                        try
                        {
                            await callback.ExchangeWSMessage(CreateMessage(oCallbackData.MessageContent, oCallbackData.MesssageType));
                        }
                        catch (Exception exSend)
                        {
                            oLoggerSR.LogErrorMessage("Message while sending data -> " + exSend.GetBaseException().Message);
                        }
                       } 
                       oLoggerSR.LogInformationMessage("End of InvokeWSCallback method.");
                    }
                catch (Exception ex)
                {
                    oLoggerSR.LogErrorMessage("Message while sending data -> " +ex.GetBaseException().Message);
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
            // On any failure the exception is swallowed and null is returned, which callers pass
            // straight to ExchangeWSMessage.
            Message msg = null;
            WSClientResponseDTO oResponseMSG = null;
            try
            {
                oResponseMSG = new WSClientResponseDTO();
                oResponseMSG.MessageContent = msgText;
                oResponseMSG.MesssageType = MessageType;
                // The JSON text is UTF-8 encoded into a raw byte-stream body; if serialisation
                // failed the string is empty and so is the body.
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
            // Serialises with DataContractJsonSerializer for the given type and reads the stream
            // back as a string; any failure yields an empty string.
            MemoryStream stream1 = null;
            try
            {

                stream1 = new MemoryStream();
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(type);
                serializer.WriteObject(stream1, oMessage);
                // Rewinding is needed; reading from the end of the stream would give an empty
                // string.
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
            // Stores the caller's channel only if the login is absent; unlike MASTERSUBSCRIBE an
            // existing entry is kept and no reply is sent. Only the channel map is created here,
            // and OperationContext.Current must be set.
            try
            {
                oLoggerSR.LogInformationMessage("Start of Subscribe method");
                if (oSubscriptionDictionarySR == null)
                {
                    oSubscriptionDictionarySR = new ConcurrentDictionary<string, IWS>();
                }
                if (!oSubscriptionDictionarySR.ContainsKey(LoginID))
                {
                    if (!oSubscriptionDictionarySR.TryAdd(LoginID, OperationContext.Current.GetCallbackChannel<IWS>()))
                    {
                        oLoggerSR.LogInformationMessage("Error while subscribing call back for Login Id " + LoginID + ".");
                    }
                }
                oLoggerSR.LogInformationMessage("End of Subscribe method");
            }
            catch (Exception ex)
            {
                oLoggerSR.LogErrorMessage(ex.GetBaseException().Message);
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
            IWS sValue = null;
            // Removes the channel but leaves any saved request. If no subscription has ever been
            // made the map is null and the exception is logged.
            try
            {
                oLoggerSR.LogInformationMessage("Start of UnSubscribe method");
                if (oSubscriptionDictionarySR.ContainsKey(LoginID))
                {
                    if (!oSubscriptionDictionarySR.TryRemove(LoginID, out sValue))
                    {
                        oLoggerSR.LogInformationMessage("Error while Unsubscribing call back for Login Id " + LoginID + ".");
                    }
                }
                oLoggerSR.LogInformationMessage("End of UnSubscribe method");
            }
            catch (Exception ex)
            {
                oLoggerSR.LogErrorMessage(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region InitializeLogger
        /// <summary>
        /// InitializeLogger - Creates a new Logger based on the configuration settings including ing
        /// </summary>
        /// <returns></returns>
        internal Logger InitializeLogger(string SystemName, string LoginID = "Auto")
        {
            // Builds the logger from the LOG section of the ini file. If that fails (for example a
            // non-numeric size under Convert.ToInt32), it is rebuilt with level DEBUG and format
            // INTERNAL. Size control is on only for exactly "YES" or "Y". An exception in the
            // fallback reaches the constructor.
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
                    // A non-numeric setting such as "abc" falls back to 1024 KB instead of
                    // throwing.
                    objLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return objLogger;
            }
        }
        #endregion

        #region setSubscriptionRequestInDictionary back up
        /// <summary>
        ///Save request and response for the login in the subscription request dictionary.
        /// </summary>
        public static void setSubscriptionRequestInDictionary(string login, string requset, string responce)
        {
            // Replaces any pair for the login by removing and then adding. Every failure reaches
            // the caller, including a NullReferenceException if the request map has not been
            // created yet, or a failed TryAdd if another thread adds the same login between the
            // two steps.
            try
            {
                Tuple<string, string> tuple;
                Tuple<string, string> fileAdded = Tuple.Create(requset, responce);
                if (oSubscriptionRequestDictionarySR.ContainsKey(login) && !oSubscriptionRequestDictionarySR.TryRemove(login, out tuple))
                {
                    throw new Exception("Error while removing the Tuple value for login id:[" + login + "]");
                }
                if (!oSubscriptionRequestDictionarySR.TryAdd(login, fileAdded))
                {
                    throw new Exception("Error while adding the Tuple value for login id:[" + login + "]");
                }
            }
            catch (Exception)
            { throw; }
        }
        #endregion

        #region StreamingWSCallbackData back up
        /// <summary>
        ///To fetch the saved subscription requests in dictionary form 
        /// </summary>
        public static ConcurrentDictionary<string, Tuple<string, string>> getSubscriptionReqestFromtDictionary()
        {
            try
            {
                // Hands out the live shared map itself, which is null until the first non-empty
                // command arrives.
                return oSubscriptionRequestDictionarySR;
            }
            catch (Exception)
            { throw; }
        }
        #endregion

        #endregion

    }
}
