namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PayOfDataContract", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public class PayOfDataContract : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string templateNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] fileDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] fileExtensionField;
        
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
        public string TemplateName {
            get {
                return this.templateNameField;
            }
            set {
                if ((object.ReferenceEquals(this.templateNameField, value) != true)) {
                    this.templateNameField = value;
                    this.RaisePropertyChanged("TemplateName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public byte[] FileData {
            get {
                return this.fileDataField;
            }
            set {
                if ((object.ReferenceEquals(this.fileDataField, value) != true)) {
                    this.fileDataField = value;
                    this.RaisePropertyChanged("FileData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public byte[] FileExtension {
            get {
                return this.fileExtensionField;
            }
            set {
                if ((object.ReferenceEquals(this.fileExtensionField, value) != true)) {
                    this.fileExtensionField = value;
                    this.RaisePropertyChanged("FileExtension");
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
