/*
 * Sends outbound messages to IBM MQ and processes the replies, using queue, SSL and timeout
 * settings from INTMAP_Settings plus string options given to the constructor. ExportToMQ builds an
 * IIBMQProperties object from the export queue settings. It either pushes the payload
 * asynchronously or, when the communication way is REQUEST_SYNC, sends a correlated request and
 * waits for the reply. A non-blank reply is written to the output directory, forwarded to the
 * notification queue when notification settings exist, deserialized by ValidateResponse and stored
 * by Import_Response; a missing reply is stored as an error record instead. The export and
 * validation methods log failures and return false or an empty result rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Data.SqlClient;
using System.Collections;
using System.Xml;
using System.Threading;

using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Interface.DatabaseClass;
using PelroRio.Services.Interface.DataContracts;
using System.Xml.Serialization;
using System.Data.OleDb;
using System.IO.Compression;
using System.Web;
using PelroRio.Services.Interface.ExternalMethod;


using PelroRio.NDLib.MQService.DataContracts;
using PelroRio.NDLib.MQService;


namespace PelroRio.Services.Interface.Service
{
    /// <summary>
    /// Every export method reads these fields, so the settings in force are the ones given at
    /// construction.
    /// </summary>
    internal class IBMMQ
    {
        // INIT [Customization] [START] 
        public const string MQ_Communication_Way_REQUESTSYNC = "REQUEST_SYNC";
        // INIT [Customization] [END] 


        #region variable initialization
        Logger oLogger;
        /// <summary>
        /// Passed to FileOperation.Get_Import_FileName, together with oBusinessDate, when naming
        /// the reply file in ExportToMQ.
        /// </summary>
        string oConfig_Enable_Time_Zone = string.Empty;
        string oBusinessDate = string.Empty;
        /// <summary>
        /// Source of every queue name, server, port, SSL option, encryption flag and output path
        /// used by the export methods.
        /// </summary>
        INTMAP_Settings oIntmapSettings;
        /// <summary>
        /// Handed to the MQ service as ReceiveTimeout for both the synchronous request and the
        /// notification push; stays 120 unless the constructor parses another value.
        /// </summary>
        int ResponseTimeOut = 120;
        DataTable dtTag_Info;
        /// <summary>
        /// Compared against "Y" after trimming; any other value leaves MessageExpiry at 0 in
        /// ExportToMQ.
        /// </summary>
        string oUse_Message_Expiry = "N";
        /// <summary>
        /// Kept as a string and converted with Convert.ToInt32 only when expiry is enabled, so a
        /// non-numeric value fails at send time, not at construction.
        /// </summary>
        string oUse_Message_Expiry_In_Seconds = "0";
        /// <summary>
        /// Only the exact value "Y" turns on UseMQConnectionPool in ExportToMQ.
        /// </summary>
        string oUse_MQ_Static_Connection_Pool = "N";
        private Config_Data oConfig_Data;

        #endregion

        #region constructor
        /// <summary>
        /// Copies the settings into fields and normalises the optional strings. The timeout string
        /// is parsed here, so a value that is not an integer makes construction throw
        /// FormatException, a null value parses to 0, and exactly "" keeps the default of 120.
        /// </summary>
        public IBMMQ(Logger logger, string config_Enable_Time_Zone, string businessDate
            , INTMAP_Settings intmapSettings
            , string CONFIG_Import_Receive_Time_Out_In_Seconds
            , string Message_Expiry, string Message_Expiry_In_Seconds
            , DataTable dtTagList
            , string Use_MQ_Static_Connection_Pool
            , int ContractLoadingTimeOutinSeconds,
            Config_Data I_Config_Data
            )
        {            
            oUse_Message_Expiry = Message_Expiry;
            // A null, empty or whitespace expiry count is stored as "0", so the later
            // Convert.ToInt32 never receives a blank string.
            if (string.IsNullOrWhiteSpace(Message_Expiry_In_Seconds))
            {
                oUse_Message_Expiry_In_Seconds = "0";
            }
            else
            {
                oUse_Message_Expiry_In_Seconds = Message_Expiry_In_Seconds;
            }
            oBusinessDate = businessDate;
            oConfig_Enable_Time_Zone = config_Enable_Time_Zone;
            oIntmapSettings = intmapSettings;
            oLogger = logger;
            // Only an exactly empty string selects the default; a whitespace-only value reaches
            // Convert.ToInt32 and throws.
            if (CONFIG_Import_Receive_Time_Out_In_Seconds == "")
            {
                ResponseTimeOut = 120;
            }
            else
            {
                ResponseTimeOut = Convert.ToInt32(CONFIG_Import_Receive_Time_Out_In_Seconds);
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Response Timeout : " + ResponseTimeOut.ToString());
            }
            
            dtTag_Info = new DataTable();
            dtTag_Info = dtTagList;
            if (string.IsNullOrWhiteSpace(oUse_MQ_Static_Connection_Pool))
            {
                oUse_MQ_Static_Connection_Pool = "N";
            }
            else
            {
                oUse_MQ_Static_Connection_Pool = Use_MQ_Static_Connection_Pool;
            }
            oConfig_Data = I_Config_Data;
        }

        #endregion

        #region Notification Export


        /// <summary>
        /// Pushes a message asynchronously to the notification queue and returns true only when
        /// ASynchronousMessagePush reports success. Unlike ExportToMQ it sets no SSL, CCSID,
        /// high-availability or pool options, and MessageExpiry is fixed at 0.
        /// </summary>
        internal bool ExportAckNackNotificationToMQ(string targetFileContent)
        {
            bool isSuccess = false;
            PelroRio.NDLib.MQService.DataContracts.IIBMQProperties oIBMQProperties;
            PelroRio.NDLib.MQService.IIBMMQService IIBMMQServiceObj = new PelroRio.NDLib.MQService.IBMMQService(oLogger);
            FileOperation oFileOperation;
            PelroRio.Services.Interface.DatabaseClass.DB_Common_Function oDBHelper;


            try
            {
                oDBHelper = new PelroRio.Services.Interface.DatabaseClass.DB_Common_Function(oLogger);
                oFileOperation = new FileOperation(oLogger, oIntmapSettings.Product_Code, oIntmapSettings.Template_Code, oIntmapSettings.Event_Code, oIntmapSettings.Entity_Code, oLogger.UserName, "");
                oIBMQProperties = new PelroRio.NDLib.MQService.DataContracts.IIBMQProperties();

                // The sender side comes from the Notification_* settings, the same fields
                // ValidateNotificationMQDtl requires; the receiver side reuses the Import_* queue.
                oIBMQProperties.SenderQueueManagerName = oIntmapSettings.PelroRio_MQSeries_Settings.Notification_Queue_Manager;
                oIBMQProperties.SenderQueueChannelName = oIntmapSettings.PelroRio_MQSeries_Settings.Notification_Queue_Channel_Name;
                oIBMQProperties.SenderQueueName = oIntmapSettings.PelroRio_MQSeries_Settings.Notification_Queue_Name;

                oIBMQProperties.ReceiverQueueName = oIntmapSettings.PelroRio_MQSeries_Settings.Import_Queue_Name;
                oIBMQProperties.ReceiverQueueManagerName = oIntmapSettings.PelroRio_MQSeries_Settings.Import_Queue_Manager;
                oIBMQProperties.ReceiverQueueChannelName = oIntmapSettings.PelroRio_MQSeries_Settings.Import_Queue_Channel_Name;

                // The connection target is the notification server and port, not the export
                // ServerName used by ExportToMQ.
                oIBMQProperties.ServerIP = oIntmapSettings.PelroRio_MQSeries_Settings.Notification_ServerIP;
                oIBMQProperties.ServerPortNumber = oIntmapSettings.PelroRio_MQSeries_Settings.Notification_PortNo;
                oIBMQProperties.MessageExpiry = 0;
                oIBMQProperties.ReceiveTimeout = ResponseTimeOut;
                // Encryption happens before the push, so the queue receives the output of
                // ExternalEncryptData rather than the plain text.
                if (oIntmapSettings.FTDP_ExtEncryptionToDataYN)
                {
                    //ExternalEncryption, call method to encrypt data.
                    targetFileContent = new DecryptKey().ExternalEncryptData(this.oLogger, targetFileContent, this.oIntmapSettings.FTDP_ExtEncryptionKey);
                }
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Request ASync Begin");
                if (IIBMMQServiceObj.ASynchronousMessagePush(oIBMQProperties, targetFileContent))
                {
                    this.oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Ack/Message notification put sucessfully on MQ.");
                    return true;
                }
                else
                {
                    this.oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Failed to put ack/nack notification message on MQ.");
                }
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Request ASync End");
                
                // Reached only when the push returned false, and isSuccess is never set in this
                // method, so this returns false.
                return isSuccess;
            }
            catch (Exception ex)
            {

                // Any exception raised while building or sending is logged with the notification
                // queue manager and queue names and turns into a false return.
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while connecting to Queue Manager Name : " + oIntmapSettings.PelroRio_MQSeries_Settings.Notification_Queue_Manager
                    + " & Queue name : " + oIntmapSettings.PelroRio_MQSeries_Settings.Notification_Queue_Name);
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while connecting  " + ex.ToString());
                
                return isSuccess;
            }

            
        }

        /// <summary>
        /// Returns true as soon as any one of the queue name, queue manager, server IP or port is
        /// non-blank. For example, a setup with only Notification_ServerIP set gives true.
        /// ExportToMQ uses this check to decide whether to forward a reply. A null settings object
        /// throws inside the try and yields false.
        /// </summary>
        internal bool ValidateNotification(INTMAP_Settings oIntmap)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(oIntmap.PelroRio_MQSeries_Settings.Notification_Queue_Name)
                    || !string.IsNullOrWhiteSpace(oIntmap.PelroRio_MQSeries_Settings.Notification_Queue_Manager)
                    || !string.IsNullOrWhiteSpace(oIntmap.PelroRio_MQSeries_Settings.Notification_ServerIP)
                    || !string.IsNullOrWhiteSpace(oIntmap.PelroRio_MQSeries_Settings.Notification_PortNo))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error While Validate the Notification Details " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// A stricter check, used by ExportNotificationToTap. It returns true only when the
        /// settings and their MQ section exist and all five of server IP, port, queue manager,
        /// queue name and channel name are non-empty. Whitespace-only values pass, since
        /// IsNullOrEmpty is used here.
        /// </summary>
        internal bool ValidateNotificationMQDtl(INTMAP_Settings oIntMap)
        {
            bool isNotificationConfigured = false;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                if (oIntMap != null)
                {
                    if (oIntMap.PelroRio_MQSeries_Settings != null)
                    {
                        if (!string.IsNullOrEmpty(oIntMap.PelroRio_MQSeries_Settings.Notification_ServerIP)
                            && !string.IsNullOrEmpty(oIntMap.PelroRio_MQSeries_Settings.Notification_PortNo)
                            && !string.IsNullOrEmpty(oIntMap.PelroRio_MQSeries_Settings.Notification_Queue_Manager)
                            && !string.IsNullOrEmpty(oIntMap.PelroRio_MQSeries_Settings.Notification_Queue_Name)
                            && !string.IsNullOrEmpty(oIntMap.PelroRio_MQSeries_Settings.Notification_Queue_Channel_Name))
                        {
                            isNotificationConfigured = true;
                        }
                        else
                        {
                            isNotificationConfigured = false;
                        }
                    }
                    else
                    {
                        isNotificationConfigured = false;
                    }
                }
                else
                {
                    isNotificationConfigured = false;
                }

                return isNotificationConfigured;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while Validate Notification MQ Details : " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Forwards an upstream response to the notification queue when ValidateNotificationMQDtl
        /// accepts the configuration. oResult turns true once a non-blank responsemsg has been
        /// handed to ExportAckNackNotificationToMQ, independent of the value that call returns.
        /// </summary>
        internal bool ExportNotificationToTap(string soureSystem, InterfaceParams oInterfaceServiceRequest, string dealNo
            , string responsemsg, string errormsg, string targetFileName)
        {
            bool oResult = false;
            try
            {
                if (ValidateNotificationMQDtl(oIntmapSettings))
                {
                    // ToUpper on a null soureSystem or product code, or indexing an empty Deal_No
                    // array, throws; the catch below then returns false.
                    if (soureSystem.ToUpper() == "GMP")
                    {
                        if (oInterfaceServiceRequest.Product_Code.ToUpper() == "FXSW")
                        {

                            if (oInterfaceServiceRequest.Deal_No[0] == dealNo)
                            {
                                errormsg = responsemsg;
                            }
                        }
                        oLogger.LogDebugMessage("UpStream Message : " + responsemsg);

                    }
                    // Blank or whitespace-only responses are not forwarded and leave the result
                    // false; a null response throws at Trim and also yields false.
                    if (responsemsg.Trim() != "")
                    {
                        ExportAckNackNotificationToMQ(responsemsg);
                        oResult = true;
                    }
                }
                else
                {
                    oResult = false;
                    oLogger.LogWarningMessage("Upstream Notification details not configured.");
                }


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while notification export : " + ex.ToString());
                return false;
            }
            return oResult;
        }
        #endregion Notification Export
        /// <summary>
        /// Sends targetFileContent to the export queue and returns whether the put succeeded. In
        /// request/reply mode, any reply text is also copied into ResponseMsgContent. The reply, or
        /// its absence, is persisted before returning, so callers get a put status rather than a
        /// business result. ResponseMsgContent is left unchanged when no reply arrives or when the
        /// asynchronous path is taken.
        /// </summary>
        internal bool ExportToMQ(InterfaceParams oInterfaceServiceRequest
            , string targetFileContent, string targetFileName
            , string soureSystem, string dealNo
            , string fwd_contract_no, string messageId, ref string ResponseMsgContent)
        {
            PelroRio.NDLib.MQService.DataContracts.IIBMQProperties oIBMQProperties;
            PelroRio.NDLib.MQService.IIBMMQService IIBMMQServiceObj = new PelroRio.NDLib.MQService.IBMMQService(oLogger);
            // Created before the try, so the catch block can read isPutSuccessful even when the
            // exception occurs before the synchronous call.
            PelroRio.NDLib.MQService.DataContracts.MQSyncResponse oIBMQResponse = new PelroRio.NDLib.MQService.DataContracts.MQSyncResponse();

            bool isSuccess = false;
            string responseFromQueue = string.Empty;

            FileOperation oFileOperation = null;
            PelroRio.Services.Interface.DatabaseClass.DB_Common_Function oDBHelper = null;

            CommonMethod oCommonMethod = new CommonMethod();


            try
            {
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "ExportToMQ : START : At First Line of ExportToMQ function. ");
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "ExportToMQ : Product_Code : " + oIntmapSettings.Product_Code);
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "ExportToMQ : Template_Code : " + oIntmapSettings.Template_Code);
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "ExportToMQ : Event_Code : " + oIntmapSettings.Event_Code);
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "ExportToMQ : Entity_Code : " + oIntmapSettings.Entity_Code);
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "ExportToMQ : UserName : " + oLogger.UserName);

                oDBHelper = new PelroRio.Services.Interface.DatabaseClass.DB_Common_Function(oLogger);
                oFileOperation = new FileOperation(oLogger, oIntmapSettings.Product_Code, oIntmapSettings.Template_Code, oIntmapSettings.Event_Code, oIntmapSettings.Entity_Code, oLogger.UserName, "");
                oIBMQProperties = new PelroRio.NDLib.MQService.DataContracts.IIBMQProperties();

                // The sender side uses the Export_* settings, while the receiver side shares the
                // Import_* queue with the notification push.
                oIBMQProperties.SenderQueueManagerName = oIntmapSettings.PelroRio_MQSeries_Settings.Export_Queue_Manager;
                oIBMQProperties.SenderQueueChannelName = oIntmapSettings.PelroRio_MQSeries_Settings.Export_Queue_Channel_Name;
                oIBMQProperties.SenderQueueName = oIntmapSettings.PelroRio_MQSeries_Settings.Export_Queue_Name;

                oIBMQProperties.ReceiverQueueName = oIntmapSettings.PelroRio_MQSeries_Settings.Import_Queue_Name;
                oIBMQProperties.ReceiverQueueManagerName = oIntmapSettings.PelroRio_MQSeries_Settings.Import_Queue_Manager;
                oIBMQProperties.ReceiverQueueChannelName = oIntmapSettings.PelroRio_MQSeries_Settings.Import_Queue_Channel_Name;
                // The request's CCSID is overridden below by a non-blank configured CCSID; the
                // request's MessageType stays on MessageType.
                oIBMQProperties.CCSID = oInterfaceServiceRequest.CCSID;
                oIBMQProperties.MessageType = oInterfaceServiceRequest.MessageType;

                oIBMQProperties.ServerIP = oIntmapSettings.PelroRio_MQSeries_Settings.ServerName;
                oIBMQProperties.ServerPortNumber = oIntmapSettings.PelroRio_MQSeries_Settings.Export_Port_Number;

                if (!string.IsNullOrWhiteSpace(oIntmapSettings.PelroRio_MQSeries_Settings.CCSID))
                {
                    oIBMQProperties.CCSID = oIntmapSettings.PelroRio_MQSeries_Settings.CCSID;
                }
                // Encoding is set only for a positive configured value; zero or a negative value
                // leaves the property untouched.
                if (oIntmapSettings.PelroRio_MQSeries_Settings.Encoding > 0)
                {
                    oIBMQProperties.Encoding = oIntmapSettings.PelroRio_MQSeries_Settings.Encoding;
                }
                // A non-blank configured MessageType sets IBMMessageFormat, a separate property
                // from the request's MessageType assigned above.
                if (!string.IsNullOrWhiteSpace(oIntmapSettings.PelroRio_MQSeries_Settings.MessageType))
                {
                    oIBMQProperties.IBMMessageFormat = oIntmapSettings.PelroRio_MQSeries_Settings.MessageType;
                }

                //IsHighAvailability
                oIBMQProperties.MQFailOverServerIP = oIntmapSettings.PelroRio_MQSeries_Settings.FailOverServerIP;
                // High availability is enabled only when a failover server is configured and
                // ServerName holds a single host. For example, "hostA;hostB" splits into two parts
                // and disables it even with a failover IP set. The failover IP itself is copied in
                // every case.
                if (!string.IsNullOrWhiteSpace(oIntmapSettings.PelroRio_MQSeries_Settings.FailOverServerIP) && oIBMQProperties.ServerIP.Split(';').Length == 1)
                {
                    oIBMQProperties.IsHighAvailability = true;
                }
                else
                {
                    oIBMQProperties.IsHighAvailability = false;
                }
                //SSl property
                if (oIntmapSettings.PelroRio_MQSeries_Settings.IBMMQSSLConfiguration != null)
                {
                    // The SSL fields are copied only when a configuration object exists and IsSSL
                    // is true; otherwise none of them is set.
                    if (oIntmapSettings.PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.IsSSL)
                    {
                        oIBMQProperties.CertificateLableName = oIntmapSettings.PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.CertificateLableName;
                        oIBMQProperties.CipherSpec = oIntmapSettings.PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.CipherSpec;
                        oIBMQProperties.CipherSuite = oIntmapSettings.PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.CipherSuite;
                        oIBMQProperties.FipsRequired = oIntmapSettings.PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.FipsRequired;
                        oIBMQProperties.IsSSL = oIntmapSettings.PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.IsSSL;
                        oIBMQProperties.IsTransportClient = oIntmapSettings.PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.IsTransportClient;
                        oIBMQProperties.SslKeyRepository = oIntmapSettings.PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.SslKeyRepository;
                        oIBMQProperties.SslPeerName = oIntmapSettings.PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.SslPeerName;
                        oIBMQProperties.UserKey = oIntmapSettings.PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.UserKey;
                        oIBMQProperties.UserKeyValue = oIntmapSettings.PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.UserKeyValue;
                        oIBMQProperties.SSLCertStorePath = oIntmapSettings.PelroRio_MQSeries_Settings.IBMMQSSLConfiguration.SSLCertStorePath;
                    }
                }

                oLogger.WriteLog(Core_Log.LogType.Info_Log, "ExportToMQ : ServerName : " + oIBMQProperties.ServerIP);
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "ExportToMQ : Export_Port_Number : " + oIBMQProperties.ServerPortNumber);
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "ExportToMQ : Export_Queue_Manager : " + oIBMQProperties.SenderQueueManagerName);
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "ExportToMQ : Export_Queue_Channel_Name : " + oIBMQProperties.SenderQueueChannelName);
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "ExportToMQ : Export_Queue_Name : " + oIBMQProperties.SenderQueueName);

                oLogger.WriteLog(Core_Log.LogType.Info_Log, "ExportToMQ : Import_Queue_Name : " + oIBMQProperties.ReceiverQueueName);
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "ExportToMQ : Import_Queue_Manager : " + oIBMQProperties.ReceiverQueueManagerName);
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "ExportToMQ : Import_Queue_Channel_Name : " + oIBMQProperties.ReceiverQueueChannelName);

                // An exact, case-sensitive match on "Y"; "y" leaves pooling off.
                if (oUse_MQ_Static_Connection_Pool == "Y")
                {
                    oIBMQProperties.UseMQConnectionPool = true;
                }
                else
                {
                    oIBMQProperties.UseMQConnectionPool = false;
                }
                // Expiry is configured in seconds and passed in milliseconds, so "30" becomes
                // 30000. A non-numeric value throws FormatException here, which the outer catch
                // turns into a false return before anything is sent.
                if (oUse_Message_Expiry.Trim() == "Y")
                {
                    oIBMQProperties.MessageExpiry = Convert.ToInt32(oUse_Message_Expiry_In_Seconds) * 1000;
                }
                else
                {
                    oIBMQProperties.MessageExpiry = 0;
                }
                oIBMQProperties.ReceiveTimeout = ResponseTimeOut;

                // INIT [Customization] [START] Check the type of message type.
                if (oIntmapSettings.PelroRio_MQSeries_Settings.MQCommunicationWay != null && oIntmapSettings.PelroRio_MQSeries_Settings.MQCommunicationWay.ToUpper() == IBMMQ.MQ_Communication_Way_REQUESTSYNC)
                {
                    // The upper-cased communication way must equal REQUEST_SYNC for request/reply;
                    // a null or any other value falls to the asynchronous branch.
                    oIBMQProperties.IBMMessageType = IBMMessageType.REQUEST;
                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "Request Sync Begin");
                    // Replies are matched by correlation ID, using the configured
                    // IBMMQCorrelationMethod and an ID derived from messageId; both message
                    // formats use the same ConvertToBinary conversion.
                    oIBMQProperties.UseCorrelationMethod = true;
                    oIBMQProperties.CorrelationMethod = this.oIntmapSettings.PelroRio_MQSeries_Settings.IBMMQCorrelationMethod;
                    if (oIntmapSettings.Interface_MessageType.ToUpper() == "Fixed Length".ToUpper())
                    {
                        oIBMQProperties.CorrelationID = oCommonMethod.ConvertToBinary(messageId);
                    }
                    else
                    {
                        oIBMQProperties.CorrelationID = oCommonMethod.ConvertToBinary(messageId);
                    }
                    // The correlation ID is fixed before encryption, so it comes from messageId
                    // and not from the encrypted content.
                    if (oIntmapSettings.FTDP_ExtEncryptionToDataYN)
                    {
                        //ExternalEncryption, call method to encrypt data.
                        targetFileContent = new DecryptKey().ExternalEncryptData(this.oLogger, targetFileContent, this.oIntmapSettings.FTDP_ExtEncryptionKey);
                    }
                    // The returned MQSyncResponse carries the put status and the reply text
                    // separately, so a successful put can still come back with no reply.
                    oIBMQResponse = IIBMMQServiceObj.SynchronousRequestMessage(oIBMQProperties, targetFileContent);
                    responseFromQueue = oIBMQResponse.ResponseMessage;

                    oLogger.LogDebugMessage("Current Depth After SynchronousRequestMessage : " + oIBMQProperties.CurrentDepth.ToString());

                    // The method returns this put status alone; it stays true even when no reply
                    // is received.
                    isSuccess = oIBMQResponse.isPutSuccessful;
                    if (isSuccess)
                    {
                        this.oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Message put sucessfully on MQ.");
                    }
                    else
                    {
                        this.oLogger.WriteLog(Core_Log.LogType.Error_log, "Failed to message export on MQ .");
                    }
                    // A null or blank reply is treated as no reply and goes to the error-record
                    // branch.
                    if (responseFromQueue != null && responseFromQueue.Trim() != "")
                    {
                        // ResponseMsgContent is set before the file write, so the caller receives
                        // the reply even if a later step throws.
                        ResponseMsgContent = responseFromQueue;
                        // Saves the raw reply in the output directory, named by FileOperation from
                        // targetFileName, the time-zone flag and the business date. A failed write
                        // throws to the outer catch, which returns the put status already recorded
                        // and skips the steps below.
                        File.WriteAllText(oIntmapSettings.Output_Directory_Path + @"\" + oFileOperation.Get_Import_FileName(targetFileName, oConfig_Enable_Time_Zone, oBusinessDate), responseFromQueue);

                        //Send Ack Nack
                        try
                        {
                            // Forwarding uses the looser ValidateNotification check, and its own
                            // try/catch keeps a notification failure from stopping the database
                            // update that follows.
                            if (ValidateNotification(oIntmapSettings))
                            {
                                ExportAckNackNotificationToMQ(responseFromQueue);
                            }
                            else
                            {
                                this.oLogger.LogDebugMessage("Notification MQ details not found.");
                            }
                        }
                        catch (Exception ex)
                        {
                            oLogger.LogErrorMessage("Error while notification export : " + ex.ToString());
                        }
                        

                        // Deserializes the reply as a BookingResponse and stores it; the outcome
                        // is only logged and does not change the return value.
                        if (Import_Response(responseFromQueue, oIntmapSettings.Interface_MessageType.ToUpper(), oIntmapSettings.FixedLengthFiledMappingResponse, soureSystem, oDBHelper))
                        {
                            oLogger.WriteLog(Core_Log.LogType.Debug_Log, "High ack update successfully.");
                        }
                        else
                        {
                            oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Failed to update high ack in PelroRio system.");
                        }

                    }
                    else
                    {
                        oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Response not received.");
                        // With no reply, a BookingResponse whose SourceID is fwd_contract_no is
                        // stored, so the failure is recorded against the contract.
                        BookingResponse oResponse = new BookingResponse();
                        oResponse.SourceID = fwd_contract_no;
                        oResponse.SourceSystem = "";
                        oResponse.Result = "";
                        oResponse.TradeID = "";
                        // The processing message uses the base exception text from the MQ
                        // response, and falls back to "Request timeout" when that message is null.
                        if (oIBMQResponse.exceptionDetails.GetBaseException().Message != null)
                        {
                            oResponse.ProcessingMessage = oIBMQResponse.exceptionDetails.GetBaseException().Message;
                        }
                        else
                        {
                            oResponse.ProcessingMessage = "Request timeout";
                        }


                        oResponse.OperationType = "";
                        oResponse.ProcessingType = "";
                        oResponse.ProcessingDateTime = "";


                        if (oDBHelper.DB_Import_AckNack_Response(oResponse, oIntmapSettings.Product_Id.ToString(), oIntmapSettings.Template_Id.ToString(), oLogger.UserName, soureSystem))
                        {
                            oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Error information update successfully.");
                        }
                        else
                        {
                            oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Error information failed to update.");
                        }
                    }
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Request Sync End");
                } // INIT [Customization] [END]
                else
                {
                    // Asynchronous path: the payload is encrypted if configured and pushed without
                    // waiting for a reply. Only a successful push returns true; otherwise
                    // isSuccess, still false, is returned.
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Request ASync Begin");
                    if (oIntmapSettings.FTDP_ExtEncryptionToDataYN)
                    {
                        //ExternalEncryption, call method to encrypt data.
                        targetFileContent = new DecryptKey().ExternalEncryptData(this.oLogger, targetFileContent, this.oIntmapSettings.FTDP_ExtEncryptionKey);
                    }
                    if (IIBMMQServiceObj.ASynchronousMessagePush(oIBMQProperties, targetFileContent))
                    {
                        this.oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Message put sucessfully on MQ.");
                        return true;
                    }
                    else
                    {
                        this.oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Failed to put message on MQ.");
                    }
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Request ASync End");
                }

                return isSuccess;
            }
            catch (Exception ex)
            {

                // Returns the put status recorded so far, so an exception after a successful
                // synchronous put, such as a failed reply-file write, still returns true.
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while connecting to Queue Manager Name : " + oIntmapSettings.PelroRio_MQSeries_Settings.Export_Queue_Manager
                    + " & Queue name : " + oIntmapSettings.PelroRio_MQSeries_Settings.Export_Queue_Name);
                // The log tells a get failure from a put failure by isPutSuccessful, which still
                // holds the initially created object's value if the exception came before the
                // synchronous call.
                if (oIBMQResponse.isPutSuccessful)
                {
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while Get message on queue " + ex.ToString());
                }
                else
                {
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while Put message on queue " + ex.ToString());
                }
                return isSuccess;
            }
            finally
            {
                if (oCommonMethod != null)
                {
                    oCommonMethod = null;
                }
            }
        }

        /// <summary>
        /// Turns a reply string into a database ack/nack record. The XML is deserialized into a
        /// BookingResponse, logged, and passed to DB_Import_AckNack_Response with the product and
        /// template IDs from the settings. Returns true only when that database call succeeds. The
        /// message-type and fixed-length mapping parameters are not consulted; the XML overload of
        /// ValidateResponse is used.
        /// </summary>
        internal bool Import_Response(string responsemsg, string oInterfaceMessageType, List<FixedLengthFieldMapping> oFixedLength, string sourceSystem, DB_Common_Function oDBHelper)
        {
            BookingResponse oResponse = new BookingResponse();
            bool oResult=false;
            CommonMethod oCommonMethod = new CommonMethod();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // Deal_no is passed empty; ValidateResponse reads it only when deserialization
                // yields no object.
                oResponse = ValidateResponse(responsemsg, "");
                oLogger.LogDebugMessage(oCommonMethod.SoapMessageLog(oResponse, typeof(BookingResponse)));
                // Records with a null SourceID are not stored, and the method returns false.
                if (oResponse.SourceID != null)
                {
                    if (oDBHelper.DB_Import_AckNack_Response(oResponse, oIntmapSettings.Product_Id.ToString(), oIntmapSettings.Template_Id.ToString(), oLogger.UserName, sourceSystem))
                    {

                        oResult = true;
                    }
                    else
                    {

                        oResult = false;
                    }

                }
                else
                {
                    oResult = false;

                }
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error in function Import_Response : " + oEx.ToString());
                oResult = false;
            }
            finally
            {
                if (oCommonMethod != null)
                {
                    oCommonMethod = null;
                }
                oLogger.WriteMethodEndDebugSymbol();
            }
            return oResult;
        }

        /// <summary>
        /// Deserializes an XML reply into a BookingResponse and copies each of its eight fields to
        /// a new object, replacing null or whitespace values with "". If the XML is malformed,
        /// Deserialize throws; the catch then returns a freshly constructed BookingResponse instead
        /// of throwing.
        /// </summary>
        internal BookingResponse ValidateResponse(string ImportXML, string Deal_no)
        {
            BookingResponse oResponse = new BookingResponse();
            System.Xml.Serialization.XmlSerializer oSerializer = new System.Xml.Serialization.XmlSerializer(typeof(BookingResponse));


            try
            {
                oLogger.LogDebugMessage("ValidateResponse function started.");
                BookingResponse oResponseGF = new BookingResponse();
                using (TextReader reader = new StringReader(ImportXML))
                {
                    // XmlSerializer throws InvalidOperationException when the XML cannot be read
                    // as a BookingResponse, for example when the root element does not match; the
                    // catch below handles it.
                    oResponseGF = (BookingResponse)oSerializer.Deserialize(reader);
                }
                
                if (oResponseGF != null)
                {
                    
                    // Each field follows the same rule: keep the deserialized value if it has
                    // non-whitespace text, otherwise store "". For example, a SourceID of "  "
                    // comes back as "".
                    if (!string.IsNullOrWhiteSpace(oResponseGF.SourceSystem))
                    {
                        oResponse.SourceSystem = oResponseGF.SourceSystem;
                    }
                    else
                    {
                        oResponse.SourceSystem = "";
                    }

                    if (!string.IsNullOrWhiteSpace(oResponseGF.SourceID))
                    {
                        oResponse.SourceID = oResponseGF.SourceID;
                    }
                    else
                    {
                        oResponse.SourceID = "";
                    }

                    if (!string.IsNullOrWhiteSpace(oResponseGF.Result))
                    {
                        oResponse.Result = oResponseGF.Result;
                    }
                    else
                    {
                        oResponse.Result = "";
                    }

                    if (!string.IsNullOrWhiteSpace(oResponseGF.TradeID))
                    {
                        oResponse.TradeID = oResponseGF.TradeID;
                    }
                    else
                    {
                        oResponse.TradeID = "";
                    }

                    if (!string.IsNullOrWhiteSpace(oResponseGF.ProcessingType))
                    {
                        oResponse.ProcessingType = oResponseGF.ProcessingType;
                    }
                    else
                    {
                        oResponse.ProcessingType = "";
                    }

                    if (!string.IsNullOrWhiteSpace(oResponseGF.OperationType))
                    {
                        oResponse.OperationType = oResponseGF.OperationType;
                    }
                    else
                    {
                        oResponse.OperationType = "";
                    }

                    if (!string.IsNullOrWhiteSpace(oResponseGF.ProcessingMessage))
                    {
                        oResponse.ProcessingMessage = oResponseGF.ProcessingMessage;
                    }
                    else
                    {
                        oResponse.ProcessingMessage = "";
                    }

                    if (!string.IsNullOrWhiteSpace(oResponseGF.ProcessingDateTime))
                    {
                        oResponse.ProcessingDateTime = oResponseGF.ProcessingDateTime;
                    }
                    else
                    {
                        oResponse.ProcessingDateTime = "";
                    }
                
                }



                else
                {

                    oResponseGF.SourceSystem = "";
                    oResponseGF.SourceID = Deal_no;
                    oResponseGF.Result = "";
                    oResponseGF.TradeID = "";
                    oResponseGF.ProcessingType = "";
                    oResponseGF.OperationType = "";
                    oResponseGF.ProcessingMessage = "";
                    oResponseGF.ProcessingDateTime = "";
                }
                oLogger.LogDebugMessage("ValidateResponse function end.");
            }
            catch (Exception ex)
            {
                oResponse = new BookingResponse();
                oLogger.LogErrorMessage("Error in function ValidateResponse : " + ex.ToString());
            }
            finally
            {
                // The end marker is written on every path, including errors.
                oLogger.WriteMethodEndDebugSymbol();
            }
            return oResponse;
        }

        /// <summary>
        /// Parses an acknowledgement either as fixed-length text, when the message type upper-cases
        /// to "FIXED LENGTH", or as ackNck XML. It returns a new ackNck with returnCode, errorCode,
        /// errorMessage, GMPDealRef and eDistDealRef copied over. Any parsing error, such as a
        /// fixed-length message that is too short, is logged and a freshly constructed ackNck is
        /// returned.
        /// </summary>
        internal ackNck ValidateResponse(string ImportXML, List<FixedLengthFieldMapping> oFixedLength, string oInterfaceMessageType, string UserId = "", string LogFilePath = "")
        {
            ackNck oResponse = new ackNck();
            System.Xml.Serialization.XmlSerializer oSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ackNck));
            ackNck oResponseGF;
            // Running offset into the fixed-length text. Each mapping row advances it by its
            // totalLength, so rows must be listed in the order the fields appear in the message.
            int startpoint = 0;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("ValidateResponse function started.");
                // Starts from an empty ackNck so fixed-length parsing can fill the fields one at a
                // time; the XML branch replaces it entirely.
                oResponseGF = new ackNck();
                if (oInterfaceMessageType.ToUpper() == "FIXED LENGTH")
                {
                    // Example: rows RETURN CODE (2), FILLER (3) and ERROR CODE (4) over "00
                    // E001" give returnCode "00", skip three characters, give errorCode "E001" and
                    // leave startpoint at 9. Header names are matched case-insensitively.
                    foreach (FixedLengthFieldMapping objSingleRow in oFixedLength)
                    {
                        switch (objSingleRow.tagHeaderName.ToUpper())
                        {
                            case "RETURN CODE":
                                // Substring throws ArgumentOutOfRangeException when the text is
                                // shorter than startpoint plus the length, which ends parsing
                                // through the catch below.
                                oResponseGF.returnCode = ImportXML.Substring(startpoint, Convert.ToInt32(objSingleRow.totalLength));
                                oResponseGF.returnCode = oResponseGF.returnCode.Trim();
                                startpoint = startpoint + Convert.ToInt32(objSingleRow.totalLength);
                                break;
                            case "ERROR TYPE":
                                oResponseGF.errorType = ImportXML.Substring(startpoint, Convert.ToInt32(objSingleRow.totalLength));
                                oResponseGF.errorType = oResponseGF.errorType.Trim();
                                startpoint = startpoint + Convert.ToInt32(objSingleRow.totalLength);
                                break;
                            case "ERROR CODE":
                                oResponseGF.errorCode = ImportXML.Substring(startpoint, Convert.ToInt32(objSingleRow.totalLength));
                                oResponseGF.errorCode = oResponseGF.errorCode.Trim();
                                startpoint = startpoint + Convert.ToInt32(objSingleRow.totalLength);
                                break;
                            case "ERROR DESC":
                                oResponseGF.errorMessage = ImportXML.Substring(startpoint, Convert.ToInt32(objSingleRow.totalLength));
                                oResponseGF.errorMessage = oResponseGF.errorMessage.Trim();
                                startpoint = startpoint + Convert.ToInt32(objSingleRow.totalLength);
                                break;
                            case "RETURN DEAL NO/ GF_ID":
                                oResponseGF.GMPDealRef = ImportXML.Substring(startpoint, Convert.ToInt32(objSingleRow.totalLength));
                                oResponseGF.GMPDealRef = oResponseGF.GMPDealRef.Trim();
                                startpoint = startpoint + Convert.ToInt32(objSingleRow.totalLength);
                                break;
                            case "DEAL NUMBER":
                                oResponseGF.eDistDealRef = ImportXML.Substring(startpoint, Convert.ToInt32(objSingleRow.totalLength));
                                oResponseGF.eDistDealRef = oResponseGF.eDistDealRef.Trim();
                                startpoint = startpoint + Convert.ToInt32(objSingleRow.totalLength);
                                break;
                            // Unknown headers are skipped but still consume their width, which
                            // keeps later fields aligned.
                            default:
                                startpoint = startpoint + Convert.ToInt32(objSingleRow.totalLength);
                                break;

                        }
                    }
                }
                else
                {
                    // Any other message type is deserialized as ackNck XML with the serializer
                    // created above.
                    using (TextReader reader = new StringReader(ImportXML))
                    {
                        oResponseGF = (ackNck)oSerializer.Deserialize(reader);
                    }
                }
                if (oResponseGF != null)
                {
                    if (oInterfaceMessageType.ToUpper() == "FIXED LENGTH")
                    {
                        // Both formats copy the same five fields, turning a value equal to "" into
                        // "" and copying anything else unchanged; errorType is parsed in the
                        // fixed-length case but not copied into the result.
                        if (Convert.ToString(oResponseGF.returnCode) != "")
                        {
                            oResponse.returnCode = oResponseGF.returnCode;
                        }
                        else
                        {
                            oResponse.returnCode = "";
                        }
                        if (Convert.ToString(oResponseGF.errorCode) != "")
                        {
                            oResponse.errorCode = oResponseGF.errorCode;
                        }
                        else
                        {
                            oResponse.errorCode = "";
                        }
                        if (Convert.ToString(oResponseGF.errorMessage) != "")
                        {
                            oResponse.errorMessage = oResponseGF.errorMessage;
                        }
                        else
                        {
                            oResponse.errorMessage = "";
                        }
                        if (Convert.ToString(oResponseGF.GMPDealRef) != "")
                        {
                            oResponse.GMPDealRef = oResponseGF.GMPDealRef;
                        }
                        else
                        {
                            oResponse.GMPDealRef = "";
                        }
                        if (Convert.ToString(oResponseGF.eDistDealRef) != "")
                        {
                            oResponse.eDistDealRef = oResponseGF.eDistDealRef;
                        }
                        else
                        {
                            oResponse.eDistDealRef = "";
                        }

                    }
                    else
                    {

                        if (Convert.ToString(oResponseGF.returnCode) != "")
                        {
                            oResponse.returnCode = oResponseGF.returnCode;
                        }
                        else
                        {
                            oResponse.returnCode = "";
                        }
                        if (Convert.ToString(oResponseGF.eDistDealRef) != "")
                        {
                            oResponse.eDistDealRef = oResponseGF.eDistDealRef;
                        }
                        else
                        {
                            oResponse.eDistDealRef = "";
                        }
                        if (Convert.ToString(oResponseGF.GMPDealRef) != "")
                        {
                            oResponse.GMPDealRef = oResponseGF.GMPDealRef;
                        }
                        else
                        {
                            oResponse.GMPDealRef = "";
                        }
                        if (Convert.ToString(oResponseGF.errorCode) != "")
                        {
                            oResponse.errorCode = oResponseGF.errorCode;
                        }
                        else
                        {
                            oResponse.errorCode = "";
                        }
                        if (Convert.ToString(oResponseGF.errorMessage) != "")
                        {
                            oResponse.errorMessage = oResponseGF.errorMessage;
                        }
                        else
                        {
                            oResponse.errorMessage = "";
                        }
                    }
                }
                else
                {
                    oResponseGF.returnCode = "";
                    oResponseGF.GMPDealRef = "";
                    oResponseGF.errorMessage = "";
                    oResponseGF.errorCode = "";
                    oResponseGF.eDistDealRef = "";
                    oResponseGF.errorType = "";

                }
                oLogger.LogDebugMessage("ValidateResponse function end.");
            }
            catch (Exception ex)
            {
                oResponse = new ackNck();
                oLogger.LogErrorMessage("Error in function ValidateResponse : " + ex.ToString());
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            return oResponse;
        }

    }
}
