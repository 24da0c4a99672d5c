namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfWFTypeMaster_Checker {
        
        private WFTypeMaster_Checker[] wFTypeMaster_CheckerField;
        
        [System.Xml.Serialization.XmlElementAttribute("WFTypeMaster_Checker", IsNullable=true)]
        public WFTypeMaster_Checker[] WFTypeMaster_Checker {
            get {
                return this.wFTypeMaster_CheckerField;
            }
            set {
                this.wFTypeMaster_CheckerField = value;
            }
        }
    }
}
