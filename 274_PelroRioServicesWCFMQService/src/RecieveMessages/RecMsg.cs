/*
 * Listens on one message-broker queue and saves each incoming map message to the database
 * according to its MSGTYPE field. The constructor sets up logging from the INI settings and the
 * database helper, and then start() opens a transactional session and attaches OnMessage as the
 * listener. OnMessage runs for each delivery, stores the current message in a field, sends the
 * DATA (or STATUS and PP_ID) fields to a database update, and commits the session. On an exception
 * it rolls the session back instead. The public isDLQ flag switches the handler to log-only mode,
 * and the connection event handlers only write to the log.
 */
using Apache.NMS;
using Apache.NMS.Util;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.WCFMQService;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.IO;
using System.Runtime.Remoting;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace RecieveMessages
{
    class RecMsg
    {
        private Logger oLogger;
        private DBWCFMQService oDB;
        /// <summary>
        /// Holds the message OnMessage is currently handling; every database call in the switch
        /// reads its fields through this member, not through the handler argument.
        /// </summary>
        private Apache.NMS.IMapMessage message;

        private IConnectionFactory factory;
        private IConnection connectionC;
        private ISession sessionC;
        private string connecturi;
        private string queueName;
        private IMessageConsumer consumer;
        private JavaScriptSerializer jss = new JavaScriptSerializer();
        private IDestination destinationfromLP;

        private AutoResetEvent semaphore = new AutoResetEvent(false);

        /// <summary>
        /// Set to true only after start() has attached the listener and started the connection; it
        /// is not set if start() throws.
        /// </summary>
        public bool started;
        /// <summary>
        /// Read on every delivery: when true, OnMessage only logs and commits, so the message is
        /// taken off the queue without any database update.
        /// </summary>
        public bool isDLQ;

        /// <summary>
        /// Only stores the URI and queue name; no broker connection is opened until start() is
        /// called.
        /// </summary>
        public RecMsg(string name, string uri)
        {
            queueName = name;
            connecturi = uri;
            if (oLogger == null)
            {
                try
                {
                    // The queue name is put into both the logger name and the log file prefix, so
                    // each listener writes to its own log.
                    oLogger = new PelroRio.NDLib.Core.Com.Logger(name, "FXDerivative_" + queueName, "", Path.GetDirectoryName((PELRORIO_INI_READER.Instance()).Read("LOG", "ServiceLogPath", "")), false, (PELRORIO_INI_READER.Instance()).Read("LOG", "LogLevel", ""), (PELRORIO_INI_READER.Instance()).Read("LOG", "WriteLogFileFormat", ""), false);
                    // Size control is turned on only for the exact values YES or Y; the limit is
                    // read in kilobytes and defaults to 1024.
                    if ((PELRORIO_INI_READER.Instance()).Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || (PELRORIO_INI_READER.Instance()).Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // A non-numeric size value makes Convert.ToInt32 throw, which sends
                        // control to the fallback logger below.
                        this.oLogger.SetLogSizeControlParams(true, Convert.ToInt32((PELRORIO_INI_READER.Instance()).Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                }
                catch (Exception Exp)
                {
                    // Fallback logger with a fixed DEBUG level and the shared FXDerivative prefix,
                    // used when any step of the configured setup throws.
                    oLogger = new PelroRio.NDLib.Core.Com.Logger(name, "FXDerivative", "", Path.GetDirectoryName((PELRORIO_INI_READER.Instance()).Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    oLogger.LogErrorMessage(Exp.StackTrace);
                }
            }
            if (oDB == null)
            {
                // The database helper gets the logger, so the logger must exist before this line.
                oDB = new DBWCFMQService(oLogger);
            }
        }

        public void start()
        {
            try
            {
                oLogger.LogInformationMessage(" RecMsg start function started. ");
                // A missing broker URI ends start() with an exception, which the general catch
                // below logs and rethrows.
                if (connecturi == null || connecturi == null)
                {
                    oLogger.LogErrorMessage("No Boker URL for Listener");
                    throw new Exception();
                }

                if (queueName == "" || queueName == null)
                {
                    oLogger.LogErrorMessage("No Queue provided for Listener");
                    throw new Exception();
                }
                oLogger.LogInformationMessage("Connection: " + connecturi);
                oLogger.LogInformationMessage("queueName: " + queueName);
                oLogger.LogInformationMessage("destinationfromLP: " + destinationfromLP);

                // The connection factory is built from the URI string, so a URI that cannot be
                // parsed fails here, before any connection is made.
                factory = new NMSConnectionFactory(new Uri(connecturi));
                connectionC = factory.CreateConnection();
                oLogger.LogDebugMessage("Create Session ");
                // The interruption and resume handlers are attached before the session exists, so
                // connection events are logged from the start.
                connectionC.ConnectionInterruptedListener += ConnectionInterrupted;
                connectionC.ConnectionResumedListener += ConnectionResumed;
                // In transactional mode a received message is acknowledged only when the session
                // commits, which is why OnMessage ends with Commit or Rollback.
                sessionC = connectionC.CreateSession(AcknowledgementMode.Transactional);
                oLogger.LogDebugMessage("end Session");
                //create consumer
                destinationfromLP = SessionUtil.GetDestination(sessionC, queueName);
                oLogger.LogDebugMessage("Using destination fromLP: " + destinationfromLP);
                // The listener is attached before the connection is started, so delivery cannot
                // begin before OnMessage is in place.
                consumer = sessionC.CreateConsumer(destinationfromLP);
                // Hookup to our responder
                consumer.Listener += OnMessage;
                // start the consumer
                ((IStartable)connectionC).Start();

                started = true;

                oLogger.LogDebugMessage(" Listener added on  QueueToRead: " + queueName + " BrokerURL: " + connecturi);
                oLogger.LogInformationMessage(" RecMsg: start function end. ");
            }
            catch (NMSException ex)
            {
                // Broker errors and other errors are logged the same way and passed on to the
                // caller, leaving started false.
                oLogger.LogErrorMessage("Error in function start() of recMsg for starting Consumer " + ex.Message);
                oLogger.LogErrorMessage(ex.StackTrace);
                throw ex;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function start() of recMsg for starting Consumer " + ex.Message);
                oLogger.LogErrorMessage(ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Called by the broker client for each message on this consumer; every message is treated
        /// as a map message.
        /// </summary>
        private void OnMessage(IMessage receivedMsg)
        {

            message = (IMapMessage)receivedMsg;
            try
            {
                oLogger.LogInformationMessage(" RecMsg: OnMessage function started. ");

                // The cast gives null only when the delivered message is null; that case is only
                // logged, and no commit happens.
                if (message == null)
                {
                    oLogger.LogDebugMessage("No message received!");
                }
                else
                {
                    string incommingMsg = "Recieved :" + message.Body.GetString("MSGTYPE") + "  " + message.Body.GetString("DATA") + System.Environment.NewLine;
                    oLogger.LogDebugMessage(incommingMsg);

                    // In DLQ mode the type switch is skipped, but control still reaches the commit
                    // below.
                    if (!isDLQ){
                        // process the message
                        var MSGTYPE = this.message.Body.GetString("MSGTYPE");

                        // Most types send DATA and MSGTYPE to DB_Update_Response_Details. Its
                        // result is ignored everywhere except EXECUTION_REPORT, which retries on
                        // failure. An unknown type is only logged, and the message is still
                        // committed.
                        switch (MSGTYPE)
                        {

                            case "QUOTE":
                                oDB.DB_Update_Response_Details(this.message.Body.GetString("DATA"), this.message.Body.GetString("MSGTYPE"));
                                // Persist the message
                                break;
                            // executionreport 
                            case "EXECUTION_REPORT":
                                // Persist the message
                                // oRetryForTCPandDBFailureCount indicates number of times this message will be tried - DB failures + FIX message failure
                                int oRetryForTCPandDBFailureCount = 3;
                                // oRetryForTCPandDBFailureSleepInterval indicates retry htne message after sleeping for this time
                                int oRetryForTCPandDBFailureSleepInterval = 1;
                                // Int32.TryParse sets its out value to 0 when parsing fails, so
                                // the default of 3 is put back. A missing config value (null)
                                // skips the parse and keeps 3.
                                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("RetryForTCPandDBFailure", 0) != null && !Int32.TryParse(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("RetryForTCPandDBFailure", 0).Trim(), out oRetryForTCPandDBFailureCount))
                                {
                                    oRetryForTCPandDBFailureCount = 3;
                                }
                                // Same rule for the pause between retries: a value that is not an
                                // integer falls back to 1 second, and a missing value keeps 1.
                                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("RetryLogic_SleepIntervalinSeconds", 0) != null && !Int32.TryParse(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("RetryLogic_SleepIntervalinSeconds", 0).Trim(), out oRetryForTCPandDBFailureSleepInterval))
                                {
                                    oRetryForTCPandDBFailureSleepInterval = 1;
                                }
                                // first try
                                if (!oDB.DB_Update_Response_Details(this.message.Body.GetString("DATA"), this.message.Body.GetString("MSGTYPE")))
                                {
                                    oLogger.LogDebugMessage(" RecMsg: oRetryForTCPandDBFailureCount - " + oRetryForTCPandDBFailureCount.ToString() + " to save execution report- " + this.message.Body.GetString("DATA"));

                                    // A negative retry count skips the retry loop, so only the
                                    // first attempt is made.
                                    if(oRetryForTCPandDBFailureCount>=0)
                                    {                                    
                                        
                                        // The loop runs from 0 to the count inclusive. With a
                                        // count of 3 that is up to 4 retries after the first try,
                                        // so up to 5 database calls in all.
                                        for (int i = 0; i <= oRetryForTCPandDBFailureCount; i++)
                                        {
                                            oLogger.LogDebugMessage("Retry number : " + (i + 1).ToString());

                                            if (!oDB.DB_Update_Response_Details(this.message.Body.GetString("DATA"), this.message.Body.GetString("MSGTYPE")))
                                            {
                                                // The pause happens after every failed retry,
                                                // including the last one. With an interval of 1 that
                                                // is 1000 ms per failure, so the 4 failed retries
                                                // above add about 4 seconds. After the loop, control
                                                // reaches the commit whether or not a save
                                                // succeeded.
                                                Thread.Sleep(Convert.ToInt32(oRetryForTCPandDBFailureSleepInterval * 1000));                                    
                                                continue;
                                            }
                                            else
                                            {
                                                break;                                    
                                            }
                                        }
                                    }
                                }
                                break;                            
                            case "QUOTECANCEL":
                                // Persist the message
                                oDB.DB_Update_Response_Details(this.message.Body.GetString("DATA"), this.message.Body.GetString("MSGTYPE"));
                                break;

                            case "QUOTEREQUESTREJECT":
                                // Persist the message
                                oDB.DB_Update_Response_Details(this.message.Body.GetString("DATA"), this.message.Body.GetString("MSGTYPE"));
                                break;
                            case "BUSINESSMESSAGEREJECT":
                                // Persist the message
                                oDB.DB_Update_Response_Details(this.message.Body.GetString("DATA"), this.message.Body.GetString("MSGTYPE"));
                                break;
                            case "REJECT":
                                oDB.DB_Update_Response_Details(this.message.Body.GetString("DATA"), this.message.Body.GetString("MSGTYPE"));
                                // Persist the message
                                break;
                            case "DONT_KNOW_TRADE":
                                oDB.DB_Update_Response_Details(this.message.Body.GetString("DATA"), this.message.Body.GetString("MSGTYPE"));
                                // Persist the message
                                break;

                            case "TRADE_CAPTURE_REPORT":
                                // Persist the message
                                oDB.DB_Update_Response_Details(this.message.Body.GetString("DATA"), this.message.Body.GetString("MSGTYPE"));
                                break;
                            // message mass quote acknowledgement
                            case "MASS_QUOTE_ACKNOWLEDGEMENT":
                                oDB.DB_Update_Response_Details(this.message.Body.GetString("DATA"), this.message.Body.GetString("MSGTYPE"));
                                // Persist the message
                                break;

                            case "SESSION":
                                // Session messages carry STATUS and PP_ID instead of DATA, and
                                // they update the link status rather than the response details.
                                oDB.DB_Update_Link_Status(this.message.Body.GetString("STATUS"), this.message.Body.GetString("PP_ID"));
                                break;
                            // handler for suitaibility response
                            case "SUITAIBILITY_RESPONSE":
                                oDB.DB_Update_Suitaibility_Response(this.message.Body.GetString("DATA"), this.message.Body.GetString("MSGTYPE"));
                                break;
                            case "ORDER_REQUEST":
                                // Order requests are stored through the same suitability update as
                                // suitability responses.
                                oDB.DB_Update_Suitaibility_Response(this.message.Body.GetString("DATA"), this.message.Body.GetString("MSGTYPE"));
                                break;

                            default:
                                oLogger.LogDebugMessage("Not Supported message type " + MSGTYPE);
                                break;
                        }
                    }
                    else{
                        // case where isDLQ is true
                        oLogger.LogDebugMessage("DLQ Message found. Please verify the message");                        

                    }
                    // Commits the receive transaction so the broker treats the message as
                    // consumed. This line is reached for every non-null message that raised no
                    // exception, whatever its type.
                    sessionC.Commit();
                }

                oLogger.LogInformationMessage(" RecMsg: OnMessage function end. ");
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function OnMessage() " + Ex.Message);
                oLogger.LogErrorMessage(Ex.StackTrace);

                // An exception here skips the commit, so the open transaction is rolled back and
                // the message is redelivered.
                sessionC.Rollback();
                // Rethrows from the listener after the rollback, after logging.
                throw Ex;
            }
        }

        /// <summary>
        /// These setters change only the stored values; a connection that is already started keeps
        /// the URI and queue it opened with until start() is called again.
        /// </summary>
        public void setConnectUri(string uri)
        {
            connecturi = uri;
        }
        public void setQueueName(string name)
        {
            queueName = name;
        }
        public string getConnectUri()
        {
            return connecturi;
        }
        public string getQueueName()
        {
            return queueName;
        }

        /// <summary>
        /// Called by the broker client when the connection drops; it only writes log lines and
        /// makes no database call.
        /// </summary>
        private void ConnectionInterrupted()
        {
            try
            {
                oLogger.LogInformationMessage(" ConnectionInterrupted function started. ");
                oLogger.LogInformationMessage(" Call DB Update Link Status for " + queueName);
                oLogger.LogInformationMessage(" ConnectionInterrupted function end. ");
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function OnMessage() " + Ex.Message);
                oLogger.LogErrorMessage(Ex.StackTrace);

                throw Ex;
            }
        }

        /// <summary>
        /// Called when the connection is restored; like the interruption handler, it only writes to
        /// the log.
        /// </summary>
        private void ConnectionResumed()
        {
            try
            {
                oLogger.LogInformationMessage(" ConnectionResumed function started. ");
                oLogger.LogInformationMessage(" Call DB Update Link Status for " + queueName);
                oLogger.LogInformationMessage(" ConnectionResumed function end. ");
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function OnMessage() " + Ex.Message);
                oLogger.LogErrorMessage(Ex.StackTrace);

                throw Ex;
            }
        }
    }
}
