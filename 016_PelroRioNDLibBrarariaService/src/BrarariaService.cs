/*
 * Publishes messages to a queue or topic through the messaging library and waits for the broker's
 * verdict on each one. It also subscribes to queues or topics so that received messages reach a
 * callback the caller supplies. A put goes AsyncPutMessage, PutMessage, CreateContext,
 * CreateSession (built from CreateSessionProps, possibly reused from a pool) and CreateMessage.
 * After Send, the thread blocks on CountdownEvent until HandleSessionEvent marks the MessageRecord
 * carried as the message's correlation key. A get goes AsyncGetMessage and SubscribeMessage, which
 * opens a flow whose HandleMessageEvent forwards each message to EventCallBack.
 */
using PelroRio.NDLib.Core.Com;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ServiceModel.Configuration;
using System.Text;
using System.Threading;
using PelroRio.SVCLib.Core;
using BrireRen.Talvovio.Messaging;

namespace PelroRio.NDLib.BrarariaService
{
    /// <summary>
    /// Service to handle export data message on topic.
    /// </summary>
    public class BrarariaService : IBrarariaService
    {
        /// <summary>
        /// Static, so it is created once by whichever constructor first finds it null, and then it
        /// is shared by every instance in the process.
        /// </summary>
        private static List<BrarariaConnectionPoolDataContract> oBrarariaConnectionPool = null;
        /// <summary>
        /// Session pool shared by all instances. Its keys are built the same way by
        /// GetSessionFromConnectionPool, RemoveSessionFromConnectionPool and
        /// AddSessionFromConnectionPool, from host, VPN, send or receive direction, and queue or
        /// topic name. A lookup therefore finds only a session that was added with the same four
        /// values. ConcurrentDictionary makes each single TryGetValue, TryRemove or TryAdd call
        /// atomic, but a lookup followed by a removal is two separate steps.
        /// </summary>
        private static ConcurrentDictionary<string, BrarariaConnectionPoolDataContract> oConDicBrarariaConnectionPool = null;
        /// <summary>
        /// Created by the parameterless constructor or supplied by the caller. AsyncPutMessage
        /// recreates it when it is null, and the other methods call it directly.
        /// </summary>
        private Logger oLogger = null;
        /// <summary>
        /// Holds the properties from the most recent put, get or subscription-properties call on
        /// this instance. Each of those methods overwrites it before doing any work.
        /// </summary>
        private BrarariaProperties oPropertyDataType = null;

        /// <summary>
        /// Flow opened by SubscribeMessage. HandleMessageEvent acknowledges through it, so it has
        /// to be set before a message arrives whenever AutoAckToConsumer is true.
        /// </summary>
        private IFlow oFlow = null;
        /// <summary>
        /// Session from the latest SubscribeMessage or GetSubscriptionProperties call. PutMessage
        /// works on its own local session and does not touch this field.
        /// </summary>
        private ISession oSession = null;
        /// <summary>
        /// Queue from the latest receive-side call whose destination was a queue.
        /// </summary>
        private IQueue oQueue = null;
        /// <summary>
        /// Durable topic endpoint from the latest receive-side call whose destination was a topic.
        /// </summary>
        private ITopicEndpoint oTopicEndpoint = null;
        /// <summary>
        /// Decides whether HandleMessageEvent acknowledges each received message itself.
        /// SubscribeMessage sets it from AutoAckForListner, and it stays true for an instance that
        /// never subscribed.
        /// </summary>
        private Boolean AutoAckToConsumer = true;
        /// <summary>
        /// Starts with a count of 1. PutMessage resets it to 1 before each send and waits on it.
        /// HandleSessionEvent signals it once on an ack or a rejection, which brings the count to 0
        /// and releases the wait. A second Signal before the next Reset throws
        /// InvalidOperationException, because the count cannot go below zero. The event belongs to
        /// the instance, so concurrent puts on one instance wait on the same event.
        /// </summary>
        private CountdownEvent CountdownEvent = new CountdownEvent(1);


        /// <summary>
        /// Brararia service constructor.
        /// </summary>
        public BrarariaService()
        {
            // The pool containers are static. Only a constructor that finds them null allocates
            // them; later instances reuse the existing entries instead of starting with an empty
            // pool.
            if (oBrarariaConnectionPool == null)
            {
                oBrarariaConnectionPool = new List<BrarariaConnectionPoolDataContract>();
                oConDicBrarariaConnectionPool = new ConcurrentDictionary<string, BrarariaConnectionPoolDataContract>();
            }

            // Runs on every construction, outside the null check, so each instance gets its own
            // logger while the pool stays shared.
            oLogger = GlobalInternalMethods.InitializeLogger("PelroRio.Brararia.MQ", "Auto");
        }

        /// <summary>
        /// Uses the caller's logger and allocates only the static list. The dictionary is left as
        /// it is, and GetSessionFromConnectionPool creates it on first use if it is still null.
        /// </summary>
        public BrarariaService(Logger I_Logger)
        {
            oLogger = I_Logger;

            if (oBrarariaConnectionPool == null)
            {
                oBrarariaConnectionPool = new List<BrarariaConnectionPoolDataContract>();
            }
        }

        /// <summary>
        /// Asyn put message data and send ack to caller application.
        /// </summary>
        /// <param name="Export Mesasge Request Data"></param>
        /// <returns>isExported = True incase of sucess; else False</returns>
        BrarariaSyncResponse IBrarariaService.AsyncPutMessage(BrarariaProperties PropertyData)
        {
            // The response starts with default flags. On the normal path only isPutSuccessful and
            // exceptionDetails are set, and isSuccessful is set to false only when something
            // throws out of the try below.
            BrarariaSyncResponse oBrarariaSyncResponse = new BrarariaSyncResponse();
            try
            {
                // Logger creation and request logging are wrapped so that a failure there cannot
                // stop the put; any exception from them is discarded.
                try
                {
                    if (oLogger == null)
                    {
                        oLogger = GlobalInternalMethods.InitializeLogger("PelroRio.Brararia.MQ", "Auto");
                    }
                    // LoggedDataContractInLogFile blanks UserKey and the private key password
                    // while the request is serialized to the log, then puts them back.
                    LoggedDataContractInLogFile(PropertyData);
                }
                catch (System.Exception)
                {
                }

                // Stored on the instance before sending, so it reflects this request even if the
                // put fails.
                oPropertyDataType = PropertyData;
                // Passing true makes PutMessage check the broker's acknowledgement instead of
                // treating any accepted send as success. PutMessage turns its own exceptions into
                // a false result, so most failures take the else branch rather than the catch
                // below.
                if (PutMessage(PropertyData, true))
                {
                    oBrarariaSyncResponse.isPutSuccessful = true;
                    oLogger.LogInformationMessage("Message export successfully.");
                }
                else
                {
                    oBrarariaSyncResponse.isPutSuccessful = false;
                    // A new exception carries a fixed failure text because PutMessage returns no
                    // error object. When the broker rejected the message, its text is left in
                    // PropertyData.ResponseMessage and in the log.
                    oBrarariaSyncResponse.exceptionDetails = new Exception("Failed to export message on brararia topic/queue.");
                    oLogger.LogErrorMessage("Failed to export message on brararia topic/queue.");
                }
            }
            catch (System.Exception Exp)
            {
                // Reached when something outside PutMessage's own catch throws, such as a logger
                // call. The original exception goes back to the caller in exceptionDetails, and
                // the stack trace is logged first when there is one.
                if (Exp.StackTrace != null)
                {
                    oLogger.LogErrorMessage("AsyncPutMessage :- Stack Trace  : " + Exp.StackTrace.ToString());
                }

                oBrarariaSyncResponse.isPutSuccessful = false;
                oBrarariaSyncResponse.isSuccessful = false;
                oBrarariaSyncResponse.exceptionDetails = Exp;
            }

            return oBrarariaSyncResponse;
        }

        /// <summary>
        /// Method to put message on queue/topic.
        /// </summary>
        /// <param name="PropertyData"></param>
        /// <returns></returns>
        internal Boolean PutMessage(BrarariaProperties PropertyData, Boolean blnRecieveSyncResponse = false)
        {
            // Returns true only when Send returns OK and, if blnRecieveSyncResponse is set, the
            // broker acknowledged and accepted the message. Every other outcome gives false,
            // including exceptions, which are logged rather than thrown to the caller.
            Boolean blnReturn = false;
            ISession Session;
            IContext context;
            IMessage request;
            MessageRecord oMessageRecord;
            ReturnCode Response;

            try
            {
                // The locals are nulled inside the try so that the finally below can test which
                // resources were actually created before a failure.
                Session = null;
                context = null;
                request = null;
                oMessageRecord = null;
                try
                {
                    // A fresh context is created on every call, even when the session comes back
                    // from the pool.
                    context = CreateContext(PropertyData);
                    // CreateSession defaults to a send session. A send session must report the
                    // guaranteed-publish capability, or CreateSession throws.
                    Session = CreateSession(PropertyData, context);

                    // CreateMessage also fills oMessageRecord and stores it as the message's
                    // CorrelationKey. That key is how HandleSessionEvent finds the record to mark
                    // once the broker answers.
                    request = CreateMessage(PropertyData.RequestMessageContent, PropertyData, ref oMessageRecord);

                    // Only an exception thrown inside an attempt leads to another pass; any return
                    // code from Send ends the method on that attempt. For example, with
                    // NumberOfRetry at 3, Send throwing twice and then returning OK, the third
                    // pass succeeds. With NumberOfRetry at 0 or below, the loop never runs and the
                    // result is false.
                    for (int retry = 1; retry <= PropertyData.NumberOfRetry; retry++)
                    {
                        try
                        {
                            // Puts the count back to 1, so a signal left over from an earlier put
                            // cannot release this wait early.
                            CountdownEvent.Reset();
                            // Send hands the message to the session. The broker's verdict arrives
                            // later as a session event in HandleSessionEvent.
                            Response = Session.Send(request);
                            if (Response == ReturnCode.TALVOVIO_OK)
                            {
                                // Blocks until HandleSessionEvent signals an ack or a rejection
                                // for this instance. The wait has no timeout.
                                CountdownEvent.Wait();
                                // This field determines whether the Send() will wait for a message to be received
                                if (blnRecieveSyncResponse)
                                {
                                    // Adds a fixed 300 ms to every synchronous put, on top of the
                                    // time spent waiting for the verdict.
                                    Thread.Sleep(300);
                                    // Reads the record back from the key where CreateMessage
                                    // stored it. The as cast yields null if the key holds anything
                                    // other than a MessageRecord.
                                    oMessageRecord = request.CorrelationKey as MessageRecord;
                                    // Acknowledged is set for both an ack and a rejection, and
                                    // Accepted tells them apart. An ack gives Accepted true; a
                                    // rejection gives false together with the broker's info text.
                                    if (oMessageRecord.Acknowledged)
                                    {
                                        if (oMessageRecord.Accepted)
                                        {
                                            oLogger.LogInformationMessage("Message delivered successfully.");
                                            // MessageInfo holds the info text from the
                                            // acknowledgement event, copied there by
                                            // HandleSessionEvent.
                                            oLogger.LogInformationMessage("Response : " + oMessageRecord.MessageInfo);
                                            blnReturn = true;
                                        }
                                        else
                                        {
                                            oLogger.LogErrorMessage("Brararia acknowledgement failed for STP Deal No : " + PropertyData.STP_Deal_No);
                                            oLogger.LogErrorMessage("Error Description : " + oMessageRecord.MessageInfo.ToString());
                                            // The broker's rejection text is copied onto the
                                            // caller's properties object so the caller can read it
                                            // after the call returns.
                                            PropertyData.ResponseMessage = oMessageRecord.MessageInfo;
                                            blnReturn = false;
                                        }
                                    }
                                    else
                                    {
                                        // Reached when the handler did not mark the record. A
                                        // fixed message with the deal number is stored in its
                                        // place.
                                        PropertyData.ResponseMessage = "Brararia acknowledgement failed for STP Deal No : " + PropertyData.STP_Deal_No;
                                        oLogger.LogDebugMessage(PropertyData.ResponseMessage);
                                        blnReturn = false;
                                    }
                                }
                                else
                                {
                                    // Without the sync flag, an OK return from Send counts as
                                    // success without looking at the record.
                                    blnReturn = true;
                                }
                                // Returning inside the try still runs the finally, so the message
                                // is disposed, and without pooling the session and context are
                                // disposed too.
                                return blnReturn;
                            }
                            else
                            {
                                // Every non-OK code is logged by name and gives false straight
                                // away; no retry follows. The OK case cannot reach this switch
                                // because the branch above handles it.
                                switch (Response)
                                {
                                    case ReturnCode.TALVOVIO_FAIL:
                                        oLogger.LogErrorMessage(" ReturnCode : TALVOVIO_FAIL ");
                                        break;
                                    case ReturnCode.TALVOVIO_OK:
                                        break;
                                    case ReturnCode.TALVOVIO_WOULD_BLOCK:
                                        oLogger.LogErrorMessage(" ReturnCode : TALVOVIO_WOULD_BLOCK ");
                                        break;
                                    case ReturnCode.TALVOVIO_IN_PROGRESS:
                                        oLogger.LogErrorMessage(" ReturnCode : TALVOVIO_IN_PROGRESS ");
                                        break;
                                    case ReturnCode.TALVOVIO_NOT_READY:
                                        oLogger.LogErrorMessage(" ReturnCode : TALVOVIO_NOT_READY ");
                                        break;
                                    case ReturnCode.TALVOVIO_EOS:
                                        oLogger.LogErrorMessage(" ReturnCode : TALVOVIO_EOS ");
                                        break;
                                    case ReturnCode.TALVOVIO_NOT_FOUND:
                                        oLogger.LogErrorMessage(" ReturnCode : TALVOVIO_NOT_FOUND ");
                                        break;
                                    case ReturnCode.TALVOVIO_NOEVENT:
                                        oLogger.LogErrorMessage(" ReturnCode : TALVOVIO_NOEVENT ");
                                        break;
                                    case ReturnCode.TALVOVIO_INCOMPLETE:
                                        oLogger.LogErrorMessage(" ReturnCode : TALVOVIO_INCOMPLETE ");
                                        break;
                                    case ReturnCode.TALVOVIO_ROLLBACK:
                                        oLogger.LogErrorMessage(" ReturnCode : TALVOVIO_ROLLBACK ");
                                        break;
                                }
                                // A non-OK return ends the loop here, so the remaining retries are
                                // not used.
                                blnReturn = false;
                                return blnReturn;
                            }
                        }
                        catch (System.Exception exceptionRetry)
                        {
                            // The exception is logged and swallowed so the loop can try again with
                            // the same message and session.
                            oLogger.LogErrorMessage("Export failed for STP Deal No : " + PropertyData.STP_Deal_No + ". Error while connection. " + exceptionRetry.ToString());
                        }
                    }
                    // Reached when every attempt threw, or when NumberOfRetry allowed no attempt
                    // at all.
                    blnReturn = false;

                }
                catch (OperationErrorException OperationErrorException)
                {
                    blnReturn = false;
                    throw OperationErrorException;
                }
                catch (FieldNotFoundException FieldNotFoundException)
                {
                    blnReturn = false;
                    throw FieldNotFoundException;
                }
                catch (FatalErrorException FatalErrorException)
                {
                    blnReturn = false;
                    throw FatalErrorException;
                }
                catch (STDException STDException)
                {
                    blnReturn = false;
                    throw STDException;
                }
                catch (System.Exception Exp)
                {
                    blnReturn = false;
                    throw Exp;
                }
                finally
                {
                    // Disposal depends on the request having been created. CreateMessage assigns
                    // the record together with the message, so the record is set whenever the
                    // request is.
                    if (request != null)
                    {
                        request.Dispose();
                        oMessageRecord.Message.Dispose();
                        oMessageRecord = null;
                    }
                    request = null;
                    // Without pooling, the session and context live only for this call and are
                    // disposed here. With pooling they stay open so the pooled session can be
                    // reused by the next put on any instance.
                    if (!PropertyData.UseConnectionPool)
                    {
                        if (Session != null)
                        {
                            // The session is disposed before its context.
                            Session.Dispose();
                        }
                        Session = null;

                        if (context != null)
                        {
                            context.Dispose();
                        }

                        context = null;

                        //cleaning up the contextfactory resources
                        ContextFactory.Instance.Cleanup();
                    }
                }
            }
            catch (System.Exception Exp)
            {
                // Catches everything rethrown above and anything thrown in the finally, so
                // PutMessage reports failure through its return value.
                if (Exp.StackTrace != null)
                {
                    oLogger.LogErrorMessage("PutMessage :- Stack Trace  : " + Exp.StackTrace.ToString());
                }
                // Logs the full exception text after its stack trace, so the log shows both for
                // the same failure.
                oLogger.LogErrorMessage("error while PutMessage : " + Exp.ToString());
                blnReturn = false;
            }
            return blnReturn;
        }

        /// <summary>
        /// Brararia notify message event methods.
        /// </summary>
        /// <param name="Res"></param>
        public delegate void NotifyMessageEvent(BrarariaSyncResponse Res);

        /// <summary>
        /// Brararia format message event.
        /// </summary>
        public NotifyMessageEvent EventCallBack { get; set; }

        /// <summary>
        /// Asyn get message data and Brararia send ack to caller application.
        /// </summary>
        /// <param name="Export Mesasge Request Data"></param>
        /// <returns>isExported = True incase of sucess; else False</returns>
        BrarariaSyncResponse IBrarariaService.AsyncGetMessage(BrarariaProperties PropertyData)
        {
            // Subscribes and returns at once; messages then arrive later through
            // HandleMessageEvent. EventCallBack is read as each message arrives, so a callback
            // that is still null means received messages are not passed on, although they are
            // still acknowledged when auto ack is on.
            BrarariaSyncResponse oBrarariaSyncResponse = new BrarariaSyncResponse();
            try
            {
                // LoggedDataContractInLogFile swallows its own errors, so logging cannot make this
                // call fail.
                LoggedDataContractInLogFile(PropertyData);

                oPropertyDataType = PropertyData;
                // SubscribeMessage either returns true or throws, so the result is true unless an
                // exception reaches the catch below.
                if (SubscribeMessage(PropertyData))
                {
                    oBrarariaSyncResponse.isGetSuccessful = true;
                }
                else
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("Failed to export message on brararia topic/queue.");
                }

            }
            catch (Exception bException)
            {
                if (bException.StackTrace != null)
                {
                    oLogger.LogErrorMessage("AsyncGetMessage :- Stack Trace  : " + bException.StackTrace.ToString());
                }
                oBrarariaSyncResponse.isGetSuccessful = false;
                oBrarariaSyncResponse.isSuccessful = false;
                // Only the message text is passed back. The original exception, with its type and
                // stack, is logged but not returned.
                oBrarariaSyncResponse.exceptionDetails = new Exception(bException.Message);
                if (oLogger != null)
                    oLogger.LogErrorMessage(bException.ToString());
            }

            return oBrarariaSyncResponse;
        }

        /// <summary>
        /// Get Subscriber Properties
        /// </summary>
        /// <param name="Export Mesasge Request Data"></param>
        /// <returns>isExported = True incase of sucess; else False</returns>
        SubscriptionProperites IBrarariaService.GetSubscriptionProperties(BrarariaProperties PropertyData)
        {
            // Prepares what a caller needs to open a flow itself. In Flow mode it returns the
            // session, the queue or topic endpoint and filled FlowProperties, but creates no flow
            // and attaches no per-flow message handler. Browser mode on a queue returns the object
            // with none of these set.
            SubscriptionProperites oSubscriptionProperites = new SubscriptionProperites();
            ISession Session = null;
            IContext context = null;
            ITopicEndpoint oTopicEndpoint = null;
            IQueue oQueue = null;
            IBrowser oBrowser = null;
            IMessage request = null;
            EndpointProperties oEndPointProp = null;
            BrowserProperties BrowserProp = null;
            FlowProperties oFlowProp = null;
            StringBuilder strBrowsedMessage = null;
            String CorrelationID=string.Empty;
            try
            {
                oLogger.LogInformationMessage("Getting subscription properties");
                strBrowsedMessage = new StringBuilder();
                oPropertyDataType = PropertyData;
                context = CreateContext(PropertyData);
                // Creates a receive session. On a topic it is created with HandleMessageEvent as
                // its message handler; on a queue it gets none.
                Session = CreateSession(PropertyData, context, SessionType.RecieveMessage);
                Session.Properties.ConnectTimeoutInMsecs = 10000; //Wait for 10 sec

                // The session, and below the queue or endpoint, are also kept in instance fields
                // so later calls on this instance can see them.
                oSession = Session;

                if (PropertyData.Destination == MessageDestinationType.Queue)
                {
                    oEndPointProp = CreateEndpointProps(SessionType.RecieveMessage);

                    //Get Queue
                    oQueue = CreateQueue(PropertyData.QueueName);
                    this.oQueue = oQueue;
                    CorrelationID = PropertyData.CorrelationID;

                    if (PropertyData.MessageSubscribedWay == MessageSubscribedWayType.Flow)
                    {
                        // Queue provisioning here runs only when IsApplySessionProvision is set.
                        // It ignores an endpoint that already exists and waits for the broker's
                        // confirmation before continuing.
                        if (PropertyData.IsApplySessionProvision)
                        {
                            // A null or empty correlation ID passes null as the last provisioning
                            // argument; otherwise the caller's ID is passed.
                            if (PropertyData.CorrelationID == null || PropertyData.CorrelationID == "")
                            {
                                Session.Provision(oQueue, oEndPointProp, ProvisionFlag.IgnoreErrorIfEndpointAlreadyExists | ProvisionFlag.WaitForConfirm, null);
                            }
                            else
                            {
                                Session.Provision(oQueue, oEndPointProp, ProvisionFlag.IgnoreErrorIfEndpointAlreadyExists | ProvisionFlag.WaitForConfirm, CorrelationID);
                            }
                        }

                        oFlowProp = new FlowProperties();
                        // Ack mode values other than AutoAck and ClienAck leave the library's
                        // default ack mode in FlowProperties.
                        switch (PropertyData.FlowAckmode)
                        {
                            case MessageAckModeType.AutoAck:
                                oFlowProp.AckMode = MessageAckMode.AutoAck;
                                break;
                            case MessageAckModeType.ClienAck:
                                oFlowProp.AckMode = MessageAckMode.ClientAck;
                                break;
                        }
                        // FlowStartState true asks for the flow to be started when it is created.
                        oFlowProp.FlowStartState = true;

                        // A null or blank CorrelationID sets no selector.
                        if (!string.IsNullOrWhiteSpace(PropertyData.CorrelationID))
                            oFlowProp.Selector = "JMSCorrelationID = '" + PropertyData.CorrelationID.Replace("'", "''") + "'";
                        oFlowProp.BindBlocking = false;

                        // These are assigned only after every step above succeeded; any exception
                        // makes the method throw instead of returning a partly filled object.
                        oSubscriptionProperites.FlowProp = oFlowProp;
                        oSubscriptionProperites.Queue = oQueue;
                        oSubscriptionProperites.Session = Session;
                    }
                    else if (PropertyData.MessageSubscribedWay == MessageSubscribedWayType.Browser)
                    {
                        // Browser mode provisions without the IgnoreErrorIfEndpointAlreadyExists
                        // flag used in Flow mode and waits for confirmation.
                        Session.Provision(oQueue, oEndPointProp, ProvisionFlag.WaitForConfirm, null);
                        BrowserProp = CreateBrowserProps();
                        oBrowser = Session.CreateBrowser(oQueue, BrowserProp);

                        // Each browsed message is decoded as UTF-8 and then removed from the
                        // queue, so browsing here takes the messages off the queue. The loop ends
                        // when GetNext returns null or throws.
                        while (GetMessageText(ref request, oBrowser))
                        {
                            strBrowsedMessage.AppendLine(Encoding.UTF8.GetString(request.XmlContent));
                            oBrowser.Remove(request);
                        }
                    }
                }
                else if (PropertyData.Destination == MessageDestinationType.Topic)
                {
                    oEndPointProp = CreateEndpointProps(SessionType.RecieveMessage);

                    //Create a topic
                    oLogger.LogInformationMessage("Creating topic endpoint");
                    // CreateDurableTopicEndpointEx is called with the topic name. This endpoint,
                    // not a plain topic, is what gets provisioned and handed to the caller.
                    oTopicEndpoint = CreateTopicEndpoint(PropertyData.TopicName);
                    oLogger.LogInformationMessage("Topic endpoint created");

                    this.oTopicEndpoint = oTopicEndpoint;
                    CorrelationID = PropertyData.CorrelationID;

                    if (PropertyData.MessageSubscribedWay == MessageSubscribedWayType.Flow)
                    {
                        // Topic provisioning in Flow mode always runs and ignores an existing
                        // endpoint. Unlike the queue branch, it does not pass WaitForConfirm.
                        if (PropertyData.CorrelationID == null || PropertyData.CorrelationID == "")
                        {
                            Session.Provision(oTopicEndpoint, oEndPointProp, ProvisionFlag.IgnoreErrorIfEndpointAlreadyExists, null);
                        }
                        else
                        {
                            Session.Provision(oTopicEndpoint, oEndPointProp, ProvisionFlag.IgnoreErrorIfEndpointAlreadyExists, CorrelationID);
                        }

                        oFlowProp = new FlowProperties();
                        switch (PropertyData.FlowAckmode)
                        {
                            case MessageAckModeType.AutoAck:
                                oFlowProp.AckMode = MessageAckMode.AutoAck;
                                break;
                            case MessageAckModeType.ClienAck:
                                oFlowProp.AckMode = MessageAckMode.ClientAck;
                                break;
                        }
                        oFlowProp.FlowStartState = true;

                        // Single quotes in the ID are doubled inside the quoted selector; for
                        // example, ab'c becomes JMSCorrelationID = 'ab''c'. A blank ID sets no
                        // selector, as in the queue branch.
                        if (!string.IsNullOrWhiteSpace(PropertyData.CorrelationID))
                            oFlowProp.Selector = "JMSCorrelationID = '" + PropertyData.CorrelationID.Replace("'", "''") + "'";
                        oFlowProp.BindBlocking = false;

                        oSubscriptionProperites.FlowProp = oFlowProp;
                        oSubscriptionProperites.TopicEndpoint = oTopicEndpoint;
                        oLogger.LogInformationMessage("Topic endpoint and other properties assigned");

                        // Browser mode is not handled for topics, so a topic in Browser mode
                        // returns an object with nothing set.
                        oSubscriptionProperites.Session = Session;
                    }
                }

                return oSubscriptionProperites;
            }
            catch (OperationErrorException OperationErrorException)
            {
                // Library exceptions are rethrown unchanged and without logging. Only other
                // exception types get their stack trace logged before the rethrow.
                oSubscriptionProperites = null;
                throw OperationErrorException;
            }
            catch (FieldNotFoundException FieldNotFoundException)
            {
                oSubscriptionProperites = null;
                throw FieldNotFoundException;
            }
            catch (FatalErrorException FatalErrorException)
            {
                oSubscriptionProperites = null;
                throw FatalErrorException;
            }
            catch (STDException sTDException)
            {
                oSubscriptionProperites = null;
                throw sTDException;
            }
            catch (System.Exception Exp)
            {
                oSubscriptionProperites = null;
                if (Exp.StackTrace != null)
                {
                    oLogger.LogErrorMessage("GetSubscriptionProperties :- Stack Trace  : " + Exp.StackTrace.ToString());
                }
                throw Exp;
            }
            finally
            {
                if (PropertyData.Destination == MessageDestinationType.Queue)
                {
                    strBrowsedMessage = null;
                }
            }
        }

        /// <summary>
        /// Method to subscribe message on queue/topic.
        /// </summary>
        /// <param name="PropertyData"></param>
        /// <returns></returns>
        internal Boolean SubscribeMessage(BrarariaProperties PropertyData)
        {
            // Opens a live subscription. It builds a receive session and, in Flow mode, a flow
            // whose HandleMessageEvent runs for each message after this method has returned. It
            // returns true on success and otherwise throws; it never returns false.
            ISession Session = null;
            IContext context = null;
            ITopicEndpoint oTopicEndpoint = null;
            IQueue oQueue = null;
            IBrowser oBrowser = null;
            IMessage request = null;
            EndpointProperties oEndPointProp = null;
            BrowserProperties BrowserProp = null;
            FlowProperties oFlowProp = null;
            StringBuilder strBrowsedMessage = null;
            Boolean IvokeExecuteAsyncMethod = false;
            String CorrelationID=string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                strBrowsedMessage = new StringBuilder();
                oPropertyDataType = PropertyData;

                // The if/else leaves AutoAckToConsumer equal to AutoAckForListner. It is set
                // before the flow is created because the flow is started on creation, and
                // HandleMessageEvent reads it for every message.
                if (PropertyData.AutoAckForListner == false)
                    AutoAckToConsumer = PropertyData.AutoAckForListner;
                else
                    AutoAckToConsumer = true;

                // As in PutMessage, CreateContext calls Init on the shared ContextFactory each
                // time before creating the context.
                context = CreateContext(PropertyData);
                Session = CreateSession(PropertyData, context, SessionType.RecieveMessage);
                Session.Properties.ConnectTimeoutInMsecs = 10000; //Wait for 10 sec

                // The session is kept on the instance and is not disposed when this method ends,
                // so it outlives the call and keeps delivering.
                oSession = Session;

                if (PropertyData.Destination == MessageDestinationType.Queue)
                {
                    // The queue name is logged before any broker call, so a failure below can be
                    // matched to its destination in the log.
                    oLogger.LogDebugMessage(" Queue : " + PropertyData.QueueName);
                    oEndPointProp = CreateEndpointProps(SessionType.RecieveMessage);
                    oQueue = CreateQueue(PropertyData.QueueName);
                    this.oQueue = oQueue;
                    // Sets CorrelationID on the caller's properties object to empty. The
                    // provisioning and selector checks below then see an empty ID, and the caller
                    // sees it cleared after the call.
                    PropertyData.CorrelationID = "";

                    if (PropertyData.MessageSubscribedWay == MessageSubscribedWayType.Flow)
                    {
                        if (PropertyData.CorrelationID == null || PropertyData.CorrelationID == "")
                        {
                            // Provisioning ignores an endpoint that already exists, so repeated
                            // subscriptions to the same queue do not fail at this step.
                            Session.Provision(oQueue, oEndPointProp, ProvisionFlag.IgnoreErrorIfEndpointAlreadyExists, null);
                        }
                        else
                        {
                            Session.Provision(oQueue, oEndPointProp, ProvisionFlag.IgnoreErrorIfEndpointAlreadyExists, CorrelationID);
                        }

                        oFlowProp = new FlowProperties();
                        switch (PropertyData.FlowAckmode)
                        {
                            case MessageAckModeType.AutoAck:
                                oFlowProp.AckMode = MessageAckMode.AutoAck;
                                break;
                            case MessageAckModeType.ClienAck:
                                oFlowProp.AckMode = MessageAckMode.ClientAck;
                                break;
                        }
                        oFlowProp.FlowStartState = true;

                        if (PropertyData.CorrelationID.Trim() != "")
                            oFlowProp.Selector = "JMSCorrelationID = '" + PropertyData.CorrelationID + "'"; 
                        oFlowProp.BindBlocking = false;

                        oLogger.LogDebugMessage("Before CreateFlow");
                        // Binds HandleMessageEvent for messages and HandleFlowEvent for flow
                        // events. The flow is stored in oFlow, which HandleMessageEvent uses to
                        // acknowledge.
                        oFlow = Session.CreateFlow(oFlowProp, oQueue, null, HandleMessageEvent, HandleFlowEvent);
                        oLogger.LogDebugMessage("End CreateFlow");
                    }
                    else if (PropertyData.MessageSubscribedWay == MessageSubscribedWayType.Browser)
                    {
                        oLogger.LogDebugMessage("Before Provision");
                        // Browser mode provisions with WaitForConfirm only, without the
                        // IgnoreErrorIfEndpointAlreadyExists flag used in Flow mode.
                        Session.Provision(oQueue, oEndPointProp, ProvisionFlag.WaitForConfirm, null);
                        oLogger.LogDebugMessage("End Provision");

                        BrowserProp = CreateBrowserProps();


                        oBrowser = Session.CreateBrowser(oQueue, BrowserProp);

                        // Browser mode reads the queue synchronously inside this call: each
                        // message is read, decoded as UTF-8 and removed, and no callback is
                        // involved.
                        while (GetMessageText(ref request, oBrowser))
                        {
                            strBrowsedMessage.AppendLine(Encoding.UTF8.GetString(request.XmlContent));
                            oBrowser.Remove(request);
                        }
                    }

                }
                else if (PropertyData.Destination == MessageDestinationType.Topic)
                {
                    oLogger.LogDebugMessage(" Topic : " + PropertyData.TopicName);
                    oEndPointProp = CreateEndpointProps(SessionType.RecieveMessage);

                    // The topic is reached through a durable topic endpoint, which is provisioned
                    // and then used as the flow's source.
                    oTopicEndpoint = CreateTopicEndpoint(PropertyData.TopicName);
                    this.oTopicEndpoint = oTopicEndpoint;
                    // As in the queue branch, the caller's CorrelationID is cleared on the object
                    // passed in.
                    PropertyData.CorrelationID = "";

                    if (PropertyData.MessageSubscribedWay == MessageSubscribedWayType.Flow)
                    {
                        if (PropertyData.CorrelationID == null || PropertyData.CorrelationID == "")
                        {
                            Session.Provision(oTopicEndpoint, oEndPointProp, ProvisionFlag.IgnoreErrorIfEndpointAlreadyExists, null);
                        }
                        else
                        {
                            Session.Provision(oTopicEndpoint, oEndPointProp, ProvisionFlag.IgnoreErrorIfEndpointAlreadyExists, CorrelationID);
                        }

                        oFlowProp = new FlowProperties();
                        switch (PropertyData.FlowAckmode)
                        {
                            case MessageAckModeType.AutoAck:
                                oFlowProp.AckMode = MessageAckMode.AutoAck;
                                break;
                            case MessageAckModeType.ClienAck:
                                oFlowProp.AckMode = MessageAckMode.ClientAck;
                                break;
                        }

                        oFlowProp.FlowStartState = true;

                        if (PropertyData.CorrelationID.Trim() != "")
                            oFlowProp.Selector = "JMSCorrelationID = '" + PropertyData.CorrelationID + "'";
                        oFlowProp.BindBlocking = false;

                        oLogger.LogDebugMessage("Before CreateFlow");
                        // Same as the queue branch, but the flow is bound to the durable topic
                        // endpoint.
                        oFlow = Session.CreateFlow(oFlowProp, oTopicEndpoint, null, HandleMessageEvent, HandleFlowEvent);
                        oLogger.LogDebugMessage("End CreateFlow");
                    }
                }

                // Set only after every step above succeeded; any exception skips it and is
                // rethrown.
                IvokeExecuteAsyncMethod = true;

                return IvokeExecuteAsyncMethod;
            }
            catch (OperationErrorException OperationErrorException)
            {
                // Library exception types are rethrown without logging, while other exceptions log
                // their stack trace first. In every case the finally still writes the method-end
                // debug symbol.
                IvokeExecuteAsyncMethod = false;
                throw OperationErrorException;
            }
            catch (FieldNotFoundException FieldNotFoundException)
            {
                IvokeExecuteAsyncMethod = false;
                throw FieldNotFoundException;
            }
            catch (FatalErrorException FatalErrorException)
            {
                IvokeExecuteAsyncMethod = false;
                throw FatalErrorException;
            }
            catch (STDException sTDException)
            {
                IvokeExecuteAsyncMethod = false;
                throw sTDException;
            }
            catch (System.Exception Exp)
            {
                if (Exp.StackTrace != null)
                {
                    oLogger.LogErrorMessage("SubscribeMessage :- Stack Trace  : " + Exp.StackTrace.ToString());
                }
                IvokeExecuteAsyncMethod = false;
                throw Exp;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
                if (PropertyData.Destination == MessageDestinationType.Queue)
                {
                    strBrowsedMessage = null;
                }
            }
        }

        /// <summary>
        /// Brararia log file object.
        /// </summary>
        /// <param name="Brararia Log data object"></param>
        public void WriteLogsFromBrarariaConsole(BrireRen.Talvovio.Messaging.SolLogInfo logInfo)
        {
            // Receives the library's own log output, because CreateContext sets it as LogDelegate,
            // and forwards that output to this instance's logger. With an exception present, the
            // exception text is appended. Without one, a blank message leaves the text empty, and
            // the empty string is still logged at the mapped level.
            string strLoggedMeassgae = string.Empty;
            // Any exception while formatting or logging is swallowed, so a failure here never
            // travels back into the library's logging call.
            try
            {
                {
                    if (logInfo.LogException != null)
                        strLoggedMeassgae = string.Format(" DateTime : {0} , Logger Name : {1} , Log Level : {2} , Log Message : {3} , Log Exception : {4} ", logInfo.DateTime, logInfo.LoggerName, logInfo.LogLevel.ToString(), logInfo.LogMessage, logInfo.LogException.ToString());
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(logInfo.LogMessage))
                            strLoggedMeassgae = string.Format(" DateTime : {0} , Logger Name : {1} , Log Level : {2} , Log Message : {3} ", logInfo.DateTime, logInfo.LoggerName, logInfo.LogLevel.ToString(), logInfo.LogMessage);
                    }

                    // Emergency and Critical map to critical, Alert and Debug to debug, Info and
                    // Notice to information, Error to error and Warning to warning. A level not
                    // listed logs nothing.
                    switch (logInfo.LogLevel)
                    {
                        case SolLogLevel.Emergency:
                            oLogger.LogCriticalMessage(strLoggedMeassgae);
                            break;
                        case SolLogLevel.Critical:
                            oLogger.LogCriticalMessage(strLoggedMeassgae);
                            break;
                        case SolLogLevel.Alert:
                            oLogger.LogDebugMessage(strLoggedMeassgae);
                            break;
                        case SolLogLevel.Debug:
                            oLogger.LogDebugMessage(strLoggedMeassgae);
                            break;
                        case SolLogLevel.Error:
                            oLogger.LogErrorMessage(strLoggedMeassgae);
                            break;
                        case SolLogLevel.Info:
                            oLogger.LogInformationMessage(strLoggedMeassgae);
                            break;
                        case SolLogLevel.Notice:
                            oLogger.LogInformationMessage(strLoggedMeassgae);
                            break;
                        case SolLogLevel.Warning:
                            oLogger.LogWarningMessage(strLoggedMeassgae);
                            break;
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Method to create context.
        /// </summary>
        /// <param name="Brararia Properties"></param>
        /// <returns></returns>
        private IContext CreateContext(BrarariaProperties brarariaProperties)
        {
            IContext context = null;
            ContextProperties ContextProp = null;
            ContextFactoryProperties oContextFactoryProperties = null;
            try
            {

                oLogger.WriteMethodBeginDebugSymbol();

                // ContextProp is left at its defaults; only the factory properties are customised.
                ContextProp = new ContextProperties();
                oContextFactoryProperties = new ContextFactoryProperties();

                

                // Copies the caller's level onto the factory level one for one. A value outside
                // these eight cases leaves the factory's default level.
                switch (brarariaProperties.pelroRioSolLogLevel)
                {
                    case PelroRioSolLogLevel.Emergency:
                        oContextFactoryProperties.TalvoVioLogLevel = SolLogLevel.Emergency;
                        break;
                    case PelroRioSolLogLevel.Critical:
                        oContextFactoryProperties.TalvoVioLogLevel = SolLogLevel.Critical;
                        break;
                    case PelroRioSolLogLevel.Alert:
                        oContextFactoryProperties.TalvoVioLogLevel = SolLogLevel.Alert;
                        break;
                    case PelroRioSolLogLevel.Debug:
                        oContextFactoryProperties.TalvoVioLogLevel = SolLogLevel.Debug;
                        break;
                    case PelroRioSolLogLevel.Error:
                        oContextFactoryProperties.TalvoVioLogLevel = SolLogLevel.Error;
                        break;
                    case PelroRioSolLogLevel.Info:
                        oContextFactoryProperties.TalvoVioLogLevel = SolLogLevel.Info;
                        break;
                    case PelroRioSolLogLevel.Notice:
                        oContextFactoryProperties.TalvoVioLogLevel = SolLogLevel.Notice;
                        break;
                    case PelroRioSolLogLevel.Warning:
                        oContextFactoryProperties.TalvoVioLogLevel = SolLogLevel.Warning;
                        break;
                }

                try
                {
                    {
                        // Routes library log lines to WriteLogsFromBrarariaConsole on this
                        // instance. A failure to set the delegate is logged, and the context is
                        // still created.
                        OnSolLogInfo oOnSolLogInfo = new OnSolLogInfo(WriteLogsFromBrarariaConsole);
                        oContextFactoryProperties.LogDelegate = oOnSolLogInfo;
                    }
                }
                catch (Exception exp)
                {
                    oLogger.LogErrorMessage("Error while setting LogDelegate : " + exp.ToString());
                }
                // A non-blank ClientName becomes the client-id property; otherwise no client-id is
                // set here.
                if (!string.IsNullOrWhiteSpace(brarariaProperties.ClientName))
                    oContextFactoryProperties.SetCCSMPProperty("client-id", brarariaProperties.ClientName);

                // Init is called on the process-wide ContextFactory singleton on every call, with
                // this call's log settings, before the context is created from it.
                ContextFactory.Instance.Init(oContextFactoryProperties);
                
                context = ContextFactory.Instance.CreateContext(ContextProp, null);

                return context;
            }
            catch (OperationErrorException OperationErrorException)
            {
                throw OperationErrorException;
            }
            catch (FieldNotFoundException FieldNotFoundException)
            {
                throw FieldNotFoundException;
            }
            catch (FatalErrorException FatalErrorException)
            {
                throw FatalErrorException;
            }
            catch (STDException sTDException)
            {
                throw sTDException;
            }
            catch (System.Exception Exp)
            {
                // Non-Brararia errors are rewrapped with the innermost message as the text and the
                // original as the inner exception.
                throw new Exception(Exp.GetBaseException().Message, Exp);
            }
            finally
            {
                // The end symbol is written whether the context was created or an exception is on
                // its way out.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Method to create session.
        /// </summary>
        /// <param name="PropertyData"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private ISession CreateSession(BrarariaProperties PropertyData, IContext context, SessionType oSessionType = SessionType.SendMessage)
        {
            ISession Session = null;
            SessionProperties oSessionProperties = null;
            string queueTopicName = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // The properties are built first because both the pool key (host and VPN) and any
                // new session depend on them.
                oSessionProperties = CreateSessionProps(PropertyData);
                if (PropertyData.UseConnectionPool)
                    oLogger.LogDebugMessage("Use Connection Pool : True ");
                else
                    oLogger.LogDebugMessage("Use Connection Pool : False ");
                // With pooling, the destination name is trimmed and used in the pool key. A null
                // name for a Queue or Topic destination throws at Trim, and that exception is
                // logged and rethrown below.
                if (PropertyData.UseConnectionPool)
                {
                    if (PropertyData.Destination == MessageDestinationType.Topic)
                    {
                        queueTopicName = PropertyData.TopicName.Trim();
                    }
                    else if (PropertyData.Destination == MessageDestinationType.Queue)
                    {
                        queueTopicName = PropertyData.QueueName.Trim();
                    }

                    // A pooled session is reconnected before reuse. If Connect does not return OK,
                    // the entry is removed, which also disconnects it, and a new session is
                    // created below as though none had been pooled.
                    Session = GetSessionFromConnectionPool(PropertyData.Destination, oSessionType, queueTopicName, oSessionProperties);
                    if (Session != null)
                    {
                        if (Session.Connect() == ReturnCode.TALVOVIO_OK)
                        {
                            return Session;
                        }
                        else
                        {
                            if (this.RemoveSessionFromConnectionPool(PropertyData.Destination, oSessionType, queueTopicName, oSessionProperties))
                            {
                                oLogger.LogInformationMessage("Session removed from connection pool ");
                            }
                            else
                            {
                                oLogger.LogInformationMessage("Session removed failed from connection pool ");
                            }
                        }
                    }
                }


                // Only topic receive sessions get HandleMessageEvent as the session's message
                // handler; topic send sessions and all queue sessions pass null. Every session
                // created here reports its events to HandleSessionEvent.
                if (PropertyData.Destination == MessageDestinationType.Topic)
                {
                    if (oSessionType == SessionType.SendMessage)
                        Session = context.CreateSession(oSessionProperties, null, HandleSessionEvent);
                    else
                        Session = context.CreateSession(oSessionProperties, HandleMessageEvent, HandleSessionEvent);
                }
                else if (PropertyData.Destination == MessageDestinationType.Queue)
                {
                    // Queue sessions set ReapplySubscriptions to true before they are created.
                    oSessionProperties.ReapplySubscriptions = true;
                    Session = context.CreateSession(oSessionProperties, null, HandleSessionEvent);
                }

                // Any Connect result other than OK throws, so a session is never pooled or
                // returned unconnected.
                if (Session.Connect() == ReturnCode.TALVOVIO_OK)
                {
                    oLogger.LogInformationMessage("Connected to :" + Session.Properties.Host);

                    if (PropertyData.UseConnectionPool)
                    {
                        // Only newly connected sessions are added here; a reused session returns
                        // earlier and is not added again.
                        if (AddSessionFromConnectionPool(PropertyData.Destination, oSessionType, queueTopicName, oSessionProperties, Session))
                        {
                            oLogger.LogInformationMessage("Session added in connection pool list.");
                        }
                        else
                        {
                            oLogger.LogInformationMessage("Session failed to added in connection pool list.");
                        }
                    }
                }
                else
                    throw new Exception("Unable to connect session.");

                // Send sessions must support guaranteed publishing; otherwise the method throws an
                // exception whose inner exception names the missing capability. A pooled session
                // returns before this check is reached.
                if (oSessionType == SessionType.SendMessage)
                {
                    if (!Session.IsCapable(CapabilityType.PUB_GUARANTEED))
                    {
                        string strCapabilityMessage = string.Format("This session requires capability '{0}' to be supported.", CapabilityType.PUB_GUARANTEED);
                        throw new Exception("Session is not capable as per requirement.", new Exception(strCapabilityMessage));
                    }
                }
                return Session;
            }
            catch (OperationErrorException OperationErrorException)
            {
                throw OperationErrorException;
            }
            catch (FieldNotFoundException FieldNotFoundException)
            {
                throw FieldNotFoundException;
            }
            catch (FatalErrorException FatalErrorException)
            {
                throw FatalErrorException;
            }
            catch (STDException sTDException)
            {
                throw sTDException;
            }
            catch (System.Exception Exp)
            {
                // Non-library exceptions are logged here with their stack trace and rethrown;
                // library exception types are rethrown without this logging.
                oLogger.LogErrorMessage("Error while CreateSession  : " + Exp.ToString());
                if (Exp.StackTrace != null)
                {
                    oLogger.LogErrorMessage("Stack Trace  : " + Exp.StackTrace.ToString());
                }

                throw Exp;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Method to create queue.
        /// </summary>
        /// <param name="QueueName"></param>
        /// <returns></returns>
        private IQueue CreateQueue(String QueueName)
        {
            // Wraps the factory's queue creation between debug entry and exit markers and rethrows
            // every exception.
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                return ContextFactory.Instance.CreateQueue(QueueName);
            }
            catch (OperationErrorException OperationErrorException)
            {
                throw OperationErrorException;
            }
            catch (FieldNotFoundException FieldNotFoundException)
            {
                throw FieldNotFoundException;
            }
            catch (FatalErrorException FatalErrorException)
            {
                throw FatalErrorException;
            }
            catch (STDException sTDException)
            {
                throw sTDException;
            }
            catch (System.Exception Exp)
            {
                throw Exp;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Method to create topic
        /// </summary>
        /// <param name="TopicName"></param>
        /// <returns></returns>
        private ITopic CreateTopic(String TopicName)
        {
            // Wraps the factory's CreateTopic between debug entry and exit markers and rethrows
            // every exception.
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                return ContextFactory.Instance.CreateTopic(TopicName);

            }
            catch (OperationErrorException OperationErrorException)
            {
                throw OperationErrorException;
            }
            catch (FieldNotFoundException FieldNotFoundException)
            {
                throw FieldNotFoundException;
            }
            catch (FatalErrorException FatalErrorException)
            {
                throw FatalErrorException;
            }
            catch (STDException sTDException)
            {
                throw sTDException;
            }
            catch (System.Exception Exp)
            {
                throw Exp;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns a durable topic endpoint for the given name from the factory. Only non-library
        /// exceptions have their stack trace logged before the rethrow.
        /// </summary>
        private ITopicEndpoint CreateTopicEndpoint(String TopicName)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                return ContextFactory.Instance.CreateDurableTopicEndpointEx(TopicName);

            }
            catch (OperationErrorException OperationErrorException)
            {
                throw OperationErrorException;
            }
            catch (FieldNotFoundException FieldNotFoundException)
            {
                throw FieldNotFoundException;
            }
            catch (FatalErrorException FatalErrorException)
            {
                throw FatalErrorException;
            }
            catch (STDException sTDException)
            {
                throw sTDException;
            }
            catch (System.Exception Exp)
            {
                if (Exp.StackTrace != null)
                {
                    oLogger.LogErrorMessage("Stack Trace  : " + Exp.StackTrace.ToString());
                }
                throw Exp;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Method to create message.
        /// </summary>
        /// <param name="sMessage"></param>
        /// <param name="PropertyData"></param>
        /// <returns></returns>
        private IMessage CreateMessage(String sMessage, BrarariaProperties PropertyData, ref MessageRecord oMessageRecord)
        {
            IMessage Message = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                Message = ContextFactory.Instance.CreateMessage();
                // The destination comes from MsgDestination, which is a separate field from the
                // Destination used to choose the session and pool key, so the two can differ.
                if (PropertyData.MsgDestination == MessageDestinationType.Topic)
                    Message.Destination = ContextFactory.Instance.CreateTopic(PropertyData.TopicName);
                else
                    Message.Destination = ContextFactory.Instance.CreateQueue(PropertyData.QueueName);

                // MessageID and CorrelationID are copied as given. CorrelationKey holds the ID
                // string only briefly and is replaced by the MessageRecord below.
                Message.ApplicationMessageId = PropertyData.MessageID;
                Message.CorrelationId = PropertyData.CorrelationID;
                Message.CorrelationKey = PropertyData.CorrelationID;

                // A delivery mode outside these three cases leaves the message's default mode.
                switch (PropertyData.MessageDeliveryMode)
                {
                    case MessageDeliveryModeType.Direct:
                        Message.DeliveryMode = MessageDeliveryMode.Direct;
                        break;
                    case MessageDeliveryModeType.NonPersistent:
                        Message.DeliveryMode = MessageDeliveryMode.NonPersistent;
                        break;
                    case MessageDeliveryModeType.Persistent:
                        Message.DeliveryMode = MessageDeliveryMode.Persistent;
                        break;
                }


                // The same ASCII bytes go into both the XML content and the binary attachment.
                // Encoding.ASCII turns characters outside ASCII into '?', and null message text
                // throws ArgumentNullException. The receive side decodes XmlContent as UTF-8,
                // which reads ASCII bytes unchanged.
                Message.XmlContent = Encoding.ASCII.GetBytes(sMessage);
                Message.BinaryAttachment = Encoding.ASCII.GetBytes(sMessage);

                // The record wraps this message and becomes its CorrelationKey. The ack or reject
                // event carrying that key lets HandleSessionEvent mark the record that PutMessage
                // later reads.
                oMessageRecord = new MessageRecord(Message);
                oLogger.LogInformationMessage("Setting DMQEligible to true");
                Message.DMQEligible = true;
                Message.CorrelationKey = oMessageRecord;

                // User properties are added only for entries with a non-blank key, and each value
                // is passed through Convert.ToString. A null list creates no property map, while
                // an empty list creates an empty one.
                if (PropertyData != null)
                {
                    if (PropertyData.SetMessageProperties != null)
                    {
                        Message.CreateUserPropertyMap();
                        if (PropertyData.SetMessageProperties.Count > 0)
                        {
                            foreach (SetMessageProperties obj in PropertyData.SetMessageProperties)
                            {
                                if (!string.IsNullOrWhiteSpace(obj.Key))
                                {
                                    Message.UserPropertyMap.AddString(obj.Key, Convert.ToString(obj.Value));
                                }
                            }
                        }
                    }
                }

                return Message;
            }
            catch (OperationErrorException OperationErrorException)
            {
                throw OperationErrorException;
            }
            catch (FieldNotFoundException FieldNotFoundException)
            {
                throw FieldNotFoundException;
            }
            catch (FatalErrorException FatalErrorException)
            {
                throw FatalErrorException;
            }
            catch (STDException sTDException)
            {
                throw sTDException;
            }
            catch (System.Exception Exp)
            {
                throw Exp;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Method to create session props
        /// </summary>
        /// <param name="PropertyData"></param>
        /// <returns></returns>
        private SessionProperties CreateSessionProps(BrarariaProperties PropertyData)
        {
            SessionProperties oSessionProperties = new SessionProperties();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Host starts empty and stays empty when the address and port counts differ. That
                // case is logged only at debug level, and the session is then built with an empty
                // host.
                oSessionProperties.Host = string.Empty;
                // Addresses and ports are paired by position after splitting on commas. For
                // example, ServerAddress a,b with PortNo 1,2 gives a:1,b:2, and a,,b with 1,2,3
                // gives a:1,b:3, because empty addresses are skipped and a comma is added only
                // before a non-empty next address. A null address or port string throws.
                String[] sArrHost = PropertyData.ServerAddress.Trim().Split(',');
                String[] sArrPort = PropertyData.PortNo.Trim().Split(',');

                if (sArrHost.Length == sArrPort.Length)
                {
                    for (int i = 0; i < sArrHost.Length; i++)
                    {
                        if (sArrHost[i] != "")
                            oSessionProperties.Host = oSessionProperties.Host + sArrHost[i] + ":" + sArrPort[i];
                        if (i < sArrHost.Length - 1 && sArrHost[i + 1] != "")
                            oSessionProperties.Host = oSessionProperties.Host + ",";
                    }
                }
                else
                {
                    oLogger.LogDebugMessage("Mismatch in number of server addresses and ports");
                }

                oLogger.LogDebugMessage("Host Name : " + oSessionProperties.Host);

                // Blank or whitespace credentials become empty strings, and non-blank ones are
                // trimmed. The password is never written to the log here.
                if (!string.IsNullOrWhiteSpace(PropertyData.UserName))
                {
                    oSessionProperties.UserName = PropertyData.UserName.Trim();
                }
                else
                {
                    oSessionProperties.UserName = "";
                }

                oLogger.LogDebugMessage("User Name : " + oSessionProperties.UserName);

                if (!string.IsNullOrWhiteSpace(PropertyData.UserKey))
                {
                    oSessionProperties.Password = PropertyData.UserKey.Trim();
                }
                else
                {
                    oSessionProperties.Password = "";
                }


                // Zero or negative values keep the library defaults. The keep-alive interval and,
                // further down, the connect timeout are multiplied by 1000, so 5 becomes 5000.
                if (PropertyData.KeepAliveIntervalInMsecs > 0)
                    oSessionProperties.KeepAliveIntervalInMsecs = PropertyData.KeepAliveIntervalInMsecs * 1000;

                // The limit is a count and is used as given.
                if (PropertyData.KeepAliveIntervalsLimit > 0)
                    oSessionProperties.KeepAliveIntervalsLimit = PropertyData.KeepAliveIntervalsLimit;

                // Each retry setting is copied only when it is positive, so 0 leaves the library
                // default.
                if (PropertyData.ConnectRetries > 0)
                    oSessionProperties.ConnectRetries = PropertyData.ConnectRetries;

                if (PropertyData.ReconnectRetries > 0)
                    oSessionProperties.ReconnectRetries = PropertyData.ReconnectRetries;

                if (PropertyData.ConnectRetriesPerHost > 0)
                    oSessionProperties.ConnectRetriesPerHost = PropertyData.ConnectRetriesPerHost;

                if (PropertyData.ReconnectRetriesWaitInMsecs > 0)
                    oSessionProperties.ReconnectRetriesWaitInMsecs = PropertyData.ReconnectRetriesWaitInMsecs;

                // The wait that takes effect is DelayForConnectRetry. It is assigned
                // unconditionally after the optional copy above, so a 0 delay is passed through as
                // well.
                oSessionProperties.ReconnectRetriesWaitInMsecs = PropertyData.DelayForConnectRetry;
                oLogger.LogDebugMessage("DelayForConnectRetry : " + oSessionProperties.ReconnectRetriesWaitInMsecs.ToString());

                if (PropertyData.ConnectTimeoutInMsecs > 0)
                    oSessionProperties.ConnectTimeoutInMsecs = PropertyData.ConnectTimeoutInMsecs * 1000;

                // Likewise, the ReconnectRetries that takes effect is NumberOfRetry, the same
                // count PutMessage uses for its send attempts.
                oSessionProperties.ReconnectRetries = PropertyData.NumberOfRetry;
                oLogger.LogDebugMessage("NumberOfRetry : " + oSessionProperties.ReconnectRetries.ToString());

                oSessionProperties.VPNName = PropertyData.VirtualPrivateNetworkName;
                oLogger.LogDebugMessage("VirtualPrivateNetworkName : " + oSessionProperties.VPNName.ToString());

                // With SSL validation requested, the joined host string must contain tcps: in any
                // letter case. Otherwise the method returns the properties built so far without
                // any SSL settings and only logs an error, and the session is still created from
                // them.
                if (PropertyData.IsSSLVaidationReq)
                {
                    if (!oSessionProperties.Host.ToLower().Contains("tcps:"))
                    {
                        oLogger.LogDebugMessage("Host : " + oSessionProperties.Host);
                        oLogger.LogErrorMessage("Program supports secure transport protocols only!!!!");
                        return oSessionProperties;
                    }

                    // Either a trust store directory or a protocol setting is required; with both
                    // flags off, the properties are returned without SSL settings. With both on,
                    // the trust store directory is used and the protocol value is not applied.
                    if (!PropertyData.IsSSLTrustStoreDirReq && !PropertyData.IsSSLProtocol)
                    {
                        oLogger.LogErrorMessage("SSl trust store directory path required.");
                        oLogger.LogDebugMessage("SSL Trust Store Directory Path not provided");
                        return oSessionProperties;
                    }

                    if (PropertyData.IsSSLTrustStoreDirReq)
                    {
                        oSessionProperties.SSLTrustStoreDir = PropertyData.TrustStoreDirPath;
                        oLogger.LogDebugMessage("SSL Trust Store Directory Path: " + PropertyData.TrustStoreDirPath);
                    }
                    else if (PropertyData.IsSSLProtocol)
                    {
                        oSessionProperties.SSLExcludedProtocols = PropertyData.Protocol;
                        oLogger.LogDebugMessage("SSL Protocol : " + PropertyData.Protocol);
                    }

                    // The certificate, cipher, authentication and client-key settings below are
                    // applied only when ValidateCertificate is exactly YES in upper case; any
                    // other value skips all of them.
                    if (PropertyData.ValidateCertificate == "YES")
                    {
                        if (!string.IsNullOrWhiteSpace(PropertyData.TrustedCommonNameList))
                        {
                            oSessionProperties.SSLTrustedCommonNameList = PropertyData.TrustedCommonNameList;
                            oLogger.LogDebugMessage("SSL TrustedCommonNameList: " + PropertyData.TrustedCommonNameList);
                        }
                        else
                        {
                            oLogger.LogDebugMessage("SSL TrustedCommonNameList is blank.");
                        }

                        if (!string.IsNullOrWhiteSpace(PropertyData.CipherSuites))
                        {
                            oSessionProperties.SSLCipherSuites = PropertyData.CipherSuites;
                            oLogger.LogDebugMessage("SSL CipherSuites: " + PropertyData.CipherSuites);
                        }
                        else
                        {
                            oLogger.LogDebugMessage("SSL CipherSuites is blank.");
                        }

                        if (!string.IsNullOrWhiteSpace(PropertyData.AuthenticationSchema))
                        {
                            // Exactly CLIENT CERTIFICATE selects client-certificate
                            // authentication; any other non-blank value selects basic
                            // authentication.
                            oSessionProperties.AuthenticationScheme = (PropertyData.AuthenticationSchema == "CLIENT CERTIFICATE" ? AuthenticationSchemes.CLIENT_CERTIFICATE : AuthenticationSchemes.BASIC);
                            oLogger.LogDebugMessage("AuthenticationScheme: " + PropertyData.AuthenticationSchema.ToString());
                        }
                        else
                        {
                            oLogger.LogDebugMessage("AuthenticationScheme  is blank.");
                        }

                        if (!string.IsNullOrWhiteSpace(PropertyData.ClientCertificateFile))
                        {
                            oSessionProperties.SSLClientCertificateFile = PropertyData.ClientCertificateFile;
                            oLogger.LogDebugMessage("SSLClientCertificateFile: " + PropertyData.ClientCertificateFile);
                        }
                        else
                        {
                            oLogger.LogDebugMessage("SSLClientCertificateFile is blank.");
                        }

                        if (!string.IsNullOrWhiteSpace(PropertyData.ClientPrivateKeyFile))
                        {
                            oSessionProperties.SSLClientPrivateKeyFile = PropertyData.ClientPrivateKeyFile;
                            oLogger.LogDebugMessage("SSLClientPrivateKeyFile: " + PropertyData.ClientPrivateKeyFile);
                        }
                        else
                        {
                            oLogger.LogDebugMessage("SSLClientPrivateKeyFile is blank.");
                        }

                        // Inside this block ValidateCertificate is always YES, so
                        // SSLValidateCertificate ends up true.
                        if (!string.IsNullOrWhiteSpace(PropertyData.ValidateCertificate))
                        {
                            oSessionProperties.SSLValidateCertificate = (PropertyData.ValidateCertificate == "YES" ? true : false);
                            oLogger.LogDebugMessage("SSLValidateCertificate: " + PropertyData.ValidateCertificate.ToString());
                        }
                        else
                        {
                            oLogger.LogDebugMessage("SSLValidateCertificate is blank");
                        }

                        if (!string.IsNullOrWhiteSpace(PropertyData.ValidateCertificateDate))
                        {
                            // Only the exact text YES turns date validation on; any other
                            // non-blank text turns it off.
                            oSessionProperties.SSLValidateCertificateDate = (PropertyData.ValidateCertificateDate == "YES" ? true : false);
                            oLogger.LogDebugMessage("SSLValidateCertificateDate: " + PropertyData.ValidateCertificateDate.ToString());
                        }
                        else
                        {
                            oLogger.LogDebugMessage("SSLValidateCertificateDate is blank.");
                        }

                        if (!string.IsNullOrWhiteSpace(PropertyData.ClientPrivateKeyFilePassword))
                        {
                            oSessionProperties.SSLClientPrivateKeyFilePassword = PropertyData.ClientPrivateKeyFilePassword;
                            oLogger.LogDebugMessage("SSLClientPrivateKeyFilePassword: ******");
                        }
                        else
                        {
                            oLogger.LogDebugMessage("SSLClientPrivateKeyFilePassword is blank.");
                        }
                        if (!string.IsNullOrWhiteSpace(PropertyData.ClientName))
                        {
                            oSessionProperties.ClientName = PropertyData.ClientName;
                        }
                    }
                    // ClientName is applied on every SSL path that reaches this point, whether or
                    // not the certificate block ran. Without SSL validation it is not set on the
                    // session properties, although CreateContext still sets client-id from it.
                    if (!string.IsNullOrWhiteSpace(PropertyData.ClientName))
                        oSessionProperties.ClientName = PropertyData.ClientName;
                }
            }
            catch (Exception Exp)
            {
                oLogger.LogErrorMessage("Error while CreateSessionProps : " + Exp.ToString());
                if (Exp.StackTrace != null)
                {
                    oLogger.LogErrorMessage("Stack Trace  : " + Exp.StackTrace.ToString());
                }

                throw Exp;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

            return oSessionProperties;
        }

        /// <summary>
        /// Method to create end point properties.
        /// </summary>
        /// <param name="Session Type"></param>
        /// <returns></returns>
        private EndpointProperties CreateEndpointProps(SessionType oSessionType)
        {
            // Send sessions get Delete permission and all others Consume. Every endpoint built
            // here is exclusive with a quota of 100.
            EndpointProperties PropertyData = new EndpointProperties();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                if (oSessionType == SessionType.SendMessage)
                {
                    PropertyData.Permission = EndpointProperties.EndpointPermission.Delete;
                }
                else
                {
                    PropertyData.Permission = EndpointProperties.EndpointPermission.Consume;
                }

                PropertyData.AccessType = EndpointProperties.EndpointAccessType.Exclusive;
                PropertyData.Quota = 100; //100MB
            }
            catch (OperationErrorException OperationErrorException)
            {
                throw OperationErrorException;
            }
            catch (FieldNotFoundException FieldNotFoundException)
            {
                throw FieldNotFoundException;
            }
            catch (FatalErrorException FatalErrorException)
            {
                throw FatalErrorException;
            }
            catch (STDException sTDException)
            {
                throw sTDException;
            }
            catch (System.Exception Exp)
            {
                throw Exp;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

            return PropertyData;
        }

        /// <summary>
        /// Method to create browser props
        /// </summary>
        /// <returns></returns>
        private BrowserProperties CreateBrowserProps()
        {

            try
            {
                return new BrowserProperties();
            }
            catch (System.Exception Exp)
            {
                throw Exp;
            }
        }

        /// <summary>
        /// Method to get message
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="Browser"></param>
        /// <returns></returns>
        private bool GetMessageText(ref IMessage msg, IBrowser browser)
        {
            // Returns true with msg set while the browser yields messages. A null message or any
            // exception returns false, which ends the caller's browse loop without raising the
            // error.
            try
            {
                msg = browser.GetNext();
                if (msg != null)
                    return true;
                else
                    return false;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Method to log handle session info
        /// </summary>
        /// <param name="args"></param>
        /// <param name="userName"></param>
        /// <param name="hostName"></param>
        /// <param name="vpnName"></param>
        private void LogSessionHandleInfo(SessionEventArgs sessionEventArgs, String userName, string hostName, string vpnName, string authSchema)
        {
            // Turns a session event into one log line, at a fixed level for each event type;
            // events not listed are not logged.
            string strErrorMessage = string.Empty;
            try
            {
                // Down, connect-failure, rejected-message, subscription, oversize,
                // guaranteed-delivery-down, unsubscribe-failure, provisioning and
                // property-modification failures go to error level. Up, reconnect, subscription,
                // provisioning and property-modification successes go to information.
                switch (sessionEventArgs.Event)
                {
                    case SessionEvent.UpNotice:
                        // The UpNotice text has three placeholders, so host, user, VPN and
                        // authentication scheme are left out of that line.
                        strErrorMessage = "The session is established. Session Event Name : {0}, Info : {1}, ResponseCode : {2}.";
                        oLogger.LogInformationMessage(String.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode));
                        break;
                    case SessionEvent.DownError:
                        strErrorMessage = "The session was established and then went down. Session Event Name : {0}, Info : {1}, ResponseCode : {2} , Host : {3} User Name : {4} , VPN Name : {5} , Authentication Scheme : {6} . ";
                        oLogger.LogErrorMessage(String.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                    case SessionEvent.ConnectFailedError:
                        strErrorMessage = "The session attempted to connect but was unsuccessful. Session Event Name : {0}, Info : {1}, ResponseCode : {2} , Host : {3} User Name : {4} , VPN Name : {5} , Authentication Scheme : {6} ";
                        oLogger.LogErrorMessage(String.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                    case SessionEvent.RejectedMessageError:
                        strErrorMessage = "The appliance rejected a published message. Session Event Name : {0}, Info : {1}, ResponseCode : {2} , Host : {3} User Name : {4} , VPN Name : {5} , Authentication Scheme : {6} ";
                        oLogger.LogErrorMessage(String.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                    case SessionEvent.SubscriptionError:
                        strErrorMessage = "The appliance rejected a subscription (add or remove). Session Event Name : {0}, Info : {1}, ResponseCode : {2} , Host : {3} User Name : {4} , VPN Name : {5} , Authentication Scheme : {6} ";
                        oLogger.LogErrorMessage(String.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                    case SessionEvent.MessageTooBigError:
                        strErrorMessage = "The API discarded a received message that exceeded the set session buffer size. Session Event Name : {0}, Info : {1}, ResponseCode : {2} , Host : {3} User Name : {4} , VPN Name : {5} , Authentication Scheme : {6} ";
                        oLogger.LogErrorMessage(String.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                    case SessionEvent.Acknowledgement:
                        // Acknowledgement only sets the text and logs nothing. HandleSessionEvent
                        // handles that event in its own case and never passes it here.
                        strErrorMessage = "The oldest transmitted Persistent/Non-persistent message has been acknowledged.";
                        break;
                    case SessionEvent.AssuredDeliveryDown:
                        strErrorMessage = "Guaranteed Delivery publishing is not available. The guaranteed delivery capability on the session has been disabled by some action on the appliance. Session Event Name : {0}, Info : {1}, ResponseCode : {2} , Host : {3} User Name : {4} , VPN Name : {5} , Authentication Scheme : {6} ";
                        oLogger.LogErrorMessage(String.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                    case SessionEvent.TEUnsubscribeError:
                        strErrorMessage = "The Topic Endpoint unsubscribe request failed. Session Event Name : {0}, Info : {1}, ResponseCode : {2} , Host : {3} User Name : {4} , VPN Name : {5} , Authentication Scheme : {6} ";
                        oLogger.LogErrorMessage(String.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                    case SessionEvent.TEUnsubscribeOk:
                        // This text has no placeholders, so String.Format returns it unchanged and
                        // ignores the extra arguments; the same holds for CanSend below.
                        strErrorMessage = "The Topic Endpoint unsubscribe request was successful.";
                        oLogger.LogErrorMessage(String.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                    case SessionEvent.CanSend:
                        strErrorMessage = "Send is no longer blocked.";
                        oLogger.LogInformationMessage(string.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                    case SessionEvent.Reconnecting:
                        strErrorMessage = "The session has gone down, and automatic reconnect attempt is in progress. Session Event Name : {0}, Info : {1}, ResponseCode : {2} , Host : {3} User Name : {4} , VPN Name : {5} , Authentication Scheme : {6} ";
                        oLogger.LogInformationMessage(string.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                    case SessionEvent.Reconnected:
                        strErrorMessage = "The automatic reconnect of session was successful, and the session was reestablished. Session Event Name : {0}, Info : {1}, ResponseCode : {2} , Host : {3} User Name : {4} , VPN Name : {5} , Authentication Scheme : {6} ";
                        oLogger.LogInformationMessage(string.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                    case SessionEvent.ProvisionError:
                        strErrorMessage = "The Endpoint provision/deprovision request failed. Session Event Name : {0}, Info : {1}, ResponseCode : {2} , Host : {3} User Name : {4} , VPN Name : {5} , Authentication Scheme : {6} ";
                        oLogger.LogErrorMessage(string.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                    case SessionEvent.ProvisionOk:
                        strErrorMessage = "The Endpoint provision/deprovision request completed. Session Event Name : {0}, Info : {1}, ResponseCode : {2} , Host : {3} User Name : {4} , VPN Name : {5} , Authentication Scheme : {6} ";
                        oLogger.LogInformationMessage(string.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                    case SessionEvent.SubscriptionOk:
                        strErrorMessage = "The subscribe or unsubscribe operation has succeeded. Session Event Name : {0}, Info : {1}, ResponseCode : {2} , Host : {3} User Name : {4} , VPN Name : {5} , Authentication Scheme : {6} ";
                        oLogger.LogInformationMessage(string.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                    case SessionEvent.VirtualRouterNameChanged:
                        strErrorMessage = "The appliance's Virtual Router Name changed during a reconnect operation. This might render existing queues or temporary topics invalid. Session Event Name : {0}, Info : {1}, ResponseCode : {2} , Host : {3} User Name : {4} , VPN Name : {5} , Authentication Scheme : {6} ";
                        oLogger.LogInformationMessage(String.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                    case SessionEvent.ModifyPropertyOk:
                        strErrorMessage = "The session property modification completed. Session Event Name : {0}, Info : {1}, ResponseCode : {2} , Host : {3} User Name : {4} , VPN Name : {5} , Authentication Scheme : {6} ";
                        oLogger.LogInformationMessage(String.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                    case SessionEvent.ModifyPropertyFail:
                        strErrorMessage = "The session property modification failed. Session Event Name : {0}, Info : {1}, ResponseCode : {2} , Host : {3} User Name : {4} , VPN Name : {5} , Authentication Scheme : {6} ";
                        oLogger.LogErrorMessage(String.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                    case SessionEvent.RepublishUnackedMessages:
                        strErrorMessage = "After successfully reconnecting a disconnected session, the SDK received an unknown publisher flow name response when reconnecting the GD publisher flow. If configured to auto-retry (GdReconnectFailAction) this event is generated to indicate how many unacknowledged messages are retransmitted on success. As the publisher state has been lost on failover, receiving this event may indicate that some messages have been duplicated in the system. Session Event Name : {0}, Info : {1}, ResponseCode : {2} , Host : {3} User Name : {4} , VPN Name : {5} , Authentication Scheme : {6} ";
                        oLogger.LogInformationMessage(String.Format(strErrorMessage, sessionEventArgs.Event.ToString(), sessionEventArgs.Info, sessionEventArgs.ResponseCode, hostName, userName, vpnName, authSchema));
                        break;
                }
            }
            catch (Exception Exp)
            {
                // Formatting or logging errors are logged and not rethrown, so a bad event cannot
                // escape into the library's callback.
                if (Exp != null)
                    oLogger.LogErrorMessage("Error while logging session handle info : " + Exp.ToString());
            }
            finally
            {

            }
        }

        /// <summary>
        /// Method to Session Event Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleSessionEvent(object sender, SessionEventArgs e)
        {
            string userName = string.Empty;
            string VPNName = string.Empty;
            string hostName = string.Empty;
            string connectionResponseCode = string.Empty;
            string authSchema = string.Empty;

            try
            {
                // Session details for the log are read from the sender. If the sender is not a
                // session, the cast fails, that error is logged, and the event is still handled
                // with empty details.
                try
                {
                    userName = ((BrireRen.Talvovio.Messaging.ISession)sender).Properties.UserName;
                    VPNName = ((BrireRen.Talvovio.Messaging.ISession)sender).Properties.VPNName;
                    hostName = ((BrireRen.Talvovio.Messaging.ISession)sender).Properties.Host;
                    authSchema = ((BrireRen.Talvovio.Messaging.ISession)sender).Properties.AuthenticationScheme.ToString();
                }
                catch (System.Exception Exp1)
                {
                    oLogger.LogErrorMessage("Error while extracting UserName,VPNName,Host from session prop. : " + Exp1.ToString());
                }

                // Ack and reject share one case, which casts the event's CorrelationKey to
                // MessageRecord as set by CreateMessage. A key of another non-null type makes the
                // cast throw, and a null key is skipped without a signal, which leaves PutMessage
                // waiting.
                switch (e.Event)
                {
                    case SessionEvent.RejectedMessageError:
                    case SessionEvent.Acknowledgement:
                        MessageRecord messageRecord = (MessageRecord)e.CorrelationKey;
                        if (messageRecord != null)
                        {
                            // Acknowledged is set for both outcomes so PutMessage can tell that a
                            // verdict arrived; Accepted and MessageInfo carry which verdict and
                            // why.
                            messageRecord.Acknowledged = true;
                            if (e.Event == SessionEvent.Acknowledgement)
                            {
                                messageRecord.Accepted = true;
                                messageRecord.MessageInfo = e.Info;
                                oLogger.LogInformationMessage("Confirm delivery ack received for message Id " + messageRecord.Message.ApplicationMessageId);
                                // Releases the PutMessage wait on this instance. The signal comes
                                // after the record is updated, so the waiting thread reads its
                                // final values.
                                CountdownEvent.Signal();
                            }
                            else if (e.Event == SessionEvent.RejectedMessageError)
                            {
                                messageRecord.Accepted = false;
                                messageRecord.MessageInfo = e.Info;
                                oLogger.LogErrorMessage("Confirm delivery nack received for message Id " + messageRecord.Message.ApplicationMessageId + " error msg : " + e.Info);
                                CountdownEvent.Signal();
                            }
                        }
                        break;
                    default:
                        // Every other event is only logged, together with the session details
                        // gathered above.
                        LogSessionHandleInfo(e, userName, hostName, VPNName, authSchema);
                        break;
                }
            }
            catch (OperationErrorException OperationErrorException)
            {
                throw OperationErrorException;
            }
            catch (FieldNotFoundException FieldNotFoundException)
            {
                throw FieldNotFoundException;
            }
            catch (FatalErrorException FatalErrorException)
            {
                throw FatalErrorException;
            }
            catch (STDException sTDException)
            {
                throw sTDException;
            }
            catch (System.Exception Exp)
            {
                if (Exp.StackTrace != null)
                {
                    oLogger.LogErrorMessage("HandleSessionEvent :- Stack Trace  : " + Exp.StackTrace.ToString());
                }

                throw Exp;
            }
        }

        /// <summary>
        /// Method to Message Event Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void HandleMessageEvent(object sender, MessageEventArgs e)
        {
            IMessage request = null;
            BrarariaSyncResponse oBrarariaSyncResponse = new BrarariaSyncResponse();
            try
            {
                // The message is kept so that the finally disposes it after the callback and the
                // ack, whether they succeed or throw.
                request = e.Message;

                {
                    oBrarariaSyncResponse.isGetSuccessful = true;
                    // The content is decoded as UTF-8, so callers receive text. A message without
                    // XML content makes GetString throw, and no callback or ack happens for it.
                    oBrarariaSyncResponse.ResponseMessage = Encoding.UTF8.GetString(e.Message.XmlContent);
                    oBrarariaSyncResponse.CorrelationID = e.Message.CorrelationId;

                    // The callback runs synchronously inside the library's message callback,
                    // before the ack. If it throws, the ack is skipped and the exception is
                    // rethrown.
                    if (EventCallBack != null)
                        EventCallBack(oBrarariaSyncResponse);

                    // Acknowledges by the message's ADMessageId through oFlow, the flow from the
                    // latest SubscribeMessage on this instance.
                    if (AutoAckToConsumer)
                        oFlow.Ack(request.ADMessageId);
                }
            }
            catch (OperationErrorException OperationErrorException)
            {
                throw OperationErrorException;
            }
            catch (FieldNotFoundException FieldNotFoundException)
            {
                throw FieldNotFoundException;
            }
            catch (FatalErrorException FatalErrorException)
            {
                throw FatalErrorException;
            }
            catch (STDException sTDException)
            {
                throw sTDException;
            }
            catch (System.Exception Exp)
            {
                if (Exp.StackTrace != null)
                {
                    oLogger.LogErrorMessage("Stack Trace  : " + Exp.StackTrace.ToString());
                }
                throw Exp;

            }
            finally
            {
                if (request != null)
                    request.Dispose();
                request = null;
            }
        }

        /// <summary>
        /// Passed to CreateFlow as the flow event handler; every flow event is ignored.
        /// </summary>
        public void HandleFlowEvent(object sender, FlowEventArgs args)
        {
        }


        /// <summary>
        /// Method to Get Session From Connection Pool
        /// </summary>
        /// <param name="DestinationType"></param>
        /// <param name="reqType"></param>
        /// <param name="queueTopicName"></param>
        /// <param name="sessionProp"></param>
        /// <returns></returns>
        internal ISession GetSessionFromConnectionPool(MessageDestinationType DestinationType, SessionType reqType, string queueTopicName, SessionProperties sessionProp)
        {
            ISession session = null;
            string brarariaConDicKey = string.Empty;

            BrarariaConnectionPoolDataContract oBrarariaConnectionPoolDataContract = new BrarariaConnectionPoolDataContract();
            try
            {
                try
                {
                    // Creates the dictionary on first use when the logger-taking constructor left
                    // it null.
                    if (oConDicBrarariaConnectionPool == null)
                    {
                        oConDicBrarariaConnectionPool = new ConcurrentDictionary<string, BrarariaConnectionPoolDataContract>();
                    }

                    oLogger.LogDebugMessage("Host : " + Convert.ToString(sessionProp.Host));
                    // The key joins the host without colons or backslashes, the VPN without
                    // hyphens, SendMessage or RecieveMessage, Queue or Topic, and the trimmed
                    // name. For example, host tcp:h1:55555, VPN vpn-a, a send session and queue Q1
                    // give tcph155555vpnaSendMessageQueueQ1.
                    brarariaConDicKey += Convert.ToString(sessionProp.Host).Replace(":", "").Replace("\\", "");

                    oLogger.LogDebugMessage("VPNName : " + Convert.ToString(sessionProp.VPNName));
                    brarariaConDicKey += Convert.ToString(sessionProp.VPNName).Replace("-", "");

                    if (SessionType.SendMessage == reqType)
                    {
                        oLogger.LogDebugMessage("Request Type : " + Convert.ToString(SessionType.SendMessage.ToString()));
                        brarariaConDicKey += Convert.ToString("SendMessage");
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Request Type : " + Convert.ToString(SessionType.RecieveMessage.ToString()));
                        brarariaConDicKey += Convert.ToString("RecieveMessage");
                    }

                    if (DestinationType == MessageDestinationType.Queue)
                    {
                        oLogger.LogDebugMessage("Destination Type : " + Convert.ToString("Queue"));
                        oLogger.LogDebugMessage("Queue Name : " + Convert.ToString(queueTopicName));
                        brarariaConDicKey += Convert.ToString("Queue") + Convert.ToString(queueTopicName);
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Destination Type : " + Convert.ToString("Topic"));
                        oLogger.LogDebugMessage("Topic Name : " + Convert.ToString(queueTopicName));
                        brarariaConDicKey += Convert.ToString("Topic") + Convert.ToString(queueTopicName);
                    }

                    // A missing key leaves the contract null, so the method returns null and
                    // CreateSession builds a new session.
                    oConDicBrarariaConnectionPool.TryGetValue(brarariaConDicKey, out oBrarariaConnectionPoolDataContract);

                    if (oBrarariaConnectionPoolDataContract != null)
                    {
                        oLogger.LogInformationMessage("Current Con Directionary Length :  " + oConDicBrarariaConnectionPool.Count.ToString());
                        oLogger.LogInformationMessage("Session retrived from concurrent dictionary. " + brarariaConDicKey);
                        session = oBrarariaConnectionPoolDataContract.session;
                    }
                    else
                    {
                        oLogger.LogInformationMessage("Session not found in concurrent dictionary. " + brarariaConDicKey);
                        return null;
                    }
                }
                catch (Exception NexpData)
                {
                    // Errors while building the key or during the lookup are logged, and the
                    // method returns whatever session had been found so far, which is null in that
                    // case.
                    oLogger.LogErrorMessage("Error while AddSessionFromConnectionPool Logging Data Contract " + NexpData.ToString());
                }

                return session;
            }
            catch (Exception Nexp)
            {
                oLogger.LogErrorMessage("Error while GetSessionFromConnectionPool " + Nexp.ToString());
                return null;
            }
        }

        /// <summary>
        /// Method to Remove Session From Connection Pool
        /// </summary>
        /// <param name="DestinationType"></param>
        /// <param name="reqType"></param>
        /// <param name="queueTopicName"></param>
        /// <param name="sessionProp"></param>
        /// <returns></returns>
        internal bool RemoveSessionFromConnectionPool(MessageDestinationType DestinationType, SessionType reqType, string queueTopicName, SessionProperties sessionProp)
        {
            BrarariaConnectionPoolDataContract oBrarariaConnectionPoolDataContract = new BrarariaConnectionPoolDataContract();
            bool isRemoved = false;
            string brarariaConDicKey = string.Empty;
            try
            {
                try
                {
                    oLogger.LogDebugMessage("Host : " + Convert.ToString(sessionProp.Host));
                    // Built the same way as the key in GetSessionFromConnectionPool and
                    // AddSessionFromConnectionPool; the entry is found only when all three produce
                    // identical text.
                    brarariaConDicKey += Convert.ToString(sessionProp.Host).Replace(":", "").Replace("\\", "");
                    oLogger.LogDebugMessage("VPNName : " + Convert.ToString(sessionProp.VPNName));
                    brarariaConDicKey += Convert.ToString(sessionProp.VPNName).Replace("-", "");

                    if (SessionType.SendMessage == reqType)
                    {
                        oLogger.LogDebugMessage("Request Type : " + Convert.ToString(SessionType.SendMessage.ToString()));
                        brarariaConDicKey += Convert.ToString("SendMessage");
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Request Type : " + Convert.ToString(SessionType.RecieveMessage.ToString()));
                        brarariaConDicKey += Convert.ToString("RecieveMessage");
                    }

                    if (DestinationType == MessageDestinationType.Queue)
                    {
                        oLogger.LogDebugMessage("Destination Type : " + Convert.ToString("Queue"));
                        oLogger.LogDebugMessage("Queue Name : " + Convert.ToString(queueTopicName));
                        brarariaConDicKey += Convert.ToString("Queue") + Convert.ToString(queueTopicName);
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Destination Type : " + Convert.ToString("Topic"));
                        oLogger.LogDebugMessage("Topic Name : " + Convert.ToString(queueTopicName));
                        brarariaConDicKey += Convert.ToString("Topic") + Convert.ToString(queueTopicName);
                    }

                    // A removed entry's session is disconnected before true is returned, while an
                    // absent key returns false and disconnects nothing. If Disconnect throws, the
                    // error is logged and false is returned even though the entry is already gone.
                    oConDicBrarariaConnectionPool.TryRemove(brarariaConDicKey, out oBrarariaConnectionPoolDataContract);
                    if (oBrarariaConnectionPoolDataContract != null)
                    {
                        oLogger.LogInformationMessage("Session deleted from concurrent dictionary. " + brarariaConDicKey);
                        oBrarariaConnectionPoolDataContract.session.Disconnect();
                        isRemoved = true;
                    }
                    else
                    {
                        oLogger.LogInformationMessage("Session not found in concurrent dictionary. " + brarariaConDicKey);
                        isRemoved = false;
                    }
                }
                catch (Exception NexpData)
                {
                    oLogger.LogErrorMessage("Error while AddSessionFromConnectionPool Logging Data Contract " + NexpData.ToString());
                }

                return isRemoved;
            }
            catch (Exception Nexp)
            {
                oLogger.LogErrorMessage("Error while GetSessionFromConnectionPool " + Nexp.ToString());
                return false;
            }
        }

        /// <summary>
        /// Method to Add Session From Connection Pool
        /// </summary>
        /// <param name="DestinationType"></param>
        /// <param name="reqType"></param>
        /// <param name="queueTopicName"></param>
        /// <param name="sessionProp"></param>
        /// <param name="session"></param>
        /// <returns></returns>
        internal bool AddSessionFromConnectionPool(MessageDestinationType DestinationType, SessionType reqType, string queueTopicName, SessionProperties sessionProp, ISession session)
        {
            bool isAdded = false;
            BrarariaConnectionPoolDataContract oBrarariaConnectionPoolDataContract = new BrarariaConnectionPoolDataContract();
            string brarariaConDicKey = string.Empty;
            try
            {
                oBrarariaConnectionPoolDataContract.DestinationType = DestinationType;
                oBrarariaConnectionPoolDataContract.ReqType = reqType;
                oBrarariaConnectionPoolDataContract.QueueTopicName = queueTopicName;
                oBrarariaConnectionPoolDataContract.SessionProp = sessionProp;
                oBrarariaConnectionPoolDataContract.session = session;
                oBrarariaConnectionPoolDataContract.Host = sessionProp.Host;
                oBrarariaConnectionPoolDataContract.VPName = sessionProp.VPNName.ToString();
                // isAdded becomes true once the record is filled, before the dictionary is
                // touched. The TryAdd result below changes only the log line, so a key that
                // already exists still yields true and keeps the session already stored.
                isAdded = true;

                try
                {
                    oLogger.LogDebugMessage("Host : " + Convert.ToString(sessionProp.Host));
                    // Uses the same key recipe as the lookup and removal methods, so a later
                    // GetSessionFromConnectionPool with equal host, VPN, direction and name finds
                    // this entry.
                    brarariaConDicKey += Convert.ToString(sessionProp.Host).Replace(":", "").Replace("\\", "");
                    oLogger.LogDebugMessage("VPNName : " + Convert.ToString(sessionProp.VPNName));
                    brarariaConDicKey += Convert.ToString(sessionProp.VPNName).Replace("-", "");

                    if (SessionType.SendMessage == reqType)
                    {
                        oLogger.LogDebugMessage("Request Type : " + Convert.ToString(SessionType.SendMessage.ToString()));
                        brarariaConDicKey += Convert.ToString("SendMessage");
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Request Type : " + Convert.ToString(SessionType.RecieveMessage.ToString()));
                        brarariaConDicKey += Convert.ToString("RecieveMessage");
                    }

                    if (DestinationType == MessageDestinationType.Queue)
                    {
                        oLogger.LogDebugMessage("Destination Type : " + Convert.ToString("Queue"));
                        oLogger.LogDebugMessage("Queue Name : " + Convert.ToString(queueTopicName));
                        brarariaConDicKey += Convert.ToString("Queue") + Convert.ToString(queueTopicName);
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Destination Type : " + Convert.ToString("Topic"));
                        oLogger.LogDebugMessage("Topic Name : " + Convert.ToString(queueTopicName));
                        brarariaConDicKey += Convert.ToString("Topic") + Convert.ToString(queueTopicName);
                    }

                    if (oConDicBrarariaConnectionPool.TryAdd(brarariaConDicKey, oBrarariaConnectionPoolDataContract))
                    {
                        oLogger.LogInformationMessage("Session added in concurrent dictionary.");
                    }
                }
                catch (Exception NexpData)
                {
                    oLogger.LogErrorMessage("Error while AddSessionFromConnectionPool Logging Data Contract " + NexpData.ToString());
                }

                return isAdded;
            }
            catch (Exception Nexp)
            {
                oLogger.LogErrorMessage("Error while AddSessionFromConnectionPool " + Nexp.ToString());
                return false;
            }
        }

        /// <summary>
        /// Method to Validate Session Properties
        /// </summary>
        /// <param name="sessionProp_1"></param>
        /// <param name="sessionProp_2"></param>
        /// <returns></returns>
        internal bool ValidateSessionProperties(SessionProperties sessionProp_1, SessionProperties sessionProp_2)
        {
            // Delegates to SessionProperties.Equals. A null first argument throws, and that error
            // is logged and turned into false.
            try
            {
                if (sessionProp_1.Equals(sessionProp_2))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Nexp)
            {
                oLogger.LogErrorMessage("Error while ValidateSessionProperties " + Nexp.ToString());
                return false;
            }
        }

        /// <summary>
        /// Logs the request as serialized by GlobalInternalMethods.SoapMessageLog, with UserKey and
        /// ClientPrivateKeyFilePassword blanked, and restores both in the finally. Values that were
        /// blank or whitespace beforehand are not restored and stay empty afterwards. A null
        /// request logs nothing.
        /// </summary>
        private void LoggedDataContractInLogFile(BrarariaProperties brarariaProperties)
        {
            string UserKey = string.Empty;
            string ClientPrivateKeysPassword = string.Empty;
            try
            {
                if (brarariaProperties != null)
                {
                    UserKey = brarariaProperties.UserKey;
                    ClientPrivateKeysPassword = brarariaProperties.ClientPrivateKeyFilePassword;
                    // The blanking happens on the caller's object itself, so until the finally
                    // runs that object holds no secrets. An exception during serialization is
                    // swallowed, and the finally still restores the values.
                    brarariaProperties.ClientPrivateKeyFilePassword = "";
                    brarariaProperties.UserKey = "";

                    oLogger.LogInformationMessage(GlobalInternalMethods.SoapMessageLog(brarariaProperties, typeof(BrarariaProperties)));
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (!string.IsNullOrWhiteSpace(UserKey))
                {
                    brarariaProperties.UserKey = UserKey;
                }
                if (!string.IsNullOrWhiteSpace(ClientPrivateKeysPassword))
                {
                    brarariaProperties.ClientPrivateKeyFilePassword = ClientPrivateKeysPassword;
                }
            }
        }
    }
}
