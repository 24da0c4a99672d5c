/*
 * A duplex WCF service that keeps WebSocket client connections grouped by login ID and pushes JSON
 * text messages to them. ExchangeWSWFMessage reads pipe-delimited UTF-8 text from a client. A
 * first field of MASTERSUBSCRIBE or MASTERUNSUBSCRIBE adds or drops connections under the login in
 * the second field, a heartbeat is echoed, and any other text is broadcast to the other
 * connections. ResponseAfterQueueMovement pushes a queued notification to every connection, with
 * text and an applicability flag fetched per login from the database by
 * checkIsMesageApplicableforLogin. Both broadcasts drop connections that are no longer open, and
 * every reply is built by CreateMessage.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.WSWFCallback.DataContract;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.WebSockets;
using System.Runtime.Serialization.Json;
using System.Text;
using System.ServiceModel.Channels;
using System.Threading.Tasks;


namespace PelroRio.Services.WSWFCallback
{
    public class WSWFCallback : IWSWFCallback
    {
        /// <summary>
        /// Shared by every service instance because it is static. The outer key is the login ID and
        /// the inner key is a connection's channel hash code. It stays null until the first
        /// non-empty client message.
        /// </summary>
        internal static ConcurrentDictionary<string, ConcurrentDictionary<int, IWSWF>> oSubscriptionDictionary;
        internal WSWFResponseDTO[] oServiceResponse;
        internal Logger oLogger;
        public WSWFCallback()
        {            
            // Each instance gets its own logger, passing "WFL" as the login argument.
            oLogger = InitializeLogger("WSWFCallbackService", "WFL");
        }
        /// <summary>
        /// Handles every raw message from a client connection. The channel's hash code identifies
        /// the connection: it is the inner dictionary key and lets the broadcast skip the sender.
        /// Any exception is caught and logged by the outer handler, including a subscribe command
        /// that has no '|' and login ID.
        /// </summary>
        public async Task ExchangeWSWFMessage(Message msg)
        {
            string[] MessageData;
            int channelHashCode;
            string LoginId = string.Empty;
            ConcurrentDictionary<int, IWSWF> oCallbackMasterDict;

            try
            {
                // The caller's duplex callback proxy is used to reply to the sender and is stored
                // per connection on subscribe.
                IWSWF callback = System.ServiceModel.OperationContext.Current.GetCallbackChannel<IWSWF>();
                channelHashCode = System.ServiceModel.OperationContext.Current.Channel.GetHashCode();

                // Returns before the dictionary is created, so an empty message neither subscribes
                // nor gets a reply.
                if (msg.IsEmpty)
                {
                    return;
                }
                // Created on first use. Until then ResponseAfterQueueMovement finds it null and
                // sends nothing.
                if (oSubscriptionDictionary == null)
                {
                    oSubscriptionDictionary = new ConcurrentDictionary<string, ConcurrentDictionary<int, IWSWF>>();
                }

                // The body arrives as bytes and is split on '|'. For example,
                // "MASTERSUBSCRIBE|user1" gives the command "MASTERSUBSCRIBE" and the login ID
                // "user1".
                byte[] Msg = msg.GetBody<byte[]>();
                var strMsg = System.Text.Encoding.UTF8.GetString(Msg);
                MessageData = strMsg.Split('|');

                if (MessageData != null && MessageData.Length > 0)
                {                   

                    // Only the command is trimmed and upper-cased. The login ID is used exactly as
                    // sent, so "user1" and " user1" are separate keys.
                    switch (MessageData[0].Trim().ToUpper())
                    {
                        case "MASTERSUBSCRIBE":
                            // For the first connection of a login, a new set holding only this
                            // connection is stored under the login.
                            if (!oSubscriptionDictionary.ContainsKey(MessageData[1]))
                            {
                                oCallbackMasterDict = new ConcurrentDictionary<int, IWSWF>();
                                oCallbackMasterDict.TryAdd(channelHashCode, callback);
                                // This fails if another call stored the same login after the
                                // ContainsKey check. The error is logged, this connection is not
                                // added to that set, and the SUBSCRIBE reply below is still sent.
                                if (!oSubscriptionDictionary.TryAdd(MessageData[1], oCallbackMasterDict))
                                {
                                    oLogger.LogErrorMessage("Error while subscribing call back for LoginId " + MessageData[1]);                               
                                }
                                else
                                {
                                    oLogger.LogInformationMessage("1st call back subscribed for LoginId:->[" + MessageData[1] + "] and HashCode:->[" + channelHashCode.ToString()+"]");
                                }
                                
                                await callback.ExchangeMessage(CreateMessage("Subscribed for LoginID : " + MessageData[1], "SUBSCRIBE"));
                                
                            }
                            else
                            {
                                if (!oSubscriptionDictionary.TryGetValue(MessageData[1], out oCallbackMasterDict))
                                {
                                    oLogger.LogErrorMessage("Error while subscribing call back for login id" + MessageData[1] + ", with channle id:" + channelHashCode.ToString());
                                    return;
                                }
                                // TryAdd keeps any existing entry for the same hash code, so a
                                // repeated subscribe from one connection only repeats the
                                // confirmation. The logged count is the number of connections
                                // under this login.
                                oCallbackMasterDict.TryAdd(channelHashCode, callback);
                                oLogger.LogInformationMessage("CALLBACK subscription no:" + oCallbackMasterDict.Count.ToString() + " for LoginId:->[" + MessageData[1] + "] with HashCode:->[" + channelHashCode.ToString() + "]");
                                await callback.ExchangeMessage(CreateMessage("Subscribed for LoginId :" + MessageData[1], "SUBSCRIBE"));
                            }
                            break;
                        case "MASTERUNSUBSCRIBE":
                            oLogger.LogInformationMessage("Master UnSubscribe");
                            // Removes the whole entry for the login, so every connection under it
                            // stops receiving broadcasts, not only the sender.
                            if (oSubscriptionDictionary.ContainsKey(MessageData[1]))
                            {
                                if (!oSubscriptionDictionary.TryRemove(MessageData[1], out oCallbackMasterDict))
                                {
                                    await callback.ExchangeMessage(CreateMessage("Error while unsubscribing for login id" + MessageData[1] + ".", "NOTIFICATION"));                                    
                                }

                                // The reply below goes through the callback value that this
                                // removal returns.
                                oCallbackMasterDict.TryRemove(channelHashCode, out callback);
                                oLogger.LogInformationMessage("CALLBACK subscription removed for LoginId:->[" + MessageData[1] + "] with HashCode:->[" + channelHashCode.ToString() + "]");
                                await callback.ExchangeMessage(CreateMessage("Unsubscibed for LoginId:" + MessageData[1], "UNSUBSCRIBE"));
                                
                            }
                            break;
                        // Matching is on the upper-cased command, so "--heartbeat--" in any case
                        // gets a HEARTBEAT reply that goes only to the sender.
                        case "--HEARTBEAT--":
                            await callback.ExchangeMessage(CreateMessage("--heartbeat--", "HEARTBEAT"));
                            break;
                        default:
                            //messgae comes from client that should be broadcasted to all the subscribers
                            if (oSubscriptionDictionary != null)
                            {
                                try
                                {


                                    // Any other text goes to every open connection of every login
                                    // except the sender, as a NOTIFICATION carrying only
                                    // MessageData[0]. For example, "Hello|x" forwards "Hello" with
                                    // its case kept.
                                    Parallel.ForEach(oSubscriptionDictionary, (item) =>
                                    {
                                        var loginID = item.Key;
                                        var userscallbackdict = item.Value;

                                        if (userscallbackdict.Count > 0)
                                        {

                                            // The async lambda is passed where an Action is
                                            // expected, so Parallel.ForEach returns once each send
                                            // has started, not finished. Send failures are logged
                                            // by the inner catch.
                                            Parallel.ForEach(userscallbackdict, async channels =>
                                            {

                                                try
                                                {
                                                    // Connections whose channel is no longer Opened are
                                                    // removed from the set while it is being enumerated,
                                                    // which ConcurrentDictionary allows.
                                                    if (((IChannel)channels.Value).State != System.ServiceModel.CommunicationState.Opened)
                                                    {
                                                        oLogger.LogInformationMessage(((IChannel)channels.Value).State.ToString() + "L:->[" + loginID + "]||HC:->[" + channels.Key.ToString() + "]||CommunicationState:" + ((IChannel)channels.Value).State.ToString() + "||Removed from list");
                                                        userscallbackdict.TryRemove(channels.Key, out IWSWF removed);
                                                    }
                                                    else if (!channels.Key.Equals(channelHashCode))
                                                    {
                                                        oLogger.LogInformationMessage("L:->[" + loginID + "]||HC:->[" + channels.Key.ToString() + "]||Msg:->" + MessageData[0] + "..Exchange Successfull.");
                                                        await channels.Value.ExchangeMessage(CreateMessage(MessageData[0], "NOTIFICATION"));


                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    oLogger.LogErrorMessage("Message while sending data ->" + ex.GetBaseException().Message);
                                                }
                                            });
                                        }
                                    });
                                }
                                catch (Exception ex)
                                {
                                    oLogger.LogErrorMessage("Message while sending data ->" + ex.GetBaseException().Message);
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                oLogger.LogErrorMessage(ex.Message);
            }
        }
        /// <summary>
        /// Wraps text in a WSClientResponseDTO, serializes it to JSON and returns it as a raw
        /// byte-stream message. For example, CreateMessage("--heartbeat--", "HEARTBEAT") carries
        /// {"MesssageType":"HEARTBEAT","MessageContent":"--heartbeat--"}. Any exception is
        /// swallowed and null is returned.
        /// </summary>
        private Message CreateMessage(string msgText, string MessageType = "NOTIFICATION")
        {
            Message soapResponse = null;
            WSClientResponseDTO ServiceResponse = null;
            try
            {
                ServiceResponse = new WSClientResponseDTO();

                ServiceResponse.MessageContent = msgText;
                ServiceResponse.MesssageType = MessageType;
                soapResponse = System.ServiceModel.Channels.ByteStreamMessage.CreateMessage(new ArraySegment<byte>(System.Text.Encoding.UTF8.GetBytes(ParseToJSONMessage(ServiceResponse, typeof(WSClientResponseDTO)))));
                // Marks the message as a WebSocket text frame. The transport looks the property up
                // by this name.
                soapResponse.Properties["WebSocketMessageProperty"] =
                 new System.ServiceModel.Channels.WebSocketMessageProperty
                 {
                     MessageType = WebSocketMessageType.Text
                 };
            }
            catch (Exception)
            {
            }
            return soapResponse;
        }

        /// <summary>
        /// DataContractJsonSerializer uses the DataMember attributes for field names and order.
        /// Returns an empty string if serialization fails.
        /// </summary>
        internal string ParseToJSONMessage(object oMessage, Type type)
        {
            try
            {
                MemoryStream mm = new MemoryStream();
                DataContractJsonSerializer ser = new DataContractJsonSerializer(type);
                ser.WriteObject(mm, oMessage);
                // Rewinds the stream after writing, because otherwise ReadToEnd would start at the
                // end and return nothing.
                mm.Position = 0;
                StreamReader strm = new StreamReader(mm);
                return strm.ReadToEnd();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Pushes a queued notification to every open connection, and unlike the client broadcast
        /// it skips none. The text is replaced per login and suffixed with the login's flag, so
        /// clients get the message even when the flag is False. Sends are not awaited, so the
        /// returned task is already complete.
        /// </summary>
        public Task ResponseAfterQueueMovement(WSWFResponseDTO oCallbackData)
        {
            oLogger.LogInformationMessage("Message successefully recieved by callback service:->[" + oCallbackData.MessageContent + "]");

            // Nothing has subscribed yet, so there is no one to notify.
            if (oSubscriptionDictionary == null)
            {
                oLogger.LogWarningMessage("SubscriptionDictionary is null.");
                return Task.CompletedTask;
            }
            try
            {
                Parallel.ForEach(oSubscriptionDictionary, (item) =>
                {
                    var loginID = item.Key;
                    var userscallbackdict = item.Value;
                    // Each login starts from the original content, because the check below
                    // rewrites its ref argument.
                    var CBmessage = oCallbackData.MessageContent;


                    bool isApplicableforDevice = checkIsMesageApplicableforLogin(loginID, ref CBmessage);
                    // Appends "::" and the flag. For example, content "u1:a::b::42" that the
                    // database approves with callback text "msg" becomes "msg::True".
                    CBmessage = CBmessage + ":" + ":" + isApplicableforDevice.ToString();

                    // Logins with no connections are removed here. A login whose last connections
                    // are pruned during this pass stays until a later call finds its set empty.
                    if (userscallbackdict.Count > 0)
                    {
                        Parallel.ForEach(userscallbackdict, async channels =>
                        {

                            try
                            {
                                if (((IChannel)channels.Value).State != System.ServiceModel.CommunicationState.Opened)
                                {
                                    userscallbackdict.TryRemove(channels.Key, out IWSWF result);
                                    oLogger.LogWarningMessage("CommunicationState:-> " + ((IChannel)channels.Value).State.ToString() + "|| Removed from list, LID:[" + loginID + "]||HC:[" + channels.Key.ToString() + "]");

                                }
                                else
                                {
                                    await channels.Value.ExchangeMessage(CreateMessage(CBmessage, oCallbackData.MessageType));
                                    oLogger.LogInformationMessage("MEX_SUCCESSFULL:[" + channels.Key.ToString() + "]" + loginID +"{"+ CBmessage+"}");


                                }

                            }
                            catch (Exception ex)
                            {
                                oLogger.LogErrorMessage("MEX_FAILED:[" + channels.Key.ToString() + "]" + loginID +"{"+ CBmessage+"} Cause:-> " + ex.Message + System.Environment.NewLine + ex.StackTrace.ToString());
                            }
                        });
                    }
                    else
                    {
                        //Remove the empty channels loginid
                        oSubscriptionDictionary.TryRemove(loginID, out ConcurrentDictionary<int, IWSWF> result);
                    }

                });
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while sending data ->" + ex.GetBaseException().Message);
            }
            return Task.CompletedTask;
        }


        /// <summary>
        /// Asks the common database whether a callback message applies to a login and gets the text
        /// to send it. The message needs at least three "::" parts. For "u1:a::b::42", the current
        /// login is "u1", the text before the first ':', and the device ID is 42. Any failure
        /// returns true with the message unchanged: too few parts, a non-numeric ID, no rows, or a
        /// database error.
        /// </summary>
        public bool checkIsMesageApplicableforLogin(string tobeNotifiedLoginId, ref string CallbackMessageAsItis)
        {
            bool isMessageApplicableforUser = true;
            string currentLoggedInId, deviceid;
            System.Text.StringBuilder buildQuery = new System.Text.StringBuilder();

            try
            {
                string[] delimiters = { "::" };
                currentLoggedInId = CallbackMessageAsItis.Split(delimiters, StringSplitOptions.None)[0].Split(':')[0];
                deviceid = CallbackMessageAsItis.Split(delimiters, StringSplitOptions.None)[2];

                buildQuery.Append(" SELECT * ");
                buildQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.").Append("CheckIFCBMessageApplicableToThisUser");
                // String arguments are N'' Unicode literals with single quotes doubled. The device
                // ID is inserted as the number that long.Parse produced.
                buildQuery.Append("(N'").Append(tobeNotifiedLoginId.Replace("'", "''")).Append("',").Append(long.Parse(deviceid.Trim())).Append(",N'").Append(currentLoggedInId.Replace("'", "''")).Append("'");
                buildQuery.Append(",N'").Append(CallbackMessageAsItis.Replace("'", "''")).Append("')");


                IFINIQDBAccess oAccesor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                System.Data.DataTable dt = oAccesor.GetDataTable(buildQuery.ToString());

                // Only the first row is read. "YES" in Applicable, in any case, means applicable,
                // and both outcomes replace the message with the CallBackMessage column.
                if (dt != null)
                {
                    if (dt.Rows[0]["Applicable"].ToString().ToUpper() == "YES")
                    {
                        isMessageApplicableforUser = true;
                        CallbackMessageAsItis = dt.Rows[0]["CallBackMessage"].ToString();
                    }
                    else
                    {
                        isMessageApplicableforUser = false;
                        CallbackMessageAsItis = dt.Rows[0]["CallBackMessage"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message.ToString());
            }
            return isMessageApplicableforUser;
        }
        /// <summary>
        /// Removes every connection of a login at once. It is not an operation of IWSWFCallback.
        /// </summary>
        public void UnSubscribe(string LoginID)
        {
            try
            {
                oLogger.LogInformationMessage("Start of UnSubscribe method");
                if (oSubscriptionDictionary.ContainsKey(LoginID))
                {
                    // A failed removal is logged at information level, the same as a success.
                    if (!oSubscriptionDictionary.TryRemove(LoginID, out ConcurrentDictionary<int, IWSWF> result))
                    {
                        oLogger.LogInformationMessage("Error while Unsubscribing call back for Login Id " + LoginID + ".");
                    }
                    else
                    {
                        oLogger.LogInformationMessage("CALLBACK subscription removed for LoginId:->[" + LoginID + "]");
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
        /// Builds a logger from the LOG section of the INI settings. The log directory is the
        /// directory part of ServiceLogPath. Size control is on only when ControlLogFileGrowth is
        /// exactly "YES" or "Y".
        /// </summary>
        internal static Logger InitializeLogger(string SystemName, string LoginID = "Auto")
        {
            Logger oLogger = null;
            try
            {
                oLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES") || (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
                {
                    // A non-numeric maximum size makes Convert.ToInt32 throw, which moves control
                    // to the catch block and rebuilds the logger with defaults.
                    oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                return oLogger;
            }
            catch (Exception)
            {
                // The fallback logger uses DEBUG level and INTERNAL format. Here an unparseable
                // size falls back to 1024 KB instead of throwing.
                oLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES") || (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
                {
                    int maxSizeKb;
                    oLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return oLogger;
            }
        }
    }
}
