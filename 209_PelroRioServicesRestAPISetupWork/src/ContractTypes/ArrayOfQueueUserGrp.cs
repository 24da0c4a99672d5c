namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public partial class ArrayOfQueueUserGrp {
        
        private QueueUserGrp[] queueUserGrpField;
        
        [System.Xml.Serialization.XmlElementAttribute("QueueUserGrp", IsNullable=true)]
        public QueueUserGrp[] QueueUserGrp {
            get {
                return this.queueUserGrpField;
            }
            set {
                this.queueUserGrpField = value;
            }
        }
    }
}
