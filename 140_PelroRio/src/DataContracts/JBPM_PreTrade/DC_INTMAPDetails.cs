/*
 * Serializable record of seven string settings for one template mapping: HTTP method, URL path,
 * certificate path and password, product, event and log file path. The template-mapping operation
 * returns an array of these.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.JBPM_PreTrade
{
    [DataContract]
    public class DC_INTMAPDetails
    {

        [DataMember]
        public string HTTPMethod { get; set; }
        
        [DataMember]
        public string URLPATH { get; set; }
        
        [DataMember]
        public string CertificatePath { get; set; }

        [DataMember]
        public string CertPassword { get; set; }

        [DataMember]
        public string ProductName { get; set; }
        
        [DataMember]
        public string EventName { get; set; }

        [DataMember]
        public string LogFilePath { get; set; }
    }
}
