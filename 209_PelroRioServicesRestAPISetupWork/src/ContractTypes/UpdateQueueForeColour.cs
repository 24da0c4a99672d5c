namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class UpdateQueueForeColour {
        
        private long queueIDField;
        
        private bool queueIDFieldSpecified;
        
        private long queueForeColourCodeField;
        
        private bool queueForeColourCodeFieldSpecified;
        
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
        
        public long QueueForeColourCode {
            get {
                return this.queueForeColourCodeField;
            }
            set {
                this.queueForeColourCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QueueForeColourCodeSpecified {
            get {
                return this.queueForeColourCodeFieldSpecified;
            }
            set {
                this.queueForeColourCodeFieldSpecified = value;
            }
        }
    }
    #pragma warning restore 1591
}
