namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class UpdateQueueForeColourResponse {
        
        private bool updateQueueForeColourResultField;

        private bool updateQueueForeColourResultFieldSpecified;

        public bool UpdateQueueForeColourResult {
            get {
                return this.updateQueueForeColourResultField;
            }
            set {
                this.updateQueueForeColourResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateQueueForeColourResultSpecified {
            get {
                return this.updateQueueForeColourResultFieldSpecified;
            }
            set {
                this.updateQueueForeColourResultFieldSpecified = value;
            }
        }
    }
    #pragma warning restore 1591
}
