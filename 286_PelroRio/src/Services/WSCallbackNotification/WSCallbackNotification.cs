/*
 * Keeps a process-wide registry of WebSocket notification channels keyed by login string, filled
 * and emptied by pipe-delimited control messages sent to ExchangeWSMessage.
 * ResponseAfterPlacingRFQ then broadcasts to every registered channel that is still Opened. Every
 * frame is a WSResponseDTO serialised to JSON as a text frame by CreateMessage_Notification and
 * ParseToJSONMessage, and it carries an EntityID. Control replies take that EntityID from the
 * HomeEntityID of a PelroRio_Login_Entity_Manager built from the login field. Unlike the streaming
 * service, it keeps no request pairs and takes no semaphore.
 */
using PelroRio.DataContracts.WSCallback;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading.Tasks;

namespace PelroRio.Services.WSCallbackNotification
{
    public class WSCallbackNotification : IWSCallbackNotification
    {
        /// <summary>
        /// Maps the full login field, including any '~' suffix, to its callback channel; it is
        /// shared by all instances and stays null until the first non-empty control message.
        /// </summary>
        internal static ConcurrentDictionary<string, IWS> oSubscribeNotificationDictionary;
        internal WSResponseDTO[] oServiceResponse;
        internal Logger oLogger = null;

        public WSCallbackNotification()
        {
            // Each instance logs under the system name WSCallbackNotificationService.
            oLogger = InitializeLogger("WSCallbackNotificationService", LoginID: "Auto");
        }

        public async Task ExchangeWSMessage(Message msg)
        {
            string sResponseMessage = string.Empty;
            string[] MessageData;
            IWS callbackMaster;
            PelroRio_Login_Entity_Manager oLEM;

            try
            {
                oLogger.LogInformationMessage("Start of ExchangeWSMessage method");

                callbackMaster = OperationContext.Current.GetCallbackChannel<IWS>();
                oLogger.LogInformationMessage("callback object for LoginID " + callbackMaster.ToString() + ". Connection state: " + ((ICommunicationObject)callbackMaster).State.ToString());

                // An empty message returns before the registry is created.
                if (msg.IsEmpty)
                    return;

                if (oSubscribeNotificationDictionary == null)                    
                    oSubscribeNotificationDictionary = new ConcurrentDictionary<string, IWS>();


                // The body is decoded as UTF-8 and split on '|', so
                // "MASTERSUBSCRIBENOTIFICATION|U1~x" gives the command and the login field "U1~x".
                byte[] sMessage = msg.GetBody<byte[]>();
                string UserName = System.Text.Encoding.UTF8.GetString(sMessage);
                MessageData = UserName.Split(Convert.ToChar('|'));

                // The entity manager is built from the part before the first '~', so "U1~x" looks
                // up "U1" while the registry key stays "U1~x". This runs before the command is
                // checked, so every message, recognised or not, needs a second field, and a
                // missing one throws into the catch block.
                if (MessageData[1].Contains('~'))
                    oLEM = new PelroRio_Login_Entity_Manager(MessageData[1].Split(Convert.ToChar('~'))[0]);
                else
                    oLEM = new PelroRio_Login_Entity_Manager(MessageData[1]);

                if (MessageData != null && MessageData.Length > 0)
                {
                    switch (MessageData[0].Trim().ToUpper())
                    {
                        // A new key gets the current channel; an existing key has its channel
                        // replaced by this connection's. Both paths reply with a SUBSCRIBE frame
                        // that carries the home entity ID.
                        case "MASTERSUBSCRIBENOTIFICATION":
                            if (!oSubscribeNotificationDictionary.ContainsKey(MessageData[1]))
                            {
                                if (!oSubscribeNotificationDictionary.TryAdd(MessageData[1], OperationContext.Current.GetCallbackChannel<IWS>()))
                                {
                                    oLogger.LogInformationMessage("Error while subscribing notification call back for LoginId " + MessageData[1]);
                                }
                                else
                                {
                                    oLogger.LogInformationMessage("Subscribed call back for notification LoginId " + MessageData[1]);
                                }
                                await OperationContext.Current.GetCallbackChannel<IWS>().
                                    ExchangeWSMessage(CreateMessage_Notification("Subscribed for notification LoginID : " + MessageData[1], MessageType: "SUBSCRIBE",EntityID:oLEM.HomeEntityID.ToString()));
                                    
                            }
                            else
                            {
                                if(!oSubscribeNotificationDictionary.TryRemove(MessageData[1], out callbackMaster))
                                {
                                    oLogger.LogErrorMessage( "Error in Unsubscribe notification for Closed connenction.");
                                    return;
                                }

                                oLogger.LogDebugMessage( "User Unsubscribed notification for Closed connenction in Order Response.....");

                                if (!oSubscribeNotificationDictionary.TryAdd(MessageData[1], OperationContext.Current.GetCallbackChannel<IWS>()))
                                {
                                    oLogger.LogErrorMessage("Error while subscribing notification call back for Login Id " + MessageData[1] + ".");
                                    return;
                                }

                                oLogger.LogDebugMessage( "User subscribed for notification.");
                                oLogger.LogInformationMessage( "Subscribed|Subscribed for master LoginID : " + MessageData[1]);
                                await OperationContext.Current.GetCallbackChannel<IWS>().
                                        ExchangeWSMessage(CreateMessage_Notification("Subscribed for LoginID : " + MessageData[1], MessageType: "SUBSCRIBE", EntityID: oLEM.HomeEntityID.ToString()));
                            }
                            break;

                        // Removes the channel and sends the UNSUBSCRIBE frame over the removed
                        // channel, which need not be the sender's. Unrecognised commands leave the
                        // switch with no reply.
                        case "MASTERUNSUBSCRIBE_NOTIFICATION":
                            oLogger.LogInformationMessage("Master UnSUBSCRIBE");
                            if (oSubscribeNotificationDictionary.ContainsKey(MessageData[1]))
                            {
                                if (!oSubscribeNotificationDictionary.TryRemove(MessageData[1], out callbackMaster))
                                {
                                    await callbackMaster.ExchangeWSMessage(CreateMessage_Notification("Error while unsubscribing notification call back for LoginID " + MessageData[1] + "."));
                                }
                                await callbackMaster.ExchangeWSMessage(CreateMessage_Notification("Unsubscribed notification for LoginID : " + MessageData[1], MessageType: "UNSUBSCRIBE", EntityID: oLEM.HomeEntityID.ToString()));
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
                // Failures are only logged; the client receives no error frame.
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                oLogger.LogErrorMessage( ex.Message);
            }
        }

        /// <summary>
        /// Builds a WSResponseDTO carrying the text, type and EntityID, with EntityID empty by
        /// default. It is serialised to JSON and wrapped as a WebSocket text frame. Any failure is
        /// swallowed and returns null.
        /// </summary>
        private Message CreateMessage_Notification(string msgText, string MessageType = "NOTIFICATION", string EntityID = "")
        {
            Message msg = null;
            WSResponseDTO _msgDTO = null;

            try
            {
                _msgDTO = new WSResponseDTO();
                _msgDTO.MessageContent = msgText;
                _msgDTO.MesssageType = MessageType;
                _msgDTO.EntityID = EntityID;

                msg = ByteStreamMessage.CreateMessage(new ArraySegment<byte>(
                    Encoding.UTF8.GetBytes(ParseToJSONMessage(_msgDTO, typeof(WSResponseDTO)))));
                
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
        /// Serialises through memory and reads the JSON back, returning an empty string if the
        /// serializer throws.
        /// </summary>
        internal string ParseToJSONMessage(object oMessage, System.Type type)
        {
            MemoryStream oStream;
            try
            {
                oStream = new MemoryStream();
                DataContractJsonSerializer ser = new DataContractJsonSerializer(type);

                ser.WriteObject(oStream, oMessage);
                // Without rewinding, ReadToEnd would start at the end of the written data and
                // return nothing.
                oStream.Position = 0;

                return new StreamReader(oStream).ReadToEnd();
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
        /// Sends oCallbackData, including its EntityID, to every registered login whose channel is
        /// Opened. Closed channels are skipped and left registered. The null check comes before the
        /// try, so when no subscription exists the end debug marker is not written.
        /// </summary>
        public async void ResponseAfterPlacingRFQ(WSResponseDTO oCallbackData)
        {
            IWS callback = null;
            oLogger.WriteMethodBeginDebugSymbol();
            if (oSubscribeNotificationDictionary == null)
                return;
            oLogger.LogInformationMessage("Number of users present in Dict : " + oSubscribeNotificationDictionary.Keys.Count.ToString());
            for (int i = 0; i < oSubscribeNotificationDictionary.Keys.Count; i++)
            {
                oLogger.LogInformationMessage("User : " + i.ToString() + " " + oSubscribeNotificationDictionary.Keys.ElementAt<string>(i));
            }
            try
            {
                for (int index = 0; index < oSubscribeNotificationDictionary.Keys.Count; index++)
                {
                    oLogger.LogInformationMessage("Start of InvokeWSCallback method : " + oSubscribeNotificationDictionary.Keys.ElementAt<string>(index));
                    // The key is fetched again at the same index; the lookup fails only if that
                    // login was removed after Keys was read.
                    if (!oSubscribeNotificationDictionary.TryGetValue(oSubscribeNotificationDictionary.Keys.ElementAt<string>(index), out callback))
                    {
                        oLogger.LogInformationMessage("Checking index value for exception INSIDE IF :-> " + index.ToString());
                        oLogger.LogInformationMessage(" User [ " + oSubscribeNotificationDictionary.Keys.ElementAt<string>(index) + " ] is not subscribed");
                        continue;
                    }
                    else if (((ICommunicationObject)callback).State != CommunicationState.Opened)
                    {
                        oLogger.LogInformationMessage("Checking index value for exception INSIDE ELSE IF :-> " + index.ToString());
                        oLogger.LogInformationMessage(" Connection state closed for " + oSubscribeNotificationDictionary.Keys.ElementAt<string>(index));
                        continue;
                    }
                    else
                    {
                        try
                        {
                            // Logged before the send, so it appears even if the send then throws.
                            oLogger.LogInformationMessage("Successfully sent :-> " + index.ToString());
                            await callback.ExchangeWSMessage(CreateMessage_Notification(oCallbackData.MessageContent, oCallbackData.MesssageType,oCallbackData.EntityID));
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
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Creates the logger from the LOG section: ServiceLogPath's directory, LogLevel and
        /// WriteLogFileFormat. The size limit applies only when ControlLogFileGrowth is exactly
        /// "YES" or "Y". If setup throws, it retries with DEBUG and INTERNAL and uses 1024 KB when
        /// the size is not an integer.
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
    }
}
