namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class Setup_rpt_QueueUserGroup {
        
        private string wTM_TitleField;
        
        private string qM_NameField;
        
        private short qUG_IDField;
        
        private bool qUG_IDFieldSpecified;
        
        private int qUG_Queue_IDField;
        
        private bool qUG_Queue_IDFieldSpecified;
        
        private string qUG_Group_IDField;
        
        private string qUG_Created_ByField;
        
        private System.DateTime qUG_Created_AtField;
        
        private bool qUG_Created_AtFieldSpecified;
        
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
        public short QUG_ID {
            get {
                return this.qUG_IDField;
            }
            set {
                this.qUG_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QUG_IDSpecified {
            get {
                return this.qUG_IDFieldSpecified;
            }
            set {
                this.qUG_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int QUG_Queue_ID {
            get {
                return this.qUG_Queue_IDField;
            }
            set {
                this.qUG_Queue_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QUG_Queue_IDSpecified {
            get {
                return this.qUG_Queue_IDFieldSpecified;
            }
            set {
                this.qUG_Queue_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QUG_Group_ID {
            get {
                return this.qUG_Group_IDField;
            }
            set {
                this.qUG_Group_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QUG_Created_By {
            get {
                return this.qUG_Created_ByField;
            }
            set {
                this.qUG_Created_ByField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime QUG_Created_At {
            get {
                return this.qUG_Created_AtField;
            }
            set {
                this.qUG_Created_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QUG_Created_AtSpecified {
            get {
                return this.qUG_Created_AtFieldSpecified;
            }
            set {
                this.qUG_Created_AtFieldSpecified = value;
            }
        }
    }
}
