namespace PelroRio.Services.PelroRioInterfaceService {
    // The request of the interface service's FinIQAPIRequestPublisher.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PelroRioAsyncRequestDTO", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.Interface.DataContracts")]
    [System.SerializableAttribute()]
    internal partial class PelroRioAsyncRequestDTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
