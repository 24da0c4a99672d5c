namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class GL_Account_MasterDetail {
        
        private string aM_Account_NoField;
        
        private long aM_IDField;
        
        private bool aM_IDFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AM_Account_No {
            get {
                return this.aM_Account_NoField;
            }
            set {
                this.aM_Account_NoField = value;
            }
        }
        
        public long AM_ID {
            get {
                return this.aM_IDField;
            }
            set {
                this.aM_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AM_IDSpecified {
            get {
                return this.aM_IDFieldSpecified;
            }
            set {
                this.aM_IDFieldSpecified = value;
            }
        }
    }
}
