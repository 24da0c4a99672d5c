/*
 * Pushes workflow updates to clients over duplex callback channels. It keeps two static
 * dictionaries that map an id to the channel taken from the current operation context:
 * oSubscription, filled by Subscribe or a SUBSCRIBE message, and oMasterSubscription, filled by
 * MASTERSUBSCRIBE. SendMessageToServer does the main work: it reads a raw message as UTF-8 text,
 * splits it on '|', and switches on the first field, either to change a dictionary or to fan the
 * message out. Most fan-out cases ask DBWorkflowCallback for the users tied to the id in field 1
 * and send only to those found in a dictionary, while MKTVENUEREFRESH sends to every oSubscription
 * entry. RFQPicked and RFQResponse build pipe-delimited text and pass it through
 * SendMessageToServer, and the operations log errors to an INI-configured Logger rather than
 * throwing them.
 */
namespace PelroRio.Services.WorkflowCallback
{
    using PelroRio.NDLib.Core;
    using PelroRio.NDLib.Core.Com;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using PelroRio.Services.WorkflowCallback.DataContract;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Text;
    using System.Threading.Tasks;
    using Util = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER;
    using PelroRio.Services.DB_Provider;

    /// <summary>
    /// Any fault returned to a caller carries the exception details.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class WorkflowCallbackService : IWorkflowCallbackService
    {
        /// <summary>
        /// Shared by every service instance because it is static, and null until Subscribe or
        /// SendMessageToServer first creates it. The key is whatever id the caller subscribed with:
        /// an RFQ id through Subscribe, or field 1 of a SUBSCRIBE message. The value is that
        /// caller's callback channel.
        /// </summary>
        internal static ConcurrentDictionary<string, IWorkflowCallback> oSubscription;
        /// <summary>
        /// Static and lazily created like oSubscription, keyed by field 1 of a MASTERSUBSCRIBE
        /// message; RESPONSEORDER, RESPONSEPRIMKT, RESPONSERFQ, RESPONSETRADE and
        /// ONSCREENNOTIFICATION deliver only to channels held here.
        /// </summary>
        internal static ConcurrentDictionary<string, IWorkflowCallback> oMasterSubscription;
        /// <summary>
        /// Database helper that returns the user lists deciding who receives a broadcast; it is
        /// built with this instance's logger.
        /// </summary>
        private DBWorkflowCallback oDBWorkflowCallback;
        internal Logger oLogger;
        /// <summary>
        /// Scratch array, replaced on every database-driven message: the user rows from dtUsers
        /// mapped to contracts, walked by index to find subscribers.
        /// </summary>
        internal OrderResponseContract[] oOrderResponseContract;
        /// <summary>
        /// Raw user table from the most recent database lookup; overwritten by each RFQRESPONSE,
        /// RESPONSE* or ONSCREENNOTIFICATION message.
        /// </summary>
        internal DataTable dtUsers;
        /// <summary>
        /// Type filter handed to DB_GetUsers. SendMessageToServer resets it to empty on every call,
        /// and only RESPONSEORDER and RESPONSEPRIMKT set it to "ORDER".
        /// </summary>
        internal string strType = string.Empty;

        /// <summary>
        /// The logger has to exist before the database helper, because the helper is given it.
        /// </summary>
        public WorkflowCallbackService()
        {
            // Logs under system name "RFQCallBackService" with login "Auto"; see InitializeLogger
            // for how the INI LOG section shapes the output.
            this.oLogger = InitializeLogger("RFQCallBackService", "Auto");
            this.oDBWorkflowCallback = new DBWorkflowCallback(this.oLogger);
        }
        /// <summary>
        /// Subscribe is used to initailize the Callback method
        /// </summary>
        /// <param name="RFQId"></param>
        public void Subscribe(string RFQId)
        {
            try
            {
                this.oLogger.LogInformationMessage("Start of Subscribe method");

                //Create a new ConcurrentDictionary for server
                if (oSubscription == null)
                {
                    // The dictionary is created on first use, here or in SendMessageToServer, so
                    // whichever runs first sets it up.
                    oSubscription = new ConcurrentDictionary<string, IWorkflowCallback>();
                }

                //Subscribe to the RFQ if not subscribed. If the callback
                //channel is not present in the dictionary then add
                //the subscription to the dictionary.
                if (!oSubscription.ContainsKey(RFQId))
                {
                    // The channel comes from OperationContext.Current, so this must run inside a
                    // duplex service call. TryAdd fails only when another thread added the same id
                    // between the ContainsKey check and here; that first channel is then kept and
                    // the failure is only logged.
                    if (!oSubscription.TryAdd(RFQId, OperationContext.Current.GetCallbackChannel<IWorkflowCallback>()))
                    {
                        this.oLogger.LogInformationMessage("Error while subscribing call back for RFQ Id " + RFQId + ".");
                    }
                }

                this.oLogger.LogInformationMessage("End of Subscribe method");
            }
            catch (Exception s)
            {
                // Only the base exception message is logged; the caller gets no fault, because the
                // exception is swallowed here.
                this.oLogger.LogErrorMessage(s.GetBaseException().Message);
            }
        }

        /// <summary>
        /// RFQ Pick is used to update the callback to clients when the contract owner does a 
        /// pick
        /// </summary>
        /// <param name="RFQId"></param>
        /// <param name="LoginGroup"></param>
        /// <param name="LoginId"></param>
        public async void RFQPicked(string RFQId, string LoginGroup, string LoginId)
        {

            // async void means callers cannot await this or see its errors; everything after the
            // first await runs without them, and failures end up only in the log.
            IWorkflowCallback callback = null;

            // If neither Subscribe nor SendMessageToServer has run yet, oSubscription is null, the
            // lookup throws, and the catch below logs it.
            try
            {
                this.oLogger.LogInformationMessage("Start of RFQPicked method");

                //CHeck whether the RFQ is already in the dictionary. If in the dictionary
                //then proceed with the update
                if (!oSubscription.TryGetValue(RFQId, out callback))
                {
                    // With no subscription for this RFQ id, nothing is sent and the method returns
                    // before its end log line.
                    this.oLogger.LogInformationMessage("Subscription failed for RFQ ID:" + RFQId);
                    return;
                }

                //Check whether the channel is alive before proceeding to update
                if (((IChannel)callback).State != CommunicationState.Opened)
                {
                    // The stored object is cast to IChannel to read its state; any state other
                    // than Opened (Created, Opening, Closing, Closed, Faulted) stops the update.
                    this.oLogger.LogInformationMessage("Connection failed for RFQID.[" + RFQId + "]State:" + ((IChannel)callback).State.ToString());
                    return;
                }

                //Send message to callback subscribers(Clients)
                string msgTextToClient = string.Format("RFQPICKED|{0}|{1}|{2}", RFQId, LoginId, LoginGroup);
                // Field order is id, login, group, which differs from the parameter order. For
                // example RFQId R1, LoginGroup G, LoginId u7 gives "RFQPICKED|R1|u7|G", wrapped as
                // a text frame by CreateMessage before dispatch.
                await SendMessageToServer(CreateMessage(msgTextToClient));

                this.oLogger.LogInformationMessage("End of RFQPicked method");
            }
            catch (Exception e)
            {
                this.oLogger.LogErrorMessage(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// RFQResponse is used to update the callback to clients when the contract owner replies
        /// to an RFQ or an Auto hand off is done..
        /// </summary>
        /// <param name="RFQId"></param>

        public async void RFQResponse(string RFQId)
        {
            // Reused for each subscription looked up in the loop; it only feeds the state check,
            // since the text itself is passed to SendMessageToServer.
            IWorkflowCallback callback = null;
            try
            {
                this.oLogger.LogInformationMessage("Start of RFQResponse method : " + RFQId);
                // The keys are copied to a list first, so subscriptions added or removed while the
                // awaits below are pending do not affect which keys are visited.
                List<string> subscriptionKeys = oSubscription.Keys.ToList();
                foreach (var subscriptionKey in subscriptionKeys)
                {

                    //Check whether the subscription is still in the dictionary. If in the dictionary
                    //then proceed with the update
                    if (!oSubscription.TryGetValue(subscriptionKey, out callback))
                    {
                        // A key removed after the snapshot was taken is skipped without logging.
                        continue;
                    }
                    //Check whether the channel is alive before proceeding to update
                    if (((IChannel)callback).State != CommunicationState.Opened)
                    {
                        continue;
                    }

                    //Send message to callback subscribers(Clients)
                    string msgTextToClient = string.Format("RFQRESPONSE|{0}|{1}", RFQId, RFQId);
                    // The RFQ id fills both fields, so RFQId R1 gives "RFQRESPONSE|R1|R1". It is
                    // built and dispatched once for every open subscription, whichever id that
                    // subscription holds.
                    await SendMessageToServer(CreateMessage(msgTextToClient));
                }

                this.oLogger.LogInformationMessage("End of RFQResponse method : " + RFQId);
            }
            catch (Exception e)
            {
                // Any exception ends the loop for the remaining subscriptions and is only logged.
                this.oLogger.LogErrorMessage(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// UnSubscribe to remove an RFQ subscription from the dictionary
        /// </summary>
        /// <param name="RFQId"></param>

        public void UnSubscribe(string RFQId)
        {
            // The removed channel is just dropped from the dictionary; it is neither closed nor
            // sent a reply here.
            IWorkflowCallback callback = null;
            try
            {
                this.oLogger.LogInformationMessage("Start of UnSubscribe method");

                //Check whether the RFQ is already in the dictionary. If in the dictionary
                //then proceed with the update
                if (oSubscription.ContainsKey(RFQId))
                {
                    //Remove the RFQ from the dictionary
                    oSubscription.TryRemove(RFQId, out callback);
                }
                this.oLogger.LogInformationMessage("End of UnSubscribe method");
            }
            catch (Exception e)
            {
                this.oLogger.LogErrorMessage(e.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Wraps text as a raw byte-stream WCF message: the string becomes UTF-8 bytes, and the
        /// WebSocket property marks the frame as text so clients receive a string rather than
        /// binary data.
        /// </summary>
        private Message CreateMessage(string msgText)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(msgText);
            var arraySegment = new ArraySegment<byte>(bytes);
            var msg = ByteStreamMessage.CreateMessage(arraySegment);
            // The property is stored under the key "WebSocketMessageProperty" with MessageType
            // Text, and the WebSocket transport reads that property to pick the frame type.
            msg.Properties["WebSocketMessageProperty"] = new WebSocketMessageProperty
            {
                MessageType = System.Net.WebSockets.WebSocketMessageType.Text
            };

            return msg;
        }

        /// <summary>
        /// This function handles all the updates to the clients for all kinds of updation through call back.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public async Task SendMessageToServer(Message msg)
        {
            // Holds the outgoing text rebuilt per recipient; every case reconstructs it from
            // MessageData instead of forwarding msg itself.
            string msgTextToClient = string.Empty;
            // strType is an instance field, so it is cleared here to stop an "ORDER" filter from
            // an earlier message reaching this one's database lookup.
            this.strType = string.Empty;


            try
            {
                // Both start as the calling client's channel. Subscribe cases store this channel,
                // and the other cases overwrite these variables with channels looked up from the
                // dictionaries.
                IWorkflowCallback callback = OperationContext.Current.GetCallbackChannel<IWorkflowCallback>();
                IWorkflowCallback callbackMaster = OperationContext.Current.GetCallbackChannel<IWorkflowCallback>();
                // A message with an empty body is ignored silently, before the dictionaries are
                // even created.
                if (msg.IsEmpty)
                {
                    return;
                }

                //Create a new ConcurrentDictionary for server
                if (oSubscription == null)
                {
                    // Same lazy creation as in Subscribe, so the first message of either kind can
                    // build the dictionaries.
                    oSubscription = new ConcurrentDictionary<string, IWorkflowCallback>();
                }
                if (oMasterSubscription == null)
                {
                    oMasterSubscription = new ConcurrentDictionary<string, IWorkflowCallback>();
                }

                // The body is read as raw bytes and decoded as UTF-8, which matches how
                // CreateMessage encodes the replies.
                var body = msg.GetBody<byte[]>();
                var textContent = Encoding.UTF8.GetString(body);

                // Fields are positional. "SUBSCRIBE|u1" splits into ["SUBSCRIBE", "u1"]. Input
                // with no '|' yields one field, so any case reading MessageData[1] throws and the
                // outer catch logs it.
                string[] MessageData = (textContent).Split('|');

                if (MessageData != null && MessageData.Length > 0)
                {
                    List<string> subscriptionKeys;

                    // The command is trimmed and upper-cased, so " subscribe |u1" is handled as
                    // SUBSCRIBE. A command matching no case falls through to the end log with
                    // nothing sent.
                    switch (MessageData[0].Trim().ToUpper())
                    {

                        case "SUBSCRIBE":
                            {
                                this.oLogger.LogInformationMessage("User added....." + MessageData[1]);
                                // Logs every id already subscribed before the new one is added,
                                // which shows the dictionary's state in the service log.
                                foreach (var item in oSubscription)
                                {
                                    this.oLogger.LogInformationMessage("item subscribed: " + item.Key);
                                }
                                //Check whether the RFQ is already in the dictionary. If not in the dictionary
                                //then proceed with the update
                                if (!oSubscription.ContainsKey(MessageData[1]))
                                {
                                    // The caller's channel is stored under field 1, and a
                                    // confirmation goes straight back to that same channel, e.g.
                                    // "Subscribed|Subscribed for UserID : u1".
                                    oSubscription.TryAdd(MessageData[1], OperationContext.Current.GetCallbackChannel<IWorkflowCallback>());
                                    this.oLogger.LogInformationMessage("Subscribed|Subscribed for UserID : " + MessageData[1]);
                                    await OperationContext.Current.GetCallbackChannel<IWorkflowCallback>().SendMessageToClient(CreateMessage("Subscribed|Subscribed for UserID : " + MessageData[1]));
                                }
                                else
                                {
                                    // A repeat SUBSCRIBE for the same id keeps the channel stored
                                    // first and sends no confirmation, unlike MASTERSUBSCRIBE,
                                    // which replaces it.
                                    this.oLogger.LogInformationMessage("SUBSCRIBE else : " + MessageData[1]);
                                }
                                break;
                            }

                        case "MASTERSUBSCRIBE":
                            {
                                // Master subscriptions are the delivery list for the
                                // database-driven RESPONSE* and ONSCREENNOTIFICATION cases.
                                this.oLogger.LogInformationMessage("User added for master....." + MessageData[1]);
                                //Check whether the RFQ is already in the dictionary. If not in the dictionary
                                //then proceed with the update
                                if (!oMasterSubscription.ContainsKey(MessageData[1]))
                                {
                                    // A first-time master subscription stores the caller's channel
                                    // and confirms using the same reply text as SUBSCRIBE.
                                    oMasterSubscription.TryAdd(MessageData[1], OperationContext.Current.GetCallbackChannel<IWorkflowCallback>());
                                    this.oLogger.LogInformationMessage("Subscribed|Subscribed for master UserID : " + MessageData[1]);
                                    await OperationContext.Current.GetCallbackChannel<IWorkflowCallback>().SendMessageToClient(CreateMessage("Subscribed|Subscribed for UserID : " + MessageData[1]));
                                }
                                else
                                {
                                    // On re-subscription the old entry is removed and the caller's
                                    // channel added, so a reconnecting user's newest channel
                                    // receives later updates. If another thread removes the id
                                    // first, this returns and nothing is re-added.
                                    if (!oMasterSubscription.TryRemove(MessageData[1], out callbackMaster))
                                    {
                                        this.oLogger.LogErrorMessage("Error in Unsubscribe for Closed connenction in Order Response.....");
                                        return;
                                    }

                                    // TryAdd fails if another thread added the id between the
                                    // remove and this add; the method then returns without
                                    // confirming.
                                    if (!oMasterSubscription.TryAdd(MessageData[1], OperationContext.Current.GetCallbackChannel<IWorkflowCallback>()))
                                    {
                                        this.oLogger.LogErrorMessage("Error while subscribing call back for RFQ Id " + MessageData[1] + ".");
                                        return;
                                    }
                                    this.oLogger.LogInformationMessage("Subscribed|Subscribed for master UserID : " + MessageData[1]);
                                    // The confirmation goes to the caller, which is now the stored
                                    // channel for this id.
                                    await OperationContext.Current.GetCallbackChannel<IWorkflowCallback>().SendMessageToClient(CreateMessage("Subscribed|Subscribed for UserID : " + MessageData[1]));

                                }
                                break;
                            }

                        case "UNSUBSCRIBE":
                            {
                                // An id that is not subscribed produces no reply at all, only this
                                // log line.
                                this.oLogger.LogInformationMessage("UnSUBSCRIBE" + MessageData[1]);

                                if (oSubscription.ContainsKey(MessageData[1]))
                                {
                                    // The confirmation is sent through the channel TryRemove hands
                                    // back, which is the one stored at subscribe time and not
                                    // necessarily the caller's.
                                    if (!oSubscription.TryRemove(MessageData[1], out callback))
                                    {
                                        await callback.SendMessageToClient(CreateMessage("Unsubscribed|Error while unsubscribing call back for UserID " + MessageData[1] + "."));
                                    }
                                    // On a successful removal, the former subscriber receives
                                    // "Unsubscribed|Unsubscribed for UserID : " followed by the
                                    // id.
                                    await callback.SendMessageToClient(CreateMessage("Unsubscribed|Unsubscribed for UserID : " + MessageData[1]));
                                }

                                break;

                            }

                        case "MASTERUNSUBSCRIBE":
                            {
                                this.oLogger.LogInformationMessage("Master UnSUBSCRIBE");

                                // Mirrors UNSUBSCRIBE for oMasterSubscription, with replies
                                // prefixed "Master Unsubscribed".
                                if (oMasterSubscription.ContainsKey(MessageData[1]))
                                {
                                    if (!oMasterSubscription.TryRemove(MessageData[1], out callbackMaster))
                                    {
                                        await callbackMaster.SendMessageToClient(CreateMessage("Master Unsubscribed|Error while unsubscribing call back for UserID " + MessageData[1] + "."));
                                    }
                                    await callbackMaster.SendMessageToClient(CreateMessage("Master Unsubscribed|Unsubscribed for UserID : " + MessageData[1]));
                                }

                                break;

                            }

                        case "RFQRESPONSE":
                            {
                                this.oLogger.LogInformationMessage("Id Generated : " + MessageData[1]);
                                // Recipients come from DB_GetUsersForWorkflowRefresh for the id in
                                // field 1, with an empty second argument; the other
                                // database-driven cases call DB_GetUsers instead.
                                this.dtUsers = this.oDBWorkflowCallback.DB_GetUsersForWorkflowRefresh(MessageData[1], "");

                                // Each table row is mapped to an OrderResponseContract by the
                                // ToList extension; only UserID is read afterwards.
                                this.oOrderResponseContract = this.dtUsers.ToList<OrderResponseContract>().ToArray();
                                this.oLogger.LogInformationMessage("oSubscription: " + oSubscription.Count.ToString());

                                foreach (var item in oSubscription)
                                {
                                    this.oLogger.LogInformationMessage("item concerned subscribed: " + item.Key);
                                }

                                //Check whether the user is already in the subscription list. If in the dictionary
                                //then proceed with the update
                                for (int count = 0; count < oOrderResponseContract.Length; count++)
                                {

                                    try
                                    {
                                        // Of the users the database returns, only those also
                                        // present in oSubscription receive the update; this case
                                        // ignores master subscriptions.
                                        if (oSubscription.ContainsKey(oOrderResponseContract[count].UserID))
                                        {
                                            this.oLogger.LogInformationMessage("key is in subscription list RFQRESPONSE " + oOrderResponseContract[count].UserID);
                                            if (!oSubscription.TryGetValue(oOrderResponseContract[count].UserID, out callback))
                                            {
                                                this.oLogger.LogErrorMessage("Error while getting UserID.....");
                                                continue;
                                            }
                                            //Check whether the channel is alive before proceeding to update
                                            if (((IChannel)callback).State != CommunicationState.Opened)
                                            {
                                                this.oLogger.LogErrorMessage("Connection closed. ");
                                            }

                                            // Exactly five fields are required. The check runs
                                            // only once a subscribed user is found, and a mismatch
                                            // returns from the whole method, so remaining users
                                            // are skipped and the end log is not written.
                                            if (MessageData.Length != 5)
                                            {
                                                this.oLogger.LogErrorMessage("Message in incorrect format");
                                                return;
                                            }
                                            // An 'M' anywhere in field 1 (case-sensitive) appends
                                            // a suffix to field 3: "RFQRESPONSE|M12|a|Blotter|b"
                                            // becomes "RFQRESPONSE|M12|a|Blotter,MARKET VENUE
                                            // ORDER BLOTTER|b"; with field 1 "R12" the text is
                                            // unchanged.
                                            msgTextToClient = MessageData[0] + "|" + MessageData[1] + "|" + MessageData[2] + "|" + (MessageData[1].ToString().Contains('M') ? MessageData[3].ToString() + ",MARKET VENUE ORDER BLOTTER" : MessageData[3]) + "|" + MessageData[4];
                                            this.oLogger.LogInformationMessage("key After sending to client : " + oOrderResponseContract[count].UserID);
                                            this.oLogger.LogInformationMessage("Message sent : " + msgTextToClient);
                                            await callback.SendMessageToClient(CreateMessage(msgTextToClient));
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // Catching per user means one failed send is logged and
                                        // the loop goes on to the next recipient.
                                        this.oLogger.LogErrorMessage("-----------------------Inside RFQRESPONSE Exception-----------------------");
                                        this.oLogger.LogErrorMessage(e.GetBaseException().Message);
                                        this.oLogger.LogErrorMessage(e.Message);
                                    }
                                }
                                break;

                            }

                        case "RESPONSEORDER":
                            {
                                this.oLogger.LogInformationMessage("RESPONSEORDER called..");
                                this.oLogger.LogErrorMessage("MessageData : " + MessageData[3]);

                                // The check is case-insensitive: field 3 "Order Blotter"
                                // upper-cases to "ORDER BLOTTER", so strType becomes "ORDER";
                                // otherwise it stays empty from the reset at the start of the
                                // method.
                                if (MessageData[3].ToString().ToUpper().Contains("ORDER"))
                                {
                                    this.strType = "ORDER";
                                }

                                this.oLogger.LogErrorMessage("tYPE : " + strType);
                                this.oLogger.LogErrorMessage("Order ID : " + MessageData[1]);
                                //User ID.........
                                this.dtUsers = oDBWorkflowCallback.DB_GetUsers(MessageData[1], strType);
                                this.oOrderResponseContract = this.dtUsers.ToList<OrderResponseContract>().ToArray();

                                //Send to master
                                for (int count = 0; count < oOrderResponseContract.Length; count++)
                                {
                                    try
                                    {
                                        // Only users present in oMasterSubscription are notified
                                        // in this case.
                                        if (oMasterSubscription.ContainsKey(oOrderResponseContract[count].UserID))
                                        {
                                            // Cleared per user so a channel from the previous
                                            // iteration cannot be reused if this lookup fails.
                                            callbackMaster = null;
                                            if (!oMasterSubscription.TryGetValue(oOrderResponseContract[count].UserID, out callbackMaster))
                                            {
                                                this.oLogger.LogErrorMessage("Error while getting UserID.....");
                                                continue;
                                            }
                                            this.oLogger.LogInformationMessage("callbackMaster object for User Id " + oOrderResponseContract[count].UserID + ". Connection state: " + ((IChannel)callbackMaster).State.ToString());

                                            //Check whether the channel is alive before proceeding to update
                                            if (((IChannel)callbackMaster).State != CommunicationState.Opened)
                                            {
                                                this.oLogger.LogErrorMessage("Connection closed.....");
                                            }
                                            // Only the first five fields are forwarded.
                                            // "RESPONSEORDER|O1|a|Order|b|c" goes out as
                                            // "RESPONSEORDER|O1|a|Order|b". With fewer than five
                                            // fields the indexing throws for each recipient and is
                                            // caught per user.
                                            msgTextToClient = MessageData[0] + "|" + MessageData[1] + "|" + MessageData[2] + "|" + MessageData[3] + "|" + MessageData[4];
                                            //Send message to callback subscribers(Clients)

                                            this.oLogger.LogInformationMessage("key After sending to client : " + oOrderResponseContract[count].UserID);
                                            this.oLogger.LogInformationMessage("Message sent : " + msgTextToClient);
                                            await callbackMaster.SendMessageToClient(CreateMessage(msgTextToClient));
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // Logs both the base and outer messages so wrapped
                                        // exceptions from the send stay visible.
                                        this.oLogger.LogErrorMessage("-----------------------Inside RESPONSEORDER Exception-----------------------");
                                        this.oLogger.LogErrorMessage(e.GetBaseException().Message);
                                        this.oLogger.LogErrorMessage(e.Message);
                                    }
                                }
                                break;
                            }

                        // Handled the same way as RESPONSEORDER, with the same ORDER test on field
                        // 3, master-only delivery and five-field rebuild; only the log text
                        // differs.
                        case "RESPONSEPRIMKT":
                            {
                                this.oLogger.LogInformationMessage("RESPONSEPRIMKT called..");
                                this.oLogger.LogErrorMessage("MessageData : " + MessageData[3]);

                                if (MessageData[3].ToString().ToUpper().Contains("ORDER"))
                                {
                                    this.strType = "ORDER";
                                }

                                this.oLogger.LogErrorMessage("tYPE : " + strType);
                                this.oLogger.LogErrorMessage("Order ID : " + MessageData[1]);
                                //User ID.........
                                this.dtUsers = oDBWorkflowCallback.DB_GetUsers(MessageData[1], strType);
                                // Replaces the array from any earlier message; the loop below
                                // reads only this lookup's users.
                                this.oOrderResponseContract = this.dtUsers.ToList<OrderResponseContract>().ToArray();
                                //Send to master
                                for (int count = 0; count < oOrderResponseContract.Length; count++)
                                {
                                    try
                                    {
                                        if (oMasterSubscription.ContainsKey(oOrderResponseContract[count].UserID))
                                        {
                                            callbackMaster = null;
                                            if (!oMasterSubscription.TryGetValue(oOrderResponseContract[count].UserID, out callbackMaster))
                                            {
                                                this.oLogger.LogErrorMessage("Error while getting UserID.....");
                                                continue;
                                            }
                                            this.oLogger.LogInformationMessage("callbackMaster object for User Id " + oOrderResponseContract[count].UserID + ". Connection state: " + ((IChannel)callbackMaster).State.ToString());

                                            //Check whether the channel is alive before proceeding to update
                                            if (((IChannel)callbackMaster).State != CommunicationState.Opened)
                                            {
                                                this.oLogger.LogErrorMessage("Connection closed.....");
                                            }
                                            // Five fields forwarded unchanged to each open or
                                            // closed master channel found for a returned user.
                                            msgTextToClient = MessageData[0] + "|" + MessageData[1] + "|" + MessageData[2] + "|" + MessageData[3] +"|"+ MessageData[4];
                                            //Send message to callback subscribers(Clients)

                                            this.oLogger.LogInformationMessage("key After sending to client : " + oOrderResponseContract[count].UserID);
                                            this.oLogger.LogInformationMessage("Message sent : " + msgTextToClient);
                                            await callbackMaster.SendMessageToClient(CreateMessage(msgTextToClient));
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        this.oLogger.LogErrorMessage("-----------------------Inside RESPONSEPRIMKT Exception-----------------------");
                                        this.oLogger.LogErrorMessage(e.GetBaseException().Message);
                                        this.oLogger.LogErrorMessage(e.Message);
                                    }
                                }
                                break;
                            }
                        case "RESPONSERFQ":
                            {
                                // No type filter is set in this case, so DB_GetUsers receives the
                                // empty string from the reset at the start.
                                this.oLogger.LogInformationMessage("RESPONSERFQ called..");

                                this.dtUsers = oDBWorkflowCallback.DB_GetUsers(MessageData[1], strType);
                                this.oOrderResponseContract = this.dtUsers.ToList<OrderResponseContract>().ToArray();

                                // This first pass only writes log lines for users who are in
                                // oSubscription; nothing is sent to them.
                                for (int count = 0; count < oOrderResponseContract.Length; count++)
                                {
                                    this.oLogger.LogInformationMessage("DB userID....." + oOrderResponseContract[count].UserID);
                                    if (oSubscription.ContainsKey(oOrderResponseContract[count].UserID))
                                    {
                                        this.oLogger.LogInformationMessage("callback object for User Id " + oOrderResponseContract[count].UserID + ". Connection state: " + ((IChannel)callback).State.ToString());
                                    }
                                }

                                //Send to master
                                for (int count = 0; count < oOrderResponseContract.Length; count++)
                                {
                                    try
                                    {
                                        // Delivery goes only to master subscribers among the
                                        // returned users.
                                        if (oMasterSubscription.ContainsKey(oOrderResponseContract[count].UserID))
                                        {
                                            callbackMaster = null;
                                            if (!oMasterSubscription.TryGetValue(oOrderResponseContract[count].UserID, out callbackMaster))
                                            {
                                                this.oLogger.LogErrorMessage("Error while getting UserID.....");
                                                continue;
                                            }
                                            this.oLogger.LogInformationMessage("callback object for User Id " + oOrderResponseContract[count].UserID + ". Connection state: " + ((IChannel)callbackMaster).State.ToString());

                                            //Check whether the channel is alive before proceeding to update
                                            if (((IChannel)callbackMaster).State != CommunicationState.Opened)
                                            {
                                                this.oLogger.LogErrorMessage("Connection closed.....");
                                                // Unlike the other RESPONSE cases, a master channel
                                                // that is not open is skipped here, so no send is
                                                // tried on it.
                                                continue;
                                            }
                                            msgTextToClient = MessageData[0] + "|" + MessageData[1] + "|" + MessageData[2] + "|" + MessageData[3] + "|" + MessageData[4];
                                            this.oLogger.LogInformationMessage("key before sending to client : " + oOrderResponseContract[count].UserID);
                                            //Send message to callback subscribers(Clients)
                                            await callbackMaster.SendMessageToClient(CreateMessage(msgTextToClient));
                                            // Logged after the await, so this line appears only
                                            // when the send completed without throwing.
                                            this.oLogger.LogInformationMessage("Message sent : " + msgTextToClient);
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        this.oLogger.LogErrorMessage("-----------------------Inside RESPONSERFQ Exception-----------------------");
                                        this.oLogger.LogErrorMessage(e.GetBaseException().Message);
                                        this.oLogger.LogErrorMessage(e.Message);
                                    }
                                }
                                break;
                            }
                        // Same master-only, five-field forwarding as RESPONSEORDER, but strType
                        // stays empty because field 3 is not examined.
                        case "RESPONSETRADE":
                            {
                                this.oLogger.LogInformationMessage("RESPONSETRADE called..");

                                this.dtUsers = oDBWorkflowCallback.DB_GetUsers(MessageData[1], strType);
                                this.oOrderResponseContract = this.dtUsers.ToList<OrderResponseContract>().ToArray();
                                //Send to master
                                for (int count = 0; count < oOrderResponseContract.Length; count++)
                                {
                                    try
                                    {
                                        if (oMasterSubscription.ContainsKey(oOrderResponseContract[count].UserID))
                                        {
                                            callbackMaster = null;
                                            if (!oMasterSubscription.TryGetValue(oOrderResponseContract[count].UserID, out callbackMaster))
                                            {
                                                this.oLogger.LogErrorMessage("Error while getting UserID.....");
                                                continue;
                                            }
                                            this.oLogger.LogInformationMessage("callback object for User Id " + oOrderResponseContract[count].UserID + ". Connection state: " + ((IChannel)callbackMaster).State.ToString());

                                            //Check whether the channel is alive before proceeding to update
                                            if (((IChannel)callbackMaster).State != CommunicationState.Opened)
                                            {
                                                this.oLogger.LogErrorMessage("Connection closed.....");
                                            }
                                            msgTextToClient = MessageData[0] + "|" + MessageData[1] + "|" + MessageData[2] + "|" + MessageData[3] + "|" + MessageData[4];
                                            //Send message to callback subscribers(Clients)

                                            this.oLogger.LogInformationMessage("key After sending to client : " + oOrderResponseContract[count].UserID);
                                            this.oLogger.LogInformationMessage("Message sent : " + msgTextToClient);
                                            await callbackMaster.SendMessageToClient(CreateMessage(msgTextToClient));
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        this.oLogger.LogErrorMessage("-----------------------Inside RESPONSETRADE Exception-----------------------");
                                        this.oLogger.LogErrorMessage(e.GetBaseException().Message);
                                        this.oLogger.LogErrorMessage(e.Message);
                                    }
                                }

                                break;
                            }

                        case "ONSCREENNOTIFICATION":
                            {
                                // The users for field 1 are fetched with no type filter.
                                this.dtUsers = oDBWorkflowCallback.DB_GetUsers(MessageData[1], "");
                                this.oOrderResponseContract = this.dtUsers.ToList<OrderResponseContract>().ToArray();
                                //Send to master
                                for (int count = 0; count < oOrderResponseContract.Length; count++)
                                {
                                    try
                                    {
                                        if (oMasterSubscription.ContainsKey(oOrderResponseContract[count].UserID))
                                        {
                                            callbackMaster = null;
                                            if (!oMasterSubscription.TryGetValue(oOrderResponseContract[count].UserID, out callbackMaster))
                                            {
                                                this.oLogger.LogErrorMessage("Error while getting UserID.....");
                                                continue;
                                            }
                                            this.oLogger.LogInformationMessage("callback object for User Id " + oOrderResponseContract[count].UserID + ". Connection state: " + ((IChannel)callbackMaster).State.ToString());

                                            //Check whether the channel is alive before proceeding to update
                                            if (((IChannel)callbackMaster).State != CommunicationState.Opened)
                                            {
                                                this.oLogger.LogErrorMessage("Connection closed.....");
                                            }
                                            // The recipient's own user id is appended as a sixth
                                            // field, so "ONSCREENNOTIFICATION|N1|a|b|c" sent to
                                            // user u7 becomes "ONSCREENNOTIFICATION|N1|a|b|c|u7";
                                            // each recipient gets a distinct string.
                                            msgTextToClient = MessageData[0] + "|" + MessageData[1] + "|" + MessageData[2] + "|" + MessageData[3] + "|" + MessageData[4] + "|" + oOrderResponseContract[count].UserID;
                                            //Send message to callback subscribers(Clients)

                                            this.oLogger.LogInformationMessage("key After sending to client : " + oOrderResponseContract[count].UserID);
                                            this.oLogger.LogInformationMessage("Message sent : " + msgTextToClient);
                                            await callbackMaster.SendMessageToClient(CreateMessage(msgTextToClient));
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        this.oLogger.LogErrorMessage("-----------------------Inside ONSCREENNOTIFICATION Exception-----------------------");
                                        this.oLogger.LogErrorMessage(e.GetBaseException().Message);
                                        this.oLogger.LogErrorMessage(e.Message);
                                    }
                                }
                                break;
                            }

                        // No database lookup here: every entry in oSubscription receives the
                        // message, whatever id it was subscribed under, and master subscriptions
                        // are not used.
                        case "MKTVENUEREFRESH":
                            {
                                // A snapshot of the keys is taken so the awaited sends cannot be
                                // disturbed by subscriptions changing mid-loop.
                                subscriptionKeys = oSubscription.Keys.ToList();

                                this.oLogger.LogErrorMessage("INSIDE MKTVENUEREFRESH.....subscription length : " + oSubscription.Count.ToString());

                                foreach (var item in oSubscription.Keys)
                                {
                                    this.oLogger.LogInformationMessage("item concerned subscribed in contract for mkt venue: " + item);
                                }

                                foreach (var subscriptionKey in subscriptionKeys)
                                {
                                    try
                                    {
                                        //CHeck whether the RFQ is already in the dictionary. If in the dictionary
                                        //then proceed with the update
                                        this.oLogger.LogInformationMessage("key value....." + subscriptionKey);
                                        // Checked again because a key in the snapshot may have
                                        // been removed since it was taken.
                                        if (oSubscription.ContainsKey(subscriptionKey))
                                        {
                                            this.oLogger.LogInformationMessage("Contains key : " + subscriptionKey);
                                            if (!oSubscription.TryGetValue(subscriptionKey, out callback))
                                            {
                                                this.oLogger.LogErrorMessage("Error while getting RFQ value.....");
                                                continue;
                                            }
                                            this.oLogger.LogInformationMessage("Executed successfully : " + subscriptionKey);

                                            //Check whether the channel is alive before proceeding to update
                                            if (((IChannel)callback).State != CommunicationState.Opened)
                                            {
                                                // A closed channel is only logged; the send below
                                                // still runs, and its failure is caught per key.
                                                this.oLogger.LogErrorMessage("Connection closed.....");
                                            }

                                            // As in RFQRESPONSE, the five-field check runs at the
                                            // first subscribed key, and a mismatch ends the whole
                                            // method. With no subscribers the format is never
                                            // checked.
                                            if (MessageData.Length != 5)
                                            {
                                                this.oLogger.LogErrorMessage("Message is in incorrect format");
                                                return;
                                            }



                                            this.oLogger.LogInformationMessage(MessageData[0] + "|" + MessageData[1] + "|" + MessageData[2] + "|" + MessageData[3] + "|" + MessageData[4]);
                                            // The five fields are forwarded unchanged to every
                                            // subscriber.
                                            msgTextToClient = MessageData[0] + "|" + MessageData[1] + "|" + MessageData[2] + "|" + MessageData[3] + "|" + MessageData[4];
                                            //Send message to callback subscribers(Clients)

                                            this.oLogger.LogInformationMessage("key After sending Mkt data to client : " + subscriptionKey.ToString());
                                            await callback.SendMessageToClient(CreateMessage(msgTextToClient));
                                        }

                                    }
                                    catch (Exception e)
                                    {
                                        // A failure for one subscriber is logged, and the loop
                                        // moves on to the next key.
                                        this.oLogger.LogErrorMessage(e.GetBaseException().Message);
                                        this.oLogger.LogErrorMessage(e.Message);
                                    }
                                }

                                break;
                            }

                    }
                }
                else
                {
                    return;
                }

                // Reached only when the chosen case completes; the early returns inside cases skip
                // this line.
                this.oLogger.LogInformationMessage("End of SendMessageToServer method");
            }
            catch (Exception e)
            {
                // Any exception not caught per recipient ends processing of this message; the
                // service logs it and does not rethrow.
                this.oLogger.LogErrorMessage(e.GetBaseException().Message);
                this.oLogger.LogErrorMessage(e.Message);

            }
        }

        /// <summary>
        /// This method is used to call the service logger creator in the common 
        /// dotnet protocol library
        /// </summary>
        /// <param name="SystemName">System name is the system settings used in the ini file</param>
        /// <param name="LoginID"></param>
        internal static Logger InitializeLogger(string SystemName, string LoginID = "Auto")
        {
            // Declared outside the try so the catch block can build a fallback logger into the
            // same variable.
            Logger log = null;
            try
            {
                // Every setting comes from the INI LOG section, and the log directory is the
                // directory part of ServiceLogPath, so "logs/svc.log" gives "logs". LogLevel and
                // WriteLogFileFormat are passed through as read.
                log = new Logger(
                    LoginID,                                          //MasterWatchID
                    SystemName,                                     //SystemName
                    "",                                             //PXT
                    Path.GetDirectoryName(Util.Instance().Read("LOG", "ServiceLogPath", "")),       //LogPath 
                    false,                                             //AttachDateTime
                    Util.Instance().Read("LOG", "LogLevel", ""),
                    Util.Instance().Read("LOG", "WriteLogFileFormat", "")
                );

                // Size control is switched on only for exactly "YES" or "Y" (case-sensitive);
                // "yes" or a missing key, which reads as "NO", leaves log growth unlimited.
                if (Util.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || Util.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    // Convert.ToInt32 throws on non-numeric text such as "1MB", which sends
                    // control to the catch, where the logger is rebuilt with fixed settings.
                    log.SetLogSizeControlParams(true, Convert.ToInt32(Util.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }

                return log;
            }
            catch (Exception)
            {
                // Error occured while read the Ini file and moved to log file with kind of default setting.
                log = new Logger(
                    LoginID,                                          //MasterWatchID
                    SystemName,                                     //SystemName
                    "",                                             //PXT
                    Path.GetDirectoryName(Util.Instance().Read("LOG", "ServiceLogPath", "")),       //LogPath 
                    false,                                             //AttachDateTime
                    "DEBUG",
                    "INTERNAL"
                );

                if (Util.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || Util.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    // The fallback parses the size with TryParse, so an unreadable value such as
                    // "abc" becomes 1024 KB instead of throwing a second time.
                    log.SetLogSizeControlParams(true, int.TryParse(Util.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                // The fallback uses log level DEBUG and format INTERNAL, whatever the INI says for
                // those two keys.
                return log;
            }
        }
    }
}
