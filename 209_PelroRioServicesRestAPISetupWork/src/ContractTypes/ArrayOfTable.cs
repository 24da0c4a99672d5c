namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WorkflowBlotterMetadata" +
        "")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WorkflowBlotterMetadata" +
        "", IsNullable=true)]
    public class ArrayOfTable {
        
        private Table[] tableField;
        
        [System.Xml.Serialization.XmlElementAttribute("Table", IsNullable=true)]
        public Table[] Table {
            get {
                return this.tableField;
            }
            set {
                this.tableField = value;
            }
        }
    }
}
