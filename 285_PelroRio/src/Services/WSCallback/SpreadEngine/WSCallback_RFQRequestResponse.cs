/*
 * Keeps a process-wide map from login ID to WCF callback channel and pushes JSON text messages to
 * those clients over WebSocket. Clients register by sending pipe-delimited commands through
 * ExchangeWSMessage, or by calling Subscribe and UnSubscribe; any other command is relayed to
 * every open subscriber. Server-side pushes go through InvokeWSCallback, which targets only the
 * logins listed in the DTO, and ResponseAfterPlacingRFQ, which targets every subscriber. Each
 * outgoing payload is built by CreateMessage and ParseToJSONMessage. The map is created lazily by
 * a subscribe path, so the push methods depend on one having run first.
 */
using PelroRio.DataContracts.WSCallback.SpreadEngine;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading.Tasks;

namespace PelroRio.Services.WSCallback.SpreadEngine
{
    /// <summary> 
    /// WSCallback Service is used to push Trade Request DI or RFQ Request Response(SOD) application.
    /// </summary>    
    public class WSCallback_RFQRequestResponse : IWSCallback
    {
        /// <summary>
        /// Shared by every instance of the service and keyed by login ID, with one channel per
        /// login; a repeated MASTERSUBSCRIBE replaces that channel. Stays null until
        /// ExchangeWSMessage or Subscribe creates it.
        /// </summary>
        internal static ConcurrentDictionary<string, IWS> oSubscriptionDictionaryForDIRequest;
       
        internal WSResponseDTO[] oServiceResponse;
        internal Logger oLogger;

        public WSCallback_RFQRequestResponse()
        {
            // Each service instance builds its own logger from the LOG settings when it is
            // constructed.
            this.oLogger = InitializeLogger("WSCallbackService", "Auto");
           
        }

        /// <summary> 
        /// This WCF contract method should be used by this app to push the response message to every LoginID listed in the callback data. 
        /// </summary>
        public async void InvokeWSCallback(WSResponseDTO oCallbackData)
        {
            IWS clientCallback = null;
            try
            {


                // Logins are handled in array order, and each send is awaited before the next
                // starts. Example: LoginID {"a","b"} with only "b" subscribed logs a skip for "a"
                // and sends once, to "b".
                for (int count = 0; count < oCallbackData.LoginID.Length; count++)
                {
                    oLogger.LogInformationMessage("Start of InvokeWSCallback method : " + oCallbackData.LoginID[count]);
                    if (!oSubscriptionDictionaryForDIRequest.TryGetValue(oCallbackData.LoginID[count], out clientCallback))
                    {
                        oLogger.LogInformationMessage(" User [ " + oCallbackData.LoginID[count] + " ] is not subscribed");
                    }
                    else
                    {
                        // Only channels in the Opened state get the message; closed or faulted
                        // channels are logged and left in the map.
                        if (((IChannel)clientCallback).State == CommunicationState.Opened)
                        {
                            try
                            {
                                // Every listed login gets the same type and content; a failed send
                                // is logged and the loop moves on to the next login.
                                await clientCallback.ExchangeWSMessage(CreateMessage(oCallbackData.MessageContent, oCallbackData.MesssageType));
                            }
                            catch (Exception exSend)
                            {
                                oLogger.LogErrorMessage(exSend.GetBaseException().Message);
                            }
                            
                        }
                        else
                        {
                            oLogger.LogInformationMessage(" Connection state closed for " + oCallbackData.LoginID[count]);

                        }
                    }

                }
                oLogger.LogInformationMessage("End of InvokeWSCallback method.");
            }
            catch (Exception ex)
            {
                // Catches anything that escapes the per-send catch; as an async void method, the
                // error never reaches the caller and is only logged.
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This method is used to exchange messages between server and client. This will be used whenever user opens the WCF 
        /// proxy object, to maintain the channel in open state. New Contract message to check if client call back is closed or faulted
        /// </summary>
        /// <param name="msg"></param>
        public async Task ExchangeWSMessage(Message msg)
        {

            IWS callbackMaster;

            string[] MessageData;
            string sMesssageType = string.Empty;

            try
            {
                oLogger.LogInformationMessage("Start of ExchangeWSMessage method");
                // The caller's channel is read and logged before the empty check, so even a
                // keep-alive message records the channel state.
                callbackMaster = OperationContext.Current.GetCallbackChannel<IWS>();
                oLogger.LogInformationMessage("callback object for LoginID " + callbackMaster.ToString() + ". Connection state: " + ((IChannel)callbackMaster).State.ToString());
                // An empty body is treated as a keep-alive and returns without touching the map.
                if (msg.IsEmpty)
                {
                    return;
                }
                if (oSubscriptionDictionaryForDIRequest == null)
                {
                    oSubscriptionDictionaryForDIRequest = new ConcurrentDictionary<string, IWS>();
                }



                Byte[] body = msg.GetBody<byte[]>();
                String sJSONData = System.Text.UTF8Encoding.UTF8.GetString(body);
                // The raw body bytes are decoded as UTF-8 and split on '|': the first token
                // selects the command, and the second carries the login ID or payload. Example:
                // "MasterSubscribe|u1" gives ["MasterSubscribe","u1"]. Without a '|' there is no
                // second token, so any branch that reads it throws IndexOutOfRangeException, which
                // is caught and logged below.
                MessageData = sJSONData.Split('|');

                if (MessageData != null && MessageData.Length > 0)
                {


                    // Only the command is trimmed and upper-cased for matching; the default branch
                    // still forwards the raw first token as the message type.
                    switch (MessageData[0].Trim().ToUpper())
                    {

                        case "MASTERSUBSCRIBE":
                            oLogger.LogInformationMessage("User added for 5555master....." + MessageData[1]);
                            // A first-time login adds the caller's channel and then replies with a
                            // SUBSCRIBE confirmation, which is sent even when TryAdd reported
                            // failure.
                            if (!(oSubscriptionDictionaryForDIRequest.ContainsKey(MessageData[1])))
                            {
                                if (!oSubscriptionDictionaryForDIRequest.TryAdd(MessageData[1], OperationContext.Current.GetCallbackChannel<IWS>()))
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
                                // for fidessa case if connnection closed we need to remove and ad dit again so in trade response no one will miss the responses 
                                if (!oSubscriptionDictionaryForDIRequest.TryRemove(MessageData[1], out callbackMaster))
                                {

                                    oLogger.LogErrorMessage("Error in Unsubscribe for Closed connenction.");
                                    return;
                                }
                                else
                                {
                                    oLogger.LogDebugMessage("User Unsubscribed for Closed connenction in Order Response.....");
                                    // Re-adding under the same login binds it to the current
                                    // caller's channel, so a client that reconnected on a new
                                    // channel keeps receiving pushes. Between the remove and the
                                    // add, the login is briefly absent from the map.
                                    if (!oSubscriptionDictionaryForDIRequest.TryAdd(MessageData[1], OperationContext.Current.GetCallbackChannel<IWS>()))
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
                            oLogger.LogInformationMessage("Master UnSUBSCRIBE");
                            // A login that is not in the map gets no reply.
                            if (oSubscriptionDictionaryForDIRequest.ContainsKey(MessageData[1]))
                            {
                                if (!oSubscriptionDictionaryForDIRequest.TryRemove(MessageData[1], out callbackMaster))
                                {
                                    await callbackMaster.ExchangeWSMessage(CreateMessage("Error while unsubscribing call back for LoginID " + MessageData[1] + ".", "NOTIFICATION"));
                                }
                                // The confirmation goes to the channel taken out of the map, which
                                // may differ from the caller's channel.
                                await callbackMaster.ExchangeWSMessage(CreateMessage("Unsubscribed for LoginID : " + MessageData[1], "UNSUBSCRIBE"));
                                
                            }
                            break;

                        default:
                            int icnt = 0;

                            // Any other command is relayed in parallel to every subscriber, with
                            // the first token as the type and the second as the content. Example:
                            // "RATE|1.25" pushes type "RATE" and content "1.25" to each open
                            // channel. Exceptions thrown inside the loop arrive as an
                            // AggregateException, and the catch logs its base exception.
                            Parallel.For(icnt, oSubscriptionDictionaryForDIRequest.Keys.Count,
                            index =>
                            {
                                IWS callbackItem;
                                // Each iteration takes a fresh Keys snapshot and picks the login
                                // at its own index.
                                if (oSubscriptionDictionaryForDIRequest.TryGetValue(oSubscriptionDictionaryForDIRequest.Keys.ElementAt(index), out callbackItem))
                                {
                                    if (((IChannel)callbackItem).State == CommunicationState.Opened)
                                    {
                                        // The send task is not awaited, so the loop ends once
                                        // every send has started rather than finished, and send
                                        // failures are not logged here.
                                        callbackItem.ExchangeWSMessage(CreateMessage(MessageData[1], MessageData[0]));
                                    }
                                }
                            }
                            );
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
                // Logs both the innermost exception message and the top-level one; nothing is sent
                // back to the caller.
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                oLogger.LogErrorMessage(ex.Message);
            }
        }
       
        /// <summary> 
        /// This WCF contract method should be used by this app to push Trade Request DI or RFQ Request Response to every subscribed client application through the 
        /// <see cref="IWS">IWS</see> callback routine.
        /// </summary>
        public async void ResponseAfterPlacingRFQ(WSResponseDTO oCallbackData)
        {
            IWS clientCallback = null;
            oLogger.LogInformationMessage("------------------ResponseAfterPlacingRFQ response start---------------");
            // Before any subscription the map is null, and the call returns without sending
            // anything.
            if (oSubscriptionDictionaryForDIRequest == null)
            {
                return;
            }
            oLogger.LogInformationMessage("Number of users present in Dict : " + oSubscriptionDictionaryForDIRequest.Keys.Count.ToString());
            // Writes every subscribed login to the log before any send.
            for (int userIndex = 0; userIndex < oSubscriptionDictionaryForDIRequest.Keys.Count; userIndex++)
            {
                oLogger.LogInformationMessage("User : " + userIndex.ToString() + " " + oSubscriptionDictionaryForDIRequest.Keys.ElementAt(userIndex));
            }
            try
            {
                // Unlike InvokeWSCallback, this ignores the LoginID array in the DTO and sends to
                // every subscribed login. Each pass fetches its key by index from a fresh Keys
                // snapshot, and sends are awaited one at a time.
                for (int count = 0; count < oSubscriptionDictionaryForDIRequest.Keys.Count; count++)
                {
                    string loginID = oSubscriptionDictionaryForDIRequest.Keys.ElementAt(count);
                    oLogger.LogInformationMessage("Start of InvokeWSCallback method : " + loginID);
                    // The lookup can miss if another thread removed the login after its key was
                    // read.
                    if (!oSubscriptionDictionaryForDIRequest.TryGetValue(loginID, out clientCallback))
                    {
                        oLogger.LogInformationMessage("Checking index value for exception INSIDE IF :-> " + count.ToString());
                        oLogger.LogInformationMessage(" User [ " + loginID + " ] is not subscribed");
                    }
                    else if (((IChannel)clientCallback).State != CommunicationState.Opened)
                    {
                        oLogger.LogInformationMessage("Checking index value for exception INSIDE ELSE IF :-> " + count.ToString());
                        oLogger.LogInformationMessage(" Connection state closed for " + loginID);
                    }
                    else
                    {
                        // Logged before the send, so it appears even when the send then throws.
                        oLogger.LogInformationMessage("Successfully sent :-> " + count.ToString());
                        try
                        {
                            await clientCallback.ExchangeWSMessage(CreateMessage(oCallbackData.MessageContent, oCallbackData.MesssageType));
                        }
                        catch (Exception exSend)
                        {
                            oLogger.LogErrorMessage("Message while sending data -> " + exSend.GetBaseException().Message);
                        }
                    }
                }
                oLogger.LogInformationMessage("End of InvokeWSCallback method.");

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Message while sending data -> " + ex.GetBaseException().Message);
            }
        }
        /// <summary> 
        /// Create the <see cref="System.ServiceModel.Channels.Message">Message</see> object to hold the 'Trade Response' message data
        /// This data will be passed to the wcf callback method <see cref="ExchangeWSMessage">ExchangeWSMessage</see>
        /// </summary>
        private System.ServiceModel.Channels.Message CreateMessage(string msgText, string MessageType = "NOTIFICATION")
        {
            System.ServiceModel.Channels.Message oMsgContract = null;

            WSClientResponseDTO objJSONTxn = null;

            try
            {
                objJSONTxn = new WSClientResponseDTO();
                objJSONTxn.MessageContent = msgText;
                objJSONTxn.MesssageType = MessageType;
                // Serializes the DTO to JSON with the data contract serializer, writing
                // MesssageType before MessageContent by their Order. It then encodes the JSON as
                // UTF-8 and wraps the bytes as a raw byte-stream message. Example: type SUBSCRIBE
                // and text "ok" give {"MesssageType":"SUBSCRIBE","MessageContent":"ok"}.
                oMsgContract = ByteStreamMessage.CreateMessage(
                    new ArraySegment<byte>(Encoding.UTF8.GetBytes(ParseToJSONMessage(objJSONTxn,
                    typeof(WSClientResponseDTO)))));
                // Marks the frame as Text, so the WebSocket transport delivers the JSON as a text
                // message rather than a binary one.
                oMsgContract.Properties["WebSocketMessageProperty"] = new WebSocketMessageProperty
                {
                    MessageType = System.Net.WebSockets.WebSocketMessageType.Text
                };
            }
            catch (Exception)
            {
            }
            // Returns null when any step above threw, because the catch swallows the error.
            return oMsgContract;
        }

        /// <summary>
        /// Writes the object into memory with a DataContractJsonSerializer for the given type and
        /// reads it back as a string. Any serialization error yields an empty string, which
        /// CreateMessage then sends as an empty body.
        /// </summary>
        internal string ParseToJSONMessage(object oMessage, Type type)
        {
            MemoryStream stream = null;
            DataContractJsonSerializer jsonserializer = null;
            try
            {
                stream = new MemoryStream();
                jsonserializer = new DataContractJsonSerializer(type);
                jsonserializer.WriteObject(stream, oMessage);
                // Rewinds the stream so the reader starts at the first written byte; without this,
                // ReadToEnd would return an empty string.
                stream.Position = 0;
                StreamReader sr = new StreamReader(stream);
                return sr.ReadToEnd();

            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                stream = null;
            }


        }

        /// <summary> 
        /// This should be used by clients(SOD) to subscribe for 'Trade Response - Trade Acceptance' responses using their registered LoginID. 
        /// </summary>
        public void Subscribe(String LoginID)
        {
            try
            {
                oLogger.LogInformationMessage("Start of Subscribe method");
                if (oSubscriptionDictionaryForDIRequest == null)
                {
                    oSubscriptionDictionaryForDIRequest = new ConcurrentDictionary<string, IWS>();
                }
                // An existing login keeps its old channel. Unlike MASTERSUBSCRIBE, this path never
                // replaces the channel and sends no confirmation.
                if(!(oSubscriptionDictionaryForDIRequest.ContainsKey(LoginID)))
                {
                    // Must run inside a WCF operation, because the channel is taken from
                    // OperationContext.Current.
                    if (!oSubscriptionDictionaryForDIRequest.TryAdd(LoginID, OperationContext.Current.GetCallbackChannel<IWS>()))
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

        /// <summary>
        /// This should be used by clients(SOD) to unsubscribe for 'Trade Response - Trade Acceptance' responses using their registered LoginID. 
        /// </summary>
        public void UnSubscribe(string LoginID)
        {
            IWS oCallback=null;
            try
            {
                oLogger.LogInformationMessage("Start of UnSubscribe method");
                // If no subscribe path has created the map yet, this throws and the catch only
                // logs it.
                if (oSubscriptionDictionaryForDIRequest.ContainsKey(LoginID))
                {
                    if (!oSubscriptionDictionaryForDIRequest.TryRemove(LoginID, out oCallback))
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

        /// <summary>
        /// This method is used to initialze the logger with a new instance of <see cref="Logger"/>.
        /// </summary>
        /// <param name="SystemName">SystemName is the value of the Logger Class file name.</param>
        /// <param name="LoginID">Current loginID is defaulted to Auto. </param>
        /// <returns>A new instance of logger.</returns>
        internal static Logger InitializeLogger(String SystemName, String LoginID = "Auto")
        {
            Logger oLogger = null;
            try
            {
                // The log directory is the folder part of the configured ServiceLogPath; for
                // example, logs\svc.log gives logs. Level and file format come from the same LOG
                // section.
                oLogger = new Logger(LoginID,
                                       SystemName,
                                       "",
                                       Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                       false,
                                       PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                       PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                // Size control is switched on only by the exact values YES or Y; yes, NO or a
                // missing key leave it off.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES"
                                      || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    // Convert.ToInt32 throws on a non-numeric size, which sends construction into
                    // the catch path and rebuilds the logger.
                    oLogger.SetLogSizeControlParams(true,
                        Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                return oLogger;
            }
            catch (Exception)
            {
                // Fallback logger used when reading or applying the configured settings fails;
                // here the level and format are fixed instead of read.
                oLogger = new Logger(LoginID,
                                    SystemName,
                                    "",
                                    Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                    false,
                                    "DEBUG",
                                    "INTERNAL");
               
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES"
                                     || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    // A bad size value falls back to 1024 KB instead of throwing; for example,
                    // "abc" gives 1024 and "2048" gives 2048.
                    oLogger.SetLogSizeControlParams(true,
                        int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return oLogger;
            }
        }

    }
}
