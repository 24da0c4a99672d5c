/*
 * Holds the settings used to create a Brararia session and send or receive a message. These cover
 * the address, port, credentials, VPN name, destination, retry and timeout values, SSL options,
 * keep-alive and reconnect counts, and message property pairs. It is a plain set of
 * auto-properties with no checks, so any value, including null or zero, is kept as set.
 * ASyncListenerResponse inherits all of it, and SetMessageProperties holds one key and value for
 * the property list.
 */
using System.Collections.Generic;
using BrireRen.Talvovio.Messaging;
using PelroRio.NDLib.Core;
namespace PelroRio.NDLib.BrarariaService
{
    /// <summary>
    /// Different Properties that will be used while we create session with Brararia messginmg endpoint
    /// </summary>
    public  class BrarariaProperties
    {
        /// <summary>
        /// Only two defaults are set here: listener auto-acknowledge on and log level Error. Every
        /// other property starts as null, zero or false, so UseConnectionPool is off until set.
        /// </summary>
        public BrarariaProperties()
        {
            AutoAckForListner = true; pelroRioSolLogLevel = PelroRioSolLogLevel.Error;
        }

        #region General Properties
        public string TrustStoreDirPath { get; set; }
        public string Protocol { get; set; }
        public bool IsSSLVaidationReq { get; set; }
        public bool IsSSLTrustStoreDirReq { get; set; }
        public bool IsSSLProtocol { get; set; }
        public string MessageID { get; set; }
        public string CorrelationID { get; set; }

        #endregion

        #region Session Properties
        public string ServerAddress { get; set; }
        public string PortNo { get; set; }
        public string UserName { get; set; }
        public string UserKey { get; set; }

        public string TopicName { get; set; }
        public string QueueName { get; set; }
        /// <summary>
        /// Destination and MsgDestination are separate properties of the same type, as are
        /// NumberOfRetry and RetryCount; setting one never changes the other.
        /// </summary>
        public MessageDestinationType Destination { get; set; }
        public string ResponseMessage { get; set; }
        public string VirtualPrivateNetworkName { get; set; }
        /// <summary>
        /// Both ResponseTimeOut and BrarariaResponseTimeOut exist as separate settings. They are not
        /// tied together here, so each must be set on its own.
        /// </summary>
        public int ResponseTimeOut { get; set; }
        public int NumberOfRetry { get; set; }
        public MessageDeliveryModeType MessageDeliveryMode { get; set; }
        public MessageDestinationType MsgDestination { get; set; }
        public int RetryCount { get; set; }
        public int BrarariaResponseTimeOut { get; set; }
        public MessageAckModeType FlowAckmode { get; set; }
        public string RequestMessageContent { get; set; }
        public string STP_Deal_No { get; set; }

        /// <summary>
        /// Used to filter only the messages that are intended for the specified instance of API
        /// </summary>
        public MessageSubscribedWayType MessageSubscribedWay { get; set; }

        #region SSL Properties

        /// <summary>
        /// These SSL settings are all kept as text, including the two validation flags, and nothing
        /// here parses or checks them.
        /// </summary>
        public string TrustedCommonNameList { get; set; }
        public string CipherSuites { get; set; }
        public string ValidateCertificate { get; set; }
        public string AuthenticationSchema { get; set; }
        public string ClientPrivateKeyFile { get; set; }
        public string ClientCertificateFile { get; set; }
        public string ValidateCertificateDate { get; set; }
        public string ClientPrivateKeyFilePassword { get; set; }
        #endregion

        public int DelayForConnectRetry { get; set; }

        public bool UseConnectionPool { get; set; }

        public string ClientName { get; set; }
        
        /// <summary>
        /// Collection of Name value pair ,
        /// Used to set properties to a message
        /// </summary>
        public List<SetMessageProperties> SetMessageProperties { get; set; }

        /// <summary>
        /// The keep-alive, connect and reconnect values default to zero.
        /// </summary>
        public int KeepAliveIntervalInMsecs { get; set; }

        public int KeepAliveIntervalsLimit { get; set; }

        public int ConnectTimeoutInMsecs { get; set; }

        public int ConnectRetries { get; set; }

        public int ReconnectRetries { get; set; }

        public int ConnectRetriesPerHost { get; set; }

        public bool AutoAckForListner { get; set; }

        public int ReconnectRetriesWaitInMsecs { get; set; }

        public string ClientDescription { get; set; }

        public bool ClientMode { get; set; }

        public bool IsApplySessionProvision { get; set; }
        #endregion

        public PelroRioSolLogLevel pelroRioSolLogLevel { get; set; }
        
    }

    /// <summary>
    /// One name and value pair for SetMessageProperties; neither part is checked, so both may be
    /// null.
    /// </summary>
    public class SetMessageProperties
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
