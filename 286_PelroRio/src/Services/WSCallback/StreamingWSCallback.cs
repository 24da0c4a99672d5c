/*
 * Keeps a process-wide registry of WebSocket callback channels keyed by login ID and pushes JSON
 * text frames to them. Clients send pipe-delimited control messages to ExchangeWSMessage, which
 * adds, replaces or removes their channel in oSubscriptionDictionary and clears the matching entry
 * in oSubscriptionRequestDictionary; Subscribe and UnSubscribe change the channel registry
 * directly. InvokeWSCallback sends to the logins named in a WSResponseDTO, while
 * RespondClientWithLatestRFQ and ResponseAfterPlacingRFQ send to every registered login. All three
 * skip channels that are not Opened and build each frame through CreateMessage and
 * ParseToJSONMessage. Both dictionaries are static and are created lazily by the subscribe paths,
 * so the send methods and the static request helpers expect a subscription to have happened first.
 */
using PelroRio.DataContracts.WSCallback;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace PelroRio.Services.WSCallback
{
    /// <summary>
    /// Class contains methods to
    /// 1. provide WebSocket functionality
    /// </summary>
    public class StreamingWSCallback : IWSCallback
    {
        
        #region  Members
        /// <summary>
        /// One gate with a count of one, shared by every instance, so InvokeWSCallback sends at
        /// most one frame at a time; the other send methods do not take it.
        /// </summary>
        internal static SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Maps a login ID to the callback channel of the connection that subscribed it, shared by
        /// all instances; null until ExchangeWSMessage or Subscribe first creates it.
        /// </summary>
        internal static ConcurrentDictionary<string, IWS> oSubscriptionDictionary;
        /// <summary>
        /// Maps a login ID to a pair of strings stored by setSubscriptionRequestInDictionary; the
        /// pair is dropped whenever that login is resubscribed, unsubscribed, found missing or
        /// found disconnected.
        /// </summary>
        internal static ConcurrentDictionary<string, Tuple<string,string>> oSubscriptionRequestDictionary;
        internal WSResponseDTO[] oServiceResponse;
        internal Logger oLogger = null;
        #endregion

        #region Constructor
        public StreamingWSCallback()
        {
            // Each instance builds its own logger under the system name WSCallbackService.
            oLogger = InitializeLogger("WSCallbackService", LoginID: "Auto");
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Method is used to reveive the message from the client
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public async Task ExchangeWSMessage(Message msg)
        {
            string sResponseMessage = string.Empty;
            string[] MessageData;
            IWS callbackMaster;
            try
            {
                oLogger.LogInformationMessage("Start of ExchangeWSMessage method");

                // The callback channel of the connection that sent msg; it is logged here and
                // reused by MASTERUNSUBSCRIBEM to reply.
                callbackMaster = OperationContext.Current.GetCallbackChannel<IWS>();
                oLogger.LogInformationMessage("callback object for LoginID " + callbackMaster.ToString() + ". Connection state: "+ ((ICommunicationObject)callbackMaster).State.ToString());

                // An empty message only logs the connection state and returns, before any
                // dictionary is created.
                if (msg.IsEmpty)
                    return;

                // Lazy creation of both shared dictionaries on the first non-empty message.
                if (oSubscriptionDictionary == null)
                {
                    oSubscriptionDictionary = new ConcurrentDictionary<string, IWS>();
                    oSubscriptionRequestDictionary = new ConcurrentDictionary<string, Tuple<string, string>>();
                }

                // The body is read as raw bytes, decoded as UTF-8 and split on '|'; for example
                // "mastersubscribe |U1" gives the command "MASTERSUBSCRIBE" after trim and
                // upper-casing, and the login "U1", which is used untrimmed.
                byte[] sMessage = msg.GetBody<byte[]>();
                string UserName = System.Text.Encoding.UTF8.GetString(sMessage);
                MessageData = UserName.Split(Convert.ToChar('|'));

                if (MessageData != null && MessageData.Length > 0)
                {
                    // Every recognised command reads MessageData[1] as the login, so a message
                    // without a '|' throws here and ends in the catch block without a reply.
                    switch (MessageData[0].Trim().ToUpper())
                    {
                        // A new login gets the current connection's channel and a SUBSCRIBE
                        // confirmation; the confirmation is sent whether or not TryAdd succeeded.
                        case "MASTERSUBSCRIBE":
                            oLogger.LogInformationMessage("User added for master....." + MessageData[1]);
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
                                await OperationContext.Current.GetCallbackChannel<IWS>().
                                    ExchangeWSMessage(CreateMessage("Subscribed for LoginID : " + MessageData[1], MessageType: "SUBSCRIBE"));
                                    
                            }
                            else
                            {
                                // The login is already registered, so its old channel is taken out
                                // and replaced with the current connection's channel, letting a
                                // reconnecting client take over its login; if the removal fails
                                // the method returns with no confirmation.
                                if(!oSubscriptionDictionary.TryRemove(MessageData[1], out callbackMaster))
                                {
                                    oLogger.LogErrorMessage( "Error in Unsubscribe for Closed connenction.");
                                    return;
                                }

                                // A replaced subscription loses its stored request pair.
                                oSubscriptionRequestDictionary.TryRemove(MessageData[1], out var value);
                                oLogger.LogDebugMessage( "User Unsubscribed for Closed connenction in Order Response.....");

                                if (!oSubscriptionDictionary.TryAdd(MessageData[1], OperationContext.Current.GetCallbackChannel<IWS>()))
                                {
                                    oLogger.LogErrorMessage("Error while subscribing call back for Login Id " + MessageData[1] + ".");
                                    return;
                                }

                                oLogger.LogDebugMessage( "User subscribed.");
                                oLogger.LogInformationMessage( "Subscribed|Subscribed for master LoginID : " + MessageData[1]);
                                await OperationContext.Current.GetCallbackChannel<IWS>().
                                        ExchangeWSMessage(CreateMessage("Subscribed for LoginID : " + MessageData[1], MessageType: "SUBSCRIBE"));
                            }
                            break;

                        // Removes the channel and the request pair, then sends an UNSUBSCRIBE
                        // frame.
                        case "MASTERUNSUBSCRIBE":
                            oLogger.LogInformationMessage("Master UnSUBSCRIBE");
                            if (oSubscriptionDictionary.ContainsKey(MessageData[1]))
                            {
                                if (!oSubscriptionDictionary.TryRemove(MessageData[1], out callbackMaster))
                                {
                                    await callbackMaster.ExchangeWSMessage(CreateMessage("Error while unsubscribing call back for LoginID " + MessageData[1] + ".", "NOTIFICATION"));
                                }
                                oSubscriptionRequestDictionary.TryRemove(MessageData[1], out var value);
                                oLogger.LogDebugMessage( "User Unsubscribed for Closed connenction in Order Response....." + MessageData[1]);
                                // After TryRemove, callbackMaster holds the channel that was taken
                                // out of the dictionary, so the reply goes to the registered
                                // connection, which need not be the one that sent this request.
                                await callbackMaster.ExchangeWSMessage(CreateMessage("Unsubscribed for LoginID : " + MessageData[1], MessageType: "UNSUBSCRIBE"));
                            }
                            break;
                        // Drops only the stored request pair; the channel stays registered and
                        // keeps receiving broadcasts.
                        case "MASTERUNSUBSCRIBEM":
                            {
                                oLogger.LogInformationMessage("Master MasterUNsubscribeM remove only reqeust but keep connection.");
                                if (oSubscriptionDictionary.ContainsKey(MessageData[1]))
                                { 
                                    oSubscriptionRequestDictionary.TryRemove(MessageData[1], out var value);
                                    oLogger.LogDebugMessage("Subscription reqest for LoginID : " + MessageData[1] + ", removed successfully, connection still open.");
                                    // callbackMaster here is still the sender's channel from the
                                    // top of the method, and the reply uses the default
                                    // NOTIFICATION type.
                                    await callbackMaster.ExchangeWSMessage(CreateMessage("Subscription reqest for LoginID : " + MessageData[1] + ", removed successfully, connection still open."));
                                }
                                break; 
                            }
                        default:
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
                // Any failure, including a missing login field or a failed send, is only logged;
                // the client gets no error reply.
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                oLogger.LogErrorMessage( ex.Message);
            }
        }

        /// <summary>
        /// Being async void, callers cannot await it or see its exceptions. Each entry in
        /// oCallbackData.LoginID is cut at its first '#', so "U1#7" and "U1" both target the
        /// channel stored under "U1".
        /// </summary>
        public async void InvokeWSCallback(WSResponseDTO oCallbackData)
        {
            IWS callback = null;
            Tuple<string, string> oTuple;
            string LoginID = string.Empty;
            try
            {
                for (int index = 0; index < oCallbackData.LoginID.Length; index++)
                {

                    if (oCallbackData.LoginID[index].IndexOf('#') < 0)
                    {
                        LoginID = oCallbackData.LoginID[index].ToString();
                    }
                    else
                    {
                        LoginID = oCallbackData.LoginID[index].Substring(0, oCallbackData.LoginID[index].IndexOf('#'));
                    }
                    oLogger.LogInformationMessage("Start of InvokeWSCallback method : " + LoginID);
                    // An unknown login also loses any stored request pair.
                    if (!oSubscriptionDictionary.TryGetValue(LoginID, out callback))
                    {
                        oLogger.LogInformationMessage(" User [ " + LoginID + " ] is not subscribed");
                        oSubscriptionRequestDictionary.TryRemove(LoginID, out var value);
                        oLogger.LogInformationMessage(" User [ " + LoginID + " ] is not subscribed, removed from request oSubscriptionRequestDictionary");
                    }
                    else if (((ICommunicationObject)callback).State != CommunicationState.Opened)
                    {
                        oLogger.LogInformationMessage(" Connection state closed for " + LoginID);

                        oSubscriptionRequestDictionary.TryRemove(LoginID, out var value);
                        oLogger.LogInformationMessage(" User [ " + LoginID + " ] is subscribed, but connection closed, removed from request oSubscriptionRequestDictionary");
                        oSubscriptionDictionary.TryRemove(LoginID, out callback);
                        oLogger.LogInformationMessage(" User [ " + LoginID + " ] is subscribed, but connection closed, removed from request oSubscriptionDictionary");
                    }
                    else
                    {
                        // The semaphore is released in finally, so a failing send for one login
                        // does not block the sends that follow.
                        await semaphoreSlim.WaitAsync();
                        try
                        {
                            await callback.ExchangeWSMessage(CreateMessage(oCallbackData.MessageContent, oCallbackData.MesssageType));
                            // Logs the raw entry, including any '#' suffix, rather than the
                            // trimmed key.
                            oLogger.LogInformationMessage(" User [" + oCallbackData.LoginID[index] + "] is subscribed, new message successfully exchanged");
                        }
                        catch (Exception exSend)
                        {
                            oLogger.LogErrorMessage(exSend.GetBaseException().Message);
                        }
                        finally
                        {
                            semaphoreSlim.Release();
                        }
                    }
                    oLogger.LogInformationMessage("End of InvokeWSCallback method.");
                }
            }
            catch (Exception ex)
            {
                // Only failures outside the per-send try, such as a null LoginID array or a
                // dictionary not yet created, land here, and they stop the loop for the remaining
                // logins.
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Method is used to respond to the subscribed clients with the latest RFQ message.
        /// </summary>
        /// <param name="oCallbackData"></param>
        public async void RespondClientWithLatestRFQ(WSResponseDTO oCallbackData)
        {
            try
            {
                oLogger.LogInformationMessage("-----------------------------------Inside RespondClientWithLatestRFQ----------------------------");
                IWS callback = null;
                for (int index = 0; index < oSubscriptionDictionary.Count; index++)
                    {
                        oLogger.LogInformationMessage("User : " + oSubscriptionDictionary.ElementAt(index).ToString());
                        callback = oSubscriptionDictionary.ElementAt(index).Value;
                        if (((ICommunicationObject)callback).State != CommunicationState.Opened)
                        {
                            oLogger.LogInformationMessage(" Connection state closed for " + oSubscriptionDictionary.ElementAt(index).Key);
                            continue;
                        }
                        else
                        {
                            try
                            {
                                await callback.ExchangeWSMessage(CreateMessage(oCallbackData.MessageContent, oCallbackData.MesssageType));
                            }
                            catch (Exception exSend)
                            {
                                oLogger.LogErrorMessage(exSend.GetBaseException().Message);
                            }
                        }
                    }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Wraps msgText and MessageType in a WSClientResponseDTO, serialises it to JSON, and wraps
        /// the UTF-8 bytes in a raw byte-stream message. The WebSocketMessageProperty marks it as a
        /// text frame. Any failure is swallowed and returns null.
        /// </summary>
        private Message CreateMessage(string msgText, string MessageType = "NOTIFICATION")
        {
            Message msg = null;
            WSClientResponseDTO _msgDTO = null;

            try
            {
                _msgDTO = new WSClientResponseDTO();
                _msgDTO.MessageContent = msgText;
                _msgDTO.MesssageType = MessageType;

                msg = ByteStreamMessage.CreateMessage(new ArraySegment<byte>(
                    Encoding.UTF8.GetBytes(ParseToJSONMessage(_msgDTO, typeof(WSClientResponseDTO)))));

                msg.Properties["WebSocketMessageProperty"] = new WebSocketMessageProperty
                {
                    MessageType = System.Net.WebSockets.WebSocketMessageType.Text
                };
            }
            catch (Exception)
            { }

            return msg;
        }

        /// <summary>
        /// Method is used to serialize the message object to a JSON string
        /// </summary>
        /// <param name="oMessage"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        internal string ParseToJSONMessage(Object oMessage, System.Type type)
        {
            MemoryStream oStream;
            try
            {
                oStream = new MemoryStream();

                DataContractJsonSerializer ser = new DataContractJsonSerializer(type);

                ser.WriteObject(oStream, oMessage);
                // Rewinding is required, because after WriteObject the stream sits at its end and
                // ReadToEnd would return an empty string.
                oStream.Position = 0;

                return (new StreamReader(oStream).ReadToEnd());
            }
            catch (Exception)
            {
                return String.Empty;
            }
            finally
            {
                oStream = null;
            }
        }

        /// <summary>
        /// Function is used to send the response after placing RFQ to all subscribed users
        /// </summary>
        /// <param name="oCallbackData"></param>
        public async void ResponseAfterPlacingRFQ(WSResponseDTO oCallbackData)
        {
            IWS callback = null;

            oLogger.LogInformationMessage("------------------ResponseAfterPlacingRFQ response start---------------");
            
            if (oSubscriptionDictionary == null)
                return;

            oLogger.LogInformationMessage("Number of users present in Dict : " + oSubscriptionDictionary.Keys.Count.ToString());
            for (int index = 0; index < oSubscriptionDictionary.Keys.Count; index++)
            {
                oLogger.LogInformationMessage("User : " + index.ToString() + " " + oSubscriptionDictionary.Keys.ElementAt<string>(index));
            }


            try
            {
                for (int index = 0; index < oSubscriptionDictionary.Keys.Count; index++)
                {
                    oLogger.LogInformationMessage("Start of InvokeWSCallback method : " + oSubscriptionDictionary.Keys.ElementAt<string>(index));
                    // The key is read again at the same index; the lookup fails only if that login
                    // was removed since Keys was read.
                    if (!oSubscriptionDictionary.TryGetValue(oSubscriptionDictionary.Keys.ElementAt<string>(index), out callback))
                    {
                        oLogger.LogInformationMessage("Checking index value for exception INSIDE IF :-> " + index.ToString());
                        oLogger.LogInformationMessage(" User [ " + oSubscriptionDictionary.Keys.ElementAt<string>(index) + " ] is not subscribed");
                        continue;
                    }
                    else if (((ICommunicationObject)callback).State != CommunicationState.Opened)
                    {
                        oLogger.LogInformationMessage("Checking index value for exception INSIDE ELSE IF :-> " + index.ToString());
                        oLogger.LogInformationMessage(" Connection state closed for " + oSubscriptionDictionary.Keys.ElementAt<string>(index));
                        continue;
                    }
                    else
                    {
                        // This log line is written before the send is attempted, so it appears
                        // even when the send then fails.
                        oLogger.LogInformationMessage("Successfully sent :-> " + index.ToString());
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
                oLogger.LogInformationMessage("End of InvokeWSCallback method.");
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Message while sending data -> " + ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Registers the current operation's callback channel under LoginID but keeps an existing
        /// registration, unlike MASTERSUBSCRIBE, which replaces it. It sends no confirmation. The
        /// request dictionary is created only when the channel dictionary is also missing.
        /// </summary>
        public void Subscribe(string LoginID)
        {
            try
            {
                oLogger.LogInformationMessage("Start of Subscribe method");


                if (oSubscriptionDictionary == null)
                {
                    oSubscriptionDictionary = new ConcurrentDictionary<string, IWS>();
                    if (oSubscriptionRequestDictionary == null)
                        oSubscriptionRequestDictionary = new ConcurrentDictionary<string, Tuple<string, string>>();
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

        /// <summary>
        /// Removes only the channel; any stored request pair for the login is left in place. Before
        /// any subscription the dictionary is null, and the call ends in the catch block.
        /// </summary>
        public void UnSubscribe(string LoginID)
        {
            IWS callback = null;
            try
            {
                oLogger.LogInformationMessage("Start of UnSubscribe method");



                if (oSubscriptionDictionary.ContainsKey(LoginID))
                {
                    if (!oSubscriptionDictionary.TryRemove(LoginID, out callback))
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
        /// Builds a logger from the LOG section of the INI file, using the directory part of
        /// ServiceLogPath, LogLevel and WriteLogFileFormat. A size limit in kilobytes, default
        /// 1024, is applied only when ControlLogFileGrowth is exactly "YES" or "Y". If setup
        /// throws, for example on a non-numeric size in Convert.ToInt32, it is rebuilt with level
        /// DEBUG and format INTERNAL, and a non-integer size falls back to 1024.
        /// </summary>
        internal static Logger InitializeLogger(string SystemName, string LoginID = "Auto")
        {
            Logger oLogger = null;
            try
            {
                oLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                    PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));

                return oLogger;
            }
            catch (Exception ex)
            {
                oLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    oLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out int maxSizeKb) ? maxSizeKb : 1024);

                return oLogger;
            }
        }
        #endregion


        #region Public Methods

        /// <summary>
        /// Replaces the pair for a login by removing and then adding it. It throws if either step
        /// fails, for example when another thread adds the same login between the two steps, and it
        /// throws if no subscription has created the dictionary yet. All exceptions go to the
        /// caller.
        /// </summary>
        public static void setSubscriptionRequestInDictionary(string login, string requset, string responce)
        {
            try
            {
                if (oSubscriptionRequestDictionary.ContainsKey(login))
                {
                    if(!oSubscriptionRequestDictionary.TryRemove(login, out _))
                        throw new Exception("Error while removing the Tuple value for login id:[" + login + "]");
                }

                var oTuple = new Tuple<string,string>(requset, responce);
                if (!oSubscriptionRequestDictionary.TryAdd(login, oTuple))
                    throw new Exception("Error while adding the Tuple value for login id:["+ login +"]");
            }
            catch(Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the live shared dictionary itself, so callers see and can change the same
        /// entries the subscribe and send paths use; it is null before the first subscription.
        /// </summary>
        public static ConcurrentDictionary<string, Tuple<string,string>> getSubscriptionReqestFromtDictionary()
        {
            try
            {
                return oSubscriptionRequestDictionary;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
