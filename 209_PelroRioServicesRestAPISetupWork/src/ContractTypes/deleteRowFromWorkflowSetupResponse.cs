namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class deleteRowFromWorkflowSetupResponse {
        
        private int deleteRowFromWorkflowSetupResultField;
        
        private bool deleteRowFromWorkflowSetupResultFieldSpecified;
        
        public int deleteRowFromWorkflowSetupResult {
            get {
                return this.deleteRowFromWorkflowSetupResultField;
            }
            set {
                this.deleteRowFromWorkflowSetupResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deleteRowFromWorkflowSetupResultSpecified {
            get {
                return this.deleteRowFromWorkflowSetupResultFieldSpecified;
            }
            set {
                this.deleteRowFromWorkflowSetupResultFieldSpecified = value;
            }
        }
    }
}
