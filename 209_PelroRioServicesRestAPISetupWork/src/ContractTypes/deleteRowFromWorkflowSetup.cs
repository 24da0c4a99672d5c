namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class deleteRowFromWorkflowSetup {
        
        private string workfolwSetup_Wbm_IdField;
        
        private string loginsField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string workfolwSetup_Wbm_Id {
            get {
                return this.workfolwSetup_Wbm_IdField;
            }
            set {
                this.workfolwSetup_Wbm_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Logins {
            get {
                return this.loginsField;
            }
            set {
                this.loginsField = value;
            }
        }
    }
}
