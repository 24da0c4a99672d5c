namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CronSchedulerDetail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workf" +
        "low")]
    [System.SerializableAttribute()]
    public partial class CronSchedulerDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long CS_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CS_Target_STP_codeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long CS_Workflow_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long CS_FromQueueIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CS_StartTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CS_RepeatTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CS_EndTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CS_FloodGateEffect_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CS_PostEOD_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CS_Weekend_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CS_LocalHoliday_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long CS_ToQueueIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CS_UpUntillField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CS_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CS_Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CS_Updated_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CS_Updated_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CS_SPNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long CS_ExceptionIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CS_DealLevelUpdateProcField;
        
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
        public string CS_Target_STP_code {
            get {
                return this.CS_Target_STP_codeField;
            }
            set {
                if ((object.ReferenceEquals(this.CS_Target_STP_codeField, value) != true)) {
                    this.CS_Target_STP_codeField = value;
                    this.RaisePropertyChanged("CS_Target_STP_code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long CS_Workflow_ID {
            get {
                return this.CS_Workflow_IDField;
            }
            set {
                if ((this.CS_Workflow_IDField.Equals(value) != true)) {
                    this.CS_Workflow_IDField = value;
                    this.RaisePropertyChanged("CS_Workflow_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public long CS_FromQueueID {
            get {
                return this.CS_FromQueueIDField;
            }
            set {
                if ((this.CS_FromQueueIDField.Equals(value) != true)) {
                    this.CS_FromQueueIDField = value;
                    this.RaisePropertyChanged("CS_FromQueueID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string CS_StartTime {
            get {
                return this.CS_StartTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.CS_StartTimeField, value) != true)) {
                    this.CS_StartTimeField = value;
                    this.RaisePropertyChanged("CS_StartTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string CS_RepeatTime {
            get {
                return this.CS_RepeatTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.CS_RepeatTimeField, value) != true)) {
                    this.CS_RepeatTimeField = value;
                    this.RaisePropertyChanged("CS_RepeatTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string CS_EndTime {
            get {
                return this.CS_EndTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.CS_EndTimeField, value) != true)) {
                    this.CS_EndTimeField = value;
                    this.RaisePropertyChanged("CS_EndTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string CS_FloodGateEffect_YN {
            get {
                return this.CS_FloodGateEffect_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.CS_FloodGateEffect_YNField, value) != true)) {
                    this.CS_FloodGateEffect_YNField = value;
                    this.RaisePropertyChanged("CS_FloodGateEffect_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string CS_PostEOD_YN {
            get {
                return this.CS_PostEOD_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.CS_PostEOD_YNField, value) != true)) {
                    this.CS_PostEOD_YNField = value;
                    this.RaisePropertyChanged("CS_PostEOD_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string CS_Weekend_YN {
            get {
                return this.CS_Weekend_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.CS_Weekend_YNField, value) != true)) {
                    this.CS_Weekend_YNField = value;
                    this.RaisePropertyChanged("CS_Weekend_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string CS_LocalHoliday_YN {
            get {
                return this.CS_LocalHoliday_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.CS_LocalHoliday_YNField, value) != true)) {
                    this.CS_LocalHoliday_YNField = value;
                    this.RaisePropertyChanged("CS_LocalHoliday_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public long CS_ToQueueID {
            get {
                return this.CS_ToQueueIDField;
            }
            set {
                if ((this.CS_ToQueueIDField.Equals(value) != true)) {
                    this.CS_ToQueueIDField = value;
                    this.RaisePropertyChanged("CS_ToQueueID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string CS_UpUntill {
            get {
                return this.CS_UpUntillField;
            }
            set {
                if ((object.ReferenceEquals(this.CS_UpUntillField, value) != true)) {
                    this.CS_UpUntillField = value;
                    this.RaisePropertyChanged("CS_UpUntill");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string CS_Created_By {
            get {
                return this.CS_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.CS_Created_ByField, value) != true)) {
                    this.CS_Created_ByField = value;
                    this.RaisePropertyChanged("CS_Created_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string CS_Created_At {
            get {
                return this.CS_Created_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.CS_Created_AtField, value) != true)) {
                    this.CS_Created_AtField = value;
                    this.RaisePropertyChanged("CS_Created_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string CS_Updated_By {
            get {
                return this.CS_Updated_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.CS_Updated_ByField, value) != true)) {
                    this.CS_Updated_ByField = value;
                    this.RaisePropertyChanged("CS_Updated_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string CS_Updated_At {
            get {
                return this.CS_Updated_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.CS_Updated_AtField, value) != true)) {
                    this.CS_Updated_AtField = value;
                    this.RaisePropertyChanged("CS_Updated_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public long CS_ExceptionID {
            get {
                return this.CS_ExceptionIDField;
            }
            set {
                if ((this.CS_ExceptionIDField.Equals(value) != true)) {
                    this.CS_ExceptionIDField = value;
                    this.RaisePropertyChanged("CS_ExceptionID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public string CS_DealLevelUpdateProc {
            get {
                return this.CS_DealLevelUpdateProcField;
            }
            set {
                if ((object.ReferenceEquals(this.CS_DealLevelUpdateProcField, value) != true)) {
                    this.CS_DealLevelUpdateProcField = value;
                    this.RaisePropertyChanged("CS_DealLevelUpdateProc");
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
