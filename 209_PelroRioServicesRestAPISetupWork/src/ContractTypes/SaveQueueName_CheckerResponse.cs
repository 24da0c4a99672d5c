namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class SaveQueueName_CheckerResponse {
        
        private bool saveQueueName_CheckerResultField;

        private bool saveQueueName_CheckerResultFieldSpecified;

        public bool SaveQueueName_CheckerResult {
            get {
                return this.saveQueueName_CheckerResultField;
            }
            set {
                this.saveQueueName_CheckerResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SaveQueueName_CheckerResultSpecified {
            get {
                return this.saveQueueName_CheckerResultFieldSpecified;
            }
            set {
                this.saveQueueName_CheckerResultFieldSpecified = value;
            }
        }
    }
    #pragma warning restore 1591
}
