/*
 * Publishes one text message to a topic through a JMS-style messaging library. The connection
 * factory, connection, transacted session, topic destination and producer are cached in instance
 * fields. JMSPublishToTopic creates whichever of these are missing, sets the message's string
 * properties, sends the message and commits, then hands back the broker's message ID. Any failure,
 * whether in publishing or reported through the connection's exception listener, goes to
 * OnException, which closes and clears every cached object so the next publish rebuilds them. The
 * constructor only stores and logs settings; no connection is made until the first publish.
 */
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.MQService.DataContracts;
using System;
using dradaNor.Msg;
using System.Collections.Generic;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.NDLib.MQService
{
    class WebMethodProducer
    {
        Logger oLogger = null;

        /// <summary>
        /// These objects stay null until the first publish and become null again after OnException.
        /// JMSPublishToTopic uses the null checks to decide what to rebuild.
        /// </summary>
        IConnectionFactory connectionFactory = null;
        IConnection connection = null;
        IDestination destination = null;
        IMessageProducer producer = null;
        ISession session = null;

        string _JMS_URL = string.Empty;
        string _JMS_TOPIC = string.Empty;
        string _JMS_CONN_FACTORY = string.Empty;
        string _JMS_CLIENT_GROUP = string.Empty;
        string _JMS_BROKER_LIST = string.Empty;
        /// <summary>
        /// These are copied from the publish arguments only when the connection chain is rebuilt,
        /// because CreateJMSConnectionFactory reads them from here.
        /// </summary>
        string _SSLKeystore = string.Empty;
        bool _SSLEncryption = false;
        string _JMS_LDAPCREDENTIALREQ = string.Empty;
        string _JMS_LDAPUSERNAME = string.Empty;
        string _JMS_LDAPPASSWORD = string.Empty;
        string _EntityName = string.Empty;

        string _LogDetails = string.Empty;


        #region constructors
        public WebMethodProducer()
        {

        }
        /// <summary>
        /// Only stores and logs the settings. The password is logged as asterisks when set and as
        /// blank when empty.
        /// </summary>
        public WebMethodProducer(Logger logger, string JMS_URL, string JMS_TOPIC, string JMS_CONN_FACTORY, string JMS_CLIENT_GROUP, string JMS_BROKER_LIST,
                                    string JMS_LDAPCREDENTIALREQ, string JMS_LDAPUSERNAME, string JMS_LDAPPASSWORD, string Entity_Name)
        {
            _JMS_URL = JMS_URL;
            _JMS_TOPIC = JMS_TOPIC;
            _JMS_CONN_FACTORY = JMS_CONN_FACTORY;
            _JMS_CLIENT_GROUP = JMS_CLIENT_GROUP;
            _JMS_BROKER_LIST = JMS_BROKER_LIST;
            _EntityName = Entity_Name;
            _JMS_LDAPCREDENTIALREQ = JMS_LDAPCREDENTIALREQ;
            _JMS_LDAPUSERNAME = JMS_LDAPUSERNAME;
            _JMS_LDAPPASSWORD = JMS_LDAPPASSWORD;
            oLogger = logger;


            oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Init Methods");
            oLogger.WriteLog(Core_Log.LogType.Debug_Log, "URL  : " + _JMS_URL);
            oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Topic  : " + _JMS_TOPIC);
            oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Connection Factory  : " + _JMS_CONN_FACTORY);
            oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Client Group  : " + _JMS_CLIENT_GROUP);
            oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Broker List  : " + _JMS_BROKER_LIST);
            oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Entity Name  : " + _EntityName);
            oLogger.WriteLog(Core_Log.LogType.Debug_Log, "LADAP CREDENTITALREQ  : " + _JMS_LDAPCREDENTIALREQ);
            oLogger.WriteLog(Core_Log.LogType.Debug_Log, "User  : " + _JMS_LDAPUSERNAME);
            oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Password  : " + (string.IsNullOrEmpty(_JMS_LDAPPASSWORD) ? "" : "******"));
        }
        #endregion

        /// <summary>
        /// Returns true only after the send and the commit both succeed, with MessageID set to the
        /// sent message's ID. On any error it logs, tears down the cached objects and returns
        /// false, leaving MessageID unchanged. It does not throw.
        /// </summary>
        public bool JMSPublishToTopic(string trackingID, string sender, string typeName, 
            string domainName, string countryCode, string contractId, string Message, string LogDetails, Dictionary<string, string> JMS_MSGSELECT, ref string MessageID, 
            bool SSLEncryption = false, string SSLKeystore = null, string CorrelationID = null, int Priority = 0)
        {
            IMessage oMessage = null;

            try
            {
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Inside JMSPublishToTopic");
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Tracking ID  : " + trackingID);
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Sender  : " + sender);
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "TypeName  : " + typeName);
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "CountryCode  : " + countryCode);
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "ContractID  : " + contractId);
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Message  : " + Message);
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Log Details  : " + LogDetails);
                if (SSLEncryption)
                {
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "SSL Encryption  : True ");
                }
                else
                {
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "SSL Encryption  : False ");
                }
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "SSL keystore  : " + SSLKeystore);

                // Missing settings raise an exception that the catch below turns into a false
                // result.
                if (_JMS_URL == "" || _JMS_TOPIC == "" || _JMS_CLIENT_GROUP == "")
                {
                    throw new Exception("Check the JMS Configuration Details in the App.config");
                }

                _LogDetails = LogDetails;

                // If any link in the chain is missing, the factory, connection and session are all
                // rebuilt, and the SSL arguments of this call are captured for the new factory.
                if (connectionFactory == null || connection == null || session == null || producer == null)
                {
                    _SSLEncryption = SSLEncryption;
                    _SSLKeystore = SSLKeystore;

                    connectionFactory = CreateJMSConnectionFactory();
                    connection = CreateConnection(connectionFactory);
                    session = CreateSession(connection);
                }
                // The producer is rebuilt on its own, against the current session, whenever it is
                // null.
                if (producer == null)
                {
                    destination = CreateDestination(session);
                    producer = createProducer(session, destination);
                }

                // Start is called on every publish, whether the connection is new or reused.
                connection.Start();

                oMessage = session.CreateTextMessage(Message);

                oMessage.SetStringProperty("trackingId", trackingID);
                oMessage.SetStringProperty("sender", sender);
                oMessage.SetStringProperty("typeName", typeName);
                oMessage.SetStringProperty("domainName", domainName);
                oMessage.SetStringProperty("countryCode", countryCode);
                oMessage.SetStringProperty("contractId", contractId);

                // A correlation ID is set only when it is non-null and non-empty; otherwise the
                // message keeps the library default.
                if(CorrelationID != null)
                {
                    if (CorrelationID.Length > 0)
                    {
                        oMessage.MsgCorrelationID = CorrelationID;
                    }
                }
                // Priority belongs to the producer, so a non-zero value stays in force for later
                // sends from this instance, including sends that pass 0.
                if (Priority != 0)
                {
                    // The producer writes its own priority onto each message it sends.
                    producer.Priority = Priority;
                }
                producer.Send(oMessage);
                // The session is transacted, so the sent message is delivered only on this commit.
                // Without it the send would not take effect.
                session.Commit();
                // The ID is read after Send because the message receives its ID when it is sent.
                MessageID = oMessage.MsgMessageID;
                

                return true;
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "JMSProducer : " + ex.ToString());
                // Clears every cached object so that the next call starts again from a new
                // factory.
                OnException(ex);
                return false;
            }
            finally
            {
                oMessage = null;
            }
        }

        /// <summary>
        /// Builds the factory for _JMS_URL and sets the broker list and client group. SSL is added
        /// only when it was requested.
        /// </summary>
        private IConnectionFactory CreateJMSConnectionFactory()
        {
            IConnectionFactory jmsConnectionFactory = null;
            string serviceURL = string.Empty;
            try
            {
                jmsConnectionFactory = MsgFactory.GetConnectionFactory(_JMS_URL);
                jmsConnectionFactory.BrokerList = _JMS_BROKER_LIST;
                jmsConnectionFactory.ClientGroup = _JMS_CLIENT_GROUP;
                // This is a static library setting, so it applies to the whole process and not
                // just this factory.
                MsgConfig.ClientIDSharing = false;

                if (_SSLEncryption)
                {
                    jmsConnectionFactory.SSLEncryption = true;
                    jmsConnectionFactory.SSLKeystore = _SSLKeystore;
                }
                return jmsConnectionFactory;
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "JMSProducer:CreateJMSConnectionFactory : " + ex.ToString());
                throw ex;
            }
            finally
            {
                // Clearing the local variable here does not change the reference that was already
                // returned.
                jmsConnectionFactory = null;
            }
        }

        /// <summary>
        /// The session is transacted, so delivery depends on Commit or Rollback rather than on
        /// acknowledgement.
        /// </summary>
        protected ISession CreateSession(IConnection connection)
        {
            try
            {
                ISession session = connection.CreateSession(true, AcknowledgeMode.Transacted);
                return session;
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "JMSProducer:CreateSession : " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Credentials are used only when the flag is exactly "Y" and both user name and password
        /// are non-empty. For example, flag "Y" with user "u" and password "p" uses basic
        /// authentication. Flag "y", or flag "Y" with an empty password, connects without
        /// credentials.
        /// </summary>
        protected IConnection CreateConnection(IConnectionFactory cf)
        {
            string authenticationRequired = string.Empty;
            BasicAuthInfo authenticationInfo = null;
            string userName = string.Empty;
            string password = string.Empty;
            IConnection connection = null;
            Exception ex = new Exception();

            try
            {
                // A user name and password that are both blank force the flag to "N", whatever the
                // caller sent.
                if (Convert.ToString(_JMS_LDAPUSERNAME ?? "").Trim() == "" && Convert.ToString(_JMS_LDAPPASSWORD ?? "").Trim() == "")
                {
                    authenticationRequired = "N";
                    _JMS_LDAPCREDENTIALREQ = "N";
                }

                if (string.IsNullOrEmpty(Convert.ToString(_JMS_LDAPCREDENTIALREQ)))
                {
                    authenticationRequired = "N";
                }
                else
                {
                    authenticationRequired = Convert.ToString(_JMS_LDAPCREDENTIALREQ);
                    userName = Convert.ToString(_JMS_LDAPUSERNAME);
                    password = Convert.ToString(_JMS_LDAPPASSWORD);
                }
                if (authenticationRequired == "Y" && userName.Length > 0 && password.Length > 0)
                {
                    authenticationInfo = new BasicAuthInfo(userName, password);
                    connection = cf.CreateConnection(authenticationInfo);
                }
                else
                {
                    connection = cf.CreateConnection();
                }
                // Asynchronous connection errors are routed to OnException, which tears down the
                // whole chain just as a failed publish does.
                connection.ExceptionListener = new ExceptionListener(OnException);
                return connection;
            }
            catch (Exception ex1)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "JMSProducer:CreateConnection : " + ex1.ToString());
                throw ex1;
            }
            finally
            {
                authenticationInfo = null;
                connection = null;
            }
        }

        protected IDestination CreateDestination(ISession session)
        {
            try
            {
                IDestination destination = session.CreateTopic(_JMS_TOPIC);
                return destination;
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "JMSProducer:CreateDestination : " + ex.ToString());
                throw ex;
            }
        }

        protected IMessageProducer createProducer(ISession session, IDestination destination)
        {
            try
            {
                IMessageProducer mProducer = session.CreateProducer(destination);
                return mProducer;
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "JMSProducer:createProducer : " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Releases run children first: producer, destination, session, connection, then factory.
        /// Each release catches its own errors and clears its field in a finally block, so one
        /// failure does not stop the rest of the teardown.
        /// </summary>
        protected void OnException(Exception ex1)
        {
            try
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "OnException Error Details : " + ex1.ToString());
                ReleaseProducer();
                ReleaseDestination();
                ReleaseSession();
                ReleaseConnection();
                ReleaseConnectionFactory();
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "JMSProducer:OnException : " + ex.ToString());
            }
        }

        private bool ReleaseConnectionFactory()
        {
            try
            {
                if (connectionFactory != null)
                {
                    connectionFactory = null;
                }
                return false;
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "JMSProducer:ReleaseConnectionFactory : " + ex.ToString());
                return false;
            }
            finally
            {
                connectionFactory = null;
            }
        }

        /// <summary>
        /// Close comes before Dispose. The field is cleared even when Close throws, so a broken
        /// connection is never reused.
        /// </summary>
        private bool ReleaseConnection()
        {
            try
            {
                if (connection != null)
                {
                    connection.Close();
                    ((IDisposable)connection).Dispose();
                }
                return false;
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "JMSProducer:ReleaseConnection : " + ex.ToString());
                return false;
            }
            finally
            {
                connection = null;
            }
        }

        private bool ReleaseSession()
        {
            try
            {
                if (session != null)
                {
                    session.Close();
                    ((IDisposable)session).Dispose();
                }
                return false;
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "JMSProducer:ReleaseSession : " + ex.ToString());
                return false;
            }
            finally
            {
                session = null;
            }
        }

        private bool ReleaseDestination()
        {
            try
            {
                if (destination != null)
                {
                    destination = null;
                }
                return false;
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "JMSProducer:ReleaseDestination : " + ex.ToString());
                return false;
            }
            finally
            {
                destination = null;
            }
        }

        private bool ReleaseProducer()
        {
            try
            {
                if (producer != null)
                {
                    producer.Close();
                    ((IDisposable)producer).Dispose();
                }
                return false;
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "JMSProducer:ReleaseProducer : " + ex.ToString());
                return false;
            }
            finally
            {
                producer = null;
            }
        }

        /// <summary>
        /// Commits only when both a connection and a session exist. Failures are logged and
        /// rethrown to the caller.
        /// </summary>
        private void CommitTransaction()
        {
            try
            {
                if (connection != null)
                {
                    if (session != null)
                    {
                        session.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "JMSProducer:CommitTransaction : " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Rolls back the pending sends only when both a connection and a session exist, and
        /// rethrows after logging any failure.
        /// </summary>
        private void RollBackTransaction()
        {
            try
            {
                if (connection != null)
                {
                    if (session != null)
                    {
                        session.Rollback();
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "JMSProducer:RollBackTransaction : " + ex.ToString());
                throw ex;
            }
        }
    }
}
