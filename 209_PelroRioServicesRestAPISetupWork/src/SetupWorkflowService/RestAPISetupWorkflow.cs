namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService
{
    using System.Runtime.Serialization;
    using System;
    using PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ColumnUserGrp", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WorkflowBlotterMeta" +
        "data")]
    [System.SerializableAttribute()]
    public class ColumnUserGrp : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long CUG_Column_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CUG_Group_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long CUG_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string U_IdField;
        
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
        public long CUG_Column_ID {
            get {
                return this.CUG_Column_IDField;
            }
            set {
                if ((this.CUG_Column_IDField.Equals(value) != true)) {
                    this.CUG_Column_IDField = value;
                    this.RaisePropertyChanged("CUG_Column_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CUG_Group_ID {
            get {
                return this.CUG_Group_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.CUG_Group_IDField, value) != true)) {
                    this.CUG_Group_IDField = value;
                    this.RaisePropertyChanged("CUG_Group_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long CUG_ID {
            get {
                return this.CUG_IDField;
            }
            set {
                if ((this.CUG_IDField.Equals(value) != true)) {
                    this.CUG_IDField = value;
                    this.RaisePropertyChanged("CUG_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NAME {
            get {
                return this.NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.NAMEField, value) != true)) {
                    this.NAMEField = value;
                    this.RaisePropertyChanged("NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string U_Id {
            get {
                return this.U_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.U_IdField, value) != true)) {
                    this.U_IdField = value;
                    this.RaisePropertyChanged("U_Id");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ColumnUsrGrpInput", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WorkflowBlotterMeta" +
        "data")]
    [System.SerializableAttribute()]
    public class ColumnUsrGrpInput : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ColumnUserGrpField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdField;
        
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
        public string ColumnUserGrp {
            get {
                return this.ColumnUserGrpField;
            }
            set {
                if ((object.ReferenceEquals(this.ColumnUserGrpField, value) != true)) {
                    this.ColumnUserGrpField = value;
                    this.RaisePropertyChanged("ColumnUserGrp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                if ((object.ReferenceEquals(this.IdField, value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueueBackgroundActions", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.SerializableAttribute()]
    public class QueueBackgroundActions : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int QBA_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QBA_QM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QBA_WB_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int QBA_Execution_PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_Execution_constraintField;
        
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
        public int QBA_ID {
            get {
                return this.QBA_IDField;
            }
            set {
                if ((this.QBA_IDField.Equals(value) != true)) {
                    this.QBA_IDField = value;
                    this.RaisePropertyChanged("QBA_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QBA_QM_ID {
            get {
                return this.QBA_QM_IDField;
            }
            set {
                if ((this.QBA_QM_IDField.Equals(value) != true)) {
                    this.QBA_QM_IDField = value;
                    this.RaisePropertyChanged("QBA_QM_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QBA_WB_ID {
            get {
                return this.QBA_WB_IDField;
            }
            set {
                if ((this.QBA_WB_IDField.Equals(value) != true)) {
                    this.QBA_WB_IDField = value;
                    this.RaisePropertyChanged("QBA_WB_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int QBA_Execution_Priority {
            get {
                return this.QBA_Execution_PriorityField;
            }
            set {
                if ((this.QBA_Execution_PriorityField.Equals(value) != true)) {
                    this.QBA_Execution_PriorityField = value;
                    this.RaisePropertyChanged("QBA_Execution_Priority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string QBA_Execution_constraint {
            get {
                return this.QBA_Execution_constraintField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_Execution_constraintField, value) != true)) {
                    this.QBA_Execution_constraintField = value;
                    this.RaisePropertyChanged("QBA_Execution_constraint");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueueBackgroundActions_Checker", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow" +
        "")]
    [System.SerializableAttribute()]
    public class QueueBackgroundActions_Checker : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_ActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int QBA_Checker_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_DeletedYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_Deleted_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_Deleted_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_Execution_PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_Execution_constraintField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int QBA_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_QM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_RejectedYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_Rejected_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_Rejected_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_Requested_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_VerifiedYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_Verified_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_Verified_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QBA_WB_IDField;
        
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
        public string QBA_Action {
            get {
                return this.QBA_ActionField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_ActionField, value) != true)) {
                    this.QBA_ActionField = value;
                    this.RaisePropertyChanged("QBA_Action");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int QBA_Checker_ID {
            get {
                return this.QBA_Checker_IDField;
            }
            set {
                if ((this.QBA_Checker_IDField.Equals(value) != true)) {
                    this.QBA_Checker_IDField = value;
                    this.RaisePropertyChanged("QBA_Checker_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBA_DeletedYN {
            get {
                return this.QBA_DeletedYNField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_DeletedYNField, value) != true)) {
                    this.QBA_DeletedYNField = value;
                    this.RaisePropertyChanged("QBA_DeletedYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBA_Deleted_At {
            get {
                return this.QBA_Deleted_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_Deleted_AtField, value) != true)) {
                    this.QBA_Deleted_AtField = value;
                    this.RaisePropertyChanged("QBA_Deleted_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBA_Deleted_By {
            get {
                return this.QBA_Deleted_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_Deleted_ByField, value) != true)) {
                    this.QBA_Deleted_ByField = value;
                    this.RaisePropertyChanged("QBA_Deleted_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBA_Execution_Priority {
            get {
                return this.QBA_Execution_PriorityField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_Execution_PriorityField, value) != true)) {
                    this.QBA_Execution_PriorityField = value;
                    this.RaisePropertyChanged("QBA_Execution_Priority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBA_Execution_constraint {
            get {
                return this.QBA_Execution_constraintField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_Execution_constraintField, value) != true)) {
                    this.QBA_Execution_constraintField = value;
                    this.RaisePropertyChanged("QBA_Execution_constraint");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int QBA_ID {
            get {
                return this.QBA_IDField;
            }
            set {
                if ((this.QBA_IDField.Equals(value) != true)) {
                    this.QBA_IDField = value;
                    this.RaisePropertyChanged("QBA_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBA_QM_ID {
            get {
                return this.QBA_QM_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_QM_IDField, value) != true)) {
                    this.QBA_QM_IDField = value;
                    this.RaisePropertyChanged("QBA_QM_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBA_RejectedYN {
            get {
                return this.QBA_RejectedYNField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_RejectedYNField, value) != true)) {
                    this.QBA_RejectedYNField = value;
                    this.RaisePropertyChanged("QBA_RejectedYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBA_Rejected_At {
            get {
                return this.QBA_Rejected_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_Rejected_AtField, value) != true)) {
                    this.QBA_Rejected_AtField = value;
                    this.RaisePropertyChanged("QBA_Rejected_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBA_Rejected_By {
            get {
                return this.QBA_Rejected_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_Rejected_ByField, value) != true)) {
                    this.QBA_Rejected_ByField = value;
                    this.RaisePropertyChanged("QBA_Rejected_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBA_Requested_By {
            get {
                return this.QBA_Requested_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_Requested_ByField, value) != true)) {
                    this.QBA_Requested_ByField = value;
                    this.RaisePropertyChanged("QBA_Requested_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBA_VerifiedYN {
            get {
                return this.QBA_VerifiedYNField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_VerifiedYNField, value) != true)) {
                    this.QBA_VerifiedYNField = value;
                    this.RaisePropertyChanged("QBA_VerifiedYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBA_Verified_At {
            get {
                return this.QBA_Verified_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_Verified_AtField, value) != true)) {
                    this.QBA_Verified_AtField = value;
                    this.RaisePropertyChanged("QBA_Verified_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBA_Verified_By {
            get {
                return this.QBA_Verified_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_Verified_ByField, value) != true)) {
                    this.QBA_Verified_ByField = value;
                    this.RaisePropertyChanged("QBA_Verified_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QBA_WB_ID {
            get {
                return this.QBA_WB_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.QBA_WB_IDField, value) != true)) {
                    this.QBA_WB_IDField = value;
                    this.RaisePropertyChanged("QBA_WB_ID");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowEntityMapping", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow" +
        "")]
    [System.SerializableAttribute()]
    public class WorkflowEntityMapping : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WEM_ActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WEM_Checker_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WEM_DeletedYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WEM_Deleted_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WEM_Deleted_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WEM_RejectedYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WEM_Rejected_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WEM_Rejected_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WEM_Requested_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WEM_VerifiedYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WEM_Verified_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WEM_Verified_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WEM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WEM_WTM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WEM_Entity_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string entity_nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WEM_Display_PriorityField;
        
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
        public string WEM_Action {
            get {
                return this.WEM_ActionField;
            }
            set {
                if ((object.ReferenceEquals(this.WEM_ActionField, value) != true)) {
                    this.WEM_ActionField = value;
                    this.RaisePropertyChanged("WEM_Action");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long WEM_Checker_id {
            get {
                return this.WEM_Checker_idField;
            }
            set {
                if ((this.WEM_Checker_idField.Equals(value) != true)) {
                    this.WEM_Checker_idField = value;
                    this.RaisePropertyChanged("WEM_Checker_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WEM_DeletedYN {
            get {
                return this.WEM_DeletedYNField;
            }
            set {
                if ((object.ReferenceEquals(this.WEM_DeletedYNField, value) != true)) {
                    this.WEM_DeletedYNField = value;
                    this.RaisePropertyChanged("WEM_DeletedYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WEM_Deleted_At {
            get {
                return this.WEM_Deleted_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.WEM_Deleted_AtField, value) != true)) {
                    this.WEM_Deleted_AtField = value;
                    this.RaisePropertyChanged("WEM_Deleted_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WEM_Deleted_By {
            get {
                return this.WEM_Deleted_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WEM_Deleted_ByField, value) != true)) {
                    this.WEM_Deleted_ByField = value;
                    this.RaisePropertyChanged("WEM_Deleted_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WEM_RejectedYN {
            get {
                return this.WEM_RejectedYNField;
            }
            set {
                if ((object.ReferenceEquals(this.WEM_RejectedYNField, value) != true)) {
                    this.WEM_RejectedYNField = value;
                    this.RaisePropertyChanged("WEM_RejectedYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WEM_Rejected_At {
            get {
                return this.WEM_Rejected_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.WEM_Rejected_AtField, value) != true)) {
                    this.WEM_Rejected_AtField = value;
                    this.RaisePropertyChanged("WEM_Rejected_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WEM_Rejected_By {
            get {
                return this.WEM_Rejected_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WEM_Rejected_ByField, value) != true)) {
                    this.WEM_Rejected_ByField = value;
                    this.RaisePropertyChanged("WEM_Rejected_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WEM_Requested_By {
            get {
                return this.WEM_Requested_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WEM_Requested_ByField, value) != true)) {
                    this.WEM_Requested_ByField = value;
                    this.RaisePropertyChanged("WEM_Requested_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WEM_VerifiedYN {
            get {
                return this.WEM_VerifiedYNField;
            }
            set {
                if ((object.ReferenceEquals(this.WEM_VerifiedYNField, value) != true)) {
                    this.WEM_VerifiedYNField = value;
                    this.RaisePropertyChanged("WEM_VerifiedYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WEM_Verified_At {
            get {
                return this.WEM_Verified_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.WEM_Verified_AtField, value) != true)) {
                    this.WEM_Verified_AtField = value;
                    this.RaisePropertyChanged("WEM_Verified_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WEM_Verified_By {
            get {
                return this.WEM_Verified_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WEM_Verified_ByField, value) != true)) {
                    this.WEM_Verified_ByField = value;
                    this.RaisePropertyChanged("WEM_Verified_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public int WEM_ID {
            get {
                return this.WEM_IDField;
            }
            set {
                if ((this.WEM_IDField.Equals(value) != true)) {
                    this.WEM_IDField = value;
                    this.RaisePropertyChanged("WEM_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public long WEM_WTM_ID {
            get {
                return this.WEM_WTM_IDField;
            }
            set {
                if ((this.WEM_WTM_IDField.Equals(value) != true)) {
                    this.WEM_WTM_IDField = value;
                    this.RaisePropertyChanged("WEM_WTM_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string WTM_Title {
            get {
                return this.WTM_TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_TitleField, value) != true)) {
                    this.WTM_TitleField = value;
                    this.RaisePropertyChanged("WTM_Title");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public long WEM_Entity_ID {
            get {
                return this.WEM_Entity_IDField;
            }
            set {
                if ((this.WEM_Entity_IDField.Equals(value) != true)) {
                    this.WEM_Entity_IDField = value;
                    this.RaisePropertyChanged("WEM_Entity_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string entity_name {
            get {
                return this.entity_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.entity_nameField, value) != true)) {
                    this.entity_nameField = value;
                    this.RaisePropertyChanged("entity_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public int WEM_Display_Priority {
            get {
                return this.WEM_Display_PriorityField;
            }
            set {
                if ((this.WEM_Display_PriorityField.Equals(value) != true)) {
                    this.WEM_Display_PriorityField = value;
                    this.RaisePropertyChanged("WEM_Display_Priority");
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
