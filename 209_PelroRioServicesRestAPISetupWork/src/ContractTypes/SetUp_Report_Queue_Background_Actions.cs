namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class SetUp_Report_Queue_Background_Actions {
        
        private string wTM_TitleField;
        
        private string qM_NameField;
        
        private string wB_CaptionField;
        
        private string qBA_IDField;
        
        private string qBA_Execution_constraintField;
        
        private long qBA_Excecution_PriorityField;
        
        private bool qBA_Excecution_PriorityFieldSpecified;
        
        private System.DateTime qBA_Created_atField;
        
        private bool qBA_Created_atFieldSpecified;
        
        private string qBA_Created_byField;
        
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
        public string QM_Name {
            get {
                return this.qM_NameField;
            }
            set {
                this.qM_NameField = value;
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
        public string QBA_ID {
            get {
                return this.qBA_IDField;
            }
            set {
                this.qBA_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBA_Execution_constraint {
            get {
                return this.qBA_Execution_constraintField;
            }
            set {
                this.qBA_Execution_constraintField = value;
            }
        }
        
        /// <remarks/>
        public long QBA_Excecution_Priority {
            get {
                return this.qBA_Excecution_PriorityField;
            }
            set {
                this.qBA_Excecution_PriorityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBA_Excecution_PrioritySpecified {
            get {
                return this.qBA_Excecution_PriorityFieldSpecified;
            }
            set {
                this.qBA_Excecution_PriorityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime QBA_Created_at {
            get {
                return this.qBA_Created_atField;
            }
            set {
                this.qBA_Created_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QBA_Created_atSpecified {
            get {
                return this.qBA_Created_atFieldSpecified;
            }
            set {
                this.qBA_Created_atFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QBA_Created_by {
            get {
                return this.qBA_Created_byField;
            }
            set {
                this.qBA_Created_byField = value;
            }
        }
    }
}
