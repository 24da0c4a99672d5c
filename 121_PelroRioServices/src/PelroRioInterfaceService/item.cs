namespace PelroRio.Services.PelroRioInterfaceService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Tags_Info", Namespace="http://PelroRio.com/DataContracts/Tags_Info")]
    [System.SerializableAttribute()]
    internal class Tags_Info : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TAGSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TAGS_WITHOUT_BRACKETSField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TAGS_DATATYPEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TAG_VALUEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TAG_FORMATTING_VALUEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TAG_VALUE_WITHOUT_FORMATTINGField;
        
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
        internal string TAGS {
            get {
                return this.TAGSField;
            }
            set {
                if ((object.ReferenceEquals(this.TAGSField, value) != true)) {
                    this.TAGSField = value;
                    this.RaisePropertyChanged("TAGS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string TAGS_WITHOUT_BRACKETS {
            get {
                return this.TAGS_WITHOUT_BRACKETSField;
            }
            set {
                if ((object.ReferenceEquals(this.TAGS_WITHOUT_BRACKETSField, value) != true)) {
                    this.TAGS_WITHOUT_BRACKETSField = value;
                    this.RaisePropertyChanged("TAGS_WITHOUT_BRACKETS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        internal string TAGS_DATATYPE {
            get {
                return this.TAGS_DATATYPEField;
            }
            set {
                if ((object.ReferenceEquals(this.TAGS_DATATYPEField, value) != true)) {
                    this.TAGS_DATATYPEField = value;
                    this.RaisePropertyChanged("TAGS_DATATYPE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        internal string TAG_VALUE {
            get {
                return this.TAG_VALUEField;
            }
            set {
                if ((object.ReferenceEquals(this.TAG_VALUEField, value) != true)) {
                    this.TAG_VALUEField = value;
                    this.RaisePropertyChanged("TAG_VALUE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        internal string TAG_FORMATTING_VALUE {
            get {
                return this.TAG_FORMATTING_VALUEField;
            }
            set {
                if ((object.ReferenceEquals(this.TAG_FORMATTING_VALUEField, value) != true)) {
                    this.TAG_FORMATTING_VALUEField = value;
                    this.RaisePropertyChanged("TAG_FORMATTING_VALUE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        internal string TAG_VALUE_WITHOUT_FORMATTING {
            get {
                return this.TAG_VALUE_WITHOUT_FORMATTINGField;
            }
            set {
                if ((object.ReferenceEquals(this.TAG_VALUE_WITHOUT_FORMATTINGField, value) != true)) {
                    this.TAG_VALUE_WITHOUT_FORMATTINGField = value;
                    this.RaisePropertyChanged("TAG_VALUE_WITHOUT_FORMATTING");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthParamDefDTO", Namespace="http://PelroRio/Services.Interface.DataContracts/INTMap/03/May/2021/AuthParamDefDT" +
        "O/")]
    [System.SerializableAttribute()]
    internal class AuthParamDefDTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Access_TokenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Auth_RealmField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Auth_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Authentication_RequestField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Authentication_ResponseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Authorization_RequestField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Authorization_ResponseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Client_SecretField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Entity_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Grant_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Refresh_TokenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Token_EndPointField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Token_Expiry_SecondsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Token_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> Token_Updated_AtField;
        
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
        internal string Access_Token {
            get {
                return this.Access_TokenField;
            }
            set {
                if ((object.ReferenceEquals(this.Access_TokenField, value) != true)) {
                    this.Access_TokenField = value;
                    this.RaisePropertyChanged("Access_Token");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Auth_Realm {
            get {
                return this.Auth_RealmField;
            }
            set {
                if ((object.ReferenceEquals(this.Auth_RealmField, value) != true)) {
                    this.Auth_RealmField = value;
                    this.RaisePropertyChanged("Auth_Realm");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Auth_Type {
            get {
                return this.Auth_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Auth_TypeField, value) != true)) {
                    this.Auth_TypeField = value;
                    this.RaisePropertyChanged("Auth_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Authentication_Request {
            get {
                return this.Authentication_RequestField;
            }
            set {
                if ((object.ReferenceEquals(this.Authentication_RequestField, value) != true)) {
                    this.Authentication_RequestField = value;
                    this.RaisePropertyChanged("Authentication_Request");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Authentication_Response {
            get {
                return this.Authentication_ResponseField;
            }
            set {
                if ((object.ReferenceEquals(this.Authentication_ResponseField, value) != true)) {
                    this.Authentication_ResponseField = value;
                    this.RaisePropertyChanged("Authentication_Response");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Authorization_Request {
            get {
                return this.Authorization_RequestField;
            }
            set {
                if ((object.ReferenceEquals(this.Authorization_RequestField, value) != true)) {
                    this.Authorization_RequestField = value;
                    this.RaisePropertyChanged("Authorization_Request");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Authorization_Response {
            get {
                return this.Authorization_ResponseField;
            }
            set {
                if ((object.ReferenceEquals(this.Authorization_ResponseField, value) != true)) {
                    this.Authorization_ResponseField = value;
                    this.RaisePropertyChanged("Authorization_Response");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ClientID {
            get {
                return this.ClientIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientIDField, value) != true)) {
                    this.ClientIDField = value;
                    this.RaisePropertyChanged("ClientID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Client_Secret {
            get {
                return this.Client_SecretField;
            }
            set {
                if ((object.ReferenceEquals(this.Client_SecretField, value) != true)) {
                    this.Client_SecretField = value;
                    this.RaisePropertyChanged("Client_Secret");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int Entity_ID {
            get {
                return this.Entity_IDField;
            }
            set {
                if ((this.Entity_IDField.Equals(value) != true)) {
                    this.Entity_IDField = value;
                    this.RaisePropertyChanged("Entity_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Grant_Type {
            get {
                return this.Grant_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Grant_TypeField, value) != true)) {
                    this.Grant_TypeField = value;
                    this.RaisePropertyChanged("Grant_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Refresh_Token {
            get {
                return this.Refresh_TokenField;
            }
            set {
                if ((object.ReferenceEquals(this.Refresh_TokenField, value) != true)) {
                    this.Refresh_TokenField = value;
                    this.RaisePropertyChanged("Refresh_Token");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Token_EndPoint {
            get {
                return this.Token_EndPointField;
            }
            set {
                if ((object.ReferenceEquals(this.Token_EndPointField, value) != true)) {
                    this.Token_EndPointField = value;
                    this.RaisePropertyChanged("Token_EndPoint");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int Token_Expiry_Seconds {
            get {
                return this.Token_Expiry_SecondsField;
            }
            set {
                if ((this.Token_Expiry_SecondsField.Equals(value) != true)) {
                    this.Token_Expiry_SecondsField = value;
                    this.RaisePropertyChanged("Token_Expiry_Seconds");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Token_Type {
            get {
                return this.Token_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Token_TypeField, value) != true)) {
                    this.Token_TypeField = value;
                    this.RaisePropertyChanged("Token_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.Nullable<System.DateTime> Token_Updated_At {
            get {
                return this.Token_Updated_AtField;
            }
            set {
                if ((this.Token_Updated_AtField.Equals(value) != true)) {
                    this.Token_Updated_AtField = value;
                    this.RaisePropertyChanged("Token_Updated_At");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PelroRio_MessageHeader_Properties", Namespace="http://PelroRio.com/DataContracts/PelroRio_MessageHeader_Properties")]
    [System.SerializableAttribute()]
    internal class PelroRio_MessageHeader_Properties : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CountryCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DomainNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubDomainNameField;
        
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
        internal string CountryCode {
            get {
                return this.CountryCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CountryCodeField, value) != true)) {
                    this.CountryCodeField = value;
                    this.RaisePropertyChanged("CountryCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string DomainName {
            get {
                return this.DomainNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DomainNameField, value) != true)) {
                    this.DomainNameField = value;
                    this.RaisePropertyChanged("DomainName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string SubDomainName {
            get {
                return this.SubDomainNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SubDomainNameField, value) != true)) {
                    this.SubDomainNameField = value;
                    this.RaisePropertyChanged("SubDomainName");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InterfaceResponse", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.Interface.DataContracts")]
    [System.SerializableAttribute()]
    internal class InterfaceResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Deal_NoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExceptionCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExceptionMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResponseContentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio.Services.ContractTypes.FixedLengthFieldMapping[] ResponseContentListField;
        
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
        internal string Deal_No {
            get {
                return this.Deal_NoField;
            }
            set {
                if ((object.ReferenceEquals(this.Deal_NoField, value) != true)) {
                    this.Deal_NoField = value;
                    this.RaisePropertyChanged("Deal_No");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ExceptionCode {
            get {
                return this.ExceptionCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ExceptionCodeField, value) != true)) {
                    this.ExceptionCodeField = value;
                    this.RaisePropertyChanged("ExceptionCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ExceptionMessage {
            get {
                return this.ExceptionMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ExceptionMessageField, value) != true)) {
                    this.ExceptionMessageField = value;
                    this.RaisePropertyChanged("ExceptionMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ResponseContent {
            get {
                return this.ResponseContentField;
            }
            set {
                if ((object.ReferenceEquals(this.ResponseContentField, value) != true)) {
                    this.ResponseContentField = value;
                    this.RaisePropertyChanged("ResponseContent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal PelroRio.Services.ContractTypes.FixedLengthFieldMapping[] ResponseContentList {
            get {
                return this.ResponseContentListField;
            }
            set {
                if ((object.ReferenceEquals(this.ResponseContentListField, value) != true)) {
                    this.ResponseContentListField = value;
                    this.RaisePropertyChanged("ResponseContentList");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QUEUE_TABLE", Namespace="http://PelroRio.com/DataContracts/QUEUE_TABLE")]
    [System.SerializableAttribute()]
    internal class QUEUE_TABLE : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string STP_DEAL_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OPTION_DEAL_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string entity_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string entity_codeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string entity_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DN_product_typeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Product_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SourceSystemField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FTDP_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Product_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Event_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Template_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Event_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Template_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string product_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string telvodex_event_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string telvodex_template_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Output_File_PathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Leg_Deal_NoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OETP_ID1Field;
        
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
        internal string STP_DEAL_NO {
            get {
                return this.STP_DEAL_NOField;
            }
            set {
                if ((object.ReferenceEquals(this.STP_DEAL_NOField, value) != true)) {
                    this.STP_DEAL_NOField = value;
                    this.RaisePropertyChanged("STP_DEAL_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        internal string OPTION_DEAL_NO {
            get {
                return this.OPTION_DEAL_NOField;
            }
            set {
                if ((object.ReferenceEquals(this.OPTION_DEAL_NOField, value) != true)) {
                    this.OPTION_DEAL_NOField = value;
                    this.RaisePropertyChanged("OPTION_DEAL_NO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        internal string entity_id {
            get {
                return this.entity_idField;
            }
            set {
                if ((object.ReferenceEquals(this.entity_idField, value) != true)) {
                    this.entity_idField = value;
                    this.RaisePropertyChanged("entity_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        internal string entity_code {
            get {
                return this.entity_codeField;
            }
            set {
                if ((object.ReferenceEquals(this.entity_codeField, value) != true)) {
                    this.entity_codeField = value;
                    this.RaisePropertyChanged("entity_code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        internal string entity_name {
            get {
                return this.entity_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.entity_nameField, value) != true)) {
                    this.entity_nameField = value;
                    this.RaisePropertyChanged("entity_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        internal string DN_product_type {
            get {
                return this.DN_product_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.DN_product_typeField, value) != true)) {
                    this.DN_product_typeField = value;
                    this.RaisePropertyChanged("DN_product_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        internal string Product_Code {
            get {
                return this.Product_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_CodeField, value) != true)) {
                    this.Product_CodeField = value;
                    this.RaisePropertyChanged("Product_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        internal string SourceSystem {
            get {
                return this.SourceSystemField;
            }
            set {
                if ((object.ReferenceEquals(this.SourceSystemField, value) != true)) {
                    this.SourceSystemField = value;
                    this.RaisePropertyChanged("SourceSystem");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        internal string FTDP_ID {
            get {
                return this.FTDP_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.FTDP_IDField, value) != true)) {
                    this.FTDP_IDField = value;
                    this.RaisePropertyChanged("FTDP_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        internal string Product_ID {
            get {
                return this.Product_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_IDField, value) != true)) {
                    this.Product_IDField = value;
                    this.RaisePropertyChanged("Product_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        internal string Event_ID {
            get {
                return this.Event_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.Event_IDField, value) != true)) {
                    this.Event_IDField = value;
                    this.RaisePropertyChanged("Event_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        internal string Template_ID {
            get {
                return this.Template_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.Template_IDField, value) != true)) {
                    this.Template_IDField = value;
                    this.RaisePropertyChanged("Template_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        internal string Event_Code {
            get {
                return this.Event_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Event_CodeField, value) != true)) {
                    this.Event_CodeField = value;
                    this.RaisePropertyChanged("Event_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        internal string Template_Code {
            get {
                return this.Template_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Template_CodeField, value) != true)) {
                    this.Template_CodeField = value;
                    this.RaisePropertyChanged("Template_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        internal string product_name {
            get {
                return this.product_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.product_nameField, value) != true)) {
                    this.product_nameField = value;
                    this.RaisePropertyChanged("product_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        internal string telvodex_event_name {
            get {
                return this.telvodex_event_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.telvodex_event_nameField, value) != true)) {
                    this.telvodex_event_nameField = value;
                    this.RaisePropertyChanged("telvodex_event_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        internal string telvodex_template_name {
            get {
                return this.telvodex_template_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.telvodex_template_nameField, value) != true)) {
                    this.telvodex_template_nameField = value;
                    this.RaisePropertyChanged("telvodex_template_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        internal string Output_File_Path {
            get {
                return this.Output_File_PathField;
            }
            set {
                if ((object.ReferenceEquals(this.Output_File_PathField, value) != true)) {
                    this.Output_File_PathField = value;
                    this.RaisePropertyChanged("Output_File_Path");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        internal string Leg_Deal_No {
            get {
                return this.Leg_Deal_NoField;
            }
            set {
                if ((object.ReferenceEquals(this.Leg_Deal_NoField, value) != true)) {
                    this.Leg_Deal_NoField = value;
                    this.RaisePropertyChanged("Leg_Deal_No");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        internal string OETP_ID1 {
            get {
                return this.OETP_ID1Field;
            }
            set {
                if ((object.ReferenceEquals(this.OETP_ID1Field, value) != true)) {
                    this.OETP_ID1Field = value;
                    this.RaisePropertyChanged("OETP_ID1");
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
