namespace PelroRio.Services.InterfaceCaller.PelroRioInterfaceService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PelroRio_MessageHeader_Properties", Namespace="http://PelroRio.com/DataContracts/PelroRio_MessageHeader_Properties")]
    [System.SerializableAttribute()]
    public class PelroRio_MessageHeader_Properties : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubDomainName {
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
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InterfaceResponse", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.Interface.DataContra" +
        "cts")]
    public class InterfaceResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
        private FixedLengthFieldMapping[] ResponseContentListField;
        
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
        public string Deal_No {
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
        public string ExceptionCode {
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
        public string ExceptionMessage {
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
        public string ResponseContent {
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
        public FixedLengthFieldMapping[] ResponseContentList {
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
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QUEUE_TABLE", Namespace="http://PelroRio.com/DataContracts/QUEUE_TABLE")]
    public class QUEUE_TABLE : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
        public string STP_DEAL_NO {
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
        public string OPTION_DEAL_NO {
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
        public string entity_id {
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
        public string entity_code {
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
        public string entity_name {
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
        public string DN_product_type {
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
        public string Product_Code {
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
        public string SourceSystem {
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
        public string FTDP_ID {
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
        public string Product_ID {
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
        public string Event_ID {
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
        public string Template_ID {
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
        public string Event_Code {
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
        public string Template_Code {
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
        public string product_name {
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
        public string telvodex_event_name {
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
        public string telvodex_template_name {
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
        public string Output_File_Path {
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
        public string Leg_Deal_No {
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
        public string OETP_ID1 {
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SCTRSCDeals", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.Interface.DataContra" +
        "cts")]
    public class SCTRSCDeals : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string STP_DEAL_NOField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OPOD_Ref_NoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime OPOD_Imported_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SCTRSC_Ref_NoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SCTRSC_RetryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SCTRSC_Retry_ExceededField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SCTRSC_Manual_RetryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime SCTRSC_Reuqested_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SCTRSC_Imported_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SCTRSC_Reuqested_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime SCTRSC_Imported_AtField;
        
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
        public string STP_DEAL_NO {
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
        public string OPOD_Ref_No {
            get {
                return this.OPOD_Ref_NoField;
            }
            set {
                if ((object.ReferenceEquals(this.OPOD_Ref_NoField, value) != true)) {
                    this.OPOD_Ref_NoField = value;
                    this.RaisePropertyChanged("OPOD_Ref_No");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.DateTime OPOD_Imported_At {
            get {
                return this.OPOD_Imported_AtField;
            }
            set {
                if ((this.OPOD_Imported_AtField.Equals(value) != true)) {
                    this.OPOD_Imported_AtField = value;
                    this.RaisePropertyChanged("OPOD_Imported_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string SCTRSC_Ref_No {
            get {
                return this.SCTRSC_Ref_NoField;
            }
            set {
                if ((object.ReferenceEquals(this.SCTRSC_Ref_NoField, value) != true)) {
                    this.SCTRSC_Ref_NoField = value;
                    this.RaisePropertyChanged("SCTRSC_Ref_No");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int SCTRSC_Retry {
            get {
                return this.SCTRSC_RetryField;
            }
            set {
                if ((this.SCTRSC_RetryField.Equals(value) != true)) {
                    this.SCTRSC_RetryField = value;
                    this.RaisePropertyChanged("SCTRSC_Retry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string SCTRSC_Retry_Exceeded {
            get {
                return this.SCTRSC_Retry_ExceededField;
            }
            set {
                if ((object.ReferenceEquals(this.SCTRSC_Retry_ExceededField, value) != true)) {
                    this.SCTRSC_Retry_ExceededField = value;
                    this.RaisePropertyChanged("SCTRSC_Retry_Exceeded");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string SCTRSC_Manual_Retry {
            get {
                return this.SCTRSC_Manual_RetryField;
            }
            set {
                if ((object.ReferenceEquals(this.SCTRSC_Manual_RetryField, value) != true)) {
                    this.SCTRSC_Manual_RetryField = value;
                    this.RaisePropertyChanged("SCTRSC_Manual_Retry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.DateTime SCTRSC_Reuqested_At {
            get {
                return this.SCTRSC_Reuqested_AtField;
            }
            set {
                if ((this.SCTRSC_Reuqested_AtField.Equals(value) != true)) {
                    this.SCTRSC_Reuqested_AtField = value;
                    this.RaisePropertyChanged("SCTRSC_Reuqested_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string SCTRSC_Imported_By {
            get {
                return this.SCTRSC_Imported_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.SCTRSC_Imported_ByField, value) != true)) {
                    this.SCTRSC_Imported_ByField = value;
                    this.RaisePropertyChanged("SCTRSC_Imported_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string SCTRSC_Reuqested_By {
            get {
                return this.SCTRSC_Reuqested_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.SCTRSC_Reuqested_ByField, value) != true)) {
                    this.SCTRSC_Reuqested_ByField = value;
                    this.RaisePropertyChanged("SCTRSC_Reuqested_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.DateTime SCTRSC_Imported_At {
            get {
                return this.SCTRSC_Imported_AtField;
            }
            set {
                if ((this.SCTRSC_Imported_AtField.Equals(value) != true)) {
                    this.SCTRSC_Imported_AtField = value;
                    this.RaisePropertyChanged("SCTRSC_Imported_At");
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
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PelroRioAsyncRequestDTO", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.Interface.DataContra" +
        "cts")]
    public class PelroRioAsyncRequestDTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EntityIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EventCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InterfaceDealTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LoginIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RequestContentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime RequestDatetTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RequestIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TemplateCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TransactionNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UCPButtonIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UCPTemplateRefField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UCPTokenIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UseCutOffTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseDbToExtractDealDataField;
        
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
        public string EntityId {
            get {
                return this.EntityIdField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityIdField, value) != true)) {
                    this.EntityIdField = value;
                    this.RaisePropertyChanged("EntityId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EventCode {
            get {
                return this.EventCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.EventCodeField, value) != true)) {
                    this.EventCodeField = value;
                    this.RaisePropertyChanged("EventCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InterfaceDealType {
            get {
                return this.InterfaceDealTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.InterfaceDealTypeField, value) != true)) {
                    this.InterfaceDealTypeField = value;
                    this.RaisePropertyChanged("InterfaceDealType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoginID {
            get {
                return this.LoginIDField;
            }
            set {
                if ((object.ReferenceEquals(this.LoginIDField, value) != true)) {
                    this.LoginIDField = value;
                    this.RaisePropertyChanged("LoginID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode {
            get {
                return this.ProductCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductCodeField, value) != true)) {
                    this.ProductCodeField = value;
                    this.RaisePropertyChanged("ProductCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestContent {
            get {
                return this.RequestContentField;
            }
            set {
                if ((object.ReferenceEquals(this.RequestContentField, value) != true)) {
                    this.RequestContentField = value;
                    this.RaisePropertyChanged("RequestContent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RequestDatetTime {
            get {
                return this.RequestDatetTimeField;
            }
            set {
                if ((this.RequestDatetTimeField.Equals(value) != true)) {
                    this.RequestDatetTimeField = value;
                    this.RaisePropertyChanged("RequestDatetTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestId {
            get {
                return this.RequestIdField;
            }
            set {
                if ((object.ReferenceEquals(this.RequestIdField, value) != true)) {
                    this.RequestIdField = value;
                    this.RaisePropertyChanged("RequestId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TemplateCode {
            get {
                return this.TemplateCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.TemplateCodeField, value) != true)) {
                    this.TemplateCodeField = value;
                    this.RaisePropertyChanged("TemplateCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TransactionNo {
            get {
                return this.TransactionNoField;
            }
            set {
                if ((object.ReferenceEquals(this.TransactionNoField, value) != true)) {
                    this.TransactionNoField = value;
                    this.RaisePropertyChanged("TransactionNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCPButtonId {
            get {
                return this.UCPButtonIdField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPButtonIdField, value) != true)) {
                    this.UCPButtonIdField = value;
                    this.RaisePropertyChanged("UCPButtonId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCPTemplateRef {
            get {
                return this.UCPTemplateRefField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPTemplateRefField, value) != true)) {
                    this.UCPTemplateRefField = value;
                    this.RaisePropertyChanged("UCPTemplateRef");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCPTokenId {
            get {
                return this.UCPTokenIdField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPTokenIdField, value) != true)) {
                    this.UCPTokenIdField = value;
                    this.RaisePropertyChanged("UCPTokenId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UseCutOffTime {
            get {
                return this.UseCutOffTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.UseCutOffTimeField, value) != true)) {
                    this.UseCutOffTimeField = value;
                    this.RaisePropertyChanged("UseCutOffTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseDbToExtractDealData {
            get {
                return this.UseDbToExtractDealDataField;
            }
            set {
                if ((this.UseDbToExtractDealDataField.Equals(value) != true)) {
                    this.UseDbToExtractDealDataField = value;
                    this.RaisePropertyChanged("UseDbToExtractDealData");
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
