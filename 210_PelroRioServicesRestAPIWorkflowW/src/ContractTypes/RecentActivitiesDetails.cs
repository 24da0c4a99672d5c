namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable=true)]
    public class RecentActivitiesDetails {
        
        private string counterpartyField;
        
        private long notionalField;
        
        private bool notionalFieldSpecified;
        
        private string product_NameField;
        
        private string s_IDField;
        
        private string statusField;
        
        private string tS_Processed_AtField;
        
        private string underlyingField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Counterparty {
            get {
                return this.counterpartyField;
            }
            set {
                this.counterpartyField = value;
            }
        }
        
        /// <remarks/>
        public long Notional {
            get {
                return this.notionalField;
            }
            set {
                this.notionalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NotionalSpecified {
            get {
                return this.notionalFieldSpecified;
            }
            set {
                this.notionalFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Name {
            get {
                return this.product_NameField;
            }
            set {
                this.product_NameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string S_ID {
            get {
                return this.s_IDField;
            }
            set {
                this.s_IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TS_Processed_At {
            get {
                return this.tS_Processed_AtField;
            }
            set {
                this.tS_Processed_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying {
            get {
                return this.underlyingField;
            }
            set {
                this.underlyingField = value;
            }
        }
    }
}
