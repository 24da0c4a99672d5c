namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonMasterDetail_Checker", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class ButtonMasterDetail_Checker : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Name_FailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QM_Name_SuccessField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_ActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Active_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_CaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WB_Checker_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Color_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_ConditionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Deleted_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Deleted_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Deleted_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Display_PopUp_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Display_PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_EditUCPColumnsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Enable_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Misc1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Misc2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Misc3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Misc4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Misc5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_PopUpMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Process_Fail_Queue_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Process_SP_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Process_Success_Queue_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Rejected_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Rejected_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Rejected_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Remark1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Remark2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Remark3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Remark4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Remark5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Requested_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_SubTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_UDFConditionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_UDFConditionRemarkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Verified_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Verified_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Verified_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Visible_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_WorkFlow_Type_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_execution_object_subtypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_execution_object_subtype_secField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_execution_object_typeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_execution_object_type_secField;
        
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
        public string QM_Name_Fail {
            get {
                return this.QM_Name_FailField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Name_FailField, value) != true)) {
                    this.QM_Name_FailField = value;
                    this.RaisePropertyChanged("QM_Name_Fail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Name_Success {
            get {
                return this.QM_Name_SuccessField;
            }
            set {
                if ((object.ReferenceEquals(this.QM_Name_SuccessField, value) != true)) {
                    this.QM_Name_SuccessField = value;
                    this.RaisePropertyChanged("QM_Name_Success");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Action {
            get {
                return this.WB_ActionField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_ActionField, value) != true)) {
                    this.WB_ActionField = value;
                    this.RaisePropertyChanged("WB_Action");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Active_YN {
            get {
                return this.WB_Active_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Active_YNField, value) != true)) {
                    this.WB_Active_YNField = value;
                    this.RaisePropertyChanged("WB_Active_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Caption {
            get {
                return this.WB_CaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_CaptionField, value) != true)) {
                    this.WB_CaptionField = value;
                    this.RaisePropertyChanged("WB_Caption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long WB_Checker_id {
            get {
                return this.WB_Checker_idField;
            }
            set {
                if ((this.WB_Checker_idField.Equals(value) != true)) {
                    this.WB_Checker_idField = value;
                    this.RaisePropertyChanged("WB_Checker_id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Code {
            get {
                return this.WB_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_CodeField, value) != true)) {
                    this.WB_CodeField = value;
                    this.RaisePropertyChanged("WB_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Color_YN {
            get {
                return this.WB_Color_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Color_YNField, value) != true)) {
                    this.WB_Color_YNField = value;
                    this.RaisePropertyChanged("WB_Color_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Condition {
            get {
                return this.WB_ConditionField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_ConditionField, value) != true)) {
                    this.WB_ConditionField = value;
                    this.RaisePropertyChanged("WB_Condition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Created_At {
            get {
                return this.WB_Created_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Created_AtField, value) != true)) {
                    this.WB_Created_AtField = value;
                    this.RaisePropertyChanged("WB_Created_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Created_By {
            get {
                return this.WB_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Created_ByField, value) != true)) {
                    this.WB_Created_ByField = value;
                    this.RaisePropertyChanged("WB_Created_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Deleted_At {
            get {
                return this.WB_Deleted_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Deleted_AtField, value) != true)) {
                    this.WB_Deleted_AtField = value;
                    this.RaisePropertyChanged("WB_Deleted_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Deleted_By {
            get {
                return this.WB_Deleted_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Deleted_ByField, value) != true)) {
                    this.WB_Deleted_ByField = value;
                    this.RaisePropertyChanged("WB_Deleted_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Deleted_YN {
            get {
                return this.WB_Deleted_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Deleted_YNField, value) != true)) {
                    this.WB_Deleted_YNField = value;
                    this.RaisePropertyChanged("WB_Deleted_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Display_PopUp_YN {
            get {
                return this.WB_Display_PopUp_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Display_PopUp_YNField, value) != true)) {
                    this.WB_Display_PopUp_YNField = value;
                    this.RaisePropertyChanged("WB_Display_PopUp_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Display_Priority {
            get {
                return this.WB_Display_PriorityField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Display_PriorityField, value) != true)) {
                    this.WB_Display_PriorityField = value;
                    this.RaisePropertyChanged("WB_Display_Priority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_EditUCPColumns {
            get {
                return this.WB_EditUCPColumnsField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_EditUCPColumnsField, value) != true)) {
                    this.WB_EditUCPColumnsField = value;
                    this.RaisePropertyChanged("WB_EditUCPColumns");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Enable_YN {
            get {
                return this.WB_Enable_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Enable_YNField, value) != true)) {
                    this.WB_Enable_YNField = value;
                    this.RaisePropertyChanged("WB_Enable_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_ID {
            get {
                return this.WB_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_IDField, value) != true)) {
                    this.WB_IDField = value;
                    this.RaisePropertyChanged("WB_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Misc1 {
            get {
                return this.WB_Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Misc1Field, value) != true)) {
                    this.WB_Misc1Field = value;
                    this.RaisePropertyChanged("WB_Misc1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Misc2 {
            get {
                return this.WB_Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Misc2Field, value) != true)) {
                    this.WB_Misc2Field = value;
                    this.RaisePropertyChanged("WB_Misc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Misc3 {
            get {
                return this.WB_Misc3Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Misc3Field, value) != true)) {
                    this.WB_Misc3Field = value;
                    this.RaisePropertyChanged("WB_Misc3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Misc4 {
            get {
                return this.WB_Misc4Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Misc4Field, value) != true)) {
                    this.WB_Misc4Field = value;
                    this.RaisePropertyChanged("WB_Misc4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Misc5 {
            get {
                return this.WB_Misc5Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Misc5Field, value) != true)) {
                    this.WB_Misc5Field = value;
                    this.RaisePropertyChanged("WB_Misc5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_PopUpMessage {
            get {
                return this.WB_PopUpMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_PopUpMessageField, value) != true)) {
                    this.WB_PopUpMessageField = value;
                    this.RaisePropertyChanged("WB_PopUpMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Process_Fail_Queue_ID {
            get {
                return this.WB_Process_Fail_Queue_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Process_Fail_Queue_IDField, value) != true)) {
                    this.WB_Process_Fail_Queue_IDField = value;
                    this.RaisePropertyChanged("WB_Process_Fail_Queue_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Process_SP_Name {
            get {
                return this.WB_Process_SP_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Process_SP_NameField, value) != true)) {
                    this.WB_Process_SP_NameField = value;
                    this.RaisePropertyChanged("WB_Process_SP_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Process_Success_Queue_ID {
            get {
                return this.WB_Process_Success_Queue_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Process_Success_Queue_IDField, value) != true)) {
                    this.WB_Process_Success_Queue_IDField = value;
                    this.RaisePropertyChanged("WB_Process_Success_Queue_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Rejected_At {
            get {
                return this.WB_Rejected_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Rejected_AtField, value) != true)) {
                    this.WB_Rejected_AtField = value;
                    this.RaisePropertyChanged("WB_Rejected_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Rejected_By {
            get {
                return this.WB_Rejected_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Rejected_ByField, value) != true)) {
                    this.WB_Rejected_ByField = value;
                    this.RaisePropertyChanged("WB_Rejected_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Rejected_YN {
            get {
                return this.WB_Rejected_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Rejected_YNField, value) != true)) {
                    this.WB_Rejected_YNField = value;
                    this.RaisePropertyChanged("WB_Rejected_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Remark1 {
            get {
                return this.WB_Remark1Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Remark1Field, value) != true)) {
                    this.WB_Remark1Field = value;
                    this.RaisePropertyChanged("WB_Remark1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Remark2 {
            get {
                return this.WB_Remark2Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Remark2Field, value) != true)) {
                    this.WB_Remark2Field = value;
                    this.RaisePropertyChanged("WB_Remark2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Remark3 {
            get {
                return this.WB_Remark3Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Remark3Field, value) != true)) {
                    this.WB_Remark3Field = value;
                    this.RaisePropertyChanged("WB_Remark3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Remark4 {
            get {
                return this.WB_Remark4Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Remark4Field, value) != true)) {
                    this.WB_Remark4Field = value;
                    this.RaisePropertyChanged("WB_Remark4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Remark5 {
            get {
                return this.WB_Remark5Field;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Remark5Field, value) != true)) {
                    this.WB_Remark5Field = value;
                    this.RaisePropertyChanged("WB_Remark5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Requested_By {
            get {
                return this.WB_Requested_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Requested_ByField, value) != true)) {
                    this.WB_Requested_ByField = value;
                    this.RaisePropertyChanged("WB_Requested_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_SubType {
            get {
                return this.WB_SubTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_SubTypeField, value) != true)) {
                    this.WB_SubTypeField = value;
                    this.RaisePropertyChanged("WB_SubType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_UDFCondition {
            get {
                return this.WB_UDFConditionField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_UDFConditionField, value) != true)) {
                    this.WB_UDFConditionField = value;
                    this.RaisePropertyChanged("WB_UDFCondition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_UDFConditionRemark {
            get {
                return this.WB_UDFConditionRemarkField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_UDFConditionRemarkField, value) != true)) {
                    this.WB_UDFConditionRemarkField = value;
                    this.RaisePropertyChanged("WB_UDFConditionRemark");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Verified_At {
            get {
                return this.WB_Verified_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Verified_AtField, value) != true)) {
                    this.WB_Verified_AtField = value;
                    this.RaisePropertyChanged("WB_Verified_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Verified_By {
            get {
                return this.WB_Verified_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Verified_ByField, value) != true)) {
                    this.WB_Verified_ByField = value;
                    this.RaisePropertyChanged("WB_Verified_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Verified_YN {
            get {
                return this.WB_Verified_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Verified_YNField, value) != true)) {
                    this.WB_Verified_YNField = value;
                    this.RaisePropertyChanged("WB_Verified_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Visible_YN {
            get {
                return this.WB_Visible_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Visible_YNField, value) != true)) {
                    this.WB_Visible_YNField = value;
                    this.RaisePropertyChanged("WB_Visible_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_WorkFlow_Type_ID {
            get {
                return this.WB_WorkFlow_Type_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_WorkFlow_Type_IDField, value) != true)) {
                    this.WB_WorkFlow_Type_IDField = value;
                    this.RaisePropertyChanged("WB_WorkFlow_Type_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_execution_object_subtype {
            get {
                return this.WB_execution_object_subtypeField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_execution_object_subtypeField, value) != true)) {
                    this.WB_execution_object_subtypeField = value;
                    this.RaisePropertyChanged("WB_execution_object_subtype");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_execution_object_subtype_sec {
            get {
                return this.WB_execution_object_subtype_secField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_execution_object_subtype_secField, value) != true)) {
                    this.WB_execution_object_subtype_secField = value;
                    this.RaisePropertyChanged("WB_execution_object_subtype_sec");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_execution_object_type {
            get {
                return this.WB_execution_object_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_execution_object_typeField, value) != true)) {
                    this.WB_execution_object_typeField = value;
                    this.RaisePropertyChanged("WB_execution_object_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_execution_object_type_sec {
            get {
                return this.WB_execution_object_type_secField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_execution_object_type_secField, value) != true)) {
                    this.WB_execution_object_type_secField = value;
                    this.RaisePropertyChanged("WB_execution_object_type_sec");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserGroup", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    public class UserGroup : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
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
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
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
}
