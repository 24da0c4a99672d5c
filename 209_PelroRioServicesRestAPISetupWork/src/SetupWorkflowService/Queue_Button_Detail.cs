namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Queue_Button_Detail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.SerializableAttribute()]
    public class Queue_Button_Detail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QB_Button_TitleField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QB_Execute_SPField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QB_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QB_Next_StepField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QB_QM_IDField;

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
        public string QB_Button_Title {
            get {
                return this.QB_Button_TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.QB_Button_TitleField, value) != true)) {
                    this.QB_Button_TitleField = value;
                    this.RaisePropertyChanged("QB_Button_Title");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QB_Execute_SP {
            get {
                return this.QB_Execute_SPField;
            }
            set {
                if ((object.ReferenceEquals(this.QB_Execute_SPField, value) != true)) {
                    this.QB_Execute_SPField = value;
                    this.RaisePropertyChanged("QB_Execute_SP");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QB_ID {
            get {
                return this.QB_IDField;
            }
            set {
                if ((this.QB_IDField.Equals(value) != true)) {
                    this.QB_IDField = value;
                    this.RaisePropertyChanged("QB_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QB_Next_Step {
            get {
                return this.QB_Next_StepField;
            }
            set {
                if ((this.QB_Next_StepField.Equals(value) != true)) {
                    this.QB_Next_StepField = value;
                    this.RaisePropertyChanged("QB_Next_Step");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QB_QM_ID {
            get {
                return this.QB_QM_IDField;
            }
            set {
                if ((this.QB_QM_IDField.Equals(value) != true)) {
                    this.QB_QM_IDField = value;
                    this.RaisePropertyChanged("QB_QM_ID");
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
