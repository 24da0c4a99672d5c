namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class InsertQueue_CheckerResponse {
        
        private bool insertQueue_CheckerResultField;

        private bool insertQueue_CheckerResultFieldSpecified;

        public bool InsertQueue_CheckerResult {
            get {
                return this.insertQueue_CheckerResultField;
            }
            set {
                this.insertQueue_CheckerResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InsertQueue_CheckerResultSpecified {
            get {
                return this.insertQueue_CheckerResultFieldSpecified;
            }
            set {
                this.insertQueue_CheckerResultFieldSpecified = value;
            }
        }
    }
    #pragma warning restore 1591
}
