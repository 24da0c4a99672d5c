namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    using System.Xml.Serialization;

    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class SaveButtonDetailsWFB_MultiEditResponse {
        
        private int saveButtonDetailsWFB_MultiEditResultField;

        private bool saveButtonDetailsWFB_MultiEditResultFieldSpecified;

        public int SaveButtonDetailsWFB_MultiEditResult {
            get {
                return this.saveButtonDetailsWFB_MultiEditResultField;
            }
            set {
                this.saveButtonDetailsWFB_MultiEditResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SaveButtonDetailsWFB_MultiEditResultSpecified {
            get {
                return this.saveButtonDetailsWFB_MultiEditResultFieldSpecified;
            }
            set {
                this.saveButtonDetailsWFB_MultiEditResultFieldSpecified = value;
            }
        }
    }
}
