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
    public class TBLACCDECQuoteEmailData {
    
        private string cpField;
    
        private string daycountField;
    
        private string guaranteedField;
    
        private string kOBarrierField;
    
        private string normalLeveragedField;
    
        private string productField;
    
        private string quotePlaceTimeField;
    
        private string rFQIDField;
    
        private string setFreqField;
    
        private string strikeField;
    
        private string tenorField;
    
        private string underlyingField;
    
        private string upfrontField;
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CP {
            get {
                return this.cpField;
            }
            set {
                this.cpField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Daycount {
            get {
                return this.daycountField;
            }
            set {
                this.daycountField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Guaranteed {
            get {
                return this.guaranteedField;
            }
            set {
                this.guaranteedField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KOBarrier {
            get {
                return this.kOBarrierField;
            }
            set {
                this.kOBarrierField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NormalLeveraged {
            get {
                return this.normalLeveragedField;
            }
            set {
                this.normalLeveragedField = value;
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
        public string SetFreq {
            get {
                return this.setFreqField;
            }
            set {
                this.setFreqField = value;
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
        public string Upfront {
            get {
                return this.upfrontField;
            }
            set {
                this.upfrontField = value;
            }
        }
    }
}
