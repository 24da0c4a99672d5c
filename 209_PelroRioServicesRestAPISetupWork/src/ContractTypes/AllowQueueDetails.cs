namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class AllowQueueDetails {
        
        private string i_strQNameField;
        
        private int int_QueueIDField;
        
        private bool int_QueueIDFieldSpecified;
        
        private string i_StrWFType_Id_Field;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_strQName {
            get {
                return this.i_strQNameField;
            }
            set {
                this.i_strQNameField = value;
            }
        }
        
        public int Int_QueueID {
            get {
                return this.int_QueueIDField;
            }
            set {
                this.int_QueueIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Int_QueueIDSpecified {
            get {
                return this.int_QueueIDFieldSpecified;
            }
            set {
                this.int_QueueIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_StrWFType_Id_ {
            get {
                return this.i_StrWFType_Id_Field;
            }
            set {
                this.i_StrWFType_Id_Field = value;
            }
        }
    }
    #pragma warning restore 1591
}
