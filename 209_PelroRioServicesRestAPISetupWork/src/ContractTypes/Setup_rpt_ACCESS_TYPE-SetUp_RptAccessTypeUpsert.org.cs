namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class Setup_rpt_Access_type {
        
        private string aT_CodeField;
        
        private string aT_CreatedByField;
        
        private System.DateTime aT_CretedAtField;
        
        private bool aT_CretedAtFieldSpecified;
        
        private string aT_LongNameField;
        
        private int aT_idField;
        
        private bool aT_idFieldSpecified;
        
        private string aT_misc1Field;
        
        private string aT_misc2Field;
        
        private string aT_misc3Field;
        
        private string aT_misc4Field;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_Code {
            get {
                return this.aT_CodeField;
            }
            set {
                this.aT_CodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_CreatedBy {
            get {
                return this.aT_CreatedByField;
            }
            set {
                this.aT_CreatedByField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime AT_CretedAt {
            get {
                return this.aT_CretedAtField;
            }
            set {
                this.aT_CretedAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AT_CretedAtSpecified {
            get {
                return this.aT_CretedAtFieldSpecified;
            }
            set {
                this.aT_CretedAtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_LongName {
            get {
                return this.aT_LongNameField;
            }
            set {
                this.aT_LongNameField = value;
            }
        }
        
        /// <remarks/>
        public int AT_id {
            get {
                return this.aT_idField;
            }
            set {
                this.aT_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AT_idSpecified {
            get {
                return this.aT_idFieldSpecified;
            }
            set {
                this.aT_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_misc1 {
            get {
                return this.aT_misc1Field;
            }
            set {
                this.aT_misc1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_misc2 {
            get {
                return this.aT_misc2Field;
            }
            set {
                this.aT_misc2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_misc3 {
            get {
                return this.aT_misc3Field;
            }
            set {
                this.aT_misc3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AT_misc4 {
            get {
                return this.aT_misc4Field;
            }
            set {
                this.aT_misc4Field = value;
            }
        }
    }
}
