namespace DorsaZa.UCPControlService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DCTemplateRelatedMapping", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public class DCTemplateRelatedMapping : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UCPMODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string applicationTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int entityIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string loginIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string modeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int templateIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string userGroupField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UCPMODE {
            get {
                return this.UCPMODEField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPMODEField, value) != true)) {
                    this.UCPMODEField = value;
                    this.RaisePropertyChanged("UCPMODE");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string applicationType {
            get {
                return this.applicationTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.applicationTypeField, value) != true)) {
                    this.applicationTypeField = value;
                    this.RaisePropertyChanged("applicationType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int entityID {
            get {
                return this.entityIDField;
            }
            set {
                if ((this.entityIDField.Equals(value) != true)) {
                    this.entityIDField = value;
                    this.RaisePropertyChanged("entityID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string loginId {
            get {
                return this.loginIdField;
            }
            set {
                if ((object.ReferenceEquals(this.loginIdField, value) != true)) {
                    this.loginIdField = value;
                    this.RaisePropertyChanged("loginId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string mode {
            get {
                return this.modeField;
            }
            set {
                if ((object.ReferenceEquals(this.modeField, value) != true)) {
                    this.modeField = value;
                    this.RaisePropertyChanged("mode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int templateID {
            get {
                return this.templateIDField;
            }
            set {
                if ((this.templateIDField.Equals(value) != true)) {
                    this.templateIDField = value;
                    this.RaisePropertyChanged("templateID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string userGroup {
            get {
                return this.userGroupField;
            }
            set {
                if ((object.ReferenceEquals(this.userGroupField, value) != true)) {
                    this.userGroupField = value;
                    this.RaisePropertyChanged("userGroup");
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
