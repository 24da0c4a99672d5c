namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InsertRightClick", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.SerializableAttribute()]
    public class InsertRightClick : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QA_App_NAmeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QA_Display_SequenceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QA_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QA_QM_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RCA_IDField;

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
        public string QA_App_NAme {
            get {
                return this.QA_App_NAmeField;
            }
            set {
                if ((object.ReferenceEquals(this.QA_App_NAmeField, value) != true)) {
                    this.QA_App_NAmeField = value;
                    this.RaisePropertyChanged("QA_App_NAme");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QA_Display_Sequence {
            get {
                return this.QA_Display_SequenceField;
            }
            set {
                if ((object.ReferenceEquals(this.QA_Display_SequenceField, value) != true)) {
                    this.QA_Display_SequenceField = value;
                    this.RaisePropertyChanged("QA_Display_Sequence");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QA_ID {
            get {
                return this.QA_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.QA_IDField, value) != true)) {
                    this.QA_IDField = value;
                    this.RaisePropertyChanged("QA_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QA_QM_ID {
            get {
                return this.QA_QM_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.QA_QM_IDField, value) != true)) {
                    this.QA_QM_IDField = value;
                    this.RaisePropertyChanged("QA_QM_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RCA_ID {
            get {
                return this.RCA_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.RCA_IDField, value) != true)) {
                    this.RCA_IDField = value;
                    this.RaisePropertyChanged("RCA_ID");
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
