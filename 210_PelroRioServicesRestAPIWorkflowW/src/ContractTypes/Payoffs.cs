namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable=true)]
    public class Payoffs {
        
        private long template_IDField;
        
        private bool template_IDFieldSpecified;
        
        private string template_NameField;
        
        private long total_CountField;
        
        private bool total_CountFieldSpecified;
        
        /// <remarks/>
        public long Template_ID {
            get {
                return this.template_IDField;
            }
            set {
                this.template_IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Template_IDSpecified {
            get {
                return this.template_IDFieldSpecified;
            }
            set {
                this.template_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Name {
            get {
                return this.template_NameField;
            }
            set {
                this.template_NameField = value;
            }
        }
        
        /// <remarks/>
        public long Total_Count {
            get {
                return this.total_CountField;
            }
            set {
                this.total_CountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Total_CountSpecified {
            get {
                return this.total_CountFieldSpecified;
            }
            set {
                this.total_CountFieldSpecified = value;
            }
        }
    }
}
