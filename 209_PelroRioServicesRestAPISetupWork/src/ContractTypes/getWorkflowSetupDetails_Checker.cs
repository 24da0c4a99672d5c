namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class getWorkflowSetupDetails_Checker {
        
        private string workflowTypeIdField;
        
        private string modeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string workflowTypeId {
            get {
                return this.workflowTypeIdField;
            }
            set {
                this.workflowTypeIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
    }
}
