namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfWorkflowEntityMappingLog {
        
        private WorkflowEntityMappingLog[] workflowEntityMappingLogField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WorkflowEntityMappingLog", IsNullable=true)]
        public WorkflowEntityMappingLog[] WorkflowEntityMappingLog {
            get {
                return this.workflowEntityMappingLogField;
            }
            set {
                this.workflowEntityMappingLogField = value;
            }
        }
    }
}
