/*
 * Sends and receives text messages through MQ queue managers for callers of IIBMMQService. Each
 * send or receive entry point first resolves one endpoint into the instance field
 * activeMQConfiguration with SetActiveMQProperties. It then checks the fields its call type needs
 * with ValidatePropertyData and calls a put or get helper. Those helpers open a manager through
 * OpenActiveQueueManagerConnection and a queue through GetMQQueue, take connection details from
 * activeMQConfiguration rather than from their argument, and close both afterwards. A static
 * dictionary shared by all instances caches managers and queues when pooling is on. Puts write the
 * message ID they used back into the caller's properties so a following get can match the reply.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.MQService.DataContracts;
using IBM.WMQ;
using System.Diagnostics;
using System.Collections.Concurrent;
using System.Collections;
using System.ServiceModel;
using System.IO;
using System.Xml.Serialization;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.NDLib.MQService
{
    public class IBMMQService : IIBMMQService
    {
        #region MQService Declarations

        public static MQException MQException;
        /// <summary>
        /// Shared by every instance in the process. It maps a key built in GetMQQueue to an entry
        /// holding a queue manager and a queue. It is read and written only when the active
        /// configuration has pooling on, and CloseQueueManagerConnection checks it through
        /// IsPooledQueueManager so that pooled managers stay open after each call.
        /// </summary>
        static ConcurrentDictionary<string, IIBMConnectionPool> MQConnectionPool = null;
        /// <summary>
        /// Logger used throughout. The parameterless constructor creates one under a fixed name;
        /// the other constructor keeps the caller's, which is how DequeueMessageByID hands its own
        /// logger to a nested service instance.
        /// </summary>
        Logger oLogger = null;
        /// <summary>
        /// Endpoint chosen for the current call: server, port, sender and receiver manager, channel
        /// and queue names, SSL and credential settings, transport choice and the pooling flag.
        /// SetActiveMQProperties replaces it with a new object on each call, and the open, queue
        /// and message helpers read from it, so that resolve step must run before them.
        /// </summary>
        internal IBMMQActiveMQConfiguration activeMQConfiguration = new IBMMQActiveMQConfiguration();

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the logger under a fixed name. The pool dictionary is replaced only when it is
        /// null or empty, so entries cached by earlier instances survive the creation of new
        /// instances.
        /// </summary>
        public IBMMQService()
        {
            oLogger = GlobalInternalMethods.InitializeLogger("PelroRio.IBM.MQ", "Auto");
            if (MQConnectionPool == null || MQConnectionPool.Count == 0)
            {
                MQConnectionPool = new ConcurrentDictionary<string, IIBMConnectionPool>();
            }
        }

        /// <summary>
        /// Same pool rule as the default constructor, but the caller's logger is stored as given
        /// instead of a new one being created.
        /// </summary>
        public IBMMQService(Logger I_Logger)
        {
            oLogger = I_Logger;
            if (MQConnectionPool == null || MQConnectionPool.Count == 0)
            {
                MQConnectionPool = new ConcurrentDictionary<string, IIBMConnectionPool>();
            }
        }

        #endregion

        #region IIBMMQService Members

        #region Synchronous Methods

        /// <summary>
        /// Request and reply in one call: puts SendMessage on the sender queue, then reads the
        /// reply from the receiver queue. PutMQMessage stores the ID it used in PropertyData, and
        /// GetMQMessage sets that ID as the match key, so both steps work through the same
        /// PropertyData object. When a get runs and no matching reply arrives within ReceiveTimeout
        /// seconds, the MQ exception from the get is logged here and rethrown.
        /// </summary>
        string IIBMMQService.SynchronousMessage(IIBMQProperties PropertyData, string SendMessage)
        {
            try
            {
                if (oLogger != null) oLogger.WriteMethodBeginDebugSymbol();
                if (oLogger != null) oLogger.LogDebugMessage(GlobalInternalMethods.SoapMessageLog(PropertyData, typeof(IIBMQProperties)));
                if (oLogger != null) oLogger.LogDebugMessage("Message To be Sent:" + SendMessage);
                // A false result means no listed address answered the probe, which can only happen
                // when ServerIP holds several ';'-separated addresses; it is reported as an
                // exception, not as an empty reply.
                if (SetActiveMQProperties(PropertyData))
                {
                    // ValidatePropertyData never returns false; a missing field throws, so this
                    // condition only lets the normal path through.
                    if (ValidatePropertyData(PropertyData, MQCallType.Sync))
                    {
                        if (PutMQMessage(PropertyData, SendMessage))
                        {
                            // Runs only after the put has returned, so PropertyData.MessageID now
                            // holds the ID of the request just sent, which the get uses to pick
                            // out the reply.
                            return GetMQMessage(PropertyData, MQCallType.Sync);
                        }
                    }
                }
                else
                {
                    throw new Exception("MQ server not responding.");
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                // GetBaseException unwraps inner exceptions so the error line shows the root
                // cause; the stack trace goes to the debug level only.
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error while SynchronousMessage " + ex.GetBaseException().Message.ToString());
                    oLogger.LogDebugMessage("SynchronousMessage -> Stack Trace " + ex.StackTrace.ToString());
                }
                throw ex;
            }
        }        

        /// <summary>
        /// Pushes a message that carries a caller-supplied correlation ID. It is validated with the
        /// AsyncListenerPut rules, so CorrelationID, ServerIP and a nonzero ReceiveTimeout must be
        /// set although no reply is read. When UseCorrelationMethod is on,
        /// PutMQMessageUsingCorrelationID stamps CorrelationID on the message as both of its IDs;
        /// afterwards PropertyData.MessageID and CorrelationID both hold the ID the put used.
        /// </summary>
        bool IIBMMQService.SynchronousMessagePush(IIBMQProperties PropertyData, string SendMessage)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage(GlobalInternalMethods.SoapMessageLog(PropertyData, typeof(IIBMQProperties)));
                if (SetActiveMQProperties(PropertyData))
                {
                    if (ValidatePropertyData(PropertyData, MQCallType.AsyncListenerPut))
                    {
                        return PutMQMessageUsingCorrelationID(PropertyData, SendMessage);
                    }
                }
                else
                {
                    throw new Exception("MQ server not responding.");
                }
                return false;
            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error while ASynchronousMessagePush " + ex.GetBaseException().Message.ToString());
                    oLogger.LogDebugMessage("ASynchronousMessagePush -> Stack Trace " + ex.StackTrace.ToString());
                }
                throw ex;
            }
            finally
            {
                // Runs on every exit, including validation exceptions, so begin and end markers
                // stay paired in the debug log.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion

        #region Asynchronous Methods

        /// <summary>
        /// Takes a message from the receiver queue without matching any ID: the AsyncGet options
        /// set no match flags and wait ReceiveTimeout seconds, or without limit when it is zero.
        /// When IBMMessageType is not REQUEST, GetMQMessage also copies the received message's
        /// correlation ID into PropertyData.CorrelationID for the caller.
        /// </summary>
        string IIBMMQService.ASynchronousMessagePull(IIBMQProperties PropertyData)
        {
            try
            {
                if (oLogger != null) oLogger.WriteMethodBeginDebugSymbol();
                if (oLogger != null) oLogger.LogDebugMessage(GlobalInternalMethods.SoapMessageLog(PropertyData, typeof(IIBMQProperties)));
                if (SetActiveMQProperties(PropertyData))
                {
                    // The AsyncGet checks need only the receiver names and the server;
                    // ReceiveTimeout may be zero here and then means an unlimited wait.
                    if (ValidatePropertyData(PropertyData, MQCallType.AsyncGet))
                        return GetMQMessage(PropertyData, MQCallType.AsyncGet);
                    else
                        return string.Empty;
                }
                else
                {
                    throw new Exception("MQ server not responding.");
                }
            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error while ASynchronousMessagePull " + ex.GetBaseException().Message.ToString());
                    oLogger.LogDebugMessage("ASynchronousMessagePull -> Stack Trace " + ex.StackTrace.ToString());
                }
                throw ex;
            }
            finally
            {
                if (oLogger != null) oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Fire-and-forget put, validated with the AsyncPut rules (sender manager, channel, queue
        /// and port) and then written by PutMQMessage. That helper normalises line endings and
        /// writes the ID the put used back into PropertyData.MessageID and CorrelationID for later
        /// matching. Returns true when the put completes; failures are thrown rather than returned
        /// as false.
        /// </summary>
        bool IIBMMQService.ASynchronousMessagePush(IIBMQProperties PropertyData, string SendMessage)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage(GlobalInternalMethods.SoapMessageLog(PropertyData, typeof(IIBMQProperties)));
                if (SetActiveMQProperties(PropertyData))
                {
                    oLogger.LogDebugMessage("Message To be Sent:" + SendMessage);
                    if (ValidatePropertyData(PropertyData, MQCallType.AsyncPut))
                        return PutMQMessage(PropertyData, SendMessage);
                    else
                        return false;
                }
                else
                {
                    throw new Exception("MQ server not responding.");
                }
            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error while ASynchronousMessagePush " + ex.GetBaseException().Message.ToString());
                    oLogger.LogDebugMessage("ASynchronousMessagePush -> Stack Trace " + ex.StackTrace.ToString());
                }
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Get-only counterpart of SynchronousMessage. It uses the Sync get options, so when
        /// UseCorrelationMethod is on the match is on PropertyData.MessageID, as a correlation ID
        /// or, with MessageIDToMessageID, as a message ID, and the wait is ReceiveTimeout seconds.
        /// Validation still requires the full sender and receiver set. The text is wrapped in an
        /// ASyncListenerResponse whose ID fields stay unset, and DequeueMessageByID uses this
        /// method to remove one message by its ID.
        /// </summary>
        ASyncListenerResponse IIBMMQService.SynchronousMessagePull(IIBMQProperties PropertyData)
        {
            string sResult = string.Empty;
            ASyncListenerResponse response = new ASyncListenerResponse();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage(GlobalInternalMethods.SoapMessageLog(PropertyData, typeof(IIBMQProperties)));
                if (SetActiveMQProperties(PropertyData))
                {
                    if (ValidatePropertyData(PropertyData, MQCallType.Sync))
                    {
                        // With the Sync type, GetMQMessage takes its REQUEST branch, or for other
                        // message types its depth-checked branch, which returns an empty string at
                        // once when the queue is empty.
                        sResult = GetMQMessage(PropertyData, MQCallType.Sync);
                        response.MQResponseMessage = sResult;
                        return response;
                    }
                    else
                        return null;
                }
                else
                {
                    throw new Exception("MQ server not responding.");
                }
            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error while SynchronousMessagePull " + ex.GetBaseException().Message.ToString());
                    oLogger.LogDebugMessage("SynchronousMessagePull -> Stack Trace " + ex.StackTrace.ToString());
                }
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Variant of SynchronousMessage that does not rethrow. Any exception, including the one
        /// for an unreachable server, is logged and stored in exceptionDetails, and the flags show
        /// how far the call got. For example, if the put succeeds but no reply arrives within
        /// ReceiveTimeout, the result has isPutSuccessful true, isSuccessful false and the get
        /// exception in exceptionDetails.
        /// </summary>
        MQSyncResponse IIBMMQService.SynchronousRequestMessage(IIBMQProperties PropertyData, string SendMessage)
        {
            MQSyncResponse response = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                response = new MQSyncResponse();
                oLogger.LogDebugMessage(GlobalInternalMethods.SoapMessageLog(PropertyData, typeof(IIBMQProperties)));
                oLogger.LogDebugMessage("Message To be Sent:" + SendMessage);
                if (SetActiveMQProperties(PropertyData))
                {
                    if (ValidatePropertyData(PropertyData, MQCallType.Sync))
                    {
                        if (PutMQMessage(PropertyData, SendMessage))
                        {
                            oLogger.LogDebugMessage("After PutMQMessage");
                            // Set before the get, so a failure while reading the reply still
                            // records that the request went out.
                            response.isPutSuccessful = true;
                            response.ResponseMessage = GetMQMessage(PropertyData, MQCallType.Sync);
                            response.isSuccessful = true;
                        }
                    }
                }
                else
                {
                    throw new Exception("MQ server not responding.");
                }
            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error while SynchronousRequestMessage " + ex.GetBaseException().Message.ToString());
                    oLogger.LogDebugMessage("SynchronousRequestMessage -> Stack Trace " + ex.StackTrace.ToString());
                }
                // The exception object itself is returned to the caller, so its stack trace and
                // inner exceptions stay available to it.
                response.exceptionDetails = ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            return response;
        }

        #endregion

        #endregion

        #region Internal Methods

        /// <summary>
        /// Checks that the fields each call type needs are non-empty and throws an exception naming
        /// the first missing one; otherwise it returns true, and it never returns false. Call types
        /// without a case pass with no checks. Sync needs both sides, the server address, the port
        /// and a nonzero ReceiveTimeout; the get types need the receiver side and server; the put
        /// types need the sender side.
        /// </summary>
        internal bool ValidatePropertyData(IIBMQProperties MQPropertiesVariable, MQCallType _type)
        {
            try
            {
                #region With MQ Object Configurations

                switch (_type)
                {
                    case MQCallType.Sync:
                        #region Sync

                        // Checks run in a fixed order and stop at the first failure, so a caller
                        // missing several fields sees only the first message.
                        if (String.IsNullOrEmpty(MQPropertiesVariable.SenderQueueManagerName))
                            throw new Exception("Sender Queue manager name missing.");
                        if (String.IsNullOrEmpty(MQPropertiesVariable.ReceiverQueueManagerName))
                            throw new Exception("receiver Queue manager name missing.");
                        if (String.IsNullOrEmpty(MQPropertiesVariable.SenderQueueChannelName))
                            throw new Exception("Sender Queue channel name missing.");
                        if (String.IsNullOrEmpty(MQPropertiesVariable.ReceiverQueueChannelName))
                            throw new Exception("Receiver Queue channel name missing.");
                        if (String.IsNullOrEmpty(MQPropertiesVariable.SenderQueueName))
                            throw new Exception("Sender Queue name missing.");
                        if (String.IsNullOrEmpty(MQPropertiesVariable.ReceiverQueueName))
                            throw new Exception("Receiver Queue name missing.");
                        // Validation runs after SetActiveMQProperties, which has already converted
                        // a non-blank port and thrown on a non-numeric one, so this check only
                        // catches an empty port string.
                        if (MQPropertiesVariable.ServerPortNumber == "")
                            throw new Exception("Server port number missing.");
                        if (String.IsNullOrEmpty(MQPropertiesVariable.ServerIP))
                            throw new Exception("Server IP/host name missing.");
                        // Zero is rejected for Sync because SetMQMessageOptions multiplies it by
                        // 1000 into the wait interval, and zero would leave the get no time to
                        // wait for a reply.
                        if (MQPropertiesVariable.ReceiveTimeout == 0)
                            throw new Exception("Receive timeout missing.");

                        #endregion
                        break;
                    // Both receive types share these checks: AsyncListenerGet waits without limit,
                    // and AsyncGet treats a zero timeout as unlimited, so neither requires a
                    // timeout.
                    case MQCallType.AsyncGet:
                    case MQCallType.AsyncListenerGet:
                        #region AsyncGet

                        if (String.IsNullOrEmpty(MQPropertiesVariable.ReceiverQueueManagerName))
                            throw new Exception("receiver Queue manager name missing.");
                        if (String.IsNullOrEmpty(MQPropertiesVariable.ReceiverQueueChannelName))
                            throw new Exception("Receiver Queue channel name missing.");
                        if (String.IsNullOrEmpty(MQPropertiesVariable.ReceiverQueueName))
                            throw new Exception("Receiver Queue name missing.");
                        if (MQPropertiesVariable.ServerPortNumber == "")
                            throw new Exception("Server port number missing.");
                        if (String.IsNullOrEmpty(MQPropertiesVariable.ServerIP))
                            throw new Exception("Server IP/host name missing.");

                        #endregion
                        break;
                    case MQCallType.AsyncPut:
                        #region AsyncPut

                        // The plain put needs no receiver names and no timeout, since nothing is
                        // read back.
                        if (String.IsNullOrEmpty(MQPropertiesVariable.SenderQueueManagerName))
                            throw new Exception("Sender Queue manager name missing.");
                        if (String.IsNullOrEmpty(MQPropertiesVariable.SenderQueueChannelName))
                            throw new Exception("Sender Queue channel name missing.");
                        if (String.IsNullOrEmpty(MQPropertiesVariable.SenderQueueName))
                            throw new Exception("Sender Queue name missing.");
                        if (MQPropertiesVariable.ServerPortNumber == "")
                            throw new Exception("Server port number missing.");

                        #endregion
                        break;
                    // The listener put must carry an existing correlation ID, which
                    // PutMQMessageUsingCorrelationID copies onto the outgoing message when
                    // UseCorrelationMethod is on.
                    case MQCallType.AsyncListenerPut:
                        #region AsyncListenerPut

                        if (String.IsNullOrEmpty(MQPropertiesVariable.SenderQueueManagerName))
                            throw new Exception("Sender Queue manager name missing.");
                        if (String.IsNullOrEmpty(MQPropertiesVariable.SenderQueueChannelName))
                            throw new Exception("Sender Queue channel name missing.");
                        if (String.IsNullOrEmpty(MQPropertiesVariable.SenderQueueName))
                            throw new Exception("Sender Queue name missing.");
                        if (MQPropertiesVariable.ServerPortNumber == "")
                            throw new Exception("Server port number missing.");
                        if (String.IsNullOrEmpty(MQPropertiesVariable.ServerIP))
                            throw new Exception("Server IP/host name missing.");
                        if (MQPropertiesVariable.ReceiveTimeout == 0)
                            throw new Exception("Receive timeout missing.");
                        if (MQPropertiesVariable.CorrelationID == null || MQPropertiesVariable.CorrelationID.Length == 0)
                            throw new Exception("Correlation ID cannot be empty.");

                        #endregion
                        break;
                }

                #endregion

                return true;
            }
            catch (Exception ex)
            {
                // The entry points log the same exception again in their own catch blocks, so one
                // failure produces several error lines.
                oLogger.LogErrorMessage("ValidatePropertyData" + ex.GetBaseException().Message);
                throw ex;
            }
        }

        /// <summary>
        /// Opens a sender-side manager and queue, builds a message from the caller's properties,
        /// writes the text and puts it. It then records the ID the put used in both MessageID and
        /// CorrelationID of MQPropertiesVariable; a later GetMQMessage with the correlation method
        /// on sets that ID as its match key, which is how SynchronousMessage pairs a request with
        /// its reply. Returns true or throws.
        /// </summary>
        internal bool PutMQMessage(IIBMQProperties MQPropertiesVariable, string Message)
        {
            MQQueue MQSenderQueue = null;
            MQMessage MQRequestMessage = null;
            MQQueueManager MQSenderQueueManager = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                #region MQ Configuration

                // OpenActiveQueueManagerConnection makes up to three attempts, and connection
                // errors arrive here already turned into a plain exception carrying the completion
                // and reason codes.
                MQSenderQueueManager = this.OpenActiveQueueManagerConnection(MQOperation.PUSH);
                // Covers the case where the open hands back nothing instead of throwing; the
                // message names the manager when one is configured.
                if (MQSenderQueueManager == null)
                {
                    if (!string.IsNullOrWhiteSpace(activeMQConfiguration.ActiveMQSenderQueueManagerName))
                        throw new Exception("Queue manager object init failed " + activeMQConfiguration.ActiveMQSenderQueueManagerName + ".");
                    else
                        throw new Exception("Queue manager object init failed.");
                }
                if (!string.IsNullOrWhiteSpace(activeMQConfiguration.ActiveMQSenderQueueManagerName))
                    oLogger.LogDebugMessage("Queue manager init " + activeMQConfiguration.ActiveMQSenderQueueManagerName + ".");
                else
                    oLogger.LogDebugMessage("Queue manager init.");

                // With pooling on, the queue may be a cached one opened on a different, pooled
                // manager object; the manager just opened is then not in the pool and is closed
                // below.
                MQSenderQueue = this.GetMQQueue(MQOperation.PUSH, MQSenderQueueManager);
                // SetMQMessage may also set MQPropertiesVariable.IBMMessageType from the
                // MessageType string, which later decides how GetMQMessage reads the reply.
                MQRequestMessage = this.SetMQMessage(MQPropertiesVariable);

                // A caller-supplied message ID is applied only when it has at least one byte;
                // otherwise the message keeps the ID a new MQMessage starts with.
                if (MQPropertiesVariable.MessageID != null)
                {
                    if (MQPropertiesVariable.MessageID.Length > 0)
                    {
                        MQRequestMessage.MessageId = MQPropertiesVariable.MessageID;
                    }
                }

                // Normalises every line break to CRLF. The alternation tries \r\n first, so an
                // existing pair stays whole: a\nb\r\nc\rd becomes a\r\nb\r\nc\r\nd rather than
                // gaining an extra \r. A null Message throws here.
                Message = System.Text.RegularExpressions.Regex.Replace(Message, @"\r\n|\r|\n", "\r\n");

                oLogger.LogDebugMessage("Message before sending to MQ " + Message);

                // Chooses between the two MQMessage writers; SetMQMessage has already applied any
                // character set, encoding and format from the properties.
                if (MQPropertiesVariable.IsWriteString)
                {
                    oLogger.LogDebugMessage("IBMRequestMessage.WriteString(Message); ");
                    MQRequestMessage.WriteString(Message);
                }
                else
                {
                    oLogger.LogDebugMessage("IBMRequestMessage.WriteBytes(Message);");
                    MQRequestMessage.WriteBytes(Message);
                }

                MQSenderQueue.Put(MQRequestMessage);
                oLogger.LogInformationMessage(string.Format("Message is published successfully on IP:Port = {0}:{1} Q-Manager = {2} Q-Channel = {3} Q-Name  = {4} . ",
                        activeMQConfiguration.ActiveMQServerIP, activeMQConfiguration.ActiveMQServerPortNumber, activeMQConfiguration.ActiveMQSenderQueueManagerName, activeMQConfiguration.ActiveMQSenderChannelName, activeMQConfiguration.ActiveMQSenderQueueName));
                // Read back after Put, when MessageId holds the ID actually used: the caller's
                // when one was applied above, otherwise one the queue manager assigned. Copying it
                // into CorrelationID as well lets a following GetMQMessage match the reply on
                // correlation ID.
                MQPropertiesVariable.MessageID = MQRequestMessage.MessageId;
                oLogger.LogInformationMessage("Message ID : " + GlobalInternalMethods.ConvertToHexaDecimal(MQRequestMessage.MessageId));
                // Configure latest correlation ID.
                MQPropertiesVariable.CorrelationID = MQPropertiesVariable.MessageID;

                #endregion
                oLogger.LogInformationMessage("START : PutMQMessage");
                // With pooling on, these close calls leave the queue and a pooled manager open for reuse.
                // Only the local references are dropped.
                IBMMQService.CloseQueueConnection(IsConnectionPool(), ref MQSenderQueue);
                if (IBMMQService.CloseQueueManagerConnection(IsConnectionPool(), ref MQSenderQueueManager))
                    return true;
                else return false;
            }
            catch (Exception ex)
            {
                // The failure log names the endpoint from activeMQConfiguration, which is the one
                // the put actually used.
                oLogger.LogErrorMessage(string.Format("Message is failed to published on IP:Port = {0}:{1} Q-Manager = {2} Q-Channel = {3} Q-Name  = {4} . ",
                        activeMQConfiguration.ActiveMQServerIP, activeMQConfiguration.ActiveMQServerPortNumber, activeMQConfiguration.ActiveMQSenderQueueManagerName, activeMQConfiguration.ActiveMQSenderChannelName, activeMQConfiguration.ActiveMQSenderQueueName));
                oLogger.LogErrorMessage("PutMQMessage " + ex.ToString());
                throw ex;
            }
            finally
            {
                // Repeats the closes for paths where an exception skipped the ones above; on the
                // normal path the queue reference is already null and this call has nothing to
                // close.
                IBMMQService.CloseQueueConnection(IsConnectionPool(), ref MQSenderQueue);
                IBMMQService.CloseQueueManagerConnection(IsConnectionPool(), ref MQSenderQueueManager);
                MQSenderQueue = null;
                MQRequestMessage = null;
                MQSenderQueueManager = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Reads one message from the receiver queue and returns its body as a string, or an empty
        /// string when nothing is read. With a REQUEST IBMMessageType it always performs the get,
        /// waiting as SetMQMessageOptions allows. Otherwise AsyncListenerGet and AsyncGet always
        /// get, and any other type, such as Sync, gets only when the queue already holds messages.
        /// MQPropertiesVariable.CurrentDepth is set to the depth left after the get.
        /// </summary>
        internal string GetMQMessage(IIBMQProperties MQPropertiesVariable, MQCallType _type)
        {
            MQQueue MQReceiverQueue = null;
            MQMessage MQResponseMessage = null;
            MQQueueManager MQReceiverQueueManager = null;
            MQGetMessageOptions MQGetOptions = null;
            string sMQMessage = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // Reset first so the caller sees zero, not a value from an earlier call, when the
                // get throws or is skipped.
                MQPropertiesVariable.CurrentDepth = 0;

                #region MQ Configuration
                
                MQReceiverQueueManager = this.OpenActiveQueueManagerConnection(MQOperation.PULL);
                // The PULL open includes MQOO_INQUIRE, which is what allows CurrentDepth to be
                // read from this queue below.
                MQReceiverQueue = this.GetMQQueue(MQOperation.PULL, MQReceiverQueueManager);
                MQResponseMessage = new MQMessage();
                oLogger.LogInformationMessage("Receive Timeout " + MQPropertiesVariable.ReceiveTimeout);

                try
                {
                    // The inner catch only adds the reason code to the log; the exception still
                    // leaves through the outer catch.
                    MQGetOptions = SetMQMessageOptions(MQPropertiesVariable, _type);                
                }
                catch (MQException mqMqEx)
                {
                    oLogger.LogErrorMessage("Error while SetMQMessageOptions : Reason Code :" + mqMqEx.ReasonCode.ToString() + " > Reason :" + mqMqEx.Reason.ToString() + " > Message : " + mqMqEx.Message.ToString() + " > " + mqMqEx.StackTrace.ToString());
                    throw mqMqEx;
                }

                oLogger.LogDebugMessage("Depth : " + MQReceiverQueue.CurrentDepth.ToString());

                // The ID written by the preceding put is set on the empty message as the match
                // key. Example: PutMQMessage leaves MessageID X; with the default method this sets
                // CorrelationId X, and the Sync options match on correlation ID, so only the reply
                // carrying X is taken. The match flags come from SetMQMessageOptions, so under
                // AsyncGet, whose options match nothing, these IDs do not filter.
                if (MQPropertiesVariable.UseCorrelationMethod)
                {
                    // Setting message id to product message with request or reply with a specific message ID (no responder is involved).
                    switch (MQPropertiesVariable.CorrelationMethod)
                    {
                        case MQCorrelationMethod.MessageIDToMessageID:
                            if (MQPropertiesVariable.MessageID != null)
                                oLogger.LogDebugMessage("Set Message ID to populate Message With MessageIDToMessageID : " + GlobalInternalMethods.ConvertToHexaDecimal(MQPropertiesVariable.MessageID));
                            else oLogger.LogDebugMessage("Set Message ID to populate Message With MessageIDToMessageID : ");
                            // DequeueMessageByID takes this path, with MessageID holding the
                            // binary form of its request ID and the Sync options matching on
                            // message ID.
                            MQResponseMessage.MessageId = MQPropertiesVariable.MessageID;
                            break;
                        default:
                            if (MQPropertiesVariable.MessageID != null)
                                oLogger.LogDebugMessage("Set Message ID to Correlation ID : " + GlobalInternalMethods.ConvertToHexaDecimal(MQPropertiesVariable.MessageID));
                            else oLogger.LogDebugMessage("Set Message ID to Correlation ID : ");
                            MQResponseMessage.CorrelationId = MQPropertiesVariable.MessageID;
                            break;
                    }
                }

                // IBMMessageType is nullable; when it has no value this test is false and the else
                // branch decides how to read.
                if (MQPropertiesVariable.IBMMessageType == IBMMessageType.REQUEST)
                {
                    // Waits as the options allow; if no matching message arrives in time the
                    // library throws an MQException, which the outer catch rethrows unchanged.
                    MQReceiverQueue.Get(MQResponseMessage, MQGetOptions);
                    MQPropertiesVariable.CurrentDepth = MQReceiverQueue.CurrentDepth;
                    // DataLength is the whole body, so this reads the full message text from the
                    // start.
                    sMQMessage = MQResponseMessage.ReadString(MQResponseMessage.DataLength);
                    if (MQResponseMessage.CorrelationId != null)
                        oLogger.LogDebugMessage("Corelation ID : " + GlobalInternalMethods.ConvertToHexaDecimal(MQResponseMessage.CorrelationId));
                    else oLogger.LogDebugMessage("Corelation ID : ");
                    oLogger.LogDebugMessage("Message Content : " + sMQMessage);

                    // Closes before returning so a non-pooled connection is released on the normal
                    // path; the finally block repeats the closes for exception paths.
                    IBMMQService.CloseQueueConnection(IsConnectionPool(), ref MQReceiverQueue);
                    if (IBMMQService.CloseQueueManagerConnection(IsConnectionPool(), ref MQReceiverQueueManager))
                    {
                        if (sMQMessage.Length > 0)
                            return sMQMessage;
                        else
                            return string.Empty;
                    }
                    else return string.Empty;
                }
                else
                {
                    // The listener get waits without limit and also logs the format, encoding,
                    // character set, message type and priority of what it read.
                    if (_type == MQCallType.AsyncListenerGet)
                    {
                        MQReceiverQueue.Get(MQResponseMessage, MQGetOptions);
                        MQPropertiesVariable.CurrentDepth = MQReceiverQueue.CurrentDepth;
                        oLogger.LogDebugMessage("Depth : " + MQReceiverQueue.CurrentDepth.ToString());
                        sMQMessage = MQResponseMessage.ReadString(MQResponseMessage.DataLength);
                        if (!string.IsNullOrWhiteSpace(MQResponseMessage.Format))
                            oLogger.LogDebugMessage("Format : " + MQResponseMessage.Format);
                        else oLogger.LogDebugMessage("Format : is blank.");
                        oLogger.LogDebugMessage("Encoding : " + MQResponseMessage.Encoding.ToString());
                        oLogger.LogDebugMessage("CCSID : " + MQResponseMessage.CharacterSet.ToString());

                        #region Message Type

                        // Maps the numeric descriptor type to a name for the log only; any other
                        // value logs nothing.
                        switch (MQResponseMessage.MessageType)
                        {
                            case 8:
                                oLogger.LogDebugMessage("Message Type : DATAGRAM");
                                break;
                            case 1:
                                oLogger.LogDebugMessage("Message Type : REQUEST");
                                break;
                            case 2:
                                oLogger.LogDebugMessage("Message Type : REPLY");
                                break;
                            case 4:
                                oLogger.LogDebugMessage("Message Type : REPORT");
                                break;
                        }

                        #endregion

                        oLogger.LogDebugMessage("Priority : " + MQResponseMessage.Priority.ToString());
                        if (MQResponseMessage.CorrelationId != null)
                            oLogger.LogDebugMessage("Corelation ID : " + GlobalInternalMethods.ConvertToHexaDecimal(MQResponseMessage.CorrelationId));
                        else oLogger.LogDebugMessage("Corelation ID : ");
                        oLogger.LogDebugMessage("Message Content : " + sMQMessage);
                        IBMMQService.CloseQueueConnection(IsConnectionPool(), ref MQReceiverQueue);
                        if (IBMMQService.CloseQueueManagerConnection(IsConnectionPool(), ref MQReceiverQueueManager))
                        {
                            if (sMQMessage.Length > 0)
                                return sMQMessage;
                            else
                                return string.Empty;
                        }
                        else return string.Empty;
                    }
                    else if(_type == MQCallType.AsyncGet)
                    {
                        // AsyncGet matches nothing, so it takes whichever message the queue
                        // delivers next, and its correlation ID is then copied into
                        // MQPropertiesVariable.CorrelationID for the caller.
                        MQReceiverQueue.Get(MQResponseMessage, MQGetOptions);
                        MQPropertiesVariable.CurrentDepth = MQReceiverQueue.CurrentDepth;
                        oLogger.LogDebugMessage("Depth : " + MQReceiverQueue.CurrentDepth.ToString());
                        sMQMessage = MQResponseMessage.ReadString(MQResponseMessage.DataLength);
                        if (MQResponseMessage.CorrelationId != null)
                            oLogger.LogDebugMessage("Corelation ID : " + GlobalInternalMethods.ConvertToHexaDecimal(MQResponseMessage.CorrelationId));
                        else oLogger.LogDebugMessage("Corelation ID : ");
                        oLogger.LogDebugMessage("Message Content : " + sMQMessage);
                        MQPropertiesVariable.CorrelationID = MQResponseMessage.CorrelationId;
                        IBMMQService.CloseQueueConnection(IsConnectionPool(), ref MQReceiverQueue);
                        if (IBMMQService.CloseQueueManagerConnection(IsConnectionPool(), ref MQReceiverQueueManager))
                        {
                            if (sMQMessage.Length > 0)
                                return sMQMessage;
                            else
                                return string.Empty;
                        }
                        else return string.Empty;
                    }
                    else
                    {
                        // For the remaining types, mainly Sync with a non-REQUEST message type,
                        // the get runs only when the queue already holds messages, and an empty
                        // queue returns string.Empty at once. Example: Sync with IBMMessageType
                        // DATAGRAM on an empty queue returns immediately, while REQUEST would wait
                        // up to ReceiveTimeout seconds. A nonzero depth counts any message, so the
                        // get may still wait and time out when none matches.
                        if (MQReceiverQueue.CurrentDepth > 0)
                        {
                            MQReceiverQueue.Get(MQResponseMessage, MQGetOptions);
                            MQPropertiesVariable.CurrentDepth = MQReceiverQueue.CurrentDepth;
                            oLogger.LogDebugMessage("Depth : " + MQReceiverQueue.CurrentDepth.ToString());
                            sMQMessage = MQResponseMessage.ReadString(MQResponseMessage.DataLength);
                            if (MQResponseMessage.CorrelationId != null)
                                oLogger.LogDebugMessage("Corelation ID : " + GlobalInternalMethods.ConvertToHexaDecimal(MQResponseMessage.CorrelationId));
                            else oLogger.LogDebugMessage("Corelation ID : ");
                            oLogger.LogDebugMessage("Message Content : " + sMQMessage);

                            IBMMQService.CloseQueueConnection(IsConnectionPool(), ref MQReceiverQueue);
                            if (IBMMQService.CloseQueueManagerConnection(IsConnectionPool(), ref MQReceiverQueueManager))
                            {
                                if (sMQMessage.Length > 0)
                                    return sMQMessage;
                                else
                                    return string.Empty;
                            }
                            else return string.Empty;
                        }
                        else return string.Empty;
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Only the message text is logged here; the entry points log the stack trace when
                // they catch it again.
                oLogger.LogErrorMessage("Error while GetMQMessage : " + ex.Message.ToString());
                throw ex;
            }
            finally
            {
                // Runs after every return above as well; with pooling on these calls leave pooled
                // objects open and only clear the local references.
                IBMMQService.CloseQueueConnection(IsConnectionPool(), ref MQReceiverQueue);
                IBMMQService.CloseQueueManagerConnection(IsConnectionPool(), ref MQReceiverQueueManager);
                MQReceiverQueue = null;
                MQResponseMessage = null;
                MQReceiverQueueManager = null;
                sMQMessage = string.Empty;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Performs a single get with the options for _type and returns the body together with the
        /// received message's correlation and message IDs, or null when the body is empty. No ID is
        /// placed on the message before the get, nothing is logged, and exceptions reach the caller
        /// unchanged.
        /// </summary>
        internal ASyncListenerResponse GetMQMessageUsingMessageID(IIBMQProperties MQPropertiesVariable, MQCallType _type)
        {
            MQQueue MQReceiverQueue = null;
            MQMessage MQResponseMessage = null;
            MQQueueManager MQReceiverQueueManager = null;
            MQGetMessageOptions MQGetOptions = null;
            ASyncListenerResponse response = null;

            try
            {
                // Configure with MQ Q Manager.
                MQReceiverQueueManager = this.OpenActiveQueueManagerConnection(MQOperation.PULL);
                MQReceiverQueue = this.GetMQQueue(MQOperation.PULL, MQReceiverQueueManager);
                MQResponseMessage = new MQMessage();
                // Configure MQ properties for get
                MQGetOptions = SetMQMessageOptions(MQPropertiesVariable, _type);                
                response = new ASyncListenerResponse();
                MQReceiverQueue.Get(MQResponseMessage, MQGetOptions);
                response.MQResponseMessage = MQResponseMessage.ReadString(MQResponseMessage.DataLength);
                response.CorrelationID = MQResponseMessage.CorrelationId;
                response.MessageID = MQResponseMessage.MessageId;
                IBMMQService.CloseQueueConnection(IsConnectionPool(), ref MQReceiverQueue);
                if (IBMMQService.CloseQueueManagerConnection(IsConnectionPool(), ref MQReceiverQueueManager))
                    if (response.MQResponseMessage.Length > 0)
                        return response;
                    else
                        return null;
                else return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                MQReceiverQueue = null;
                MQResponseMessage = null;
                MQReceiverQueueManager = null;
            }
        }

        /// <summary>
        /// Puts a message whose IDs come from the caller. With UseCorrelationMethod on, the
        /// caller's CorrelationID becomes both the correlation ID and the message ID. Unlike
        /// PutMQMessage it does not normalise line endings and does not apply MessageID. After the
        /// put, MessageID and CorrelationID in MQPropertiesVariable both hold the message ID used,
        /// so a following get can match on it. Returns true or throws.
        /// </summary>
        internal bool PutMQMessageUsingCorrelationID(IIBMQProperties MQPropertiesVariable, string Message)
        {
            MQQueue MQSenderQueue = null;
            MQMessage MQRequestMessage = null;
            MQQueueManager MQSenderQueueManager = null;
            try
            {
                MQSenderQueueManager = this.OpenActiveQueueManagerConnection(MQOperation.PUSH);
                MQSenderQueue = this.GetMQQueue(MQOperation.PUSH, MQSenderQueueManager);
                MQRequestMessage = this.SetMQMessage(MQPropertiesVariable);
                // With the flag off neither ID is set, so the message keeps the correlation ID of
                // a new MQMessage and gets its message ID during the put.
                if (MQPropertiesVariable.UseCorrelationMethod)
                {
                    // Both IDs carry the caller's CorrelationID, so a get matching on either ID
                    // with that value can find this message.
                    MQRequestMessage.CorrelationId = MQPropertiesVariable.CorrelationID;
                    MQRequestMessage.MessageId = MQPropertiesVariable.CorrelationID;
                }
                if (MQPropertiesVariable.IsWriteString)
                {
                    oLogger.LogDebugMessage("IBMRequestMessage.WriteString(Message);");
                    MQRequestMessage.WriteString(Message);
                }
                else
                {
                    oLogger.LogDebugMessage("IBMRequestMessage.WriteBytes(Message);");
                    MQRequestMessage.WriteBytes(Message);
                }
                
                MQSenderQueue.Put(MQRequestMessage);
                // MessageId now holds the caller's correlation value when the flag was on,
                // otherwise the ID assigned during the put; both properties are then set to it.
                MQPropertiesVariable.MessageID = MQRequestMessage.MessageId;
                oLogger.LogInformationMessage("Corelation ID : " + GlobalInternalMethods.ConvertToHexaDecimal(MQRequestMessage.CorrelationId));
                oLogger.LogInformationMessage("Message ID : " + GlobalInternalMethods.ConvertToHexaDecimal(MQRequestMessage.MessageId));
                // Configure latest correlation ID.
                MQPropertiesVariable.CorrelationID = MQPropertiesVariable.MessageID;
                IBMMQService.CloseQueueConnection(IsConnectionPool(), ref MQSenderQueue);
                if (IBMMQService.CloseQueueManagerConnection(IsConnectionPool(), ref MQSenderQueueManager))
                    return true;
                else return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Also reached after the returns above; the queue reference is already null then,
                // so these calls matter mainly when the open or the put throws.
                IBMMQService.CloseQueueConnection(IsConnectionPool(), ref MQSenderQueue);
                IBMMQService.CloseQueueManagerConnection(IsConnectionPool(), ref MQSenderQueueManager);
                MQSenderQueue = null;
                MQRequestMessage = null;
                MQSenderQueueManager = null;
            }
        }

        /// <summary>
        /// Parses an XML contract-loading response and checks that its requestId, after trimming,
        /// equals rquestID exactly; on a match it returns true and sets noOfResponse to
        /// totalSegments. Only the message side is trimmed: a requestId of ' 42 ' matches rquestID
        /// 42, but a rquestID of ' 42' does not. A deserialisation error or a missing requestId is
        /// logged with the raw message and returns false, leaving noOfResponse unchanged.
        /// </summary>
        internal bool IsValidMessage(string rquestID, string messageContentData, ref int noOfResponse)
        {
            ContractLoadingResponseType.response MQResponseData = new ContractLoadingResponseType.response();
            XmlSerializer oSerializer = new XmlSerializer(typeof(ContractLoadingResponseType.response));
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                MQResponseData = new ContractLoadingResponseType.response();

                using (TextReader reader = new StringReader(messageContentData))
                {
                    // XmlSerializer throws InvalidOperationException when the text does not fit
                    // ContractLoadingResponseType.response, and the catch turns that into false.
                    MQResponseData = (ContractLoadingResponseType.response)oSerializer.Deserialize(reader);

                }

                if (MQResponseData.requestId.Trim() == rquestID)
                {
                    noOfResponse = MQResponseData.totalSegments;
                    oLogger.LogDebugMessage("Valid Response.");
                    return true;
                }
                else
                {
                    oLogger.LogDebugMessage("Invalid Response.");
                    return false;
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(" Response Msg : " + messageContentData);
                oLogger.LogErrorMessage(" Error while parsing contract loading response " + ex.ToString());
                return false;
            }
            finally
            {
                MQResponseData = null;
                oSerializer = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Removes one message from the receiver queue by its message ID and reports whether it had
        /// a body. It copies connection, SSL and credential settings into a new property object,
        /// sets MessageID from requestId, forces REQUEST type with message-ID matching, and runs
        /// SynchronousMessagePull on a new instance sharing this logger. With REQUEST type the get
        /// runs unconditionally and waits up to ReceiveTimeout seconds. Errors from the pull are
        /// reported as false rather than thrown.
        /// </summary>
        internal bool DequeueMessageByID(string requestId, IIBMQProperties oMQProperties)
        {
            bool isValidMessage = false;
            ASyncListenerResponse oASyncListenerResponse = new ASyncListenerResponse();
            IIBMMQService oMQService = null;
            IIBMQProperties oMqRequest = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oMQService = new IBMMQService(oLogger);
                // Fields not copied below, such as MessageType, Priority, Encoding and the
                // failover retry settings, keep the values a new IIBMQProperties gives them.
                oMqRequest = new IIBMQProperties();
                // ConvertToBinary gives the byte form that GetMQMessage places on the empty
                // message as its message-ID match key.
                oMqRequest.MessageID = GlobalInternalMethods.ConvertToBinary(requestId);
                oMqRequest.CorrelationID = oMQProperties.CorrelationID;
                oMqRequest.CorrelationMethod = oMQProperties.CorrelationMethod;
                oMqRequest.CurrentDepth = oMQProperties.CurrentDepth;
                oMqRequest.IBMMessageCharacterSet = oMQProperties.IBMMessageCharacterSet;
                oMqRequest.IBMMessageFormat = oMQProperties.IBMMessageFormat;
                oMqRequest.IBMMessageType = oMQProperties.IBMMessageType;
                oMqRequest.MessageExpiry = oMQProperties.MessageExpiry;
                oMqRequest.ReceiverQueueChannelName = oMQProperties.ReceiverQueueChannelName;
                oMqRequest.ReceiverQueueManagerName = oMQProperties.ReceiverQueueManagerName;
                oMqRequest.ReceiverQueueName = oMQProperties.ReceiverQueueName;
                oMqRequest.ReceiveTimeout = oMQProperties.ReceiveTimeout;
                oMqRequest.SenderQueueChannelName = oMQProperties.SenderQueueChannelName;
                oMqRequest.SenderQueueManagerName = oMQProperties.SenderQueueManagerName;
                oMqRequest.SenderQueueName = oMQProperties.SenderQueueName;
                oMqRequest.ServerIP = oMQProperties.ServerIP;
                oMqRequest.ServerPortNumber = oMQProperties.ServerPortNumber;
                oMqRequest.IsSSL = oMQProperties.IsSSL;
                oMqRequest.CipherSuite = oMQProperties.CipherSuite;
                oMqRequest.SslPeerName = oMQProperties.SslPeerName;
                oMqRequest.CipherSpec = oMQProperties.CipherSpec;
                oMqRequest.FipsRequired = oMQProperties.FipsRequired;
                oMqRequest.SslKeyRepository = oMQProperties.SslKeyRepository;
                oMqRequest.CertificateLableName = oMQProperties.CertificateLableName;
                oMqRequest.UserKey = oMQProperties.UserKey;
                oMqRequest.UserKeyValue = oMQProperties.UserKeyValue;
                oMqRequest.IsTransportClient = oMQProperties.IsTransportClient;
                oMqRequest.SetHashTableToQueueManager = oMQProperties.SetHashTableToQueueManager;
                // These assignments override the copied CorrelationMethod and IBMMessageType, so
                // the get is always a REQUEST-type get matched by message ID, whatever the
                // caller's settings.
                oMqRequest.UseCorrelationMethod = true;
                oMqRequest.IBMMessageType = IBMMessageType.REQUEST;
                oMqRequest.UseMQConnectionPool = oMQProperties.UseMQConnectionPool;
                oMqRequest.CorrelationMethod = MQCorrelationMethod.MessageIDToMessageID;

                oLogger.LogDebugMessage("Before contract loading for SynchronousMessagePull in.");
                oLogger.LogDebugMessage("Message Pulled : " + requestId);
                // SynchronousMessagePull validates with the Sync rules, so oMQProperties must
                // supply sender names and a nonzero ReceiveTimeout even though only the receiver
                // queue is read.
                oASyncListenerResponse = oMQService.SynchronousMessagePull(oMqRequest);
                oLogger.LogDebugMessage("Before contract loading for SynchronousMessagePull out.");

                if (oASyncListenerResponse != null)
                {
                    if (!string.IsNullOrEmpty(oASyncListenerResponse.MQResponseMessage))
                    {
                        oLogger.LogDebugMessage(" Response Message " + requestId + " : " + oASyncListenerResponse.MQResponseMessage);
                        // Only a non-empty body counts; an empty message that the get still
                        // removed from the queue gives false.
                        isValidMessage = true;
                    }
                    else
                    {
                        isValidMessage = false;
                    }
                }
                else
                {
                    isValidMessage = false;
                    oLogger.LogDebugMessage("Response not received.");
                }
            }
            catch (MQException mqe)
            {
                if (mqe.ReasonCode == MQConstants.MQRC_NO_MSG_AVAILABLE)
                {
                    oLogger.LogInformationMessage("No message avilable on Queue for request Id " + requestId);
                }
            }
            catch (Exception ex)
            {
                isValidMessage = false;
                oLogger.LogErrorMessage("Error while deque message ID : " + requestId + " Error Description :  " + ex.ToString());
            }
            finally
            {
                if (oMQService != null)
                    oMQService = null;
                if (oMqRequest != null)
                    oMqRequest = null;
                if (oASyncListenerResponse != null)
                    oASyncListenerResponse = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
            return isValidMessage;
        }

        /// <summary>
        /// With pooling on no queue is closed here, so cached queues stay open for GetMQQueue to
        /// reuse. The caller's reference is set to null in every case through ref, which makes a
        /// second call on the same variable do nothing. A close failure is rethrown as a plain
        /// exception with the completion and reason codes, after the reference has already been
        /// cleared.
        /// </summary>
        internal static void CloseQueueConnection(bool IsConnectionPool, ref MQQueue mqQueue)
        {
            try
            {
                if (!IsConnectionPool)
                {
                    if (mqQueue != null && mqQueue.IsOpen)
                    {
                        mqQueue.Close();
                    }
                }
            }
            catch (MQException mqe)
            {
                throw new Exception("Error while closing MQQueue connection. Comp Code = " + mqe.CompCode.ToString() + " : Reason Code: " + mqe.Reason.ToString());
            }
            finally
            {
                mqQueue = null;
            }
        }

        /// <summary>
        /// Closes and disconnects a manager unless pooling is on and this exact object is held in
        /// the pool. A null or already closed manager is left alone. It returns true whenever it
        /// does not throw, and unlike CloseQueueConnection it leaves the caller's reference set.
        /// </summary>
        internal static bool CloseQueueManagerConnection(bool IsConnectionPool, ref MQQueueManager QM)
        {
            try
            {
                if (!IsConnectionPool || !IsPooledQueueManager(QM))
                {
                    if (QM != null && QM.OpenStatus)
                    {
                        try
                        {
                            QM.Close();
                            QM.Disconnect();
                        }
                        catch (MQException mqe)
                        {
                            throw new Exception("Error while closing MQQueueManager connection. Comp Code = " + mqe.CompCode.ToString() + " : Reason Code: " + mqe.Reason.ToString());
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Compares by reference, not by name, so a second manager object connected to the same
        /// queue manager does not count as pooled. The scan is linear in the pool size.
        /// </summary>
        private static bool IsPooledQueueManager(MQQueueManager QM)
        {
            if (MQConnectionPool == null || QM == null)
                return false;
            foreach (IIBMConnectionPool poolEntry in MQConnectionPool.Values)
            {
                if (poolEntry != null && ReferenceEquals(poolEntry.QueueManager, QM))
                    return true;
            }
            return false;
        }

        #region MQConfiguration

        /// <summary>
        /// Builds and connects a queue manager for the active endpoint, with the sender channel and
        /// manager name for PUSH, the receiver ones for PULL, and null for any other operation.
        /// Settings go into a property table, used when UseHashTabletoSetProp is on, and into the
        /// static MQEnvironment that the name-only constructor reads; MQEnvironment is
        /// process-wide, so each call overwrites earlier values. Each connection gets up to three
        /// attempts, and a final MQ failure becomes a plain exception naming the codes.
        /// </summary>
        internal MQQueueManager OpenActiveQueueManagerConnection(MQOperation Ops)
        {
            MQQueueManager MQQueueManager = null;
            Hashtable connectionProperties = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                connectionProperties = new Hashtable();
                // Host, channel, port and transport are always in the table; SSL and credential
                // entries depend on the settings checked below.
                connectionProperties.Add(MQConstants.HOST_NAME_PROPERTY, activeMQConfiguration.ActiveMQServerIP);
                if (Ops == MQOperation.PUSH)
                {
                    connectionProperties.Add(MQConstants.CHANNEL_PROPERTY, activeMQConfiguration.ActiveMQSenderChannelName);
                }
                else if (Ops == MQOperation.PULL)
                {
                    connectionProperties.Add(MQConstants.CHANNEL_PROPERTY, activeMQConfiguration.ActiveMQReceiverChannelName);
                }
                connectionProperties.Add(MQConstants.PORT_PROPERTY, activeMQConfiguration.ActiveMQServerPortNumber);
                // ActiveIsTransportClient selects the client transport; otherwise the managed .NET
                // transport is requested.
                if (activeMQConfiguration.ActiveIsTransportClient)
                {
                    connectionProperties.Add(MQConstants.TRANSPORT_PROPERTY, MQConstants.TRANSPORT_MQSERIES_CLIENT);
                }
                else
                {
                    connectionProperties.Add(MQConstants.TRANSPORT_PROPERTY, MQConstants.TRANSPORT_MQSERIES_MANAGED);
                }

                // SSL entries use the library's string property names, and a blank suite, peer
                // name, FIPS value or certificate label is left out of the table.
                if (activeMQConfiguration.ActiveMQIsSSL)
                {
                    if (!string.IsNullOrWhiteSpace(activeMQConfiguration.ActiveMQCipherSuite))
                        connectionProperties.Add("SSL Cipher Suite", activeMQConfiguration.ActiveMQCipherSuite);
                    if (!string.IsNullOrWhiteSpace(activeMQConfiguration.ActiveMQSslPeerName))
                        connectionProperties.Add("SSL Peer Name", activeMQConfiguration.ActiveMQSslPeerName);
                    if (!string.IsNullOrWhiteSpace(activeMQConfiguration.ActiveMQCipherSpec))
                        oLogger.LogDebugMessage(" set SSL_CIPHER_SPEC_PROPERTY " + activeMQConfiguration.ActiveMQCipherSpec);
                    // Unlike the neighbouring settings, this entry and MQEnvironment.SSLCipherSpec
                    // are set even when the spec is blank; only the log line above depends on a
                    // value being present.
                    connectionProperties.Add("SSL Cipher Spec", activeMQConfiguration.ActiveMQCipherSpec);
                    MQEnvironment.SSLCipherSpec = activeMQConfiguration.ActiveMQCipherSpec;

                    if (!string.IsNullOrWhiteSpace(activeMQConfiguration.ActiveMQFipsRequired))
                        connectionProperties.Add("SSL Fips Required", activeMQConfiguration.ActiveMQFipsRequired);
                    if (!string.IsNullOrWhiteSpace(activeMQConfiguration.ActiveMQSslKeyRepository))
                        oLogger.LogDebugMessage(" set SSL_CERT_STORE_PROPERTY " + activeMQConfiguration.ActiveMQSslKeyRepository);
                    // A key repository of *SYSTEM or *USER, in any letter case, goes to
                    // MQEnvironment.SSLKeyRepository; any other value, blank included, becomes a
                    // certificate store entry in the table.
                    if (activeMQConfiguration.ActiveMQSslKeyRepository.ToUpper() == "*SYSTEM" || activeMQConfiguration.ActiveMQSslKeyRepository.ToUpper() == "*USER")
                    {
                        MQEnvironment.SSLKeyRepository = activeMQConfiguration.ActiveMQSslKeyRepository;
                    }
                    else
                    {
                        connectionProperties.Add("SSL CertStores", activeMQConfiguration.ActiveMQSslKeyRepository);
                    }
                    if (!string.IsNullOrWhiteSpace(activeMQConfiguration.ActiveMQCertificateLableName))
                    {
                        connectionProperties.Add("CertificateLabel", activeMQConfiguration.ActiveMQCertificateLableName);
                    }
                }

                // Credentials are added only when non-blank, so an empty user name or password
                // connects without that entry.
                if (!string.IsNullOrWhiteSpace(activeMQConfiguration.ActiveMQUserKey))
                {
                    connectionProperties.Add(MQConstants.USER_ID_PROPERTY, activeMQConfiguration.ActiveMQUserKey);
                }
                if (!string.IsNullOrWhiteSpace(activeMQConfiguration.ActiveMQUserKeyValue))
                {
                    connectionProperties.Add(MQConstants.PASSWORD_PROPERTY, activeMQConfiguration.ActiveMQUserKeyValue);
                }

                // MQEnvironment host and port are set only for a non-blank address; otherwise they
                // keep whatever an earlier call in the process wrote.
                if (!string.IsNullOrWhiteSpace(activeMQConfiguration.ActiveMQServerIP)
                    && (!string.IsNullOrWhiteSpace(activeMQConfiguration.ActiveMQServerIP) || (activeMQConfiguration.ActiveMQServerIP == "0")))
                {
                    MQEnvironment.Hostname = activeMQConfiguration.ActiveMQServerIP;
                    MQEnvironment.Port = activeMQConfiguration.ActiveMQServerPortNumber;
                }

                if (MQQueueManager == null)
                {
                    try
                    {
                        if (Ops == MQOperation.PUSH)
                        {
                            MQEnvironment.Channel = activeMQConfiguration.ActiveMQSenderChannelName;

                            // Up to three attempts: a successful one breaks out, and an
                            // MQException on the third is rethrown to the catch below. Example: if
                            // attempts one and two throw and the third connects, the third manager
                            // is returned and each failed attempt has written two error lines,
                            // four in all. Exceptions other than MQException are not retried.
                            for (int i = 1; i <= 3; i++)
                            {
                                try
                                {
                                    oLogger.LogDebugMessage(" QM object creation : " + i);
                                    if (activeMQConfiguration.UseHashTabletoSetProp)
                                    {
                                        oLogger.LogDebugMessage(" UseHashTabletoSetProp : true ");
                                    }
                                    else
                                    {
                                        oLogger.LogDebugMessage(" UseHashTabletoSetProp : false ");
                                    }
                                    if (activeMQConfiguration.UseHashTabletoSetProp)
                                    {
                                        oLogger.LogDebugMessage(" ActiveMQSenderQueueManagerName with  IBMProperties : " + activeMQConfiguration.ActiveMQSenderQueueManagerName);
                                        MQQueueManager = new MQQueueManager(activeMQConfiguration.ActiveMQSenderQueueManagerName, connectionProperties);
                                        if (MQQueueManager != null)
                                        {
                                            oLogger.LogDebugMessage(" QM Object created successfully.");
                                        }
                                        else
                                            oLogger.LogDebugMessage(" QM object failed to created.");
                                    }
                                    else
                                    {
                                        oLogger.LogDebugMessage(" ActiveMQSenderQueueManagerName : " + activeMQConfiguration.ActiveMQSenderQueueManagerName);
                                        MQQueueManager = new MQQueueManager(activeMQConfiguration.ActiveMQSenderQueueManagerName);


                                        if (MQQueueManager != null)
                                        {
                                            oLogger.LogDebugMessage(" QM Object created successfully.");
                                        }
                                        else
                                            oLogger.LogDebugMessage(" QM object failed to created.");

                                    }

                                    // The constructor normally connects already; Connect is called
                                    // only when the object reports that it is not connected.
                                    if (!MQQueueManager.IsConnected)
                                    {
                                        MQQueueManager.Connect(activeMQConfiguration.ActiveMQSenderQueueManagerName);
                                        oLogger.LogDebugMessage(string.Format(" QM Manager {0} is connected.", activeMQConfiguration.ActiveMQSenderQueueManagerName));
                                    }
                                    else
                                        oLogger.LogDebugMessage(string.Format(" QM Manager {0} is already connected.", activeMQConfiguration.ActiveMQSenderQueueManagerName));
                                    break;
                                }
                                catch (MQException mqMqEx)
                                {
                                    oLogger.LogErrorMessage("Error while connecting to Put MQ manager : " + activeMQConfiguration.ActiveMQSenderQueueManagerName + " Error Desc : " + mqMqEx.ToString());
                                    oLogger.LogErrorMessage(string.Format("Error while connecting to MQ manager : {0}  ,  Error description : {1} " ,activeMQConfiguration.ActiveMQSenderQueueManagerName, mqMqEx.Message));
                                    if (i == 3)
                                    {
                                        // Rewrapping keeps the completion and reason codes, which
                                        // the catch below turns into the text of a plain
                                        // exception.
                                        throw new MQException(mqMqEx.CompCode, mqMqEx.Reason, mqMqEx);
                                    }
                                }
                            }
                        }
                        else if (Ops == MQOperation.PULL)
                        {
                            // The PULL path repeats the PUSH logic with the receiver channel and
                            // manager name, without the per-attempt debug lines.
                            MQEnvironment.Channel = activeMQConfiguration.ActiveMQReceiverChannelName;
                            for (int i = 1; i <= 3; i++)
                            {
                                try
                                {
                                    if (activeMQConfiguration.UseHashTabletoSetProp)
                                    {
                                        MQQueueManager = new MQQueueManager(activeMQConfiguration.ActiveMQReceiverQueueManagerName, connectionProperties);                                        
                                    }
                                    else
                                    {
                                        MQQueueManager = new MQQueueManager(activeMQConfiguration.ActiveMQReceiverQueueManagerName);
                                    }

                                    if (!MQQueueManager.IsConnected)
                                    {
                                        MQQueueManager.Connect(activeMQConfiguration.ActiveMQReceiverQueueManagerName);
                                    }

                                    break;
                                }
                                catch (MQException mqMqEx)
                                {
                                    oLogger.LogErrorMessage("Error while connecting to Get MQ manager : " + activeMQConfiguration.ActiveMQSenderQueueManagerName + " Error Desc : " + mqMqEx.ToString());
                                    oLogger.LogErrorMessage(string.Format("Error while connecting to MQ manager : {0}  ,  Error description : {1} ", activeMQConfiguration.ActiveMQSenderQueueManagerName, mqMqEx.Message));
                                    if (i == 3)
                                    {
                                        throw new MQException(mqMqEx.CompCode, mqMqEx.Reason, mqMqEx);
                                    }
                                }
                            }
                        }
                    }
                    catch (MQException ex)
                    {
                        if (oLogger != null)
                        {
                            oLogger.LogErrorMessage("Error while OpenActiveQueueManagerConnection " + ex.GetBaseException().Message.ToString());
                            oLogger.LogDebugMessage("OpenActiveQueueManagerConnection -> Stack Trace " + ex.StackTrace.ToString());
                        }
                        // Callers therefore see connection failures only as this plain exception
                        // with the codes in its text, never as an MQException.
                        throw new Exception("Error while opening connection. Comp Code = " + ex.CompCode.ToString() + " : Reason Code: " + ex.Reason.ToString());
                    }
                }
                return MQQueueManager;
            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error while OpenActiveQueueManagerConnection " + ex.GetBaseException().Message.ToString());
                    oLogger.LogDebugMessage("OpenActiveQueueManagerConnection -> Stack Trace " + ex.StackTrace.ToString());
                }
                throw ex;
            }
            finally
            {
                // The return value has already been taken when this runs, so clearing the local
                // does not affect the manager handed to the caller.
                MQQueueManager = null;
                connectionProperties = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Builds an empty MQMessage from the caller's properties. As a side effect it sets
        /// MQPropertiesVariable.IBMMessageType when MessageType is exactly DATAGRAM, REPLY, REPORT
        /// or REQUEST; any other string leaves the existing value. Character set, encoding and
        /// priority are applied only above zero and expiry only when nonzero, so library defaults
        /// remain otherwise. A request, a reply, or a message with no type gets reply-to queue and
        /// manager names from the active configuration.
        /// </summary>
        internal MQMessage SetMQMessage(IIBMQProperties MQPropertiesVariable)
        {
            MQMessage MQRequestMessage = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Matching is case-sensitive, so a lower-case type string falls through and
                // changes nothing.
                switch (MQPropertiesVariable.MessageType)
                {
                    case "DATAGRAM":
                        MQPropertiesVariable.IBMMessageType = IBMMessageType.DATAGRAM;
                        break;
                    case "REPLY":
                        MQPropertiesVariable.IBMMessageType = IBMMessageType.REPLY;
                        break;
                    case "REPORT":
                        MQPropertiesVariable.IBMMessageType = IBMMessageType.REPORT;
                        break;
                    case "REQUEST":
                        MQPropertiesVariable.IBMMessageType = IBMMessageType.REQUEST;
                        break;
                }

                MQRequestMessage = new MQMessage();
                if (Convert.ToInt32(MQPropertiesVariable.IBMMessageCharacterSet) > 0)
                {
                    MQRequestMessage.CharacterSet = Convert.ToInt32(MQPropertiesVariable.IBMMessageCharacterSet);
                }

                if (Convert.ToInt32(MQPropertiesVariable.Encoding) > 0)
                {
                    MQRequestMessage.Encoding = Convert.ToInt32(MQPropertiesVariable.Encoding);
                }

                if (MQPropertiesVariable.Priority > 0)
                {
                    MQRequestMessage.Priority = MQPropertiesVariable.Priority;
                }

                if (!string.IsNullOrWhiteSpace(MQPropertiesVariable.IBMMessageFormat))
                {
                    switch (MQPropertiesVariable.IBMMessageFormat)
                    {
                        case "MQSTR":
                            // Any other non-blank format name is ignored, leaving the default
                            // format of a new MQMessage.
                            MQRequestMessage.Format = MQConstants.MQFMT_STRING;
                            break;
                    }
                }

                if (MQPropertiesVariable.MessageExpiry != 0)
                {
                    MQRequestMessage.Expiry = MQPropertiesVariable.MessageExpiry;
                }

                // A missing type is sent as a request in the descriptor, but IBMMessageType itself
                // stays without a value, which later steers GetMQMessage away from its REQUEST
                // branch.
                if ((!MQPropertiesVariable.IBMMessageType.HasValue) || MQPropertiesVariable.IBMMessageType == IBMMessageType.REQUEST)
                {
                    // MQRO_NONE asks for no report messages about this request.
                    MQRequestMessage.MessageType = MQConstants.MQMT_REQUEST;
                    MQRequestMessage.Report = MQConstants.MQRO_NONE;
                    MQRequestMessage.ReplyToQueueName = activeMQConfiguration.ActiveMQReceiverQueueName;
                    MQRequestMessage.ReplyToQueueManagerName = activeMQConfiguration.ActiveMQSenderQueueManagerName;
                }
                else if (MQPropertiesVariable.IBMMessageType == IBMMessageType.DATAGRAM)
                    MQRequestMessage.MessageType = MQConstants.MQMT_DATAGRAM;
                else if (MQPropertiesVariable.IBMMessageType == IBMMessageType.REPLY)
                {
                    MQRequestMessage.MessageType = MQConstants.MQMT_REPLY;
                    MQRequestMessage.Report = MQConstants.MQRO_NONE;
                    MQRequestMessage.ReplyToQueueName = activeMQConfiguration.ActiveMQReceiverQueueName;
                    MQRequestMessage.ReplyToQueueManagerName = activeMQConfiguration.ActiveMQSenderQueueManagerName;
                }
                else if (MQPropertiesVariable.IBMMessageType == IBMMessageType.REPORT)
                    MQRequestMessage.MessageType = MQConstants.MQMT_REPORT;
                return MQRequestMessage;
            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error while OpenActiveQueueManagerConnection " + ex.GetBaseException().Message.ToString());
                    oLogger.LogDebugMessage("OpenActiveQueueManagerConnection -> Stack Trace " + ex.StackTrace.ToString());
                }
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Builds get options for _type. Sync waits and matches by message ID for
        /// MessageIDToMessageID and by correlation ID for every other method. AsyncGet waits
        /// without matching, and AsyncListenerGet waits without limit and fails if the queue
        /// manager is quiescing. Timeouts are seconds turned into milliseconds: ReceiveTimeout 30
        /// gives a 30000 ms wait. Any other call type gets a fresh options object with library
        /// defaults.
        /// </summary>
        internal static MQGetMessageOptions SetMQMessageOptions(IIBMQProperties MQPropertiesVariable, MQCallType _type)
        {
            MQGetMessageOptions MQOperation = null;
            try
            {
                MQOperation = new MQGetMessageOptions();
                if (_type == MQCallType.Sync)
                {
                    MQOperation.Options = MQConstants.MQGMO_WAIT;
                    switch (MQPropertiesVariable.CorrelationMethod)
                    {
                        case MQCorrelationMethod.CorrelationIDToCorrelationID:
                            MQOperation.MatchOptions = MQConstants.MQMO_MATCH_CORREL_ID;
                            break;
                        case MQCorrelationMethod.MessageIDToCorrelationID:
                            MQOperation.MatchOptions = MQConstants.MQMO_MATCH_CORREL_ID;
                            break;
                        case MQCorrelationMethod.MessageIDToMessageID:
                            // Only MessageIDToMessageID matches on message ID; the other methods,
                            // including any unlisted value, match on correlation ID.
                            MQOperation.MatchOptions = MQConstants.MQMO_MATCH_MSG_ID;
                            break;
                        default:
                            MQOperation.MatchOptions = MQConstants.MQMO_MATCH_CORREL_ID;
                            break;
                    }
                    MQOperation.WaitInterval = 1000 * MQPropertiesVariable.ReceiveTimeout;
                }
                else if (_type == MQCallType.AsyncGet)
                {
                    MQOperation.Options = MQConstants.MQGMO_WAIT;
                    MQOperation.MatchOptions = MQConstants.MQMO_NONE;
                    // Zero means an unlimited wait for AsyncGet, while the Sync validation rejects
                    // zero outright.
                    if (MQPropertiesVariable.ReceiveTimeout == 0)
                    {
                        MQOperation.WaitInterval = MQConstants.MQWI_UNLIMITED;
                    }
                    else
                    {
                        MQOperation.WaitInterval = 1000 * MQPropertiesVariable.ReceiveTimeout;
                    }
                }
                else if (_type == MQCallType.AsyncListenerGet)
                {
                    // MQGMO_FAIL_IF_QUIESCING lets a stopping queue manager end this unlimited
                    // wait with an error instead of leaving it blocked.
                    MQOperation.Options = MQConstants.MQGMO_WAIT | MQConstants.MQGMO_FAIL_IF_QUIESCING;
                    MQOperation.WaitInterval = MQConstants.MQWI_UNLIMITED;
                }

                return MQOperation;
            }
            catch (MQException mqe)
            {
                throw mqe;
            }
            finally
            {
                // As in the other helpers, clearing the local in finally cannot change the object
                // already returned.
                MQOperation = null;
            }
        }

        /// <summary>
        /// Probes one endpoint by constructing a queue manager for it and reports whether that
        /// worked; any probe created is closed and disconnected in the finally block. Only an
        /// MQException counts as an unreachable endpoint and returns false, logged at information
        /// level; other exceptions are rethrown. The property table always names the managed
        /// transport, and host, port and channel are also written into the static MQEnvironment,
        /// which later connections in the process may read.
        /// </summary>
        internal static bool ActiveMQStatus(string ServerIP, int ServerPortNumber, string QueueManager, string QueueChannelName, bool setHashTableToQueueManager, Logger oLogger)
        {
            MQQueueManager MQQueueManager = null;
            Hashtable connectionProperties = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                #region ParamVariables

                connectionProperties = new Hashtable();
                oLogger.LogDebugMessage("serverIP : " + ServerIP);
                oLogger.LogDebugMessage("serverPortNumber : " + ServerPortNumber);
                oLogger.LogDebugMessage("queueManager : " + QueueManager);
                oLogger.LogDebugMessage("queueChannelName : " + QueueChannelName);

                #endregion

                #region MQ config

                connectionProperties.Add(MQConstants.HOST_NAME_PROPERTY, ServerIP);
                connectionProperties.Add(MQConstants.CHANNEL_PROPERTY, QueueChannelName);
                connectionProperties.Add(MQConstants.PORT_PROPERTY, ServerPortNumber);
                connectionProperties.Add(MQConstants.TRANSPORT_PROPERTY, MQConstants.TRANSPORT_MQSERIES_MANAGED);
                // These static settings stay in effect for later connections in the process,
                // including ones made with the name-only constructor.
                MQEnvironment.Hostname = ServerIP;
                MQEnvironment.Port = ServerPortNumber;

                #endregion

                #region MQQueueManager Init

                try
                {
                    MQEnvironment.Channel = QueueChannelName;

                    // The table is used only when setHashTableToQueueManager is set; otherwise the
                    // constructor takes the MQEnvironment values written above.
                    if (setHashTableToQueueManager)
                    {
                        MQQueueManager = new MQQueueManager(QueueManager, connectionProperties);
                    }
                    else
                    {
                        MQQueueManager = new MQQueueManager(QueueManager);
                    }
                    oLogger.LogInformationMessage(string.Format("Queue Manager Init for IP:Port = {0}:{1} Q-Manager = {2} Q-Channel = {3}.",
                      ServerIP, ServerPortNumber, QueueManager, QueueChannelName));
                    return true;
                }
                catch (MQException mqMqEx)
                {
                    // Picks the most useful error text for the log: the base exception's message
                    // when it is non-blank, else the full exception text.
                    if (mqMqEx.GetBaseException() != null)
                    {
                        if (!string.IsNullOrWhiteSpace(mqMqEx.GetBaseException().Message))
                        {
                            oLogger.LogInformationMessage(string.Format("Error while connecting to queue manager for IP:Port = {0}:{1} Q-Manager = {2} Q-Channel = {3}. Error detail = {4}",
                            ServerIP, ServerPortNumber, QueueManager, QueueChannelName, mqMqEx.GetBaseException().Message));
                        }
                        else
                        {
                            oLogger.LogInformationMessage(string.Format("Error while connecting to queue manager for IP:Port = {0}:{1} Q-Manager = {2} Q-Channel = {3}. Error detail = {4}",
                           ServerIP, ServerPortNumber, QueueManager, QueueChannelName, mqMqEx.ToString()));
                        }
                    }
                    else
                    {
                        oLogger.LogInformationMessage(string.Format("Error while connecting to queue manager for IP:Port = {0}:{1} Q-Manager = {2} Q-Channel = {3}. Error detail = {4}",
                           ServerIP, ServerPortNumber, QueueManager, QueueChannelName, mqMqEx.ToString()));
                    }
                    return false;
                }

                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Close errors during cleanup are logged at debug level and swallowed, so they
                // cannot turn a successful probe into a failure.
                if (MQQueueManager != null)
                {
                    try
                    {
                        MQQueueManager.Close();
                        MQQueueManager.Disconnect();
                    }
                    catch (MQException closeEx)
                    {
                        oLogger.LogDebugMessage("Error while closing probe queue manager : " + closeEx.Message);
                    }
                }
                MQQueueManager = null;
                connectionProperties = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Chooses the endpoint for the call and stores it in a new activeMQConfiguration. A
        /// ServerIP without ';' is copied as given without contacting the server, so that path
        /// returns true. Several addresses are probed in order with ActiveMQStatus until one
        /// connects; the list is tried FailoverNoOfRetry + 1 times, pausing
        /// FailoverRetryInternvalInSeconds seconds after each round that finds none, and false
        /// means none answered. A null ServerIP, a null list field with several addresses, or a
        /// non-numeric port throws.
        /// </summary>
        internal bool SetActiveMQProperties(IIBMQProperties PropertyData)
        {
            try
            {
                bool flagIsMQConfigAchieved = false;
                string sActiveMQServerIP = "";
                int iActiveMQServerPortNumber = 1414;
                string activeMQSenderQueueManagerName = "";
                string activeMQSenderChannelName = "";
                string activeMQSenderQueueName = "";
                string activeMQReceiverQueueManagerName = "";
                string activeMQReceiverChannelName = "";
                string activeMQReceiverQueueName = "";

                oLogger.WriteMethodBeginDebugSymbol();
                // A new object on every call means nothing resolved earlier carries over,
                // including the pooling flag that IsConnectionPool reads.
                activeMQConfiguration = new IBMMQActiveMQConfiguration();
                // Split yields one element for any string without a semicolon, including an empty
                // one; a null ServerIP throws here and is logged and rethrown by the catch below.
                if (PropertyData.ServerIP.Split(';').Length == 1)
                {
                    oLogger.LogDebugMessage("Single IP");
                    this.activeMQConfiguration.ActiveMQServerIP = PropertyData.ServerIP;
                    // A blank port leaves the port as the new configuration object sets it; a
                    // non-numeric one makes Convert.ToInt32 throw.
                    if (!string.IsNullOrWhiteSpace(PropertyData.ServerPortNumber))
                        this.activeMQConfiguration.ActiveMQServerPortNumber = Convert.ToInt32(PropertyData.ServerPortNumber);
                    this.activeMQConfiguration.ActiveMQSenderQueueManagerName = PropertyData.SenderQueueManagerName;
                    this.activeMQConfiguration.ActiveMQSenderChannelName = PropertyData.SenderQueueChannelName;
                    this.activeMQConfiguration.ActiveMQSenderQueueName = PropertyData.SenderQueueName;
                    this.activeMQConfiguration.ActiveMQReceiverQueueManagerName = PropertyData.ReceiverQueueManagerName;
                    this.activeMQConfiguration.ActiveMQReceiverChannelName = PropertyData.ReceiverQueueChannelName;
                    this.activeMQConfiguration.ActiveMQReceiverQueueName = PropertyData.ReceiverQueueName;
                    this.activeMQConfiguration.ActiveMQUseConnectionPool = PropertyData.UseMQConnectionPool;
                    this.activeMQConfiguration.UseHashTabletoSetProp = PropertyData.SetHashTableToQueueManager;

                    this.activeMQConfiguration.ActiveMQIsSSL = PropertyData.IsSSL;
                    // Blank SSL and credential values are stored as empty strings, which
                    // OpenActiveQueueManagerConnection treats as not set and which keeps the key
                    // repository non-null for the upper-casing done there.
                    if (!string.IsNullOrWhiteSpace(PropertyData.CipherSuite))
                        this.activeMQConfiguration.ActiveMQCipherSuite = PropertyData.CipherSuite;
                    else this.activeMQConfiguration.ActiveMQCipherSuite = "";

                    if (!string.IsNullOrWhiteSpace(PropertyData.SslPeerName))
                        this.activeMQConfiguration.ActiveMQSslPeerName = PropertyData.SslPeerName;
                    else this.activeMQConfiguration.ActiveMQSslPeerName = "";

                    if (!string.IsNullOrWhiteSpace(PropertyData.CipherSpec))
                        this.activeMQConfiguration.ActiveMQCipherSpec = PropertyData.CipherSpec;
                    else this.activeMQConfiguration.ActiveMQCipherSpec = "";

                    if (!string.IsNullOrWhiteSpace(PropertyData.FipsRequired))
                        this.activeMQConfiguration.ActiveMQFipsRequired = PropertyData.FipsRequired;
                    else this.activeMQConfiguration.ActiveMQFipsRequired = "";

                    if (!string.IsNullOrWhiteSpace(PropertyData.SslKeyRepository))
                        this.activeMQConfiguration.ActiveMQSslKeyRepository = PropertyData.SslKeyRepository;
                    else this.activeMQConfiguration.ActiveMQSslKeyRepository = "";

                    if (!string.IsNullOrWhiteSpace(PropertyData.UserKey))
                        this.activeMQConfiguration.ActiveMQUserKey = PropertyData.UserKey;
                    else this.activeMQConfiguration.ActiveMQUserKey = "";

                    if (!string.IsNullOrWhiteSpace(PropertyData.UserKeyValue))
                        this.activeMQConfiguration.ActiveMQUserKeyValue = PropertyData.UserKeyValue;
                    else this.activeMQConfiguration.ActiveMQUserKeyValue = "";

                    if (!string.IsNullOrWhiteSpace(PropertyData.CertificateLableName))
                        this.activeMQConfiguration.ActiveMQCertificateLableName = PropertyData.CertificateLableName;
                    else this.activeMQConfiguration.ActiveMQCertificateLableName = "";
                    this.activeMQConfiguration.ActiveIsTransportClient = PropertyData.IsTransportClient;
                    flagIsMQConfigAchieved = true;
                }
                else
                {
                    oLogger.LogDebugMessage("Mulitple IP");
                    // Each list is split on ';' and indexed in step with the address list, and a
                    // shorter list falls back to its first element. Example: ServerIP h1;h2,
                    // ServerPortNumber 1414 and SenderQueueManagerName QM1;QM2 probe h1 port 1414
                    // with QM1, then h2 port 1414 with QM2.
                    string[] serverIP = PropertyData.ServerIP.Split(';');
                    string[] serverPortNumber = PropertyData.ServerPortNumber.Split(';');
                    string[] senderQueueManagerName = PropertyData.SenderQueueManagerName.Split(';');
                    string[] senderQueueChannelName = PropertyData.SenderQueueChannelName.Split(';');
                    string[] senderQueueName = PropertyData.SenderQueueName.Split(';');
                    string[] receiverQueueManagerName = PropertyData.ReceiverQueueManagerName.Split(';');
                    string[] receiverQueueChannelName = PropertyData.ReceiverQueueChannelName.Split(';');
                    string[] receiverQueueName = PropertyData.ReceiverQueueName.Split(';');
                    bool UseMQConnectionPool = PropertyData.UseMQConnectionPool;
                    this.activeMQConfiguration.UseHashTabletoSetProp = PropertyData.SetHashTableToQueueManager;
                    this.activeMQConfiguration.ActiveIsTransportClient = PropertyData.IsTransportClient;
                    flagIsMQConfigAchieved = false;

                    // Counts failover rounds: FailoverNoOfRetry 2 with three addresses allows up
                    // to nine probes in three rounds.
                    for(int f=0; f <= PropertyData.FailoverNoOfRetry; f ++)
                    {
                        oLogger.LogDebugMessage(" Failover retry attempt " + f + ".");
                        for (int i = 0; i < serverIP.Length; i++)
                        {
                            sActiveMQServerIP = "";
                            iActiveMQServerPortNumber = 1414;
                            activeMQSenderQueueManagerName = "";
                            activeMQSenderChannelName = "";
                            activeMQSenderQueueName = "";
                            activeMQReceiverQueueManagerName = "";
                            activeMQReceiverChannelName = "";
                            activeMQReceiverQueueName = "";

                            #region Get values for Make/Break Connection

                            sActiveMQServerIP = serverIP[i];
                            if (serverPortNumber.Length > i)
                                iActiveMQServerPortNumber = Convert.ToInt32(serverPortNumber[i]);
                            else iActiveMQServerPortNumber = Convert.ToInt32(serverPortNumber[0]);

                            if (senderQueueManagerName.Length > i)
                                activeMQSenderQueueManagerName = Convert.ToString(senderQueueManagerName[i]);
                            else activeMQSenderQueueManagerName = Convert.ToString(senderQueueManagerName[0]);

                            if(senderQueueChannelName.Length > i)
                                activeMQSenderChannelName = Convert.ToString(senderQueueChannelName[i]);
                            else activeMQSenderChannelName = Convert.ToString(senderQueueChannelName[0]);

                            if (senderQueueName.Length > i)
                                activeMQSenderQueueName = Convert.ToString(senderQueueName[i]);
                            else activeMQSenderQueueName = Convert.ToString(senderQueueName[0]);

                            if (receiverQueueManagerName.Length > i)
                                activeMQReceiverQueueManagerName = Convert.ToString(receiverQueueManagerName[i]);
                            else activeMQReceiverQueueManagerName = Convert.ToString(receiverQueueManagerName[0]);

                            if (receiverQueueChannelName.Length > i)
                                activeMQReceiverChannelName = Convert.ToString(receiverQueueChannelName[i]);
                            else activeMQReceiverChannelName = Convert.ToString(receiverQueueChannelName[0]);
                            
                            if (receiverQueueName.Length > i)
                                activeMQReceiverQueueName = Convert.ToString(receiverQueueName[i]);
                            else activeMQReceiverQueueName = Convert.ToString(receiverQueueName[0]);


                            // The configuration is blanked before each probe so a failed probe
                            // never leaves an earlier address half in place; after a round with no
                            // success it stays blank.
                            this.activeMQConfiguration.ActiveMQServerIP = "";
                            this.activeMQConfiguration.ActiveMQServerPortNumber = 1414;
                            this.activeMQConfiguration.ActiveMQSenderQueueManagerName = "";
                            this.activeMQConfiguration.ActiveMQSenderChannelName = "";
                            this.activeMQConfiguration.ActiveMQSenderQueueName = "";
                            this.activeMQConfiguration.ActiveMQReceiverQueueManagerName = "";
                            this.activeMQConfiguration.ActiveMQReceiverChannelName = "";
                            this.activeMQConfiguration.ActiveMQReceiverQueueName = "";
                            
                            #endregion

                            // The probe connects with the sender manager and channel only; the
                            // receiver names are taken on the strength of that sender connection.
                            if (ActiveMQStatus(sActiveMQServerIP, iActiveMQServerPortNumber, activeMQSenderQueueManagerName, activeMQSenderChannelName, PropertyData.SetHashTableToQueueManager, oLogger))
                            {
                                this.activeMQConfiguration.ActiveMQServerIP = sActiveMQServerIP;
                                this.activeMQConfiguration.ActiveMQServerPortNumber = iActiveMQServerPortNumber;
                                this.activeMQConfiguration.ActiveMQSenderQueueManagerName = activeMQSenderQueueManagerName;
                                this.activeMQConfiguration.ActiveMQSenderChannelName = activeMQSenderChannelName;
                                this.activeMQConfiguration.ActiveMQSenderQueueName = activeMQSenderQueueName;
                                this.activeMQConfiguration.ActiveMQReceiverQueueManagerName = activeMQReceiverQueueManagerName;
                                this.activeMQConfiguration.ActiveMQReceiverChannelName = activeMQReceiverChannelName;
                                this.activeMQConfiguration.ActiveMQReceiverQueueName = activeMQReceiverQueueName;
                                this.activeMQConfiguration.ActiveMQUseConnectionPool = PropertyData.UseMQConnectionPool;
                                this.activeMQConfiguration.UseHashTabletoSetProp = PropertyData.SetHashTableToQueueManager;
                                this.activeMQConfiguration.ActiveIsTransportClient = PropertyData.IsTransportClient;
                                // The first endpoint that answers wins; the break skips the
                                // remaining addresses in this round, and the check below ends the
                                // outer loop.
                                flagIsMQConfigAchieved = true;
                                break;
                            }
                            else
                            {
                                oLogger.LogErrorMessage(string.Format("MQ Connection failed to established with MQ manager {0} , IP {1} port no {2} channel name {3}.",
                                    activeMQSenderQueueManagerName, sActiveMQServerIP, iActiveMQServerPortNumber, activeMQSenderChannelName));
                            }

                        }

                        // Logged once per round as XML through TryGetXML, whether or not an
                        // endpoint was found.
                        if (activeMQConfiguration != null)
                            oLogger.LogInformationMessage(string.Format("Active MQ configuration : {0}", activeMQConfiguration.TryGetXML<IBMMQActiveMQConfiguration>()));

                        if (flagIsMQConfigAchieved)
                        {
                            break;
                        }


                        oLogger.LogInformationMessage(string.Format("Waiting Failover retry interval of {0} seconds for retry attempt {1}.", PropertyData.FailoverRetryInternvalInSeconds, (f + 1)));
                        // Blocks the calling thread. With a 5 second interval and
                        // FailoverNoOfRetry 2, an endpoint list that never answers sleeps three
                        // times, 15 seconds in all, before false is returned.
                        System.Threading.Thread.Sleep(PropertyData.FailoverRetryInternvalInSeconds * 1000);
                    }
                }
                oLogger.WriteMethodEndDebugSymbol();
                // Returns true once an address is resolved, false when no listed address answers,
                // and throws on parse or split errors.
                return flagIsMQConfigAchieved;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(" SetActiveMQProperties " + ex.ToString());
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Opens or reuses the queue for an operation: the sender queue for output on PUSH, the
        /// receiver queue for input and inquiry on PULL, with browse added on BROWSE. With pooling
        /// off it always opens on QM. With pooling on, a cached entry with a connected manager and
        /// open queue is reused, and one whose queue has closed gets it reopened on the cached
        /// manager and stored. Otherwise PUSH and PULL open on QM and offer the new queue to the
        /// pool.
        /// </summary>
        internal MQQueue GetMQQueue(MQOperation RequestType, MQQueueManager QM)
        {
            IIBMConnectionPool oMQConnectionPool = new IIBMConnectionPool();
            string sMQConnectionPoolKey = string.Empty;
            MQQueue mqQueue = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                if (IsConnectionPool())
                {
                    sMQConnectionPoolKey = "";
                    // Create a Pool key. 
                    sMQConnectionPoolKey = this.activeMQConfiguration.ActiveMQServerPortNumber.ToString();
                    sMQConnectionPoolKey += this.activeMQConfiguration.ActiveMQSenderQueueManagerName.ToString();
                    sMQConnectionPoolKey += this.activeMQConfiguration.ActiveMQSenderQueueName.ToString();
                    sMQConnectionPoolKey += this.activeMQConfiguration.ActiveMQServerIP.ToString();
                    if (RequestType == MQOperation.PUSH)
                    {
                        sMQConnectionPoolKey += nameof(MQOperation.PUSH);
                    }
                    if (RequestType == MQOperation.PUSH)
                        sMQConnectionPoolKey += nameof(MQOperation.PULL);
                    sMQConnectionPoolKey += this.activeMQConfiguration.ActiveMQSenderChannelName.ToString();
                }
                if (RequestType == MQOperation.PUSH)
                {
                    if (!IsConnectionPool())
                    {
                        oLogger.LogDebugMessage(string.Format( "Before Queue Access : QueueName:  {0} ", activeMQConfiguration.ActiveMQSenderQueueManagerName));
                        // The non-pooled output open adds MQOO_BIND_NOT_FIXED, which the pooled
                        // opens below do not use.
                        mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQSenderQueueName, MQConstants.MQOO_OUTPUT | MQConstants.MQOO_FAIL_IF_QUIESCING | MQConstants.MQOO_BIND_NOT_FIXED);
                    }
                    else
                    {
                        if (MQConnectionPool != null)
                        {
                            if (MQConnectionPool.Count > 0)
                            {
                                // TryGetValue sets the out variable to null when the key is
                                // absent, which the null check below relies on.
                                MQConnectionPool.TryGetValue(sMQConnectionPoolKey, out oMQConnectionPool);

                                if (oMQConnectionPool != null)
                                {
                                    if ((oMQConnectionPool.QueueManager != null) && (oMQConnectionPool.Queue != null))
                                    {
                                        // A cached manager that is no longer connected is
                                        // bypassed, and the queue is opened on the freshly
                                        // connected QM instead.
                                        if (oMQConnectionPool.QueueManager.IsConnected)
                                        {
                                            if (oMQConnectionPool.Queue.IsOpen)
                                            {
                                                mqQueue = oMQConnectionPool.Queue;
                                            }
                                            else
                                            {
                                                // Reopening on the cached manager keeps the stored
                                                // pair consistent; the entry's queue is replaced in
                                                // place.
                                                mqQueue = oMQConnectionPool.QueueManager.AccessQueue(activeMQConfiguration.ActiveMQSenderQueueName, MQConstants.MQOO_OUTPUT | MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                            activeMQConfiguration.ActiveMQSenderQueueManagerName, activeMQConfiguration.ActiveMQSenderQueueName, "");
                                                oMQConnectionPool.Queue = mqQueue;
                                            }

                                        }
                                        else
                                        {
                                            mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQSenderQueueName, MQConstants.MQOO_OUTPUT | MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                            activeMQConfiguration.ActiveMQSenderQueueManagerName, activeMQConfiguration.ActiveMQSenderQueueName, "");
                                            this.AddOrUpdateMQConnectionPool(sMQConnectionPoolKey, activeMQConfiguration.ActiveMQSenderQueueManagerName, activeMQConfiguration.ActiveMQSenderQueueName,
                                                activeMQConfiguration.ActiveMQSenderChannelName, activeMQConfiguration.ActiveMQServerIP,
                                                activeMQConfiguration.ActiveMQServerPortNumber.ToString(), RequestType, QM, mqQueue);
                                        }
                                    }
                                    else
                                    {
                                        mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQSenderQueueName, MQConstants.MQOO_OUTPUT | MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                            activeMQConfiguration.ActiveMQSenderQueueManagerName, activeMQConfiguration.ActiveMQSenderQueueName, "");
                                        this.AddOrUpdateMQConnectionPool(sMQConnectionPoolKey, activeMQConfiguration.ActiveMQSenderQueueManagerName, activeMQConfiguration.ActiveMQSenderQueueName,
                                            activeMQConfiguration.ActiveMQSenderChannelName, activeMQConfiguration.ActiveMQServerIP,
                                            activeMQConfiguration.ActiveMQServerPortNumber.ToString(), RequestType, QM, mqQueue);
                                    }
                                }
                                else
                                {
                                    mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQSenderQueueName, MQConstants.MQOO_OUTPUT | MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                            activeMQConfiguration.ActiveMQSenderQueueManagerName, activeMQConfiguration.ActiveMQSenderQueueName, "");
                                    this.AddOrUpdateMQConnectionPool(sMQConnectionPoolKey, activeMQConfiguration.ActiveMQSenderQueueManagerName, activeMQConfiguration.ActiveMQSenderQueueName,
                                        activeMQConfiguration.ActiveMQSenderChannelName, activeMQConfiguration.ActiveMQServerIP,
                                        activeMQConfiguration.ActiveMQServerPortNumber.ToString(), RequestType, QM, mqQueue);
                                }

                            }
                            else
                            {
                                mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQSenderQueueName, MQConstants.MQOO_OUTPUT | MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                        activeMQConfiguration.ActiveMQSenderQueueManagerName, activeMQConfiguration.ActiveMQSenderQueueName, "");
                                this.AddOrUpdateMQConnectionPool(sMQConnectionPoolKey, activeMQConfiguration.ActiveMQSenderQueueManagerName, activeMQConfiguration.ActiveMQSenderQueueName,
                                    activeMQConfiguration.ActiveMQSenderChannelName, activeMQConfiguration.ActiveMQServerIP,
                                    activeMQConfiguration.ActiveMQServerPortNumber.ToString(), RequestType, QM, mqQueue);
                            }
                        }
                        else
                        {
                            mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQSenderQueueName, MQConstants.MQOO_OUTPUT | MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                        activeMQConfiguration.ActiveMQSenderQueueManagerName, activeMQConfiguration.ActiveMQSenderQueueName, "");
                            this.AddOrUpdateMQConnectionPool(sMQConnectionPoolKey, activeMQConfiguration.ActiveMQSenderQueueManagerName, activeMQConfiguration.ActiveMQSenderQueueName,
                                activeMQConfiguration.ActiveMQSenderChannelName, activeMQConfiguration.ActiveMQServerIP,
                                activeMQConfiguration.ActiveMQServerPortNumber.ToString(), RequestType, QM, mqQueue);
                        }
                    }
                }
                if (RequestType == MQOperation.PULL)
                {
                    if (!IsConnectionPool())
                    {
                        // MQOO_INQUIRE lets GetMQMessage read CurrentDepth, and
                        // MQOO_INPUT_AS_Q_DEF opens for shared or exclusive input as the queue
                        // definition specifies.
                        mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQReceiverQueueName, MQConstants.MQOO_INQUIRE | MQConstants.MQOO_INPUT_AS_Q_DEF |
                                    MQConstants.MQOO_FAIL_IF_QUIESCING,
                                    activeMQConfiguration.ActiveMQReceiverQueueManagerName, activeMQConfiguration.ActiveMQReceiverQueueName, "");
                    }
                    else
                    {
                        if (MQConnectionPool != null)
                        {
                            if (MQConnectionPool.Count > 0)
                            {
                                MQConnectionPool.TryGetValue(sMQConnectionPoolKey, out oMQConnectionPool);

                                if (oMQConnectionPool != null)
                                {
                                    if ((oMQConnectionPool.QueueManager != null) && (oMQConnectionPool.Queue != null))
                                    {
                                        if (oMQConnectionPool.QueueManager.IsConnected)
                                        {
                                            if (oMQConnectionPool.Queue.IsOpen)
                                            {
                                                mqQueue = oMQConnectionPool.Queue;
                                            }
                                            else
                                            {
                                                mqQueue = oMQConnectionPool.QueueManager.AccessQueue(activeMQConfiguration.ActiveMQReceiverQueueName, MQConstants.MQOO_INQUIRE | MQConstants.MQOO_INPUT_AS_Q_DEF |
                                                        MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                        activeMQConfiguration.ActiveMQReceiverQueueManagerName, activeMQConfiguration.ActiveMQReceiverQueueName, "");
                                                oMQConnectionPool.Queue = mqQueue;
                                            }
                                        }
                                        else
                                        {
                                            mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQReceiverQueueName, MQConstants.MQOO_INQUIRE | MQConstants.MQOO_INPUT_AS_Q_DEF |
                                                        MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                        activeMQConfiguration.ActiveMQReceiverQueueManagerName, activeMQConfiguration.ActiveMQReceiverQueueName, "");
                                         
                                            this.AddOrUpdateMQConnectionPool(sMQConnectionPoolKey, activeMQConfiguration.ActiveMQReceiverQueueManagerName,
                                                   activeMQConfiguration.ActiveMQReceiverQueueName, activeMQConfiguration.ActiveMQReceiverChannelName, activeMQConfiguration.ActiveMQServerIP,
                                                   activeMQConfiguration.ActiveMQServerPortNumber.ToString(), RequestType, QM, mqQueue);
                                        }
                                    }
                                    else
                                    {
                                        mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQReceiverQueueName, MQConstants.MQOO_INQUIRE | MQConstants.MQOO_INPUT_AS_Q_DEF |
                                                        MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                        activeMQConfiguration.ActiveMQReceiverQueueManagerName, activeMQConfiguration.ActiveMQReceiverQueueName, "");
                                        this.AddOrUpdateMQConnectionPool(sMQConnectionPoolKey, activeMQConfiguration.ActiveMQReceiverQueueManagerName,
                                               activeMQConfiguration.ActiveMQReceiverQueueName, activeMQConfiguration.ActiveMQReceiverChannelName, activeMQConfiguration.ActiveMQServerIP,
                                               activeMQConfiguration.ActiveMQServerPortNumber.ToString(), RequestType, QM, mqQueue);
                                    }
                                }
                                else
                                {
                                    mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQReceiverQueueName, MQConstants.MQOO_INQUIRE | MQConstants.MQOO_INPUT_AS_Q_DEF |
                                                        MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                        activeMQConfiguration.ActiveMQReceiverQueueManagerName, activeMQConfiguration.ActiveMQReceiverQueueName, "");
                                    this.AddOrUpdateMQConnectionPool(sMQConnectionPoolKey, activeMQConfiguration.ActiveMQReceiverQueueManagerName,
                                               activeMQConfiguration.ActiveMQReceiverQueueName, activeMQConfiguration.ActiveMQReceiverChannelName, activeMQConfiguration.ActiveMQServerIP,
                                               activeMQConfiguration.ActiveMQServerPortNumber.ToString(), RequestType, QM, mqQueue);
                                }

                            }
                            else
                            {
                                mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQReceiverQueueName, MQConstants.MQOO_INQUIRE | MQConstants.MQOO_INPUT_AS_Q_DEF |
                                                        MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                        activeMQConfiguration.ActiveMQReceiverQueueManagerName, activeMQConfiguration.ActiveMQReceiverQueueName, "");
                                this.AddOrUpdateMQConnectionPool(sMQConnectionPoolKey, activeMQConfiguration.ActiveMQReceiverQueueManagerName,
                                               activeMQConfiguration.ActiveMQReceiverQueueName, activeMQConfiguration.ActiveMQReceiverChannelName, activeMQConfiguration.ActiveMQServerIP,
                                               activeMQConfiguration.ActiveMQServerPortNumber.ToString(), RequestType, QM, mqQueue);
                            }
                        }
                        else
                        {
                            mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQReceiverQueueName, MQConstants.MQOO_INQUIRE | MQConstants.MQOO_INPUT_AS_Q_DEF |
                                                        MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                        activeMQConfiguration.ActiveMQReceiverQueueManagerName, activeMQConfiguration.ActiveMQReceiverQueueName, "");
                            this.AddOrUpdateMQConnectionPool(sMQConnectionPoolKey, activeMQConfiguration.ActiveMQReceiverQueueManagerName,
                                               activeMQConfiguration.ActiveMQReceiverQueueName, activeMQConfiguration.ActiveMQReceiverChannelName, activeMQConfiguration.ActiveMQServerIP,
                                               activeMQConfiguration.ActiveMQServerPortNumber.ToString(), RequestType, QM, mqQueue);
                        }
                    }
                }
                // Browse opens add MQOO_BROWSE and, unlike PUSH and PULL, offer a new queue to the
                // pool only when the pool is empty or absent.
                if (RequestType == MQOperation.BROWSE)
                {
                    if (!IsConnectionPool())
                    {
                        mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQReceiverQueueName, MQConstants.MQOO_INQUIRE | MQConstants.MQOO_BROWSE | MQConstants.MQOO_INPUT_AS_Q_DEF | MQConstants.MQOO_FAIL_IF_QUIESCING,
                                    activeMQConfiguration.ActiveMQReceiverQueueManagerName, activeMQConfiguration.ActiveMQReceiverQueueName, "");
                    }
                    else
                    {
                        if (MQConnectionPool != null)
                        {
                            if (MQConnectionPool.Count > 0)
                            {
                                MQConnectionPool.TryGetValue(sMQConnectionPoolKey, out oMQConnectionPool);

                                if (oMQConnectionPool != null)
                                {
                                    if ((oMQConnectionPool.QueueManager != null) && (oMQConnectionPool.Queue != null))
                                    {
                                        if (oMQConnectionPool.QueueManager.IsConnected)
                                        {
                                            if (oMQConnectionPool.Queue.IsOpen)
                                            {
                                                mqQueue = oMQConnectionPool.Queue;
                                            }
                                            else
                                            {
                                                mqQueue = oMQConnectionPool.QueueManager.AccessQueue(activeMQConfiguration.ActiveMQReceiverQueueName, MQConstants.MQOO_INQUIRE | MQConstants.MQOO_BROWSE | MQConstants.MQOO_INPUT_AS_Q_DEF | MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                            activeMQConfiguration.ActiveMQReceiverQueueManagerName, activeMQConfiguration.ActiveMQReceiverQueueName, "");
                                                
                                                oMQConnectionPool.Queue = mqQueue;
                                            }
                                        }
                                        else
                                        {
                                            mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQReceiverQueueName, MQConstants.MQOO_INQUIRE | MQConstants.MQOO_BROWSE | MQConstants.MQOO_INPUT_AS_Q_DEF | MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                        activeMQConfiguration.ActiveMQReceiverQueueManagerName, activeMQConfiguration.ActiveMQReceiverQueueName, "");
                                        }
                                    }
                                    else
                                    {
                                        mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQReceiverQueueName, MQConstants.MQOO_INQUIRE | MQConstants.MQOO_BROWSE | MQConstants.MQOO_INPUT_AS_Q_DEF | MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                        activeMQConfiguration.ActiveMQReceiverQueueManagerName, activeMQConfiguration.ActiveMQReceiverQueueName, "");
                                    }
                                }
                                else
                                {
                                    mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQReceiverQueueName, MQConstants.MQOO_INQUIRE | MQConstants.MQOO_BROWSE | MQConstants.MQOO_INPUT_AS_Q_DEF | MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                        activeMQConfiguration.ActiveMQReceiverQueueManagerName, activeMQConfiguration.ActiveMQReceiverQueueName, "");
                                }
                            }
                            else
                            {
                                mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQReceiverQueueName, MQConstants.MQOO_INQUIRE | MQConstants.MQOO_BROWSE | MQConstants.MQOO_INPUT_AS_Q_DEF | MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                        activeMQConfiguration.ActiveMQReceiverQueueManagerName, activeMQConfiguration.ActiveMQReceiverQueueName, "");
                                this.AddOrUpdateMQConnectionPool(sMQConnectionPoolKey, activeMQConfiguration.ActiveMQReceiverQueueManagerName,
                                               activeMQConfiguration.ActiveMQReceiverQueueName, activeMQConfiguration.ActiveMQReceiverChannelName, activeMQConfiguration.ActiveMQServerIP,
                                               activeMQConfiguration.ActiveMQServerPortNumber.ToString(), RequestType, QM, mqQueue);
                            }
                        }
                        else
                        {
                            mqQueue = QM.AccessQueue(activeMQConfiguration.ActiveMQReceiverQueueName, MQConstants.MQOO_INQUIRE | MQConstants.MQOO_BROWSE | MQConstants.MQOO_INPUT_AS_Q_DEF | MQConstants.MQOO_FAIL_IF_QUIESCING,
                                                        activeMQConfiguration.ActiveMQReceiverQueueManagerName, activeMQConfiguration.ActiveMQReceiverQueueName, "");
                            this.AddOrUpdateMQConnectionPool(sMQConnectionPoolKey, activeMQConfiguration.ActiveMQReceiverQueueManagerName,
                                               activeMQConfiguration.ActiveMQReceiverQueueName, activeMQConfiguration.ActiveMQReceiverChannelName, activeMQConfiguration.ActiveMQServerIP,
                                               activeMQConfiguration.ActiveMQServerPortNumber.ToString(), RequestType, QM, mqQueue);
                        }
                    }
                }

                return mqQueue;
            }
            catch (MQException mqe)
            {
                oLogger.LogErrorMessage("Error while GetMQQueue : MQ Exception : " + mqe.ToString());
                throw mqe;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while GetMQQueue : Exception : " + ex.ToString());
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
                // Runs after every exit, logging the key used and the size of the pool shared
                // across instances; the key is empty when pooling is off.
                oLogger.LogDebugMessage("MQ Connection Pool Table : " + sMQConnectionPoolKey + " , Current Count : " + MQConnectionPool.Count.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Stores a new pool entry under MQConnPoolKey through GetOrAdd, so an entry already
        /// present for that key is kept and the new one discarded. Returns true unless building the
        /// entry throws, in which case the error is logged and false returned; GetMQQueue ignores
        /// the result.
        /// </summary>
        internal bool AddOrUpdateMQConnectionPool(string MQConnPoolKey, string QueueManagerName, string QueueName, string QueueChannelName, string MQIP, string MQPortNo, MQOperation RequestType, MQQueueManager QM, MQQueue Queue)
        {
            IIBMConnectionPool oMQConnectionPool = new IIBMConnectionPool();
            try
            {
                oMQConnectionPool.Portno = MQPortNo.ToString();
                oMQConnectionPool.QueueManagerName = QueueManagerName;
                oMQConnectionPool.QueueName = QueueName;
                oMQConnectionPool.ServerIP = MQIP;
                oMQConnectionPool.RequestType = MQOperation.PULL;
                oMQConnectionPool.QueueChannelName = QueueChannelName;
                oMQConnectionPool.Queue = Queue;
                oMQConnectionPool.QueueManager = QM;
                // GetOrAdd is atomic per key, so concurrent callers with the same key end up with
                // a single stored entry.
                MQConnectionPool.GetOrAdd(MQConnPoolKey, oMQConnectionPool);
                return true;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("AddOrUpdateMQConnectionPool : " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Converts a text message ID with ConvertToBinary, assigns it to an MQMessage's MessageId
        /// property, and returns the hexadecimal form of what that property then holds, the same
        /// form the log lines use for IDs.
        /// </summary>
        string IIBMMQService.GetStringMessageID(string msgID)
        {
            MQMessage MQTempMsg = new MQMessage();
            MQTempMsg.MessageId = GlobalInternalMethods.ConvertToBinary(msgID);
            return GlobalInternalMethods.ConvertToHexaDecimal(MQTempMsg.MessageId);
        }

        /// <summary>
        /// Same conversion as GetStringMessageID, but returns the bytes as the MessageId property
        /// holds them after assignment.
        /// </summary>
        byte[] IIBMMQService.GetBytesMessageID(string msgID)
        {
            MQMessage MQTempMsg = new MQMessage();
            MQTempMsg.MessageId = GlobalInternalMethods.ConvertToBinary(msgID);
            return MQTempMsg.MessageId;
        }

        /// <summary>
        /// Reads the flag from the endpoint last resolved by SetActiveMQProperties, so pooling
        /// decisions in GetMQQueue and the close helpers follow the most recent call on this
        /// instance.
        /// </summary>
        internal bool IsConnectionPool()
        {
            if (activeMQConfiguration.ActiveMQUseConnectionPool)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Closes and disconnects every pooled manager that is still open across the dictionary
        /// shared by all instances, but only when this instance's last resolved endpoint had
        /// pooling on. A failure on one entry is logged and the loop moves on. Entries stay in the
        /// dictionary and their queues are not closed separately. Returns true after the loop; the
        /// outer catch sees only exceptions raised outside the per-entry handling.
        /// </summary>
        bool IIBMMQService.CloseMQConnectionPool()
        {
            bool isClosed = false;
            try
            {
                if (IsConnectionPool())
                {
                    if (MQConnectionPool != null && MQConnectionPool.Count > 0)
                    {
                        foreach (string poolKey in MQConnectionPool.Keys)
                        {
                            try
                            {
                                // An entry with a null manager throws here and is handled by the
                                // per-entry catch in the same way as a close failure.
                                if (MQConnectionPool[poolKey].QueueManager.OpenStatus)
                                {
                                    try
                                    {
                                        MQConnectionPool[poolKey].QueueManager.Close();
                                        MQConnectionPool[poolKey].QueueManager.Disconnect();
                                    }
                                    catch (MQException mqe)
                                    {
                                        throw new Exception("Error while closing connection. Comp Code = " + mqe.CompCode.ToString() + " : Reason Code: " + mqe.Reason.ToString());
                                    }
                                }
                            }
                            catch (Exception loopEx)
                            {
                                oLogger.LogErrorMessage("Error while closing connection loop " + loopEx.ToString());
                            }
                        }
                    }
                }
                isClosed = true;
            }
            catch (Exception ex)
            {
                isClosed = false;
                oLogger.LogErrorMessage("Error while closing connection " + ex.ToString());
                throw ex;
            }
            return isClosed;
        }

        #endregion
    }
}
