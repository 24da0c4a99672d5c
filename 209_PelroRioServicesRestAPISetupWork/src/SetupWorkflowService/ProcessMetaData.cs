namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProcessMetaData", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workf" +
        "low")]
    [System.SerializableAttribute()]
    public partial class ProcessMetaData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long CS_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CS_SPNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string No_Of_TokensField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_ProcessQueryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Workflow_Type_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_CodeField;
        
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
        public long CS_ID {
            get {
                return this.CS_IDField;
            }
            set {
                if ((this.CS_IDField.Equals(value) != true)) {
                    this.CS_IDField = value;
                    this.RaisePropertyChanged("CS_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CS_SPName {
            get {
                return this.CS_SPNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CS_SPNameField, value) != true)) {
                    this.CS_SPNameField = value;
                    this.RaisePropertyChanged("CS_SPName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string No_Of_Tokens {
            get {
                return this.No_Of_TokensField;
            }
            set {
                if ((object.ReferenceEquals(this.No_Of_TokensField, value) != true)) {
                    this.No_Of_TokensField = value;
                    this.RaisePropertyChanged("No_Of_Tokens");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QM_ID {
            get {
                return this.QM_IDField;
            }
            set {
                if ((this.QM_IDField.Equals(value) != true)) {
                    this.QM_IDField = value;
                    this.RaisePropertyChanged("QM_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Name {
            get {
                return this.QM_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_NameField, value) != true)) {
                    this.QM_NameField = value;
                    this.RaisePropertyChanged("QM_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_ProcessQuery {
            get {
                return this.QM_ProcessQueryField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_ProcessQueryField, value) != true)) {
                    this.QM_ProcessQueryField = value;
                    this.RaisePropertyChanged("QM_ProcessQuery");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Workflow_Type_ID {
            get {
                return this.QM_Workflow_Type_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Workflow_Type_IDField, value) != true)) {
                    this.QM_Workflow_Type_IDField = value;
                    this.RaisePropertyChanged("QM_Workflow_Type_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Code {
            get {
                return this.WTM_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_CodeField, value) != true)) {
                    this.WTM_CodeField = value;
                    this.RaisePropertyChanged("WTM_Code");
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
