namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AllowedQueueDetails", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class AllowedQueueDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject _ExtensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QCS_Allowed_Queue_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QCS_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QCS_Queue_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QM_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_NameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WorkflowTypeTitleField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this._ExtensionDataField;
            }
            set {
                this._ExtensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QCS_Allowed_Queue_ID {
            get {
                return this.QCS_Allowed_Queue_IDField;
            }
            set {
                if ((this.QCS_Allowed_Queue_IDField.Equals(value) != true)) {
                    this.QCS_Allowed_Queue_IDField = value;
                    this.RaisePropertyChanged("QCS_Allowed_Queue_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QCS_ID {
            get {
                return this.QCS_IDField;
            }
            set {
                if ((this.QCS_IDField.Equals(value) != true)) {
                    this.QCS_IDField = value;
                    this.RaisePropertyChanged("QCS_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QCS_Queue_ID {
            get {
                return this.QCS_Queue_IDField;
            }
            set {
                if ((this.QCS_Queue_IDField.Equals(value) != true)) {
                    this.QCS_Queue_IDField = value;
                    this.RaisePropertyChanged("QCS_Queue_ID");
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
        public string WorkflowTypeTitle {
            get {
                return this.WorkflowTypeTitleField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkflowTypeTitleField, value) != true)) {
                    this.WorkflowTypeTitleField = value;
                    this.RaisePropertyChanged("WorkflowTypeTitle");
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
