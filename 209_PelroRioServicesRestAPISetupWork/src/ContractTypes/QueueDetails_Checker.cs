namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class QueueDetails_Checker {
        
        private string codeField;
        
        private long idField;
        
        private bool idFieldSpecified;
        
        private string nameField;
        
        private string qM_Accept_Document_ChangesField;
        
        private string qM_ActionField;
        
        private string qM_Auto_Docgen_YNField;
        
        private string qM_BACK_Button_CaptionField;
        
        private string qM_Back_Button_Enabled_YNField;
        
        private string qM_Back_Fail_QueueField;
        
        private string qM_Back_QueryField;
        
        private string qM_Back_Success_QueueField;
        
        private long qM_Checker_IDField;
        
        private bool qM_Checker_IDFieldSpecified;
        
        private string qM_Default_Queue_TypeField;
        
        private string qM_DeletedYNField;
        
        private string qM_Deleted_AtField;
        
        private string qM_Deleted_ByField;
        
        private string qM_DisplayOnDashboardField;
        
        private string qM_Failure_Link_LabelField;
        
        private long qM_IDField;
        
        private bool qM_IDFieldSpecified;
        
        private string qM_NameField;
        
        private string qM_Next_Button_CaptionField;
        
        private string qM_PermissionField;
        
        private string qM_PriorityField;
        
        private string qM_ProcessQueryField;
        
        private string qM_Process_Button_Enabled_YNField;
        
        private string qM_Queue_StatusField;
        
        private string qM_Read_Only_YNField;
        
        private string qM_RejectedYNField;
        
        private string qM_Rejected_AtField;
        
        private string qM_Rejected_ByField;
        
        private string qM_Requested_ByField;
        
        private string qM_SPDataBase_NameField;
        
        private string qM_Screen_CaptionField;
        
        private string qM_Select_Multiple_TokensField;
        
        private string qM_Success_Link_LabelField;
        
        private string qM_Updated_AtField;
        
        private string qM_Updated_ByField;
        
        private string qM_VerifiedYNField;
        
        private string qM_Verified_AtField;
        
        private string qM_Verified_ByField;
        
        private long qM_Workflow_Type_IDField;
        
        private bool qM_Workflow_Type_IDFieldSpecified;
        
        private string qm_AutoProcessYNField;
        
        private string qm_GL_Account_NoField;
        
        private string qm_success_queueField;
        
        private long queue_ColourField;
        
        private bool queue_ColourFieldSpecified;
        
        private long queue_ForecolorField;
        
        private bool queue_ForecolorFieldSpecified;
        
        private string time_MinField;
        
        private string wTM_CodeField;
        
        private string qm_fail_queueField;
        
        private string qm_pendingYNField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        public long ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Accept_Document_Changes {
            get {
                return this.qM_Accept_Document_ChangesField;
            }
            set {
                this.qM_Accept_Document_ChangesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Action {
            get {
                return this.qM_ActionField;
            }
            set {
                this.qM_ActionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Auto_Docgen_YN {
            get {
                return this.qM_Auto_Docgen_YNField;
            }
            set {
                this.qM_Auto_Docgen_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_BACK_Button_Caption {
            get {
                return this.qM_BACK_Button_CaptionField;
            }
            set {
                this.qM_BACK_Button_CaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Back_Button_Enabled_YN {
            get {
                return this.qM_Back_Button_Enabled_YNField;
            }
            set {
                this.qM_Back_Button_Enabled_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Back_Fail_Queue {
            get {
                return this.qM_Back_Fail_QueueField;
            }
            set {
                this.qM_Back_Fail_QueueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Back_Query {
            get {
                return this.qM_Back_QueryField;
            }
            set {
                this.qM_Back_QueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Back_Success_Queue {
            get {
                return this.qM_Back_Success_QueueField;
            }
            set {
                this.qM_Back_Success_QueueField = value;
            }
        }
        
        public long QM_Checker_ID {
            get {
                return this.qM_Checker_IDField;
            }
            set {
                this.qM_Checker_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_Checker_IDSpecified {
            get {
                return this.qM_Checker_IDFieldSpecified;
            }
            set {
                this.qM_Checker_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Default_Queue_Type {
            get {
                return this.qM_Default_Queue_TypeField;
            }
            set {
                this.qM_Default_Queue_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_DeletedYN {
            get {
                return this.qM_DeletedYNField;
            }
            set {
                this.qM_DeletedYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Deleted_At {
            get {
                return this.qM_Deleted_AtField;
            }
            set {
                this.qM_Deleted_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Deleted_By {
            get {
                return this.qM_Deleted_ByField;
            }
            set {
                this.qM_Deleted_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_DisplayOnDashboard {
            get {
                return this.qM_DisplayOnDashboardField;
            }
            set {
                this.qM_DisplayOnDashboardField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Failure_Link_Label {
            get {
                return this.qM_Failure_Link_LabelField;
            }
            set {
                this.qM_Failure_Link_LabelField = value;
            }
        }
        
        public long QM_ID {
            get {
                return this.qM_IDField;
            }
            set {
                this.qM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_IDSpecified {
            get {
                return this.qM_IDFieldSpecified;
            }
            set {
                this.qM_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Name {
            get {
                return this.qM_NameField;
            }
            set {
                this.qM_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Next_Button_Caption {
            get {
                return this.qM_Next_Button_CaptionField;
            }
            set {
                this.qM_Next_Button_CaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Permission {
            get {
                return this.qM_PermissionField;
            }
            set {
                this.qM_PermissionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Priority {
            get {
                return this.qM_PriorityField;
            }
            set {
                this.qM_PriorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_ProcessQuery {
            get {
                return this.qM_ProcessQueryField;
            }
            set {
                this.qM_ProcessQueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Process_Button_Enabled_YN {
            get {
                return this.qM_Process_Button_Enabled_YNField;
            }
            set {
                this.qM_Process_Button_Enabled_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Queue_Status {
            get {
                return this.qM_Queue_StatusField;
            }
            set {
                this.qM_Queue_StatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Read_Only_YN {
            get {
                return this.qM_Read_Only_YNField;
            }
            set {
                this.qM_Read_Only_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_RejectedYN {
            get {
                return this.qM_RejectedYNField;
            }
            set {
                this.qM_RejectedYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Rejected_At {
            get {
                return this.qM_Rejected_AtField;
            }
            set {
                this.qM_Rejected_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Rejected_By {
            get {
                return this.qM_Rejected_ByField;
            }
            set {
                this.qM_Rejected_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Requested_By {
            get {
                return this.qM_Requested_ByField;
            }
            set {
                this.qM_Requested_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_SPDataBase_Name {
            get {
                return this.qM_SPDataBase_NameField;
            }
            set {
                this.qM_SPDataBase_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Screen_Caption {
            get {
                return this.qM_Screen_CaptionField;
            }
            set {
                this.qM_Screen_CaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Select_Multiple_Tokens {
            get {
                return this.qM_Select_Multiple_TokensField;
            }
            set {
                this.qM_Select_Multiple_TokensField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Success_Link_Label {
            get {
                return this.qM_Success_Link_LabelField;
            }
            set {
                this.qM_Success_Link_LabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Updated_At {
            get {
                return this.qM_Updated_AtField;
            }
            set {
                this.qM_Updated_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Updated_By {
            get {
                return this.qM_Updated_ByField;
            }
            set {
                this.qM_Updated_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_VerifiedYN {
            get {
                return this.qM_VerifiedYNField;
            }
            set {
                this.qM_VerifiedYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Verified_At {
            get {
                return this.qM_Verified_AtField;
            }
            set {
                this.qM_Verified_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Verified_By {
            get {
                return this.qM_Verified_ByField;
            }
            set {
                this.qM_Verified_ByField = value;
            }
        }
        
        public long QM_Workflow_Type_ID {
            get {
                return this.qM_Workflow_Type_IDField;
            }
            set {
                this.qM_Workflow_Type_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_Workflow_Type_IDSpecified {
            get {
                return this.qM_Workflow_Type_IDFieldSpecified;
            }
            set {
                this.qM_Workflow_Type_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Qm_AutoProcessYN {
            get {
                return this.qm_AutoProcessYNField;
            }
            set {
                this.qm_AutoProcessYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Qm_GL_Account_No {
            get {
                return this.qm_GL_Account_NoField;
            }
            set {
                this.qm_GL_Account_NoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Qm_success_queue {
            get {
                return this.qm_success_queueField;
            }
            set {
                this.qm_success_queueField = value;
            }
        }
        
        public long Queue_Colour {
            get {
                return this.queue_ColourField;
            }
            set {
                this.queue_ColourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Queue_ColourSpecified {
            get {
                return this.queue_ColourFieldSpecified;
            }
            set {
                this.queue_ColourFieldSpecified = value;
            }
        }
        
        public long Queue_Forecolor {
            get {
                return this.queue_ForecolorField;
            }
            set {
                this.queue_ForecolorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Queue_ForecolorSpecified {
            get {
                return this.queue_ForecolorFieldSpecified;
            }
            set {
                this.queue_ForecolorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Time_Min {
            get {
                return this.time_MinField;
            }
            set {
                this.time_MinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Code {
            get {
                return this.wTM_CodeField;
            }
            set {
                this.wTM_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string qm_fail_queue {
            get {
                return this.qm_fail_queueField;
            }
            set {
                this.qm_fail_queueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string qm_pendingYN {
            get {
                return this.qm_pendingYNField;
            }
            set {
                this.qm_pendingYNField = value;
            }
        }
    }
}
