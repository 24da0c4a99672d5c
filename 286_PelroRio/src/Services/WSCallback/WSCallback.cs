/*
 * Keeps a registry of WCF WebSocket callback channels keyed by login ID and pushes JSON text
 * messages to them. Clients register through the raw message operation with
 * "MASTERSUBSCRIBE|login" and leave with "MASTERUNSUBSCRIBE|login", or use the Subscribe and
 * UnSubscribe operations. The registries are static ConcurrentDictionary fields, so every service
 * instance shares the same entries. Push methods look up channels, skip those not Opened, and
 * build each payload through CreateMessage, which serializes a WSClientResponseDTO to JSON in a
 * text frame. The RatesViewer class repeats this with its own maps plus a per-login request store.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.WebSockets;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading.Tasks;
using PelroRio.DataContracts.WSCallback;

using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.DB_Provider;
using PelroRio.SVCLib.Core.Util;
using System.Linq;

namespace PelroRio.Services.WSCallback
{
    public class WSCallback : IWSCallback
    {
        /// <summary>
        /// Static, so every WSCallback instance shares one login-to-channel map. It stays null
        /// until ExchangeWSMessage or Subscribe first creates it. Methods that use it without that
        /// check then throw inside their try blocks and only log the error.
        /// </summary>
        internal static ConcurrentDictionary<string, IWS> oSubscriptionDictionary;
        internal WSResponseDTO[] oServiceResponse;
        internal Logger oLogger;

        /// <summary>
        /// Each instance builds its own Logger under the system name WSCallbackService.
        /// InitializeLogger describes the fallback used when the configured LOG settings fail.
        /// </summary>
        public WSCallback()
        {
            oLogger = InitializeLogger("WSCallbackService");
        }

        /// <summary>
        /// Handles every raw inbound WebSocket message, because the contract routes all actions
        /// here. The UTF-8 body is split on '|'. Field 0 is the command, trimmed and upper-cased
        /// before the comparison, and field 1 is the login ID. For example, " mastersubscribe |u1"
        /// registers login "u1". Any other command only logs, and exceptions are logged, not
        /// rethrown.
        /// </summary>
        public async Task ExchangeWSMessage(Message msg)
        {
            string _strJSONData = string.Empty;
            try
            {
                oLogger.LogInformationMessage("Start of ExchangeWSMessage method");
                // The caller's own channel is taken first, so its state is logged even for
                // messages that are then ignored.
                IWS callbackMaster = OperationContext.Current.GetCallbackChannel<IWS>();

                oLogger.LogInformationMessage("callback object for LoginID " + callbackMaster.ToString() + ". Connection state: " + ((ICommunicationObject)callbackMaster).State.ToString());
                // A message without a body is ignored before the registry is touched.
                if (msg.IsEmpty)
                {
                    return;
                }
                // Created on first use here or in Subscribe.
                if (oSubscriptionDictionary == null)
                {
                    oSubscriptionDictionary = new ConcurrentDictionary<string, IWS>();
                }

                // A WCF Message body can be read only once, so it is read a single time here as
                // raw bytes and decoded from there.
                byte[] body = msg.GetBody<byte[]>();
                string _strMSG = Encoding.UTF8.GetString(body);
                string[] MessageData = _strMSG.Split('|');

                // Example: "MASTERSUBSCRIBE|u1" splits into ["MASTERSUBSCRIBE", "u1"], so
                // MessageData[1] is "u1".
                if (MessageData != null && MessageData.Length > 0 && MessageData[0].Trim().ToUpper() == "MASTERSUBSCRIBE")
                {
                    oLogger.LogInformationMessage("User added for 5555master....." + MessageData[1]);
                    // A login that is already present is re-registered. Its old channel is removed
                    // and the caller's channel is stored, so a reconnecting client replaces the
                    // stale channel instead of being refused by TryAdd.
                    if (oSubscriptionDictionary.ContainsKey(Convert.ToString(MessageData[1])))
                    {
                        // TryRemove overwrites callbackMaster with the removed, older channel. If
                        // another thread removed the entry first, the method returns without
                        // registering the caller.
                        if (!oSubscriptionDictionary.TryRemove(Convert.ToString(MessageData[1]), out callbackMaster))
                        {
                            oLogger.LogErrorMessage("Error in Unsubscribe for Closed connenction.");
                            return;
                        }

                        oLogger.LogDebugMessage("User Unsubscribed for Closed connenction in Order Response.....");
                        // The caller's channel is fetched again here because callbackMaster now
                        // holds the old channel, not the caller's.
                        if (!oSubscriptionDictionary.TryAdd(Convert.ToString(MessageData[1]), OperationContext.Current.GetCallbackChannel<IWS>()))
                        {
                            oLogger.LogErrorMessage("Error while subscribing call back for Login Id " + MessageData[1] + ".");
                            return;
                        }

                        oLogger.LogDebugMessage("User subscribed.");



                        oLogger.LogInformationMessage("Subscribed|Subscribed for master LoginID : " + MessageData[1]);
                        // The confirmation goes back on the caller's channel, e.g.
                        // {"MesssageType":"SUBSCRIBE","MessageContent":"Subscribed for LoginID :
                        // u1"}.
                        await OperationContext.Current.GetCallbackChannel<IWS>().ExchangeWSMessage(CreateMessage("Subscribed for LoginID : " + MessageData[1] + "", "SUBSCRIBE"));
                    }
                    else
                    {
                        // TryAdd can still fail if another request added the same login after the
                        // ContainsKey check. That case is only logged, and the confirmation below
                        // is sent either way.
                        if (!oSubscriptionDictionary.TryAdd(Convert.ToString(MessageData[1]), OperationContext.Current.GetCallbackChannel<IWS>()))
                        {
                            oLogger.LogInformationMessage("Error while subscribing call back for LoginId " + MessageData[1] + "");
                        }
                        else
                        {
                            oLogger.LogInformationMessage("Subscribed call back for LoginId " + MessageData[1] + "");
                        }

                        await OperationContext.Current.GetCallbackChannel<IWS>().ExchangeWSMessage(CreateMessage("Subscribed for LoginID : " + MessageData[1] + "", "SUBSCRIBE"));
                    }
                }

                else if (MessageData != null && MessageData.Length > 0 && MessageData[0].Trim().ToUpper() == "MASTERUNSUBSCRIBE")
                {

                    oLogger.LogInformationMessage("Master UnSUBSCRIBE");
                    // Only a registered login is acted on; an unknown login gets no reply at all.
                    if (oSubscriptionDictionary.ContainsKey(MessageData[1]) == true)
                    {
                        // On success TryRemove sets callbackMaster to the channel stored for that
                        // login, which may belong to a different connection than the caller.
                        if (!oSubscriptionDictionary.TryRemove(Convert.ToString(MessageData[1]), out callbackMaster))
                        {
                            await callbackMaster.ExchangeWSMessage(CreateMessage("Error while unsubscribing call back for LoginID " + MessageData[1] + ".", "NOTIFICATION"));
                        }
                        // The UNSUBSCRIBE confirmation goes to the removed, stored channel rather
                        // than to the current caller.
                        await callbackMaster.ExchangeWSMessage(CreateMessage("Unsubscribed for LoginID : " + MessageData[1] + "", "UNSUBSCRIBE"));
                    }
                }
                else if (MessageData == null || MessageData.Length == 0)
                {
                    return;
                }
                oLogger.LogInformationMessage("End of ExchangeWSMessage method");
            }
            catch (Exception e)
            {
                // Both the innermost message and the outer message are logged. Nothing is
                // rethrown, so the one-way caller sees no fault.
                oLogger.LogErrorMessage(e.GetBaseException().Message);
                oLogger.LogErrorMessage(e.Message);
            }
        }

        /// <summary>
        /// Sends one payload to each login listed in oCallbackData.LoginID, one after another.
        /// Being async void, the method gives the caller no task to wait on or catch from, so every
        /// await sits inside a try block here. Example: for LoginID ["a","b","c"], with "a" open,
        /// "b" unregistered and "c" closed, exactly one message is sent, to "a".
        /// </summary>
        public async void InvokeWSCallback(WSResponseDTO oCallbackData)
        {
            oLogger.LogInformationMessage("-Inside InvokeWSCallback-");
            IWS oCallbackService = null;
            try
            {
                // A null LoginID array throws here and lands in the outer catch, so nothing is
                // sent.
                for (int i = 0; i < oCallbackData.LoginID.Length; i++)
                {
                    oLogger.LogInformationMessage("Start of InvokeWSCallback method : " + oCallbackData.LoginID[i]);
                    if (!oSubscriptionDictionary.TryGetValue(oCallbackData.LoginID[i], out oCallbackService))
                    {
                        oLogger.LogInformationMessage(" User [ " + oCallbackData.LoginID[i] + " ] is not subscribed");
                        continue;
                    }
                    // Any state other than Opened (Created, Opening, Closing, Closed or Faulted)
                    // is skipped. The entry stays in the dictionary, unlike in the RatesViewer
                    // push, which removes it.
                    if (((ICommunicationObject)oCallbackService).State != CommunicationState.Opened)
                    {
                        oLogger.LogInformationMessage(" Connection state closed for " + oCallbackData.LoginID[i] + "");
                        continue;
                    }

                    // Each send has its own try block, so one failing client does not stop
                    // delivery to the rest of the list.
                    try
                    {
                        await oCallbackService.ExchangeWSMessage(CreateMessage(oCallbackData.MessageContent, oCallbackData.MesssageType));
                    }
                    catch (Exception exSend)
                    {
                        oLogger.LogErrorMessage(exSend.GetBaseException().Message);
                    }
                }                

                oLogger.LogInformationMessage("End of InvokeWSCallback method.");
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Broadcasts one payload to every registered login and ignores oCallbackData.LoginID. Only
        /// MessageContent and MesssageType go into the JSON that each open channel receives.
        /// </summary>
        public async void RespondClientWithLatestRFQ(WSResponseDTO oCallbackData) 
        {
            try
            {
                oLogger.LogInformationMessage("-----------------------------------Inside RespondClientWithLatestRFQ----------------------------");
                IWS oCallbackService = null;
                oLogger.LogInformationMessage("Logged in user count : "+ oSubscriptionDictionary.Count.ToString());
                if (oSubscriptionDictionary == null) return;
                oLogger.LogInformationMessage("Number of users present in Dict : "+oSubscriptionDictionary.Keys.Count.ToString());
                // The keys are copied to an array so the loops work on a fixed snapshot. An entry
                // removed meanwhile is found missing by TryGetValue and skipped. An entry added
                // meanwhile is not sent this round.
                string[] arrKeys = oSubscriptionDictionary.Keys.ToArray();
                for(int i =0; i<arrKeys.Length;i++)
                {
                    oLogger.LogInformationMessage("User : "+i.ToString()+" "+arrKeys[i]);
                }
                try
                {
                    for (int i = 0; i < arrKeys.Length; i++)
                    {

                        oLogger.LogInformationMessage("Start of InvokeWSCallback method : " + arrKeys[i]);
                        if (!oSubscriptionDictionary.TryGetValue(arrKeys[i], out oCallbackService))
                        {
                            oLogger.LogInformationMessage("Checking index value for exception INSIDE IF :-> " + i.ToString());
                            oLogger.LogInformationMessage(" User [ " + arrKeys[i] + " ] is not subscribed");
                            continue;
                        }
                        // Uses the same Opened check as InvokeWSCallback; channels that are not
                        // open stay registered.
                        if (((ICommunicationObject)oCallbackService).State != CommunicationState.Opened)
                        {
                            oLogger.LogInformationMessage("Checking index value for exception INSIDE ELSE IF :-> "+i.ToString());
                            oLogger.LogInformationMessage(" Connection state closed for " + arrKeys[i] +"");
                            continue;
                        }
                        else
                        {
                            oLogger.LogInformationMessage("Successfully sent :-> " + i.ToString());
                            // A per-client try block, so one failing send does not end the
                            // broadcast.
                            try
                            {
                                await oCallbackService.ExchangeWSMessage(CreateMessage(oCallbackData.MessageContent, oCallbackData.MesssageType));
                            }
                            catch (Exception exSend)
                            {
                                oLogger.LogErrorMessage("Message while sending data -> " + exSend.GetBaseException().Message);
                            }
                        }
                    }
                    oLogger.LogInformationMessage("End of InvokeWSCallback method.");

                }
                catch(Exception e)
                {
                    oLogger.LogErrorMessage("Message while sending data -> "+e.GetBaseException().Message);
                }

            }
            catch(Exception e)
            {
                oLogger.LogErrorMessage(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Builds a WSClientResponseDTO with the given content and type (NOTIFICATION by default),
        /// serializes it to JSON and wraps the UTF-8 bytes in a byte-stream message. Any exception
        /// is swallowed and the method returns null.
        /// </summary>
        Message CreateMessage(string msgText, string MessageType = "NOTIFICATION")
        {
            Message msg = null;
            WSClientResponseDTO wSClientResponse = null;
                    
            try
            {
                wSClientResponse = new WSClientResponseDTO();
                wSClientResponse.MessageContent = msgText;
                wSClientResponse.MesssageType = MessageType;

                // Example: CreateMessage("hi") carries the bytes of
                // {"MesssageType":"NOTIFICATION","MessageContent":"hi"}; the member order follows
                // the DataMember Order values. If ParseToJSONMessage fails, the body has zero
                // bytes.
                msg = ByteStreamMessage.CreateMessage(new ArraySegment<byte>(Encoding.UTF8.GetBytes(ParseToJSONMessage(wSClientResponse, typeof(WSClientResponseDTO)))));
                
                // The WebSocket transport reads this property to choose the frame type, so clients
                // receive a text frame rather than a binary one.
                msg.Properties["WebSocketMessageProperty"] = new WebSocketMessageProperty { MessageType = WebSocketMessageType.Text };
            }
            catch (Exception)
            {
            }
            return msg;
        }

        /// <summary>
        /// Serializes any data contract object to a JSON string with DataContractJsonSerializer. On
        /// any failure it returns the empty string instead of throwing.
        /// </summary>
        internal string ParseToJSONMessage(object oMessage, Type type)
        {
            MemoryStream memoryStream;
            try
            {
                memoryStream = new MemoryStream();
                new DataContractJsonSerializer(type).WriteObject(memoryStream, oMessage);
                // Writing leaves the stream position at the end, so it is reset to 0; otherwise
                // the reader would return nothing.
                memoryStream.Position = 0L;
                return new StreamReader(memoryStream).ReadToEnd();
            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                memoryStream = null;
            }
        }

        /// <summary>
        /// Registers the current caller's channel for LoginID only if the login is absent. Unlike
        /// MASTERSUBSCRIBE, an existing entry is kept, so a reconnecting client that calls this
        /// keeps the old channel.
        /// </summary>
        public void Subscribe(string LoginID)
        {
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
            catch (Exception e)
            {
                oLogger.LogErrorMessage(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Removes LoginID from the registry, whichever connection makes the call. An unknown login
        /// is a no-op, and a null registry throws, which is logged.
        /// </summary>
        public void UnSubscribe(string LoginID)
        {
            IWS callbackMaster = null;
            try
            {
                oLogger.LogInformationMessage("Start of UnSubscribe method");
                if (oSubscriptionDictionary.ContainsKey(LoginID))
                {
                    if (!oSubscriptionDictionary.TryRemove(LoginID, out callbackMaster))
                    {
                        oLogger.LogInformationMessage("Error while Unsubscribing call back for Login Id " + LoginID + ".");
                    }
                }

                oLogger.LogInformationMessage("End of UnSubscribe method");
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Builds a Logger from the LOG section of the INI settings: the directory part of
        /// ServiceLogPath, LogLevel and WriteLogFileFormat. Size control is turned on only when
        /// ControlLogFileGrowth is exactly "YES" or "Y", so "yes" does not match.
        /// </summary>
        internal static Logger InitializeLogger(string SystemName, string LoginID = "Auto")
        {
            Logger logger = null;
            try
            {
                logger = new Logger(LoginID, SystemName, string.Empty, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", string.Empty))
                        , false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", string.Empty), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", string.Empty));

                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    // Convert.ToInt32 throws on a non-numeric limit. Control then passes to the
                    // catch, which rebuilds the logger.
                    logger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }

                return logger;
            }
            catch (Exception)
            {
                // Fallback logger: the same path, but a fixed DEBUG level and INTERNAL format
                // replace the configured values.
                logger = new Logger(LoginID, SystemName, string.Empty, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", string.Empty))
                      , false, "DEBUG", "INTERNAL");
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    // Example: "2048" gives 2048, while "abc" fails TryParse and gives 1024, so
                    // the size value cannot throw on this path.
                    logger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }

                return logger;
            }
        }
    }


    /// <summary>
    /// Same subscribe and push design for the rates viewer, with its own static maps and callback
    /// contract, so these logins are kept apart from WSCallback's.
    /// </summary>
    public class WSCallback_RatesViewer : IWSCallback_RatesViewer
    {
        /// <summary>
        /// Login-to-channel map shared by all instances and created together with the request map
        /// on first subscription.
        /// </summary>
        internal static ConcurrentDictionary<string, IWS_RatesViewer> oSubscriptionDictionary_RatesViewer;
        /// <summary>
        /// Login-to-request-string map. setSubscriptionRequestInDictionary_RatesViewer writes its
        /// entries, and they are dropped when a login re-registers through MASTERSUBSCRIBE.
        /// </summary>
        internal static ConcurrentDictionary<string, string> oSubscriptionRequestDictionary_RatesViewer;
        internal WSResponseDTO[] oServiceResponse;
        internal Logger oLogger;

        public WSCallback_RatesViewer()
        {
            oLogger = InitializeLogger("WSCallbackServiceRV");
        }

        /// <summary>
        /// Uses the same command handling as WSCallback.ExchangeWSMessage, but against the
        /// RatesViewer maps. Re-registering a login here also discards its stored request.
        /// </summary>
        public async Task ExchangeWSMessage_RatesViewer(Message msg)
        {
            string _strJSONData = string.Empty;
            try
            {
                oLogger.LogInformationMessage("Start of ExchangeWSMessage method");
                IWS_RatesViewer callbackMaster = OperationContext.Current.GetCallbackChannel<IWS_RatesViewer>();

                oLogger.LogInformationMessage("callback object for LoginID " + callbackMaster.ToString() + ". Connection state: " + ((ICommunicationObject)callbackMaster).State.ToString());
                if (msg.IsEmpty)
                {
                    return;
                }
                // Both maps are created here together, so later request-map calls find a
                // dictionary.
                if (oSubscriptionDictionary_RatesViewer == null)
                {
                    oSubscriptionDictionary_RatesViewer = new ConcurrentDictionary<string, IWS_RatesViewer>();
                    oSubscriptionRequestDictionary_RatesViewer = new ConcurrentDictionary<string, string>();
                }

                byte[] body = msg.GetBody<byte[]>();
                string _strMSG = Encoding.UTF8.GetString(body);
                string[] MessageData = _strMSG.Split('|');

                if (MessageData != null && MessageData.Length > 0 && MessageData[0].Trim().ToUpper() == "MASTERSUBSCRIBE")
                {
                    oLogger.LogInformationMessage("User added for 5555master....." + MessageData[1]);
                    if (oSubscriptionDictionary_RatesViewer.ContainsKey(Convert.ToString(MessageData[1])))
                    {
                        if (!oSubscriptionDictionary_RatesViewer.TryRemove(Convert.ToString(MessageData[1]), out callbackMaster))
                        {
                            oLogger.LogErrorMessage("Error in Unsubscribe for Closed connenction.");
                            return;
                        }
                        //Additional RFQ Response flow change Start
                        string sRequest;
                        // A re-registered login starts with no stored request. The TryRemove
                        // result is ignored, so a login that never had one is fine.
                        oSubscriptionRequestDictionary_RatesViewer.TryRemove(Convert.ToString(MessageData[1]), out sRequest);
                        //Additional RFQ Response flow change End
                        oLogger.LogDebugMessage("User Unsubscribed for Closed connenction in Order Response.....");
                        // The channel is fetched again because callbackMaster now holds the
                        // removed, older channel.
                        if (!oSubscriptionDictionary_RatesViewer.TryAdd(Convert.ToString(MessageData[1]), OperationContext.Current.GetCallbackChannel<IWS_RatesViewer>()))
                        {
                            oLogger.LogErrorMessage("Error while subscribing call back for Login Id " + MessageData[1] + ".");
                            return;
                        }

                        oLogger.LogDebugMessage("User subscribed.");



                        oLogger.LogInformationMessage("Subscribed|Subscribed for master LoginID : " + MessageData[1]);
                        await OperationContext.Current.GetCallbackChannel<IWS_RatesViewer>().ExchangeWSMessage_RatesViewer(CreateMessage_RatesViewer("Subscribed for LoginID : " + MessageData[1] + "", "SUBSCRIBE"));
                        
                    }
                    else
                    {
                        if (!oSubscriptionDictionary_RatesViewer.TryAdd(Convert.ToString(MessageData[1]), OperationContext.Current.GetCallbackChannel<IWS_RatesViewer>()))
                        {
                            oLogger.LogInformationMessage("Error while subscribing call back for LoginId " + MessageData[1] + "");
                        }
                        else
                        {
                            oLogger.LogInformationMessage("Subscribed call back for LoginId " + MessageData[1] + "");
                        }

                        await OperationContext.Current.GetCallbackChannel<IWS_RatesViewer>().ExchangeWSMessage_RatesViewer(CreateMessage_RatesViewer("Subscribed for LoginID : " + MessageData[1] + "", "SUBSCRIBE"));
                    }
                }

                else if (MessageData != null && MessageData.Length > 0 && MessageData[0].Trim().ToUpper() == "MASTERUNSUBSCRIBE")
                {

                    oLogger.LogInformationMessage("Master UnSUBSCRIBE");
                    if (oSubscriptionDictionary_RatesViewer.ContainsKey(MessageData[1]) == true)
                    {
                        if (!oSubscriptionDictionary_RatesViewer.TryRemove(Convert.ToString(MessageData[1]), out callbackMaster))
                        {
                            //Additional RFQ Response flow change Start
                            string sRequest;
                            oSubscriptionRequestDictionary_RatesViewer.TryRemove(Convert.ToString(MessageData[1]), out sRequest);
                            //Additional RFQ Response flow change End
                            await callbackMaster.ExchangeWSMessage_RatesViewer(CreateMessage_RatesViewer("Error while unsubscribing call back for LoginID " + MessageData[1] + ".", "NOTIFICATION"));
                        }
                        await callbackMaster.ExchangeWSMessage_RatesViewer(CreateMessage_RatesViewer("Unsubscribed for LoginID : " + MessageData[1] + "", "UNSUBSCRIBE"));
                        
                    }
                }
                else if (MessageData == null || MessageData.Length == 0)
                {
                    return;
                }
                oLogger.LogInformationMessage("End of ExchangeWSMessage method");
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage(e.GetBaseException().Message);
                oLogger.LogErrorMessage(e.Message);
            }
        }

        /// <summary>
        /// Broadcasts to every registered rates-viewer channel regardless of oCallbackData.LoginID.
        /// Open channels receive the JSON message. Any other state removes that login from the
        /// channel map in the same pass, but its stored request stays. Example: with u1 Opened and
        /// u2 Closed, u1 gets the message and u2 is removed.
        /// </summary>
        public async void InvokeWSCallback_RatesViewer(WSResponseDTO oCallbackData)
        {     
            IWS_RatesViewer oCallbackService = null;
            try
            {
                if (oSubscriptionDictionary_RatesViewer != null && oSubscriptionDictionary_RatesViewer.Count > 0)
                {
                    // ConcurrentDictionary's enumerator allows removals during the loop, which the
                    // TryRemove below relies on. It is not a snapshot, so entries changed
                    // meanwhile may or may not be seen.
                    foreach (var entry in oSubscriptionDictionary_RatesViewer)
                    {
                        oCallbackService = entry.Value;
                        if (((ICommunicationObject)oCallbackService).State == CommunicationState.Opened)
                        {
                            try
                            {
                                // Each send has its own try block, so one failure does not stop
                                // the broadcast.
                                await oCallbackService.ExchangeWSMessage_RatesViewer(CreateMessage_RatesViewer(oCallbackData.MessageContent, oCallbackData.MesssageType));
                                oLogger.LogInformationMessage("RV pushed successfully to user["+ entry.Key + "]");
                            }
                            catch (Exception exSend)
                            {
                                oLogger.LogErrorMessage(exSend.GetBaseException().Message);
                            }
                        }
                        else
                        {
                            oLogger.LogInformationMessage(" Connection state closed for " + entry.Key);
                            //This is to remove the connections that are in subscribed dictionary however connection becomes closed-- START
                            oSubscriptionDictionary_RatesViewer.TryRemove(entry.Key, out oCallbackService);
                            //This is to remove the connections that are in subscribed dictionary however connection becomes closed-- END
                            oLogger.LogInformationMessage(" User [ " + entry.Key + " ] is subscribed, but connection closed, removed from request oSubscriptionDictionary");
                        }
                    } 
                    return;
                }  
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same as CreateMessage: the JSON WSClientResponseDTO goes in a text-frame byte-stream
        /// message, and the method returns null on failure.
        /// </summary>
        Message CreateMessage_RatesViewer(string msgText, string MessageType = "NOTIFICATION")
        {
            Message msg = null;
            WSClientResponseDTO wSClientResponse = null;

            try
            {
                wSClientResponse = new WSClientResponseDTO();
                wSClientResponse.MessageContent = msgText;
                wSClientResponse.MesssageType = MessageType;

                msg = ByteStreamMessage.CreateMessage(new ArraySegment<byte>(Encoding.UTF8.GetBytes(ParseToJSONMessage_RatesViewer(wSClientResponse, typeof(WSClientResponseDTO)))));

                msg.Properties["WebSocketMessageProperty"] = new WebSocketMessageProperty { MessageType = WebSocketMessageType.Text };
            }
            catch (Exception)
            {
            }
            return msg;
        }
        /// <summary>
        /// Same as ParseToJSONMessage; returns the empty string on failure.
        /// </summary>
        internal string ParseToJSONMessage_RatesViewer(object oMessage, Type type)
        {
            MemoryStream memoryStream;
            try
            {
                memoryStream = new MemoryStream();
                new DataContractJsonSerializer(type).WriteObject(memoryStream, oMessage);
                memoryStream.Position = 0L;
                return new StreamReader(memoryStream).ReadToEnd();
            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                memoryStream = null;
            }
        }

        /// <summary>
        /// Same as Subscribe, but it creates both RatesViewer maps on first use. An existing login
        /// keeps its channel.
        /// </summary>
        public void Subscribe_RatesViewer(string LoginID)
        {
            try
            {
                oLogger.LogInformationMessage("Start of Subscribe method");
                if (oSubscriptionDictionary_RatesViewer == null)
                {
                    oSubscriptionDictionary_RatesViewer = new ConcurrentDictionary<string, IWS_RatesViewer>();
                    oSubscriptionRequestDictionary_RatesViewer = new ConcurrentDictionary<string, string>();
                }
                if (!oSubscriptionDictionary_RatesViewer.ContainsKey(LoginID))
                {
                    if (!oSubscriptionDictionary_RatesViewer.TryAdd(LoginID, OperationContext.Current.GetCallbackChannel<IWS_RatesViewer>()))
                    {
                        oLogger.LogInformationMessage("Error while subscribing call back for Login Id " + LoginID + ".");
                    }
                }

                oLogger.LogInformationMessage("End of Subscribe method");
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Removes the channel only; any stored request string for the login is left in place.
        /// </summary>
        public void UnSubscribe_RatesViewer(string LoginID)
        {
            IWS_RatesViewer callbackMaster = null;
            try
            {
                oLogger.LogInformationMessage("Start of UnSubscribe method");
                if (oSubscriptionDictionary_RatesViewer.ContainsKey(LoginID))
                {
                    if (!oSubscriptionDictionary_RatesViewer.TryRemove(LoginID, out callbackMaster))
                    {
                        oLogger.LogInformationMessage("Error while Unsubscribing call back for Login Id " + LoginID + ".");
                    }
                }

                oLogger.LogInformationMessage("End of UnSubscribe method");
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same as WSCallback.InitializeLogger, called here with the system name
        /// WSCallbackServiceRV.
        /// </summary>
        internal static Logger InitializeLogger(string SystemName, string LoginID = "Auto")
        {
            Logger logger = null;
            try
            {
                logger = new Logger(LoginID, SystemName, string.Empty, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", string.Empty))
                        , false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", string.Empty), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", string.Empty));

                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    logger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }

                return logger;
            }
            catch (Exception)
            {
                logger = new Logger(LoginID, SystemName, string.Empty, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", string.Empty))
                      , false, "DEBUG", "INTERNAL");
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    logger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }

                return logger;
            }
        }


        //Additional RFQ Response flow change Start
        public static void setSubscriptionRequestInDictionary_RatesViewer(string login, string requset)
        {
            try
            {
                string sLoginID;
                
                // Removing and then adding replaces any stored request. Example: "reqA" and then
                // "reqB" for login "u1" leaves "reqB". Before any rates-viewer subscription the
                // map is null, and the resulting NullReferenceException is rethrown unchanged with
                // its stack trace.
                oSubscriptionRequestDictionary_RatesViewer.TryRemove(login, out sLoginID);
                oSubscriptionRequestDictionary_RatesViewer.TryAdd(login, requset);
            }
            catch(Exception)
            {
                throw;
            }
        }

        public static ConcurrentDictionary<string, string> getSubscriptionReqestFromtDictionary()
        {
            try
            {
               // Returns the live shared map, not a copy, so callers see later changes and can
               // modify entries. It is null before the first subscription.
               return oSubscriptionRequestDictionary_RatesViewer;
            }
            catch (Exception)
            {
                throw;
            }
        }
       // Additional RFQ Response flow change End
    }
}
