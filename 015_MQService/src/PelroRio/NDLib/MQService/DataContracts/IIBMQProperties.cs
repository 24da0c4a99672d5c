/*
 * Data contracts exchanged with the service. IIBMQProperties carries every setting a caller
 * supplies for one queue call: queue managers, channels and queues, server address, message
 * descriptor values, correlation choices, pooling, TLS, failover and credentials. MQMsg wraps a
 * single IBM.WMQ message. MQSyncResponse reports the outcome of a request with success flags,
 * reply text and any exception.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
namespace PelroRio.NDLib.MQService.DataContracts
{
    [DataContract]
    public class IIBMQProperties
    {
        /// <summary>
        /// Sets non-default starting values: SSL, transport client and string writing off, the hash
        /// table option on, and failover at 2 retries 30 seconds apart. Every other member keeps
        /// its language default: 0 for ints, null for strings and arrays.
        /// </summary>
        public IIBMQProperties()
        {
            this.IsSSL = false;
            IsTransportClient = false;
            IsWriteString = false;
            SetHashTableToQueueManager = true;
            FailoverNoOfRetry = 2;
            FailoverRetryInternvalInSeconds = 30;
        }
        [DataMember]
        public string SenderQueueManagerName { get; set; }
        [DataMember]
        public string ReceiverQueueManagerName { get; set; }
        [DataMember]
        public string SenderQueueChannelName { get; set; }
        [DataMember]
        public string ReceiverQueueChannelName { get; set; }
        [DataMember]
        public string SenderQueueName { get; set; }
        [DataMember]
        public string ReceiverQueueName { get; set; }
        /// <summary>
        /// Text, not a number, unlike the int port in the internal configuration.
        /// </summary>
        [DataMember]
        public string ServerPortNumber { get; set; }
        [DataMember]
        public string ServerIP { get; set; }
        [DataMember]
        public int ReceiveTimeout { get; set; }
        [DataMember]
        public int IBMMessageCharacterSet { get; set; }
        [DataMember]
        public string IBMMessageFormat { get; set; }
        /// <summary>
        /// Nullable, so leaving it unset is distinct from choosing DATAGRAM.
        /// </summary>
        [DataMember]
        public IBMMessageType? IBMMessageType { get; set; }
        /// <summary>
        /// Not set by the constructor, so it starts at the first enum member,
        /// MessageIDToCorrelationID, while UseCorrelationMethod starts false.
        /// </summary>
        [DataMember]
        public MQCorrelationMethod CorrelationMethod { get; set; }
        [DataMember]
        public bool UseCorrelationMethod { get; set; }
        /// <summary>
        /// Raw identifier bytes; null until a caller sets them.
        /// </summary>
        [DataMember]
        public byte[] CorrelationID { get; set; }
        [DataMember]
        public byte[] MessageID { get; set; }
        [DataMember]
        public int MessageExpiry { get; set; }
        [DataMember]
        public int CurrentDepth { get; set; }


        [DataMember]
        public bool UseMQConnectionPool { get; set; }
        [DataMember]
        public string MessageType { get; set; }

        [DataMember]
        public string CCSID { get; set; }
        [DataMember]
        public bool IsSSL { get; set; }
        [DataMember]
        public string CipherSuite { get; set; }

        [DataMember]
        public string SslPeerName { get; set; }

        [DataMember]
        public string CipherSpec { get; set; }
        [DataMember]
        public string FipsRequired { get; set; }
        [DataMember]
        public string SslKeyRepository { get; set; }

        [DataMember]
        public int Priority { get; set; }

        [DataMember]
        public int Encoding { get; set; }

        [DataMember]
        public bool IsWriteString { get; set; }
        /// <summary>
        /// The only flag the constructor switches on; every other bool here starts false.
        /// </summary>
        [DataMember]
        public bool SetHashTableToQueueManager { get; set; }

        [DataMember]
        public int FailoverNoOfRetry { get; set; }
        [DataMember]
        public int FailoverRetryInternvalInSeconds { get; set; }

        [DataMember]
        public string UserKey { get; set; }

        [DataMember]
        public string UserKeyValue { get; set; }

        [DataMember]
        public string CertificateLableName { get; set; }

        [DataMember]
        public bool IsTransportClient { get; set; }

        [DataMember]
        public string MQFailOverServerIP { get; set; }

        [DataMember]
        public bool IsHighAvailability { get; set; }

        [DataMember]
        public string SSLCertStorePath { get; set; }


    }

    [DataContract]
    public class MQMsg
    {
        [DataMember]
        public IBM.WMQ.MQMessage msg { get; set; }
    }

    [DataContract]
    public class MQSyncResponse
    {
        /// <summary>
        /// Both flags start false with no exception, so a response that is never filled in reads as
        /// unsuccessful.
        /// </summary>
        public MQSyncResponse()
        {
            this.isSuccessful = false;
            this.isPutSuccessful = false;
            this.exceptionDetails = null;
        }
        [DataMember]
        public bool isSuccessful { get; set; }

        [DataMember]
        public bool isPutSuccessful { get; set; }

        [DataMember]
        public string ResponseMessage { get; set; }

        [DataMember]
        public Exception exceptionDetails { get; set; }

    }
}
