namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ButtonMaster {
        
        private string executionObjecTypeField;
        
        private string executionObjectSubtypeField;
        
        private string remark1Field;
        
        private string remark2Field;
        
        private string remark3Field;
        
        private string secondaryExecutionCodeField;
        
        private string secondaryExecutionTypeField;
        
        private string subTypeField;
        
        private string wBActive_YNField;
        
        private string wBCaptionField;
        
        private string wBDisplay_PriorityField;
        
        private string wBProcess_Fail_Queue_IDField;
        
        private string wBProcess_SP_NameField;
        
        private string wBProcess_Success_Queue_IDField;
        
        private string wBWorkFlowTypeCodeField;
        
        private string wBWorkFlowTypeIDField;
        
        private string wB_ActionField;
        
        private string wB_Checker_idField;
        
        private string wB_CodeField;
        
        private string wB_ConditionField;
        
        private string wB_Deleted_YNField;
        
        private string wB_EditUCPColumnsField;
        
        private string wB_Misc1Field;
        
        private string wB_Misc2Field;
        
        private string wB_Misc3Field;
        
        private string wB_Misc4Field;
        
        private string wB_Misc5Field;
        
        private string wB_Rejected_YNField;
        
        private string wB_UDFConditionField;
        
        private string wB_UDFConditionRemarkField;
        
        private string wB_Verified_YNField;
        
        private string wFBColorField;
        
        private string wFBDisPopUpMsgField;
        
        private string wFBDisPopUpYNField;
        
        private string wFBEnableYNField;
        
        private string wFBIDField;
        
        private string wFBVisibleYNField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ExecutionObjecType {
            get {
                return this.executionObjecTypeField;
            }
            set {
                this.executionObjecTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ExecutionObjectSubtype {
            get {
                return this.executionObjectSubtypeField;
            }
            set {
                this.executionObjectSubtypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Remark1 {
            get {
                return this.remark1Field;
            }
            set {
                this.remark1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Remark2 {
            get {
                return this.remark2Field;
            }
            set {
                this.remark2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Remark3 {
            get {
                return this.remark3Field;
            }
            set {
                this.remark3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SecondaryExecutionCode {
            get {
                return this.secondaryExecutionCodeField;
            }
            set {
                this.secondaryExecutionCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SecondaryExecutionType {
            get {
                return this.secondaryExecutionTypeField;
            }
            set {
                this.secondaryExecutionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SubType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBActive_YN {
            get {
                return this.wBActive_YNField;
            }
            set {
                this.wBActive_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBCaption {
            get {
                return this.wBCaptionField;
            }
            set {
                this.wBCaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBDisplay_Priority {
            get {
                return this.wBDisplay_PriorityField;
            }
            set {
                this.wBDisplay_PriorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBProcess_Fail_Queue_ID {
            get {
                return this.wBProcess_Fail_Queue_IDField;
            }
            set {
                this.wBProcess_Fail_Queue_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBProcess_SP_Name {
            get {
                return this.wBProcess_SP_NameField;
            }
            set {
                this.wBProcess_SP_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBProcess_Success_Queue_ID {
            get {
                return this.wBProcess_Success_Queue_IDField;
            }
            set {
                this.wBProcess_Success_Queue_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBWorkFlowTypeCode {
            get {
                return this.wBWorkFlowTypeCodeField;
            }
            set {
                this.wBWorkFlowTypeCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBWorkFlowTypeID {
            get {
                return this.wBWorkFlowTypeIDField;
            }
            set {
                this.wBWorkFlowTypeIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Action {
            get {
                return this.wB_ActionField;
            }
            set {
                this.wB_ActionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Checker_id {
            get {
                return this.wB_Checker_idField;
            }
            set {
                this.wB_Checker_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Code {
            get {
                return this.wB_CodeField;
            }
            set {
                this.wB_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Condition {
            get {
                return this.wB_ConditionField;
            }
            set {
                this.wB_ConditionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Deleted_YN {
            get {
                return this.wB_Deleted_YNField;
            }
            set {
                this.wB_Deleted_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_EditUCPColumns {
            get {
                return this.wB_EditUCPColumnsField;
            }
            set {
                this.wB_EditUCPColumnsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Misc1 {
            get {
                return this.wB_Misc1Field;
            }
            set {
                this.wB_Misc1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Misc2 {
            get {
                return this.wB_Misc2Field;
            }
            set {
                this.wB_Misc2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Misc3 {
            get {
                return this.wB_Misc3Field;
            }
            set {
                this.wB_Misc3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Misc4 {
            get {
                return this.wB_Misc4Field;
            }
            set {
                this.wB_Misc4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Misc5 {
            get {
                return this.wB_Misc5Field;
            }
            set {
                this.wB_Misc5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Rejected_YN {
            get {
                return this.wB_Rejected_YNField;
            }
            set {
                this.wB_Rejected_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_UDFCondition {
            get {
                return this.wB_UDFConditionField;
            }
            set {
                this.wB_UDFConditionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_UDFConditionRemark {
            get {
                return this.wB_UDFConditionRemarkField;
            }
            set {
                this.wB_UDFConditionRemarkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Verified_YN {
            get {
                return this.wB_Verified_YNField;
            }
            set {
                this.wB_Verified_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WFBColor {
            get {
                return this.wFBColorField;
            }
            set {
                this.wFBColorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WFBDisPopUpMsg {
            get {
                return this.wFBDisPopUpMsgField;
            }
            set {
                this.wFBDisPopUpMsgField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WFBDisPopUpYN {
            get {
                return this.wFBDisPopUpYNField;
            }
            set {
                this.wFBDisPopUpYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WFBEnableYN {
            get {
                return this.wFBEnableYNField;
            }
            set {
                this.wFBEnableYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WFBID {
            get {
                return this.wFBIDField;
            }
            set {
                this.wFBIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WFBVisibleYN {
            get {
                return this.wFBVisibleYNField;
            }
            set {
                this.wFBVisibleYNField = value;
            }
        }
    }
}
