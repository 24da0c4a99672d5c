namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfWorkflow_Sequence_Master_MultiEdit {
        
        private Workflow_Sequence_Master_MultiEdit[] workflow_Sequence_Master_MultiEditField;
        
        [System.Xml.Serialization.XmlElementAttribute("Workflow_Sequence_Master_MultiEdit", IsNullable=true)]
        public Workflow_Sequence_Master_MultiEdit[] Workflow_Sequence_Master_MultiEdit {
            get {
                return this.workflow_Sequence_Master_MultiEditField;
            }
            set {
                this.workflow_Sequence_Master_MultiEditField = value;
            }
        }
    }
}
