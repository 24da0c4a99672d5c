namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;

    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class SetWorkflowSequenceSetting_multiEditResponse {
        
        private int setWorkflowSequenceSetting_multiEditResultField;

        private bool setWorkflowSequenceSetting_multiEditResultFieldSpecified;

        public int SetWorkflowSequenceSetting_multiEditResult {
            get {
                return this.setWorkflowSequenceSetting_multiEditResultField;
            }
            set {
                this.setWorkflowSequenceSetting_multiEditResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SetWorkflowSequenceSetting_multiEditResultSpecified {
            get {
                return this.setWorkflowSequenceSetting_multiEditResultFieldSpecified;
            }
            set {
                this.setWorkflowSequenceSetting_multiEditResultFieldSpecified = value;
            }
        }
    }
}
