#pragma warning disable

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class CustomTabDetails {
        
        private string cT_TabIdField;
        
        private string cT_UCP_CloneInwardField;
        
        private string tab_TypeField;
        
        private string cT_Tab_Field_NameField;
        
        private string cT_UCP_CloneOutwardField;
        
        private string uCPFieldValueField;
        
        private int cT_MaxRowCountField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CT_TabId {
            get {
                return this.cT_TabIdField;
            }
            set {
                this.cT_TabIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CT_UCP_CloneInward {
            get {
                return this.cT_UCP_CloneInwardField;
            }
            set {
                this.cT_UCP_CloneInwardField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Tab_Type {
            get {
                return this.tab_TypeField;
            }
            set {
                this.tab_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CT_Tab_Field_Name {
            get {
                return this.cT_Tab_Field_NameField;
            }
            set {
                this.cT_Tab_Field_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CT_UCP_CloneOutward {
            get {
                return this.cT_UCP_CloneOutwardField;
            }
            set {
                this.cT_UCP_CloneOutwardField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPFieldValue {
            get {
                return this.uCPFieldValueField;
            }
            set {
                this.uCPFieldValueField = value;
            }
        }
        
        public int CT_MaxRowCount {
            get {
                return this.cT_MaxRowCountField;
            }
            set {
                this.cT_MaxRowCountField = value;
            }
        }
    }
}
#pragma warning restore
