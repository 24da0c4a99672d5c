namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfSetUp_Report_Queue_Background_Actions {
        
        private SetUp_Report_Queue_Background_Actions[] setUp_Report_Queue_Background_ActionsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SetUp_Report_Queue_Background_Actions", IsNullable=true)]
        public SetUp_Report_Queue_Background_Actions[] SetUp_Report_Queue_Background_Actions {
            get {
                return this.setUp_Report_Queue_Background_ActionsField;
            }
            set {
                this.setUp_Report_Queue_Background_ActionsField = value;
            }
        }
    }
}
