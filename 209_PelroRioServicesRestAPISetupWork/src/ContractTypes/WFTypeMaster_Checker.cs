namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class WFTypeMaster_Checker {
        
        private string entityIDField;
        
        private string group_IDField;
        
        private string showButtonsOnWorkflowField;
        
        private string showOnDashBoardField;
        
        private string wF_Column_SpecifierField;
        
        private string wTM_ActionField;
        
        private string wTM_ActiveYNField;
        
        private string wTM_Apply_Date_FilterField;
        
        private int wTM_Checker_IDField;
        
        private bool wTM_Checker_IDFieldSpecified;
        
        private string wTM_CodeField;
        
        private long wTM_Created_AtField;
        
        private bool wTM_Created_AtFieldSpecified;
        
        private string wTM_Created_ByField;
        
        private string wTM_DeletedYNField;
        
        private string wTM_Deleted_AtField;
        
        private string wTM_Deleted_ByField;
        
        private string wTM_Display_seqenceField;
        
        private int wTM_IDField;
        
        private bool wTM_IDFieldSpecified;
        
        private string wTM_LastModified_AtField;
        
        private string wTM_LastModified_ByField;
        
        private string wTM_NAMEField;
        
        private string wTM_Page_LinkField;
        
        private string wTM_Partner_WorkflowsField;
        
        private string wTM_RejectedYNField;
        
        private string wTM_Rejected_AtField;
        
        private string wTM_Rejected_ByField;
        
        private string wTM_Requested_ByField;
        
        private string wTM_ShowButtonsOnWFYNField;
        
        private string wTM_ShowOnDashBoardYNField;
        
        private string wTM_SourceSPField;
        
        private string wTM_Super_typeField;
        
        private string wTM_TitleField;
        
        private string wTM_VerifiedYNField;
        
        private string wTM_Verified_AtField;
        
        private string wTM_Verified_ByField;
        
        private string superTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EntityID {
            get {
                return this.entityIDField;
            }
            set {
                this.entityIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Group_ID {
            get {
                return this.group_IDField;
            }
            set {
                this.group_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ShowButtonsOnWorkflow {
            get {
                return this.showButtonsOnWorkflowField;
            }
            set {
                this.showButtonsOnWorkflowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ShowOnDashBoard {
            get {
                return this.showOnDashBoardField;
            }
            set {
                this.showOnDashBoardField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WF_Column_Specifier {
            get {
                return this.wF_Column_SpecifierField;
            }
            set {
                this.wF_Column_SpecifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Action {
            get {
                return this.wTM_ActionField;
            }
            set {
                this.wTM_ActionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_ActiveYN {
            get {
                return this.wTM_ActiveYNField;
            }
            set {
                this.wTM_ActiveYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Apply_Date_Filter {
            get {
                return this.wTM_Apply_Date_FilterField;
            }
            set {
                this.wTM_Apply_Date_FilterField = value;
            }
        }
        
        public int WTM_Checker_ID {
            get {
                return this.wTM_Checker_IDField;
            }
            set {
                this.wTM_Checker_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WTM_Checker_IDSpecified {
            get {
                return this.wTM_Checker_IDFieldSpecified;
            }
            set {
                this.wTM_Checker_IDFieldSpecified = value;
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
        
        public long WTM_Created_At {
            get {
                return this.wTM_Created_AtField;
            }
            set {
                this.wTM_Created_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WTM_Created_AtSpecified {
            get {
                return this.wTM_Created_AtFieldSpecified;
            }
            set {
                this.wTM_Created_AtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Created_By {
            get {
                return this.wTM_Created_ByField;
            }
            set {
                this.wTM_Created_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_DeletedYN {
            get {
                return this.wTM_DeletedYNField;
            }
            set {
                this.wTM_DeletedYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Deleted_At {
            get {
                return this.wTM_Deleted_AtField;
            }
            set {
                this.wTM_Deleted_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Deleted_By {
            get {
                return this.wTM_Deleted_ByField;
            }
            set {
                this.wTM_Deleted_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Display_seqence {
            get {
                return this.wTM_Display_seqenceField;
            }
            set {
                this.wTM_Display_seqenceField = value;
            }
        }
        
        public int WTM_ID {
            get {
                return this.wTM_IDField;
            }
            set {
                this.wTM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WTM_IDSpecified {
            get {
                return this.wTM_IDFieldSpecified;
            }
            set {
                this.wTM_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_LastModified_At {
            get {
                return this.wTM_LastModified_AtField;
            }
            set {
                this.wTM_LastModified_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_LastModified_By {
            get {
                return this.wTM_LastModified_ByField;
            }
            set {
                this.wTM_LastModified_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_NAME {
            get {
                return this.wTM_NAMEField;
            }
            set {
                this.wTM_NAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Page_Link {
            get {
                return this.wTM_Page_LinkField;
            }
            set {
                this.wTM_Page_LinkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Partner_Workflows {
            get {
                return this.wTM_Partner_WorkflowsField;
            }
            set {
                this.wTM_Partner_WorkflowsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_RejectedYN {
            get {
                return this.wTM_RejectedYNField;
            }
            set {
                this.wTM_RejectedYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Rejected_At {
            get {
                return this.wTM_Rejected_AtField;
            }
            set {
                this.wTM_Rejected_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Rejected_By {
            get {
                return this.wTM_Rejected_ByField;
            }
            set {
                this.wTM_Rejected_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Requested_By {
            get {
                return this.wTM_Requested_ByField;
            }
            set {
                this.wTM_Requested_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_ShowButtonsOnWFYN {
            get {
                return this.wTM_ShowButtonsOnWFYNField;
            }
            set {
                this.wTM_ShowButtonsOnWFYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_ShowOnDashBoardYN {
            get {
                return this.wTM_ShowOnDashBoardYNField;
            }
            set {
                this.wTM_ShowOnDashBoardYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_SourceSP {
            get {
                return this.wTM_SourceSPField;
            }
            set {
                this.wTM_SourceSPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Super_type {
            get {
                return this.wTM_Super_typeField;
            }
            set {
                this.wTM_Super_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Title {
            get {
                return this.wTM_TitleField;
            }
            set {
                this.wTM_TitleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_VerifiedYN {
            get {
                return this.wTM_VerifiedYNField;
            }
            set {
                this.wTM_VerifiedYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Verified_At {
            get {
                return this.wTM_Verified_AtField;
            }
            set {
                this.wTM_Verified_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WTM_Verified_By {
            get {
                return this.wTM_Verified_ByField;
            }
            set {
                this.wTM_Verified_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string superType {
            get {
                return this.superTypeField;
            }
            set {
                this.superTypeField = value;
            }
        }
    }
}
