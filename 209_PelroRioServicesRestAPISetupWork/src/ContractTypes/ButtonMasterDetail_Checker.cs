namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfButtonMasterDetail_Checker {
        
        private ButtonMasterDetail_Checker[] buttonMasterDetail_CheckerField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ButtonMasterDetail_Checker", IsNullable=true)]
        public ButtonMasterDetail_Checker[] ButtonMasterDetail_Checker {
            get {
                return this.buttonMasterDetail_CheckerField;
            }
            set {
                this.buttonMasterDetail_CheckerField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ButtonMasterDetail_Checker {
        
        private string qM_Name_FailField;
        
        private string qM_Name_SuccessField;
        
        private string wB_ActionField;
        
        private string wB_Active_YNField;
        
        private string wB_CaptionField;
        
        private long wB_Checker_idField;
        
        private bool wB_Checker_idFieldSpecified;
        
        private string wB_CodeField;
        
        private string wB_Color_YNField;
        
        private string wB_ConditionField;
        
        private string wB_Created_AtField;
        
        private string wB_Created_ByField;
        
        private string wB_Deleted_AtField;
        
        private string wB_Deleted_ByField;
        
        private string wB_Deleted_YNField;
        
        private string wB_Display_PopUp_YNField;
        
        private string wB_Display_PriorityField;
        
        private string wB_EditUCPColumnsField;
        
        private string wB_Enable_YNField;
        
        private string wB_IDField;
        
        private string wB_Misc1Field;
        
        private string wB_Misc2Field;
        
        private string wB_Misc3Field;
        
        private string wB_Misc4Field;
        
        private string wB_Misc5Field;
        
        private string wB_PopUpMessageField;
        
        private string wB_Process_Fail_Queue_IDField;
        
        private string wB_Process_SP_NameField;
        
        private string wB_Process_Success_Queue_IDField;
        
        private string wB_Rejected_AtField;
        
        private string wB_Rejected_ByField;
        
        private string wB_Rejected_YNField;
        
        private string wB_Remark1Field;
        
        private string wB_Remark2Field;
        
        private string wB_Remark3Field;
        
        private string wB_Remark4Field;
        
        private string wB_Remark5Field;
        
        private string wB_Requested_ByField;
        
        private string wB_SubTypeField;
        
        private string wB_UDFConditionField;
        
        private string wB_UDFConditionRemarkField;
        
        private string wB_Verified_AtField;
        
        private string wB_Verified_ByField;
        
        private string wB_Verified_YNField;
        
        private string wB_Visible_YNField;
        
        private string wB_WorkFlow_Type_IDField;
        
        private string wB_execution_object_subtypeField;
        
        private string wB_execution_object_subtype_secField;
        
        private string wB_execution_object_typeField;
        
        private string wB_execution_object_type_secField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Name_Fail {
            get {
                return this.qM_Name_FailField;
            }
            set {
                this.qM_Name_FailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Name_Success {
            get {
                return this.qM_Name_SuccessField;
            }
            set {
                this.qM_Name_SuccessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Action {
            get {
                return this.wB_ActionField;
            }
            set {
                this.wB_ActionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Active_YN {
            get {
                return this.wB_Active_YNField;
            }
            set {
                this.wB_Active_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Caption {
            get {
                return this.wB_CaptionField;
            }
            set {
                this.wB_CaptionField = value;
            }
        }
        
        /// <remarks/>
        public long WB_Checker_id {
            get {
                return this.wB_Checker_idField;
            }
            set {
                this.wB_Checker_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WB_Checker_idSpecified {
            get {
                return this.wB_Checker_idFieldSpecified;
            }
            set {
                this.wB_Checker_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Code {
            get {
                return this.wB_CodeField;
            }
            set {
                this.wB_CodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Color_YN {
            get {
                return this.wB_Color_YNField;
            }
            set {
                this.wB_Color_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Condition {
            get {
                return this.wB_ConditionField;
            }
            set {
                this.wB_ConditionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Created_At {
            get {
                return this.wB_Created_AtField;
            }
            set {
                this.wB_Created_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Created_By {
            get {
                return this.wB_Created_ByField;
            }
            set {
                this.wB_Created_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Deleted_At {
            get {
                return this.wB_Deleted_AtField;
            }
            set {
                this.wB_Deleted_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Deleted_By {
            get {
                return this.wB_Deleted_ByField;
            }
            set {
                this.wB_Deleted_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Deleted_YN {
            get {
                return this.wB_Deleted_YNField;
            }
            set {
                this.wB_Deleted_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Display_PopUp_YN {
            get {
                return this.wB_Display_PopUp_YNField;
            }
            set {
                this.wB_Display_PopUp_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Display_Priority {
            get {
                return this.wB_Display_PriorityField;
            }
            set {
                this.wB_Display_PriorityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_EditUCPColumns {
            get {
                return this.wB_EditUCPColumnsField;
            }
            set {
                this.wB_EditUCPColumnsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Enable_YN {
            get {
                return this.wB_Enable_YNField;
            }
            set {
                this.wB_Enable_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_ID {
            get {
                return this.wB_IDField;
            }
            set {
                this.wB_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Misc1 {
            get {
                return this.wB_Misc1Field;
            }
            set {
                this.wB_Misc1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Misc2 {
            get {
                return this.wB_Misc2Field;
            }
            set {
                this.wB_Misc2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Misc3 {
            get {
                return this.wB_Misc3Field;
            }
            set {
                this.wB_Misc3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Misc4 {
            get {
                return this.wB_Misc4Field;
            }
            set {
                this.wB_Misc4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Misc5 {
            get {
                return this.wB_Misc5Field;
            }
            set {
                this.wB_Misc5Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_PopUpMessage {
            get {
                return this.wB_PopUpMessageField;
            }
            set {
                this.wB_PopUpMessageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Process_Fail_Queue_ID {
            get {
                return this.wB_Process_Fail_Queue_IDField;
            }
            set {
                this.wB_Process_Fail_Queue_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Process_SP_Name {
            get {
                return this.wB_Process_SP_NameField;
            }
            set {
                this.wB_Process_SP_NameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Process_Success_Queue_ID {
            get {
                return this.wB_Process_Success_Queue_IDField;
            }
            set {
                this.wB_Process_Success_Queue_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Rejected_At {
            get {
                return this.wB_Rejected_AtField;
            }
            set {
                this.wB_Rejected_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Rejected_By {
            get {
                return this.wB_Rejected_ByField;
            }
            set {
                this.wB_Rejected_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Rejected_YN {
            get {
                return this.wB_Rejected_YNField;
            }
            set {
                this.wB_Rejected_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Remark1 {
            get {
                return this.wB_Remark1Field;
            }
            set {
                this.wB_Remark1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Remark2 {
            get {
                return this.wB_Remark2Field;
            }
            set {
                this.wB_Remark2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Remark3 {
            get {
                return this.wB_Remark3Field;
            }
            set {
                this.wB_Remark3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Remark4 {
            get {
                return this.wB_Remark4Field;
            }
            set {
                this.wB_Remark4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Remark5 {
            get {
                return this.wB_Remark5Field;
            }
            set {
                this.wB_Remark5Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Requested_By {
            get {
                return this.wB_Requested_ByField;
            }
            set {
                this.wB_Requested_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_SubType {
            get {
                return this.wB_SubTypeField;
            }
            set {
                this.wB_SubTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_UDFCondition {
            get {
                return this.wB_UDFConditionField;
            }
            set {
                this.wB_UDFConditionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_UDFConditionRemark {
            get {
                return this.wB_UDFConditionRemarkField;
            }
            set {
                this.wB_UDFConditionRemarkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Verified_At {
            get {
                return this.wB_Verified_AtField;
            }
            set {
                this.wB_Verified_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Verified_By {
            get {
                return this.wB_Verified_ByField;
            }
            set {
                this.wB_Verified_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Verified_YN {
            get {
                return this.wB_Verified_YNField;
            }
            set {
                this.wB_Verified_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Visible_YN {
            get {
                return this.wB_Visible_YNField;
            }
            set {
                this.wB_Visible_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_WorkFlow_Type_ID {
            get {
                return this.wB_WorkFlow_Type_IDField;
            }
            set {
                this.wB_WorkFlow_Type_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_execution_object_subtype {
            get {
                return this.wB_execution_object_subtypeField;
            }
            set {
                this.wB_execution_object_subtypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_execution_object_subtype_sec {
            get {
                return this.wB_execution_object_subtype_secField;
            }
            set {
                this.wB_execution_object_subtype_secField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_execution_object_type {
            get {
                return this.wB_execution_object_typeField;
            }
            set {
                this.wB_execution_object_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_execution_object_type_sec {
            get {
                return this.wB_execution_object_type_secField;
            }
            set {
                this.wB_execution_object_type_secField = value;
            }
        }
    }
}
