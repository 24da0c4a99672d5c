namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonMaster", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workf" +
        "low")]
    [System.SerializableAttribute()]
    public class ButtonMaster : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExecutionObjecTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExecutionObjectSubtypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Remark1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Remark2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Remark3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SecondaryExecutionCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SecondaryExecutionTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBActive_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBCaptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBDisplay_PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBProcess_Fail_Queue_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBProcess_SP_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBProcess_Success_Queue_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBWorkFlowTypeCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBWorkFlowTypeIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_ActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Checker_idField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_ConditionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Deleted_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_EditUCPColumnsField;
        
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
        private string WB_Rejected_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_UDFConditionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_UDFConditionRemarkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WB_Verified_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WFBColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WFBDisPopUpMsgField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WFBDisPopUpYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WFBEnableYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WFBIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WFBVisibleYNField;
        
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
        public string ExecutionObjecType {
            get {
                return this.ExecutionObjecTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ExecutionObjecTypeField, value) != true)) {
                    this.ExecutionObjecTypeField = value;
                    this.RaisePropertyChanged("ExecutionObjecType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExecutionObjectSubtype {
            get {
                return this.ExecutionObjectSubtypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ExecutionObjectSubtypeField, value) != true)) {
                    this.ExecutionObjectSubtypeField = value;
                    this.RaisePropertyChanged("ExecutionObjectSubtype");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Remark1 {
            get {
                return this.Remark1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Remark1Field, value) != true)) {
                    this.Remark1Field = value;
                    this.RaisePropertyChanged("Remark1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Remark2 {
            get {
                return this.Remark2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Remark2Field, value) != true)) {
                    this.Remark2Field = value;
                    this.RaisePropertyChanged("Remark2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Remark3 {
            get {
                return this.Remark3Field;
            }
            set {
                if ((object.ReferenceEquals(this.Remark3Field, value) != true)) {
                    this.Remark3Field = value;
                    this.RaisePropertyChanged("Remark3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SecondaryExecutionCode {
            get {
                return this.SecondaryExecutionCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.SecondaryExecutionCodeField, value) != true)) {
                    this.SecondaryExecutionCodeField = value;
                    this.RaisePropertyChanged("SecondaryExecutionCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SecondaryExecutionType {
            get {
                return this.SecondaryExecutionTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.SecondaryExecutionTypeField, value) != true)) {
                    this.SecondaryExecutionTypeField = value;
                    this.RaisePropertyChanged("SecondaryExecutionType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubType {
            get {
                return this.SubTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.SubTypeField, value) != true)) {
                    this.SubTypeField = value;
                    this.RaisePropertyChanged("SubType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBActive_YN {
            get {
                return this.WBActive_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WBActive_YNField, value) != true)) {
                    this.WBActive_YNField = value;
                    this.RaisePropertyChanged("WBActive_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBCaption {
            get {
                return this.WBCaptionField;
            }
            set {
                if ((object.ReferenceEquals(this.WBCaptionField, value) != true)) {
                    this.WBCaptionField = value;
                    this.RaisePropertyChanged("WBCaption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBDisplay_Priority {
            get {
                return this.WBDisplay_PriorityField;
            }
            set {
                if ((object.ReferenceEquals(this.WBDisplay_PriorityField, value) != true)) {
                    this.WBDisplay_PriorityField = value;
                    this.RaisePropertyChanged("WBDisplay_Priority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBProcess_Fail_Queue_ID {
            get {
                return this.WBProcess_Fail_Queue_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.WBProcess_Fail_Queue_IDField, value) != true)) {
                    this.WBProcess_Fail_Queue_IDField = value;
                    this.RaisePropertyChanged("WBProcess_Fail_Queue_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBProcess_SP_Name {
            get {
                return this.WBProcess_SP_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.WBProcess_SP_NameField, value) != true)) {
                    this.WBProcess_SP_NameField = value;
                    this.RaisePropertyChanged("WBProcess_SP_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBProcess_Success_Queue_ID {
            get {
                return this.WBProcess_Success_Queue_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.WBProcess_Success_Queue_IDField, value) != true)) {
                    this.WBProcess_Success_Queue_IDField = value;
                    this.RaisePropertyChanged("WBProcess_Success_Queue_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBWorkFlowTypeCode {
            get {
                return this.WBWorkFlowTypeCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.WBWorkFlowTypeCodeField, value) != true)) {
                    this.WBWorkFlowTypeCodeField = value;
                    this.RaisePropertyChanged("WBWorkFlowTypeCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBWorkFlowTypeID {
            get {
                return this.WBWorkFlowTypeIDField;
            }
            set {
                if ((object.ReferenceEquals(this.WBWorkFlowTypeIDField, value) != true)) {
                    this.WBWorkFlowTypeIDField = value;
                    this.RaisePropertyChanged("WBWorkFlowTypeID");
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
        public string WB_Checker_id {
            get {
                return this.WB_Checker_idField;
            }
            set {
                if ((object.ReferenceEquals(this.WB_Checker_idField, value) != true)) {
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
        public string WFBColor {
            get {
                return this.WFBColorField;
            }
            set {
                if ((object.ReferenceEquals(this.WFBColorField, value) != true)) {
                    this.WFBColorField = value;
                    this.RaisePropertyChanged("WFBColor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WFBDisPopUpMsg {
            get {
                return this.WFBDisPopUpMsgField;
            }
            set {
                if ((object.ReferenceEquals(this.WFBDisPopUpMsgField, value) != true)) {
                    this.WFBDisPopUpMsgField = value;
                    this.RaisePropertyChanged("WFBDisPopUpMsg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WFBDisPopUpYN {
            get {
                return this.WFBDisPopUpYNField;
            }
            set {
                if ((object.ReferenceEquals(this.WFBDisPopUpYNField, value) != true)) {
                    this.WFBDisPopUpYNField = value;
                    this.RaisePropertyChanged("WFBDisPopUpYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WFBEnableYN {
            get {
                return this.WFBEnableYNField;
            }
            set {
                if ((object.ReferenceEquals(this.WFBEnableYNField, value) != true)) {
                    this.WFBEnableYNField = value;
                    this.RaisePropertyChanged("WFBEnableYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WFBID {
            get {
                return this.WFBIDField;
            }
            set {
                if ((object.ReferenceEquals(this.WFBIDField, value) != true)) {
                    this.WFBIDField = value;
                    this.RaisePropertyChanged("WFBID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WFBVisibleYN {
            get {
                return this.WFBVisibleYNField;
            }
            set {
                if ((object.ReferenceEquals(this.WFBVisibleYNField, value) != true)) {
                    this.WFBVisibleYNField = value;
                    this.RaisePropertyChanged("WFBVisibleYN");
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
