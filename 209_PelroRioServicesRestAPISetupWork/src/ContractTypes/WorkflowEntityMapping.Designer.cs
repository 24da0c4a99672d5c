namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class WorkflowEntityMapping {
        
        private string wEM_ActionField;
        
        private long wEM_Checker_idField;
        
        private bool wEM_Checker_idFieldSpecified;
        
        private string wEM_DeletedYNField;
        
        private string wEM_Deleted_AtField;
        
        private string wEM_Deleted_ByField;
        
        private string wEM_RejectedYNField;
        
        private string wEM_Rejected_AtField;
        
        private string wEM_Rejected_ByField;
        
        private string wEM_Requested_ByField;
        
        private string wEM_VerifiedYNField;
        
        private string wEM_Verified_AtField;
        
        private string wEM_Verified_ByField;
        
        private int wEM_IDField;
        
        private bool wEM_IDFieldSpecified;
        
        private long wEM_WTM_IDField;
        
        private bool wEM_WTM_IDFieldSpecified;
        
        private string wTM_TitleField;
        
        private long wEM_Entity_IDField;
        
        private bool wEM_Entity_IDFieldSpecified;
        
        private string entity_nameField;
        
        private int wEM_Display_PriorityField;
        
        private bool wEM_Display_PriorityFieldSpecified;
        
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
        
        public long WEM_WTM_ID {
            get {
                return this.wEM_WTM_IDField;
            }
            set {
                this.wEM_WTM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WEM_WTM_IDSpecified {
            get {
                return this.wEM_WTM_IDFieldSpecified;
            }
            set {
                this.wEM_WTM_IDFieldSpecified = value;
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
        
        public long WEM_Entity_ID {
            get {
                return this.wEM_Entity_IDField;
            }
            set {
                this.wEM_Entity_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WEM_Entity_IDSpecified {
            get {
                return this.wEM_Entity_IDFieldSpecified;
            }
            set {
                this.wEM_Entity_IDFieldSpecified = value;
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
        
        public int WEM_Display_Priority {
            get {
                return this.wEM_Display_PriorityField;
            }
            set {
                this.wEM_Display_PriorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WEM_Display_PrioritySpecified {
            get {
                return this.wEM_Display_PriorityFieldSpecified;
            }
            set {
                this.wEM_Display_PriorityFieldSpecified = value;
            }
        }
    }
}
