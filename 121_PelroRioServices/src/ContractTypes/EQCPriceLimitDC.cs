namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    
    public class EQCPriceLimitDC {
        private string created_AtField;
        private string created_ByField;
        private string eQCPPL_CcyField;
        private string eQCPPL_DenomField;
        private string eQCPPL_IDField;
        private string eQCPPL_MaxmField;
        private string eQCPPL_Min_Add_OnSizeField;
        private string eQCPPL_MinmField;
        private string eQCPPL_PPCodeField;
        private string eQCPPL_ProductField;
        private string updated_AtField;
        private string updated_ByField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Created_At {
            get {
                return this.created_AtField;
            }
            set {
                this.created_AtField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Created_By {
            get {
                return this.created_ByField;
            }
            set {
                this.created_ByField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EQCPPL_Ccy {
            get {
                return this.eQCPPL_CcyField;
            }
            set {
                this.eQCPPL_CcyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EQCPPL_Denom {
            get {
                return this.eQCPPL_DenomField;
            }
            set {
                this.eQCPPL_DenomField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EQCPPL_ID {
            get {
                return this.eQCPPL_IDField;
            }
            set {
                this.eQCPPL_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EQCPPL_Maxm {
            get {
                return this.eQCPPL_MaxmField;
            }
            set {
                this.eQCPPL_MaxmField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EQCPPL_Min_Add_OnSize {
            get {
                return this.eQCPPL_Min_Add_OnSizeField;
            }
            set {
                this.eQCPPL_Min_Add_OnSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EQCPPL_Minm {
            get {
                return this.eQCPPL_MinmField;
            }
            set {
                this.eQCPPL_MinmField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EQCPPL_PPCode {
            get {
                return this.eQCPPL_PPCodeField;
            }
            set {
                this.eQCPPL_PPCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EQCPPL_Product {
            get {
                return this.eQCPPL_ProductField;
            }
            set {
                this.eQCPPL_ProductField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Updated_At {
            get {
                return this.updated_AtField;
            }
            set {
                this.updated_AtField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Updated_By {
            get {
                return this.updated_ByField;
            }
            set {
                this.updated_ByField = value;
            }
        }
    }
}
