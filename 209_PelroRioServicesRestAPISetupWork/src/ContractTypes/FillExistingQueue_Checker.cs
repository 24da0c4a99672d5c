namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class FillExistingQueue_Checker {
        
        private string intProdCodeField;
        
        private string intProdNameField;
        
        private string intWFTypeIDField;
        
        private string i_QueueNmField;
        
        private string modeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string intProdCode {
            get {
                return this.intProdCodeField;
            }
            set {
                this.intProdCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string intProdName {
            get {
                return this.intProdNameField;
            }
            set {
                this.intProdNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string intWFTypeID {
            get {
                return this.intWFTypeIDField;
            }
            set {
                this.intWFTypeIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_QueueNm {
            get {
                return this.i_QueueNmField;
            }
            set {
                this.i_QueueNmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
    }
    #pragma warning restore 1591
}
