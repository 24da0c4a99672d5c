namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class WorkflowEntityMapping_Checker {
        
        private string wEM_ActionField;
        
        private long wEM_Checker_idField;
        
        private bool wEM_Checker_idFieldSpecified;
        
        private string wEM_DeletedYNField;
        
        private string wEM_Deleted_AtField;
        
        private string wEM_Deleted_ByField;
        
        private string wEM_Display_PriorityField;
        
        private string wEM_Entity_IDField;
        
        private int wEM_IDField;
        
        private bool wEM_IDFieldSpecified;
        
        private string wEM_RejectedYNField;
        
        private string wEM_Rejected_AtField;
        
        private string wEM_Rejected_ByField;
        
        private string wEM_Requested_ByField;
        
        private string wEM_VerifiedYNField;
        
        private string wEM_Verified_AtField;
        
        private string wEM_Verified_ByField;
        
        private string wEM_WTM_IDField;
        
        private string wTM_TitleField;
        
        private string entity_nameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WEM_Action {
            get {
                return this.wEM_ActionField;
            }
            set {
                this.wEM_ActionField = value;
            }
        }
        
        public long WEM_Checker_id {
            get {
                return this.wEM_Checker_idField;
            }
            set {
                this.wEM_Checker_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WEM_Checker_idSpecified {
            get {
                return this.wEM_Checker_idFieldSpecified;
            }
            set {
                this.wEM_Checker_idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WEM_DeletedYN {
            get {
                return this.wEM_DeletedYNField;
            }
            set {
                this.wEM_DeletedYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WEM_Deleted_At {
            get {
                return this.wEM_Deleted_AtField;
            }
            set {
                this.wEM_Deleted_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WEM_Deleted_By {
            get {
                return this.wEM_Deleted_ByField;
            }
            set {
                this.wEM_Deleted_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WEM_Display_Priority {
            get {
                return this.wEM_Display_PriorityField;
            }
            set {
                this.wEM_Display_PriorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WEM_Entity_ID {
            get {
                return this.wEM_Entity_IDField;
            }
            set {
                this.wEM_Entity_IDField = value;
            }
        }
        
        public int WEM_ID {
            get {
                return this.wEM_IDField;
            }
            set {
                this.wEM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WEM_IDSpecified {
            get {
                return this.wEM_IDFieldSpecified;
            }
            set {
                this.wEM_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WEM_RejectedYN {
            get {
                return this.wEM_RejectedYNField;
            }
            set {
                this.wEM_RejectedYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WEM_Rejected_At {
            get {
                return this.wEM_Rejected_AtField;
            }
            set {
                this.wEM_Rejected_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WEM_Rejected_By {
            get {
                return this.wEM_Rejected_ByField;
            }
            set {
                this.wEM_Rejected_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WEM_Requested_By {
            get {
                return this.wEM_Requested_ByField;
            }
            set {
                this.wEM_Requested_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WEM_VerifiedYN {
            get {
                return this.wEM_VerifiedYNField;
            }
            set {
                this.wEM_VerifiedYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WEM_Verified_At {
            get {
                return this.wEM_Verified_AtField;
            }
            set {
                this.wEM_Verified_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WEM_Verified_By {
            get {
                return this.wEM_Verified_ByField;
            }
            set {
                this.wEM_Verified_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WEM_WTM_ID {
            get {
                return this.wEM_WTM_IDField;
            }
            set {
                this.wEM_WTM_IDField = value;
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
        public string entity_name {
            get {
                return this.entity_nameField;
            }
            set {
                this.entity_nameField = value;
            }
        }
    }
}

namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfWEM_EntityNames {
        
        private WEM_EntityNames[] wEM_EntityNamesField;
        
        [System.Xml.Serialization.XmlElementAttribute("WEM_EntityNames", IsNullable=true)]
        public WEM_EntityNames[] WEM_EntityNames {
            get {
                return this.wEM_EntityNamesField;
            }
            set {
                this.wEM_EntityNamesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class WEM_EntityNames {
        
        private int entity_idField;
        
        private bool entity_idFieldSpecified;
        
        private string entity_nameField;
        
        public int entity_id {
            get {
                return this.entity_idField;
            }
            set {
                this.entity_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool entity_idSpecified {
            get {
                return this.entity_idFieldSpecified;
            }
            set {
                this.entity_idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string entity_name {
            get {
                return this.entity_nameField;
            }
            set {
                this.entity_nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfWorkflowEntityMasterMapping {
        
        private WorkflowEntityMasterMapping[] workflowEntityMasterMappingField;
        
        [System.Xml.Serialization.XmlElementAttribute("WorkflowEntityMasterMapping", IsNullable=true)]
        public WorkflowEntityMasterMapping[] WorkflowEntityMasterMapping {
            get {
                return this.workflowEntityMasterMappingField;
            }
            set {
                this.workflowEntityMasterMappingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class WorkflowEntityMasterMapping {
        
        private int entity_idField;
        
        private bool entity_idFieldSpecified;
        
        private string entity_nameField;
        
        public int entity_id {
            get {
                return this.entity_idField;
            }
            set {
                this.entity_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool entity_idSpecified {
            get {
                return this.entity_idFieldSpecified;
            }
            set {
                this.entity_idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string entity_name {
            get {
                return this.entity_nameField;
            }
            set {
                this.entity_nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfSetup_rpt_WorkflowTypeMaster {
        
        private Setup_rpt_WorkflowTypeMaster[] setup_rpt_WorkflowTypeMasterField;
        
        [System.Xml.Serialization.XmlElementAttribute("Setup_rpt_WorkflowTypeMaster", IsNullable=true)]
        public Setup_rpt_WorkflowTypeMaster[] Setup_rpt_WorkflowTypeMaster {
            get {
                return this.setup_rpt_WorkflowTypeMasterField;
            }
            set {
                this.setup_rpt_WorkflowTypeMasterField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class Setup_rpt_WorkflowTypeMaster {
        
        private int wTM_IDField;
        
        private bool wTM_IDFieldSpecified;
        
        private string wTM_CodeField;
        
        private string wTM_TitleField;
        
        private string wTM_ActiveYNField;
        
        private string wTM_ShowOnDashBoardYNField;
        
        private string wTM_Page_LinkField;
        
        private string wF_Column_SpecifierField;
        
        private string wTM_Apply_Date_FilterField;
        
        private string wTM_Display_seqenceField;
        
        private string wTM_Super_typeField;
        
        private string wTM_Created_ByField;
        
        private System.DateTime wTM_Created_AtField;
        
        private bool wTM_Created_AtFieldSpecified;
        
        private string wTM_LastModified_ByField;
        
        private System.DateTime wTM_LastModified_AtField;
        
        private bool wTM_LastModified_AtFieldSpecified;
        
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
        public string WTM_Code {
            get {
                return this.wTM_CodeField;
            }
            set {
                this.wTM_CodeField = value;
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
        public string WTM_ActiveYN {
            get {
                return this.wTM_ActiveYNField;
            }
            set {
                this.wTM_ActiveYNField = value;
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
        public string WTM_Page_Link {
            get {
                return this.wTM_Page_LinkField;
            }
            set {
                this.wTM_Page_LinkField = value;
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
        public string WTM_Apply_Date_Filter {
            get {
                return this.wTM_Apply_Date_FilterField;
            }
            set {
                this.wTM_Apply_Date_FilterField = value;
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
        public string WTM_Created_By {
            get {
                return this.wTM_Created_ByField;
            }
            set {
                this.wTM_Created_ByField = value;
            }
        }
        
        public System.DateTime WTM_Created_At {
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
        public string WTM_LastModified_By {
            get {
                return this.wTM_LastModified_ByField;
            }
            set {
                this.wTM_LastModified_ByField = value;
            }
        }
        
        public System.DateTime WTM_LastModified_At {
            get {
                return this.wTM_LastModified_AtField;
            }
            set {
                this.wTM_LastModified_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WTM_LastModified_AtSpecified {
            get {
                return this.wTM_LastModified_AtFieldSpecified;
            }
            set {
                this.wTM_LastModified_AtFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfSetup_rpt_QueueMaster {
        
        private Setup_rpt_QueueMaster[] setup_rpt_QueueMasterField;
        
        [System.Xml.Serialization.XmlElementAttribute("Setup_rpt_QueueMaster", IsNullable=true)]
        public Setup_rpt_QueueMaster[] Setup_rpt_QueueMaster {
            get {
                return this.setup_rpt_QueueMasterField;
            }
            set {
                this.setup_rpt_QueueMasterField = value;
            }
        }
    }
}
