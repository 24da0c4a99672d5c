namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfSetup_rpt_WorkflowBlotterMetadata {
        
        private Setup_rpt_WorkflowBlotterMetadata[] setup_rpt_WorkflowBlotterMetadataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Setup_rpt_WorkflowBlotterMetadata", IsNullable=true)]
        public Setup_rpt_WorkflowBlotterMetadata[] Setup_rpt_WorkflowBlotterMetadata {
            get {
                return this.setup_rpt_WorkflowBlotterMetadataField;
            }
            set {
                this.setup_rpt_WorkflowBlotterMetadataField = value;
            }
        }
    }
}
