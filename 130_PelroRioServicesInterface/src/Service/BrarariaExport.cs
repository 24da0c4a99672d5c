/*
 * Publishes a trade message to a Brararia queue or topic and records the broker's acknowledgements
 * in the database. ExportToBrararia turns the INTMAP broker settings into a BrarariaProperties
 * object and a fixed list of message header properties, then hands both to the Brararia service.
 * InsertUpdateBrarariaHighAck parses a returned XML acknowledgement into the one-row table
 * supplied by the database helper and stores it. After a successful store it may start follow-up
 * work: T24 post-trade file requests, an open-order file run through OpenOrderStatusNotification,
 * and a failure e-mail. UpdateBrarariaLowAck stores a LOW acknowledgement keyed only by a
 * correlation ID. All three internal methods read the logger and oIntmapSettings captured at
 * construction, and report most problems by logging them and returning false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using PelroRio.NDLib.BrarariaService;
using PelroRio.Services.Interface.DataContracts;
using System.Runtime.InteropServices;
using PelroRio.Services.Interface.DatabaseClass;
using PelroRio.Services.Interface.Common;
using PelroRio.Services.Interface.Common.EmailNotification;
using PelroRio.Services.InterfaceCaller;
using PelroRio.Services.InterfaceCaller.DataContracts;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using static PelroRio.SVCLib.Core.DB.DB_Com_Methods;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.Interface.Service
{
    /// <summary>
    /// Builds the broker connection from INTMAP settings and publishes one trade message, then
    /// writes the broker's HIGH and LOW acknowledgements back through the database helper. Only the
    /// first constructor sets the settings, business date and timeout, so ExportToBrararia,
    /// InsertUpdateBrarariaHighAck and UpdateBrarariaLowAck depend on it.
    /// </summary>
    class BrarariaExport
    {
        /// <summary>
        /// Replaced with a new helper at the start of InsertUpdateBrarariaHighAck and
        /// UpdateBrarariaLowAck. OpenOrderStatusNotification creates one only when this is still
        /// null, so when it is called from InsertUpdateBrarariaHighAck it reuses that call's
        /// helper.
        /// </summary>
        PelroRio.Services.Interface.DatabaseClass.DB_Common_Function oDBHelper;
        public const string Brararia_Communication_Way_REQUESTSYNC = "REQUEST_SYNC";

        /// <summary>
        /// Template codes matched against oIntmapSettings.Template_Code in
        /// InsertUpdateBrarariaHighAck. The *_FM codes mark a fault acknowledgement (ackStatus "1");
        /// the *_SM codes mark a success acknowledgement (ackStatus "0").
        /// </summary>
        public const string QUEUE_SM = "IMPORT_SUCCESS_QUEUE";
        public const string QUEUE_FM = "IMPORT_FAULT_QUEUE";
        public const string FXD_QUEUE_SM = "SUCCESS_QUEUE";
        public const string FXD_QUEUE_FM = "FAULT_QUEUE";

        private PelroRio.NDLib.Core.Com.Logger oLogger;
        /// <summary>
        /// Supplies PelroRio_BrarariaAPI_Settings to ExportToBrararia, the Template_Code that
        /// decides isSend in InsertUpdateBrarariaHighAck, and the Entity_Id and Product_Code passed
        /// to the database updates.
        /// </summary>
        private PelroRio.Services.Interface.DataContracts.INTMAP_Settings oIntmapSettings;
        private string oConfig_Enable_Time_Zone = string.Empty;
        private string oBusinessDate = string.Empty;
        /// <summary>
        /// Seconds. It stays 120 unless the first constructor receives a non-empty timeout string.
        /// </summary>
        private int ResponseTimeOut = 120;
        public BrarariaExport(PelroRio.NDLib.Core.Com.Logger logger, string config_Enable_Time_Zone, string businessDate, PelroRio.Services.Interface.DataContracts.INTMAP_Settings intmapSettings, string CONFIG_Import_Receive_Time_Out_In_Seconds)
        {
            oBusinessDate = businessDate;
            oConfig_Enable_Time_Zone = config_Enable_Time_Zone;
            oIntmapSettings = intmapSettings;
            oLogger = logger;
            // Only the empty string keeps the 120-second default. Any other value goes through
            // Convert.ToInt32 and is logged at debug level, so "90" gives 90. A non-numeric value
            // throws FormatException out of the constructor.
            if (CONFIG_Import_Receive_Time_Out_In_Seconds == "")
            {
                ResponseTimeOut = 120;
            }
            else
            {
                ResponseTimeOut = Convert.ToInt32(CONFIG_Import_Receive_Time_Out_In_Seconds);
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Response Timeout : " + ResponseTimeOut.ToString());
            }
        }

        /// <summary>
        /// Keeps only the logger, so oIntmapSettings stays null. ExportToBrararia,
        /// InsertUpdateBrarariaHighAck and UpdateBrarariaLowAck then hit a NullReferenceException
        /// inside their try blocks, log it and return false.
        /// </summary>
        public BrarariaExport(PelroRio.NDLib.Core.Com.Logger logger)
        {
            oLogger = logger;
        }

        public BrarariaExport()
        {

        }

        /// <summary>
        /// Returns true only when the Brararia service reports isPutSuccessful. The required
        /// settings are checked in order: VPN name, server, a QUEUE or TOPIC destination with its
        /// name, a delivery mode, and the port. The first one missing returns false before anything
        /// is sent. Optional settings are only logged when absent. STPDealNo travels as the
        /// contractId header, and messageID serves as correlation ID, message ID and trackingId.
        /// </summary>
        internal bool ExportToBrararia(string STPDealNo, string message, string messageID, ref string ResponseMsgContent)
        {
            // Both objects are built outside the try block. A failure in either constructor
            // therefore propagates to the caller instead of turning into false.
            PelroRio.NDLib.BrarariaService.IBrarariaService oBrarariaService = new PelroRio.NDLib.BrarariaService.BrarariaService(oLogger);
            PelroRio.NDLib.BrarariaService.BrarariaProperties oBrarariaProperties = new BrarariaProperties();
            bool isMessagePutSuccessfully = false;
            string responseMsgContent = string.Empty;
            List<int> affectedRows = new List<int>();
            try
            {
                #region Set Connection Properties
                new PelroRio.Services.Interface.DatabaseClass.DB_Common_Function(oLogger);
                // A missing VPN name ends the export. The method returns false directly from
                // inside the try, so the catch block and its error log play no part for missing
                // settings.
                if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.VPN_Name != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.VPN_Name != null)
                {
                    oBrarariaProperties.VirtualPrivateNetworkName = oIntmapSettings.PelroRio_BrarariaAPI_Settings.VPN_Name;
                    oLogger.LogDebugMessage("Virtual Private Network Name : " + oBrarariaProperties.VirtualPrivateNetworkName);
                }
                else
                {
                    oLogger.LogDebugMessage("Virtual Private Network Name not found!!!");
                    return false;
                }
                // User name and password are optional. When either is missing it is set to an
                // empty string, and the export continues.
                if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.UserName != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.UserName != null)
                {
                    oBrarariaProperties.UserName = oIntmapSettings.PelroRio_BrarariaAPI_Settings.UserName;
                    oLogger.LogDebugMessage("User Name : " + oBrarariaProperties.UserName);
                }
                else
                {
                    oBrarariaProperties.UserName = "";
                    oLogger.LogDebugMessage("User Name not found!!!");
                }
                if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.Password != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.Password != null)
                {
                    oBrarariaProperties.UserKey = oIntmapSettings.PelroRio_BrarariaAPI_Settings.Password;
                }
                else
                {
                    oBrarariaProperties.UserKey = "";
                    oLogger.LogDebugMessage("Password not found!!!");
                }
                // The same messageID becomes both CorrelationID and MessageID, and is sent again
                // as the trackingId header.
                oBrarariaProperties.CorrelationID = messageID;
                oBrarariaProperties.MessageID = oBrarariaProperties.CorrelationID;
                // This fixed 3 is later overwritten with the configured NumberOfRetry. The
                // configured value therefore always reaches the broker library.
                oBrarariaProperties.NumberOfRetry = 3;
                oBrarariaProperties.FlowAckmode = MessageAckModeType.ClientAck;
                oLogger.LogDebugMessage("Flow Ack mode : " + oBrarariaProperties.FlowAckmode.ToString());
                oBrarariaProperties.MessageSubscribedWay = MessageSubscribedWayType.Flow;
                oLogger.LogDebugMessage("Message Subscribed Way : " + oBrarariaProperties.MessageSubscribedWay.ToString());
                if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.ServerName != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.ServerName != null)
                {
                    oBrarariaProperties.ServerAddress = oIntmapSettings.PelroRio_BrarariaAPI_Settings.ServerName;
                    oLogger.LogDebugMessage("Server Address : " + oBrarariaProperties.ServerAddress);
                }
                else
                {
                    oLogger.LogDebugMessage("Server Address not found!!!");
                    return false;
                }
                // Failover is used only when both the failover server and the failover port are
                // set. The failover server is then appended after a comma to ServerAddress here,
                // and the failover port to PortNo further down, so positions in the two lists
                // match. Example: server h1, failover h2, port p1 and failover port p2 give
                // ServerAddress "h1,h2" and PortNo "p1,p2". If only one of the two is set, neither
                // list is extended and each missing part is logged.
                if (!string.IsNullOrWhiteSpace(oIntmapSettings.PelroRio_BrarariaAPI_Settings.FailOverServerName) && !string.IsNullOrWhiteSpace(oIntmapSettings.PelroRio_BrarariaAPI_Settings.FailOverPort_No))
                {
                    oBrarariaProperties.ServerAddress = oBrarariaProperties.ServerAddress + "," + oIntmapSettings.PelroRio_BrarariaAPI_Settings.FailOverServerName;
                    oLogger.LogDebugMessage("FailOver Server Address : " + oBrarariaProperties.ServerAddress);
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(oIntmapSettings.PelroRio_BrarariaAPI_Settings.FailOverServerName))
                    {
                        oLogger.LogDebugMessage("FailOver Server Address not found!!!");
                    }
                    if (string.IsNullOrWhiteSpace(oIntmapSettings.PelroRio_BrarariaAPI_Settings.FailOverPort_No))
                    {
                        oLogger.LogDebugMessage("FailOver Port No not found!!!");
                    }
                }
                // Destination is compared after ToUpper, so "queue" and "Topic" also match. The
                // null test comes before ToUpper in the && chain, so a null value falls through to
                // the final else instead of throwing. Destination and MsgDestination always get
                // the same type. Any other value, or a missing queue or topic name, returns false.
                if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.Destination != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.Destination != null && oIntmapSettings.PelroRio_BrarariaAPI_Settings.Destination.ToUpper() == "QUEUE")
                {
                    oBrarariaProperties.Destination = PelroRio.NDLib.BrarariaService.MessageDestinationType.Queue;
                    oLogger.LogDebugMessage("Destination : " + oBrarariaProperties.Destination.ToString());
                    oBrarariaProperties.MsgDestination = PelroRio.NDLib.BrarariaService.MessageDestinationType.Queue;
                    oLogger.LogDebugMessage("Message Destination : " + oBrarariaProperties.MsgDestination.ToString());
                    if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.Queue_Name != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.Queue_Name != null)
                    {
                        oBrarariaProperties.QueueName = oIntmapSettings.PelroRio_BrarariaAPI_Settings.Queue_Name;
                        oLogger.LogDebugMessage("Queue Name : " + oBrarariaProperties.QueueName);
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Queue Name not found!!!");
                        return false;
                    }
                }
                else if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.Destination != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.Destination != null && oIntmapSettings.PelroRio_BrarariaAPI_Settings.Destination.ToUpper() == "TOPIC")
                {
                    oBrarariaProperties.Destination = PelroRio.NDLib.BrarariaService.MessageDestinationType.Topic;
                    oLogger.LogDebugMessage("Destination : " + oBrarariaProperties.Destination.ToString());
                    oBrarariaProperties.MsgDestination = PelroRio.NDLib.BrarariaService.MessageDestinationType.Topic;
                    oLogger.LogDebugMessage("Message Destination : " + oBrarariaProperties.MsgDestination.ToString());
                    if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.Topic_Name != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.Topic_Name != null)
                    {
                        oBrarariaProperties.TopicName = oIntmapSettings.PelroRio_BrarariaAPI_Settings.Topic_Name;
                        oLogger.LogInformationMessage("Topic Name : " + oBrarariaProperties.TopicName);
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Topic Name not found!!!");
                        return false;
                    }
                }
                else
                {
                    oLogger.LogDebugMessage("Destination not found!!!");
                    return false;
                }
                // After upper-casing, only three values are accepted: DIRECT, PERSISTENT and NON
                // PERSISTENT (with a space). Spellings such as NON_PERSISTENT or NONPERSISTENT
                // fall to the final else and return false.
                if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.Delivery_Mode != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.Delivery_Mode != null && oIntmapSettings.PelroRio_BrarariaAPI_Settings.Delivery_Mode.ToUpper() == "DIRECT")
                {
                    oBrarariaProperties.MessageDeliveryMode = PelroRio.NDLib.BrarariaService.MessageDeliveryModeType.Direct;
                    oLogger.LogDebugMessage("Message Delivery Mode is Direct");
                }
                else if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.Delivery_Mode != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.Delivery_Mode != null && oIntmapSettings.PelroRio_BrarariaAPI_Settings.Delivery_Mode.ToUpper() == "PERSISTENT")
                {
                    oBrarariaProperties.MessageDeliveryMode = PelroRio.NDLib.BrarariaService.MessageDeliveryModeType.Persistent;
                    oLogger.LogDebugMessage("Message Delivery Mode is Persistent");
                }
                else if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.Delivery_Mode != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.Delivery_Mode != null && oIntmapSettings.PelroRio_BrarariaAPI_Settings.Delivery_Mode.ToUpper() == "NON PERSISTENT")
                {
                    oBrarariaProperties.MessageDeliveryMode = PelroRio.NDLib.BrarariaService.MessageDeliveryModeType.NonPersistent;
                    oLogger.LogDebugMessage("Message Delivery Mode is NonPersistent");
                }
                else
                {
                    oLogger.LogDebugMessage("Message Delivery Mode not found!!!");
                    return false;
                }
                // The port is checked after destination and delivery mode. By this point
                // ServerAddress may already hold the appended failover host.
                if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.Port_No != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.Port_No != null)
                {
                    oBrarariaProperties.PortNo = oIntmapSettings.PelroRio_BrarariaAPI_Settings.Port_No;
                    oLogger.LogDebugMessage("Port No : " + oBrarariaProperties.PortNo);
                }
                else
                {
                    oLogger.LogDebugMessage("Port No not found!!!");
                    return false;
                }
                // This uses the same two-part condition as the server failover, so the host list
                // and the port list are extended together or not at all.
                if (!string.IsNullOrWhiteSpace(oIntmapSettings.PelroRio_BrarariaAPI_Settings.FailOverPort_No) && !string.IsNullOrWhiteSpace(oIntmapSettings.PelroRio_BrarariaAPI_Settings.FailOverServerName))
                {
                    oBrarariaProperties.PortNo = oBrarariaProperties.PortNo + "," + oIntmapSettings.PelroRio_BrarariaAPI_Settings.FailOverPort_No;
                    oLogger.LogDebugMessage("FailOver Port No : " + oIntmapSettings.PelroRio_BrarariaAPI_Settings.FailOverPort_No);
                }
                else
                {
                    oLogger.LogDebugMessage("FailOver Port No not found!!!");
                }
                // A non-empty SSL protocol is used both as the Protocol string and as the switch
                // that marks the connection as SSL. The trust store, common-name list, cipher
                // suites, certificate and key settings below are copied independently of this
                // switch, and each is skipped when empty.
                if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.SSL_Protocal != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.SSL_Protocal != null)
                {
                    oBrarariaProperties.Protocol = oIntmapSettings.PelroRio_BrarariaAPI_Settings.SSL_Protocal;
                    oBrarariaProperties.IsSSLProtocol = true;
                    oLogger.LogDebugMessage("Protocol : " + oBrarariaProperties.Protocol);
                }
                else
                {
                    oLogger.LogDebugMessage("SSL Protocol not found!!!");
                    oBrarariaProperties.IsSSLProtocol = false;
                }
                if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.SSL_Trust_Store_Directory != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.SSL_Trust_Store_Directory != null)
                {
                    oBrarariaProperties.TrustStoreDirPath = oIntmapSettings.PelroRio_BrarariaAPI_Settings.SSL_Trust_Store_Directory;
                    oBrarariaProperties.IsSSLTrustStoreDirReq = true;
                    oLogger.LogDebugMessage("Trusted Store Directory Path : " + oBrarariaProperties.TrustStoreDirPath);
                }
                else
                {
                    oLogger.LogDebugMessage("Trusted Store Directory Path not found!!!");
                    oBrarariaProperties.IsSSLTrustStoreDirReq = false;
                }
                if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.TrustedCommonNameList != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.TrustedCommonNameList != null)
                {
                    oBrarariaProperties.TrustedCommonNameList = oIntmapSettings.PelroRio_BrarariaAPI_Settings.TrustedCommonNameList;
                    oLogger.LogDebugMessage("Trusted Common Name List : " + oBrarariaProperties.TrustedCommonNameList);
                }
                else
                {
                    oLogger.LogDebugMessage("Trusted Common Name List not found!!!");
                }
                if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.CipherSuites != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.CipherSuites != null)
                {
                    oBrarariaProperties.CipherSuites = oIntmapSettings.PelroRio_BrarariaAPI_Settings.CipherSuites;
                    oLogger.LogDebugMessage("Cipher Suites : " + oBrarariaProperties.CipherSuites);
                }
                else
                {
                    oLogger.LogDebugMessage("Cipher Suites not found!!!");
                }
                if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.ClientCertificateFile != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.ClientCertificateFile != null)
                {
                    oBrarariaProperties.ClientCertificateFile = oIntmapSettings.PelroRio_BrarariaAPI_Settings.ClientCertificateFile;
                    oLogger.LogDebugMessage("Client Certificate File : " + oBrarariaProperties.ClientCertificateFile);
                }
                else
                {
                    oLogger.LogDebugMessage("Client Certificate File not found!!!");
                }
                if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.ClientPrivateKeyFile != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.ClientPrivateKeyFile != null)
                {
                    oBrarariaProperties.ClientPrivateKeyFile = oIntmapSettings.PelroRio_BrarariaAPI_Settings.ClientPrivateKeyFile;
                    oLogger.LogDebugMessage("Client Private Key File : " + oBrarariaProperties.ClientPrivateKeyFile);
                }
                else
                {
                    oLogger.LogDebugMessage("Client Private Key File not found!!!");
                }
                if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.AuthenticationSchema != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.AuthenticationSchema != null)
                {
                    oBrarariaProperties.AuthenticationSchema = oIntmapSettings.PelroRio_BrarariaAPI_Settings.AuthenticationSchema;
                    oLogger.LogDebugMessage("Authentication Schema : " + oBrarariaProperties.AuthenticationSchema);
                }
                else
                {
                    oLogger.LogDebugMessage("Authentication Schema not found!!!");
                }
                // "Y" or "YES" in any case sets ValidateCertificate to "YES" and turns
                // IsSSLVaidationReq on. Any other non-empty value, such as "N", leaves both fields
                // as the new BrarariaProperties holds them and logs the current value. Only an
                // empty or null setting sets IsSSLVaidationReq to false explicitly.
                if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.ValidateCertificate != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.ValidateCertificate != null)
                {
                    if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.ValidateCertificate.ToUpper() == "YES" || oIntmapSettings.PelroRio_BrarariaAPI_Settings.ValidateCertificate.ToUpper() == "Y")
                    {
                        oBrarariaProperties.ValidateCertificate = "YES";
                        oBrarariaProperties.IsSSLVaidationReq = true;
                        oLogger.LogDebugMessage("Validate Certificate : " + oBrarariaProperties.ValidateCertificate);
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Else Validate Certificate : " + oBrarariaProperties.ValidateCertificate);
                    }
                }
                else
                {
                    oBrarariaProperties.IsSSLVaidationReq = false;
                    oLogger.LogDebugMessage("Validate Certificate not found!!!");
                }
                // This follows the same Y/YES rule as ValidateCertificate, but there is no boolean
                // flag to set. A value that is neither Y nor YES leaves ValidateCertificateDate
                // untouched.
                if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.ValidateCertificateDate != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.ValidateCertificateDate != null)
                {
                    if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.ValidateCertificateDate.ToUpper() == "YES" || oIntmapSettings.PelroRio_BrarariaAPI_Settings.ValidateCertificateDate.ToUpper() == "Y")
                    {
                        oBrarariaProperties.ValidateCertificateDate = "YES";
                        oLogger.LogDebugMessage("Validate Certificate Date : " + oBrarariaProperties.ValidateCertificateDate);
                    }
                    else
                    {
                        oLogger.LogDebugMessage("Else Validate Certificate Date : " + oBrarariaProperties.ValidateCertificateDate);
                    }
                }
                else
                {
                    oLogger.LogDebugMessage("Validate Certificate Date not found!!!");
                }
                // The key file password is copied when present. Its log line shows a fixed mask
                // rather than the value.
                if (oIntmapSettings.PelroRio_BrarariaAPI_Settings.ClientPrivateKeyFilePassword != "" && oIntmapSettings.PelroRio_BrarariaAPI_Settings.ClientPrivateKeyFilePassword != null)
                {
                    oBrarariaProperties.ClientPrivateKeyFilePassword = oIntmapSettings.PelroRio_BrarariaAPI_Settings.ClientPrivateKeyFilePassword;
                    oLogger.LogDebugMessage("ClientPrivateKeyFilePassword : ******");
                }
                else
                {
                    oLogger.LogDebugMessage("ClientPrivateKeyFilePassword not found!!!");
                }
                // These four retry and reconnect values are copied without any check, so whatever
                // the settings object holds reaches the broker library as it is.
                oBrarariaProperties.ConnectRetries = oIntmapSettings.PelroRio_BrarariaAPI_Settings.ConnectRetries;
                oBrarariaProperties.ConnectRetriesPerHost = oIntmapSettings.PelroRio_BrarariaAPI_Settings.ConnectRetriesPerHost;
                oBrarariaProperties.NumberOfRetry = oIntmapSettings.PelroRio_BrarariaAPI_Settings.NumberOfRetry;
                oBrarariaProperties.ReconnectRetriesWaitInMsecs = oIntmapSettings.PelroRio_BrarariaAPI_Settings.ReconnectRetriesWaitInMsecs;
                #endregion

                // The header list always holds ten entries in this order: ClientId and client-id
                // (both the client name), trackingId, sender, typeName fixed to TRADEDATA,
                // domainName, countryCode, senderDomain, contractId and initiatedTimestamp. The
                // domainName, countryCode and senderDomain entries are always present and carry an
                // empty string when their setting is missing or blank.
                List<SetMessageProperties> SetMessageProperties = new List<SetMessageProperties>();
                SetMessageProperties.Add(new SetMessageProperties() { Key = "ClientId", Value = oIntmapSettings.PelroRio_BrarariaAPI_Settings.ClientName });
                SetMessageProperties.Add(new SetMessageProperties() { Key = "client-id", Value = oIntmapSettings.PelroRio_BrarariaAPI_Settings.ClientName });
                SetMessageProperties.Add(new SetMessageProperties() { Key = "trackingId", Value = messageID });
                SetMessageProperties.Add(new SetMessageProperties() { Key = "sender", Value = oIntmapSettings.File_Sent_To });
                SetMessageProperties.Add(new SetMessageProperties() { Key = "typeName", Value = "TRADEDATA" });
                //Added as per brararia configuration
                if (oIntmapSettings != null && oIntmapSettings.PelroRio_BrarariaAPI_Settings != null && oIntmapSettings.PelroRio_BrarariaAPI_Settings.MessageHeaderProp != null && !string.IsNullOrWhiteSpace(oIntmapSettings.PelroRio_BrarariaAPI_Settings.MessageHeaderProp.DomainName))
                {
                    SetMessageProperties.Add(new SetMessageProperties() { Key = "domainName", Value = oIntmapSettings.PelroRio_BrarariaAPI_Settings.MessageHeaderProp.DomainName });
                }
                else
                {
                    SetMessageProperties.Add(new SetMessageProperties() { Key = "domainName", Value = "" });
                }
                if (oIntmapSettings != null && oIntmapSettings.PelroRio_BrarariaAPI_Settings != null && oIntmapSettings.PelroRio_BrarariaAPI_Settings.MessageHeaderProp != null && !string.IsNullOrWhiteSpace(oIntmapSettings.PelroRio_BrarariaAPI_Settings.MessageHeaderProp.CountryCode))
                {
                    SetMessageProperties.Add(new SetMessageProperties() { Key = "countryCode", Value = oIntmapSettings.PelroRio_BrarariaAPI_Settings.MessageHeaderProp.CountryCode });
                }
                else
                {
                    SetMessageProperties.Add(new SetMessageProperties() { Key = "countryCode", Value = "" });
                }
                if (oIntmapSettings != null && oIntmapSettings.PelroRio_BrarariaAPI_Settings != null && oIntmapSettings.PelroRio_BrarariaAPI_Settings.MessageHeaderProp != null && !string.IsNullOrWhiteSpace(oIntmapSettings.PelroRio_BrarariaAPI_Settings.MessageHeaderProp.SubDomainName))
                {
                    SetMessageProperties.Add(new SetMessageProperties() { Key = "senderDomain", Value = oIntmapSettings.PelroRio_BrarariaAPI_Settings.MessageHeaderProp.SubDomainName });
                }
                else
                {
                    SetMessageProperties.Add(new SetMessageProperties() { Key = "senderDomain", Value = "" });
                }
                SetMessageProperties.Add(new SetMessageProperties() { Key = "contractId", Value = STPDealNo });
                // The timestamp is built from two separate DateTime.Now reads: the date as
                // yyyy-MM-dd, a literal T, the 24-hour time as HH:mm:ss, and a literal Z. The time
                // comes from the local clock, and the Z is appended as plain text.
                SetMessageProperties.Add(new SetMessageProperties() { Key = "initiatedTimestamp", Value = DateTime.Now.ToString("yyyy-MM-dd") + "T" + DateTime.Now.ToString("HH:mm:ss") + "Z" });//2016-11-08T02:52:43Z        
                oBrarariaProperties.SetMessageProperties = SetMessageProperties;
                // When the external-encryption flag is on, the body is replaced by the output of
                // ExternalEncryptData using the configured key. From here on, message holds the
                // encrypted text, and that text is what the success log writes.
                if(oIntmapSettings.FTDP_ExtEncryptionToDataYN)
                {
                    message= new DecryptKey().ExternalEncryptData(oLogger, message, oIntmapSettings.FTDP_ExtEncryptionKey);
                }
                oBrarariaProperties.RequestMessageContent = message;
                oBrarariaProperties.UseConnectionPool = oIntmapSettings.PelroRio_BrarariaAPI_Settings.UseConnectionPool;
                PelroRio.NDLib.BrarariaService.BrarariaSyncResponse brarariaSyncResponse = new NDLib.BrarariaService.BrarariaSyncResponse();
                
                // AsyncPutMessage returns the response object, and only isPutSuccessful decides
                // the return value. On failure, an empty exceptionDetails produces a generic log
                // line; any other exceptionDetails is logged as the error text.
                brarariaSyncResponse = oBrarariaService.AsyncPutMessage(oBrarariaProperties);
                if (brarariaSyncResponse.isPutSuccessful)
                {
                    oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Message put sucessfully on Brararia.");
                    oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Message : " + message);
                    oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Message ID : " + messageID);
                    isMessagePutSuccessfully = true;
                }
                else
                {
                    if (brarariaSyncResponse != null && brarariaSyncResponse.exceptionDetails.ToString() == "")
                    {
                        oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Failed to message export on Brararia.");
                    }
                    else
                    {
                        oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error : " + brarariaSyncResponse.exceptionDetails.ToString());
                    }
                    isMessagePutSuccessfully = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception during setup or the put is logged with its Message only, and the
                // method returns false.
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error while Export To Brararia :" + ex.Message.ToString());
                isMessagePutSuccessfully = false;
            }
            return isMessagePutSuccessfully;
        }

        /// <summary>
        /// Define this method to save Brararia Response XML to respective UDT
        /// </summary>
        /// <param name="xmlstring"></param>
        /// <returns></returns>
        internal bool InsertUpdateBrarariaHighAck(string templateCode, string productCode, string interfaceType, string xmlstring, string ApplicationMessageID = "")
        {
            System.Data.DataSet dataSet = new DataSet();
            DataTable updXMLDataTable = new DataTable("UDT");

            string message = "";
            System.Xml.XmlReaderSettings Settings = new System.Xml.XmlReaderSettings();
            bool isXmlParsedValid = false;
            bool isSend = false;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDBHelper = new PelroRio.Services.Interface.DatabaseClass.DB_Common_Function(oLogger);
                // The database helper supplies a table with the expected columns. Exactly one row
                // is added and it stays Rows[0], so dr and Rows[0] refer to the same row
                // throughout the method.
                updXMLDataTable = oDBHelper.GetBrarariaResponseDataTable();
                System.Data.DataRow dr = updXMLDataTable.NewRow();

                updXMLDataTable.Rows.Add(dr);

                // isSend marks a fault acknowledgement and later becomes the ackStatus. Template
                // codes that match neither the fault pair nor the success pair also leave it
                // false, so they are stored as "0".
                if (oIntmapSettings.Template_Code == QUEUE_FM || oIntmapSettings.Template_Code == FXD_QUEUE_FM)
                {
                    isSend = true;
                }
                else if (oIntmapSettings.Template_Code == QUEUE_SM || oIntmapSettings.Template_Code == FXD_QUEUE_SM)
                {
                    isSend = false;
                }
                System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
                try
                {
                    // XmlDocument is used here only to check that the XML is well-formed. On
                    // failure, the exception text goes into message and the raw XML into the log.
                    // The method then skips to the import-failed log and returns false.
                    xmldoc.LoadXml(xmlstring);
                    isXmlParsedValid = true;
                }
                catch (Exception exULX)
                {
                    isXmlParsedValid = false;
                    message = exULX.ToString();
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, string.Format("High ack response Invalid xml content for MessageID : {0} = {1} ." + Environment.NewLine + message, ApplicationMessageID, xmlstring));
                }
                if (isXmlParsedValid)
                {   oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, string.Format("High ack response for MessageID {0} XML parse successfully.", ApplicationMessageID));
                    // ReadXml infers a schema from the element structure, so nested elements end
                    // up in separate DataTables. That is why the copy loop below searches every
                    // table.
                    using (StringReader str = new StringReader(xmlstring))
                    {
                        dataSet = new System.Data.DataSet();
                        dataSet.ReadXml(str);
                    }

                    if (dataSet != null && dataSet.Tables.Count > 0)
                    {
                        // For each column of the target row, the first table in dataSet.Tables
                        // order that has a column of that name supplies the trimmed value from its
                        // first row; break stops the search there. Example: if tables A and B both
                        // contain messageID, A's value is taken. Columns found in no table keep
                        // DBNull, and rows after the first in any table are ignored.
                        foreach (DataColumn col in updXMLDataTable.Columns)
                        {
                            foreach (DataTable dc in dataSet.Tables)
                            {
                                if (dc.Columns.Contains(col.ColumnName))
                                {
                                    updXMLDataTable.Rows[0][col.ColumnName] = dc.Rows[0][col.ColumnName].ToString().Trim();

                                    break;
                                }
                            }
                        }

                        // ackStatus and acktype are set after the copy, so they override any
                        // same-named values taken from the XML.
                        if (isSend == true)
                        {
                            updXMLDataTable.Rows[0]["ackStatus"] = "1";
                        }
                        else
                        {
                            updXMLDataTable.Rows[0]["ackStatus"] = "0";
                        }
                        updXMLDataTable.Rows[0]["acktype"] = "HIGH";

                        if (updXMLDataTable.Rows.Count > 0)
                        {
                            System.IO.StringWriter sw1 = new System.IO.StringWriter();
                            updXMLDataTable.WriteXml(sw1);
                            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, string.Format("User Define Table Type MessageID {0} : ", ApplicationMessageID) + sw1.ToString());
                        }
                        else
                        {
                            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, string.Format("User Define Table Type MessageID {0} :  Record count is zero.", ApplicationMessageID));
                        }
                        // templateCode, interfaceType and productCode come from the arguments,
                        // while the entity ID comes from the settings. message receives any
                        // database error text by reference, and that text is logged after the
                        // switch when the result is not Db_Successful.
                        switch (oDBHelper.DB_UPDATE_InterfaceResponse_Ack(templateCode, interfaceType, productCode, updXMLDataTable, oIntmapSettings.Entity_Id.ToString(), oLogger.UserName, ref message))
                        {

                            // Once the database reports success, the method returns true whatever
                            // happens in the follow-up steps below. Each of those steps sits
                            // inside try/catch blocks that only log.
                            case Database_Transaction_Response.Db_Successful:
                                if (isSend == true)
                                {
                                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "High ack response XML = MessageID \"" + updXMLDataTable.Rows[0]["messageID"].ToString() + "\" import successfully.");
                                }
                                else
                                {
                                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "High ack response XML = MessageID \"" + updXMLDataTable.Rows[0]["messageID"].ToString() + "\" import successfully.");
                                }

                                if (updXMLDataTable != null && updXMLDataTable.Rows.Count > 0)
                                {

                                    try
                                    {
                                        // Follow-up trade files are requested only for T24. Only
                                        // rows whose TELVODEX_Template_Code is AUTHORIZE_TRADE take
                                        // part. Each row has its own try block, so one failing
                                        // deal does not stop the others.
                                        if (interfaceType.ToUpper() == "T24")
                                        {

                                            DataTable dtTradeInfo = new DataTable();
                                            try
                                            {
                                                // The trade details are looked up with the
                                                // ApplicationMessageID argument, not with the
                                                // messageID read from the XML.
                                                dtTradeInfo = oDBHelper.DB_GetTradeDeatilByMsgId(ApplicationMessageID, interfaceType);
                                                if (dtTradeInfo != null && dtTradeInfo.Rows.Count > 0)
                                                {

                                                    foreach (DataRow dr1 in dtTradeInfo.Rows)
                                                    {
                                                        try
                                                        {
                                                            if (DB_Com_Methods.Get_Record_Value(dr1, "TELVODEX_Template_Code") == "AUTHORIZE_TRADE")
                                                            {

                                                                // These variables are declared outside the inner try
                                                                // so its catch can name the deal, template, event
                                                                // code and mode that were reached before the
                                                                // failure.
                                                                string sourceApplicationMode = "";
                                                                string sDealNo = "";
                                                                string PostTradeTemplateCode = "";
                                                                string eventCode = "";

                                                                try
                                                                {
                                                                    sourceApplicationMode = DB_Com_Methods.Get_Record_Value(dr1, "SourceApplicationMode");
                                                                    sDealNo = DB_Com_Methods.Get_Record_Value(dr1, "Deal_No");
                                                                    PostTradeTemplateCode = "";
                                                                    eventCode = DB_Com_Methods.Get_Record_Value(dr1, "TELVODEX_Event_Code");

                                                                    // sourceApplicationMode is matched case-sensitively,
                                                                    // while FIM_Trade_Authorization_Status is
                                                                    // upper-cased before the LIVE test. FAMEND maps to
                                                                    // CANCEL_TRADE, or CANCEL_TRADE_REVERSAL when not
                                                                    // LIVE. NFAMEND maps to NF_CANCEL_TRADE or
                                                                    // NF_CANCEL_TRADE_REVERSAL. FIXING maps to
                                                                    // FIXING_TRADE only when LIVE. Every other mode
                                                                    // leaves the template empty, and no request is sent.
                                                                    // Example: mode FAMEND with status "Live" gives
                                                                    // CANCEL_TRADE.
                                                                    if (!string.IsNullOrWhiteSpace(sourceApplicationMode))
                                                                    {

                                                                        switch (sourceApplicationMode)
                                                                        {
                                                                            case "FAMEND":
                                                                                if (DB_Com_Methods.Get_Record_Value(dr1, "FIM_Trade_Authorization_Status").ToUpper() == "LIVE")
                                                                                {
                                                                                    PostTradeTemplateCode = "CANCEL_TRADE";
                                                                                }
                                                                                else
                                                                                {
                                                                                    PostTradeTemplateCode = "CANCEL_TRADE_REVERSAL";
                                                                                }
                                                                                break;
                                                                            case "FIXING":
                                                                                if (DB_Com_Methods.Get_Record_Value(dr1, "FIM_Trade_Authorization_Status").ToUpper() == "LIVE")
                                                                                {
                                                                                    PostTradeTemplateCode = "FIXING_TRADE";
                                                                                }
                                                                                else
                                                                                {
                                                                                    PostTradeTemplateCode = "";
                                                                                }
                                                                                break;
                                                                            case "NFAMEND":
                                                                                if (DB_Com_Methods.Get_Record_Value(dr1, "FIM_Trade_Authorization_Status").ToUpper() == "LIVE")
                                                                                {
                                                                                    PostTradeTemplateCode = "NF_CANCEL_TRADE";
                                                                                }
                                                                                else
                                                                                {
                                                                                    PostTradeTemplateCode = "NF_CANCEL_TRADE_REVERSAL";
                                                                                }
                                                                                break;
                                                                            case "UNWIND":
                                                                                PostTradeTemplateCode = "";
                                                                                break;
                                                                            case "KNOCKIN":
                                                                                PostTradeTemplateCode = "";
                                                                                break;
                                                                            case "KONOCKOUT":
                                                                                PostTradeTemplateCode = "";
                                                                                break;
                                                                            default:
                                                                                PostTradeTemplateCode = "";
                                                                                break;
                                                                        }

                                                                        // The request carries this single deal, marked
                                                                        // automatic (AutoSTPFlagYN Y) and EVENT_DRIVEN. It
                                                                        // uses the source mode as CallingFrom, the row's
                                                                        // event and product codes, and the chosen post-trade
                                                                        // template. The remaining text fields are set to
                                                                        // empty strings.
                                                                        if (!string.IsNullOrWhiteSpace(PostTradeTemplateCode))
                                                                        {
                                                                            IICaller callAPI = new ICaller() { };
                                                                            RequestParameteres reqPara = new RequestParameteres();

                                                                            reqPara.Misc1 = "";
                                                                            reqPara.Misc2 = "";
                                                                            reqPara.Misc3 = "";
                                                                            reqPara.Misc4 = "";
                                                                            reqPara.Misc5 = "";
                                                                            reqPara.BusinessDate = "";
                                                                            reqPara.AutoSTPFlagYN = "Y";
                                                                            reqPara.ButtonID = "";
                                                                            reqPara.CallingFrom = sourceApplicationMode;
                                                                            reqPara.CallingMode = "EVENT_DRIVEN";
                                                                            reqPara.CCSID = "";
                                                                            reqPara.DealNos = new string[] { sDealNo };
                                                                            // Entity_Id is parsed only when it is non-blank. A
                                                                            // non-numeric value makes Convert.ToInt32 throw,
                                                                            // which the catch below logs, so this deal's request
                                                                            // is skipped.
                                                                            if (!string.IsNullOrWhiteSpace(DB_Com_Methods.Get_Record_Value(dr1, "Entity_Id")))
                                                                            {
                                                                                reqPara.EntityId = Convert.ToInt32(DB_Com_Methods.Get_Record_Value(dr1, "Entity_Id"));
                                                                                reqPara.CSVMappedEntity = DB_Com_Methods.Get_Record_Value(dr1, "Entity_Id");
                                                                            }
                                                                            reqPara.EvenCode = DB_Com_Methods.Get_Record_Value(dr1, "TELVODEX_Event_Code");
                                                                            reqPara.FIM_ID = "";
                                                                            reqPara.FIM_LegDealNo = "";
                                                                            reqPara.InterfaceDealType = "DEAL";
                                                                            reqPara.InterfaceType = interfaceType;
                                                                            reqPara.LoginId = oLogger.UserName;
                                                                            reqPara.MessageType = "";
                                                                            reqPara.Product_Code = DB_Com_Methods.Get_Record_Value(dr1, "Product_Code");
                                                                            reqPara.TemplateCode = PostTradeTemplateCode;
                                                                            reqPara.TokenID = "";
                                                                            reqPara.UCPTemplateId = "";
                                                                            // The result of SendDealsForFileGeneration is not
                                                                            // read. Only an exception from it reaches the catch
                                                                            // below.
                                                                            callAPI.SendDealsForFileGeneration(reqPara);
                                                                        }
                                                                    }
                                                                }
                                                                catch (Exception ex2)
                                                                {
                                                                    // The log line names the deal, template, event code
                                                                    // and source mode, but it does not include the
                                                                    // exception text.
                                                                    oLogger.LogErrorMessage(string.Format("ERrro while sending post trade request for deal no {0} , template code {1} ,event code {2} ,source application mode = {3}.", sDealNo, PostTradeTemplateCode, eventCode, sourceApplicationMode));
                                                                }
                                                            }
                                                        }
                                                        catch (Exception exPPT)
                                                        {
                                                            oLogger.LogErrorMessage("Error while perform post trade action." + exPPT.ToString());
                                                        }
                                                    }

                                                }
                                                else
                                                {
                                                    // When no trade rows are found, only a warning is
                                                    // logged, and the acknowledgement still counts as
                                                    // stored.
                                                    oLogger.LogWarningMessage("No Data found for Post trade action , Msg Id : " + ApplicationMessageID);
                                                }
                                            }
                                            catch (Exception exNHT)
                                            {
                                                oLogger.LogErrorMessage("Error while perform post trade action. " + exNHT.ToString());
                                            }

                                        }

                                        // The open-order notification runs only outside MARGINMAN,
                                        // whether MARGINMAN is identified by interface type or by
                                        // either MARGINMAN import template code. It also requires
                                        // a success acknowledgement, and a tradeStatus copied from
                                        // the XML that equals S in any case; dr is Rows[0], so
                                        // that is the value read. The bool result of the
                                        // notification is discarded.
                                        if (!(interfaceType.ToUpper() == "MARGINMAN" || templateCode.ToUpper() == "IMPORT_SUCCESS_QUEUE_MARGINMAN" || templateCode.ToUpper() == "IMPORT_FAULT_QUEUE_MARGINMAN"))
                                        {
                                            if (!isSend)
                                            {
                                                if (DB_Com_Methods.Get_Record_Value(dr, "tradeStatus").ToUpper() == "S")
                                                {
                                                    //Added for open order notification
                                                    OpenOrderStatusNotification(Convert.ToString(updXMLDataTable.Rows[0]["messageID"]), xmlstring, oLogger.UserName);
                                                }
                                            }


                                        }

                                        #region send email
                                        //Send Email template
                                        if (CommonMethod.GetConfigBoolValue("FXO_SEND_EMAIL_ON_FAIL_RESPONSE", oIntmapSettings.Entity_Id, ""))
                                        {
                                            // The per-entity FXO_SEND_EMAIL_ON_FAIL_RESPONSE flag
                                            // gates both cases. A fault acknowledgement always
                                            // sends the e-mail. A success acknowledgement sends it
                                            // only when tradeStatus is exactly "F" in upper case,
                                            // unlike the S test above, which ignores case. Both
                                            // calls pass the tradeId and messageID from the stored
                                            // row.
                                            if (isSend == true)
                                            {
                                                FinIQFXDEmailNotification.InvokeEmailNotification(oLogger, Convert.ToString(updXMLDataTable.Rows[0]["tradeId"]), Convert.ToString(updXMLDataTable.Rows[0]["messageID"]), oIntmapSettings.Entity_Id, oLogger.UserName);
                                            }
                                            else if (!string.IsNullOrWhiteSpace(Convert.ToString(updXMLDataTable.Rows[0]["tradeStatus"])) && Convert.ToString(updXMLDataTable.Rows[0]["tradeStatus"]) == "F")
                                            {

                                                FinIQFXDEmailNotification.InvokeEmailNotification(oLogger, Convert.ToString(updXMLDataTable.Rows[0]["tradeId"]), Convert.ToString(updXMLDataTable.Rows[0]["messageID"]), oIntmapSettings.Entity_Id, oLogger.UserName);
                                            }
                                        }
                                        #endregion

                                    }
                                    catch (Exception ex1)
                                    {
                                        // A failure in the post-trade, open-order or e-mail step
                                        // ends up here. It is logged under the e-mail error text,
                                        // and the method still returns true.
                                        oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error while sending email " + ex1.ToString());
                                    }
                                }
                                return true;
                            // Any database response other than Db_Successful leaves the switch.
                            // The method then logs message if it is non-blank and returns false.
                            default:
                                break;
                        }

                        if (message.ToString().Trim() != "")
                        {
                            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, message);
                        }
                        return false;

                    }
                    else
                    {
                        // This branch is reached when the XML is well-formed but ReadXml produced
                        // no tables. Nothing was copied into the row, so the logged ID is empty.
                        if (isSend == true && !isXmlParsedValid)
                        {
                            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "High ack response XML = Unique Reference ID \"" + updXMLDataTable.Rows[0]["messageID"].ToString() + "\" UDT preparation failed.");
                        }
                        else
                        {
                            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "High ack response XML = Unique Reference ID \"" + updXMLDataTable.Rows[0]["messageID"].ToString() + "\" UDT preparation failed.");
                        }

                    }

                    return false;
                }

                // This is reached only when the XML failed to load. The row holds no copied data,
                // so the ID in the log is empty, and both branches write the same text.
                if (isSend == true && !isXmlParsedValid)
                {
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "High ack response XML = Unique Reference ID \"" + updXMLDataTable.Rows[0]["messageID"].ToString() + "\" import failed.");
                }
                else
                {
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "High ack response XML = Unique Reference ID \"" + updXMLDataTable.Rows[0]["messageID"].ToString() + "\" import failed.");
                }

                return false;
            }
            catch (Exception ex)
            {
                // The log line includes the full exception and the ApplicationMessageID argument.
                // The finally block writes the method-end marker on every path, including the
                // early true return.
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, " DB-> InsertUpdateBrarariaHighAck  ApplicationMessageID : " + ApplicationMessageID + Environment.NewLine + " Error : " + ex.ToString());
                return false;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Records a LOW acknowledgement with ackstatus 0 for the given correlation ID, using the
        /// product code and entity ID from the settings. The method returns true only on
        /// Db_Successful. Db_Error falls through into the Db_No_Data case, which logs the helper's
        /// message. Every other outcome, and any exception inside the try, returns false.
        /// </summary>
        internal bool UpdateBrarariaLowAck(string correlationID = "")
        {

            DataSet dataSet = new DataSet();
            DataTable updXMLDataTable = new DataTable("UDT");

            string message = "";
            System.Xml.XmlReaderSettings Settings = new System.Xml.XmlReaderSettings();
            Exception ex1 = new Exception();
            BrarariaExport objBrararia = new BrarariaExport(oLogger);
            // The helper is created outside the try block, so an exception from its constructor
            // propagates to the caller.
            oDBHelper = new PelroRio.Services.Interface.DatabaseClass.DB_Common_Function(oLogger);
            try
            {
                updXMLDataTable = oDBHelper.GetBrarariaResponseDataTable();
                System.Data.DataRow dr = updXMLDataTable.NewRow();
                // Only messageID, acktype and ackstatus are set; every other column of the
                // helper's table stays DBNull. DataRow indexers resolve column names without
                // regard to case, so "ackstatus" here and "ackStatus" in
                // InsertUpdateBrarariaHighAck address the same column.
                dr["messageID"] = correlationID;

                updXMLDataTable.Rows.Add(dr);
                updXMLDataTable.Rows[0]["acktype"] = "LOW";
                updXMLDataTable.Rows[0]["ackstatus"] = "0";
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Updating Low ack for Unique PelroRioMessageID : " + correlationID);
                switch (oDBHelper.DB_UPDATE_Low_InterfaceResponse_Ack(oIntmapSettings.Product_Code.ToString(), updXMLDataTable, oIntmapSettings.Entity_Id.ToString(), oLogger.UserName, ref message))
                {
                    case Database_Transaction_Response.Db_Successful:
                        return true;
                    case Database_Transaction_Response.Db_Error:

                    case Database_Transaction_Response.Db_No_Data:
                        oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, message);
                        break;
                    default:
                        break;
                }

                return false;
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Method added to open order status notification
        /// </summary>
        /// <param name="msgId"></param>
        /// <param name="msgContent"></param>
        /// <returns></returns>
        private bool OpenOrderStatusNotification(string msgId, string msgContent, string loginId)
        {
            PelroRio.Services.Interface.DataContracts.InterfaceParams interfaceParams = new DataContracts.InterfaceParams();
            DataSet dataSet = new DataSet ();
            string productCode = string.Empty;
            string templateCode = string.Empty;
            bool isSuccess = false;
            PelroRio_Interface_Driver driver = new PelroRio_Interface_Driver();
            string strStrpMsg = string.Empty;
            CommonMethod commonMethod = new CommonMethod();
            List<string> lstDealNos = new List<string>();
            string dealEventCode = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                if (oDBHelper == null)
                {
                    oDBHelper = new DB_Common_Function(oLogger);
                }


                // The first check uses entity 0. The feature must be on at that level before the
                // per-entity value is read further down.
                if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("FXCASH_STP_OpenOrder_Feature_ONOFF", 0, "STP"))
                {
                    oLogger.LogWarningMessage("OpenOrder configuration turn Off.");
                    return false;
                }
                // get product code and template code 
                oLogger.LogDebugMessage("DB_GetFunctionDataFromDb->Get_STP_TrafficMTR_DTL");
                // The traffic row is looked up by msgId, and only the first row of the first table
                // is used for product, template, entity and deal number. A result without a table
                // or without rows makes the later Tables[0].Rows[0] reads throw. The outer catch
                // logs that, and false is returned.
                oDBHelper.DB_GetFunctionDataFromDb(ref dataSet, "Get_STP_TrafficMTR_DTL", msgId);

                if (dataSet != null && dataSet.Tables.Count > 0)
                {
                    productCode = Convert.ToString(dataSet.Tables[0].Rows[0]["Product_Code"]);
                    templateCode = Convert.ToString(dataSet.Tables[0].Rows[0]["Template_Code"]);
                }
                oLogger.LogDebugMessage("ProductCode '" + productCode + "'->TemplateCode '"+ templateCode+"'");
                var configVal = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("FXCASH_STP_OpenOrder_Feature_ONOFF", Convert.ToInt32(dataSet.Tables[0].Rows[0]["FIM_Entity_ID"]), "STP");
                var ackTemplateCode = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FXCASH_STP_OpenOrder_ACK_Template_Code", Convert.ToInt32(dataSet.Tables[0].Rows[0]["FIM_Entity_ID"]), "STP");
                oLogger.LogDebugMessage("FXCASH_STP_OpenOrder_ACK_Template_Code '" + ackTemplateCode+"'");
                if (!configVal)
                    return false;
                // An empty ack template-code config stops the run. When the config is set,
                // Contains only decides whether a critical log line is written; a template code
                // missing from the list does not stop the run. Contains is a substring test, so a
                // code "ABC" also matches a configured "ABC_X".
                if (!string.IsNullOrWhiteSpace(ackTemplateCode))
                {
                    if (ackTemplateCode.Contains(templateCode))
                    {
                        oLogger.LogCriticalMessage("Template code is present in Config : FXCASH_STP_OpenOrder_ACK_Template_Code ");
                    }
                }
                else
                {
                    oLogger.LogCriticalMessage("Template code is not configured in Config : FXCASH_STP_OpenOrder_ACK_Template_Code ");
                    return false;
                }
                oLogger.LogDebugMessage(" Deal No '" + Convert.ToString(dataSet.Tables[0].Rows[0]["FIM_Deal_No"]) + "'");
                lstDealNos.Add(Convert.ToString(dataSet.Tables[0].Rows[0]["FIM_Deal_No"]));

                // The deal list has exactly one entry. The business date comes from the driver for
                // the row's entity, and that same entity is used as the home entity and the mapped
                // entity. The event is Verified_ACK with the EVENT_DRIVEN method, and the
                // remaining fields are fixed literals.
                interfaceParams = new DataContracts.InterfaceParams
                {
                    App_UID = loginId,
                    AutoSTPFlag = "Y",
                    BusinessDate = driver.Get_Business_Date(Convert.ToInt32(dataSet.Tables[0].Rows[0]["FIM_Entity_ID"])),
                    CSVMappedEntityIDs = Convert.ToString(dataSet.Tables[0].Rows[0]["FIM_Entity_ID"]),
                    Cutofftime = "17:30",
                    Deal_No = lstDealNos,
                    Documnet_Generation_Type = "N",
                    Event_Code = "Verified_ACK",
                    Export_Pending_Flag = "N",
                    Home_Entity_ID = Convert.ToInt32(dataSet.Tables[0].Rows[0]["FIM_Entity_ID"]),
                    InterfaceType = "OPENORDER",
                    Interface_Method = "EVENT_DRIVEN",
                    Interval = "15",
                    IsAllEntityFlag = "N",
                    Product_Code = productCode,
                    Template_Code = templateCode,
                    UseCutOffTime = "N",
                    InterfaceDealType = "DEAL"
                };
                if (interfaceParams != null)
                {
                    // The parameters are serialised to XML with TryGetXML and written to the debug
                    // log before the file-generation call.
                    oLogger.LogDebugMessage(string.Format("Datacontract data : {0}", ((object)interfaceParams).TryGetXML<PelroRio.Services.Interface.DataContracts.InterfaceParams>()));
                }
                else
                {
                    oLogger.LogDebugMessage("interfaceParams is null.");
                }

                // File generation has its own catch, so its errors are logged here and never reach
                // the outer catch. Both this finally and the outer finally write a method-end
                // marker.
                try
                {

                    oLogger.LogDebugMessage("FileGenService->");
                    driver.FileGenService(interfaceParams, null, null);
                }
                catch (Exception exFs)
                {
                    oLogger.LogErrorMessage("Error while filegeneration call " + exFs.ToString());
                }
                finally
                {
                    oLogger.WriteMethodEndDebugSymbol();
                }
            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error while OpenOrderStatusNotification notification : " + ex.ToString());
                }
            }
            finally
            {
                if (oLogger != null)
                {
                    oLogger.WriteMethodEndDebugSymbol();
                }
            }
            return isSuccess;
        }
        /// <summary>
        /// Sends an ADE error notification for the first row of dataTable when that row is a fault
        /// acknowledgement (ackStatus "1") or a failed trade (TradeStatus "F"). TradeID and
        /// MessageID come from that same row. Exceptions are logged through the logger parameter,
        /// not through oLogger.
        /// </summary>
        private void SendADEErrorNotification(NDLib.Core.Com.Logger logger, DataTable dataTable, int Entity_Id, 
            string interfaceType, string templateCode, string emailNotificationTemplatecode)
        {
            CommonMethod commonMethod = null;
            try
            {
                commonMethod = new CommonMethod();

                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    if (DB_Com_Methods.Get_Record_Value(dataTable.Rows[0], "ackStatus") == "1" || DB_Com_Methods.Get_Record_Value(dataTable.Rows[0], "TradeStatus") == "F")
                    {
                        string InterfaceType_Send = string.Empty;
                        // MARGINMAN work is reported under the MARGINMAN interface type,
                        // recognised either by the interface type or by either MARGINMAN import
                        // template code. Example: interfaceType "T24" with template
                        // IMPORT_FAULT_QUEUE_MARGINMAN is sent as MARGINMAN. Anything else keeps
                        // the interfaceType it was given.
                        if (interfaceType.ToUpper() == "MARGINMAN" || templateCode.ToUpper() == "IMPORT_SUCCESS_QUEUE_MARGINMAN" || templateCode.ToUpper() == "IMPORT_FAULT_QUEUE_MARGINMAN")
                        { InterfaceType_Send = "MARGINMAN"; }
                        else { InterfaceType_Send = interfaceType; }
                        commonMethod.SendADEErrorNotification(logger, Get_Record_Value(dataTable.Rows[0], "TradeID"), Entity_Id, emailNotificationTemplatecode, InterfaceType_Send, Get_Record_Value(dataTable.Rows[0], "MessageID"));
                    }
                }
            }
            catch (Exception exSE)
            {
                logger.LogErrorMessage("Error while sending Error Notification : " + exSE.ToString());
            }
        }
        
    }
}
