/*
 * Keeps two process-wide maps keyed by login ID: one holds each client's WCF callback channel, the
 * other a request string per login. Clients subscribe and unsubscribe by sending
 * MASTERSUBSCRIBE|login or MASTERUNSUBSCRIBE|login through ExchangeWSMessage_RatesViewer, or by
 * calling Subscribe_RatesViewer and UnSubscribe_RatesViewer; other commands are ignored.
 * InvokeWSCallback_RatesViewer pushes one DTO as a JSON text frame to every subscriber and prunes
 * channels that are no longer open. Static helpers let other code store and read the per-login
 * request strings, which works only after a subscribe path has created the maps.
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
    /// WSCallback Service is used to push Trade Response messages to client(SOD) application.
    /// </summary>    
    public class WSCallback_RatesViewer : IWSCallback_RatesViewer
    {
        /// <summary>
        /// Shared across all instances, with one callback channel per login. It stays null until a
        /// subscribe path creates it together with the request map.
        /// </summary>
        internal static ConcurrentDictionary<string, IWS_RatesViewer> oSubscriptionDictionary_RatesViewer;

        /// <summary>
        /// This dictonary is used to save user subscription request to send other events based on user LoginID and Request
        /// to.
        /// </summary>
        internal static ConcurrentDictionary<string, string> oSubscriptionRequestDictionary_RatesViewer;
       

        internal WSResponseDTO[] oServiceResponse;
        internal Logger oLogger;
       

        public WSCallback_RatesViewer()
        {
            // Uses its own system name, so its log output is kept apart from the RFQ service's.
            this.oLogger = InitializeLogger("WSCallbackServiceRV", "Auto");
          
        }

        /// <summary> 
        /// This WCF contract method should be used by clients(SOD) to subscribe or unsubscribe for 'Trade Acceptance' responses using their registered LoginID. 
        /// </summary>
        public async Task ExchangeWSMessage_RatesViewer(Message msg)
        {
            String sMesssageType = String.Empty;
            String[] oMessageData;
            IWS_RatesViewer callbackMaster;
            try
            {
                oLogger.LogInformationMessage("Start of ExchangeWSMessage method");
                // The caller's channel is read and logged before the empty check.
                callbackMaster = OperationContext.Current.GetCallbackChannel<IWS_RatesViewer>();
                oLogger.LogInformationMessage("callback object for LoginID " + callbackMaster.ToString() 
                    + ". Connection state: " + ((IChannel)callbackMaster).State.ToString());
                // An empty body is a keep-alive and leaves both maps untouched.
                if (msg.IsEmpty)
                {
                    return;
                }
                // Both maps are created together, so code that finds the callback map present can
                // rely on the request map existing too.
                if (oSubscriptionDictionary_RatesViewer == null)
                {
                    oSubscriptionDictionary_RatesViewer = new ConcurrentDictionary<string, IWS_RatesViewer>();
                    oSubscriptionRequestDictionary_RatesViewer = new ConcurrentDictionary<string, string>();
                }
                Byte[] body = msg.GetBody<byte[]>();
                String sJSONData = System.Text.UTF8Encoding.UTF8.GetString(body);

                // Splits the UTF-8 text on '|' into command and login; for example,
                // "MasterSubscribe|u7" gives ["MasterSubscribe","u7"]. A message without '|'
                // throws when the login token is read, and the error is only logged.
                oMessageData = sJSONData.Split('|');
                if (oMessageData != null && oMessageData.Length > 0)
                {
                    switch (oMessageData[0].Trim().ToUpper())
                    {
                        case "MASTERSUBSCRIBE":
                            oLogger.LogInformationMessage("User added for 5555master....." + oMessageData[1]);
                            // A new login adds the caller's channel and gets a SUBSCRIBE reply,
                            // even if TryAdd reported failure.
                            if (!(oSubscriptionDictionary_RatesViewer.ContainsKey(oMessageData[1])))
                            {
                                if (!oSubscriptionDictionary_RatesViewer.TryAdd(oMessageData[1], OperationContext.Current.GetCallbackChannel<IWS_RatesViewer>()))
                                {
                                    oLogger.LogInformationMessage("Error while subscribing call back for LoginId " + oMessageData[1]);
                                }
                                else
                                {
                                    oLogger.LogInformationMessage("Subscribed call back for LoginId " + oMessageData[1]);
                                }
                                await OperationContext.Current.GetCallbackChannel<IWS_RatesViewer>()
                                    .ExchangeWSMessage_RatesViewer(CreateMessage_RatesViewer("Subscribed for LoginID : " 
                                    + oMessageData[1], "SUBSCRIBE"));
                            }
                            else
                            {
                                // for fidessa case if connnection closed we need to remove and ad dit again so 
                                // in trade response no one will miss the responses 
                                if (!oSubscriptionDictionary_RatesViewer.TryRemove(oMessageData[1], out callbackMaster))
                                {
                                    oLogger.LogErrorMessage("Error in Unsubscribe for Closed connenction.");
                                    return;
                                }
                                else
                                {
                                   
                                    string request;
                                    // On resubscribe, the stored request for the login is dropped
                                    // along with the old channel. Any request saved before the
                                    // reconnect is gone until
                                    // setSubscriptionRequestInDictionary_RatesViewer is called
                                    // again.
                                    oSubscriptionRequestDictionary_RatesViewer.TryRemove(oMessageData[1], out request);
                                    oLogger.LogDebugMessage("User Unsubscribed for Closed connenction in Order Response.....");
                                    // Re-adding binds the login to the current caller's channel,
                                    // replacing one that may have closed.
                                    if (!oSubscriptionDictionary_RatesViewer.TryAdd(oMessageData[1],
                                        OperationContext.Current.GetCallbackChannel<IWS_RatesViewer>()))
                                    {
                                        oLogger.LogErrorMessage("Error while subscribing call back for Login Id " 
                                            + oMessageData[1] + ".");
                                        return;
                                    }
                                    oLogger.LogDebugMessage("User subscribed.");
                                    oLogger.LogInformationMessage("Subscribed|Subscribed for master LoginID : " + oMessageData[1]);
                                    await OperationContext.Current.GetCallbackChannel<IWS_RatesViewer>().ExchangeWSMessage_RatesViewer(CreateMessage_RatesViewer("Subscribed for LoginID : " + oMessageData[1], "SUBSCRIBE"));
                                }
                            }
                            break;

                        case "MASTERUNSUBSCRIBE":
                            oLogger.LogInformationMessage("Master UnSUBSCRIBE");
                            // A login that is not in the map gets no reply.
                            if (oSubscriptionDictionary_RatesViewer.ContainsKey(oMessageData[1]))
                            {
                                if (!oSubscriptionDictionary_RatesViewer.TryRemove(oMessageData[1], out callbackMaster))
                                {
                                    string request;
                                    oSubscriptionRequestDictionary_RatesViewer.TryRemove(oMessageData[1], out request);
                                    await callbackMaster.ExchangeWSMessage_RatesViewer(CreateMessage_RatesViewer("Error while unsubscribing call back for LoginID " + oMessageData[1] + ".", "NOTIFICATION"));
                                }
                                // The UNSUBSCRIBE confirmation goes to the channel removed from
                                // the map, which is not necessarily the caller's.
                                await callbackMaster.ExchangeWSMessage_RatesViewer(CreateMessage_RatesViewer("Unsubscribed for LoginID : " + oMessageData[1], "UNSUBSCRIBE"));
                              
                            }
                            break;

                        // Commands other than subscribe and unsubscribe are accepted and dropped;
                        // this service has no client-to-all relay.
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
                // Logs both the innermost and the top-level exception message; the caller receives
                // nothing.
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                oLogger.LogErrorMessage(ex.Message);
            }
        }

        /// <summary> 
        /// This WCF contract method should be used by this app to push trade response to client application. This method will send the 
        /// <see cref="IWS_RatesViewer">IWS_RatesViewer</see> callback routine will pass the tradeid and order status message for tradeInterest changes.
        /// </summary>
        public async void InvokeWSCallback_RatesViewer(WSResponseDTO oCallbackData)
        {
            IWS_RatesViewer clientCallback = null;
            try
            {
                // Sends nothing when there are no subscribers or the maps have not been created
                // yet.
                if (oSubscriptionDictionary_RatesViewer != null && oSubscriptionDictionary_RatesViewer.Count > 0)
                {
                  

                    // Every subscriber receives the same message, whatever LoginIDs the DTO lists.
                    // Enumerating a ConcurrentDictionary tolerates removals during the loop, which
                    // the else branch relies on. Sends are awaited one at a time.
                    foreach (var entry in oSubscriptionDictionary_RatesViewer)
                    {
                        clientCallback = entry.Value;
                        if (((IChannel)clientCallback).State == CommunicationState.Opened)
                        {
                            try
                            {
                                // A failed send is logged and the channel stays in the map; only a
                                // non-open state removes it.
                                await clientCallback.ExchangeWSMessage_RatesViewer(CreateMessage_RatesViewer(oCallbackData.MessageContent, oCallbackData.MesssageType));
                                oLogger.LogInformationMessage("RV pushed successfully to user[" + entry.Key + "]");
                            }
                            catch (Exception exSend)
                            {
                                oLogger.LogErrorMessage(exSend.GetBaseException().Message);
                            }
                        }
                        else
                        {
                            oLogger.LogInformationMessage(" Connection state closed for " + entry.Key);

                            // Removes the channel from the callback map only; the login's entry in
                            // the request map is kept. Example: with u1 open and u2 faulted, u1
                            // receives the message and u2 is removed.
                            oSubscriptionDictionary_RatesViewer.TryRemove(entry.Key, out clientCallback);
                            oLogger.LogInformationMessage(" User [ " + entry.Key + " ] is subscribed, but connection closed, removed" +
                                " from request oSubscriptionDictionary");
                        }
                    }
                    return;
                }

            }
            catch (Exception ex)
            {
                // Catches errors that escape the per-send catch; as an async void method, it never
                // surfaces them to the caller.
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
        }

        private System.ServiceModel.Channels.Message CreateMessage_RatesViewer(string msgText, string MessageType = "NOTIFICATION")
        {
            System.ServiceModel.Channels.Message oMsgContract = null;
            WSClientResponseDTO objJSONTxn = null;

            try
            {
                objJSONTxn = new WSClientResponseDTO();
                objJSONTxn.MessageContent = msgText;
                objJSONTxn.MesssageType = MessageType;
                // The DTO becomes JSON, then UTF-8 bytes wrapped in a byte-stream message, with
                // MesssageType written before MessageContent. On any error the method returns
                // null.
                oMsgContract = ByteStreamMessage.CreateMessage(
                    new ArraySegment<byte>(Encoding.UTF8.GetBytes(ParseToJSONMessage_RatesViewer(objJSONTxn,
                    typeof(WSClientResponseDTO)))));
                // The Text message type makes the WebSocket transport send a text frame.
                oMsgContract.Properties["WebSocketMessageProperty"] = new WebSocketMessageProperty
                {
                    MessageType = System.Net.WebSockets.WebSocketMessageType.Text
                };
            }
            catch (Exception)
            {
            }
            return oMsgContract;
        }

        /// <summary>
        /// Returns the JSON for the object under the given contract type, or an empty string when
        /// serialization fails.
        /// </summary>
        internal string ParseToJSONMessage_RatesViewer(object oMessage, Type type)
        {
            MemoryStream stream = null;
            DataContractJsonSerializer jsonserializer = null;
            try
            {
                stream = new MemoryStream();
                jsonserializer = new DataContractJsonSerializer(type);
                jsonserializer.WriteObject(stream, oMessage);
                // Rewinding lets the reader return what was just written rather than an empty
                // string.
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
        public void Subscribe_RatesViewer(String LoginID)
        {
            try
            {
                oLogger.LogInformationMessage("Start of Subscribe method");
                if (oSubscriptionDictionary_RatesViewer == null)
                {
                    oSubscriptionDictionary_RatesViewer = new ConcurrentDictionary<string, IWS_RatesViewer>();
                    oSubscriptionRequestDictionary_RatesViewer = new ConcurrentDictionary<string, string>();
                }
                // Adds only when the login is absent, so an existing channel is kept and no
                // confirmation is sent. The channel comes from OperationContext.Current, so this
                // must run within a WCF operation.
                if (!(oSubscriptionDictionary_RatesViewer.ContainsKey(LoginID)))
                {
                    if (!oSubscriptionDictionary_RatesViewer.TryAdd(LoginID, OperationContext.Current.GetCallbackChannel<IWS_RatesViewer>()))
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
        public void UnSubscribe_RatesViewer(String LoginID)
        {
            IWS_RatesViewer oCallback = null;
            try
            {
                oLogger.LogInformationMessage("Start of UnSubscribe method");
                // Throws before any subscribe path has created the map, and the catch logs it. The
                // login's request string is left in place.
                if (oSubscriptionDictionary_RatesViewer.ContainsKey(LoginID))
                {
                    if (!oSubscriptionDictionary_RatesViewer.TryRemove(LoginID, out oCallback))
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
                // Directory from ServiceLogPath, with level and format read from the LOG section.
                oLogger = new Logger(LoginID,
                                       SystemName,
                                       "",
                                       Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                       false,
                                       PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                       PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                // Size control needs the exact text YES or Y.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES"
                                      || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    oLogger.SetLogSizeControlParams(true,
                        Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                return oLogger;
            }
            catch (Exception)
            {
                // Fallback after any failure above, such as a non-numeric size making
                // Convert.ToInt32 throw; level DEBUG and format INTERNAL are fixed.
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
                    // TryParse keeps a bad size from throwing again; for example, "abc" falls back
                    // to 1024 KB.
                    oLogger.SetLogSizeControlParams(true,
                        int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return oLogger;
            }
        }

        /// <summary>
        /// This method is used to subscribe request in dictioanry
        /// </summary>
        /// <param name="login"></param>
        /// <param name="requset"></param>
        public static void setSubscriptionRequestInDictionary_RatesViewer(string login, string requset)
        {
            try
            {
                string existingRequest;
                // Remove-then-add replaces any earlier request, so each login holds at most one
                // request string. It throws if no subscribe path has created the map yet, and the
                // catch rethrows the exception unchanged.
                oSubscriptionRequestDictionary_RatesViewer.TryRemove(login, out existingRequest);
                oSubscriptionRequestDictionary_RatesViewer.TryAdd(login, requset);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Returns the live shared map, not a copy, so callers see later changes and can alter
        /// stored requests. It is null before the first subscription.
        /// </summary>
        public static ConcurrentDictionary<string, string> getSubscriptionReqestFromtDictionary()
        {
            try
            {
                return oSubscriptionRequestDictionary_RatesViewer;
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
