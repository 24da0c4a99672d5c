namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ProcessMetaData {
        
        private long cS_IDField;
        
        private bool cS_IDFieldSpecified;
        
        private string cS_SPNameField;
        
        private string no_Of_TokensField;
        
        private long qM_IDField;
        
        private bool qM_IDFieldSpecified;
        
        private string qM_NameField;
        
        private string qM_ProcessQueryField;
        
        private string qM_Workflow_Type_IDField;
        
        private string wTM_CodeField;
        
        public long CS_ID {
            get {
                return this.cS_IDField;
            }
            set {
                this.cS_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CS_IDSpecified {
            get {
                return this.cS_IDFieldSpecified;
            }
            set {
                this.cS_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CS_SPName {
            get {
                return this.cS_SPNameField;
            }
            set {
                this.cS_SPNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string No_Of_Tokens {
            get {
                return this.no_Of_TokensField;
            }
            set {
                this.no_Of_TokensField = value;
            }
        }
        
        public long QM_ID {
            get {
                return this.qM_IDField;
            }
            set {
                this.qM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QM_IDSpecified {
            get {
                return this.qM_IDFieldSpecified;
            }
            set {
                this.qM_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Name {
            get {
                return this.qM_NameField;
            }
            set {
                this.qM_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_ProcessQuery {
            get {
                return this.qM_ProcessQueryField;
            }
            set {
                this.qM_ProcessQueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Workflow_Type_ID {
            get {
                return this.qM_Workflow_Type_IDField;
            }
            set {
                this.qM_Workflow_Type_IDField = value;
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
    }
}
