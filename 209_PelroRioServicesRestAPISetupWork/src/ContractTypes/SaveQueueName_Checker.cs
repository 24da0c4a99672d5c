namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class SaveQueueName_Checker {
        
        private string i_StrQueueNameField;
        
        private string i_StrAliasCodeField;
        
        private string i_StrProductcodeField;
        
        private int intWFTypeIdField;
        
        private bool intWFTypeIdFieldSpecified;
        
        private string loginField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_StrQueueName {
            get {
                return this.i_StrQueueNameField;
            }
            set {
                this.i_StrQueueNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_StrAliasCode {
            get {
                return this.i_StrAliasCodeField;
            }
            set {
                this.i_StrAliasCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_StrProductcode {
            get {
                return this.i_StrProductcodeField;
            }
            set {
                this.i_StrProductcodeField = value;
            }
        }
        
        public int intWFTypeId {
            get {
                return this.intWFTypeIdField;
            }
            set {
                this.intWFTypeIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intWFTypeIdSpecified {
            get {
                return this.intWFTypeIdFieldSpecified;
            }
            set {
                this.intWFTypeIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Login {
            get {
                return this.loginField;
            }
            set {
                this.loginField = value;
            }
        }
    }
    #pragma warning restore 1591
}
