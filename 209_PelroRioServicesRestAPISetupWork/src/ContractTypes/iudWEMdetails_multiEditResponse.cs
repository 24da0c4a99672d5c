namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;

    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class iudWEMdetails_multiEditResponse {
        
        private long iudWEMdetails_multiEditResultField;

        private bool iudWEMdetails_multiEditResultFieldSpecified;

        public long iudWEMdetails_multiEditResult {
            get {
                return this.iudWEMdetails_multiEditResultField;
            }
            set {
                this.iudWEMdetails_multiEditResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iudWEMdetails_multiEditResultSpecified {
            get {
                return this.iudWEMdetails_multiEditResultFieldSpecified;
            }
            set {
                this.iudWEMdetails_multiEditResultFieldSpecified = value;
            }
        }
    }
}
