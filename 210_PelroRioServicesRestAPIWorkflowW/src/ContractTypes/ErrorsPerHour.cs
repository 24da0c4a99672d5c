namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable=true)]
    public class ErrorsPerHour {
        
        private int dateFField;
        
        private bool dateFFieldSpecified;
        
        private string queueNameField;
        
        private string rFQ_SourceField;
        
        private long rFQ_Source_countField;
        
        private bool rFQ_Source_countFieldSpecified;
        
        /// <remarks/>
        public int DateF {
            get {
                return this.dateFField;
            }
            set {
                this.dateFField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateFSpecified {
            get {
                return this.dateFFieldSpecified;
            }
            set {
                this.dateFFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QueueName {
            get {
                return this.queueNameField;
            }
            set {
                this.queueNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RFQ_Source {
            get {
                return this.rFQ_SourceField;
            }
            set {
                this.rFQ_SourceField = value;
            }
        }
        
        /// <remarks/>
        public long RFQ_Source_count {
            get {
                return this.rFQ_Source_countField;
            }
            set {
                this.rFQ_Source_countField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RFQ_Source_countSpecified {
            get {
                return this.rFQ_Source_countFieldSpecified;
            }
            set {
                this.rFQ_Source_countFieldSpecified = value;
            }
        }
    }
}
