namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccessDetail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workfl" +
        "ow")]
    [System.SerializableAttribute()]
    public partial class AccessDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_ActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long AT_Checker_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_CreatedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_CretedAtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_LongNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_Rejected_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_Rejected_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_Rejected_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_Requested_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_Verified_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_Verified_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_Verified_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long AT_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long RowIdField;
        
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
        public string AT_Action {
            get {
                return this.AT_ActionField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_ActionField, value) != true)) {
                    this.AT_ActionField = value;
                    this.RaisePropertyChanged("AT_Action");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long AT_Checker_id {
            get {
                return this.AT_Checker_idField;
            }
            set {
                if ((this.AT_Checker_idField.Equals(value) != true)) {
                    this.AT_Checker_idField = value;
                    this.RaisePropertyChanged("AT_Checker_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Code {
            get {
                return this.AT_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_CodeField, value) != true)) {
                    this.AT_CodeField = value;
                    this.RaisePropertyChanged("AT_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_CreatedBy {
            get {
                return this.AT_CreatedByField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_CreatedByField, value) != true)) {
                    this.AT_CreatedByField = value;
                    this.RaisePropertyChanged("AT_CreatedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_CretedAt {
            get {
                return this.AT_CretedAtField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_CretedAtField, value) != true)) {
                    this.AT_CretedAtField = value;
                    this.RaisePropertyChanged("AT_CretedAt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_LongName {
            get {
                return this.AT_LongNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_LongNameField, value) != true)) {
                    this.AT_LongNameField = value;
                    this.RaisePropertyChanged("AT_LongName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Rejected_At {
            get {
                return this.AT_Rejected_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_Rejected_AtField, value) != true)) {
                    this.AT_Rejected_AtField = value;
                    this.RaisePropertyChanged("AT_Rejected_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Rejected_By {
            get {
                return this.AT_Rejected_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_Rejected_ByField, value) != true)) {
                    this.AT_Rejected_ByField = value;
                    this.RaisePropertyChanged("AT_Rejected_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Rejected_YN {
            get {
                return this.AT_Rejected_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_Rejected_YNField, value) != true)) {
                    this.AT_Rejected_YNField = value;
                    this.RaisePropertyChanged("AT_Rejected_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Requested_By {
            get {
                return this.AT_Requested_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_Requested_ByField, value) != true)) {
                    this.AT_Requested_ByField = value;
                    this.RaisePropertyChanged("AT_Requested_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Verified_At {
            get {
                return this.AT_Verified_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_Verified_AtField, value) != true)) {
                    this.AT_Verified_AtField = value;
                    this.RaisePropertyChanged("AT_Verified_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Verified_By {
            get {
                return this.AT_Verified_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_Verified_ByField, value) != true)) {
                    this.AT_Verified_ByField = value;
                    this.RaisePropertyChanged("AT_Verified_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Verified_YN {
            get {
                return this.AT_Verified_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_Verified_YNField, value) != true)) {
                    this.AT_Verified_YNField = value;
                    this.RaisePropertyChanged("AT_Verified_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long AT_id {
            get {
                return this.AT_idField;
            }
            set {
                if ((this.AT_idField.Equals(value) != true)) {
                    this.AT_idField = value;
                    this.RaisePropertyChanged("AT_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RowId {
            get {
                return this.RowIdField;
            }
            set {
                if ((this.RowIdField.Equals(value) != true)) {
                    this.RowIdField = value;
                    this.RaisePropertyChanged("RowId");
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


namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccessDetail_Checker", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.W" +
        "orkflow")]
    [System.SerializableAttribute()]
    public partial class AccessDetail_Checker : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_ActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long AT_Checker_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_CreatedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_CretedAtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_LongNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_Rejected_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_Rejected_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_Rejected_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_Requested_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_Verified_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_Verified_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_Verified_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long AT_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long RowIdField;
        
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
        public string AT_Action {
            get {
                return this.AT_ActionField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_ActionField, value) != true)) {
                    this.AT_ActionField = value;
                    this.RaisePropertyChanged("AT_Action");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long AT_Checker_id {
            get {
                return this.AT_Checker_idField;
            }
            set {
                if ((this.AT_Checker_idField.Equals(value) != true)) {
                    this.AT_Checker_idField = value;
                    this.RaisePropertyChanged("AT_Checker_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Code {
            get {
                return this.AT_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_CodeField, value) != true)) {
                    this.AT_CodeField = value;
                    this.RaisePropertyChanged("AT_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_CreatedBy {
            get {
                return this.AT_CreatedByField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_CreatedByField, value) != true)) {
                    this.AT_CreatedByField = value;
                    this.RaisePropertyChanged("AT_CreatedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_CretedAt {
            get {
                return this.AT_CretedAtField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_CretedAtField, value) != true)) {
                    this.AT_CretedAtField = value;
                    this.RaisePropertyChanged("AT_CretedAt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_LongName {
            get {
                return this.AT_LongNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_LongNameField, value) != true)) {
                    this.AT_LongNameField = value;
                    this.RaisePropertyChanged("AT_LongName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Rejected_At {
            get {
                return this.AT_Rejected_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_Rejected_AtField, value) != true)) {
                    this.AT_Rejected_AtField = value;
                    this.RaisePropertyChanged("AT_Rejected_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Rejected_By {
            get {
                return this.AT_Rejected_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_Rejected_ByField, value) != true)) {
                    this.AT_Rejected_ByField = value;
                    this.RaisePropertyChanged("AT_Rejected_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Rejected_YN {
            get {
                return this.AT_Rejected_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_Rejected_YNField, value) != true)) {
                    this.AT_Rejected_YNField = value;
                    this.RaisePropertyChanged("AT_Rejected_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Requested_By {
            get {
                return this.AT_Requested_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_Requested_ByField, value) != true)) {
                    this.AT_Requested_ByField = value;
                    this.RaisePropertyChanged("AT_Requested_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Verified_At {
            get {
                return this.AT_Verified_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_Verified_AtField, value) != true)) {
                    this.AT_Verified_AtField = value;
                    this.RaisePropertyChanged("AT_Verified_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Verified_By {
            get {
                return this.AT_Verified_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_Verified_ByField, value) != true)) {
                    this.AT_Verified_ByField = value;
                    this.RaisePropertyChanged("AT_Verified_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Verified_YN {
            get {
                return this.AT_Verified_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_Verified_YNField, value) != true)) {
                    this.AT_Verified_YNField = value;
                    this.RaisePropertyChanged("AT_Verified_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long AT_id {
            get {
                return this.AT_idField;
            }
            set {
                if ((this.AT_idField.Equals(value) != true)) {
                    this.AT_idField = value;
                    this.RaisePropertyChanged("AT_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RowId {
            get {
                return this.RowIdField;
            }
            set {
                if ((this.RowIdField.Equals(value) != true)) {
                    this.RowIdField = value;
                    this.RaisePropertyChanged("RowId");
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


namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccessType", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workfl" +
        "ow")]
    [System.SerializableAttribute()]
    public partial class AccessType : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_ActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_Checker_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_CreatedByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long AT_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_LongNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AT_Verified_YNField;
        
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
        public string AT_Action {
            get {
                return this.AT_ActionField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_ActionField, value) != true)) {
                    this.AT_ActionField = value;
                    this.RaisePropertyChanged("AT_Action");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Checker_id {
            get {
                return this.AT_Checker_idField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_Checker_idField, value) != true)) {
                    this.AT_Checker_idField = value;
                    this.RaisePropertyChanged("AT_Checker_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Code {
            get {
                return this.AT_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_CodeField, value) != true)) {
                    this.AT_CodeField = value;
                    this.RaisePropertyChanged("AT_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_CreatedBy {
            get {
                return this.AT_CreatedByField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_CreatedByField, value) != true)) {
                    this.AT_CreatedByField = value;
                    this.RaisePropertyChanged("AT_CreatedBy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long AT_ID {
            get {
                return this.AT_IDField;
            }
            set {
                if ((this.AT_IDField.Equals(value) != true)) {
                    this.AT_IDField = value;
                    this.RaisePropertyChanged("AT_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_LongName {
            get {
                return this.AT_LongNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_LongNameField, value) != true)) {
                    this.AT_LongNameField = value;
                    this.RaisePropertyChanged("AT_LongName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AT_Verified_YN {
            get {
                return this.AT_Verified_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.AT_Verified_YNField, value) != true)) {
                    this.AT_Verified_YNField = value;
                    this.RaisePropertyChanged("AT_Verified_YN");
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


namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FirstAccessDetail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup" +
        ".Workflow")]
    [System.SerializableAttribute()]
    public partial class FirstAccessDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long FAC_Access_Type_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_ActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long FAC_Checker_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Deleted_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Deleted_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Deleted_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long FAC_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Login_GroupField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Rejected_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Rejected_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Rejected_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Requested_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Verified_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Verified_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FAC_Verified_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FAC_WTM_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long RowIdField;
        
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
        public long FAC_Access_Type_ID {
            get {
                return this.FAC_Access_Type_IDField;
            }
            set {
                if ((this.FAC_Access_Type_IDField.Equals(value) != true)) {
                    this.FAC_Access_Type_IDField = value;
                    this.RaisePropertyChanged("FAC_Access_Type_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Action {
            get {
                return this.FAC_ActionField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_ActionField, value) != true)) {
                    this.FAC_ActionField = value;
                    this.RaisePropertyChanged("FAC_Action");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long FAC_Checker_id {
            get {
                return this.FAC_Checker_idField;
            }
            set {
                if ((this.FAC_Checker_idField.Equals(value) != true)) {
                    this.FAC_Checker_idField = value;
                    this.RaisePropertyChanged("FAC_Checker_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Created_At {
            get {
                return this.FAC_Created_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Created_AtField, value) != true)) {
                    this.FAC_Created_AtField = value;
                    this.RaisePropertyChanged("FAC_Created_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Created_By {
            get {
                return this.FAC_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Created_ByField, value) != true)) {
                    this.FAC_Created_ByField = value;
                    this.RaisePropertyChanged("FAC_Created_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Deleted_At {
            get {
                return this.FAC_Deleted_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Deleted_AtField, value) != true)) {
                    this.FAC_Deleted_AtField = value;
                    this.RaisePropertyChanged("FAC_Deleted_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Deleted_By {
            get {
                return this.FAC_Deleted_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Deleted_ByField, value) != true)) {
                    this.FAC_Deleted_ByField = value;
                    this.RaisePropertyChanged("FAC_Deleted_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Deleted_YN {
            get {
                return this.FAC_Deleted_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Deleted_YNField, value) != true)) {
                    this.FAC_Deleted_YNField = value;
                    this.RaisePropertyChanged("FAC_Deleted_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long FAC_ID {
            get {
                return this.FAC_IDField;
            }
            set {
                if ((this.FAC_IDField.Equals(value) != true)) {
                    this.FAC_IDField = value;
                    this.RaisePropertyChanged("FAC_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Login_Group {
            get {
                return this.FAC_Login_GroupField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Login_GroupField, value) != true)) {
                    this.FAC_Login_GroupField = value;
                    this.RaisePropertyChanged("FAC_Login_Group");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Rejected_At {
            get {
                return this.FAC_Rejected_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Rejected_AtField, value) != true)) {
                    this.FAC_Rejected_AtField = value;
                    this.RaisePropertyChanged("FAC_Rejected_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Rejected_By {
            get {
                return this.FAC_Rejected_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Rejected_ByField, value) != true)) {
                    this.FAC_Rejected_ByField = value;
                    this.RaisePropertyChanged("FAC_Rejected_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Rejected_YN {
            get {
                return this.FAC_Rejected_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Rejected_YNField, value) != true)) {
                    this.FAC_Rejected_YNField = value;
                    this.RaisePropertyChanged("FAC_Rejected_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Requested_By {
            get {
                return this.FAC_Requested_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Requested_ByField, value) != true)) {
                    this.FAC_Requested_ByField = value;
                    this.RaisePropertyChanged("FAC_Requested_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Verified_At {
            get {
                return this.FAC_Verified_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Verified_AtField, value) != true)) {
                    this.FAC_Verified_AtField = value;
                    this.RaisePropertyChanged("FAC_Verified_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Verified_By {
            get {
                return this.FAC_Verified_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Verified_ByField, value) != true)) {
                    this.FAC_Verified_ByField = value;
                    this.RaisePropertyChanged("FAC_Verified_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FAC_Verified_YN {
            get {
                return this.FAC_Verified_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.FAC_Verified_YNField, value) != true)) {
                    this.FAC_Verified_YNField = value;
                    this.RaisePropertyChanged("FAC_Verified_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FAC_WTM_id {
            get {
                return this.FAC_WTM_idField;
            }
            set {
                if ((this.FAC_WTM_idField.Equals(value) != true)) {
                    this.FAC_WTM_idField = value;
                    this.RaisePropertyChanged("FAC_WTM_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RowId {
            get {
                return this.RowIdField;
            }
            set {
                if ((this.RowIdField.Equals(value) != true)) {
                    this.RowIdField = value;
                    this.RaisePropertyChanged("RowId");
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
