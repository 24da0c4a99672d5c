namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonDetail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.SerializableAttribute()]
    public class ButtonDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBMEnabledYNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBMQM_IdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBM_Enabled_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QBM_Fail_Queue_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBM_Modified_ByField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QBM_QM_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBM_SPField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QBM_Success_Queue_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBM_Text1Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBM_Text2Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBM_Text3Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QBM_WB_IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Wb_Active_YNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Wb_CaptionField;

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
        public string QBMEnabledYN {
            get {
                return this.QBMEnabledYNField;
            }
            set {
                if ((object.ReferenceEquals(this.QBMEnabledYNField, value) != true)) {
                    this.QBMEnabledYNField = value;
                    this.RaisePropertyChanged("QBMEnabledYN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBMQM_Id {
            get {
                return this.QBMQM_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.QBMQM_IdField, value) != true)) {
                    this.QBMQM_IdField = value;
                    this.RaisePropertyChanged("QBMQM_Id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBM_Enabled_YN {
            get {
                return this.QBM_Enabled_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.QBM_Enabled_YNField, value) != true)) {
                    this.QBM_Enabled_YNField = value;
                    this.RaisePropertyChanged("QBM_Enabled_YN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QBM_Fail_Queue_ID {
            get {
                return this.QBM_Fail_Queue_IDField;
            }
            set {
                if ((this.QBM_Fail_Queue_IDField.Equals(value) != true)) {
                    this.QBM_Fail_Queue_IDField = value;
                    this.RaisePropertyChanged("QBM_Fail_Queue_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBM_Modified_By {
            get {
                return this.QBM_Modified_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.QBM_Modified_ByField, value) != true)) {
                    this.QBM_Modified_ByField = value;
                    this.RaisePropertyChanged("QBM_Modified_By");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QBM_QM_ID {
            get {
                return this.QBM_QM_IDField;
            }
            set {
                if ((this.QBM_QM_IDField.Equals(value) != true)) {
                    this.QBM_QM_IDField = value;
                    this.RaisePropertyChanged("QBM_QM_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBM_SP {
            get {
                return this.QBM_SPField;
            }
            set {
                if ((object.ReferenceEquals(this.QBM_SPField, value) != true)) {
                    this.QBM_SPField = value;
                    this.RaisePropertyChanged("QBM_SP");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QBM_Success_Queue_ID {
            get {
                return this.QBM_Success_Queue_IDField;
            }
            set {
                if ((this.QBM_Success_Queue_IDField.Equals(value) != true)) {
                    this.QBM_Success_Queue_IDField = value;
                    this.RaisePropertyChanged("QBM_Success_Queue_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBM_Text1 {
            get {
                return this.QBM_Text1Field;
            }
            set {
                if ((object.ReferenceEquals(this.QBM_Text1Field, value) != true)) {
                    this.QBM_Text1Field = value;
                    this.RaisePropertyChanged("QBM_Text1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBM_Text2 {
            get {
                return this.QBM_Text2Field;
            }
            set {
                if ((object.ReferenceEquals(this.QBM_Text2Field, value) != true)) {
                    this.QBM_Text2Field = value;
                    this.RaisePropertyChanged("QBM_Text2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBM_Text3 {
            get {
                return this.QBM_Text3Field;
            }
            set {
                if ((object.ReferenceEquals(this.QBM_Text3Field, value) != true)) {
                    this.QBM_Text3Field = value;
                    this.RaisePropertyChanged("QBM_Text3");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QBM_WB_ID {
            get {
                return this.QBM_WB_IDField;
            }
            set {
                if ((this.QBM_WB_IDField.Equals(value) != true)) {
                    this.QBM_WB_IDField = value;
                    this.RaisePropertyChanged("QBM_WB_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBID {
            get {
                return this.WBIDField;
            }
            set {
                if ((object.ReferenceEquals(this.WBIDField, value) != true)) {
                    this.WBIDField = value;
                    this.RaisePropertyChanged("WBID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Wb_Active_YN {
            get {
                return this.Wb_Active_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Wb_Active_YNField, value) != true)) {
                    this.Wb_Active_YNField = value;
                    this.RaisePropertyChanged("Wb_Active_YN");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Wb_Caption {
            get {
                return this.Wb_CaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.Wb_CaptionField, value) != true)) {
                    this.Wb_CaptionField = value;
                    this.RaisePropertyChanged("Wb_Caption");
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
