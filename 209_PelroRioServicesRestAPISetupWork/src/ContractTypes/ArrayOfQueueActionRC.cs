namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow", IsNullable=true)]
    public class ArrayOfQueueActionRC {
        
        private QueueActionRC[] queueActionRCField;
        
        [System.Xml.Serialization.XmlElementAttribute("QueueActionRC", IsNullable=true)]
        public QueueActionRC[] QueueActionRC {
            get {
                return this.queueActionRCField;
            }
            set {
                this.queueActionRCField = value;
            }
        }
    }
    #pragma warning restore 1591
}
