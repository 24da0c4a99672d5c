namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public partial class CustomTabCount {
        
        private string cA_Inter_InwardField;
        
        private string cA_Inter_OutwardField;
        
        private string cA_MainCaptionField;
        
        private int cA_MaxCustomRowCountField;

        private bool cA_MaxCustomRowCountFieldSpecified;
        
        private string cA_TabNameField;
        
        private string cA_TabSequenceField;
        
        private string cA_UCP_Clone_XML_FieldField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CA_Inter_Inward {
            get {
                return this.cA_Inter_InwardField;
            }
            set {
                this.cA_Inter_InwardField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CA_Inter_Outward {
            get {
                return this.cA_Inter_OutwardField;
            }
            set {
                this.cA_Inter_OutwardField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CA_MainCaption {
            get {
                return this.cA_MainCaptionField;
            }
            set {
                this.cA_MainCaptionField = value;
            }
        }
        
        public int CA_MaxCustomRowCount {
            get {
                return this.cA_MaxCustomRowCountField;
            }
            set {
                this.cA_MaxCustomRowCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CA_MaxCustomRowCountSpecified {
            get {
                return this.cA_MaxCustomRowCountFieldSpecified;
            }
            set {
                this.cA_MaxCustomRowCountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CA_TabName {
            get {
                return this.cA_TabNameField;
            }
            set {
                this.cA_TabNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CA_TabSequence {
            get {
                return this.cA_TabSequenceField;
            }
            set {
                this.cA_TabSequenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CA_UCP_Clone_XML_Field {
            get {
                return this.cA_UCP_Clone_XML_FieldField;
            }
            set {
                this.cA_UCP_Clone_XML_FieldField = value;
            }
        }
    }
}
