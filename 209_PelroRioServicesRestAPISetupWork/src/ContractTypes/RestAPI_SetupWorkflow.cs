namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class Setup_rpt_QueueMaster {
        
        private string wTM_TitleField;
        
        private int qM_IDField;
        
        private bool qM_IDFieldSpecified;
        
        private string qM_CodeField;
        
        private string qM_NameField;
        
        private System.DateTime qM_DateField;
        
        private bool qM_DateFieldSpecified;
        
        private string qM_CharField;
        
        private bool qM_BooleanField;
        
        private bool qM_BooleanFieldSpecified;
        
        private int qM_IntField;
        
        private bool qM_IntFieldSpecified;
        
        private string qM_TextField;
        
        private int qM_PriorityField;
        
        private bool qM_PriorityFieldSpecified;
        
        private string qM_Default_Queue_TypeField;
        
        private string qM_Exceptional_Queue_TypeField;
        
        private string scheme_Alias_CodeField;
        
        private int qm_Product_IdField;
        
        private bool qm_Product_IdFieldSpecified;
        
        private string qm_GL_Account_NoField;
        
        private string qm_Success_QueueField;
        
        private string qm_Fail_QueueField;
        
        private string qm_PendingYNField;
        
        private string qm_AutoProcessYNField;
        
        private string qM_ProcessQueryField;
        
        private string qM_Queue_StatusField;
        
        private string qM_Success_Link_LabelField;
        
        private string qM_Failure_Link_LabelField;
        
        private string qM_PermissionField;
        
        private float qM_PosXField;
        
        private bool qM_PosXFieldSpecified;
        
        private float qM_PosYField;
        
        private bool qM_PosYFieldSpecified;
        
        private float qM_PrePosXField;
        
        private bool qM_PrePosXFieldSpecified;
        
        private float qM_PrePosYField;
        
        private bool qM_PrePosYFieldSpecified;
        
        private int qM_Workflow_Type_IDField;
        
        private bool qM_Workflow_Type_IDFieldSpecified;
        
        private string qM_Screen_CaptionField;
        
        private string qM_Read_Only_YNField;
        
        private string qM_Back_Button_CaptionField;
        
        private string qM_Next_Button_CaptionField;
        
        private string qM_Back_QueryField;
        
        private int qM_Back_Success_QueueField;
        
        private bool qM_Back_Success_QueueFieldSpecified;
        
        private int qM_Back_Fail_queueField;
        
        private bool qM_Back_Fail_queueFieldSpecified;
        
        private string qM_process_Button_Enabled_YNField;
        
        private string qM_Back_Button_Enabled_YNField;
        
        private int qM_Template_IDField;
        
        private bool qM_Template_IDFieldSpecified;
        
        private int qM_Template_CodeField;
        
        private bool qM_Template_CodeFieldSpecified;
        
        private string qM_SPDatabase_NameField;
        
        private string qM_Select_Multiple_TokensField;
        
        private string qM_Accept_Document_ChangesField;
        
        private string qM_Auto_Docgen_ChangesField;
        
        private string qM_Auto_Docgen_YNField;
        
        private string qM_DisplayOnDashboardField;
        
        private string qM_Visible_Tabs_IdField;
        
        private string qM_Visible_Tabs_NameField;
        
        private string qM_Field_GroupsField;
        
        private string qM_Display_YNField;
        
        private float qM_Timeout_MinField;
        
        private bool qM_Timeout_MinFieldSpecified;
        
        private string qM_Updated_ByField;
        
        private System.DateTime qM_Updated_AtField;
        
        private bool qM_Updated_AtFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Title {
            get {
                return this.wTM_TitleField;
            }
            set {
                this.wTM_TitleField = value;
            }
        }
        
        /// <remarks/>
        public int QM_ID {
            get {
                return this.qM_IDField;
            }
            set {
                this.qM_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_IDSpecified {
            get {
                return this.qM_IDFieldSpecified;
            }
            set {
                this.qM_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Code {
            get {
                return this.qM_CodeField;
            }
            set {
                this.qM_CodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Name {
            get {
                return this.qM_NameField;
            }
            set {
                this.qM_NameField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime QM_Date {
            get {
                return this.qM_DateField;
            }
            set {
                this.qM_DateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_DateSpecified {
            get {
                return this.qM_DateFieldSpecified;
            }
            set {
                this.qM_DateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Char {
            get {
                return this.qM_CharField;
            }
            set {
                this.qM_CharField = value;
            }
        }
        
        /// <remarks/>
        public bool QM_Boolean {
            get {
                return this.qM_BooleanField;
            }
            set {
                this.qM_BooleanField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_BooleanSpecified {
            get {
                return this.qM_BooleanFieldSpecified;
            }
            set {
                this.qM_BooleanFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int QM_Int {
            get {
                return this.qM_IntField;
            }
            set {
                this.qM_IntField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_IntSpecified {
            get {
                return this.qM_IntFieldSpecified;
            }
            set {
                this.qM_IntFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Text {
            get {
                return this.qM_TextField;
            }
            set {
                this.qM_TextField = value;
            }
        }
        
        /// <remarks/>
        public int QM_Priority {
            get {
                return this.qM_PriorityField;
            }
            set {
                this.qM_PriorityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_PrioritySpecified {
            get {
                return this.qM_PriorityFieldSpecified;
            }
            set {
                this.qM_PriorityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Default_Queue_Type {
            get {
                return this.qM_Default_Queue_TypeField;
            }
            set {
                this.qM_Default_Queue_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Exceptional_Queue_Type {
            get {
                return this.qM_Exceptional_Queue_TypeField;
            }
            set {
                this.qM_Exceptional_Queue_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Scheme_Alias_Code {
            get {
                return this.scheme_Alias_CodeField;
            }
            set {
                this.scheme_Alias_CodeField = value;
            }
        }
        
        /// <remarks/>
        public int Qm_Product_Id {
            get {
                return this.qm_Product_IdField;
            }
            set {
                this.qm_Product_IdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Qm_Product_IdSpecified {
            get {
                return this.qm_Product_IdFieldSpecified;
            }
            set {
                this.qm_Product_IdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Qm_GL_Account_No {
            get {
                return this.qm_GL_Account_NoField;
            }
            set {
                this.qm_GL_Account_NoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Qm_Success_Queue {
            get {
                return this.qm_Success_QueueField;
            }
            set {
                this.qm_Success_QueueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Qm_Fail_Queue ", IsNullable=true)]
        public string Qm_Fail_Queue {
            get {
                return this.qm_Fail_QueueField;
            }
            set {
                this.qm_Fail_QueueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Qm_PendingYN {
            get {
                return this.qm_PendingYNField;
            }
            set {
                this.qm_PendingYNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Qm_AutoProcessYN ", IsNullable=true)]
        public string Qm_AutoProcessYN {
            get {
                return this.qm_AutoProcessYNField;
            }
            set {
                this.qm_AutoProcessYNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_ProcessQuery {
            get {
                return this.qM_ProcessQueryField;
            }
            set {
                this.qM_ProcessQueryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Queue_Status {
            get {
                return this.qM_Queue_StatusField;
            }
            set {
                this.qM_Queue_StatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Success_Link_Label {
            get {
                return this.qM_Success_Link_LabelField;
            }
            set {
                this.qM_Success_Link_LabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Failure_Link_Label {
            get {
                return this.qM_Failure_Link_LabelField;
            }
            set {
                this.qM_Failure_Link_LabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Permission {
            get {
                return this.qM_PermissionField;
            }
            set {
                this.qM_PermissionField = value;
            }
        }
        
        /// <remarks/>
        public float QM_PosX {
            get {
                return this.qM_PosXField;
            }
            set {
                this.qM_PosXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_PosXSpecified {
            get {
                return this.qM_PosXFieldSpecified;
            }
            set {
                this.qM_PosXFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public float QM_PosY {
            get {
                return this.qM_PosYField;
            }
            set {
                this.qM_PosYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_PosYSpecified {
            get {
                return this.qM_PosYFieldSpecified;
            }
            set {
                this.qM_PosYFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public float QM_PrePosX {
            get {
                return this.qM_PrePosXField;
            }
            set {
                this.qM_PrePosXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_PrePosXSpecified {
            get {
                return this.qM_PrePosXFieldSpecified;
            }
            set {
                this.qM_PrePosXFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public float QM_PrePosY {
            get {
                return this.qM_PrePosYField;
            }
            set {
                this.qM_PrePosYField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_PrePosYSpecified {
            get {
                return this.qM_PrePosYFieldSpecified;
            }
            set {
                this.qM_PrePosYFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int QM_Workflow_Type_ID {
            get {
                return this.qM_Workflow_Type_IDField;
            }
            set {
                this.qM_Workflow_Type_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_Workflow_Type_IDSpecified {
            get {
                return this.qM_Workflow_Type_IDFieldSpecified;
            }
            set {
                this.qM_Workflow_Type_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Screen_Caption {
            get {
                return this.qM_Screen_CaptionField;
            }
            set {
                this.qM_Screen_CaptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Read_Only_YN {
            get {
                return this.qM_Read_Only_YNField;
            }
            set {
                this.qM_Read_Only_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Back_Button_Caption {
            get {
                return this.qM_Back_Button_CaptionField;
            }
            set {
                this.qM_Back_Button_CaptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Next_Button_Caption {
            get {
                return this.qM_Next_Button_CaptionField;
            }
            set {
                this.qM_Next_Button_CaptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Back_Query {
            get {
                return this.qM_Back_QueryField;
            }
            set {
                this.qM_Back_QueryField = value;
            }
        }
        
        /// <remarks/>
        public int QM_Back_Success_Queue {
            get {
                return this.qM_Back_Success_QueueField;
            }
            set {
                this.qM_Back_Success_QueueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_Back_Success_QueueSpecified {
            get {
                return this.qM_Back_Success_QueueFieldSpecified;
            }
            set {
                this.qM_Back_Success_QueueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int QM_Back_Fail_queue {
            get {
                return this.qM_Back_Fail_queueField;
            }
            set {
                this.qM_Back_Fail_queueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_Back_Fail_queueSpecified {
            get {
                return this.qM_Back_Fail_queueFieldSpecified;
            }
            set {
                this.qM_Back_Fail_queueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_process_Button_Enabled_YN {
            get {
                return this.qM_process_Button_Enabled_YNField;
            }
            set {
                this.qM_process_Button_Enabled_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Back_Button_Enabled_YN {
            get {
                return this.qM_Back_Button_Enabled_YNField;
            }
            set {
                this.qM_Back_Button_Enabled_YNField = value;
            }
        }
        
        /// <remarks/>
        public int QM_Template_ID {
            get {
                return this.qM_Template_IDField;
            }
            set {
                this.qM_Template_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_Template_IDSpecified {
            get {
                return this.qM_Template_IDFieldSpecified;
            }
            set {
                this.qM_Template_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int QM_Template_Code {
            get {
                return this.qM_Template_CodeField;
            }
            set {
                this.qM_Template_CodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_Template_CodeSpecified {
            get {
                return this.qM_Template_CodeFieldSpecified;
            }
            set {
                this.qM_Template_CodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_SPDatabase_Name {
            get {
                return this.qM_SPDatabase_NameField;
            }
            set {
                this.qM_SPDatabase_NameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Select_Multiple_Tokens {
            get {
                return this.qM_Select_Multiple_TokensField;
            }
            set {
                this.qM_Select_Multiple_TokensField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Accept_Document_Changes {
            get {
                return this.qM_Accept_Document_ChangesField;
            }
            set {
                this.qM_Accept_Document_ChangesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Auto_Docgen_Changes {
            get {
                return this.qM_Auto_Docgen_ChangesField;
            }
            set {
                this.qM_Auto_Docgen_ChangesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Auto_Docgen_YN {
            get {
                return this.qM_Auto_Docgen_YNField;
            }
            set {
                this.qM_Auto_Docgen_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_DisplayOnDashboard {
            get {
                return this.qM_DisplayOnDashboardField;
            }
            set {
                this.qM_DisplayOnDashboardField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Visible_Tabs_Id {
            get {
                return this.qM_Visible_Tabs_IdField;
            }
            set {
                this.qM_Visible_Tabs_IdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Visible_Tabs_Name {
            get {
                return this.qM_Visible_Tabs_NameField;
            }
            set {
                this.qM_Visible_Tabs_NameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Field_Groups {
            get {
                return this.qM_Field_GroupsField;
            }
            set {
                this.qM_Field_GroupsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Display_YN {
            get {
                return this.qM_Display_YNField;
            }
            set {
                this.qM_Display_YNField = value;
            }
        }
        
        /// <remarks/>
        public float QM_Timeout_Min {
            get {
                return this.qM_Timeout_MinField;
            }
            set {
                this.qM_Timeout_MinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_Timeout_MinSpecified {
            get {
                return this.qM_Timeout_MinFieldSpecified;
            }
            set {
                this.qM_Timeout_MinFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Updated_By {
            get {
                return this.qM_Updated_ByField;
            }
            set {
                this.qM_Updated_ByField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime QM_Updated_At {
            get {
                return this.qM_Updated_AtField;
            }
            set {
                this.qM_Updated_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_Updated_AtSpecified {
            get {
                return this.qM_Updated_AtFieldSpecified;
            }
            set {
                this.qM_Updated_AtFieldSpecified = value;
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
    public class ArrayOfSetup_rpt_WorkfowButtons {
        
        private Setup_rpt_WorkfowButtons[] setup_rpt_WorkfowButtonsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Setup_rpt_WorkfowButtons", IsNullable=true)]
        public Setup_rpt_WorkfowButtons[] Setup_rpt_WorkfowButtons {
            get {
                return this.setup_rpt_WorkfowButtonsField;
            }
            set {
                this.setup_rpt_WorkfowButtonsField = value;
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
    public class Setup_rpt_WorkfowButtons {
        
        private string wTM_TitleField;
        
        private int wB_IDField;
        
        private bool wB_IDFieldSpecified;
        
        private string wB_CaptionField;
        
        private string wB_Process_SP_NameField;
        
        private string wB_Process_Success_Queue_IDField;
        
        private string wB_Process_Fail_Queue_IDField;
        
        private string wB_Active_YNField;
        
        private int wB_Workflow_Type_IDField;
        
        private bool wB_Workflow_Type_IDFieldSpecified;
        
        private string wB_Workflow_Type_CodeField;
        
        private int wB_Display_PriorityField;
        
        private bool wB_Display_PriorityFieldSpecified;
        
        private string wB_Enable_YNField;
        
        private string wB_Color_YNField;
        
        private string wB_Visible_YNField;
        
        private string wB_execution_object_typeField;
        
        private string wB_execution_object_subtypeField;
        
        private string wB_execution_object_type_SecField;
        
        private string wB_execution_object_subtype_SecField;

        private string wB_SubtypeField;
        
        private string wB_Remark1Field;
        
        private string wB_Remark2Field;
        
        private string wB_Remark3Field;
        
        private string wB_Remark4Field;
        
        private string wB_Remark5Field;
        
        private string wB_Misc1Field;
        
        private string wB_Misc2Field;
        
        private string wB_Misc3Field;
        
        private string wB_Misc4Field;
        
        private string wB_Misc5Field;
        
        private string wB_Display_PopUp_YNField;
        
        private string wB_PopUpMessageField;
        
        private string wB_ConditionField;

        private string wB_EditUCPColumnsField;

        private string wB_UDFConditionField;

        private string wB_UDFConditionRemarkField;

        private System.DateTime wB_Created_AtField;

        private bool wB_Created_AtFieldSpecified;

        private string wB_Created_ByField;

        private System.DateTime wB_Modified_AtField;

        private bool wB_Modified_AtFieldSpecified;

        private string wB_Modified_ByField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Title {
            get {
                return this.wTM_TitleField;
            }
            set {
                this.wTM_TitleField = value;
            }
        }
        
        /// <remarks/>
        public int WB_ID {
            get {
                return this.wB_IDField;
            }
            set {
                this.wB_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WB_IDSpecified {
            get {
                return this.wB_IDFieldSpecified;
            }
            set {
                this.wB_IDFieldSpecified = value;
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
        public string WB_Active_YN {
            get {
                return this.wB_Active_YNField;
            }
            set {
                this.wB_Active_YNField = value;
            }
        }
        
        /// <remarks/>
        public int WB_Workflow_Type_ID {
            get {
                return this.wB_Workflow_Type_IDField;
            }
            set {
                this.wB_Workflow_Type_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WB_Workflow_Type_IDSpecified {
            get {
                return this.wB_Workflow_Type_IDFieldSpecified;
            }
            set {
                this.wB_Workflow_Type_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Workflow_Type_Code {
            get {
                return this.wB_Workflow_Type_CodeField;
            }
            set {
                this.wB_Workflow_Type_CodeField = value;
            }
        }
        
        /// <remarks/>
        public int WB_Display_Priority {
            get {
                return this.wB_Display_PriorityField;
            }
            set {
                this.wB_Display_PriorityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WB_Display_PrioritySpecified {
            get {
                return this.wB_Display_PriorityFieldSpecified;
            }
            set {
                this.wB_Display_PriorityFieldSpecified = value;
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
        public string WB_execution_object_type_Sec {
            get {
                return this.wB_execution_object_type_SecField;
            }
            set {
                this.wB_execution_object_type_SecField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WB_execution_object_subtype_Sec ", IsNullable=true)]
        public string WB_execution_object_subtype_Sec {
            get {
                return this.wB_execution_object_subtype_SecField;
            }
            set {
                this.wB_execution_object_subtype_SecField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Subtype {
            get {
                return this.wB_SubtypeField;
            }
            set {
                this.wB_SubtypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WB_Remark1 ", IsNullable=true)]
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
        public System.DateTime WB_Created_At {
            get {
                return this.wB_Created_AtField;
            }
            set {
                this.wB_Created_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WB_Created_AtSpecified {
            get {
                return this.wB_Created_AtFieldSpecified;
            }
            set {
                this.wB_Created_AtFieldSpecified = value;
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
        public System.DateTime WB_Modified_At {
            get {
                return this.wB_Modified_AtField;
            }
            set {
                this.wB_Modified_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WB_Modified_AtSpecified {
            get {
                return this.wB_Modified_AtFieldSpecified;
            }
            set {
                this.wB_Modified_AtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WB_Modified_By {
            get {
                return this.wB_Modified_ByField;
            }
            set {
                this.wB_Modified_ByField = value;
            }
        }
    }
}
