namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class VerifyMetaDataRecord_CheckerResponse {
        
        private bool verifyMetaDataRecord_CheckerResultField;
        
        private bool verifyMetaDataRecord_CheckerResultFieldSpecified;
        
        public bool VerifyMetaDataRecord_CheckerResult {
            get {
                return this.verifyMetaDataRecord_CheckerResultField;
            }
            set {
                this.verifyMetaDataRecord_CheckerResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerifyMetaDataRecord_CheckerResultSpecified {
            get {
                return this.verifyMetaDataRecord_CheckerResultFieldSpecified;
            }
            set {
                this.verifyMetaDataRecord_CheckerResultFieldSpecified = value;
            }
        }
    }
}
