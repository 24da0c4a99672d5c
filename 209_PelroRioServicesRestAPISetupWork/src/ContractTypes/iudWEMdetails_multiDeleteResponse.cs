namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;

    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class iudWEMdetails_multiDeleteResponse {
        
        private long iudWEMdetails_multiDeleteResultField;

        private bool iudWEMdetails_multiDeleteResultFieldSpecified;

        public long iudWEMdetails_multiDeleteResult {
            get {
                return this.iudWEMdetails_multiDeleteResultField;
            }
            set {
                this.iudWEMdetails_multiDeleteResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iudWEMdetails_multiDeleteResultSpecified {
            get {
                return this.iudWEMdetails_multiDeleteResultFieldSpecified;
            }
            set {
                this.iudWEMdetails_multiDeleteResultFieldSpecified = value;
            }
        }
    }
}
