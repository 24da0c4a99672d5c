namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RightClickLabel", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.SerializableAttribute()]
    public class RightClickLabel : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QA_Display_SequenceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QA_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QA_QM_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QA_RCA_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long RCA_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RCA_LabelField;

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
        public long QA_Display_Sequence {
            get {
                return this.QA_Display_SequenceField;
            }
            set {
                if ((this.QA_Display_SequenceField.Equals(value) != true)) {
                    this.QA_Display_SequenceField = value;
                    this.RaisePropertyChanged("QA_Display_Sequence");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QA_ID {
            get {
                return this.QA_IDField;
            }
            set {
                if ((this.QA_IDField.Equals(value) != true)) {
                    this.QA_IDField = value;
                    this.RaisePropertyChanged("QA_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QA_QM_ID {
            get {
                return this.QA_QM_IDField;
            }
            set {
                if ((this.QA_QM_IDField.Equals(value) != true)) {
                    this.QA_QM_IDField = value;
                    this.RaisePropertyChanged("QA_QM_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QA_RCA_ID {
            get {
                return this.QA_RCA_IDField;
            }
            set {
                if ((this.QA_RCA_IDField.Equals(value) != true)) {
                    this.QA_RCA_IDField = value;
                    this.RaisePropertyChanged("QA_RCA_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RCA_ID {
            get {
                return this.RCA_IDField;
            }
            set {
                if ((this.RCA_IDField.Equals(value) != true)) {
                    this.RCA_IDField = value;
                    this.RaisePropertyChanged("RCA_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RCA_Label {
            get {
                return this.RCA_LabelField;
            }
            set {
                if ((object.ReferenceEquals(this.RCA_LabelField, value) != true)) {
                    this.RCA_LabelField = value;
                    this.RaisePropertyChanged("RCA_Label");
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
