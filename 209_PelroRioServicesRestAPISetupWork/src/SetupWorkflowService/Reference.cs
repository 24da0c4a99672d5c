namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowEntityMapping_Checker", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class WorkflowEntityMapping_Checker : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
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
        private string WEM_Display_PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WEM_Entity_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WEM_IDField;
        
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
        private string WEM_WTM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string entity_nameField;
        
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
        public string WEM_Display_Priority {
            get {
                return this.WEM_Display_PriorityField;
            }
            set {
                if ((object.ReferenceEquals(this.WEM_Display_PriorityField, value) != true)) {
                    this.WEM_Display_PriorityField = value;
                    this.RaisePropertyChanged("WEM_Display_Priority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WEM_Entity_ID {
            get {
                return this.WEM_Entity_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.WEM_Entity_IDField, value) != true)) {
                    this.WEM_Entity_IDField = value;
                    this.RaisePropertyChanged("WEM_Entity_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WEM_WTM_ID {
            get {
                return this.WEM_WTM_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.WEM_WTM_IDField, value) != true)) {
                    this.WEM_WTM_IDField = value;
                    this.RaisePropertyChanged("WEM_WTM_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WEM_EntityNames", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class WEM_EntityNames : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int entity_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string entity_nameField;
        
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
        public int entity_id {
            get {
                return this.entity_idField;
            }
            set {
                if ((this.entity_idField.Equals(value) != true)) {
                    this.entity_idField = value;
                    this.RaisePropertyChanged("entity_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowEntityMasterMapping", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class WorkflowEntityMasterMapping : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int entity_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string entity_nameField;
        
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
        public int entity_id {
            get {
                return this.entity_idField;
            }
            set {
                if ((this.entity_idField.Equals(value) != true)) {
                    this.entity_idField = value;
                    this.RaisePropertyChanged("entity_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Setup_rpt_WorkflowTypeMaster", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class Setup_rpt_WorkflowTypeMaster : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WTM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_ActiveYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_ShowOnDashBoardYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Page_LinkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WF_Column_SpecifierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Apply_Date_FilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Display_seqenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Super_typeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime WTM_Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_LastModified_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime WTM_LastModified_AtField;
        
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
        public int WTM_ID {
            get {
                return this.WTM_IDField;
            }
            set {
                if ((this.WTM_IDField.Equals(value) != true)) {
                    this.WTM_IDField = value;
                    this.RaisePropertyChanged("WTM_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string WTM_ActiveYN {
            get {
                return this.WTM_ActiveYNField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_ActiveYNField, value) != true)) {
                    this.WTM_ActiveYNField = value;
                    this.RaisePropertyChanged("WTM_ActiveYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string WTM_ShowOnDashBoardYN {
            get {
                return this.WTM_ShowOnDashBoardYNField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_ShowOnDashBoardYNField, value) != true)) {
                    this.WTM_ShowOnDashBoardYNField = value;
                    this.RaisePropertyChanged("WTM_ShowOnDashBoardYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string WTM_Page_Link {
            get {
                return this.WTM_Page_LinkField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Page_LinkField, value) != true)) {
                    this.WTM_Page_LinkField = value;
                    this.RaisePropertyChanged("WTM_Page_Link");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string WF_Column_Specifier {
            get {
                return this.WF_Column_SpecifierField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_Column_SpecifierField, value) != true)) {
                    this.WF_Column_SpecifierField = value;
                    this.RaisePropertyChanged("WF_Column_Specifier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string WTM_Apply_Date_Filter {
            get {
                return this.WTM_Apply_Date_FilterField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Apply_Date_FilterField, value) != true)) {
                    this.WTM_Apply_Date_FilterField = value;
                    this.RaisePropertyChanged("WTM_Apply_Date_Filter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string WTM_Display_seqence {
            get {
                return this.WTM_Display_seqenceField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Display_seqenceField, value) != true)) {
                    this.WTM_Display_seqenceField = value;
                    this.RaisePropertyChanged("WTM_Display_seqence");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string WTM_Super_type {
            get {
                return this.WTM_Super_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Super_typeField, value) != true)) {
                    this.WTM_Super_typeField = value;
                    this.RaisePropertyChanged("WTM_Super_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string WTM_Created_By {
            get {
                return this.WTM_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Created_ByField, value) != true)) {
                    this.WTM_Created_ByField = value;
                    this.RaisePropertyChanged("WTM_Created_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.DateTime WTM_Created_At {
            get {
                return this.WTM_Created_AtField;
            }
            set {
                if ((this.WTM_Created_AtField.Equals(value) != true)) {
                    this.WTM_Created_AtField = value;
                    this.RaisePropertyChanged("WTM_Created_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string WTM_LastModified_By {
            get {
                return this.WTM_LastModified_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_LastModified_ByField, value) != true)) {
                    this.WTM_LastModified_ByField = value;
                    this.RaisePropertyChanged("WTM_LastModified_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.DateTime WTM_LastModified_At {
            get {
                return this.WTM_LastModified_AtField;
            }
            set {
                if ((this.WTM_LastModified_AtField.Equals(value) != true)) {
                    this.WTM_LastModified_AtField = value;
                    this.RaisePropertyChanged("WTM_LastModified_At");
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
