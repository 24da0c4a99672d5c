namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable=true)]
    public partial class MenuDetails {
        
        private int buttonIDField;
        
        private bool buttonIDFieldSpecified;
        
        private long displaySequenceField;
        
        private bool displaySequenceFieldSpecified;
        
        private string functionNameField;
        
        private string mODEField;
        
        private string rCA_LabelField;

        public int ButtonID {
            get {
                return this.buttonIDField;
            }
            set {
                this.buttonIDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ButtonIDSpecified {
            get {
                return this.buttonIDFieldSpecified;
            }
            set {
                this.buttonIDFieldSpecified = value;
            }
        }

        public long DisplaySequence {
            get {
                return this.displaySequenceField;
            }
            set {
                this.displaySequenceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DisplaySequenceSpecified {
            get {
                return this.displaySequenceFieldSpecified;
            }
            set {
                this.displaySequenceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FunctionName {
            get {
                return this.functionNameField;
            }
            set {
                this.functionNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MODE {
            get {
                return this.mODEField;
            }
            set {
                this.mODEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RCA_Label {
            get {
                return this.rCA_LabelField;
            }
            set {
                this.rCA_LabelField = value;
            }
        }
    }
}
