namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class WorkflowEntityMappingLog {
        
        private long wEM_IDField;
        
        private bool wEM_IDFieldSpecified;
        
        private long wEM_WTM_IDField;
        
        private bool wEM_WTM_IDFieldSpecified;
        
        private long wEM_Entity_IDField;
        
        private bool wEM_Entity_IDFieldSpecified;
        
        private long wEM_Display_PriorityField;
        
        private bool wEM_Display_PriorityFieldSpecified;
        
        private string audit_ipField;
        
        private long audit_idField;
        
        private bool audit_idFieldSpecified;
        
        private long sequence_NoField;
        
        private bool sequence_NoFieldSpecified;
        
        private string iUD_TypeField;
        
        private string old_New_AuditField;
        
        private string audited_ByField;
        
        private string audited_AtField;
        
        private string created_AtField;
        
        private string created_ByField;
        
        private string updated_AtField;
        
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
        public long WEM_WTM_ID {
            get {
                return this.wEM_WTM_IDField;
            }
            set {
                this.wEM_WTM_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WEM_WTM_IDSpecified {
            get {
                return this.wEM_WTM_IDFieldSpecified;
            }
            set {
                this.wEM_WTM_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long WEM_Entity_ID {
            get {
                return this.wEM_Entity_IDField;
            }
            set {
                this.wEM_Entity_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WEM_Entity_IDSpecified {
            get {
                return this.wEM_Entity_IDFieldSpecified;
            }
            set {
                this.wEM_Entity_IDFieldSpecified = value;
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Audit_ip {
            get {
                return this.audit_ipField;
            }
            set {
                this.audit_ipField = value;
            }
        }
        
        /// <remarks/>
        public long Audit_id {
            get {
                return this.audit_idField;
            }
            set {
                this.audit_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Audit_idSpecified {
            get {
                return this.audit_idFieldSpecified;
            }
            set {
                this.audit_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long Sequence_No {
            get {
                return this.sequence_NoField;
            }
            set {
                this.sequence_NoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Sequence_NoSpecified {
            get {
                return this.sequence_NoFieldSpecified;
            }
            set {
                this.sequence_NoFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IUD_Type {
            get {
                return this.iUD_TypeField;
            }
            set {
                this.iUD_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Old_New_Audit {
            get {
                return this.old_New_AuditField;
            }
            set {
                this.old_New_AuditField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Audited_By {
            get {
                return this.audited_ByField;
            }
            set {
                this.audited_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Audited_At {
            get {
                return this.audited_AtField;
            }
            set {
                this.audited_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Created_At {
            get {
                return this.created_AtField;
            }
            set {
                this.created_AtField = value;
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Updated_At {
            get {
                return this.updated_AtField;
            }
            set {
                this.updated_AtField = value;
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
