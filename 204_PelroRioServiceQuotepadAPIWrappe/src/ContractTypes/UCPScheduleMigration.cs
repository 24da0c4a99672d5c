#pragma warning disable

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class UCPScheduleMigration {
        
        private string pACKAGEIDField;
        
        private string eVENTField;
        
        private string fIXINGDATEField;
        
        private string sETTLEMENTDATEField;
        
        private string optionNotionalField;
        
        private string mTMInceptionField;
        
        private string successField;
        
        private string remarkField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PACKAGEID {
            get {
                return this.pACKAGEIDField;
            }
            set {
                this.pACKAGEIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EVENT {
            get {
                return this.eVENTField;
            }
            set {
                this.eVENTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FIXINGDATE {
            get {
                return this.fIXINGDATEField;
            }
            set {
                this.fIXINGDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SETTLEMENTDATE {
            get {
                return this.sETTLEMENTDATEField;
            }
            set {
                this.sETTLEMENTDATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OptionNotional {
            get {
                return this.optionNotionalField;
            }
            set {
                this.optionNotionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MTMInception {
            get {
                return this.mTMInceptionField;
            }
            set {
                this.mTMInceptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Remark {
            get {
                return this.remarkField;
            }
            set {
                this.remarkField = value;
            }
        }
    }
}
#pragma warning restore
