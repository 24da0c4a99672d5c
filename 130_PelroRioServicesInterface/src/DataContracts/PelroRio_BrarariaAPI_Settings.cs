/*
 * Groups connection settings for a messaging client, and the header values attached to its
 * messages, as two WCF data contracts. Most members are strings and serialize with the contract.
 * The retry, acknowledgement and timeout members carry no DataMember attribute, so they stay in
 * process and take their values from the constructor or from code that sets them.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.DataContracts
{
    /// <summary>
    /// Brararia connection settings, including failover host and port, VPN, TLS and
    /// client-certificate options.
    /// </summary>
    [DataContract(Namespace = "http://tradeinterface.example/DataContracts/PelroRio_BrarariaAPI_Settings")]
    public class PelroRio_BrarariaAPI_Settings
    {
        [DataMember]
        public String ServerName { get; set; }
        [DataMember]
        public String FailOverServerName { get; set; }
        [DataMember]
        public String UserName { get; set; }
        [DataMember]
        public String Password { get; set; }
        [DataMember]
        public String Port_No { get; set; }
        [DataMember]
        public String FailOverPort_No { get; set; }

        [DataMember]
        public String Delivery_Mode { get; set; }
        [DataMember]
        public String Destination { get; set; }
        [DataMember]
        public String Topic_Name { get; set; }
        [DataMember]
        public String Queue_Name { get; set; }
        [DataMember]
        public String VPN_Name { get; set; }
        [DataMember]
        public String SSL_Protocal { get; set; }
        [DataMember]
        public String SSL_Trust_Store_Directory { get; set; }
        [DataMember]
        public String TrustedCommonNameList { get; set; }
        [DataMember]
        public String CipherSuites { get; set; }
        [DataMember]
        public String AuthenticationSchema { get; set; }
        [DataMember]
        public String ClientCertificateFile { get; set; }
        [DataMember]
        public String ClientPrivateKeyFile { get; set; }
        [DataMember]
        public String ValidateCertificate { get; set; }
        [DataMember]
        public String ValidateCertificateDate { get; set; }
        [DataMember]
        public String ClientPrivateKeyFilePassword { get; set; }
        /// <summary>
        /// From here to ResponseTimeOut nothing is a data member, so these values never cross the
        /// wire. A deserialized instance holds false and zeros here, because DataContractSerializer
        /// does not run the constructor.
        /// </summary>
        public bool AutoAckForListner { get; set; }
        public int ConnectRetriesPerHost { get; set; }
        public int ConnectRetries { get; set; }
        /// <summary>
        /// NumberOfRetry, ReconnectRetries and ResponseTimeOut get no default in the constructor,
        /// so they stay 0 until code sets them.
        /// </summary>
        public int NumberOfRetry { get; set; }
        public int ReconnectRetries { get; set; }

        public Int32 ReconnectRetriesWaitInMsecs { get; set; }

        public Int32 ResponseTimeOut { get; set; }

        /// <summary>
        /// This nested contract serializes under the namespace declared on
        /// PelroRio_MessageHeader_Properties, and stays null unless a caller or the incoming data
        /// supplies it.
        /// </summary>
        [DataMember]
        public PelroRio_MessageHeader_Properties MessageHeaderProp { get; set; }

        [DataMember]
        public String ClientName { get; set; }
        [DataMember]
        public Boolean UseConnectionPool { get; set; }
        [DataMember]
        public String JMSClientID { get; set; }

        [DataMember]
        public string ClientDescription { get; set; }

        /// <summary>
        /// Defaults for objects created with new: a 5000 ms wait between reconnect attempts, 5
        /// connect retries in total and 5 per host, auto-acknowledge on for the listener, and the
        /// connection pool off.
        /// </summary>
        public PelroRio_BrarariaAPI_Settings()
        {
            this.ReconnectRetriesWaitInMsecs = 5000;
            this.UseConnectionPool = false;
            this.AutoAckForListner = true;
            this.ConnectRetriesPerHost = 5;
            this.ConnectRetries = 5;


        }
    }
    /// <summary>
    /// Header values attached to Brararia messages. All three are free-form strings with no format
    /// enforced here.
    /// </summary>
    [DataContract(Namespace = "http://tradeinterface.example/DataContracts/PelroRio_MessageHeader_Properties")]
    public class PelroRio_MessageHeader_Properties
    {
        [DataMember]
        public String DomainName { get; set; }
        [DataMember]
        public String SubDomainName { get; set; }
        [DataMember]
        public String CountryCode { get; set; }
    }
}
