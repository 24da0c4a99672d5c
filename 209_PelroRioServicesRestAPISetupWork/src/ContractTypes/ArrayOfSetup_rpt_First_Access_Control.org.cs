namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfSetup_rpt_First_Access_Control {
        
        private Setup_rpt_First_Access_Control[] setup_rpt_First_Access_ControlField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Setup_rpt_First_Access_Control", IsNullable=true)]
        public Setup_rpt_First_Access_Control[] Setup_rpt_First_Access_Control {
            get {
                return this.setup_rpt_First_Access_ControlField;
            }
            set {
                this.setup_rpt_First_Access_ControlField = value;
            }
        }
    }
}
