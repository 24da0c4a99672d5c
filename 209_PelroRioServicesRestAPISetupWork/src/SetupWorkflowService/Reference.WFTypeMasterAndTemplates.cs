namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WFTypeMaster_Checker", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.SerializableAttribute()]
    public partial class WFTypeMaster_Checker : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EntityIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Group_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShowButtonsOnWorkflowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShowOnDashBoardField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WF_Column_SpecifierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_ActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_ActiveYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Apply_Date_FilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WTM_Checker_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WTM_Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_DeletedYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Deleted_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Deleted_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Display_seqenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WTM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_LastModified_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_LastModified_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_NAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Page_LinkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Partner_WorkflowsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_RejectedYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Rejected_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Rejected_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Requested_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_ShowButtonsOnWFYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_ShowOnDashBoardYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_SourceSPField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Super_typeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_VerifiedYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Verified_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WTM_Verified_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string superTypeField;
        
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
        public string EntityID {
            get {
                return this.EntityIDField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityIDField, value) != true)) {
                    this.EntityIDField = value;
                    this.RaisePropertyChanged("EntityID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Group_ID {
            get {
                return this.Group_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.Group_IDField, value) != true)) {
                    this.Group_IDField = value;
                    this.RaisePropertyChanged("Group_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShowButtonsOnWorkflow {
            get {
                return this.ShowButtonsOnWorkflowField;
            }
            set {
                if ((object.ReferenceEquals(this.ShowButtonsOnWorkflowField, value) != true)) {
                    this.ShowButtonsOnWorkflowField = value;
                    this.RaisePropertyChanged("ShowButtonsOnWorkflow");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShowOnDashBoard {
            get {
                return this.ShowOnDashBoardField;
            }
            set {
                if ((object.ReferenceEquals(this.ShowOnDashBoardField, value) != true)) {
                    this.ShowOnDashBoardField = value;
                    this.RaisePropertyChanged("ShowOnDashBoard");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Action {
            get {
                return this.WTM_ActionField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_ActionField, value) != true)) {
                    this.WTM_ActionField = value;
                    this.RaisePropertyChanged("WTM_Action");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WTM_Checker_ID {
            get {
                return this.WTM_Checker_IDField;
            }
            set {
                if ((this.WTM_Checker_IDField.Equals(value) != true)) {
                    this.WTM_Checker_IDField = value;
                    this.RaisePropertyChanged("WTM_Checker_ID");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long WTM_Created_At {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_DeletedYN {
            get {
                return this.WTM_DeletedYNField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_DeletedYNField, value) != true)) {
                    this.WTM_DeletedYNField = value;
                    this.RaisePropertyChanged("WTM_DeletedYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Deleted_At {
            get {
                return this.WTM_Deleted_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Deleted_AtField, value) != true)) {
                    this.WTM_Deleted_AtField = value;
                    this.RaisePropertyChanged("WTM_Deleted_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Deleted_By {
            get {
                return this.WTM_Deleted_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Deleted_ByField, value) != true)) {
                    this.WTM_Deleted_ByField = value;
                    this.RaisePropertyChanged("WTM_Deleted_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_LastModified_At {
            get {
                return this.WTM_LastModified_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_LastModified_AtField, value) != true)) {
                    this.WTM_LastModified_AtField = value;
                    this.RaisePropertyChanged("WTM_LastModified_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_NAME {
            get {
                return this.WTM_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_NAMEField, value) != true)) {
                    this.WTM_NAMEField = value;
                    this.RaisePropertyChanged("WTM_NAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Partner_Workflows {
            get {
                return this.WTM_Partner_WorkflowsField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Partner_WorkflowsField, value) != true)) {
                    this.WTM_Partner_WorkflowsField = value;
                    this.RaisePropertyChanged("WTM_Partner_Workflows");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_RejectedYN {
            get {
                return this.WTM_RejectedYNField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_RejectedYNField, value) != true)) {
                    this.WTM_RejectedYNField = value;
                    this.RaisePropertyChanged("WTM_RejectedYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Rejected_At {
            get {
                return this.WTM_Rejected_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Rejected_AtField, value) != true)) {
                    this.WTM_Rejected_AtField = value;
                    this.RaisePropertyChanged("WTM_Rejected_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Rejected_By {
            get {
                return this.WTM_Rejected_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Rejected_ByField, value) != true)) {
                    this.WTM_Rejected_ByField = value;
                    this.RaisePropertyChanged("WTM_Rejected_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Requested_By {
            get {
                return this.WTM_Requested_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Requested_ByField, value) != true)) {
                    this.WTM_Requested_ByField = value;
                    this.RaisePropertyChanged("WTM_Requested_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_ShowButtonsOnWFYN {
            get {
                return this.WTM_ShowButtonsOnWFYNField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_ShowButtonsOnWFYNField, value) != true)) {
                    this.WTM_ShowButtonsOnWFYNField = value;
                    this.RaisePropertyChanged("WTM_ShowButtonsOnWFYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_SourceSP {
            get {
                return this.WTM_SourceSPField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_SourceSPField, value) != true)) {
                    this.WTM_SourceSPField = value;
                    this.RaisePropertyChanged("WTM_SourceSP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        public string WTM_VerifiedYN {
            get {
                return this.WTM_VerifiedYNField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_VerifiedYNField, value) != true)) {
                    this.WTM_VerifiedYNField = value;
                    this.RaisePropertyChanged("WTM_VerifiedYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Verified_At {
            get {
                return this.WTM_Verified_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Verified_AtField, value) != true)) {
                    this.WTM_Verified_AtField = value;
                    this.RaisePropertyChanged("WTM_Verified_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Verified_By {
            get {
                return this.WTM_Verified_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WTM_Verified_ByField, value) != true)) {
                    this.WTM_Verified_ByField = value;
                    this.RaisePropertyChanged("WTM_Verified_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string superType {
            get {
                return this.superTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.superTypeField, value) != true)) {
                    this.superTypeField = value;
                    this.RaisePropertyChanged("superType");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="Usergrp", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.SerializableAttribute()]
    public partial class Usergrp : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UsersField;
        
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
        public string Users {
            get {
                return this.UsersField;
            }
            set {
                if ((object.ReferenceEquals(this.UsersField, value) != true)) {
                    this.UsersField = value;
                    this.RaisePropertyChanged("Users");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="TemplateDetail", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.SerializableAttribute()]
    public partial class TemplateDetail : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Template_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long Template_idField;
        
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
        public string Template_Name {
            get {
                return this.Template_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Template_NameField, value) != true)) {
                    this.Template_NameField = value;
                    this.RaisePropertyChanged("Template_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Template_id {
            get {
                return this.Template_idField;
            }
            set {
                if ((this.Template_idField.Equals(value) != true)) {
                    this.Template_idField = value;
                    this.RaisePropertyChanged("Template_id");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="WFLTempMap", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.SerializableAttribute()]
    public partial class WFLTempMap : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WT_ActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WT_Checker_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WT_Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WT_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WT_Deleted_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WT_Deleted_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WT_Deleted_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WT_Hedging_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WT_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WT_Rejected_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WT_Rejected_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WT_Rejected_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WT_Requested_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WT_Template_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WT_Template_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WT_Verified_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WT_Verified_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WT_Verified_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WT_Workflow_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WT_Workflow_Type_IDField;
        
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
        public string WT_Action {
            get {
                return this.WT_ActionField;
            }
            set {
                if ((object.ReferenceEquals(this.WT_ActionField, value) != true)) {
                    this.WT_ActionField = value;
                    this.RaisePropertyChanged("WT_Action");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long WT_Checker_id {
            get {
                return this.WT_Checker_idField;
            }
            set {
                if ((this.WT_Checker_idField.Equals(value) != true)) {
                    this.WT_Checker_idField = value;
                    this.RaisePropertyChanged("WT_Checker_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WT_Created_At {
            get {
                return this.WT_Created_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.WT_Created_AtField, value) != true)) {
                    this.WT_Created_AtField = value;
                    this.RaisePropertyChanged("WT_Created_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WT_Created_By {
            get {
                return this.WT_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WT_Created_ByField, value) != true)) {
                    this.WT_Created_ByField = value;
                    this.RaisePropertyChanged("WT_Created_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WT_Deleted_At {
            get {
                return this.WT_Deleted_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.WT_Deleted_AtField, value) != true)) {
                    this.WT_Deleted_AtField = value;
                    this.RaisePropertyChanged("WT_Deleted_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WT_Deleted_By {
            get {
                return this.WT_Deleted_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WT_Deleted_ByField, value) != true)) {
                    this.WT_Deleted_ByField = value;
                    this.RaisePropertyChanged("WT_Deleted_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WT_Deleted_YN {
            get {
                return this.WT_Deleted_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WT_Deleted_YNField, value) != true)) {
                    this.WT_Deleted_YNField = value;
                    this.RaisePropertyChanged("WT_Deleted_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WT_Hedging_Type {
            get {
                return this.WT_Hedging_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.WT_Hedging_TypeField, value) != true)) {
                    this.WT_Hedging_TypeField = value;
                    this.RaisePropertyChanged("WT_Hedging_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long WT_ID {
            get {
                return this.WT_IDField;
            }
            set {
                if ((this.WT_IDField.Equals(value) != true)) {
                    this.WT_IDField = value;
                    this.RaisePropertyChanged("WT_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WT_Rejected_At {
            get {
                return this.WT_Rejected_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.WT_Rejected_AtField, value) != true)) {
                    this.WT_Rejected_AtField = value;
                    this.RaisePropertyChanged("WT_Rejected_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WT_Rejected_By {
            get {
                return this.WT_Rejected_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WT_Rejected_ByField, value) != true)) {
                    this.WT_Rejected_ByField = value;
                    this.RaisePropertyChanged("WT_Rejected_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WT_Rejected_YN {
            get {
                return this.WT_Rejected_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WT_Rejected_YNField, value) != true)) {
                    this.WT_Rejected_YNField = value;
                    this.RaisePropertyChanged("WT_Rejected_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WT_Requested_By {
            get {
                return this.WT_Requested_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WT_Requested_ByField, value) != true)) {
                    this.WT_Requested_ByField = value;
                    this.RaisePropertyChanged("WT_Requested_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long WT_Template_ID {
            get {
                return this.WT_Template_IDField;
            }
            set {
                if ((this.WT_Template_IDField.Equals(value) != true)) {
                    this.WT_Template_IDField = value;
                    this.RaisePropertyChanged("WT_Template_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WT_Template_Name {
            get {
                return this.WT_Template_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.WT_Template_NameField, value) != true)) {
                    this.WT_Template_NameField = value;
                    this.RaisePropertyChanged("WT_Template_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WT_Verified_At {
            get {
                return this.WT_Verified_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.WT_Verified_AtField, value) != true)) {
                    this.WT_Verified_AtField = value;
                    this.RaisePropertyChanged("WT_Verified_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WT_Verified_By {
            get {
                return this.WT_Verified_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WT_Verified_ByField, value) != true)) {
                    this.WT_Verified_ByField = value;
                    this.RaisePropertyChanged("WT_Verified_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WT_Verified_YN {
            get {
                return this.WT_Verified_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WT_Verified_YNField, value) != true)) {
                    this.WT_Verified_YNField = value;
                    this.RaisePropertyChanged("WT_Verified_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WT_Workflow_Name {
            get {
                return this.WT_Workflow_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.WT_Workflow_NameField, value) != true)) {
                    this.WT_Workflow_NameField = value;
                    this.RaisePropertyChanged("WT_Workflow_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long WT_Workflow_Type_ID {
            get {
                return this.WT_Workflow_Type_IDField;
            }
            set {
                if ((this.WT_Workflow_Type_IDField.Equals(value) != true)) {
                    this.WT_Workflow_Type_IDField = value;
                    this.RaisePropertyChanged("WT_Workflow_Type_ID");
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
