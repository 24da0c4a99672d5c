namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfSetup_rpt_Access_type {
        
        private Setup_rpt_Access_type[] setup_rpt_Access_typeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Setup_rpt_Access_type", IsNullable=true)]
        public Setup_rpt_Access_type[] Setup_rpt_Access_type {
            get {
                return this.setup_rpt_Access_typeField;
            }
            set {
                this.setup_rpt_Access_typeField = value;
            }
        }
    }
}
