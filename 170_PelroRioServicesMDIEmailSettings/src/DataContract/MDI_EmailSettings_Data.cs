/*
 * Carries one email alert settings record across the service boundary as a data contract, with
 * every member serialized as a string, including the port number, SSL flag and password. The
 * service builds arrays of it from DataTables returned by the database layer.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Runtime.Serialization;



namespace PelroRio.Services.MDIEmailSettings.DataContract
{
    [DataContract]
    public class MDI_EmailSettings_Data
    {
          [DataMember]
        public string EmailAlertName { get; set; }
        [DataMember]
        public string SMTPServerName { get; set; }
        [DataMember]
        public string SMTPPortNo { get; set; }
        [DataMember]
        public string SenderName { get; set; }
        [DataMember]
        public string SenderEmail { get; set; }        
        [DataMember]
        public string IsSSL { get; set; }
        [DataMember]
        public string EmailGroupTO { get; set; }
        [DataMember]
        public string EmailGroupCC { get; set; }
        [DataMember]
        public string EmailGroupBCC { get; set; }
        [DataMember]
        public string email_subject { get; set; }
        [DataMember]
        public string UserPassword { get; set; }    
    }
}
