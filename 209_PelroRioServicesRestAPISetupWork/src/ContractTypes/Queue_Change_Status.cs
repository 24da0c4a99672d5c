namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class Queue_Change_Status {
        
        private string q_AllowedQIDField;
        
        private string q_IDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Q_AllowedQID {
            get {
                return this.q_AllowedQIDField;
            }
            set {
                this.q_AllowedQIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Q_ID {
            get {
                return this.q_IDField;
            }
            set {
                this.q_IDField = value;
            }
        }
    }
}
