namespace DorsaZa.SwiftGenService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/INTMap/09/SEP/2015/FinIQMQTemplateDetailsDTO/")]
    public class FinIQMQTemplateDetailsDTO : PelroRioCommunicationTemplateDetailDTO {
        private string getQNameField;
        
        private string get_ChannelQNameField;
        
        private string get_QManagerNameField;
        
        private string ipField;
        
        private string putQNameField;
        
        private string put_ChannelQNameField;
        
        private string put_QManagerNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string GetQName {
            get {
                return this.getQNameField;
            }
            set {
                this.getQNameField = value;
                this.RaisePropertyChanged("GetQName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Get_ChannelQName {
            get {
                return this.get_ChannelQNameField;
            }
            set {
                this.get_ChannelQNameField = value;
                this.RaisePropertyChanged("Get_ChannelQName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string Get_QManagerName {
            get {
                return this.get_QManagerNameField;
            }
            set {
                this.get_QManagerNameField = value;
                this.RaisePropertyChanged("Get_QManagerName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string IP {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
                this.RaisePropertyChanged("IP");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string PutQName {
            get {
                return this.putQNameField;
            }
            set {
                this.putQNameField = value;
                this.RaisePropertyChanged("PutQName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string Put_ChannelQName {
            get {
                return this.put_ChannelQNameField;
            }
            set {
                this.put_ChannelQNameField = value;
                this.RaisePropertyChanged("Put_ChannelQName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string Put_QManagerName {
            get {
                return this.put_QManagerNameField;
            }
            set {
                this.put_QManagerNameField = value;
                this.RaisePropertyChanged("Put_QManagerName");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/INTMap/20/JUL/2017/FinIQHTTPPOSTTemplateDetailsDTO/")]
    public class FinIQHTTPPOSTTemplateDetailsDTO : PelroRioCommunicationTemplateDetailDTO {
        private AuthParamDefDTO authParamsField;
        
        private string exportURLField;
        
        private string functionNameField;
        
        private string functionSourceField;
        
        private string functionTypeField;
        
        private string userNameField;
        
        private string userPasswordField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public AuthParamDefDTO AuthParams {
            get {
                return this.authParamsField;
            }
            set {
                this.authParamsField = value;
                this.RaisePropertyChanged("AuthParams");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string ExportURL {
            get {
                return this.exportURLField;
            }
            set {
                this.exportURLField = value;
                this.RaisePropertyChanged("ExportURL");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string FunctionName {
            get {
                return this.functionNameField;
            }
            set {
                this.functionNameField = value;
                this.RaisePropertyChanged("FunctionName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string FunctionSource {
            get {
                return this.functionSourceField;
            }
            set {
                this.functionSourceField = value;
                this.RaisePropertyChanged("FunctionSource");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string FunctionType {
            get {
                return this.functionTypeField;
            }
            set {
                this.functionTypeField = value;
                this.RaisePropertyChanged("FunctionType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
                this.RaisePropertyChanged("UserName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string UserPassword {
            get {
                return this.userPasswordField;
            }
            set {
                this.userPasswordField = value;
                this.RaisePropertyChanged("UserPassword");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PelroRioBrarariaSSLTemplateDetailsDTO))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/INTMap/09/SEP/2015/PelroRioBrarariaTemplateDetailsDTO/")]
    public class PelroRioBrarariaTemplateDetailsDTO : PelroRioCommunicationTemplateDetailDTO {
        private string deliveryModeField;
        
        private string destinationField;
        
        private string passwordField;
        
        private string queueNameField;
        
        private string serverAddressField;
        
        private string userNameField;
        
        private string vPNNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string DeliveryMode {
            get {
                return this.deliveryModeField;
            }
            set {
                this.deliveryModeField = value;
                this.RaisePropertyChanged("DeliveryMode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
                this.RaisePropertyChanged("Destination");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
                this.RaisePropertyChanged("Password");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string QueueName {
            get {
                return this.queueNameField;
            }
            set {
                this.queueNameField = value;
                this.RaisePropertyChanged("QueueName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string ServerAddress {
            get {
                return this.serverAddressField;
            }
            set {
                this.serverAddressField = value;
                this.RaisePropertyChanged("ServerAddress");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
                this.RaisePropertyChanged("UserName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string VPNName {
            get {
                return this.vPNNameField;
            }
            set {
                this.vPNNameField = value;
                this.RaisePropertyChanged("VPNName");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/INTMap/09/SEP/2015/PelroRioBrarariaSSLTemplateDetailsDTO/")]
    public class PelroRioBrarariaSSLTemplateDetailsDTO : PelroRioBrarariaTemplateDetailsDTO {
        private string sSLProtocolField;
        
        private string sSLTrustStoreDirField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string SSLProtocol {
            get {
                return this.sSLProtocolField;
            }
            set {
                this.sSLProtocolField = value;
                this.RaisePropertyChanged("SSLProtocol");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string SSLTrustStoreDir {
            get {
                return this.sSLTrustStoreDirField;
            }
            set {
                this.sSLTrustStoreDirField = value;
                this.RaisePropertyChanged("SSLTrustStoreDir");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/INTMap/09/SEP/2015/PelroRioHardDriveTemplateDetailsDTO/")]
    public class PelroRioHardDriveTemplateDetailsDTO : PelroRioCommunicationTemplateDetailDTO {
        private string hD_ExportFilePathField;
        
        private string hD_ImportArchiveFilePathField;
        
        private string hD_ImportFilePathField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string HD_ExportFilePath {
            get {
                return this.hD_ExportFilePathField;
            }
            set {
                this.hD_ExportFilePathField = value;
                this.RaisePropertyChanged("HD_ExportFilePath");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string HD_ImportArchiveFilePath {
            get {
                return this.hD_ImportArchiveFilePathField;
            }
            set {
                this.hD_ImportArchiveFilePathField = value;
                this.RaisePropertyChanged("HD_ImportArchiveFilePath");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string HD_ImportFilePath {
            get {
                return this.hD_ImportFilePathField;
            }
            set {
                this.hD_ImportFilePathField = value;
                this.RaisePropertyChanged("HD_ImportFilePath");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/INTMap/09/SEP/2015/PelroRioEmailTemplateDetailsDTO/")]
    public class PelroRioEmailTemplateDetailsDTO : PelroRioCommunicationTemplateDetailDTO {
        private string defaultMailCcAddressField;
        
        private string defaultMailSenderAddressField;
        
        private string defaultMailSenderPasswordField;
        
        private string defaultMailToAddressField;
        
        private string outgoingMailServerNameField;
        
        private string outgoingMailServerPortField;
        
        private bool sSLEnabledField;
        
        private bool sSLEnabledFieldSpecified;
        
        private string senderDisplayNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string DefaultMailCcAddress {
            get {
                return this.defaultMailCcAddressField;
            }
            set {
                this.defaultMailCcAddressField = value;
                this.RaisePropertyChanged("DefaultMailCcAddress");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string DefaultMailSenderAddress {
            get {
                return this.defaultMailSenderAddressField;
            }
            set {
                this.defaultMailSenderAddressField = value;
                this.RaisePropertyChanged("DefaultMailSenderAddress");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string DefaultMailSenderPassword {
            get {
                return this.defaultMailSenderPasswordField;
            }
            set {
                this.defaultMailSenderPasswordField = value;
                this.RaisePropertyChanged("DefaultMailSenderPassword");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string DefaultMailToAddress {
            get {
                return this.defaultMailToAddressField;
            }
            set {
                this.defaultMailToAddressField = value;
                this.RaisePropertyChanged("DefaultMailToAddress");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string OutgoingMailServerName {
            get {
                return this.outgoingMailServerNameField;
            }
            set {
                this.outgoingMailServerNameField = value;
                this.RaisePropertyChanged("OutgoingMailServerName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string OutgoingMailServerPort {
            get {
                return this.outgoingMailServerPortField;
            }
            set {
                this.outgoingMailServerPortField = value;
                this.RaisePropertyChanged("OutgoingMailServerPort");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool SSLEnabled {
            get {
                return this.sSLEnabledField;
            }
            set {
                this.sSLEnabledField = value;
                this.RaisePropertyChanged("SSLEnabled");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SSLEnabledSpecified {
            get {
                return this.sSLEnabledFieldSpecified;
            }
            set {
                this.sSLEnabledFieldSpecified = value;
                this.RaisePropertyChanged("SSLEnabledSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string SenderDisplayName {
            get {
                return this.senderDisplayNameField;
            }
            set {
                this.senderDisplayNameField = value;
                this.RaisePropertyChanged("SenderDisplayName");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/INTMap/09/SEP/2015/PelroRioSonicMQTemplateDetailsDTO/")]
    public class PelroRioSonicMQTemplateDetailsDTO : PelroRioCommunicationTemplateDetailDTO {
        private string sMQ_CorrelatingMethodField;
        
        private string sMQ_InterfaceCommunicationField;
        
        private string sMQ_PasswordField;
        
        private string sMQ_ReceiverQueueField;
        
        private string sMQ_SenderQueueField;
        
        private string sMQ_TimeOutField;
        
        private string sMQ_URLField;
        
        private string sMQ_UserNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string SMQ_CorrelatingMethod {
            get {
                return this.sMQ_CorrelatingMethodField;
            }
            set {
                this.sMQ_CorrelatingMethodField = value;
                this.RaisePropertyChanged("SMQ_CorrelatingMethod");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string SMQ_InterfaceCommunication {
            get {
                return this.sMQ_InterfaceCommunicationField;
            }
            set {
                this.sMQ_InterfaceCommunicationField = value;
                this.RaisePropertyChanged("SMQ_InterfaceCommunication");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string SMQ_Password {
            get {
                return this.sMQ_PasswordField;
            }
            set {
                this.sMQ_PasswordField = value;
                this.RaisePropertyChanged("SMQ_Password");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string SMQ_ReceiverQueue {
            get {
                return this.sMQ_ReceiverQueueField;
            }
            set {
                this.sMQ_ReceiverQueueField = value;
                this.RaisePropertyChanged("SMQ_ReceiverQueue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string SMQ_SenderQueue {
            get {
                return this.sMQ_SenderQueueField;
            }
            set {
                this.sMQ_SenderQueueField = value;
                this.RaisePropertyChanged("SMQ_SenderQueue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string SMQ_TimeOut {
            get {
                return this.sMQ_TimeOutField;
            }
            set {
                this.sMQ_TimeOutField = value;
                this.RaisePropertyChanged("SMQ_TimeOut");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string SMQ_URL {
            get {
                return this.sMQ_URLField;
            }
            set {
                this.sMQ_URLField = value;
                this.RaisePropertyChanged("SMQ_URL");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string SMQ_UserName {
            get {
                return this.sMQ_UserNameField;
            }
            set {
                this.sMQ_UserNameField = value;
                this.RaisePropertyChanged("SMQ_UserName");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FinIQSFTPTemplateDetailsDTO))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/INTMap/09/SEP/2015/FinIQFTPTemplateDetailsDTO/")]
    public class FinIQFTPTemplateDetailsDTO : PelroRioCommunicationTemplateDetailDTO {
        private string fTPServerNameField;
        
        private string fTPTargetFileNameField;
        
        private string fTPTargetFolderField;
        
        private string fTPUserNameField;
        
        private string fTPUserPasswordField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string FTPServerName {
            get {
                return this.fTPServerNameField;
            }
            set {
                this.fTPServerNameField = value;
                this.RaisePropertyChanged("FTPServerName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string FTPTargetFileName {
            get {
                return this.fTPTargetFileNameField;
            }
            set {
                this.fTPTargetFileNameField = value;
                this.RaisePropertyChanged("FTPTargetFileName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string FTPTargetFolder {
            get {
                return this.fTPTargetFolderField;
            }
            set {
                this.fTPTargetFolderField = value;
                this.RaisePropertyChanged("FTPTargetFolder");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string FTPUserName {
            get {
                return this.fTPUserNameField;
            }
            set {
                this.fTPUserNameField = value;
                this.RaisePropertyChanged("FTPUserName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string FTPUserPassword {
            get {
                return this.fTPUserPasswordField;
            }
            set {
                this.fTPUserPasswordField = value;
                this.RaisePropertyChanged("FTPUserPassword");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/INTMap/09/SEP/2015/FinIQSFTPTemplateDetailsDTO/")]
    public class FinIQSFTPTemplateDetailsDTO : FinIQFTPTemplateDetailsDTO {
        private string hostKeyField;
        
        private string privateKeyFilePathField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string HostKey {
            get {
                return this.hostKeyField;
            }
            set {
                this.hostKeyField = value;
                this.RaisePropertyChanged("HostKey");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string PrivateKeyFilePath {
            get {
                return this.privateKeyFilePathField;
            }
            set {
                this.privateKeyFilePathField = value;
                this.RaisePropertyChanged("PrivateKeyFilePath");
            }
        }
    }
}
