namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class AddQueueInput {
        
        private string backButtonEnableField;
        
        private string processButtonEnableField;
        
        private string qM_Accept_Document_ChangesField;
        
        private string qM_Auto_Docgen_YNField;
        
        private string qM_Default_Queue_TypeField;
        
        private string qM_DisplayOnDashboardField;
        
        private string qM_Exceptional_Queue_TypeField;
        
        private string qM_PriorityField;
        
        private string qM_Select_Multiple_TokensField;
        
        private string sPDataBaseNameField;
        
        private double time_MinField;
        
        private bool time_MinFieldSpecified;
        
        private string updatedAtField;
        
        private string updatedByField;
        
        private string strActiveProcessYNField;
        
        private string strBackButtonCaptionField;
        
        private string strBackFailQField;
        
        private string strBackSPNameField;
        
        private string strBackSuccessQField;
        
        private string strFailLinkLabelNameField;
        
        private string strFailQueueField;
        
        private string strGLAccountField;
        
        private string strNextButtonCaptionField;
        
        private string strPendingYNField;
        
        private string strPermissionField;
        
        private string strProcessQueryField;
        
        private string strProductNameField;
        
        private string strQCodeField;
        
        private string strQIdField;
        
        private string strQNameField;
        
        private string strQueueStatusField;
        
        private string strReadOnlyAccessField;
        
        private string strSQLPathField;
        
        private string strSchemeNameField;
        
        private string strScreen_CaptionField;
        
        private string strSuccessLinkLabelNameField;
        
        private string strSuccessQueueField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BackButtonEnable {
            get {
                return this.backButtonEnableField;
            }
            set {
                this.backButtonEnableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProcessButtonEnable {
            get {
                return this.processButtonEnableField;
            }
            set {
                this.processButtonEnableField = value;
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
        public string QM_Auto_Docgen_YN {
            get {
                return this.qM_Auto_Docgen_YNField;
            }
            set {
                this.qM_Auto_Docgen_YNField = value;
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
        public string QM_DisplayOnDashboard {
            get {
                return this.qM_DisplayOnDashboardField;
            }
            set {
                this.qM_DisplayOnDashboardField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Exceptional_Queue_Type {
            get {
                return this.qM_Exceptional_Queue_TypeField;
            }
            set {
                this.qM_Exceptional_Queue_TypeField = value;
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
        public string QM_Select_Multiple_Tokens {
            get {
                return this.qM_Select_Multiple_TokensField;
            }
            set {
                this.qM_Select_Multiple_TokensField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SPDataBaseName {
            get {
                return this.sPDataBaseNameField;
            }
            set {
                this.sPDataBaseNameField = value;
            }
        }
        
        public double Time_Min {
            get {
                return this.time_MinField;
            }
            set {
                this.time_MinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Time_MinSpecified {
            get {
                return this.time_MinFieldSpecified;
            }
            set {
                this.time_MinFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UpdatedAt {
            get {
                return this.updatedAtField;
            }
            set {
                this.updatedAtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UpdatedBy {
            get {
                return this.updatedByField;
            }
            set {
                this.updatedByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strActiveProcessYN {
            get {
                return this.strActiveProcessYNField;
            }
            set {
                this.strActiveProcessYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strBackButtonCaption {
            get {
                return this.strBackButtonCaptionField;
            }
            set {
                this.strBackButtonCaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strBackFailQ {
            get {
                return this.strBackFailQField;
            }
            set {
                this.strBackFailQField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strBackSPName {
            get {
                return this.strBackSPNameField;
            }
            set {
                this.strBackSPNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strBackSuccessQ {
            get {
                return this.strBackSuccessQField;
            }
            set {
                this.strBackSuccessQField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strFailLinkLabelName {
            get {
                return this.strFailLinkLabelNameField;
            }
            set {
                this.strFailLinkLabelNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strFailQueue {
            get {
                return this.strFailQueueField;
            }
            set {
                this.strFailQueueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strGLAccount {
            get {
                return this.strGLAccountField;
            }
            set {
                this.strGLAccountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strNextButtonCaption {
            get {
                return this.strNextButtonCaptionField;
            }
            set {
                this.strNextButtonCaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPendingYN {
            get {
                return this.strPendingYNField;
            }
            set {
                this.strPendingYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPermission {
            get {
                return this.strPermissionField;
            }
            set {
                this.strPermissionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strProcessQuery {
            get {
                return this.strProcessQueryField;
            }
            set {
                this.strProcessQueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strProductName {
            get {
                return this.strProductNameField;
            }
            set {
                this.strProductNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strQCode {
            get {
                return this.strQCodeField;
            }
            set {
                this.strQCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strQId {
            get {
                return this.strQIdField;
            }
            set {
                this.strQIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strQName {
            get {
                return this.strQNameField;
            }
            set {
                this.strQNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strQueueStatus {
            get {
                return this.strQueueStatusField;
            }
            set {
                this.strQueueStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strReadOnlyAccess {
            get {
                return this.strReadOnlyAccessField;
            }
            set {
                this.strReadOnlyAccessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strSQLPath {
            get {
                return this.strSQLPathField;
            }
            set {
                this.strSQLPathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strSchemeName {
            get {
                return this.strSchemeNameField;
            }
            set {
                this.strSchemeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strScreen_Caption {
            get {
                return this.strScreen_CaptionField;
            }
            set {
                this.strScreen_CaptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strSuccessLinkLabelName {
            get {
                return this.strSuccessLinkLabelNameField;
            }
            set {
                this.strSuccessLinkLabelNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strSuccessQueue {
            get {
                return this.strSuccessQueueField;
            }
            set {
                this.strSuccessQueueField = value;
            }
        }
    }
}
