/*
 * Describes IBM MQ queue settings as two WCF data contracts. It keeps separate manager, queue,
 * channel and port values for the export, import and notification directions. It also holds
 * message options such as type, expiry, priority, encoding and CCSID, and a nested SSL
 * configuration. IBMMessageType and MQCorrelationMethod come from the MQService data contracts
 * namespace imported here.
 */
using PelroRio.NDLib.MQService.DataContracts;
using System;
using System.Runtime.Serialization;
using System.Text;

namespace PelroRio.Services.Interface.DataContracts
{
    [DataContract(Namespace = "http://tradeinterface.example/DataContracts/PelroRio_MQSeries_Settings")]
    public class PelroRio_MQSeries_Settings
    {
        /// <summary>
        /// Sets IsWriteString to false and MessageExpiry to 0, both the type defaults.
        /// DataContractSerializer does not call this constructor, so deserialized instances end up
        /// with the same values only because they are the defaults.
        /// </summary>
        public PelroRio_MQSeries_Settings()
        {
            IsWriteString = false;
            MessageExpiry = 0;
        }
        [DataMember]
        public String Export_Queue_Manager { get; set; }
        [DataMember]
        public String Export_Queue_Name { get; set; }
        [DataMember]
        public String Export_Queue_Channel_Name { get; set; }
        /// <summary>
        /// Port numbers are strings here, while Priority and Encoding are ints, so ports must be
        /// parsed by whatever code opens the connection.
        /// </summary>
        [DataMember]
        public String Export_Port_Number { get; set; }
        [DataMember]
        public String Import_Queue_Manager { get; set; }
        [DataMember]
        public String Import_Queue_Name { get; set; }
        [DataMember]
        public String Import_Queue_Channel_Name { get; set; }
        [DataMember]
        public String Import_Port_Number { get; set; }
        [DataMember]
        public Boolean SSL_Enabled { get; set; }
        [DataMember]
        public String ServerName { get; set; }
        [DataMember]
        public String MQCommunicationWay { get; set; }
        [DataMember]
        public String Notification_Queue_Manager { get; set; }
        [DataMember]
        public String Notification_Queue_Name { get; set; }
        [DataMember]
        public String Notification_Queue_Channel_Name { get; set; }
        [DataMember]
        public String Notification_ServerIP { get; set; }
        [DataMember]
        public String Notification_PortNo { get; set; }
        /// <summary>
        /// The property has the same name as its type, which C# allows, and the serialized element
        /// is named IBMMessageType.
        /// </summary>
        [DataMember]
        public IBMMessageType IBMMessageType { get; set; }
        [DataMember]
        public MQCorrelationMethod IBMMQCorrelationMethod { get; set; }
        [DataMember]
        public bool UseCorrelationMethod { get; set; }
        [DataMember]
        public Int32 MessageExpiry { get; set; }
        [DataMember]
        public bool UseMQConnectionPool { get; set; }
        [DataMember]
        public string MessageType { get; set; }
        [DataMember]
        public string CCSID { get; set; }
        [DataMember]
        public int Priority { get; set; }
        [DataMember]
        public Int32 Encoding { get; set; }
        [DataMember]
        public bool IsWriteString { get; set; }
        /// <summary>
        /// This nested contract serializes under its own namespace and stays null unless supplied,
        /// so code reading IsSSL or its other members must check for null first.
        /// </summary>
        [DataMember]
        public MQSSLConfiguration IBMMQSSLConfiguration { get; set; }
        [DataMember]
        public String FailOverServerIP { get; set; }
    }
    [DataContract(Namespace = "http://tradeinterface.example/DataContracts/MQSSLConfiguration")]
    public class MQSSLConfiguration
    {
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
        public string UserKey { get; set; }
        [DataMember]
        public string UserKeyValue { get; set; }
        [DataMember]
        public string CertificateLableName { get; set; }
        [DataMember]
        public bool IsTransportClient { get; set; }

        [DataMember]
        public String SSLCertStorePath { get; set; }

        /// <summary>
        /// IsSSL and IsTransportClient start false for instances created with new, and all string
        /// members stay null until set.
        /// </summary>
        public MQSSLConfiguration ()
        {
            IsSSL = false;
            IsTransportClient = false;
        }
    }
}
