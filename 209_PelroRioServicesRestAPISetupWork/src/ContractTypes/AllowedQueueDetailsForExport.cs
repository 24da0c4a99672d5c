namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class AllowedQueueDetailsForExport {
        
        private string int_QueueIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Int_QueueID {
            get {
                return this.int_QueueIDField;
            }
            set {
                this.int_QueueIDField = value;
            }
        }
    }
    #pragma warning restore 1591
}
