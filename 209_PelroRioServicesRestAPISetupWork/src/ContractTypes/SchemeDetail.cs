namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class SchemeDetail {
        
        private long scheme_CodeField;
        
        private bool scheme_CodeFieldSpecified;
        
        private string scheme_NameField;
        
        public long Scheme_Code {
            get {
                return this.scheme_CodeField;
            }
            set {
                this.scheme_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Scheme_CodeSpecified {
            get {
                return this.scheme_CodeFieldSpecified;
            }
            set {
                this.scheme_CodeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Scheme_Name {
            get {
                return this.scheme_NameField;
            }
            set {
                this.scheme_NameField = value;
            }
        }
    }
}
