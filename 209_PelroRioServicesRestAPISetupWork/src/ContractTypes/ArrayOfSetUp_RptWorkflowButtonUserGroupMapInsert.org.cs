namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfSetUp_Report_Workflow_Button_User_Group_Map {
        
        private SetUp_Report_Workflow_Button_User_Group_Map[] setUp_Report_Workflow_Button_User_Group_MapField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SetUp_Report_Workflow_Button_User_Group_Map", IsNullable=true)]
        public SetUp_Report_Workflow_Button_User_Group_Map[] SetUp_Report_Workflow_Button_User_Group_Map {
            get {
                return this.setUp_Report_Workflow_Button_User_Group_MapField;
            }
            set {
                this.setUp_Report_Workflow_Button_User_Group_MapField = value;
            }
        }
    }
}
