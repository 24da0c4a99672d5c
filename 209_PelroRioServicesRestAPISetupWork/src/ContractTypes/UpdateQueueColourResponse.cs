namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class UpdateQueueColourResponse {
        
        private bool updateQueueColourResultField;

        private bool updateQueueColourResultFieldSpecified;

        public bool UpdateQueueColourResult {
            get {
                return this.updateQueueColourResultField;
            }
            set {
                this.updateQueueColourResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateQueueColourResultSpecified {
            get {
                return this.updateQueueColourResultFieldSpecified;
            }
            set {
                this.updateQueueColourResultFieldSpecified = value;
            }
        }
    }
    #pragma warning restore 1591
}
