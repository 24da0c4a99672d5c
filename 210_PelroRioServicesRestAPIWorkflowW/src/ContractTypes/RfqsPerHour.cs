namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable=true)]
    public class RfqsPerHour {
        
        private long hourField;
        
        private bool hourFieldSpecified;
        
        private long qI_ID_CurrentField;
        
        private bool qI_ID_CurrentFieldSpecified;
        
        private string qM_NameField;
        
        private long rFQCountField;
        
        private bool rFQCountFieldSpecified;
        
        /// <remarks/>
        public long Hour {
            get {
                return this.hourField;
            }
            set {
                this.hourField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HourSpecified {
            get {
                return this.hourFieldSpecified;
            }
            set {
                this.hourFieldSpecified = value;
            }
        }

        /// <remarks/>
        public long QI_ID_Current {
            get {
                return this.qI_ID_CurrentField;
            }
            set {
                this.qI_ID_CurrentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QI_ID_CurrentSpecified {
            get {
                return this.qI_ID_CurrentFieldSpecified;
            }
            set {
                this.qI_ID_CurrentFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QM_Name {
            get {
                return this.qM_NameField;
            }
            set {
                this.qM_NameField = value;
            }
        }

        /// <remarks/>
        public long RFQCount {
            get {
                return this.rFQCountField;
            }
            set {
                this.rFQCountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RFQCountSpecified {
            get {
                return this.rFQCountFieldSpecified;
            }
            set {
                this.rFQCountFieldSpecified = value;
            }
        }
    }
}
