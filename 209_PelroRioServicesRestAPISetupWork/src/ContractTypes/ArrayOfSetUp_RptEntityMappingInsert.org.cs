namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfSetUp_Report_Column_User_Group {
        
        private SetUp_Report_Column_User_Group[] setUp_Report_Column_User_GroupField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SetUp_Report_Column_User_Group", IsNullable=true)]
        public SetUp_Report_Column_User_Group[] SetUp_Report_Column_User_Group {
            get {
                return this.setUp_Report_Column_User_GroupField;
            }
            set {
                this.setUp_Report_Column_User_GroupField = value;
            }
        }
    }
}
