/*
 * Wraps an IBM MQ client that sends a string message to one queue and reads a string message from
 * another, configured through write-only properties for queue managers, channels, queues, host and
 * port. Each public operation opens its own queue manager connection through OpenConnection, works
 * on one queue, and normally tears everything down with CloseConnection. SynchronousMessage, which
 * needs TWOWAY mode, puts a request and then waits for the reply whose correlation ID matches the
 * ID that PutMessage saved in MessageID or CorrelationID. The one-way methods put or get without
 * that matching. MQ errors outside the get call itself are rethrown as a new MQException carrying
 * only completion and reason codes, while a failed get returns false and stores its reason in
 * ReasonCode.
 */
using System ; 
using IBM.WMQ;
using System.Collections;
using System.Text;

namespace PelroRio.Services.InterfaceFX.Service
{
    class IBMWebSphere
    {
        /// <summary>
        /// Set through ServerPortNumber; zero means no port was given, so a get connects by queue
        /// manager name alone and a put on a channel containing '/' makes no connection.
        /// </summary>
        long _ServerPortNumber = new long();
        /// <summary>
        /// Held in seconds; ReceiveTimeout reads zero back as 10, and the get methods multiply it
        /// by 1000 for the millisecond WaitInterval.
        /// </summary>
        long _ReceiveTimeout = new long();

        /// <summary>
        /// Both are fixed by the constructor; they decide how PutMessage builds the correlation ID
        /// and how the get methods wait for and match replies.
        /// </summary>
        CommunicationMode _CommunicationMode = new CommunicationMode();
        MQMethod _MQMethod = new MQMethod();

        /// <summary>
        /// Non-null only while a call holds a connection: OpenConnection connects only when this is
        /// null, and CloseConnection sets it back to null.
        /// </summary>
        IBM.WMQ.MQQueueManager IBMQueueManager = null;
        IBM.WMQ.MQQueue IBMRequestQueue = null;
        IBM.WMQ.MQQueue IBMResponseQueue = null;
        IBM.WMQ.MQMessage IBMRequestMessage = null;
        IBM.WMQ.MQMessage IBMResponseMessage = null;

        int WSMQ_DEFAULT_PORT;

        /// <summary>
        /// Client connection settings passed to the queue manager constructor; only the hostname
        /// and port keys are added.
        /// </summary>
        Hashtable IBMProperties = null;
        IBM.WMQ.MQGetMessageOptions IBMGetMessageOption = null;
        private IBM.WMQ.MQEnvironment MQEnvironment;

        #region " Instance Variables "

        private string _SenderQueueManagerName = string.Empty;
        private string _SenderQueueChannelName = string.Empty;
        private string _ReceiverQueueManagerName = string.Empty;
        private string _ReceiverQueueChannelName = string.Empty;
        private string _SenderQueueName = string.Empty;
        private string _ReceiverQueueName = string.Empty;
        private string _ServerIP = string.Empty;
        private string _SendMessage = "";
        private string _ReceivedMessage = string.Empty;
        /// <summary>
        /// Both are sized to 24 bytes, the MQ ID length; a put in either correlation mode, and each
        /// successful get, overwrites them with the IDs of the message just handled, and the next
        /// two-way get matches on them.
        /// </summary>
        private byte[] _MessageId = new byte[24];
        private byte[] _CorrelationId = new byte[24];
        /// <summary>
        /// Holds the MQ reason code of the last failed get as text; later successful calls do not
        /// clear it.
        /// </summary>
        private string _ReasonCode = string.Empty;

        /// <summary>
        /// Text settings read by SetMessageProperties; an empty value selects that method's
        /// default.
        /// </summary>
        private string _IBMMessageFormat = string.Empty;
        private string _IBMMessageCharacterSet = string.Empty;
        private string _IBMMessageType = string.Empty;

        #endregion 

        /// <summary>
        /// Compared case-insensitively against DATAGRAM, REQUEST, REPLY and REPORT; any other
        /// value, or none at all, produces a request message.
        /// </summary>
        public string IBMMessageType
        {
            set
            {
                _IBMMessageType = value;
            }
        }

        public string IBMMessageFormat
        {
            set
            {
                _IBMMessageFormat = value;
            }
        }

        /// <summary>
        /// Parsed with Convert.ToInt32 when the message is built, so it must hold a numeric coded
        /// character set ID; when empty, 437 is used.
        /// </summary>
        public string IBMMessageCharacterSet
        {
            set
            {
                _IBMMessageCharacterSet = value;
            }
        }
        /// <summary>
        /// Property - Communication Method - One Way (One) or Both Ways (Two)
        /// </summary>
        private CommunicationMode UseCommunicationMode
        {
            get
            {
                return _CommunicationMode;
            }
        }
        /// <summary>
        /// Message Method to identify the Correlation
        /// </summary>
        private MQMethod UseMQMethod
        {
            get
            {
                return _MQMethod;
            }
        }


        /// <summary>
        /// Property - Reason Code
        /// </summary>
        public string ReasonCode
        {
            get
            {
                return _ReasonCode;
            }
        }
        /// <summary>
        /// Property - Sender Queue Manager Name
        /// </summary>
        public string SenderQueueManagerName
        {
            set
            {
                _SenderQueueManagerName = value;
            }
        }

        /// <summary>
        /// Property - Receiver Queue Manager Name
        /// </summary>
        public string ReceiverQueueManagerName
        {
            set
            {
                _ReceiverQueueManagerName = value;
            }
        }

        /// <summary>
        /// Property - Sender Queue Channel Name
        /// </summary>
        public string SenderQueueChannelName
        {
            set
            {
                _SenderQueueChannelName = value;
            }
        }

        /// <summary>
        /// Property - Receive Queue Channel Name
        /// </summary>
        public string ReceiverQueueChannelName
        {
            set
            {
                _ReceiverQueueChannelName = value;
            }
        }

        /// <summary>
        /// Property - Sender Queue Name
        /// </summary>
        public string SenderQueueName
        {
            set
            {
                _SenderQueueName = value;
            }
        }

        /// <summary>
        /// Property - Receiver Queue Name
        /// </summary>
        public string ReceiverQueueName
        {
            set
            {
                _ReceiverQueueName = value;
            }
        }

        /// <summary>
        /// Property - Server Port Number
        /// </summary>
        public long ServerPortNumber
        {

            set
            {
                _ServerPortNumber = value;
            }
        }

        /// <summary>
        /// Property - Server IP
        /// </summary>
        public string ServerIP
        {
            set
            {
                _ServerIP = value;
            }
        }

        /// <summary>
        /// Property - Send Message
        /// </summary>
        public string SendMessage
        {
            set
            {
                _SendMessage = value;
            }
            get
            {
                return _SendMessage;
            }
        }

        /// <summary>
        /// Property - Received Message
        /// </summary>
        public string ReceivedMessage
        {
            // Holds the body of the last message read; a failed get leaves the previous text in
            // place.
            get
            {
                return _ReceivedMessage;
            }
        }

        /// <summary>
        /// Property - MessageID
        /// </summary>
        public byte[] MessageID
        {
            get
            {
                return _MessageId;
            }
            set
            {
                this._MessageId = value;
            }
        }

        public byte[] CorrelationID
        {
            get
            {
                return _CorrelationId;
            }
            set
            {
                this._CorrelationId = value;
            }
        }

        public long ReceiveTimeout
        {
            get
            {
                // Example: if the timeout is never set it reads 10, giving a 10000 ms wait in a
                // two-way GetMessage; a value of 30 gives 30000 ms.
                if (_ReceiveTimeout == 0)
                {
                    return 10;
                }
                else
                {
                    return _ReceiveTimeout;
                }
            }
            set
            {
                _ReceiveTimeout = value;
            }
        }
        
        /// <summary>
        /// The defaults give a one-way instance that correlates by message ID; the mode cannot be
        /// changed after construction, so SynchronousMessage needs TWOWAY passed here.
        /// </summary>
        public IBMWebSphere(CommunicationMode I_Communication_Mode = CommunicationMode.ONEWAY,
                            MQMethod I_MQMethod = MQMethod.MessageID_To_CorrelationID)
        {
            try
            {
                this._MQMethod = I_MQMethod;
                this._CommunicationMode = I_Communication_Mode;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Error while creating MQ Object: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Open Connection
        /// </summary>
        /// <returns>True / False</returns>
        private bool OpenConnection(OpenCon Conn)
        {
            // Returns true only when this call creates the queue manager; if one is already held,
            // nothing new is connected and false comes back.
            bool _Status = false;
            try
            {
                _Status = false;

                if (Conn == OpenCon.PUTMESSAGE)
                {

                    if ((_SenderQueueManagerName == null) || string.IsNullOrEmpty(_SenderQueueManagerName.Trim()))
                    {
                        throw new Exception("Please set queue manager name.");
                    }

                    if ((_SenderQueueChannelName == null) || string.IsNullOrEmpty(_SenderQueueChannelName.Trim()))
                    {
                        throw new Exception("Please set channel name.");
                    }

                    // if the channel name has / then only go to production mode else go to debug 
                    // mode using the below else line 
                    if (_SenderQueueChannelName.ToString().Split('/').Length > 1)
                    {
                        // The client setup needs both a port and an IP; without them this branch
                        // connects nothing, and the method returns false.
                        if ((_ServerPortNumber != 0) & (!string.IsNullOrEmpty(_ServerIP.Trim())))
                        {

                            IBMProperties = new Hashtable();
                            IBMProperties.Add("hostname", _ServerIP);
                            IBMProperties.Add("port", _ServerPortNumber);

                            // The IBM.WMQ.MQEnvironment properties are static, so these values
                            // apply to every connection the process makes afterwards, not only to
                            // this instance.
                            IBM.WMQ.MQEnvironment.Hostname = _ServerIP;
                            IBM.WMQ.MQEnvironment.Channel = _SenderQueueChannelName;
                            IBM.WMQ.MQEnvironment.Port = System.Convert.ToInt32(_ServerPortNumber);

                            if (IBMQueueManager == null)
                            {
                                try
                                {
                                    IBMQueueManager = new IBM.WMQ.MQQueueManager(_SenderQueueManagerName, IBMProperties);
                                    _Status = true;
                                }
                                catch (IBM.WMQ.MQException ex)
                                {
                                    throw new System.Exception("Error in open connection put: Comp Code = " + ex.CompCode + " : Reason Code: " + ex.Reason);
                                }// end catch
                            }// end if
                        }
                    }
                    else
                    {
                        // A channel without '/' connects with only the trimmed queue manager name;
                        // host, port and channel are not applied in this branch.
                        if (IBMQueueManager == null)
                        {
                            try
                            {
                                IBMQueueManager = new IBM.WMQ.MQQueueManager(_SenderQueueManagerName.Trim());
                                _Status = true;
                            }
                            catch (IBM.WMQ.MQException ex)
                            {
                                throw new System.Exception("Error in open connection put: Comp Code = " + ex.CompCode + " : Reason Code: " + ex.Reason);
                            }// end catch
                        }
                    }
                }
                else if (Conn == OpenCon.GETMESSAGE)
                {
                    // The get side checks only the length, so names made of spaces pass, and it
                    // does not look for '/' in the channel.
                    if ((_ReceiverQueueManagerName.Length <= 0))
                    {
                        throw new Exception("Please set queue manager name.");
                    }

                    if ((_ReceiverQueueChannelName.Length <= 0))
                    {
                        throw new Exception("Please set channel name.");
                    }

                    // With both a port and an IP the get connects through host and port; otherwise
                    // it connects by queue manager name alone.
                    if ((_ServerPortNumber != 0) & (_ServerIP.Length > 0))
                    {

                        IBMProperties = new Hashtable();
                        IBMProperties.Add("hostname", _ServerIP);
                        IBMProperties.Add("port", _ServerPortNumber);

                        IBM.WMQ.MQEnvironment.Hostname = _ServerIP;
                        IBM.WMQ.MQEnvironment.Channel = _ReceiverQueueChannelName;
                        IBM.WMQ.MQEnvironment.Port = System.Convert.ToInt32(_ServerPortNumber);


                        if (IBMQueueManager == null)
                        {
                            try
                            {
                                IBMQueueManager = new IBM.WMQ.MQQueueManager(_ReceiverQueueManagerName, IBMProperties);

                                _Status = true;

                            }
                            catch (IBM.WMQ.MQException ex)
                            {
                                throw new System.Exception("Error in open connection get: Comp Code = " + ex.CompCode + " : Reason Code: " + ex.Reason);
                            }// end catch
                        }
                    }
                    else
                    {
                        if (IBMQueueManager == null)
                        {
                            try
                            {
                                IBMQueueManager = new IBM.WMQ.MQQueueManager(_ReceiverQueueManagerName);

                                _Status = true;

                            }
                            catch (IBM.WMQ.MQException ex)
                            {
                                throw new System.Exception("Error in open connection get: Comp Code = " + ex.CompCode + " : Reason Code: " + ex.Reason);
                            }
                        }
                    } // end if
                }


            }
            catch (System.Exception ex)
            {
                _Status = false;
                // Every failure, including the MQ errors wrapped above, leaves as a plain
                // System.Exception with only the message text, so MQException handlers in the
                // callers do not catch it.
                throw new System.Exception(ex.Message.ToString());
            }

            return _Status;
        }// end of open connection


        /// <summary>
        /// Close Connection 
        /// </summary>
        /// <returns>True / False</returns>
        private bool CloseConnection()
        {
            try
            {
                //  Open Status Returns MQ Managed Object - Query Open Status Boolean Value
                if (IBMQueueManager.OpenStatus)
                {
                    IBMQueueManager.Close();
                    IBMQueueManager.Disconnect();
                }

                return true;
            }
            //  If MQ Exception Error Occured 
            catch (IBM.WMQ.MQException)
            {
                return false;
            }
            finally
            {
                // Clearing every handle, even when Close fails, lets the next OpenConnection
                // connect afresh, since it connects only when IBMQueueManager is null.
                IBMQueueManager = null;
                IBMRequestQueue = null;
                IBMResponseQueue = null;
                IBMRequestMessage = null;
                IBMResponseMessage = null;
                IBMProperties = null;
                MQEnvironment = null;
            }
        }//end of clear connection

        /// <summary>
        /// Set Message Properties 
        /// </summary>
        private bool SetMessageProperties(ref IBM.WMQ.MQMessage I_IBMRequestMessage)
        {
            try
            {
                // Example: an empty setting gives code page 437, and "1208" gives 1208; a
                // non-numeric value throws FormatException, which the MQException handler below
                // does not catch.
                if (_IBMMessageCharacterSet.Length > 0)
                {
                    I_IBMRequestMessage.CharacterSet = System.Convert.ToInt32(_IBMMessageCharacterSet);
                }
                else
                {
                    I_IBMRequestMessage.CharacterSet = 437;
                }

                // Without a configured format, the body is marked as string data.
                if (_IBMMessageFormat.Length <= 0)
                {
                    I_IBMRequestMessage.Format = IBM.WMQ.MQC.MQFMT_STRING;
                }

                if (_IBMMessageType.Length > 0)
                {
                    switch (_IBMMessageType.ToUpper())
                    {
                        case "DATAGRAM":
                            I_IBMRequestMessage.MessageType = IBM.WMQ.MQC.MQMT_DATAGRAM;
                            break;

                        // Requests and replies name the receiver queue and the sender queue
                        // manager as reply-to, so the other side knows where to answer; MQRO_NONE
                        // asks for no report messages.
                        case "REQUEST":
                            I_IBMRequestMessage.MessageType = IBM.WMQ.MQC.MQMT_REQUEST;
                            I_IBMRequestMessage.Report = IBM.WMQ.MQC.MQRO_NONE;
                            I_IBMRequestMessage.ReplyToQueueName = _ReceiverQueueName;
                            I_IBMRequestMessage.ReplyToQueueManagerName = _SenderQueueManagerName;
                            break;

                        case "REPLY":
                            I_IBMRequestMessage.MessageType = IBM.WMQ.MQC.MQMT_REPLY;
                            I_IBMRequestMessage.Report = IBM.WMQ.MQC.MQRO_NONE;
                            I_IBMRequestMessage.ReplyToQueueName = _ReceiverQueueName;
                            I_IBMRequestMessage.ReplyToQueueManagerName = _SenderQueueManagerName;
                            break;

                        case "REPORT":
                            I_IBMRequestMessage.MessageType = IBM.WMQ.MQC.MQMT_REPORT;
                            break;

                        // An unrecognised type, like the empty case below, gets the same request
                        // settings as REQUEST.
                        default:
                            I_IBMRequestMessage.MessageType = IBM.WMQ.MQC.MQMT_REQUEST;
                            I_IBMRequestMessage.Report = IBM.WMQ.MQC.MQRO_NONE;
                            I_IBMRequestMessage.ReplyToQueueName = _ReceiverQueueName;
                            I_IBMRequestMessage.ReplyToQueueManagerName = _SenderQueueManagerName;
                            break;
                    }
                }
                else
                {
                    I_IBMRequestMessage.MessageType = IBM.WMQ.MQC.MQMT_REQUEST;
                    I_IBMRequestMessage.Report = IBM.WMQ.MQC.MQRO_NONE;
                    I_IBMRequestMessage.ReplyToQueueName = _ReceiverQueueName;
                    I_IBMRequestMessage.ReplyToQueueManagerName = _SenderQueueManagerName;
                }

                return true;
            }
            catch (IBM.WMQ.MQException ex)
            {
                throw new System.Exception("Error in Message properties: Comp Code = " + ex.CompCode + " : Reason Code: " + ex.Reason);
            }// end catch
        }// end of SetMessageProperties

        /// <summary>
        /// Put Message
        /// </summary>
        /// <returns>True / False</returns>
        private bool PutMessage()
        {
            // Sends _SendMessage to the sender queue over a fresh connection and then closes it;
            // the result is true when the close succeeds.
            bool _Status = false;

            try
            {
                _Status = false;

                if ((_SenderQueueName == null) || string.IsNullOrEmpty(_SenderQueueName.Trim()))
                {
                    throw new System.Exception("Please set sender queue name");
                }

                // The queue is opened for output only when this call created the connection.
                if (OpenConnection(OpenCon.PUTMESSAGE))
                {
                    IBMRequestQueue = IBMQueueManager.AccessQueue(_SenderQueueName, (IBM.WMQ.MQC.MQOO_OUTPUT + IBM.WMQ.MQC.MQOO_FAIL_IF_QUIESCING),
                                                                                _SenderQueueManagerName, _SenderQueueName, "");
                }
                IBMRequestMessage = new IBM.WMQ.MQMessage();

                // Put Message Properties
                if (SetMessageProperties(ref IBMRequestMessage))
                {
                    // By default the outgoing correlation ID is whatever MessageID holds, such as
                    // the ID of the previous message handled by this instance.
                    IBMRequestMessage.CorrelationId = MessageID;
                    // In two-way correlation-id mode a random correlation id replaces the one
                    // taken from MessageID.
                    if ((this._CommunicationMode == CommunicationMode.TWOWAY) && (this._MQMethod != MQMethod.MessageID_To_CorrelationID))
                    {
                        if (this._MQMethod == MQMethod.CorrelationID_To_CorrelationID)
                        {
                            var rand = new System.Random();
                            // Random.Next excludes its upper bound, so the four digits range from
                            // 1000 to 9998.
                            IBMRequestMessage.CorrelationId = Encoding.UTF8.GetBytes("PelroRio" + rand.Next(1000, 9999).ToString() + System.DateTime.Now.ToString("yyyyMMddhhmmss"));
                        }
                    }
                    IBMRequestMessage.WriteString(_SendMessage);
                    IBMRequestQueue.Put(IBMRequestMessage);
                }
                // Saves the ID a reply must carry: in MessageID mode the message's MessageId after
                // Put, in CorrelationID mode the correlation ID just sent. GetMessage later
                // matches on these values.
                if (this._MQMethod == MQMethod.MessageID_To_CorrelationID)
                {
                    MessageID = IBMRequestMessage.MessageId;
                    CorrelationID = IBMRequestMessage.MessageId;

                }
                else if (this._MQMethod == MQMethod.CorrelationID_To_CorrelationID)
                {
                    MessageID = IBMRequestMessage.CorrelationId;
                    CorrelationID = IBMRequestMessage.CorrelationId;
                }

                if (CloseConnection())
                {
                    _Status = true;
                }

                return _Status;
            }

            catch (IBM.WMQ.MQException ex)
            {
                _Status = false;
                if (IBMQueueManager != null) CloseConnection();
                // The connection is closed first if one is held; only the completion and reason
                // codes carry over into the new MQException.
                throw new IBM.WMQ.MQException(ex.CompCode, ex.Reason);
            }
            finally
            {
                // Clearing these makes the next put start from a new message and a newly opened
                // queue.
                IBMRequestMessage = null;
                IBMRequestQueue = null;
            }
        }// end PutMessage

        /// <summary>
        /// Get Message
        /// </summary>
        /// <returns>True / False</returns>
        private bool GetMessage()
        {
            // Reads one message from the receiver queue into ReceivedMessage. True needs a
            // non-empty body and a clean close, while a missing message gives false with the
            // reason in ReasonCode rather than an exception.
            bool _Status = false;
            try
            {
                _Status = false;

                if (_ReceiverQueueName.Length <= 0)
                {
                    throw new System.Exception("Please set receiver queue name");
                }


                // Whether the queue is opened depends on a manager being present, not on this
                // return value, so a manager left over from earlier is also used.
                OpenConnection(OpenCon.GETMESSAGE);

                if (IBMQueueManager != null)
                {
                    IBMResponseQueue = IBMQueueManager.AccessQueue(_ReceiverQueueName, IBM.WMQ.MQC.MQOO_INPUT_AS_Q_DEF + IBM.WMQ.MQC.MQOO_FAIL_IF_QUIESCING,
                                                                                        _ReceiverQueueManagerName, _ReceiverQueueName, "");
                }

                IBMResponseMessage = new IBM.WMQ.MQMessage();
                IBMGetMessageOption = new IBM.WMQ.MQGetMessageOptions();

                IBMResponseMessage.Format = IBM.WMQ.MQC.MQFMT_STRING;

                if (this._CommunicationMode == CommunicationMode.TWOWAY)
                {
                    // Two-way gets wait for the message whose correlation ID equals the ID saved
                    // for the chosen mode.
                    if (this._MQMethod == MQMethod.MessageID_To_CorrelationID)
                    {
                        IBMResponseMessage.CorrelationId = MessageID;
                    }
                    else if (this._MQMethod == MQMethod.CorrelationID_To_CorrelationID)
                    {
                        IBMResponseMessage.CorrelationId = CorrelationID;
                    }//end if

                    IBMGetMessageOption.Options = IBM.WMQ.MQC.MQGMO_WAIT;
                    IBMGetMessageOption.MatchOptions = IBM.WMQ.MQC.MQMO_MATCH_CORREL_ID;

                    // Example: a ReceiveTimeout of 10 gives a WaitInterval of 10000 ms; if no
                    // matching message arrives in that time, Get throws and is handled below.
                    IBMGetMessageOption.WaitInterval = System.Convert.ToInt32(1000 * this.ReceiveTimeout);
                }
                else
                {
                    // One-way gets take the next available message and return at once;
                    // WaitInterval has no effect without MQGMO_WAIT.
                    IBMGetMessageOption.Options = IBM.WMQ.MQC.MQGMO_NO_WAIT;
                    IBMGetMessageOption.MatchOptions = IBM.WMQ.MQC.MQMO_NONE;
                    IBMGetMessageOption.WaitInterval = System.Convert.ToInt32(1000 * this.ReceiveTimeout);
                }

                try
                {
                    IBMResponseQueue.Get(IBMResponseMessage, IBMGetMessageOption);
                    // DataLength is the count of unread bytes, so the whole body is read as one
                    // string.
                    _ReceivedMessage = IBMResponseMessage.ReadString(IBMResponseMessage.DataLength);
                    // The IDs of the message just read replace the saved ones, so a later call
                    // correlates against this message.
                    MessageID = IBMResponseMessage.MessageId;
                    CorrelationID = IBMResponseMessage.CorrelationId;

                    if (CloseConnection())
                    {
                        if (_ReceivedMessage.Length > 0)
                            _Status = true;
                        else
                            _Status = false;
                    }

                }
                catch (IBM.WMQ.MQException mqe)
                {
                    // A failed Get does not throw: the reason is stored and the connection closed,
                    // so the caller sees only false.
                    _ReasonCode = mqe.ReasonCode.ToString();
                    _Status = false;
                    if (IBMQueueManager != null) CloseConnection();
                    // Get Message failed
                }
            }
            catch (IBM.WMQ.MQException ex)
            {
                // Only the completion and reason codes are carried into the new exception.
                throw new IBM.WMQ.MQException(ex.CompCode, ex.Reason);
            }
            finally
            {
                IBMResponseQueue = null;
                IBMGetMessageOption = null;
                IBMResponseMessage = null;
            }

            return _Status;
        }//end of GetMessage


        /// <returns>True / False</returns>
        public bool SynchronousMessage()
        {
            try
            {
                // A wrong mode throws a plain Exception, which passes straight through the
                // MQException handler below.
                if (this._CommunicationMode != CommunicationMode.TWOWAY)
                {
                    throw new System.Exception("Please set the MQ communication method to TWO way.");
                }//end if

                if (this._MQMethod.ToString().Length <= 0)
                {
                    throw new System.Exception("Please set the MQ communication method.");
                }

                // The put and the get use two separate connections. False means either the put's
                // close failed or no matching reply came within ReceiveTimeout.
                if (PutMessage())
                {
                    if (GetMessage())
                    {
                        return true;
                    }
                    else
                    {
                        // Reason 2033 - no message available within the wait interval
                        if (_ReasonCode == "2033")
                        {
                            return false;
                        }
                    }
                }
                return false;

            }
            catch (IBM.WMQ.MQException ex)
            {
                throw new IBM.WMQ.MQException(ex.CompCode, ex.Reason);
            }// end catch
        }//end SynchronousMessage

        /// <returns>True / False</returns>
        public bool ASynchronousMessagePush()
        {
            try
            {
                bool _Status = false;

                if (this._CommunicationMode != CommunicationMode.ONEWAY)
                {
                    _Status = false;
                }

                // Returns PutMessage's result; put failures arrive as MQException or, from
                // connection setup, as a plain Exception.
                if (PutMessage())
                {
                    _Status = true;
                }
                else
                {
                    _Status = false;
                }
                return _Status;
            }
            catch (IBM.WMQ.MQException ex)
            {
                throw new IBM.WMQ.MQException(ex.CompCode, ex.Reason);
            }// end catch
        }// end ASynchronousMessagePush

        /// <returns>True / False</returns>
        public bool ASynchronousMessagePull()
        {
            try
            {
                bool _Status = false;

                if (this._CommunicationMode != CommunicationMode.ONEWAY)
                {
                    _Status = false;
                }


                // Returns GetMessage's result; in ONEWAY mode this is a no-wait get of the next
                // message, so an empty queue gives false at once with its reason stored.
                if (GetMessage())
                {
                    _Status = true;
                }
                else
                {
                    _Status = false;
                }


                return _Status;
            }
            catch (IBM.WMQ.MQException ex)
            {
                throw new IBM.WMQ.MQException(ex.CompCode, ex.Reason);
            }// end catch
        }// end ASynchronousMessagePull

        /// <returns>True / False</returns>
        public bool ASynchronousMessageWaitAndPull()
        {
            try
            {
                if (this._CommunicationMode != CommunicationMode.ONEWAY)
                {
                    throw new System.Exception("Please set the MQ communication method to ONE way.");
                }//end if 

                // Checks for ONEWAY mode first, then passes the work to GetASyncMessage.
                if (GetASyncMessage())
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (IBM.WMQ.MQException ex)
            {
                throw new IBM.WMQ.MQException(ex.CompCode, ex.Reason);
            }// end catch
        }// end function 

        /// <summary>
        /// Gets the Message through Asynchromous Process
        /// </summary>
        private bool GetASyncMessage()
        {
            // Checks the queue depth before getting, so despite the unlimited wait it returns
            // false at once on an empty queue; when messages are present it reads one and closes
            // the connection.
            try
            {


                if (_ReceiverQueueName.Length <= 0)
                {
                    throw new System.Exception("Please set receiver queue name");
                }//end if

                if (OpenConnection(OpenCon.GETMESSAGE))
                {
                    IBMResponseQueue = IBMQueueManager.AccessQueue(_ReceiverQueueName, IBM.WMQ.MQC.MQOO_INPUT_AS_Q_DEF + 
                                                                                       IBM.WMQ.MQC.MQOO_FAIL_IF_QUIESCING,
                                                                                        _ReceiverQueueManagerName, _ReceiverQueueName, "");
                }//end if

                IBMResponseMessage = new IBM.WMQ.MQMessage();
                IBMGetMessageOption = new IBM.WMQ.MQGetMessageOptions();

                IBMResponseMessage.Format = IBM.WMQ.MQC.MQFMT_STRING;

                if (this._CommunicationMode == CommunicationMode.TWOWAY)
                {
                    if (this._MQMethod == MQMethod.MessageID_To_CorrelationID)
                    {
                        IBMResponseMessage.CorrelationId = MessageID;
                    }
                    else if (this._MQMethod == MQMethod.CorrelationID_To_CorrelationID)
                    {
                        IBMResponseMessage.CorrelationId = CorrelationID;
                    }//end if

                    IBMGetMessageOption.Options = IBM.WMQ.MQC.MQGMO_WAIT;
                }
                else
                {
                    IBMGetMessageOption.Options = IBM.WMQ.MQC.MQGMO_WAIT;
                    IBMGetMessageOption.MatchOptions = IBM.WMQ.MQC.MQMO_NONE;
                    // -1 is MQWI_UNLIMITED, so Get has no time limit on its wait.
                    IBMGetMessageOption.WaitInterval = -1;
                }


                try
                {
                    // Opens and closes the queue for inquiry once; the next lines open a second
                    // inquiry handle to read the depth and close it.
                    IBMQueueManager.AccessQueue(_ReceiverQueueName, (IBM.WMQ.MQC.MQOO_INQUIRE + IBM.WMQ.MQC.MQOO_INPUT_AS_Q_DEF + IBM.WMQ.MQC.MQOO_FAIL_IF_QUIESCING)).Close(); 

                    IBM.WMQ.MQQueue IBMInquiryQueue = IBMQueueManager.AccessQueue(_ReceiverQueueName, (IBM.WMQ.MQC.MQOO_INQUIRE + IBM.WMQ.MQC.MQOO_INPUT_AS_Q_DEF + IBM.WMQ.MQC.MQOO_FAIL_IF_QUIESCING));
                    // CurrentDepth is the number of messages on the queue at the time of the
                    // inquiry.
                    int _QueueDepth = IBMInquiryQueue.CurrentDepth;
                    IBMInquiryQueue.Close();

                    if (_QueueDepth > 0)
                    {
                        IBMResponseQueue.Get(IBMResponseMessage, IBMGetMessageOption);
                        _ReceivedMessage = IBMResponseMessage.ReadString(IBMResponseMessage.DataLength);
                        MessageID = IBMResponseMessage.MessageId;
                        CorrelationID = IBMResponseMessage.CorrelationId;

                        if (CloseConnection())
                        {
                            if (_ReceivedMessage.Length > 0)
                                return true;
                            else
                                return false;
                        }

                    }
                    else
                    {
                        // An empty queue closes the connection and returns false without calling
                        // Get.
                        CloseConnection();
                        return false;
                    }
                }
                catch (IBM.WMQ.MQException mqe)
                {
                    // The reason is kept in ReasonCode, and false is returned to the caller.
                    _ReasonCode = mqe.ReasonCode.ToString();
                    // Get Message failed
                    return false;
                }
                // Reached only when a message was read but CloseConnection reported an MQ error;
                // the read still counts as a success.
                return true;
            }
            catch (IBM.WMQ.MQException ex)
            {
                throw new IBM.WMQ.MQException(ex.CompCode, ex.Reason);
            }
            finally
            {
                // These handles are cleared on every exit, so the next call builds its own
                // message, options and queue.
                IBMResponseQueue = null;
                IBMGetMessageOption = null;
                IBMResponseMessage = null;
            }
        }//end GetASyncMessage



    }
}
