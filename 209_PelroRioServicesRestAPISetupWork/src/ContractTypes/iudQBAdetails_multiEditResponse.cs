namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;

    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class iudQBAdetails_multiEditResponse {
        
        private long iudQBAdetails_multiEditResultField;

        private bool iudQBAdetails_multiEditResultFieldSpecified;

        public long iudQBAdetails_multiEditResult {
            get {
                return this.iudQBAdetails_multiEditResultField;
            }
            set {
                this.iudQBAdetails_multiEditResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iudQBAdetails_multiEditResultSpecified {
            get {
                return this.iudQBAdetails_multiEditResultFieldSpecified;
            }
            set {
                this.iudQBAdetails_multiEditResultFieldSpecified = value;
            }
        }
    }
}
