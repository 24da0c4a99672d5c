namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfSetup_rpt_WorkflowUsergroupMap {
        
        private Setup_rpt_WorkflowUsergroupMap[] setup_rpt_WorkflowUsergroupMapField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Setup_rpt_WorkflowUsergroupMap", IsNullable=true)]
        public Setup_rpt_WorkflowUsergroupMap[] Setup_rpt_WorkflowUsergroupMap {
            get {
                return this.setup_rpt_WorkflowUsergroupMapField;
            }
            set {
                this.setup_rpt_WorkflowUsergroupMapField = value;
            }
        }
    }
}
