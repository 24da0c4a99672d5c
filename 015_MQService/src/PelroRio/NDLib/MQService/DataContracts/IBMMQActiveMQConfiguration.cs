/*
 * Internal settings bag for one queue endpoint. It holds the server address and port, separate
 * sender and receiver queue manager, channel and queue names, pooling and TLS options, user key
 * values, a certificate label and two switches. There is no constructor, so each bool starts
 * false, the port 0 and each string null until set.
 */
namespace PelroRio.NDLib.MQService.DataContracts
{
    internal class IBMMQActiveMQConfiguration
    {
        internal string ActiveMQServerIP { get; set; }
        /// <summary>
        /// An int here, while IIBMQProperties.ServerPortNumber is a string, so copying between them
        /// needs parsing.
        /// </summary>
        internal int ActiveMQServerPortNumber { get; set; }
        internal string ActiveMQSenderQueueManagerName { get; set; }
        internal string ActiveMQSenderChannelName { get; set; }
        internal string ActiveMQSenderQueueName { get; set; }
        internal string ActiveMQReceiverQueueManagerName { get; set; }
        internal string ActiveMQReceiverChannelName { get; set; }
        internal string ActiveMQReceiverQueueName { get; set; }

        internal bool ActiveMQUseConnectionPool { get; set; }
        internal bool ActiveMQIsSSL { get; set; }
        internal string ActiveMQCipherSuite { get; set; }
        internal string ActiveMQSslPeerName { get; set; }
        internal string ActiveMQCipherSpec { get; set; }
        internal string ActiveMQFipsRequired { get; set; }
        internal string ActiveMQSslKeyRepository { get; set; }

        internal string ActiveMQUserKey { get; set; }
        internal string ActiveMQUserKeyValue { get; set; }
        internal string ActiveMQCertificateLableName { get; set; }

        internal bool ActiveIsTransportClient { get; set; }
        internal bool UseHashTabletoSetProp { get; set; }
    }
}
