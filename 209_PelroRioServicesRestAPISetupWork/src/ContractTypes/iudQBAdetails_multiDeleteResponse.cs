namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;

    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class iudQBAdetails_multiDeleteResponse {
        
        private long iudQBAdetails_multiDeleteResultField;

        private bool iudQBAdetails_multiDeleteResultFieldSpecified;

        public long iudQBAdetails_multiDeleteResult {
            get {
                return this.iudQBAdetails_multiDeleteResultField;
            }
            set {
                this.iudQBAdetails_multiDeleteResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iudQBAdetails_multiDeleteResultSpecified {
            get {
                return this.iudQBAdetails_multiDeleteResultFieldSpecified;
            }
            set {
                this.iudQBAdetails_multiDeleteResultFieldSpecified = value;
            }
        }
    }
}
