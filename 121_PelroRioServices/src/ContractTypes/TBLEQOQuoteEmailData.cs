using System;
using System.Xml.Serialization;

namespace PelroRio.Services.ContractTypes
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class TBLEQOQuoteEmailData {
    
        private string barrierField;
    
        private string issueDateField;
    
        private string issuerField;
    
        private string maturityDateField;
    
        private string optionTypeField;
    
        private string premiumField;
    
        private string productField;
    
        private string quotePlaceTimeField;
    
        private string rFQIDField;
    
        private string settlCcyField;
    
        private string settlTypeField;
    
        private string strikeField;
    
        private string tenorField;
    
        private string underlyingField;
    
        private string valuationDateField;
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Barrier {
            get {
                return this.barrierField;
            }
            set {
                this.barrierField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IssueDate {
            get {
                return this.issueDateField;
            }
            set {
                this.issueDateField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Issuer {
            get {
                return this.issuerField;
            }
            set {
                this.issuerField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MaturityDate {
            get {
                return this.maturityDateField;
            }
            set {
                this.maturityDateField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OptionType {
            get {
                return this.optionTypeField;
            }
            set {
                this.optionTypeField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Premium {
            get {
                return this.premiumField;
            }
            set {
                this.premiumField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuotePlaceTime {
            get {
                return this.quotePlaceTimeField;
            }
            set {
                this.quotePlaceTimeField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RFQID {
            get {
                return this.rFQIDField;
            }
            set {
                this.rFQIDField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettlCcy {
            get {
                return this.settlCcyField;
            }
            set {
                this.settlCcyField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettlType {
            get {
                return this.settlTypeField;
            }
            set {
                this.settlTypeField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Strike {
            get {
                return this.strikeField;
            }
            set {
                this.strikeField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Tenor {
            get {
                return this.tenorField;
            }
            set {
                this.tenorField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying {
            get {
                return this.underlyingField;
            }
            set {
                this.underlyingField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ValuationDate {
            get {
                return this.valuationDateField;
            }
            set {
                this.valuationDateField = value;
            }
        }
    }
}
