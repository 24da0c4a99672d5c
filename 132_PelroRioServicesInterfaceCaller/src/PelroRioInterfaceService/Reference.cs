namespace PelroRio.Services.InterfaceCaller.PelroRioInterfaceService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://PelroRio.com/DataContracts/PelroRio_MQSeries_Settings", Name="PelroRio_MQSeries_Settings")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class PelroRio_MQSeries_Settings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CCSIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EncodingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Export_Port_NumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Export_Queue_Channel_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Export_Queue_ManagerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Export_Queue_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio.Services.InterfaceCaller.PelroRioInterfaceService.MQCorrelationMethod IBMMQCorrelationMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio.Services.InterfaceCaller.PelroRioInterfaceService.MQSSLConfiguration IBMMQSSLConfigurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio.Services.InterfaceCaller.PelroRioInterfaceService.IBMMessageType IBMMessageTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Import_Port_NumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Import_Queue_Channel_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Import_Queue_ManagerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Import_Queue_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsWriteStringField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MQCommunicationWayField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MessageExpiryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Notification_PortNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Notification_Queue_Channel_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Notification_Queue_ManagerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Notification_Queue_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Notification_ServerIPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SSL_EnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServerNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseCorrelationMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseMQConnectionPoolField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CCSID {
            get {
                return this.CCSIDField;
            }
            set {
                if ((object.ReferenceEquals(this.CCSIDField, value) != true)) {
                    this.CCSIDField = value;
                    this.RaisePropertyChanged("CCSID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Encoding {
            get {
                return this.EncodingField;
            }
            set {
                if ((this.EncodingField.Equals(value) != true)) {
                    this.EncodingField = value;
                    this.RaisePropertyChanged("Encoding");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Export_Port_Number {
            get {
                return this.Export_Port_NumberField;
            }
            set {
                if ((object.ReferenceEquals(this.Export_Port_NumberField, value) != true)) {
                    this.Export_Port_NumberField = value;
                    this.RaisePropertyChanged("Export_Port_Number");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Export_Queue_Channel_Name {
            get {
                return this.Export_Queue_Channel_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Export_Queue_Channel_NameField, value) != true)) {
                    this.Export_Queue_Channel_NameField = value;
                    this.RaisePropertyChanged("Export_Queue_Channel_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Export_Queue_Manager {
            get {
                return this.Export_Queue_ManagerField;
            }
            set {
                if ((object.ReferenceEquals(this.Export_Queue_ManagerField, value) != true)) {
                    this.Export_Queue_ManagerField = value;
                    this.RaisePropertyChanged("Export_Queue_Manager");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Export_Queue_Name {
            get {
                return this.Export_Queue_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Export_Queue_NameField, value) != true)) {
                    this.Export_Queue_NameField = value;
                    this.RaisePropertyChanged("Export_Queue_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PelroRio.Services.InterfaceCaller.PelroRioInterfaceService.MQCorrelationMethod IBMMQCorrelationMethod {
            get {
                return this.IBMMQCorrelationMethodField;
            }
            set {
                if ((this.IBMMQCorrelationMethodField.Equals(value) != true)) {
                    this.IBMMQCorrelationMethodField = value;
                    this.RaisePropertyChanged("IBMMQCorrelationMethod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PelroRio.Services.InterfaceCaller.PelroRioInterfaceService.MQSSLConfiguration IBMMQSSLConfiguration {
            get {
                return this.IBMMQSSLConfigurationField;
            }
            set {
                if ((object.ReferenceEquals(this.IBMMQSSLConfigurationField, value) != true)) {
                    this.IBMMQSSLConfigurationField = value;
                    this.RaisePropertyChanged("IBMMQSSLConfiguration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PelroRio.Services.InterfaceCaller.PelroRioInterfaceService.IBMMessageType IBMMessageType {
            get {
                return this.IBMMessageTypeField;
            }
            set {
                if ((this.IBMMessageTypeField.Equals(value) != true)) {
                    this.IBMMessageTypeField = value;
                    this.RaisePropertyChanged("IBMMessageType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Import_Port_Number {
            get {
                return this.Import_Port_NumberField;
            }
            set {
                if ((object.ReferenceEquals(this.Import_Port_NumberField, value) != true)) {
                    this.Import_Port_NumberField = value;
                    this.RaisePropertyChanged("Import_Port_Number");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Import_Queue_Channel_Name {
            get {
                return this.Import_Queue_Channel_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Import_Queue_Channel_NameField, value) != true)) {
                    this.Import_Queue_Channel_NameField = value;
                    this.RaisePropertyChanged("Import_Queue_Channel_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Import_Queue_Manager {
            get {
                return this.Import_Queue_ManagerField;
            }
            set {
                if ((object.ReferenceEquals(this.Import_Queue_ManagerField, value) != true)) {
                    this.Import_Queue_ManagerField = value;
                    this.RaisePropertyChanged("Import_Queue_Manager");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Import_Queue_Name {
            get {
                return this.Import_Queue_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Import_Queue_NameField, value) != true)) {
                    this.Import_Queue_NameField = value;
                    this.RaisePropertyChanged("Import_Queue_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsWriteString {
            get {
                return this.IsWriteStringField;
            }
            set {
                if ((this.IsWriteStringField.Equals(value) != true)) {
                    this.IsWriteStringField = value;
                    this.RaisePropertyChanged("IsWriteString");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MQCommunicationWay {
            get {
                return this.MQCommunicationWayField;
            }
            set {
                if ((object.ReferenceEquals(this.MQCommunicationWayField, value) != true)) {
                    this.MQCommunicationWayField = value;
                    this.RaisePropertyChanged("MQCommunicationWay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MessageExpiry {
            get {
                return this.MessageExpiryField;
            }
            set {
                if ((this.MessageExpiryField.Equals(value) != true)) {
                    this.MessageExpiryField = value;
                    this.RaisePropertyChanged("MessageExpiry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MessageType {
            get {
                return this.MessageTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageTypeField, value) != true)) {
                    this.MessageTypeField = value;
                    this.RaisePropertyChanged("MessageType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Notification_PortNo {
            get {
                return this.Notification_PortNoField;
            }
            set {
                if ((object.ReferenceEquals(this.Notification_PortNoField, value) != true)) {
                    this.Notification_PortNoField = value;
                    this.RaisePropertyChanged("Notification_PortNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Notification_Queue_Channel_Name {
            get {
                return this.Notification_Queue_Channel_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Notification_Queue_Channel_NameField, value) != true)) {
                    this.Notification_Queue_Channel_NameField = value;
                    this.RaisePropertyChanged("Notification_Queue_Channel_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Notification_Queue_Manager {
            get {
                return this.Notification_Queue_ManagerField;
            }
            set {
                if ((object.ReferenceEquals(this.Notification_Queue_ManagerField, value) != true)) {
                    this.Notification_Queue_ManagerField = value;
                    this.RaisePropertyChanged("Notification_Queue_Manager");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Notification_Queue_Name {
            get {
                return this.Notification_Queue_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Notification_Queue_NameField, value) != true)) {
                    this.Notification_Queue_NameField = value;
                    this.RaisePropertyChanged("Notification_Queue_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Notification_ServerIP {
            get {
                return this.Notification_ServerIPField;
            }
            set {
                if ((object.ReferenceEquals(this.Notification_ServerIPField, value) != true)) {
                    this.Notification_ServerIPField = value;
                    this.RaisePropertyChanged("Notification_ServerIP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Priority {
            get {
                return this.PriorityField;
            }
            set {
                if ((this.PriorityField.Equals(value) != true)) {
                    this.PriorityField = value;
                    this.RaisePropertyChanged("Priority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SSL_Enabled {
            get {
                return this.SSL_EnabledField;
            }
            set {
                if ((this.SSL_EnabledField.Equals(value) != true)) {
                    this.SSL_EnabledField = value;
                    this.RaisePropertyChanged("SSL_Enabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServerName {
            get {
                return this.ServerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ServerNameField, value) != true)) {
                    this.ServerNameField = value;
                    this.RaisePropertyChanged("ServerName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseCorrelationMethod {
            get {
                return this.UseCorrelationMethodField;
            }
            set {
                if ((this.UseCorrelationMethodField.Equals(value) != true)) {
                    this.UseCorrelationMethodField = value;
                    this.RaisePropertyChanged("UseCorrelationMethod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseMQConnectionPool {
            get {
                return this.UseMQConnectionPoolField;
            }
            set {
                if ((this.UseMQConnectionPoolField.Equals(value) != true)) {
                    this.UseMQConnectionPoolField = value;
                    this.RaisePropertyChanged("UseMQConnectionPool");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://PelroRio.com/DataContracts/PelroRio_BrarariaAPI_Settings", Name="PelroRio_BrarariaAPI_Settings")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class PelroRio_BrarariaAPI_Settings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AuthenticationSchemaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CipherSuitesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientCertificateFileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientPrivateKeyFileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientPrivateKeyFilePasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Delivery_ModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FailOverPort_NoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FailOverServerNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JMSClientIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio.Services.InterfaceCaller.PelroRioInterfaceService.PelroRio_MessageHeader_Properties MessageHeaderPropField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Port_NoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Queue_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SSL_ProtocalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SSL_Trust_Store_DirectoryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServerNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Topic_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TrustedCommonNameListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseConnectionPoolField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VPN_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValidateCertificateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValidateCertificateDateField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AuthenticationSchema {
            get {
                return this.AuthenticationSchemaField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthenticationSchemaField, value) != true)) {
                    this.AuthenticationSchemaField = value;
                    this.RaisePropertyChanged("AuthenticationSchema");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CipherSuites {
            get {
                return this.CipherSuitesField;
            }
            set {
                if ((object.ReferenceEquals(this.CipherSuitesField, value) != true)) {
                    this.CipherSuitesField = value;
                    this.RaisePropertyChanged("CipherSuites");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientCertificateFile {
            get {
                return this.ClientCertificateFileField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientCertificateFileField, value) != true)) {
                    this.ClientCertificateFileField = value;
                    this.RaisePropertyChanged("ClientCertificateFile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientDescription {
            get {
                return this.ClientDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientDescriptionField, value) != true)) {
                    this.ClientDescriptionField = value;
                    this.RaisePropertyChanged("ClientDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientName {
            get {
                return this.ClientNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientNameField, value) != true)) {
                    this.ClientNameField = value;
                    this.RaisePropertyChanged("ClientName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientPrivateKeyFile {
            get {
                return this.ClientPrivateKeyFileField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientPrivateKeyFileField, value) != true)) {
                    this.ClientPrivateKeyFileField = value;
                    this.RaisePropertyChanged("ClientPrivateKeyFile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientPrivateKeyFilePassword {
            get {
                return this.ClientPrivateKeyFilePasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientPrivateKeyFilePasswordField, value) != true)) {
                    this.ClientPrivateKeyFilePasswordField = value;
                    this.RaisePropertyChanged("ClientPrivateKeyFilePassword");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Delivery_Mode {
            get {
                return this.Delivery_ModeField;
            }
            set {
                if ((object.ReferenceEquals(this.Delivery_ModeField, value) != true)) {
                    this.Delivery_ModeField = value;
                    this.RaisePropertyChanged("Delivery_Mode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Destination {
            get {
                return this.DestinationField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinationField, value) != true)) {
                    this.DestinationField = value;
                    this.RaisePropertyChanged("Destination");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FailOverPort_No {
            get {
                return this.FailOverPort_NoField;
            }
            set {
                if ((object.ReferenceEquals(this.FailOverPort_NoField, value) != true)) {
                    this.FailOverPort_NoField = value;
                    this.RaisePropertyChanged("FailOverPort_No");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FailOverServerName {
            get {
                return this.FailOverServerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FailOverServerNameField, value) != true)) {
                    this.FailOverServerNameField = value;
                    this.RaisePropertyChanged("FailOverServerName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JMSClientID {
            get {
                return this.JMSClientIDField;
            }
            set {
                if ((object.ReferenceEquals(this.JMSClientIDField, value) != true)) {
                    this.JMSClientIDField = value;
                    this.RaisePropertyChanged("JMSClientID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PelroRio.Services.InterfaceCaller.PelroRioInterfaceService.PelroRio_MessageHeader_Properties MessageHeaderProp {
            get {
                return this.MessageHeaderPropField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageHeaderPropField, value) != true)) {
                    this.MessageHeaderPropField = value;
                    this.RaisePropertyChanged("MessageHeaderProp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.PasswordField, value) != true)) {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Port_No {
            get {
                return this.Port_NoField;
            }
            set {
                if ((object.ReferenceEquals(this.Port_NoField, value) != true)) {
                    this.Port_NoField = value;
                    this.RaisePropertyChanged("Port_No");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Queue_Name {
            get {
                return this.Queue_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Queue_NameField, value) != true)) {
                    this.Queue_NameField = value;
                    this.RaisePropertyChanged("Queue_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SSL_Protocal {
            get {
                return this.SSL_ProtocalField;
            }
            set {
                if ((object.ReferenceEquals(this.SSL_ProtocalField, value) != true)) {
                    this.SSL_ProtocalField = value;
                    this.RaisePropertyChanged("SSL_Protocal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SSL_Trust_Store_Directory {
            get {
                return this.SSL_Trust_Store_DirectoryField;
            }
            set {
                if ((object.ReferenceEquals(this.SSL_Trust_Store_DirectoryField, value) != true)) {
                    this.SSL_Trust_Store_DirectoryField = value;
                    this.RaisePropertyChanged("SSL_Trust_Store_Directory");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServerName {
            get {
                return this.ServerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ServerNameField, value) != true)) {
                    this.ServerNameField = value;
                    this.RaisePropertyChanged("ServerName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Topic_Name {
            get {
                return this.Topic_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Topic_NameField, value) != true)) {
                    this.Topic_NameField = value;
                    this.RaisePropertyChanged("Topic_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrustedCommonNameList {
            get {
                return this.TrustedCommonNameListField;
            }
            set {
                if ((object.ReferenceEquals(this.TrustedCommonNameListField, value) != true)) {
                    this.TrustedCommonNameListField = value;
                    this.RaisePropertyChanged("TrustedCommonNameList");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseConnectionPool {
            get {
                return this.UseConnectionPoolField;
            }
            set {
                if ((this.UseConnectionPoolField.Equals(value) != true)) {
                    this.UseConnectionPoolField = value;
                    this.RaisePropertyChanged("UseConnectionPool");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VPN_Name {
            get {
                return this.VPN_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.VPN_NameField, value) != true)) {
                    this.VPN_NameField = value;
                    this.RaisePropertyChanged("VPN_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ValidateCertificate {
            get {
                return this.ValidateCertificateField;
            }
            set {
                if ((object.ReferenceEquals(this.ValidateCertificateField, value) != true)) {
                    this.ValidateCertificateField = value;
                    this.RaisePropertyChanged("ValidateCertificate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ValidateCertificateDate {
            get {
                return this.ValidateCertificateDateField;
            }
            set {
                if ((object.ReferenceEquals(this.ValidateCertificateDateField, value) != true)) {
                    this.ValidateCertificateDateField = value;
                    this.RaisePropertyChanged("ValidateCertificateDate");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://PelroRio.com/DataContracts/PelroRio_SonicMQ_Settings", Name="PelroRio_SonicMQ_Settings")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class PelroRio_SonicMQ_Settings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Communication_ModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Correlating_MethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Receiver_QueueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Sender_QueueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TimeOutField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string URLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string User_NameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Communication_Mode {
            get {
                return this.Communication_ModeField;
            }
            set {
                if ((object.ReferenceEquals(this.Communication_ModeField, value) != true)) {
                    this.Communication_ModeField = value;
                    this.RaisePropertyChanged("Communication_Mode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Correlating_Method {
            get {
                return this.Correlating_MethodField;
            }
            set {
                if ((object.ReferenceEquals(this.Correlating_MethodField, value) != true)) {
                    this.Correlating_MethodField = value;
                    this.RaisePropertyChanged("Correlating_Method");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.PasswordField, value) != true)) {
                    this.PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Receiver_Queue {
            get {
                return this.Receiver_QueueField;
            }
            set {
                if ((object.ReferenceEquals(this.Receiver_QueueField, value) != true)) {
                    this.Receiver_QueueField = value;
                    this.RaisePropertyChanged("Receiver_Queue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sender_Queue {
            get {
                return this.Sender_QueueField;
            }
            set {
                if ((object.ReferenceEquals(this.Sender_QueueField, value) != true)) {
                    this.Sender_QueueField = value;
                    this.RaisePropertyChanged("Sender_Queue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TimeOut {
            get {
                return this.TimeOutField;
            }
            set {
                if ((object.ReferenceEquals(this.TimeOutField, value) != true)) {
                    this.TimeOutField = value;
                    this.RaisePropertyChanged("TimeOut");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string URL {
            get {
                return this.URLField;
            }
            set {
                if ((object.ReferenceEquals(this.URLField, value) != true)) {
                    this.URLField = value;
                    this.RaisePropertyChanged("URL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User_Name {
            get {
                return this.User_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.User_NameField, value) != true)) {
                    this.User_NameField = value;
                    this.RaisePropertyChanged("User_Name");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
