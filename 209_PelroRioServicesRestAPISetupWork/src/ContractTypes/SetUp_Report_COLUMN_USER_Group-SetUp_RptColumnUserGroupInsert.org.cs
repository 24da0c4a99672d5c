namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class SetUp_Report_Column_User_Group {
        
        private int cUG_IDField;
        
        private bool cUG_IDFieldSpecified;
        
        private string usergrpField;
        
        private string wBM_Blotter_HeaderField;
        
        private System.DateTime cUG_Created_AtField;
        
        private bool cUG_Created_AtFieldSpecified;
        
        private string cUG_Created_ByField;

        /// <remarks/>
        public int CUG_ID {
            get {
                return this.cUG_IDField;
            }
            set {
                this.cUG_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CUG_IDSpecified {
            get {
                return this.cUG_IDFieldSpecified;
            }
            set {
                this.cUG_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Usergrp {
            get {
                return this.usergrpField;
            }
            set {
                this.usergrpField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WBM_Blotter_Header {
            get {
                return this.wBM_Blotter_HeaderField;
            }
            set {
                this.wBM_Blotter_HeaderField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CUG_Created_At {
            get {
                return this.cUG_Created_AtField;
            }
            set {
                this.cUG_Created_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CUG_Created_AtSpecified {
            get {
                return this.cUG_Created_AtFieldSpecified;
            }
            set {
                this.cUG_Created_AtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CUG_Created_By {
            get {
                return this.cUG_Created_ByField;
            }
            set {
                this.cUG_Created_ByField = value;
            }
        }
    }
}
