namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class SetUp_Report_Workflow_Entity_Mapping {
        
        private long wEM_IDField;
        
        private bool wEM_IDFieldSpecified;
        
        private string wTM_TitleField;
        
        private string entity_nameField;
        
        private long wEM_Display_PriorityField;
        
        private bool wEM_Display_PriorityFieldSpecified;
        
        private System.DateTime created_AtField;
        
        private bool created_AtFieldSpecified;
        
        private string created_ByField;
        
        private System.DateTime updated_AtField;
        
        private bool updated_AtFieldSpecified;
        
        private string updated_ByField;

        /// <remarks/>
        public long WEM_ID {
            get {
                return this.wEM_IDField;
            }
            set {
                this.wEM_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WEM_IDSpecified {
            get {
                return this.wEM_IDFieldSpecified;
            }
            set {
                this.wEM_IDFieldSpecified = value;
            }
        }
        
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string entity_name {
            get {
                return this.entity_nameField;
            }
            set {
                this.entity_nameField = value;
            }
        }
        
        /// <remarks/>
        public long WEM_Display_Priority {
            get {
                return this.wEM_Display_PriorityField;
            }
            set {
                this.wEM_Display_PriorityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WEM_Display_PrioritySpecified {
            get {
                return this.wEM_Display_PriorityFieldSpecified;
            }
            set {
                this.wEM_Display_PriorityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Created_At {
            get {
                return this.created_AtField;
            }
            set {
                this.created_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Created_AtSpecified {
            get {
                return this.created_AtFieldSpecified;
            }
            set {
                this.created_AtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Created_By {
            get {
                return this.created_ByField;
            }
            set {
                this.created_ByField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Updated_At {
            get {
                return this.updated_AtField;
            }
            set {
                this.updated_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Updated_AtSpecified {
            get {
                return this.updated_AtFieldSpecified;
            }
            set {
                this.updated_AtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Updated_By {
            get {
                return this.updated_ByField;
            }
            set {
                this.updated_ByField = value;
            }
        }
    }
}
