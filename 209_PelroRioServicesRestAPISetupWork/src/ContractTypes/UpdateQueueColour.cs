namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class UpdateQueueColour {
        
        private long queueIDField;
        
        private bool queueIDFieldSpecified;
        
        private long queueColourCodeField;
        
        private bool queueColourCodeFieldSpecified;
        
        public long QueueID {
            get {
                return this.queueIDField;
            }
            set {
                this.queueIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QueueIDSpecified {
            get {
                return this.queueIDFieldSpecified;
            }
            set {
                this.queueIDFieldSpecified = value;
            }
        }
        
        public long QueueColourCode {
            get {
                return this.queueColourCodeField;
            }
            set {
                this.queueColourCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QueueColourCodeSpecified {
            get {
                return this.queueColourCodeFieldSpecified;
            }
            set {
                this.queueColourCodeFieldSpecified = value;
            }
        }
    }
    #pragma warning restore 1591
}
