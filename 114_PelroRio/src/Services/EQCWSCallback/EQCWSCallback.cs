/*
 * Keeps a process-wide map from parent RFQ ID to a client's callback channel and pushes JSON text
 * messages to those channels. Clients register or drop themselves through '|'-separated
 * ExchangeWSMessage commands or through Subscribe/UnSubscribe. InvokeWSCallback delivers a
 * WSResponseDTO to the one channel stored under its ParentRFQID, and RespondClientWithLatestRFQ
 * sends it to every open channel. Each outgoing payload is built by CreateMessage, which
 * serializes a WSClientResponseDTO through ParseToJSONMessage. The map is a static field created
 * by the first subscribe call, so all instances share it, and nothing is sent before it exists.
 */
using PelroRio.DataContracts.EQCWSCallback;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading.Tasks;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Linq;

namespace PelroRio.Services.EQCWSCallback
{
    public class EQCWSCallback : IEQCWSCallback
    {
        /// <summary>
        /// Shared by every instance. The key is the parent RFQ ID as sent by the client, and the
        /// value is the callback channel registered for it. MASTERSUBSCRIBE replaces an existing
        /// channel, while Subscribe keeps the first one. The field stays null until a subscribe
        /// path creates it.
        /// </summary>
        internal static ConcurrentDictionary<string, IEQCWSCallback> oSubscriptionDictionary;
        internal WSResponseDTO[] oServiceResponse;

        internal Logger oLogger;

        public EQCWSCallback()
        {
            // Each instance builds its own logger from the INI "LOG" section through
            // InitializeLogger.
            this.oLogger = InitializeLogger("EQCWSCallbackService");
        }

        /// <summary>
        /// Receives every inbound frame, because the contract declares Action = "*". The body is
        /// read as UTF-8 text and split on '|': the first field is the command and the second is
        /// the parent RFQ ID. For example, "MasterSubscribe|R1" runs MASTERSUBSCRIBE for key "R1".
        /// Unknown commands fall through the switch and only log the end message.
        /// </summary>
        public async Task ExchangeWSMessage(Message msg)
        {
            string[] MessageData;
            IEQCWSCallback callbackMaster;
            try
            {
                // A message without a body carries no command, so nothing is done.
                if (msg.IsEmpty)
                    return;
                if (oSubscriptionDictionary == null)
                    oSubscriptionDictionary = new ConcurrentDictionary<string, IEQCWSCallback>();

                // A body that cannot be read as byte[] throws here, and the catch below only logs
                // it.
                byte[] m = msg.GetBody<byte[]>();
                string st = Encoding.UTF8.GetString(m);
                MessageData = st.Split('|');
                if (MessageData == null || MessageData.Length == 0)
                    return;

                // Only the command is trimmed and upper-cased, so " masterSubscribe " matches, but
                // the RFQ ID is used exactly as sent, spaces included. A frame without '|' has no
                // second field, so reading MessageData[1] throws into the catch.
                switch (MessageData[0].Trim().ToUpper())
                {
                    case "MASTERSUBSCRIBE":
                        oLogger.LogInformationMessage("Subscription added for RFQ ID: " + MessageData[1] + ".");
                        // New key: store the calling client's channel, then confirm to that caller
                        // with a SUBSCRIBE message.
                        if (!oSubscriptionDictionary.ContainsKey(MessageData[1]))
                        {
                            if (!oSubscriptionDictionary.TryAdd(MessageData[1], OperationContext.Current.GetCallbackChannel<IEQCWSCallback>()))
                                oLogger.LogInformationMessage(string.Concat("Error while subscribing call back for RFQ ID ", MessageData[1]));
                            else
                                oLogger.LogInformationMessage(string.Concat("Subscribed call back for RFQ ID ", MessageData[1]));

                            // The confirmation goes out whether or not TryAdd succeeded.
                            await OperationContext.Current.GetCallbackChannel<IEQCWSCallback>().ExchangeWSMessage(CreateMessage("Subscribed for RFQ ID : " + MessageData[1], "SUBSCRIBE"));
                        }
                        else
                        {
                            //Query for Changing New callback channel
                            if (!oSubscriptionDictionary.TryRemove(MessageData[1], out callbackMaster))
                            {
                                // TryRemove fails only if another thread removed the key after the
                                // ContainsKey check; the caller is then neither registered nor
                                // notified.
                                oLogger.LogErrorMessage("Error in Unsubscribe for Closed connenction.");
                                return;
                            }
                            oLogger.LogDebugMessage("User Unsubscribed for Closed connenction in Order Response.....");

                            // The old channel is removed before the current caller's channel is
                            // added, so a reconnecting client takes over the key. If another
                            // thread re-adds the key in between, TryAdd fails and no confirmation
                            // is sent.
                            if (!oSubscriptionDictionary.TryAdd(MessageData[1], OperationContext.Current.GetCallbackChannel<IEQCWSCallback>()))
                            {
                                oLogger.LogErrorMessage("Error while subscribing call back for RFQ ID: " + MessageData[1] + ".");
                                return;
                            }
                            oLogger.LogDebugMessage("User subscribed.");
                            oLogger.LogInformationMessage("Subscribed|Subscribed for master Parent RFQ ID : " + MessageData[1]);
                            await OperationContext.Current.GetCallbackChannel<IEQCWSCallback>().ExchangeWSMessage(CreateMessage("Subscribed for Parent RFQ ID : " + MessageData[1], "SUBSCRIBE"));
                        }
                        break;

                    case "MASTERUNSUBSCRIBE":
                        oLogger.LogInformationMessage("Master Unsubscribe for RFQ ID : " + MessageData[1] + ".");
                        // The removed channel is the one stored for the key, which need not belong
                        // to the caller. That stored channel is the one told it is unsubscribed.
                        if (oSubscriptionDictionary.ContainsKey(MessageData[1]))
                        {
                            if (!oSubscriptionDictionary.TryRemove(MessageData[1], out callbackMaster))
                                await callbackMaster.ExchangeWSMessage(CreateMessage("Error while unsubscribing call back for Parent RFQ ID " + MessageData[1] + ".", "NOTIFICATION"));
                            await callbackMaster.ExchangeWSMessage(CreateMessage("Unsubscribed for Parent RFQ ID : " + MessageData[1], "UNSUBSCRIBE"));
                        }
                        break;
                }

                oLogger.LogInformationMessage("End of ExchangeWSMessage method");
            }
            catch (Exception ex)
            {
                // Both the innermost and outer messages are logged, and no exception leaves this
                // method.
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                oLogger.LogErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Sends one response to the channel stored under oCallbackData.ParentRFQID. A miss is
        /// retried up to five times, with a blocking 5-second sleep after each one. A subscription
        /// present by the fifth check, at about 20 s, still gets the message; after the fifth miss
        /// the method gives up at about 25 s. Because the method is async void, callers cannot
        /// await it, and errors end in the catch.
        /// </summary>
        public async void InvokeWSCallback(WSResponseDTO oCallbackData)
        {
            IEQCWSCallback oCallback = null;
            int iTimeout = 0;

            try
            {
                oLogger.LogInformationMessage(string.Concat("InvokeWSCallback Response received for Parent RFQ ID: ", oCallbackData.ParentRFQID, " and Child RFQ ID: ", oCallbackData.strChildRFQID));
                while (iTimeout < 5) // pass message only if subscription is present
                {
                    // While the map is null, each pass is counted without sleeping, so the five
                    // passes end at once.
                    if (oSubscriptionDictionary != null)
                    {
                        if (!oSubscriptionDictionary.TryGetValue(oCallbackData.ParentRFQID, out oCallback))
                        {
                            oLogger.LogInformationMessage("Subscription not found for Quote ID:" + oCallbackData.strChildRFQID);
                            oLogger.LogDebugMessage("Re-try count = " + (iTimeout + 1).ToString() + ".");
                            iTimeout += 1;
                            System.Threading.Thread.Sleep(5000);
                            continue;
                        }
                        oLogger.LogInformationMessage("Subscription found for Quote ID: " + oCallbackData.strChildRFQID + ".");
                        // The callback proxy is cast to IChannel to read its state. A channel that
                        // is not Opened ends the call without a retry, and its entry stays in the
                        // map.
                        if (((IChannel)oCallback).State != CommunicationState.Opened)
                        {
                            oLogger.LogInformationMessage("Connection state closed for Quote ID: " + oCallbackData.strChildRFQID);
                            return;
                        }
                        // The type and content are copied from the DTO into the client-facing
                        // JSON, and the IDs are not included.
                        await oCallback.ExchangeWSMessage(CreateMessage(oCallbackData.MessageContent, oCallbackData.MesssageType));
                        oLogger.LogInformationMessage(string.Concat("Message retured for Quote ID: ", oCallbackData.ParentRFQID, " and child RFQ ID: ", oCallbackData.strChildRFQID, "."));
                        break;
                    }
                    else
                        iTimeout += 1;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Broadcasts one response to every subscribed client whose channel is still open, whatever
        /// its RFQ ID.
        /// </summary>
        public async void RespondClientWithLatestRFQ(WSResponseDTO oCallbackData)
        {
            try
            {
                IEQCWSCallback oCallback = null;

                oLogger.LogInformationMessage("-----------------------------------Inside RespondClientWithLatestRFQ----------------------------");

                if (oSubscriptionDictionary == null)
                    return;

                oLogger.LogInformationMessage("Logged in user count : " + oSubscriptionDictionary.Count);

                oLogger.LogInformationMessage("Number of users present in Dict : " + oSubscriptionDictionary.Keys.Count);

                // Works from a snapshot of the keys. Entries removed later are skipped by
                // TryGetValue, and entries added later are not reached.
                string[] arrKeys = oSubscriptionDictionary.Keys.ToArray();
                for (int i = 0; i < arrKeys.Length; i++)
                {
                    oLogger.LogInformationMessage("User : " + i.ToString() + " " + arrKeys[i]);
                }

                try
                {
                    for (int i = 0; i < arrKeys.Length; i++)
                    {
                        oLogger.LogInformationMessage("Start of InvokeWSCallback method : " + arrKeys[i]);
                        if (!oSubscriptionDictionary.TryGetValue(arrKeys[i], out oCallback))
                        {
                            oLogger.LogInformationMessage("Checking index value for exception INSIDE IF :-> " + i.ToString());
                            oLogger.LogInformationMessage(" User [ " + arrKeys[i] + " ] is not subscribed");
                            continue;
                        }

                        // Closed or faulted channels are skipped but not removed, so later
                        // broadcasts test them again.
                        if (((IChannel)oCallback).State != CommunicationState.Opened)
                        {
                            oLogger.LogInformationMessage("Checking index value for exception INSIDE ELSE IF :-> " + i.ToString());
                            oLogger.LogInformationMessage(" Connection state closed for " + arrKeys[i]);
                            continue;
                        }
                        else
                        {
                            oLogger.LogInformationMessage("Successfully sent :-> " + i.ToString());
                            await oCallback.ExchangeWSMessage(CreateMessage(oCallbackData.MessageContent, oCallbackData.MesssageType));
                        }
                    }
                    oLogger.LogInformationMessage("End of InvokeWSCallback method.");
                    return;
                }
                catch (Exception ex)
                {
                    // The first send that throws ends the whole loop, so keys after it receive
                    // nothing in this broadcast.
                    oLogger.LogErrorMessage("Message while sending data -> " + ex.GetBaseException().Message);
                    return;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Wraps text as a WebSocket text message whose body is the JSON of a WSClientResponseDTO.
        /// The type defaults to NOTIFICATION. The method returns null if building the message
        /// throws.
        /// </summary>
        private Message CreateMessage(string msgText, string MessageType = "NOTIFICATION")
        {
            Message retVal = null;
            WSClientResponseDTO oClientResponse = null;
            try
            {
                oClientResponse = new WSClientResponseDTO();
                oClientResponse.MessageContent = msgText;
                oClientResponse.MesssageType = MessageType;

                // ByteStreamMessage sends the UTF-8 bytes as they are, without an envelope. For
                // example, ("Unsubscribed for Parent RFQ ID : R1", "UNSUBSCRIBE") becomes
                // {"MesssageType":"UNSUBSCRIBE","MessageContent":"Unsubscribed for Parent RFQ ID :
                // R1"}, with fields in DataMember Order.
                retVal = ByteStreamMessage.CreateMessage(new ArraySegment<byte>(Encoding.UTF8.GetBytes(ParseToJSONMessage(oClientResponse, typeof(WSClientResponseDTO)))));
                // Sets the frame type to Text, so the client receives the JSON as a text frame.
                retVal.Properties["WebSocketMessageProperty"] = new WebSocketMessageProperty { MessageType = WebSocketMessageType.Text };
            }
            catch (Exception) { }
            return retVal;
        }

        /// <summary>
        /// Method to parse custom message type to JSON type
        /// </summary>
        /// <param name="oMessage">object</param>
        /// <param name="type">System.Type</param>
        /// <returns>string</returns>
        internal string ParseToJSONMessage(object oMessage, Type type)
        {
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();

                // The serializer uses the DataMember names and Order of the given type, so type
                // must match oMessage's contract.
                var ser = new DataContractJsonSerializer(type);
                ser.WriteObject(ms, oMessage);
                // The stream must be rewound, or the reader would start at the end and return "".
                ms.Position = 0;

                StreamReader sr = new StreamReader(ms);
                return sr.ReadToEnd();
            }
            catch (Exception)
            {
                // On a serialization failure the result is "", which CreateMessage sends as an
                // empty body.
                return string.Empty;
            }
            finally
            {
                ms = null;
            }
        }

        #region "Outer Layer Methods"

        /// <summary>
        /// Registers the caller's channel only if the key is absent. Unlike MASTERSUBSCRIBE, it
        /// never replaces an existing channel and sends no confirmation.
        /// </summary>
        public void Subscribe(string ParentRFQID)
        {
            try
            {
                this.oLogger.LogInformationMessage("Start of Subscribe method");

                if (oSubscriptionDictionary == null)
                    oSubscriptionDictionary = new ConcurrentDictionary<string, IEQCWSCallback>();

                if (!oSubscriptionDictionary.ContainsKey(ParentRFQID))
                {
                    if (!oSubscriptionDictionary.TryAdd(ParentRFQID, OperationContext.Current.GetCallbackChannel<IEQCWSCallback>()))
                        this.oLogger.LogInformationMessage("Error while subscribing call back for Login Id " + ParentRFQID + ".");
                }
                this.oLogger.LogInformationMessage("End of Subscribe method");
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Removes the key without notifying the stored channel. Failures are only logged.
        /// </summary>
        public void UnSubscribe(string ParentRFQID)
        {
            IEQCWSCallback callbackMaster = null;
            try
            {
                this.oLogger.LogInformationMessage("Start of UnSubscribe method");

                if (oSubscriptionDictionary.ContainsKey(ParentRFQID))
                {
                    if (!oSubscriptionDictionary.TryRemove(ParentRFQID, out callbackMaster))
                        this.oLogger.LogInformationMessage("Error while Unsubscribing call back for Login Id " + ParentRFQID + ".");
                }
                this.oLogger.LogInformationMessage("End of UnSubscribe method");
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
        }
        #endregion

        internal static Logger InitializeLogger(string SystemName, string LoginID = "Auto")
        {
            Logger oLogger = null;
            try
            {
                // The log directory is the directory part of ServiceLogPath, and the level and
                // file format come from LogLevel and WriteLogFileFormat.
                oLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                    PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                // Size control is enabled only for the exact values "YES" or "Y", so "yes" leaves
                // it off.
                if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES")
                    || (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
                    oLogger.SetLogSizeControlParams(LogGrowthIsControlled: true, FileSizeLimitInKiloBytes: Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                return oLogger;
            }
            catch (Exception)
            {
                // The fallback rebuilds the logger with a fixed "DEBUG" level and "INTERNAL"
                // format. Here an unparsable size limit such as "abc" becomes 1024 instead of
                // throwing.
                oLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                    "DEBUG", "INTERNAL");
                if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES")
                    || (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
                    oLogger.SetLogSizeControlParams(LogGrowthIsControlled: true, FileSizeLimitInKiloBytes: int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out int maxSizeKb) ? maxSizeKb : 1024);
                return oLogger;
            }
        }

    }
}
