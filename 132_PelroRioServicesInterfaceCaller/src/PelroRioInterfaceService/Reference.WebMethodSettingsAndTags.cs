namespace PelroRio.Services.InterfaceCaller.PelroRioInterfaceService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PelroRio_WebMethod_Settings", Namespace="http://PelroRio.com/DataContracts/PelroRio_WebMethod_Settings")]
    public class PelroRio_WebMethod_Settings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string URLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Export_Topic_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Import_Topic_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ConnectionFactoryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientGroupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DestinationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Entity_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SSLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SSL_Trust_Store_DirectoryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DomainNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CountryCodeField;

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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Export_Topic_Name {
            get {
                return this.Export_Topic_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Export_Topic_NameField, value) != true)) {
                    this.Export_Topic_NameField = value;
                    this.RaisePropertyChanged("Export_Topic_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Import_Topic_Name {
            get {
                return this.Import_Topic_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Import_Topic_NameField, value) != true)) {
                    this.Import_Topic_NameField = value;
                    this.RaisePropertyChanged("Import_Topic_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string ConnectionFactory {
            get {
                return this.ConnectionFactoryField;
            }
            set {
                if ((object.ReferenceEquals(this.ConnectionFactoryField, value) != true)) {
                    this.ConnectionFactoryField = value;
                    this.RaisePropertyChanged("ConnectionFactory");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string ClientGroup {
            get {
                return this.ClientGroupField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientGroupField, value) != true)) {
                    this.ClientGroupField = value;
                    this.RaisePropertyChanged("ClientGroup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string Entity_Name {
            get {
                return this.Entity_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Entity_NameField, value) != true)) {
                    this.Entity_NameField = value;
                    this.RaisePropertyChanged("Entity_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string SSL {
            get {
                return this.SSLField;
            }
            set {
                if ((object.ReferenceEquals(this.SSLField, value) != true)) {
                    this.SSLField = value;
                    this.RaisePropertyChanged("SSL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string DomainName {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string CountryCode {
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FixedLengthFieldMapping", Namespace="http://PelroRio.com/DataContracts/FixedLengthFieldMapping")]
    public class FixedLengthFieldMapping : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tagHeaderNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tagNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dataTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string totalLengthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dataFormatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string intergralLengthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string fractionalLengthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string paddingDirectionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string paddingCharacterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string defaultValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sequenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string valueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string fillerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mandatoryFieldField;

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
        public string tagHeaderName {
            get {
                return this.tagHeaderNameField;
            }
            set {
                if ((object.ReferenceEquals(this.tagHeaderNameField, value) != true)) {
                    this.tagHeaderNameField = value;
                    this.RaisePropertyChanged("tagHeaderName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tagName {
            get {
                return this.tagNameField;
            }
            set {
                if ((object.ReferenceEquals(this.tagNameField, value) != true)) {
                    this.tagNameField = value;
                    this.RaisePropertyChanged("tagName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string dataType {
            get {
                return this.dataTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.dataTypeField, value) != true)) {
                    this.dataTypeField = value;
                    this.RaisePropertyChanged("dataType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string totalLength {
            get {
                return this.totalLengthField;
            }
            set {
                if ((object.ReferenceEquals(this.totalLengthField, value) != true)) {
                    this.totalLengthField = value;
                    this.RaisePropertyChanged("totalLength");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string dataFormat {
            get {
                return this.dataFormatField;
            }
            set {
                if ((object.ReferenceEquals(this.dataFormatField, value) != true)) {
                    this.dataFormatField = value;
                    this.RaisePropertyChanged("dataFormat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string intergralLength {
            get {
                return this.intergralLengthField;
            }
            set {
                if ((object.ReferenceEquals(this.intergralLengthField, value) != true)) {
                    this.intergralLengthField = value;
                    this.RaisePropertyChanged("intergralLength");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string fractionalLength {
            get {
                return this.fractionalLengthField;
            }
            set {
                if ((object.ReferenceEquals(this.fractionalLengthField, value) != true)) {
                    this.fractionalLengthField = value;
                    this.RaisePropertyChanged("fractionalLength");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string paddingDirection {
            get {
                return this.paddingDirectionField;
            }
            set {
                if ((object.ReferenceEquals(this.paddingDirectionField, value) != true)) {
                    this.paddingDirectionField = value;
                    this.RaisePropertyChanged("paddingDirection");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string paddingCharacter {
            get {
                return this.paddingCharacterField;
            }
            set {
                if ((object.ReferenceEquals(this.paddingCharacterField, value) != true)) {
                    this.paddingCharacterField = value;
                    this.RaisePropertyChanged("paddingCharacter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string defaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                if ((object.ReferenceEquals(this.defaultValueField, value) != true)) {
                    this.defaultValueField = value;
                    this.RaisePropertyChanged("defaultValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string sequence {
            get {
                return this.sequenceField;
            }
            set {
                if ((object.ReferenceEquals(this.sequenceField, value) != true)) {
                    this.sequenceField = value;
                    this.RaisePropertyChanged("sequence");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string value {
            get {
                return this.valueField;
            }
            set {
                if ((object.ReferenceEquals(this.valueField, value) != true)) {
                    this.valueField = value;
                    this.RaisePropertyChanged("value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string filler {
            get {
                return this.fillerField;
            }
            set {
                if ((object.ReferenceEquals(this.fillerField, value) != true)) {
                    this.fillerField = value;
                    this.RaisePropertyChanged("filler");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string mandatoryField {
            get {
                return this.mandatoryFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.mandatoryFieldField, value) != true)) {
                    this.mandatoryFieldField = value;
                    this.RaisePropertyChanged("mandatoryField");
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Tags_Info", Namespace="http://PelroRio.com/DataContracts/Tags_Info")]
    public class Tags_Info : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
        public string TAGS {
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
        public string TAGS_WITHOUT_BRACKETS {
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
        public string TAGS_DATATYPE {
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
        public string TAG_VALUE {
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
        public string TAG_FORMATTING_VALUE {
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
        public string TAG_VALUE_WITHOUT_FORMATTING {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthParamDefDTO", Namespace="http://PelroRio/Services.Interface.DataContracts/INTMap/03/May/2021/AuthParamDefDTO/")]
    public class AuthParamDefDTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
        public string Access_Token {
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
        public string Auth_Realm {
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
        public string Auth_Type {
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
        public string Authentication_Request {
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
        public string Authentication_Response {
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
        public string Authorization_Request {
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
        public string Authorization_Response {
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
        public string ClientID {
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
        public string Client_Secret {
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
        public int Entity_ID {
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
        public string Grant_Type {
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
        public string Name {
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
        public string Refresh_Token {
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
        public string Token_EndPoint {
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
        public int Token_Expiry_Seconds {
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
        public string Token_Type {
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
        public System.Nullable<System.DateTime> Token_Updated_At {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MQSSLConfiguration", Namespace="http://PelroRio.com/DataContracts/MQSSLConfiguration")]
    public class MQSSLConfiguration : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CertificateLableNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CipherSpecField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CipherSuiteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FipsRequiredField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsSSLField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsTransportClientField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SslKeyRepositoryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SslPeerNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserKeyValueField;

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
        public string CertificateLableName {
            get {
                return this.CertificateLableNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CertificateLableNameField, value) != true)) {
                    this.CertificateLableNameField = value;
                    this.RaisePropertyChanged("CertificateLableName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CipherSpec {
            get {
                return this.CipherSpecField;
            }
            set {
                if ((object.ReferenceEquals(this.CipherSpecField, value) != true)) {
                    this.CipherSpecField = value;
                    this.RaisePropertyChanged("CipherSpec");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CipherSuite {
            get {
                return this.CipherSuiteField;
            }
            set {
                if ((object.ReferenceEquals(this.CipherSuiteField, value) != true)) {
                    this.CipherSuiteField = value;
                    this.RaisePropertyChanged("CipherSuite");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FipsRequired {
            get {
                return this.FipsRequiredField;
            }
            set {
                if ((object.ReferenceEquals(this.FipsRequiredField, value) != true)) {
                    this.FipsRequiredField = value;
                    this.RaisePropertyChanged("FipsRequired");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSSL {
            get {
                return this.IsSSLField;
            }
            set {
                if ((this.IsSSLField.Equals(value) != true)) {
                    this.IsSSLField = value;
                    this.RaisePropertyChanged("IsSSL");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsTransportClient {
            get {
                return this.IsTransportClientField;
            }
            set {
                if ((this.IsTransportClientField.Equals(value) != true)) {
                    this.IsTransportClientField = value;
                    this.RaisePropertyChanged("IsTransportClient");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SslKeyRepository {
            get {
                return this.SslKeyRepositoryField;
            }
            set {
                if ((object.ReferenceEquals(this.SslKeyRepositoryField, value) != true)) {
                    this.SslKeyRepositoryField = value;
                    this.RaisePropertyChanged("SslKeyRepository");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SslPeerName {
            get {
                return this.SslPeerNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SslPeerNameField, value) != true)) {
                    this.SslPeerNameField = value;
                    this.RaisePropertyChanged("SslPeerName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserKey {
            get {
                return this.UserKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.UserKeyField, value) != true)) {
                    this.UserKeyField = value;
                    this.RaisePropertyChanged("UserKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserKeyValue {
            get {
                return this.UserKeyValueField;
            }
            set {
                if ((object.ReferenceEquals(this.UserKeyValueField, value) != true)) {
                    this.UserKeyValueField = value;
                    this.RaisePropertyChanged("UserKeyValue");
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
