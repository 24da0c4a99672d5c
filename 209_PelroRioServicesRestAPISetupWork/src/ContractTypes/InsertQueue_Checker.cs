namespace PelroRio.Services.RestAPISetupWorkflow.ContractTypes {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class InsertQueue_Checker {
        
        private AddQueueInput[] i_FillStruAddQueueField;
        
        private int strSchemeIDField;
        
        private bool strSchemeIDFieldSpecified;
        
        private int intProdidField;
        
        private bool intProdidFieldSpecified;
        
        private int intWFTypeIDField;
        
        private bool intWFTypeIDFieldSpecified;
        
        private long queueColourCodeField;
        
        private bool queueColourCodeFieldSpecified;
        
        private long queueForeColourCodeField;
        
        private bool queueForeColourCodeFieldSpecified;
        
        private string loginField;
        
        private string modeField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Setup.Workflow")]
        public AddQueueInput[] I_FillStruAddQueue {
            get {
                return this.i_FillStruAddQueueField;
            }
            set {
                this.i_FillStruAddQueueField = value;
            }
        }
        
        public int strSchemeID {
            get {
                return this.strSchemeIDField;
            }
            set {
                this.strSchemeIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool strSchemeIDSpecified {
            get {
                return this.strSchemeIDFieldSpecified;
            }
            set {
                this.strSchemeIDFieldSpecified = value;
            }
        }
        
        public int intProdid {
            get {
                return this.intProdidField;
            }
            set {
                this.intProdidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intProdidSpecified {
            get {
                return this.intProdidFieldSpecified;
            }
            set {
                this.intProdidFieldSpecified = value;
            }
        }
        
        public int intWFTypeID {
            get {
                return this.intWFTypeIDField;
            }
            set {
                this.intWFTypeIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intWFTypeIDSpecified {
            get {
                return this.intWFTypeIDFieldSpecified;
            }
            set {
                this.intWFTypeIDFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Login {
            get {
                return this.loginField;
            }
            set {
                this.loginField = value;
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
