using System;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowBlotterMetaData", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WorkflowBlotterM" +
        "etadata")]
    [System.SerializableAttribute()]
    public class WorkflowBlotterMetaData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WBM_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DNAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TNAMEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Target_ValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Blotter_HeaderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Format_typeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WBM_SequenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_UseForFilterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WBM_SizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Active_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Common_Data_fieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Workflow_sub_typeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Workflow_Css_StyleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Misc2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WBM_Misc3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long WBM_Checker_idField;
        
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
        public int WBM_ID {
            get {
                return this.WBM_IDField;
            }
            set {
                if ((this.WBM_IDField.Equals(value) != true)) {
                    this.WBM_IDField = value;
                    this.RaisePropertyChanged("WBM_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string DNAME {
            get {
                return this.DNAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.DNAMEField, value) != true)) {
                    this.DNAMEField = value;
                    this.RaisePropertyChanged("DNAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string TNAME {
            get {
                return this.TNAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.TNAMEField, value) != true)) {
                    this.TNAMEField = value;
                    this.RaisePropertyChanged("TNAME");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string WBM_Target_Value {
            get {
                return this.WBM_Target_ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Target_ValueField, value) != true)) {
                    this.WBM_Target_ValueField = value;
                    this.RaisePropertyChanged("WBM_Target_Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string WBM_Blotter_Header {
            get {
                return this.WBM_Blotter_HeaderField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Blotter_HeaderField, value) != true)) {
                    this.WBM_Blotter_HeaderField = value;
                    this.RaisePropertyChanged("WBM_Blotter_Header");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string WBM_Format_type {
            get {
                return this.WBM_Format_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Format_typeField, value) != true)) {
                    this.WBM_Format_typeField = value;
                    this.RaisePropertyChanged("WBM_Format_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int WBM_Sequence {
            get {
                return this.WBM_SequenceField;
            }
            set {
                if ((this.WBM_SequenceField.Equals(value) != true)) {
                    this.WBM_SequenceField = value;
                    this.RaisePropertyChanged("WBM_Sequence");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string WBM_UseForFilter {
            get {
                return this.WBM_UseForFilterField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_UseForFilterField, value) != true)) {
                    this.WBM_UseForFilterField = value;
                    this.RaisePropertyChanged("WBM_UseForFilter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int WBM_Size {
            get {
                return this.WBM_SizeField;
            }
            set {
                if ((this.WBM_SizeField.Equals(value) != true)) {
                    this.WBM_SizeField = value;
                    this.RaisePropertyChanged("WBM_Size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string WBM_Active_YN {
            get {
                return this.WBM_Active_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Active_YNField, value) != true)) {
                    this.WBM_Active_YNField = value;
                    this.RaisePropertyChanged("WBM_Active_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string WBM_Common_Data_field {
            get {
                return this.WBM_Common_Data_fieldField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Common_Data_fieldField, value) != true)) {
                    this.WBM_Common_Data_fieldField = value;
                    this.RaisePropertyChanged("WBM_Common_Data_field");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string WBM_Workflow_sub_type {
            get {
                return this.WBM_Workflow_sub_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Workflow_sub_typeField, value) != true)) {
                    this.WBM_Workflow_sub_typeField = value;
                    this.RaisePropertyChanged("WBM_Workflow_sub_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string WBM_Workflow_Css_Style {
            get {
                return this.WBM_Workflow_Css_StyleField;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Workflow_Css_StyleField, value) != true)) {
                    this.WBM_Workflow_Css_StyleField = value;
                    this.RaisePropertyChanged("WBM_Workflow_Css_Style");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string WBM_Misc2 {
            get {
                return this.WBM_Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Misc2Field, value) != true)) {
                    this.WBM_Misc2Field = value;
                    this.RaisePropertyChanged("WBM_Misc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string WBM_Misc3 {
            get {
                return this.WBM_Misc3Field;
            }
            set {
                if ((object.ReferenceEquals(this.WBM_Misc3Field, value) != true)) {
                    this.WBM_Misc3Field = value;
                    this.RaisePropertyChanged("WBM_Misc3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public long WBM_Checker_id {
            get {
                return this.WBM_Checker_idField;
            }
            set {
                if ((this.WBM_Checker_idField.Equals(value) != true)) {
                    this.WBM_Checker_idField = value;
                    this.RaisePropertyChanged("WBM_Checker_id");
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

namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Workflow_Sequence_Master", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.SerializableAttribute()]
    public class Workflow_Sequence_Master : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WSM_Display_PriorityField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WSM_IdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WSM_Selection_keyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WSM_Selection_levelField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WSM_Selection_rankField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WSM_WTM_IDField;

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
        public string WSM_Display_Priority {
            get {
                return this.WSM_Display_PriorityField;
            }
            set {
                if ((object.ReferenceEquals(this.WSM_Display_PriorityField, value) != true)) {
                    this.WSM_Display_PriorityField = value;
                    this.RaisePropertyChanged("WSM_Display_Priority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WSM_Id {
            get {
                return this.WSM_IdField;
            }
            set {
                if ((this.WSM_IdField.Equals(value) != true)) {
                    this.WSM_IdField = value;
                    this.RaisePropertyChanged("WSM_Id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSM_Selection_key {
            get {
                return this.WSM_Selection_keyField;
            }
            set {
                if ((object.ReferenceEquals(this.WSM_Selection_keyField, value) != true)) {
                    this.WSM_Selection_keyField = value;
                    this.RaisePropertyChanged("WSM_Selection_key");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSM_Selection_level {
            get {
                return this.WSM_Selection_levelField;
            }
            set {
                if ((object.ReferenceEquals(this.WSM_Selection_levelField, value) != true)) {
                    this.WSM_Selection_levelField = value;
                    this.RaisePropertyChanged("WSM_Selection_level");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WSM_Selection_rank {
            get {
                return this.WSM_Selection_rankField;
            }
            set {
                if ((this.WSM_Selection_rankField.Equals(value) != true)) {
                    this.WSM_Selection_rankField = value;
                    this.RaisePropertyChanged("WSM_Selection_rank");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WSM_WTM_ID {
            get {
                return this.WSM_WTM_IDField;
            }
            set {
                if ((this.WSM_WTM_IDField.Equals(value) != true)) {
                    this.WSM_WTM_IDField = value;
                    this.RaisePropertyChanged("WSM_WTM_ID");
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

namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService_MultiEdit {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ButtonMaster", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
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
