using PelroRio.NDLib.MQService.DataContracts;
namespace PelroRio.Services.PelroRioInterfaceService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PelroRio_Email_Settings", Namespace="http://PelroRio.com/DataContracts/PelroRio_Email_Settings")]
    internal class PelroRio_Email_Settings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Default_Mail_Cc_AddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Default_Mail_Sender_AddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Default_Mail_Sender_PasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Default_Mail_To_AddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Display_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Email_SubjectField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsAttachementField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsHTMLBodyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Outgoing_Mail_Server_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Outgoing_Mail_Server_PortField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SSL_EnabledField;
        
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
        internal string Default_Mail_Cc_Address {
            get {
                return this.Default_Mail_Cc_AddressField;
            }
            set {
                if ((object.ReferenceEquals(this.Default_Mail_Cc_AddressField, value) != true)) {
                    this.Default_Mail_Cc_AddressField = value;
                    this.RaisePropertyChanged("Default_Mail_Cc_Address");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Default_Mail_Sender_Address {
            get {
                return this.Default_Mail_Sender_AddressField;
            }
            set {
                if ((object.ReferenceEquals(this.Default_Mail_Sender_AddressField, value) != true)) {
                    this.Default_Mail_Sender_AddressField = value;
                    this.RaisePropertyChanged("Default_Mail_Sender_Address");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Default_Mail_Sender_Password {
            get {
                return this.Default_Mail_Sender_PasswordField;
            }
            set {
                if ((object.ReferenceEquals(this.Default_Mail_Sender_PasswordField, value) != true)) {
                    this.Default_Mail_Sender_PasswordField = value;
                    this.RaisePropertyChanged("Default_Mail_Sender_Password");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Default_Mail_To_Address {
            get {
                return this.Default_Mail_To_AddressField;
            }
            set {
                if ((object.ReferenceEquals(this.Default_Mail_To_AddressField, value) != true)) {
                    this.Default_Mail_To_AddressField = value;
                    this.RaisePropertyChanged("Default_Mail_To_Address");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Display_Name {
            get {
                return this.Display_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Display_NameField, value) != true)) {
                    this.Display_NameField = value;
                    this.RaisePropertyChanged("Display_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Email_Subject {
            get {
                return this.Email_SubjectField;
            }
            set {
                if ((object.ReferenceEquals(this.Email_SubjectField, value) != true)) {
                    this.Email_SubjectField = value;
                    this.RaisePropertyChanged("Email_Subject");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsAttachement {
            get {
                return this.IsAttachementField;
            }
            set {
                if ((this.IsAttachementField.Equals(value) != true)) {
                    this.IsAttachementField = value;
                    this.RaisePropertyChanged("IsAttachement");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsHTMLBody {
            get {
                return this.IsHTMLBodyField;
            }
            set {
                if ((this.IsHTMLBodyField.Equals(value) != true)) {
                    this.IsHTMLBodyField = value;
                    this.RaisePropertyChanged("IsHTMLBody");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Outgoing_Mail_Server_Name {
            get {
                return this.Outgoing_Mail_Server_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Outgoing_Mail_Server_NameField, value) != true)) {
                    this.Outgoing_Mail_Server_NameField = value;
                    this.RaisePropertyChanged("Outgoing_Mail_Server_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Outgoing_Mail_Server_Port {
            get {
                return this.Outgoing_Mail_Server_PortField;
            }
            set {
                if ((object.ReferenceEquals(this.Outgoing_Mail_Server_PortField, value) != true)) {
                    this.Outgoing_Mail_Server_PortField = value;
                    this.RaisePropertyChanged("Outgoing_Mail_Server_Port");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool SSL_Enabled {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PelroRio_FTP_Settings", Namespace="http://PelroRio.com/DataContracts/PelroRio_FTP_Settings")]
    internal class PelroRio_FTP_Settings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HostNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Port_NoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Remote_File_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Remote_FolderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SSL_EnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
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
        internal string HostName {
            get {
                return this.HostNameField;
            }
            set {
                if ((object.ReferenceEquals(this.HostNameField, value) != true)) {
                    this.HostNameField = value;
                    this.RaisePropertyChanged("HostName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Password {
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
        internal string Port_No {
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
        internal string Remote_File_Name {
            get {
                return this.Remote_File_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Remote_File_NameField, value) != true)) {
                    this.Remote_File_NameField = value;
                    this.RaisePropertyChanged("Remote_File_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Remote_Folder {
            get {
                return this.Remote_FolderField;
            }
            set {
                if ((object.ReferenceEquals(this.Remote_FolderField, value) != true)) {
                    this.Remote_FolderField = value;
                    this.RaisePropertyChanged("Remote_Folder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool SSL_Enabled {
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
        internal string UserName {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PelroRio_HTTPPOST_Settings", Namespace="http://PelroRio.com/DataContracts/PelroRio_HTTPPOST_Settings")]
    internal class PelroRio_HTTPPOST_Settings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AuthParamDefDTO AuthParamsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FTDP_Object_Contract_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FunctionMethodNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FunctionSourceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FunctionTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HTTP_MethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HTTP_RequestField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Message_VariableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Password_VariableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SSLClientCertificatePathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string URLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserName_VariableField;
        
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
        internal AuthParamDefDTO AuthParams {
            get {
                return this.AuthParamsField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthParamsField, value) != true)) {
                    this.AuthParamsField = value;
                    this.RaisePropertyChanged("AuthParams");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string FTDP_Object_Contract_Name {
            get {
                return this.FTDP_Object_Contract_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.FTDP_Object_Contract_NameField, value) != true)) {
                    this.FTDP_Object_Contract_NameField = value;
                    this.RaisePropertyChanged("FTDP_Object_Contract_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string FunctionMethodName {
            get {
                return this.FunctionMethodNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionMethodNameField, value) != true)) {
                    this.FunctionMethodNameField = value;
                    this.RaisePropertyChanged("FunctionMethodName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string FunctionSource {
            get {
                return this.FunctionSourceField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionSourceField, value) != true)) {
                    this.FunctionSourceField = value;
                    this.RaisePropertyChanged("FunctionSource");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string FunctionType {
            get {
                return this.FunctionTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionTypeField, value) != true)) {
                    this.FunctionTypeField = value;
                    this.RaisePropertyChanged("FunctionType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string HTTP_Method {
            get {
                return this.HTTP_MethodField;
            }
            set {
                if ((object.ReferenceEquals(this.HTTP_MethodField, value) != true)) {
                    this.HTTP_MethodField = value;
                    this.RaisePropertyChanged("HTTP_Method");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string HTTP_Request {
            get {
                return this.HTTP_RequestField;
            }
            set {
                if ((object.ReferenceEquals(this.HTTP_RequestField, value) != true)) {
                    this.HTTP_RequestField = value;
                    this.RaisePropertyChanged("HTTP_Request");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Message_Variable {
            get {
                return this.Message_VariableField;
            }
            set {
                if ((object.ReferenceEquals(this.Message_VariableField, value) != true)) {
                    this.Message_VariableField = value;
                    this.RaisePropertyChanged("Message_Variable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Password {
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
        internal string Password_Variable {
            get {
                return this.Password_VariableField;
            }
            set {
                if ((object.ReferenceEquals(this.Password_VariableField, value) != true)) {
                    this.Password_VariableField = value;
                    this.RaisePropertyChanged("Password_Variable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string SSLClientCertificatePath {
            get {
                return this.SSLClientCertificatePathField;
            }
            set {
                if ((object.ReferenceEquals(this.SSLClientCertificatePathField, value) != true)) {
                    this.SSLClientCertificatePathField = value;
                    this.RaisePropertyChanged("SSLClientCertificatePath");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string URL {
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
        internal string UserName {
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
        internal string UserName_Variable {
            get {
                return this.UserName_VariableField;
            }
            set {
                if ((object.ReferenceEquals(this.UserName_VariableField, value) != true)) {
                    this.UserName_VariableField = value;
                    this.RaisePropertyChanged("UserName_Variable");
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PelroRio_HardDrive_Settings", Namespace="http://PelroRio.com/DataContracts/PelroRio_HardDrive_Settings")]
    internal class PelroRio_HardDrive_Settings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AuthParamDefDTO AuthParamsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Export_File_Archive_PathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Export_File_PathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FunctionNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FunctionSourceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FunctionTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HTTPMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Import_File_Archive_PathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Import_File_PathField;
        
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
        internal AuthParamDefDTO AuthParams {
            get {
                return this.AuthParamsField;
            }
            set {
                if ((object.ReferenceEquals(this.AuthParamsField, value) != true)) {
                    this.AuthParamsField = value;
                    this.RaisePropertyChanged("AuthParams");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Export_File_Archive_Path {
            get {
                return this.Export_File_Archive_PathField;
            }
            set {
                if ((object.ReferenceEquals(this.Export_File_Archive_PathField, value) != true)) {
                    this.Export_File_Archive_PathField = value;
                    this.RaisePropertyChanged("Export_File_Archive_Path");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Export_File_Path {
            get {
                return this.Export_File_PathField;
            }
            set {
                if ((object.ReferenceEquals(this.Export_File_PathField, value) != true)) {
                    this.Export_File_PathField = value;
                    this.RaisePropertyChanged("Export_File_Path");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string FunctionName {
            get {
                return this.FunctionNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionNameField, value) != true)) {
                    this.FunctionNameField = value;
                    this.RaisePropertyChanged("FunctionName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string FunctionSource {
            get {
                return this.FunctionSourceField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionSourceField, value) != true)) {
                    this.FunctionSourceField = value;
                    this.RaisePropertyChanged("FunctionSource");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string FunctionType {
            get {
                return this.FunctionTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.FunctionTypeField, value) != true)) {
                    this.FunctionTypeField = value;
                    this.RaisePropertyChanged("FunctionType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string HTTPMethod {
            get {
                return this.HTTPMethodField;
            }
            set {
                if ((object.ReferenceEquals(this.HTTPMethodField, value) != true)) {
                    this.HTTPMethodField = value;
                    this.RaisePropertyChanged("HTTPMethod");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Import_File_Archive_Path {
            get {
                return this.Import_File_Archive_PathField;
            }
            set {
                if ((object.ReferenceEquals(this.Import_File_Archive_PathField, value) != true)) {
                    this.Import_File_Archive_PathField = value;
                    this.RaisePropertyChanged("Import_File_Archive_Path");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Import_File_Path {
            get {
                return this.Import_File_PathField;
            }
            set {
                if ((object.ReferenceEquals(this.Import_File_PathField, value) != true)) {
                    this.Import_File_PathField = value;
                    this.RaisePropertyChanged("Import_File_Path");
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PelroRio_MQSeries_Settings", Namespace="http://PelroRio.com/DataContracts/PelroRio_MQSeries_Settings")]
    internal class PelroRio_MQSeries_Settings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Export_Port_NumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Export_Queue_Channel_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Export_Queue_ManagerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Export_Queue_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MQCorrelationMethod IBMMQCorrelationMethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private IBMMessageType IBMMessageTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Import_Port_NumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Import_Queue_Channel_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Import_Queue_ManagerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Import_Queue_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MQCommunicationWayField;
        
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
        private bool SSL_EnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServerNameField;
        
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
        internal string Export_Port_Number {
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
        internal string Export_Queue_Channel_Name {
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
        internal string Export_Queue_Manager {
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
        internal string Export_Queue_Name {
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
        internal MQCorrelationMethod IBMMQCorrelationMethod {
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
        internal IBMMessageType IBMMessageType {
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
        internal string Import_Port_Number {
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
        internal string Import_Queue_Channel_Name {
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
        internal string Import_Queue_Manager {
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
        internal string Import_Queue_Name {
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
        internal string MQCommunicationWay {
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
        internal string Notification_PortNo {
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
        internal string Notification_Queue_Channel_Name {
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
        internal string Notification_Queue_Manager {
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
        internal string Notification_Queue_Name {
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
        internal string Notification_ServerIP {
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
        internal bool SSL_Enabled {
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
        internal string ServerName {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
