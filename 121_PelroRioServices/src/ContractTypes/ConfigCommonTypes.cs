namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/PelroRio_FTP_Settings")]
    [System.Xml.Serialization.XmlRootAttribute("PelroRio_FTP_Settings", Namespace="http://PelroRio.com/DataContracts/PelroRio_FTP_Settings", IsNullable=true)]
    public class PelroRio_FTP_Settings {
        
        private string hostNameField;
        
        private string passwordField;
        
        private string port_NoField;
        
        private string remote_File_NameField;
        
        private string remote_FolderField;
        
        private bool sSL_EnabledField;

        private bool sSL_EnabledFieldSpecified;

        private string userNameField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string HostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Port_No {
            get {
                return this.port_NoField;
            }
            set {
                this.port_NoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Remote_File_Name {
            get {
                return this.remote_File_NameField;
            }
            set {
                this.remote_File_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Remote_Folder {
            get {
                return this.remote_FolderField;
            }
            set {
                this.remote_FolderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool SSL_Enabled {
            get {
                return this.sSL_EnabledField;
            }
            set {
                this.sSL_EnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SSL_EnabledSpecified {
            get {
                return this.sSL_EnabledFieldSpecified;
            }
            set {
                this.sSL_EnabledFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/PelroRio_BrarariaAPI_Settings")]
    [System.Xml.Serialization.XmlRootAttribute("PelroRio_BrarariaAPI_Settings", Namespace="http://PelroRio.com/DataContracts/PelroRio_BrarariaAPI_Settings", IsNullable=true)]
    public class PelroRio_BrarariaAPI_Settings {
        
        private string authenticationSchemaField;
        
        private string cipherSuitesField;
        
        private string clientCertificateFileField;
        
        private string clientNameField;
        
        private string clientPrivateKeyFileField;
        
        private string clientPrivateKeyFilePasswordField;
        
        private string delivery_ModeField;
        
        private string destinationField;
        
        private string failOverPort_NoField;
        
        private string failOverServerNameField;
        
        private PelroRio_MessageHeader_Properties messageHeaderPropField;
        
        private string passwordField;
        
        private string port_NoField;
        
        private string queue_NameField;
        
        private string sSL_ProtocalField;
        
        private string sSL_Trust_Store_DirectoryField;
        
        private string serverNameField;
        
        private string topic_NameField;
        
        private string trustedCommonNameListField;
        
        private bool useConnectionPoolField;

        private bool useConnectionPoolFieldSpecified;

        private string userNameField;

        private string vPN_NameField;

        private string validateCertificateField;

        private string validateCertificateDateField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AuthenticationSchema {
            get {
                return this.authenticationSchemaField;
            }
            set {
                this.authenticationSchemaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CipherSuites {
            get {
                return this.cipherSuitesField;
            }
            set {
                this.cipherSuitesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientCertificateFile {
            get {
                return this.clientCertificateFileField;
            }
            set {
                this.clientCertificateFileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientName {
            get {
                return this.clientNameField;
            }
            set {
                this.clientNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientPrivateKeyFile {
            get {
                return this.clientPrivateKeyFileField;
            }
            set {
                this.clientPrivateKeyFileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientPrivateKeyFilePassword {
            get {
                return this.clientPrivateKeyFilePasswordField;
            }
            set {
                this.clientPrivateKeyFilePasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Delivery_Mode {
            get {
                return this.delivery_ModeField;
            }
            set {
                this.delivery_ModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FailOverPort_No {
            get {
                return this.failOverPort_NoField;
            }
            set {
                this.failOverPort_NoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FailOverServerName {
            get {
                return this.failOverServerNameField;
            }
            set {
                this.failOverServerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PelroRio_MessageHeader_Properties MessageHeaderProp {
            get {
                return this.messageHeaderPropField;
            }
            set {
                this.messageHeaderPropField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Port_No {
            get {
                return this.port_NoField;
            }
            set {
                this.port_NoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Queue_Name {
            get {
                return this.queue_NameField;
            }
            set {
                this.queue_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SSL_Protocal {
            get {
                return this.sSL_ProtocalField;
            }
            set {
                this.sSL_ProtocalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SSL_Trust_Store_Directory {
            get {
                return this.sSL_Trust_Store_DirectoryField;
            }
            set {
                this.sSL_Trust_Store_DirectoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ServerName {
            get {
                return this.serverNameField;
            }
            set {
                this.serverNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Topic_Name {
            get {
                return this.topic_NameField;
            }
            set {
                this.topic_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TrustedCommonNameList {
            get {
                return this.trustedCommonNameListField;
            }
            set {
                this.trustedCommonNameListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool UseConnectionPool {
            get {
                return this.useConnectionPoolField;
            }
            set {
                this.useConnectionPoolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseConnectionPoolSpecified {
            get {
                return this.useConnectionPoolFieldSpecified;
            }
            set {
                this.useConnectionPoolFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string VPN_Name {
            get {
                return this.vPN_NameField;
            }
            set {
                this.vPN_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ValidateCertificate {
            get {
                return this.validateCertificateField;
            }
            set {
                this.validateCertificateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ValidateCertificateDate {
            get {
                return this.validateCertificateDateField;
            }
            set {
                this.validateCertificateDateField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/PelroRio_MessageHeader_Properties")]
    [System.Xml.Serialization.XmlRootAttribute("PelroRio_MessageHeader_Properties", Namespace="http://PelroRio.com/DataContracts/PelroRio_MessageHeader_Properties", IsNullable=true)]
    public class PelroRio_MessageHeader_Properties {
        
        private string countryCodeField;
        
        private string domainNameField;
        
        private string subDomainNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CountryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DomainName {
            get {
                return this.domainNameField;
            }
            set {
                this.domainNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SubDomainName {
            get {
                return this.subDomainNameField;
            }
            set {
                this.subDomainNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/PelroRio_Email_Settings")]
    [System.Xml.Serialization.XmlRootAttribute("PelroRio_Email_Settings", Namespace="http://PelroRio.com/DataContracts/PelroRio_Email_Settings", IsNullable=true)]
    public class PelroRio_Email_Settings {
        
        private string default_Mail_Cc_AddressField;
        
        private string default_Mail_Sender_AddressField;
        
        private string default_Mail_Sender_PasswordField;
        
        private string default_Mail_To_AddressField;
        
        private string display_NameField;
        
        private string email_SubjectField;
        
        private bool isAttachementField;

        private bool isAttachementFieldSpecified;

        private bool isHTMLBodyField;

        private bool isHTMLBodyFieldSpecified;

        private string outgoing_Mail_Server_NameField;

        private string outgoing_Mail_Server_PortField;

        private bool sSL_EnabledField;

        private bool sSL_EnabledFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Default_Mail_Cc_Address {
            get {
                return this.default_Mail_Cc_AddressField;
            }
            set {
                this.default_Mail_Cc_AddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Default_Mail_Sender_Address {
            get {
                return this.default_Mail_Sender_AddressField;
            }
            set {
                this.default_Mail_Sender_AddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Default_Mail_Sender_Password {
            get {
                return this.default_Mail_Sender_PasswordField;
            }
            set {
                this.default_Mail_Sender_PasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Default_Mail_To_Address {
            get {
                return this.default_Mail_To_AddressField;
            }
            set {
                this.default_Mail_To_AddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Display_Name {
            get {
                return this.display_NameField;
            }
            set {
                this.display_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Email_Subject {
            get {
                return this.email_SubjectField;
            }
            set {
                this.email_SubjectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool IsAttachement {
            get {
                return this.isAttachementField;
            }
            set {
                this.isAttachementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsAttachementSpecified {
            get {
                return this.isAttachementFieldSpecified;
            }
            set {
                this.isAttachementFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool IsHTMLBody {
            get {
                return this.isHTMLBodyField;
            }
            set {
                this.isHTMLBodyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsHTMLBodySpecified {
            get {
                return this.isHTMLBodyFieldSpecified;
            }
            set {
                this.isHTMLBodyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Outgoing_Mail_Server_Name {
            get {
                return this.outgoing_Mail_Server_NameField;
            }
            set {
                this.outgoing_Mail_Server_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Outgoing_Mail_Server_Port {
            get {
                return this.outgoing_Mail_Server_PortField;
            }
            set {
                this.outgoing_Mail_Server_PortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool SSL_Enabled {
            get {
                return this.sSL_EnabledField;
            }
            set {
                this.sSL_EnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SSL_EnabledSpecified {
            get {
                return this.sSL_EnabledFieldSpecified;
            }
            set {
                this.sSL_EnabledFieldSpecified = value;
            }
        }
    }
}
