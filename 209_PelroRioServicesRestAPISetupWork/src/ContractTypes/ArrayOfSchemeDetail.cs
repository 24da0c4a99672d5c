namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfSchemeDetail {
        
        private SchemeDetail[] schemeDetailField;
        
        [System.Xml.Serialization.XmlElementAttribute("SchemeDetail", IsNullable=true)]
        public SchemeDetail[] SchemeDetail {
            get {
                return this.schemeDetailField;
            }
            set {
                this.schemeDetailField = value;
            }
        }
    }
}
