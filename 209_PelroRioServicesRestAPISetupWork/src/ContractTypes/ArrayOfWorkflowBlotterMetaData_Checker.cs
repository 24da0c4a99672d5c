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
    public class ArrayOfWorkflowBlotterMetaData_Checker {
        
        private WorkflowBlotterMetaData_Checker[] workflowBlotterMetaData_CheckerField;
        
        [System.Xml.Serialization.XmlElementAttribute("WorkflowBlotterMetaData_Checker", IsNullable=true)]
        public WorkflowBlotterMetaData_Checker[] WorkflowBlotterMetaData_Checker {
            get {
                return this.workflowBlotterMetaData_CheckerField;
            }
            set {
                this.workflowBlotterMetaData_CheckerField = value;
            }
        }
    }
}
