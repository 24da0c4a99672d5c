/*
 * Describes an HTTP target for message export as a WCF data contract. It holds the URL,
 * credentials and the variable names for message, user and password, along with the request method
 * and content type, a client certificate, a response file path, and retry counts and delays.
 * AuthParams reuses the AuthParamDefDTO contract.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.DataContracts
{
    [DataContract(Namespace = "http://tradeinterface.example/DataContracts/PelroRio_HTTPPOST_Settings")]
    public class PelroRio_HTTPPOST_Settings
    {
        [DataMember]
        public String URL { get; set; }
        [DataMember]
        public String UserName { get; set; }
        [DataMember]
        public String Password { get; set; }
        [DataMember]
        public String Message_Variable { get; set; }
        [DataMember]
        public String UserName_Variable { get; set; }
        [DataMember]
        public String Password_Variable { get; set; }
        [DataMember]
        public String FunctionType { get; set; }
        [DataMember]
        public String FunctionSource { get; set; }
        [DataMember]
        public String FunctionMethodName { get; set; }
        [DataMember]
        public String FTDP_Object_Contract_Name { get; set; }
        [DataMember]
        public AuthParamDefDTO AuthParams { get; set; }
        [DataMember]
        public String HTTP_Request { get; set; }
        [DataMember]
        public String HTTP_Method { get; set; }
        [DataMember]
        public string SSLClientCertificatePath { get; set; }
        [DataMember]
        public string SSLClientCertificatePassword { get; set; }
        [DataMember]
        public string ResponseFilePath { get; set; }
        [DataMember]
        public String HTTP_Content_Type { get; set; }
        /// <summary>
        /// The constructor does not set the export retry flag or its count and delay in seconds, so
        /// they start as false or 0.
        /// </summary>
        [DataMember]
        public Int32 NoOfRetryAttemptToExecuteSP { get; set; }
        [DataMember]
        public string RequestProcessingType { get; set; }
        [DataMember]
        public string HeaderParameters { get; set; }
        [DataMember]
        public bool ExportMsgRetryAttemptYN { get; set; }
        [DataMember]
        public Int32 ExportMsgNoOfRetryAttempt { get; set; }
        [DataMember]
        public Int32 ExportMsgRetryAttemptDelayInSeconds { get; set; }

        /// <summary>
        /// New instances start with RequestProcessingType set to HttpWebRequest. A deserialized
        /// instance skips the constructor, so the value is null unless the data carries it.
        /// </summary>
        public PelroRio_HTTPPOST_Settings()
        {
            RequestProcessingType = "HttpWebRequest";
        }

    }
}
